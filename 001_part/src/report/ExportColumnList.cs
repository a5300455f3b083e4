using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Writes a grid as shown (visible columns in display order, rows in their order) into a
/// tab-separated text file under a title line; registered amount columns are written as numbers and
/// summed in a closing line, registered date columns in their format.
/// </summary>
internal sealed class ExportColumnList
{
	private List<string> amountColumns = new List<string>();

	private Dictionary<string, string> formats = new Dictionary<string, string>();

	private string title = string.Empty;

	private string error = string.Empty;

	/// <summary>
	/// Registers an amount column.
	/// </summary>
	public void AddAmountColumn(string column)
	{
		amountColumns.Add(column);
	}

	/// <summary>
	/// Formats of the columns written through IFormattable, by column name.
	/// </summary>
	public Dictionary<string, string> Formats()
	{
		return formats;
	}

	public void Title(string value)
	{
		title = value;
	}

	/// <summary>
	/// Last error of WriteGrid.
	/// </summary>
	public string LastError()
	{
		return error;
	}

	/// <summary>
	/// Writes the grid into file, the title at the 1-based line firstRow and column firstColumn,
	/// the column captions under it when headers is set, and a line of totals headed
	/// totalCaption (where the first column holds no total).
	/// False on a write error, which LastError() then tells.
	/// </summary>
	public bool WriteGrid(DataGridView grid, string file, int sheet, int firstRow, int firstColumn, bool headers, string sheetName, string totalCaption)
	{
		List<DataGridViewColumn> columns = UiHelpers.ControlHelper.DisplayedColumns(grid, true);
		string indent = new string('\t', Math.Max(firstColumn - 1, 0));
		StringBuilder text = new StringBuilder();
		for (int i = 1; i < firstRow; i++)
		{
			text.AppendLine();
		}
		text.AppendLine(indent + title);
		if (headers)
		{
			text.AppendLine(indent + string.Join("\t", columns.ConvertAll(c => c.HeaderText.Replace(Environment.NewLine, " "))));
		}
		decimal[] totals = new decimal[columns.Count];
		foreach (DataGridViewRow row in grid.Rows)
		{
			string[] cells = new string[columns.Count];
			for (int i = 0; i < columns.Count; i++)
			{
				object value = row.Cells[columns[i].Index].Value;
				string format;
				if (amountColumns.Contains(columns[i].Name) && value is decimal)
				{
					totals[i] += (decimal)value;
					cells[i] = ((decimal)value).ToString();
				}
				else if (formats.TryGetValue(columns[i].Name, out format) && value is IFormattable)
				{
					cells[i] = ((IFormattable)value).ToString(format, null);
				}
				else
				{
					cells[i] = Convert.ToString(value).Replace('\t', ' ').Replace(Environment.NewLine, " ");
				}
			}
			text.AppendLine(indent + string.Join("\t", cells));
		}
		string[] sums = new string[columns.Count];
		for (int i = 0; i < columns.Count; i++)
		{
			sums[i] = amountColumns.Contains(columns[i].Name) ? totals[i].ToString() : string.Empty;
		}
		if (columns.Count > 0 && sums[0].Length == 0)
		{
			sums[0] = totalCaption;
		}
		text.AppendLine(indent + string.Join("\t", sums));
		try
		{
			File.WriteAllText(file, text.ToString(), Encoding.UTF8);
			return true;
		}
		catch (Exception ex)
		{
			error = ex.Message;
			return false;
		}
	}
}
