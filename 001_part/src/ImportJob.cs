/*
 * Holds one import request against a data source chosen by BrowseTarget and loads its rows into a
 * DataTable. The constructor fixes the session, target and primary flag, and the text getters pick
 * a heading, prompt and hints by target. RunEditDialog checks the login's right for the target,
 * calls LoadData, then shows an EditDialog that receives this object. LoadData either runs one
 * filtered select on a table or, for Report and Combined, builds a three-column table (a Guid key
 * and two text columns) in code. No method of this class reads or writes the label, selected rows
 * or primary flag after construction.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MonS3API;

/// <summary>
/// アジェンダからの取り込み対象と取得結果を保持するクラス
/// </summary>
internal sealed class ImportJob
{
    /// <summary>
    /// セッション
    /// </summary>
    private AgendaSession _context;

    /// <summary>
    /// 取得先
    /// </summary>
    private BrowseTarget _mode;

    /// <summary>
    /// 主対象かどうか
    /// </summary>
    private bool _isPrimary;

    /// <summary>
    /// 取得結果
    /// </summary>
    private DataTable _results;

    /// <summary>
    /// ラベル
    /// </summary>
    private string _label;

    /// <summary>
    /// 選択された行
    /// </summary>
    private DataRow[] _selectedRows;

    /// <summary>
    /// エラーメッセージ
    /// </summary>
    private string _errorMessage;

    /// <summary>
    /// ImportJob クラスのインスタンスを初期化します。
    /// </summary>
    /// <param name="context">セッション</param>
    /// <param name="mode">取得先</param>
    /// <param name="isPrimary">主対象かどうか</param>
    public ImportJob(AgendaSession context, BrowseTarget mode, bool isPrimary)
    {
        // Only these three values are set here; results, label, selected rows and error message
        // stay null until something sets them.
        this.SetContext(context);
        this.SetMode(mode);
        this.SetIsPrimary(isPrimary);
    }

    #region プロパティ

    /// <summary>
    /// セッションを取得します。
    /// </summary>
    public AgendaSession GetContext()
    {
        return this._context;
    }

    /// <summary>
    /// セッションを設定します。
    /// </summary>
    public void SetContext(AgendaSession context)
    {
        this._context = context;
    }

    /// <summary>
    /// 取得先を取得します。
    /// </summary>
    public BrowseTarget GetMode()
    {
        return this._mode;
    }

    /// <summary>
    /// 取得先を設定します。
    /// </summary>
    public void SetMode(BrowseTarget mode)
    {
        this._mode = mode;
    }

    /// <summary>
    /// 主対象かどうかを取得します。
    /// </summary>
    public bool GetIsPrimary()
    {
        return this._isPrimary;
    }

    /// <summary>
    /// 主対象かどうかを設定します。
    /// </summary>
    public void SetIsPrimary(bool isPrimary)
    {
        this._isPrimary = isPrimary;
    }

    /// <summary>
    /// 取得結果を取得します。
    /// </summary>
    public DataTable GetResults()
    {
        // Null until LoadData runs; after a LoadData on a query target it holds whatever
        // SelectTable returned.
        return this._results;
    }

    /// <summary>
    /// 取得結果を設定します。
    /// </summary>
    public void SetResults(DataTable results)
    {
        this._results = results;
    }

    /// <summary>
    /// ラベルを取得します。
    /// </summary>
    public string GetLabel()
    {
        return this._label;
    }

    /// <summary>
    /// ラベルを設定します。
    /// </summary>
    public void SetLabel(string label)
    {
        this._label = label;
    }

    /// <summary>
    /// 選択された行を取得します。
    /// </summary>
    public DataRow[] GetSelectedRows()
    {
        return this._selectedRows;
    }

    /// <summary>
    /// 選択された行を設定します。
    /// </summary>
    public void SetSelectedRows(DataRow[] selectedRows)
    {
        this._selectedRows = selectedRows;
    }

    /// <summary>
    /// エラーメッセージを取得します。
    /// </summary>
    public string GetErrorMessage()
    {
        // Set only by BuildReportTable on failure, which is the only case in which LoadData
        // returns false.
        return this._errorMessage;
    }

    /// <summary>
    /// エラーメッセージを設定します。
    /// </summary>
    private void SetErrorMessage(string errorMessage)
    {
        this._errorMessage = errorMessage;
    }

    #endregion

    #region メソッド

    /// <summary>
    /// 取得先に応じた見出しを取得します。
    /// </summary>
    public string GetHeading()
    {
        // Targets other than Catalog, Documents and Directory, Report and Combined among them, get
        // the fallback heading. The same table string also names the second column of the tables
        // built for Report and Combined.
        switch (this.GetMode())
        {
            case BrowseTarget.Catalog:
                return StringTable.bct(1604421527);
            case BrowseTarget.Documents:
                return StringTable.bct(1604414832);
            case BrowseTarget.Directory:
                return StringTable.bct(1604388829);
        }
        return StringTable.bct(1604421504);
    }

    /// <summary>
    /// 取得先に応じた案内文を取得します。
    /// </summary>
    public string GetPrompt()
    {
        // Unlike GetHeading, Report has its own prompt; Combined and any target not listed get the
        // default text.
        switch (this.GetMode())
        {
            case BrowseTarget.Catalog:
                return StringTable.bct(1604421564);
            case BrowseTarget.Documents:
                return StringTable.bct(1604421549);
            case BrowseTarget.Report:
                return StringTable.bct(1604421466);
            case BrowseTarget.Directory:
                return StringTable.bct(1604421483);
            default:
                return StringTable.bct(1604388772);
        }
    }

    /// <summary>
    /// 取得先に応じたヒントを取得します。
    /// </summary>
    public string GetHint()
    {
        // For Catalog, GetHint and GetAltHint return the same string; other targets get two
        // different ones.
        if (this.GetMode() == BrowseTarget.Catalog)
        {
            return StringTable.bct(1604402192);
        }
        return StringTable.bct(1604388852);
    }

    /// <summary>
    /// 取得先に応じた別のヒントを取得します。
    /// </summary>
    public string GetAltHint()
    {
        if (this.GetMode() == BrowseTarget.Catalog)
        {
            return StringTable.bct(1604402192);
        }
        return StringTable.bct(1604421402);
    }

    /// <summary>
    /// 指定した番号のレコードの値を探します。
    /// </summary>
    /// <param name="session">セッション</param>
    /// <param name="id">番号</param>
    /// <param name="value">見つかった値</param>
    /// <returns>見つかったかどうか</returns>
    public static bool TryFindValue(AgendaSession session, int id, out string value)
    {
        // Static, so it uses only the passed session. It looks up one record by id in the same
        // table LoadData queries for Directory, then reads one column's text from the result. A
        // null result leaves value empty and returns false; any non-null result returns true, even
        // if that text is empty.
        bool found = false;
        value = string.Empty;
        MonS3APIDataAgenda agenda = session.Money.APIDataAgenda;
        string tableName = StringTable.bct(1604421398);
        string[] conditions = new string[1];
        // The id is the format's single argument; for id 42, the table's format string receives
        // 42.
        conditions[0] = string.Format(StringTable.bct(1604421383), id);
        MonS3APIDataSelectResult selected = AgendaQueries.Select(agenda, tableName, AgendaQueries.Conditions.Create(conditions), null, null, 0, -1);
        if (selected != null)
        {
            value = selected.GetColByName(StringTable.bct(1604421417)).AsString;
            found = true;
        }
        return found;
    }

    /// <summary>
    /// 権限とデータを確認して編集ダイアログを表示します。
    /// </summary>
    /// <returns>OKで閉じられたかどうか</returns>
    public bool RunEditDialog()
    {
        // Rights are checked before any data is read, so a user without the right sees one error
        // message and no query runs.
        bool result = false;
        bool noAccess = false;
        switch (this.GetMode())
        {
            // Access is refused only when the returned right equals AgendaType.None; any other
            // value lets the flow continue.
            case BrowseTarget.IssuedInvoices:
                noAccess = this.GetContext().LoginChecker.GetIssuedInvoicesRight() == AgendaType.None;
                break;
            case BrowseTarget.ReceivedInvoices:
                noAccess = this.GetContext().LoginChecker.GetReceivedInvoicesRight() == AgendaType.None;
                break;
            case BrowseTarget.Orders:
                noAccess = this.GetContext().LoginChecker.GetOrdersRight() == AgendaType.None;
                break;
            case BrowseTarget.Report:
                noAccess = this.GetContext().LoginChecker.GetReportRight() == AgendaType.None;
                break;
            // Combined is never refused here; BuildCombinedTable checks a right for each source
            // and silently skips the ones without it.
            case BrowseTarget.Combined:
                noAccess = false;
                break;
            case BrowseTarget.Catalog:
                // Catalog and Documents use the generic GetRight with a key from the string table,
                // rather than a dedicated method.
                noAccess = this.GetContext().LoginChecker.GetRight(StringTable.bct(1604420390)) == AgendaType.None;
                break;
            case BrowseTarget.Documents:
                noAccess = this.GetContext().LoginChecker.GetRight(StringTable.bct(1604434137)) == AgendaType.None;
                break;
            case BrowseTarget.Directory:
                noAccess = this.GetContext().LoginChecker.GetDirectoryRight() == AgendaType.None;
                break;
        }

        // A target missing from the switch keeps noAccess false and goes on to LoadData.
        if (noAccess)
        {
            this.GetContext().ShowErrorMessage(StringTable.bct(1604434123));
            return result;
        }

        // LoadData fails only for Report when the report cannot be built, and its stored message
        // is then shown.
        if (!this.LoadData())
        {
            this.GetContext().ShowErrorMessage(this.GetErrorMessage());
            return result;
        }

        // The dialog receives this job through SetJob and can read its results. The using block
        // disposes the dialog once ShowDialog returns, whatever the outcome.
        using (EditDialog dialog = new EditDialog())
        {
            dialog.SetJob(this);
            // Only OK counts as success; Cancel or closing the window returns false.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// 取得先からデータを読み込みます。
    /// </summary>
    /// <returns>読み込めたかどうか</returns>
    public bool LoadData()
    {
        // Picks a table name and where list per target, then runs a single query. Report and
        // Combined skip the query and build their tables in code.
        bool loaded = false;
        MonS3APIDataWhereList where = null;
        string tableName = string.Empty;
        switch (this.GetMode())
        {
            case BrowseTarget.IssuedInvoices:
                {
                    tableName = StringTable.bct(1604433940);
                    string[] conditions = new string[2];
                    // Issued invoices, received invoices and orders share the same two conditions,
                    // one formatted with the session's Money.APIYear.Year and one fixed; only the
                    // table differs.
                    conditions[0] = string.Format(StringTable.bct(1604433923), this.GetContext().Money.APIYear.Year);
                    conditions[1] = StringTable.bct(1604433970);
                    where = AgendaQueries.Conditions.Create(conditions);
                }
                break;
            case BrowseTarget.ReceivedInvoices:
                {
                    tableName = StringTable.bct(1604433956);
                    string[] conditions = new string[2];
                    conditions[0] = string.Format(StringTable.bct(1604433923), this.GetContext().Money.APIYear.Year);
                    conditions[1] = StringTable.bct(1604433970);
                    where = AgendaQueries.Conditions.Create(conditions);
                }
                break;
            case BrowseTarget.Orders:
                {
                    tableName = StringTable.bct(1604434386);
                    string[] conditions = new string[2];
                    conditions[0] = string.Format(StringTable.bct(1604433923), this.GetContext().Money.APIYear.Year);
                    conditions[1] = StringTable.bct(1604433970);
                    where = AgendaQueries.Conditions.Create(conditions);
                }
                break;
            case BrowseTarget.Catalog:
                {
                    tableName = StringTable.bct(1604434368);
                    string[] conditions = new string[1];
                    // Catalog and Directory filter with one fixed condition and no year.
                    conditions[0] = StringTable.bct(1604434430);
                    where = AgendaQueries.Conditions.Create(conditions);
                }
                break;
            case BrowseTarget.Documents:
                {
                    tableName = StringTable.bct(1604434401);
                    string[] conditions = new string[2];
                    conditions[0] = string.Format(StringTable.bct(1604433923), this.GetContext().Money.APIYear.Year);
                    // Documents add an AND and a bracketed group built by AppendAny from seven
                    // code strings, after the year and fixed conditions. The brackets keep that
                    // group apart from the conditions before the AND.
                    conditions[1] = StringTable.bct(1604434335);
                    where = AgendaQueries.Conditions.Create(conditions);
                    where.AddOperatorAND();
                    where.AddBracketStart();
                    string[] codes = new string[7];
                    codes[0] = StringTable.bct(1604434318);
                    codes[1] = StringTable.bct(1604434366);
                    codes[2] = StringTable.bct(1604434350);
                    codes[3] = StringTable.bct(1604434270);
                    codes[4] = StringTable.bct(1604434254);
                    codes[5] = StringTable.bct(1604434302);
                    codes[6] = StringTable.bct(1604434286);
                    AgendaQueries.Conditions.AppendAny(ref where, codes);
                    where.AddBracketEnd();
                }
                break;
            case BrowseTarget.Directory:
                {
                    tableName = StringTable.bct(1604421398);
                    string[] conditions = new string[1];
                    conditions[0] = StringTable.bct(1604434193);
                    where = AgendaQueries.Conditions.Create(conditions);
                }
                break;
            // Report and Combined build no where list. where stays null and tableName empty, but
            // neither is used on their paths.
            case BrowseTarget.Report:
                break;
            case BrowseTarget.Combined:
                break;
        }

        if (this.GetMode() == BrowseTarget.Report)
        {
            // A null table means BuildReportTable has already stored the error message; LoadData
            // then returns false.
            this.SetResults(this.BuildReportTable());
            if (this.GetResults() == null)
            {
                return loaded;
            }
        }
        else if (this.GetMode() == BrowseTarget.Combined)
        {
            // BuildCombinedTable returns a table even when no source is readable, possibly with no
            // rows.
            this.SetResults(this.BuildCombinedTable());
            if (this.GetResults() == null)
            {
                return loaded;
            }
        }
        else
        {
            // The SelectTable result is not checked, so loaded becomes true whenever this branch
            // runs.
            this.SetResults(AgendaQueries.SelectTable(this.GetContext().Money.APIDataAgenda, tableName, where, null, null, 0, -1, true));
        }

        loaded = true;
        return loaded;
    }

    /// <summary>
    /// テンプレートの年の記号を置き換え、番号を付けた文字列を作成します。
    /// </summary>
    /// <param name="template">テンプレート</param>
    /// <param name="padWithZeros">番号をゼロで埋めるかどうか</param>
    /// <param name="width">番号の桁数</param>
    /// <param name="useMax">桁数の最大値を番号にするかどうか</param>
    /// <returns>作成した文字列</returns>
    public string ExpandTemplate(string template, bool padWithZeros, int width, bool useMax)
    {
        string result = string.Empty;
        string text = template;
        int year = this.GetContext().Money.APIYear.Year;
        // The four markers are replaced in sequence, each on the output of the previous step. For
        // a four-digit year, the first two markers get the full year, the third the last two
        // digits, and the fourth the last digit.
        text = text.Replace(StringTable.bct(1604434181), year.ToString());
        year = this.GetContext().Money.APIYear.Year;
        text = text.Replace(StringTable.bct(1604434238), year.ToString());
        year = this.GetContext().Money.APIYear.Year;
        text = text.Replace(StringTable.bct(1604434216), year.ToString().Substring(2));
        year = this.GetContext().Money.APIYear.Year;
        text = text.Replace(StringTable.bct(1604434211), year.ToString().Substring(3));

        int number = 1;
        if (useMax)
        {
            // With useMax, the number becomes width nines; width 4 gives 9999. Width must then be
            // 1 to 9: 0 yields an empty string that Convert.ToInt32 rejects, and 10 or more
            // overflows Int32.
            number = Convert.ToInt32(new string('9', width));
        }

        if (padWithZeros)
        {
            // Pads the number on the left to width digits: width 4 and number 1 give three zeros
            // followed by "1", and with useMax the pad is empty. A width smaller than the number's
            // digit count makes the pad length negative, so new string throws; width 0 with number
            // 1 is one case.
            result = string.Format(StringTable.bct(1604434651), text, new string('0', width - number.ToString().Length), number.ToString());
        }
        else
        {
            // Without padding, the number is formatted as it is: either 1 or the nines value.
            result = string.Format(StringTable.bct(1604434635), text, number.ToString());
        }
        return result;
    }

    /// <summary>
    /// 権限のある複数のアジェンダから一覧を作成します。
    /// </summary>
    /// <returns>一覧</returns>
    private DataTable BuildCombinedTable()
    {
        string tableName = string.Empty;
        string rightsKey = string.Empty;
        string filterValue = string.Empty;
        bool filterOnly = false;
        DataTable table = new DataTable();
        // Same three columns as BuildReportTable, so EditDialog sees the same shape for Report and
        // Combined.
        table.Columns.Add(StringTable.bct(1604394223), typeof(Guid));
        table.Columns.Add(StringTable.bct(1604421504), typeof(string));
        table.Columns.Add(StringTable.bct(1604388852), typeof(string));

        // Loops over seven fixed sources, each with a table, rights key, filter value and
        // filterOnly flag. Sources 3 and 4 share a table and key but differ in filter value, while
        // 5 to 7 share a table and each has its own key.
        for (int index = 1; index <= 7; index++)
        {
            switch (index)
            {
                case 1:
                    tableName = StringTable.bct(1604434630);
                    rightsKey = StringTable.bct(1604434679);
                    filterValue = string.Empty;
                    filterOnly = false;
                    break;
                case 2:
                    tableName = StringTable.bct(1604434661);
                    rightsKey = StringTable.bct(1604434578);
                    filterValue = string.Empty;
                    filterOnly = false;
                    break;
                case 3:
                    tableName = StringTable.bct(1604434561);
                    rightsKey = StringTable.bct(1604434622);
                    filterValue = StringTable.bct(1604434607);
                    filterOnly = false;
                    break;
                case 4:
                    tableName = StringTable.bct(1604434561);
                    rightsKey = StringTable.bct(1604434622);
                    filterValue = StringTable.bct(1604434599);
                    filterOnly = false;
                    break;
                case 5:
                    tableName = StringTable.bct(1604434527);
                    rightsKey = StringTable.bct(1604434509);
                    filterValue = StringTable.bct(1604400279);
                    filterOnly = true;
                    break;
                case 6:
                    tableName = StringTable.bct(1604434527);
                    rightsKey = StringTable.bct(1604434556);
                    filterValue = StringTable.bct(1604434540);
                    filterOnly = true;
                    break;
                case 7:
                    tableName = StringTable.bct(1604434527);
                    rightsKey = StringTable.bct(1604434532);
                    filterValue = StringTable.bct(1604434452);
                    filterOnly = true;
                    break;
            }

            // Sources whose right equals AgendaType.None are skipped with no message.
            if (this.GetContext().LoginChecker.GetRight(rightsKey) != AgendaType.None)
            {
                MonS3APIDataWhereList where = null;
                // filterOnly sources are filtered by their filter value alone, with no year. The
                // others are filtered by year, plus an ANDed filter-value condition when one is
                // set; source 1 has an empty filter value, so it gets only the year condition.
                if (filterOnly)
                {
                    string[] conditions = new string[1];
                    conditions[0] = string.Format(StringTable.bct(1604434444), filterValue);
                    where = AgendaQueries.Conditions.Create(conditions);
                }
                else
                {
                    string[] conditions = new string[1];
                    conditions[0] = string.Format(StringTable.bct(1604433923), this.GetContext().Money.APIYear.Year);
                    where = AgendaQueries.Conditions.Create(conditions);
                    if (!string.IsNullOrEmpty(filterValue))
                    {
                        where.AddOperatorAND();
                        string[] extraConditions = new string[1];
                        extraConditions[0] = string.Format(StringTable.bct(1604434444), filterValue);
                        AgendaQueries.Conditions.Append(ref where, extraConditions);
                    }
                }

                MonS3APIDataSelectResult selected = AgendaQueries.Select(this.GetContext().Money.APIDataAgenda, tableName, where, null, null, 0, -1);
                if (selected != null)
                {
                    // The do-while reads the current row before calling Next, so a non-null result
                    // is treated as already on its first row; a null result adds nothing.
                    do
                    {
                        DataRow row = table.NewRow();
                        // Every row gets a new Guid, so keys are not stable from one load to the
                        // next.
                        row[StringTable.bct(1604394223)] = Guid.NewGuid();
                        row[StringTable.bct(1604421504)] = selected.GetColByName(StringTable.bct(1604388772)).AsString;
                        row[StringTable.bct(1604388852)] = selected.GetColByName(StringTable.bct(1604402192)).AsString;
                        table.Rows.Add(row);
                    }
                    while (selected.Next());
                }
            }
        }
        return table;
    }

    /// <summary>
    /// レポートのデータから一覧を作成します。
    /// </summary>
    /// <returns>一覧、作成できない場合は null</returns>
    private DataTable BuildReportTable()
    {
        DataTable table = null;
        ReportDataBuilder builder = new ReportDataBuilder(this.GetContext().Money.APIDataAgenda, this.GetContext().Money.VersionAsDecimal, false);
        if (!builder.BuildReport())
        {
            // builder.ReportTitle is stored as the error message that RunEditDialog shows after
            // LoadData returns false.
            this.SetErrorMessage(builder.ReportTitle);
            return table;
        }

        table = new DataTable();
        table.Columns.Add(StringTable.bct(1604394223), typeof(Guid));
        table.Columns.Add(StringTable.bct(1604421504), typeof(string));
        table.Columns.Add(StringTable.bct(1604388852), typeof(string));
        // An empty filter makes DataTable.Select return all rows, ordered by the sort expression
        // from the string table.
        foreach (DataRow source in builder.ResultTable.Select(string.Empty, StringTable.bct(1604434494)))
        {
            // Rows whose value here is -1 are left out. The value must be a boxed int, since the
            // cast throws InvalidCastException for any other type, DBNull included.
            if ((int)source[StringTable.bct(1604388829)] != -1)
            {
                DataRow row = table.NewRow();
                // Unlike the Combined table, the Guid is copied from the source row, so it keeps
                // the report data's key.
                row[StringTable.bct(1604394223)] = source[StringTable.bct(1604394223)];
                // Combines the source's int value and its text through a format string from the
                // table.
                row[StringTable.bct(1604421504)] = string.Format(StringTable.bct(1604434465), (int)source[StringTable.bct(1604388856)], source[StringTable.bct(1604388772)].ToString());
                row[StringTable.bct(1604388852)] = source[StringTable.bct(1604388852)].ToString();
                table.Rows.Add(row);
            }
        }
        return table;
    }

    #endregion
}
