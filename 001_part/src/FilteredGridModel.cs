/*
 * Holds one highlight rule for a report grid and applies it while the grid's cells are formatted.
 * The constructor stores the session, rule text and report kind, then builds the column
 * definitions and a field-name-to-type map for that report kind. LoadSettings and SaveSettings
 * move the column name, operator, one or two filter values and the highlight colour between the
 * fields and a ConfigFile opened on the rule text. ShowFilterDialog loads those values before it
 * opens FilterEditorForm with this model as its owner. ApplyCellStyle then reads the same fields
 * for each row, compares the row's value according to the column's type and, on a match, recolours
 * the cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

internal sealed class FilteredGridModel
{
	/// <summary>
	/// The order of these calls matters. InitializeColumns reads GetReportKind() to pick the column
	/// set and GetSession().Money to build some captions, so the session and report kind must be
	/// set before it runs.
	/// </summary>
	public FilteredGridModel(AgendaSession session, string ruleText, PathKind reportKind)
	{
		SetSession(session);
		SetRuleText(ruleText);
		SetReportKind(reportKind);
		InitializeColumns();
	}

	public AgendaSession GetSession()
	{
		return session;
	}

	public void SetSession(AgendaSession value)
	{
		session = value;
	}

	public string GetRuleText()
	{
		return ruleText;
	}

	public void SetRuleText(string value)
	{
		ruleText = value;
	}

	public PathKind GetReportKind()
	{
		return reportKind;
	}

	public void SetReportKind(PathKind value)
	{
		reportKind = value;
	}

	public string GetColumnName()
	{
		return columnName;
	}

	public void SetColumnName(string value)
	{
		columnName = value;
	}

	public FilterOperator GetFilterOperator()
	{
		return filterOperator;
	}

	public void SetFilterOperator(FilterOperator value)
	{
		filterOperator = value;
	}

	public string GetFilterValue()
	{
		return filterValue;
	}

	public void SetFilterValue(string value)
	{
		filterValue = value;
	}

	public string GetFilterValueTo()
	{
		return filterValueTo;
	}

	public void SetFilterValueTo(string value)
	{
		filterValueTo = value;
	}

	public HighlightKind GetHighlightKind()
	{
		return highlightKind;
	}

	public void SetHighlightKind(HighlightKind value)
	{
		highlightKind = value;
	}

	public List<ColumnDefinition> GetColumns()
	{
		return columns;
	}

	public void SetColumns(List<ColumnDefinition> value)
	{
		columns = value;
	}

	public string GetSelectedCaption()
	{
		return selectedCaption;
	}

	private void SetSelectedCaption(string value)
	{
		selectedCaption = value;
	}

	/// <summary>
	/// Returns true only when the dialog closes with DialogResult.OK. Any other dialog result, or a
	/// failed load, gives false. The using block disposes the dialog on every path.
	/// </summary>
	public bool ShowFilterDialog()
	{
		bool result = false;
		// Loading first puts the stored rule into the fields before the dialog is shown. The
		// dialog receives this model through SetOwner.
		if (!LoadSettings())
		{
			GetSession().ShowErrorMessage(GetSelectedCaption());
			return result;
		}
		using (FilterEditorForm dialog = new FilterEditorForm())
		{
			dialog.SetOwner(this);
			if (dialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK)
			{
				return true;
			}
		}
		return result;
	}

	/// <summary>
	/// Every value comes from the same section, named by the first StringTable argument. An absent
	/// key gives an empty string or 0 as the default. The two integers are cast straight to
	/// FilterOperator and HighlightKind with no range check, so a stored number outside the switch
	/// cases in ApplyCellStyle matches nothing or colours nothing.
	/// </summary>
	public bool LoadSettings()
	{
		ConfigFile config = new ConfigFile(GetRuleText(), false);
		SetColumnName(config.Read(StringTable.bct(1604398979), StringTable.bct(1604399036), string.Empty));
		SetFilterOperator((FilterOperator)config.Read(StringTable.bct(1604398979), StringTable.bct(1604399020), 0));
		SetFilterValue(config.Read(StringTable.bct(1604398979), StringTable.bct(1604398929), string.Empty));
		SetFilterValueTo(config.Read(StringTable.bct(1604398979), StringTable.bct(1604398924), string.Empty));
		SetHighlightKind((HighlightKind)config.Read(StringTable.bct(1604398979), StringTable.bct(1604398971), 0));
		// Close() is called once all reads are done. After that the object is not used again.
		config.Close();
		config = null;
		return true;
	}

	/// <summary>
	/// Writes the same five keys that LoadSettings reads, under the same section. Both enums are
	/// stored as their int values, so the casts in LoadSettings read them back unchanged. A key
	/// changed here must change there too.
	/// </summary>
	public bool SaveSettings()
	{
		ConfigFile config = new ConfigFile(GetRuleText(), false);
		config.Write(StringTable.bct(1604398979), StringTable.bct(1604399036), GetColumnName(), false);
		config.Write(StringTable.bct(1604398979), StringTable.bct(1604399020), (int)GetFilterOperator(), false);
		config.Write(StringTable.bct(1604398979), StringTable.bct(1604398929), GetFilterValue(), false);
		config.Write(StringTable.bct(1604398979), StringTable.bct(1604398924), GetFilterValueTo(), false);
		config.Write(StringTable.bct(1604398979), StringTable.bct(1604398971), (int)GetHighlightKind(), false);
		// Save() runs after all the writes and before the key is read back.
		config.Save();
		// The rule text is replaced with the text the config object produces after saving, so the
		// next LoadSettings call opens the updated rule.
		SetRuleText(config.GetText());
		config.Close();
		config = null;
		return true;
	}

	/// <summary>
	/// Called for each cell being formatted. A match depends only on the row value and the model's
	/// fields; when nothing matches, the cell style is left as it was. The filter text is converted
	/// with Convert on every call, so text that does not parse for the column's type makes that
	/// Convert call throw.
	/// </summary>
	public void ApplyCellStyle(DataRowView row, DataGridView grid, ref DataGridViewCellFormattingEventArgs e)
	{
		bool matched = false;
		// The stored column name must be one of the field names built for the current report kind.
		// Any other name, including the empty default that LoadSettings returns when nothing is
		// stored, highlights nothing.
		ColumnType columnType;
		if (!columnTypes.TryGetValue(GetColumnName(), out columnType))
		{
			return;
		}
		// Operator and type pairs without a case here leave matched false. These are Boolean or
		// Text with the ordering operators, Between on Boolean or Text, and Contains on any type
		// but Text.
		switch (GetFilterOperator())
		{
		case FilterOperator.Equal:
			// Boolean, Decimal and Integer cells are cast directly, so the cell must hold a
			// non-null value of that type. Only the Date cases test for DBNull.
			switch (columnType)
			{
			case ColumnType.Boolean:
				matched = (bool)row[GetColumnName()] == Convert.ToBoolean(GetFilterValue());
				break;
			// An empty filter value stands for "no date". A null cell matches only an empty
			// filter. A non-null cell with an empty filter falls to the second branch, which gives
			// false there.
			case ColumnType.Date:
				if (row[GetColumnName()] == DBNull.Value)
				{
					matched = string.IsNullOrEmpty(GetFilterValue());
				}
				else if (string.IsNullOrEmpty(GetFilterValue()))
				{
					matched = (row[GetColumnName()] == DBNull.Value);
				}
				else
				{
					matched = ((DateTime)row[GetColumnName()] == Convert.ToDateTime(GetFilterValue()));
				}
				break;
			case ColumnType.Decimal:
				matched = ((decimal)row[GetColumnName()] == Convert.ToDecimal(GetFilterValue()));
				break;
			case ColumnType.Integer:
				matched = ((int)row[GetColumnName()] == Convert.ToInt32(GetFilterValue()));
				break;
			case ColumnType.Text:
				// Equality ignores case because both sides are lowered; for example "ABC" equals
				// the filter "abc". A DBNull cell turns into an empty string through ToString().
				matched = (row[GetColumnName()].ToString().ToLower() == GetFilterValue().ToLower());
				break;
			}
			break;
		case FilterOperator.NotEqual:
			switch (columnType)
			{
			case ColumnType.Boolean:
				matched = !((bool)row[GetColumnName()] == Convert.ToBoolean(GetFilterValue()));
				break;
			// This mirrors Equal. A null cell matches when the filter is non-empty, and any
			// non-null date matches an empty filter.
			case ColumnType.Date:
				if (row[GetColumnName()] == DBNull.Value)
				{
					matched = !string.IsNullOrEmpty(GetFilterValue());
				}
				else if (string.IsNullOrEmpty(GetFilterValue()))
				{
					matched = (row[GetColumnName()] != DBNull.Value);
				}
				else
				{
					matched = ((DateTime)row[GetColumnName()] != Convert.ToDateTime(GetFilterValue()));
				}
				break;
			case ColumnType.Decimal:
				matched = ((decimal)row[GetColumnName()] != Convert.ToDecimal(GetFilterValue()));
				break;
			case ColumnType.Integer:
				matched = !((int)row[GetColumnName()] == Convert.ToInt32(GetFilterValue()));
				break;
			case ColumnType.Text:
				matched = (row[GetColumnName()].ToString().ToLower() != GetFilterValue().ToLower());
				break;
			}
			break;
		case FilterOperator.LessThan:
			// Date comparisons skip null cells, which stay unmatched. Decimal and integer cells
			// are cast without a null check.
			switch (columnType)
			{
			case ColumnType.Date:
				if (row[GetColumnName()] != DBNull.Value)
				{
					matched = ((DateTime)row[GetColumnName()] < Convert.ToDateTime(GetFilterValue()));
				}
				break;
			case ColumnType.Decimal:
				matched = ((decimal)row[GetColumnName()] < Convert.ToDecimal(GetFilterValue()));
				break;
			case ColumnType.Integer:
				matched = ((int)row[GetColumnName()] < Convert.ToInt32(GetFilterValue()));
				break;
			}
			break;
		case FilterOperator.GreaterThan:
			switch (columnType)
			{
			case ColumnType.Date:
				if (row[GetColumnName()] != DBNull.Value)
				{
					matched = ((DateTime)row[GetColumnName()] > Convert.ToDateTime(GetFilterValue()));
				}
				break;
			case ColumnType.Decimal:
				matched = ((decimal)row[GetColumnName()] > Convert.ToDecimal(GetFilterValue()));
				break;
			case ColumnType.Integer:
				matched = ((int)row[GetColumnName()] > Convert.ToInt32(GetFilterValue()));
				break;
			}
			break;
		case FilterOperator.LessOrEqual:
			switch (columnType)
			{
			case ColumnType.Date:
				if (row[GetColumnName()] != DBNull.Value)
				{
					matched = ((DateTime)row[GetColumnName()] <= Convert.ToDateTime(GetFilterValue()));
				}
				break;
			case ColumnType.Decimal:
				matched = ((decimal)row[GetColumnName()] <= Convert.ToDecimal(GetFilterValue()));
				break;
			case ColumnType.Integer:
				matched = ((int)row[GetColumnName()] <= Convert.ToInt32(GetFilterValue()));
				break;
			}
			break;
		case FilterOperator.GreaterOrEqual:
			switch (columnType)
			{
			case ColumnType.Date:
				if (row[GetColumnName()] != DBNull.Value)
				{
					matched = ((DateTime)row[GetColumnName()] >= Convert.ToDateTime(GetFilterValue()));
				}
				break;
			case ColumnType.Decimal:
				matched = ((decimal)row[GetColumnName()] >= Convert.ToDecimal(GetFilterValue()));
				break;
			case ColumnType.Integer:
				matched = ((int)row[GetColumnName()] >= Convert.ToInt32(GetFilterValue()));
				break;
			}
			break;
		// Both ends are inclusive. With a filter value of 5 and a value-to of 10, the integers 5
		// and 10 match and 11 does not. A from value above the to value matches nothing.
		case FilterOperator.Between:
			switch (columnType)
			{
			case ColumnType.Date:
				if (row[GetColumnName()] != DBNull.Value)
				{
					matched = ((DateTime)row[GetColumnName()] >= Convert.ToDateTime(GetFilterValue()) && (DateTime)row[GetColumnName()] <= Convert.ToDateTime(GetFilterValueTo()));
				}
				break;
			case ColumnType.Decimal:
				matched = ((decimal)row[GetColumnName()] >= Convert.ToDecimal(GetFilterValue()) && (decimal)row[GetColumnName()] <= Convert.ToDecimal(GetFilterValueTo()));
				break;
			case ColumnType.Integer:
				matched = ((int)row[GetColumnName()] >= Convert.ToInt32(GetFilterValue()) && (int)row[GetColumnName()] <= Convert.ToInt32(GetFilterValueTo()));
				break;
			}
			break;
		case FilterOperator.Contains:
			if (columnType == ColumnType.Text)
			{
				// A substring test run after both sides are lowered; for example "Invoice 12"
				// contains "voice". An empty filter value matches every row, because every string
				// contains the empty string.
				matched = row[GetColumnName()].ToString().ToLower().Contains(GetFilterValue().ToLower());
			}
			break;
		}
		if (matched)
		{
			// Both colours stay Color.Empty for any HighlightKind not listed below.
			Color backColor = Color.Empty;
			Color foreColor = Color.Empty;
			switch (GetHighlightKind())
			{
			case HighlightKind.Blue:
				backColor = Color.LightBlue;
				foreColor = Color.Blue;
				break;
			case HighlightKind.Green:
				backColor = Color.LightGreen;
				foreColor = Color.Green;
				break;
			case HighlightKind.Purple:
				backColor = Color.Plum;
				foreColor = Color.Purple;
				break;
			case HighlightKind.Red:
				backColor = Color.LightPink;
				foreColor = Color.Red;
				break;
			case HighlightKind.Yellow:
				backColor = Color.Yellow;
				foreColor = Color.DarkGoldenrod;
				break;
			}
			// Every matched cell gets the background colour. The text colour is set only for cells
			// in the grid's current row, compared by row index, so with no current cell only the
			// background changes.
			e.CellStyle.BackColor = backColor;
			if (grid.CurrentCell != null && e.RowIndex == grid.CurrentCell.RowIndex)
			{
				e.CellStyle.ForeColor = foreColor;
			}
		}
	}

	/// <summary>
	/// This builds the column list for the report kind and a name-to-type map used by
	/// ApplyCellStyle. A report kind not listed gets no columns, so no rule ever matches.
	/// </summary>
	private void InitializeColumns()
	{
		// A fresh list replaces any earlier one, so running this again starts from an empty column
		// set.
		SetColumns(new List<ColumnDefinition>());
		switch (GetReportKind())
		{
		case PathKind.Document:
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604398955), StringTable.bct(1604398874), ColumnType.Integer));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604388651), StringTable.bct(1604398889), ColumnType.Integer));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395227), StringTable.bct(1604395222), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604402192), StringTable.bct(1604395241), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395165), StringTable.bct(1604395150), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395169), StringTable.bct(1604395092), ColumnType.Date));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395130), StringTable.bct(1604395105), ColumnType.Date));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395064), StringTable.bct(1604395055), ColumnType.Date));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395460), StringTable.bct(1604395496), ColumnType.Date));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395423), StringTable.bct(1604395397), ColumnType.Date));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395434), StringTable.bct(1604395351), ColumnType.Integer));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604388454), StringTable.bct(1604395290), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395323), StringTable.bct(1604395316), ColumnType.Decimal));
			// The captions of these Decimal columns are built with string.Format around
			// GetSession().Money.SymbolDomaciMeny. This is why the session must be set before this
			// method runs.
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395737), string.Format(StringTable.bct(1604395720), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395763), string.Format(StringTable.bct(1604395746), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395659), string.Format(StringTable.bct(1604395699), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395596), string.Format(StringTable.bct(1604395647), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395630), StringTable.bct(1604395543), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395578), StringTable.bct(1604395555), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396014), StringTable.bct(1604395934), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395961), StringTable.bct(1604395959), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395941), StringTable.bct(1604395859), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395846), StringTable.bct(1604395880), ColumnType.Integer));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395799), StringTable.bct(1604395782), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395816), StringTable.bct(1604395816), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395812), StringTable.bct(1604396254), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396237), StringTable.bct(1604396281), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396277), StringTable.bct(1604396270), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396187), StringTable.bct(1604396181), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396160), StringTable.bct(1604396160), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396209), StringTable.bct(1604396122), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396118), StringTable.bct(1604396147), ColumnType.Boolean));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396060), StringTable.bct(1604396038), ColumnType.Boolean));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396067), StringTable.bct(1604396495), ColumnType.Boolean));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396426), StringTable.bct(1604396467), ColumnType.Boolean));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396362), StringTable.bct(1604396362), ColumnType.Boolean));
			break;
		// Several definitions here reuse the same StringTable pairs and types as in the Document
		// list, so a rule on those fields is typed the same way in both report kinds.
		case PathKind.Item:
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396411), StringTable.bct(1604396397), ColumnType.Integer));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396298), StringTable.bct(1604396351), ColumnType.Integer));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604388719), StringTable.bct(1604396754), ColumnType.Integer));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604402192), StringTable.bct(1604396743), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396774), StringTable.bct(1604396774), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396692), StringTable.bct(1604396675), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604388772), StringTable.bct(1604388772), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396730), StringTable.bct(1604396730), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396724), StringTable.bct(1604396708), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396014), StringTable.bct(1604395934), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395961), StringTable.bct(1604395959), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395941), StringTable.bct(1604395859), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396609), StringTable.bct(1604396671), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396644), StringTable.bct(1604396565), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396551), string.Format(StringTable.bct(1604396586), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604397003), string.Format(StringTable.bct(1604397041), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396944), string.Format(StringTable.bct(1604396935), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396962), string.Format(StringTable.bct(1604396872), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396905), string.Format(StringTable.bct(1604396829), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604396834), string.Format(StringTable.bct(1604409545), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604409490), string.Format(StringTable.bct(1604409473), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604409526), string.Format(StringTable.bct(1604409508), GetSession().Money.SymbolDomaciMeny), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395630), StringTable.bct(1604395543), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395578), StringTable.bct(1604395555), ColumnType.Decimal));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604409423), StringTable.bct(1604409468), ColumnType.Boolean));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604409365), StringTable.bct(1604409348), ColumnType.Boolean));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395227), StringTable.bct(1604395222), ColumnType.Text));
			GetColumns().Add(new ColumnDefinition(StringTable.bct(1604395169), StringTable.bct(1604395092), ColumnType.Date));
			break;
		}
		// The map is built only here, from each definition's FieldName and FieldType.
		// Dictionary.Add throws on a repeated field name, so the names within one report kind must
		// be distinct. SetColumns does not refresh this map, so ApplyCellStyle keeps using the
		// types built here.
		columnTypes = new Dictionary<string, ColumnType>();
		foreach (ColumnDefinition column in GetColumns())
		{
			columnTypes.Add(column.FieldName, column.FieldType);
		}
	}

	private AgendaSession session;

	/// <summary>
	/// The text handed to ConfigFile by LoadSettings and SaveSettings. SaveSettings overwrites it
	/// with the config's saved text.
	/// </summary>
	private string ruleText;

	private PathKind reportKind;

	/// <summary>
	/// Used as the key into columnTypes and into the row. It must equal a FieldName for
	/// ApplyCellStyle to do anything.
	/// </summary>
	private string columnName;

	private FilterOperator filterOperator;

	private string filterValue;

	/// <summary>
	/// The upper bound of the range, read only by the Between operator.
	/// </summary>
	private string filterValueTo;

	private HighlightKind highlightKind;

	private List<ColumnDefinition> columns;

	/// <summary>
	/// Passed to ShowErrorMessage when LoadSettings reports a failure.
	/// </summary>
	private string selectedCaption;

	/// <summary>
	/// Maps each field name to its ColumnType and is filled by InitializeColumns. ApplyCellStyle
	/// looks up the column's type here before it compares anything.
	/// </summary>
	private Dictionary<string, ColumnType> columnTypes;
}
