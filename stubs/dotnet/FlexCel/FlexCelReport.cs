// Stand-in for the outside report renderer FlexCel.Report.FlexCelReport, which cannot be had: it
// reads a text template, replaces each tag <#table.column> with that column's value in the table's
// first row, and writes the result to the output file. Own code, not the original library.
using System.Data;
using System.IO;
using System.Text.RegularExpressions;

namespace FlexCel.Report
{
	public class FlexCelReport
	{
		private readonly DataSet data = new DataSet();

		public FlexCelReport(bool useCache)
		{
		}

		/// <summary>
		/// Makes every table of the data set available to the template's tags.
		/// </summary>
		public void AddTable(DataSet tables)
		{
			data.Merge(tables);
		}

		/// <summary>
		/// Renders the template into the output file; a missing template or an unknown table or column
		/// throws.
		/// </summary>
		public void Run(string templatePath, string outputPath)
		{
			string template = File.ReadAllText(templatePath);
			string result = Regex.Replace(template, @"<#([^.>]+)\.([^>]+)>", delegate(Match tag)
			{
				DataTable table = data.Tables[tag.Groups[1].Value];
				if (table == null || !table.Columns.Contains(tag.Groups[2].Value))
				{
					throw new InvalidDataException(tag.Value);
				}
				return table.Rows.Count == 0 ? string.Empty : table.Rows[0][tag.Groups[2].Value].ToString();
			});
			File.WriteAllText(outputPath, result);
		}
	}
}
