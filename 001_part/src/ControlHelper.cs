using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using lcdgv;

namespace UiHelpers
{
    /// <summary>
    /// Small path and control helpers shared by the add-on's classes.
    /// </summary>
    internal static class ControlHelper
    {
        public static string AppendSeparator(string path)
        {
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                return path;
            }
            return path + Path.DirectorySeparatorChar;
        }

        public static string RemoveSeparator(string path)
        {
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                return path.Substring(0, path.Length - 1);
            }
            return path;
        }

        public static string DirectoryName(string path)
        {
            return Path.GetDirectoryName(path);
        }

        public static string FileNameWithoutExtension(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        public static string Extension(string path)
        {
            return Path.GetExtension(path);
        }

        /// <summary>
        /// The day name of a date in the current culture, abbreviated when asked.
        /// </summary>
        public static string DayName(DateTime date, bool abbreviated)
        {
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            return abbreviated ? format.GetAbbreviatedDayName(date.DayOfWeek) : format.GetDayName(date.DayOfWeek);
        }

        /// <summary>
        /// Marks a control (and the text box inside it) as empty, i.e. nothing linked yet, with a
        /// warning colour; unmarked it takes its usual colour again. The value is not touched.
        /// </summary>
        public static void MarkEmpty(Control control, bool empty)
        {
            Color color = empty ? Color.LightYellow : Color.Empty;
            control.BackColor = color;
            foreach (Control child in control.Controls)
            {
                if (child is TextBoxBase)
                {
                    child.BackColor = color;
                }
            }
        }

        /// <summary>
        /// The Monday and the Sunday of the week the date falls in.
        /// </summary>
        public static void GetWeekBounds(DateTime date, out DateTime weekStart, out DateTime weekEnd)
        {
            weekStart = date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
            weekEnd = weekStart.AddDays(6);
        }

        /// <summary>
        /// Moves the binding source to the first item whose column holds the value; false when there
        /// is none.
        /// </summary>
        public static bool Locate(BindingSource source, string column, object value)
        {
            int index = source.Find(column, value);
            if (index >= 0)
            {
                source.Position = index;
            }
            return index >= 0;
        }

        /// <summary>
        /// Applies a column layout saved by GetLayout: order, width and visibility of the
        /// columns it names; other columns and an empty layout leave the grid as it is.
        /// </summary>
        public static void ApplyLayout(DataGridView grid, string layout)
        {
            foreach (string entry in layout.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = entry.Split(',');
                DataGridViewColumn column = grid.Columns[parts[0]];
                if (column != null && parts.Length == 4)
                {
                    column.DisplayIndex = Math.Min(int.Parse(parts[1], CultureInfo.InvariantCulture), grid.Columns.Count - 1);
                    column.Width = int.Parse(parts[2], CultureInfo.InvariantCulture);
                    column.Visible = parts[3] == "1";
                }
            }
        }

        /// <summary>
        /// The grid's column layout as "name,displayIndex,width,visible" entries in display order.
        /// </summary>
        public static string GetLayout(DataGridView grid)
        {
            List<string> entries = new List<string>();
            foreach (DataGridViewColumn column in DisplayedColumns(grid, false))
            {
                entries.Add(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", column.Name, column.DisplayIndex, column.Width, column.Visible ? 1 : 0));
            }
            return string.Join(";", entries.ToArray());
        }

        /// <summary>
        /// The rows of the binding source as the grid shows them (its filter and sort) with the
        /// grid's visible columns in display order; no rows for no source.
        /// </summary>
        public static DataTable ShownRows(LCGrid grid, BindingSource source)
        {
            DataTable table = new DataTable(grid.Name);
            DataView view = source == null ? null : source.List as DataView;
            List<DataGridViewColumn> columns = DisplayedColumns(grid.dgwMain, true);
            foreach (DataGridViewColumn column in columns)
            {
                bool known = view != null && view.Table.Columns.Contains(column.DataPropertyName);
                table.Columns.Add(column.Name, known ? view.Table.Columns[column.DataPropertyName].DataType : typeof(string));
            }
            if (view != null)
            {
                foreach (DataRowView row in view)
                {
                    table.Rows.Add(columns.ConvertAll(c => view.Table.Columns.Contains(c.DataPropertyName) ? row[c.DataPropertyName] : null).ToArray());
                }
            }
            return table;
        }

        /// <summary>
        /// The table as XML text with its schema.
        /// </summary>
        public static string ToXml(DataTable table)
        {
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                table.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
        }

        internal static List<DataGridViewColumn> DisplayedColumns(DataGridView grid, bool visibleOnly)
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Visible || !visibleOnly)
                {
                    columns.Add(column);
                }
            }
            columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            return columns;
        }
    }
}
