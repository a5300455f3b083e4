using System;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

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
        public static string bdf(DateTime date, bool abbreviated)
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
    }
}
