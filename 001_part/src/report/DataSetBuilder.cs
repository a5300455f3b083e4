using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// Builds the data sets handed to the report and Excel engines: a header table with one row, and
/// copies of the report tables as the grids show them.
/// </summary>
internal sealed class DataSetBuilder
{
	/// <summary>
	/// What is built needs neither the session nor the report (ReportForm passes no report).
	/// </summary>
	public DataSetBuilder(AgendaSession session, SummaryReport report)
	{
	}

	/// <summary>
	/// A new data set holding the header table with exactly one row; callers add their columns to it.
	/// </summary>
	public DataSet CreateHeaderDataSet()
	{
		DataSet result = new DataSet();
		DataTable header = result.Tables.Add(StringTable.bct(1604435750));
		header.Rows.Add(header.NewRow());
		return result;
	}

	/// <summary>
	/// Copy of the table tableName of source holding the rows as the binding source shows them
	/// (its filter and sort). Every caller passes false and null for the last two arguments; the code
	/// does not show what they select.
	/// </summary>
	public DataTable CopyShownRows(BindingSource shown, string tableName, bool flag, DataSet source, object extra)
	{
		DataTable result = source.Tables[tableName].Clone();
		foreach (DataRowView view in shown.List)
		{
			result.ImportRow(view.Row);
		}
		return result;
	}

	/// <summary>
	/// Copy of the table childTable of source holding the rows whose childKey is one of parent's
	/// parentKey values.
	/// </summary>
	public DataTable CopyChildRows(DataTable parent, string parentKey, DataSet source, string childTable, string childKey)
	{
		HashSet<object> keys = new HashSet<object>();
		foreach (DataRow row in parent.Rows)
		{
			keys.Add(row[parentKey]);
		}
		DataTable result = source.Tables[childTable].Clone();
		foreach (DataRow row in source.Tables[childTable].Rows)
		{
			if (keys.Contains(row[childKey]))
			{
				result.ImportRow(row);
			}
		}
		return result;
	}
}
