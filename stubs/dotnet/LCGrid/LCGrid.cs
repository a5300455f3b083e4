// Stand-in for the outside grid control lcdgv.LCGrid, which cannot be had: a UserControl around the
// DataGridView dgwMain with the members the program calls (columns, sort, look and behaviour
// switches). Own code, not the original control.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lcdgv
{
	public class LCGrid : UserControl
	{
		public DataGridView dgwMain;

		private bool allowSortColumns = true;

		public LCGrid()
		{
			dgwMain = new DataGridView();
			dgwMain.Dock = DockStyle.Fill;
			dgwMain.AutoGenerateColumns = false;
			dgwMain.AllowUserToAddRows = false;
			dgwMain.AllowUserToDeleteRows = false;
			dgwMain.ReadOnly = true;
			dgwMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			Controls.Add(dgwMain);
		}

		/// <summary>
		/// The grid itself; the same object as dgwMain.
		/// </summary>
		public DataGridView MainGrid
		{
			get { return dgwMain; }
		}

		public bool AllowInsertKeyForSelectRows { get; set; }

		public bool AllowRowHeaderClickForSelectRows { get; set; }

		public bool AllowSearch { get; set; }

		public bool AllowSelectColumns { get; set; }

		public bool AllowSpaceBarKeyForSelectRows { get; set; }

		public bool FullText { get; set; }

		public bool VisibleFullTextButton { get; set; }

		public bool VisibleSearchColumnCaption { get; set; }

		public bool UseClasicDataGridViewMouseWheel { get; set; }

		public bool UseMoveCursorRightAfterEnterKeyPress { get; set; }

		public int FirstVisibleDisplayIndexForMoveCursor { get; set; }

		public string InterlockingSignal { get; set; }

		public string PrimaryGUIDKeyName { get; set; }

		public List<string> AlwaysVisibleColNames { get; set; }

		public Color CustomBackColorSelection { get; set; }

		public Color FullRowGridColor { get; set; }

		/// <summary>
		/// Several rows may be selected at once.
		/// </summary>
		public bool AllowSelectRows
		{
			get { return dgwMain.MultiSelect; }
			set { dgwMain.MultiSelect = value; }
		}

		public bool AllowUserEditCells
		{
			get { return !dgwMain.ReadOnly; }
			set { dgwMain.ReadOnly = !value; }
		}

		/// <summary>
		/// The user may sort by clicking a column header; applies to present and later columns.
		/// </summary>
		public bool AllowSortColumns
		{
			get { return allowSortColumns; }
			set
			{
				allowSortColumns = value;
				foreach (DataGridViewColumn column in dgwMain.Columns)
				{
					column.SortMode = value ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
				}
			}
		}

		public Color SelectionGridColor
		{
			get { return dgwMain.DefaultCellStyle.SelectionBackColor; }
			set { dgwMain.DefaultCellStyle.SelectionBackColor = value; }
		}

		/// <summary>
		/// Back colour of every second row.
		/// </summary>
		public Color ZebraGridColor
		{
			get { return dgwMain.AlternatingRowsDefaultCellStyle.BackColor; }
			set { dgwMain.AlternatingRowsDefaultCellStyle.BackColor = value; }
		}

		public bool UseSimpleBackColor { get; set; }

		/// <summary>
		/// Name of the column the grid is sorted by, or an empty text.
		/// </summary>
		public string SortedColumnName
		{
			get { return dgwMain.SortedColumn == null ? string.Empty : dgwMain.SortedColumn.Name; }
		}

		public ListSortDirection SortStyle
		{
			get { return dgwMain.SortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending; }
		}

		/// <summary>
		/// Adds a text column bound to the field name.
		/// </summary>
		public void AddColumn(string name, string caption, bool visible, int width)
		{
			AddColumn(name, caption, new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopLeft, string.Empty, visible, width);
		}

		/// <summary>
		/// Adds a column bound to the field name, using the cell as template, with its alignment and
		/// format.
		/// </summary>
		public void AddColumn(string name, string caption, DataGridViewCell cell, DataGridViewContentAlignment alignment, string format, bool visible, int width)
		{
			DataGridViewColumn column = new DataGridViewColumn(cell);
			column.Name = name;
			column.DataPropertyName = name;
			column.HeaderText = caption;
			column.Visible = visible;
			column.Width = width;
			column.DefaultCellStyle.Alignment = alignment;
			column.DefaultCellStyle.Format = format;
			column.SortMode = allowSortColumns ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
			dgwMain.Columns.Add(column);
		}

		/// <summary>
		/// Sorts the bound rows by the named column; a name the grid does not hold leaves the order.
		/// </summary>
		public void SortColumn(string name, ListSortDirection direction)
		{
			DataGridViewColumn column = dgwMain.Columns[name];
			if (column != null && dgwMain.DataSource != null)
			{
				dgwMain.Sort(column, direction);
			}
		}

		/// <summary>
		/// Plain look: white cells, light grid lines, no visual styles on the headers.
		/// </summary>
		public void SetGridSimpleColors()
		{
			dgwMain.EnableHeadersVisualStyles = false;
			dgwMain.BackgroundColor = Color.White;
			dgwMain.GridColor = Color.Gainsboro;
			dgwMain.DefaultCellStyle.BackColor = Color.White;
			dgwMain.DefaultCellStyle.ForeColor = Color.Black;
			dgwMain.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
		}
	}
}
