/*
 * Builds a profit report from agenda data read through AgendaQueries. It resolves a date range and
 * optional periods, reads invoices, orders, stock documents or internal slips year by year, costs
 * each item, and adds document and item totals into one summary table keyed by summary type and
 * key. All results live in one DataSet that InitTables creates; SaveSnapshot writes it to a file
 * together with the report state and options, and a silent run reads that file back instead of
 * querying. LoadReport drives Process, which runs the steps in a fixed order and stops at the
 * first failure or cancel request. LoadSection rewrites the shared ColumnNames mapping for each
 * section, and the per-document methods it calls read that mapping. RebuildSummary regroups
 * existing summary rows without reading documents, and ShowInParent embeds the result form in a
 * parent control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using MonS3API;
using landario;

/// <summary>
/// One instance holds the state of one report. Progress messages go out through the
/// BackgroundWorker it is given, cancellation is read from the shared session, and every table it
/// fills sits in the DataSet returned by DataTables().
/// </summary>
internal sealed class SummaryReport
{
    #region Members

    /// <summary>
    /// Set by ShowInParent and cleared by CloseReportForm. It is null before the first ShowInParent
    /// call and again after the form is closed.
    /// </summary>
    private ProfitOverviewForm resultForm;

    /// <summary>
    /// Created only in the non-silent branch of Process, before LoadDocuments runs.
    /// MatchesItemFilter calls MatchesRow on it when the stock rule filter is on, so that filter
    /// depends on Process having built it earlier in the same run.
    /// </summary>
    private FilterManager filterManager;
    /// <summary>
    /// Session shared with the form. CancelRequested is set and read through it, ConfigName names
    /// the snapshot files, and Money supplies the data agenda that every query in this class passes
    /// to AgendaQueries.
    /// </summary>
    private AgendaSession context;
    /// <summary>
    /// Report options. Most branches below read them at the moment of use, and SaveSnapshot and
    /// LoadSnapshot write them to and read them from a settings file next to the data snapshot.
    /// </summary>
    private AgendaFilterState options;
    /// <summary>
    /// Maps each logical field to a source column name for the section being loaded. LoadSection
    /// overwrites it section by section, so its values only fit documents of the section currently
    /// being read.
    /// </summary>
    private ColumnMap columnNames;
    /// <summary>
    /// Every progress message goes through ReportProgress, which throws InvalidOperationException
    /// when the worker's WorkerReportsProgress is false. The worker passed in therefore has to
    /// allow progress reports.
    /// </summary>
    private BackgroundWorker worker;
    /// <summary>
    /// Holds the settings, periods, documents, items and period-totals tables from InitTables, plus
    /// the summary table that CreateSummaryTable adds later. LoadSnapshot replaces the whole set
    /// with the one read from file.
    /// </summary>
    private DataSet dataTables;
    /// <summary>
    /// Inclusive start of the report range. ResolveDateRange sets it and LoadSnapshot restores it;
    /// BuildPeriods, GetYears, LoadSection and AddToSummary read it.
    /// </summary>
    private DateTime periodStart;
    /// <summary>
    /// Inclusive end of the report range. BuildPeriods stops creating periods once a period start
    /// passes this date.
    /// </summary>
    private DateTime periodEnd;
    /// <summary>
    /// CompleteDocument adds one for each completed document, even at Summary detail level where
    /// the row is then dropped. The count can therefore be larger than the number of rows in the
    /// documents table.
    /// </summary>
    private int rowCount;
    /// <summary>
    /// Incremented once for each accepted item row, whether or not the row is kept in the items
    /// table at the chosen detail level.
    /// </summary>
    private int itemCount;
    /// <summary>
    /// Set true by the invoice, order and stock item processors when any item used a fallback cost.
    /// Only LoadSnapshot writes it otherwise, so LoadReport keeps an earlier true value.
    /// </summary>
    private bool defaultCostUsed;
    /// <summary>
    /// Title, PeriodText and TopTitle are written to and restored from the snapshot settings row.
    /// In this class they change only through their public setters.
    /// </summary>
    private string title;
    private string periodText;
    private string topTitle;
    /// <summary>
    /// True once any log line has been added since the last ResetLog, so it marks a non-empty log
    /// rather than any filter option.
    /// </summary>
    private bool isFiltered;
    /// <summary>
    /// Run log. Lines can be appended or put in front, so the text is not strictly in the order
    /// events happened.
    /// </summary>
    private StringBuilder log = new StringBuilder();
    /// <summary>
    /// True when the last LoadReport or RebuildSummary did not finish successfully.
    /// </summary>
    private bool failed;
    private bool clearOnStart;
    /// <summary>
    /// Failure or cancel text for the caller. It keeps its value until some step sets it again.
    /// </summary>
    private string lastError;
    /// <summary>
    /// One calculator reused for every document. CreateDocumentRow calls Read on it for the current
    /// source row just before taking that document's totals.
    /// </summary>
    private AmountCalculator amountCalculator = new AmountCalculator();

    #endregion Members

    #region Constructors

    /// <summary>
    /// Stores the collaborators and then builds the empty tables. The summary table is not made
    /// here because its per-period columns depend on periods that BuildPeriods creates later in
    /// Process.
    /// </summary>
    public SummaryReport(AgendaSession context, AgendaFilterState options, BackgroundWorker worker, bool clearOnStart)
    {
        Context(context);
        Options(options);
        Worker(worker);
        ClearOnStart(clearOnStart);

        // Starts as an empty map. LoadSection fills it before any document column is read.
        ColumnNames(new ColumnMap());

        // Also sets RowCount and ItemCount to 0 and adds the single settings row that SaveSnapshot
        // and LoadSnapshot expect at index 0.
        InitTables();
    }

    #endregion Constructors

    #region Properties

    public AgendaSession Context()
    {
        return context;
    }

    public void Context(AgendaSession value)
    {
        context = value;
    }

    public AgendaFilterState Options()
    {
        return options;
    }

    public void Options(AgendaFilterState value)
    {
        options = value;
    }

    public ColumnMap ColumnNames()
    {
        return columnNames;
    }

    public void ColumnNames(ColumnMap value)
    {
        columnNames = value;
    }

    public BackgroundWorker Worker()
    {
        return worker;
    }

    public void Worker(BackgroundWorker value)
    {
        worker = value;
    }

    public DataSet DataTables()
    {
        return dataTables;
    }

    public void DataTables(DataSet value)
    {
        dataTables = value;
    }

    public DateTime PeriodStart()
    {
        return periodStart;
    }

    public void PeriodStart(DateTime value)
    {
        periodStart = value;
    }

    public DateTime PeriodEnd()
    {
        return periodEnd;
    }

    public void PeriodEnd(DateTime value)
    {
        periodEnd = value;
    }

    public int RowCount()
    {
        return rowCount;
    }

    public void RowCount(int value)
    {
        rowCount = value;
    }

    public int ItemCount()
    {
        return itemCount;
    }

    public void ItemCount(int value)
    {
        itemCount = value;
    }

    /// <summary>
    /// True when any processed item took its cost from the fallback path in GetActivityCost,
    /// directly or through GetTemplateCost.
    /// </summary>
    public bool DefaultCostUsed()
    {
        return defaultCostUsed;
    }

    /// <summary>
    /// Private, so only the item processors and LoadSnapshot can raise the flag.
    /// </summary>
    private void DefaultCostUsed(bool value)
    {
        defaultCostUsed = value;
    }

    public string Title()
    {
        return title;
    }

    public void Title(string value)
    {
        title = value;
    }

    public string PeriodText()
    {
        return periodText;
    }

    public void PeriodText(string value)
    {
        periodText = value;
    }

    public string TopTitle()
    {
        return topTitle;
    }

    public void TopTitle(string value)
    {
        topTitle = value;
    }

    /// <summary>
    /// Reflects logging, not the filter options: AddLogLine sets it and ResetLog clears it.
    /// </summary>
    public bool IsFiltered()
    {
        return isFiltered;
    }

    private void IsFiltered(bool value)
    {
        isFiltered = value;
    }

    /// <summary>
    /// Returns the built text. Lines inserted at the top by AddLogLine come first, regardless of
    /// when they were added.
    /// </summary>
    public string Log()
    {
        return log.ToString();
    }

    /// <summary>
    /// Replaces the builder and drops any lines collected so far. LoadSnapshot uses it to restore
    /// the saved log; IsFiltered is not changed here.
    /// </summary>
    public void Log(string value)
    {
        log = new StringBuilder(value);
    }

    /// <summary>
    /// Set from the result of Process or MergeSummaryRows. A cancelled run also reports true here,
    /// because every step returns false once CancelRequested is seen.
    /// </summary>
    public bool Failed()
    {
        return failed;
    }

    private void Failed(bool value)
    {
        failed = value;
    }

    /// <summary>
    /// Read by Process after the period totals are built. When true, ClearResults runs before the
    /// snapshot is saved.
    /// </summary>
    public bool ClearOnStart()
    {
        return clearOnStart;
    }

    public void ClearOnStart(bool value)
    {
        clearOnStart = value;
    }

    /// <summary>
    /// Chybova hlaska
    /// </summary>
    public string LastError()
    {
        // Set by SaveSnapshot, LoadSnapshot, BuildPeriods and BuildStockGroups when they fail, and
        // by LoadReport and RebuildSummary when a cancel was requested.
        return lastError;
    }

    /// <summary>
    /// Private, so callers can only read the message.
    /// </summary>
    private void LastError(string value)
    {
        lastError = value;
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Embeds a new result form as a borderless child that fills parent. TopLevel must be false
    /// before Parent is assigned, because WinForms will not accept a top-level form as a child
    /// control.
    /// </summary>
    public bool ShowInParent(Control parent)
    {
        bool result = false;

        resultForm = new ProfitOverviewForm();
        // The form receives this report so it can read the tables and state after loading.
        resultForm.CurrentApp = this;
        resultForm.TopLevel = false;
        resultForm.Parent = parent;
        resultForm.FormBorderStyle = FormBorderStyle.None;
        resultForm.Dock = DockStyle.Fill;
        // DoEvents runs pending window messages so the parent can lay out the child before
        // loading. It can also run other queued UI events at this point.
        Application.DoEvents();
        // When TryLoad fails the method returns false and the form is never shown. resultForm
        // still refers to it, so CloseReportForm can dispose it later.
        if (!resultForm.TryLoad())
        {
            return result;
        }
        Application.DoEvents();
        resultForm.Show();

        result = true;

        return result;
    }

    public void CloseReportForm()
    {
        // The cancel flag is raised first, so a run still in progress stops at its next
        // CancelRequested check while the form goes away.
        Context().CancelRequested = true;
        // The null check lets a second call do nothing but set the flag again.
        if (resultForm != null)
        {
            resultForm.Close();
            resultForm.Dispose();
            resultForm = null;
        }
    }

    /// <summary>
    /// Runs one full report: it clears the cancel flag and the log, opens the data connection, runs
    /// Process, and disconnects in the finally even when Process throws.
    /// </summary>
    public void LoadReport()
    {
        // Cleared here because CloseReportForm leaves it true. Without this reset, a new run would
        // stop at its first cancel check.
        Context().CancelRequested = false;

        // The log and IsFiltered are cleared so that messages from an earlier run do not mix with
        // this one.
        ResetLog();

        // Must come before Process, because every query in its steps goes through
        // Context().Money.APIDataAgenda. The DisconnectData call in the finally pairs with it.
        Context().Money.ConnectData();
        try
        {
            // Failed is set when processing did not complete.
            Failed(!Process());
            // If CancelRequested is true after the run, its message replaces any earlier error text.
            if (Context().CancelRequested) { LastError(StringTable.bct(1604448262)); }
        }
        finally
        {
            Context().Money.DisconnectData();
        }
    }

    /// <summary>
    /// Regroups existing summary rows of one type without opening the connection or reading
    /// documents. It needs the summary and periods tables from an earlier LoadReport or snapshot.
    /// </summary>
    public void RebuildSummary(TOPPrehledTypeEnum type)
    {
        Context().CancelRequested = false;

        ResetLog();

        // MergeSummaryRows returns true on every path it has, so Failed can only become true
        // through an exception, which propagates out of this method.
        Failed(!MergeSummaryRows(type));
        if (Context().CancelRequested) { LastError(StringTable.bct(1604448262)); }
    }

    /// <summary>
    /// Returns the relative difference between value and basis in percent, rounded to 2 places away
    /// from zero. The percent basis option chooses the denominator, and a zero denominator yields 0
    /// rather than an exception.
    /// </summary>
    public decimal ComputeVariancePercent(decimal value, decimal basis)
    {
        decimal result = new decimal(0);

        // Basis option 0 divides by basis; any other value divides by value. The callers pass sale
        // as value and cost as basis.
        if (Options().GetPercentBasis() == 0)
        {
            if (basis == new decimal(0))
            {
                return result;
            }

            // With value 120 and basis 100: (120 - 100) / 100 * 100 = 20.00. With value 80 and
            // basis 100 the result is -20.00.
            result = Math.Round((value - basis) / basis * new decimal(100), 2, MidpointRounding.AwayFromZero);
        }
        else
        {
            if (value == new decimal(0))
            {
                return result;
            }

            // With value 120 and basis 100: 20 / 120 * 100 = 16.666..., rounded to 16.67. With
            // value 80 and basis 100: -20 / 80 * 100 = -25.00.
            result = Math.Round((value - basis) / value * new decimal(100), 2, MidpointRounding.AwayFromZero);
        }

        return result;
    }

    /// <summary>
    /// Mirror image of ComputeVariancePercent with the two denominators swapped for each basis
    /// mode. For the same pair of numbers, one of the two methods divides by value and the other by
    /// basis, whichever mode is set.
    /// </summary>
    public decimal ComputeVariancePercentInverse(decimal value, decimal basis)
    {
        decimal result = new decimal(0);
        if (Options().GetPercentBasis() == 0)
        {
            if (value == new decimal(0))
            {
                return result;
            }

            // Basis option 0 here divides by value: value 120, basis 100 gives 16.67, the figure
            // the other method gives under the opposite mode.
            result = Math.Round((value - basis) / value * new decimal(100), 2, MidpointRounding.AwayFromZero);
        }
        else
        {
            if (basis == new decimal(0))
            {
                return result;
            }

            // Any non-zero basis option divides by basis here: value 120 and basis 100 give 20.00.
            result = Math.Round((value - basis) / basis * new decimal(100), 2, MidpointRounding.AwayFromZero);
        }

        return result;
    }

    /// <summary>
    /// The caption for the ComputeVariancePercent column is the same in both basis modes.
    /// </summary>
    public string VariancePercentCaption()
    {
        return StringTable.bct(1604448707);
    }

    /// <summary>
    /// The caption follows the basis option, because the inverse column changes its denominator
    /// with that option.
    /// </summary>
    public string InverseVariancePercentCaption()
    {
        if (Options().GetPercentBasis() == 0)
        {
            return StringTable.bct(1604448754);
        }
        return StringTable.bct(1604448750);
    }

    #endregion Methods

    #region Helpers

    /// <summary>
    /// Clears the log and the IsFiltered marker together, so the two stay consistent at the start
    /// of each run.
    /// </summary>
    private void ResetLog()
    {
        log = new StringBuilder();
        IsFiltered(false);
    }

    /// <summary>
    /// Appends at the end, which is the normal order for run messages.
    /// </summary>
    private void AddLogLine(string text)
    {
        AddLogLine(text, false);
    }

    /// <summary>
    /// With atTop set, the line goes in front of all earlier lines; LoadDocuments uses this so the
    /// fallback-cost warning comes first. Every call marks the run as filtered.
    /// </summary>
    private void AddLogLine(string text, bool atTop)
    {
        if (atTop)
        {
            log.Insert(0, text + Environment.NewLine);
        }
        else
        {
            log.AppendLine(text);
        }
        IsFiltered(true);
    }

    /// <summary>
    /// Merges summary rows of one type into coarser keys. Rows sharing a derived key are summed
    /// into one row of a cloned table; the old rows of that type are then removed and the merged
    /// rows imported in their place.
    /// </summary>
    private bool MergeSummaryRows(TOPPrehledTypeEnum type)
    {
        DataRow target;
        int periodId;
        string key;

        // Clone copies the schema, including the primary key on type and key, but none of the
        // rows, so merged rows can be built without touching the live summary.
        DataTable summary = DataTables().Tables[StringTable.bct(1604448643)];
        DataTable merged = summary.Clone();
        target = null;
        DataRow[] matches = null;
        key = string.Empty;
        // Selects the rows of the requested type; stock groups use a different filter text built
        // from the same type number.
        string filter = string.Format(StringTable.bct(1604448693), (int)type);
        if (type == TOPPrehledTypeEnum.SkladoveSkupiny)
        {
            filter = string.Format(StringTable.bct(1604448605), (int)type);
        }
        foreach (DataRow source in summary.Select(filter))
        {
            switch (type)
            {
                case TOPPrehledTypeEnum.Odberatele:
                    // Customer rows are regrouped by the column that AddToSummary fills from the
                    // document note, so customers sharing one note value end up in a single row.
                    key = source[StringTable.bct(1604396187)].ToString();
                    break;
                case TOPPrehledTypeEnum.Zasoby:
                    // The key is the text after the first occurrence of the separator string,
                    // passed through the key format. When the separator is absent, IndexOf returns
                    // -1 and Substring(0) keeps the whole key.
                    key = string.Format(StringTable.bct(1604448615), source[StringTable.bct(1604448531)].ToString().Substring(source[StringTable.bct(1604448531)].ToString().IndexOf(StringTable.bct(1604400721)) + 1));
                    break;
                case TOPPrehledTypeEnum.SkladoveSkupiny:
                    // Same derivation as for stock rows, but it reads the column that stock-group
                    // rows fill with their formatted group reference.
                    key = string.Format(StringTable.bct(1604448615), source[StringTable.bct(1604448514)].ToString().Substring(source[StringTable.bct(1604448514)].ToString().IndexOf(StringTable.bct(1604400721)) + 1));
                    break;
            }
            // Single quotes are doubled because the key sits inside a quoted DataTable.Select
            // literal; a key ab'c is searched as ab''c.
            matches = merged.Select(string.Format(StringTable.bct(1604448556), key.Replace("'", "''")));
            if (matches.Length == 0)
            {
                // A new merged row takes its descriptive columns from the first source row with
                // this key, and every total starts at 0 so the sums below can run unconditionally.
                target = merged.NewRow();
                target[StringTable.bct(1604394223)] = Guid.NewGuid();
                target[StringTable.bct(1604448983)] = source[StringTable.bct(1604448983)];
                target[StringTable.bct(1604448531)] = key;
                target[StringTable.bct(1604388852)] = source[StringTable.bct(1604388852)];
                target[StringTable.bct(1604396187)] = source[StringTable.bct(1604396187)];
                target[StringTable.bct(1604396692)] = source[StringTable.bct(1604396692)];
                target[StringTable.bct(1604396774)] = source[StringTable.bct(1604396774)];
                target[StringTable.bct(1604388772)] = source[StringTable.bct(1604388772)];
                target[StringTable.bct(1604396730)] = source[StringTable.bct(1604396730)];
                target[StringTable.bct(1604396724)] = source[StringTable.bct(1604396724)];
                target[StringTable.bct(1604449017)] = source[StringTable.bct(1604449017)];
                target[StringTable.bct(1604448997)] = source[StringTable.bct(1604448997)];
                // Only stock-group merges keep the derived key in this column; the other types
                // leave it empty.
                target[StringTable.bct(1604448514)] = type == TOPPrehledTypeEnum.SkladoveSkupiny ? key : string.Empty;
                target[StringTable.bct(1604395737)] = 0;
                target[StringTable.bct(1604395763)] = 0;
                target[StringTable.bct(1604395659)] = 0;
                target[StringTable.bct(1604395596)] = 0;
                target[StringTable.bct(1604395630)] = 0;
                target[StringTable.bct(1604395578)] = 0;
                target[StringTable.bct(1604396609)] = 0;
                target[StringTable.bct(1604448916)] = 0;
                target[StringTable.bct(1604399413)] = string.Empty;

                // Per-period columns exist only for the rows in the periods table, so this loop
                // and CreateSummaryTable have to see the same period rows.
                foreach (DataRow period in DataTables().Tables[StringTable.bct(1604448899)].Rows)
                {
                    target[string.Format(StringTable.bct(1604448958), (int)period[StringTable.bct(1604388829)])] = 0;
                    target[string.Format(StringTable.bct(1604448933), (int)period[StringTable.bct(1604388829)])] = 0;
                    target[string.Format(StringTable.bct(1604448840), (int)period[StringTable.bct(1604388829)])] = 0;
                    target[string.Format(StringTable.bct(1604448884), (int)period[StringTable.bct(1604388829)])] = 0;
                }

                merged.Rows.Add(target);
            }
            else
            {
                target = matches[0];
            }
            // BeginEdit holds the updates together; the AcceptChanges at the end of the loop ends
            // the edit and marks the row unchanged.
            target.BeginEdit();

            // Sale, sale with VAT, cost and margin are plain sums: source rows with sale 100 and
            // 50 give a merged sale of 150.
            target[StringTable.bct(1604395737)] = (decimal)target[StringTable.bct(1604395737)] + (decimal)source[StringTable.bct(1604395737)];
            target[StringTable.bct(1604395763)] = (decimal)target[StringTable.bct(1604395763)] + (decimal)source[StringTable.bct(1604395763)];
            target[StringTable.bct(1604395659)] = (decimal)target[StringTable.bct(1604395659)] + (decimal)source[StringTable.bct(1604395659)];
            target[StringTable.bct(1604395596)] = (decimal)target[StringTable.bct(1604395596)] + (decimal)source[StringTable.bct(1604395596)];
            // Percentages are recomputed from the accumulated sums rather than summed, since
            // percentages do not add. Without the CanSeeCosts permission they stay 0, as in the rows merged.
            if (!Context().LoginChecker.CanSeeCosts())
            {
                target[StringTable.bct(1604395630)] = 0;
                target[StringTable.bct(1604395578)] = 0;
            }
            else
            {
                target[StringTable.bct(1604395630)] = ComputeVariancePercent((decimal)target[StringTable.bct(1604395737)], (decimal)target[StringTable.bct(1604395659)]);
                target[StringTable.bct(1604395578)] = ComputeVariancePercentInverse((decimal)target[StringTable.bct(1604395737)], (decimal)target[StringTable.bct(1604395659)]);
            }
            // Quantity and the stock quantity column are summed as well, so the merged stock
            // quantity is the total over all rows that were merged.
            target[StringTable.bct(1604396609)] = (decimal)target[StringTable.bct(1604396609)] + (decimal)source[StringTable.bct(1604396609)];
            target[StringTable.bct(1604448916)] = (decimal)target[StringTable.bct(1604448916)] + (decimal)source[StringTable.bct(1604448916)];

            // Period columns are summed one period at a time, using the same four column formats
            // that CreateSummaryTable created.
            foreach (DataRow period in DataTables().Tables[StringTable.bct(1604448899)].Rows)
            {
                periodId = (int)period[StringTable.bct(1604388829)];
                target[string.Format(StringTable.bct(1604448958), periodId)] = (decimal)target[string.Format(StringTable.bct(1604448958), periodId)] + (decimal)source[string.Format(StringTable.bct(1604448958), periodId)];
                target[string.Format(StringTable.bct(1604448933), periodId)] = (decimal)target[string.Format(StringTable.bct(1604448933), periodId)] + (decimal)source[string.Format(StringTable.bct(1604448933), periodId)];
                target[string.Format(StringTable.bct(1604448840), periodId)] = (decimal)target[string.Format(StringTable.bct(1604448840), periodId)] + (decimal)source[string.Format(StringTable.bct(1604448840), periodId)];
                target[string.Format(StringTable.bct(1604448884), periodId)] = (decimal)target[string.Format(StringTable.bct(1604448884), periodId)] + (decimal)source[string.Format(StringTable.bct(1604448884), periodId)];
            }

            // With the third toggle flag on, the running text in the note column is joined with
            // each source row's text through a format string, so the merged row keeps the text of
            // all its sources.
            if (Context().ToggleFlags.GetThirdFlag())
            {
                target[StringTable.bct(1604399413)] = string.Format(StringTable.bct(1604434635), target[StringTable.bct(1604399413)].ToString(), source[StringTable.bct(1604399413)].ToString());
            }

            target.AcceptChanges();
        }
        // The old rows are removed before the import, so the primary key on type and key never
        // holds the old and the merged row for the same pair at once.
        foreach (DataRow oldRow in summary.Select(string.Format(StringTable.bct(1604448693), (int)type)))
        {
            summary.Rows.Remove(oldRow);
        }
        foreach (DataRow newRow in merged.Rows)
        {
            // ImportRow copies values and row state into summary; the cloned table is discarded
            // when the method returns.
            summary.ImportRow(newRow);
        }

        return true;
    }

    /// <summary>
    /// The order matters. The date range feeds the periods, the periods define the summary columns,
    /// documents fill the summaries, stock groups read the Zasoby rows, and period totals read the
    /// total row. CancelRequested is rechecked after each step and stops with false when true.
    /// </summary>
    private bool Process()
    {
        bool result = false;
        // Sends the first progress message before either branch starts its work.
        Worker().ReportProgress(0, StringTable.bct(1604418657));
        // In silent mode the result, state and options all come from the snapshot named by
        // ConfigName, and no document is read.
        if (Context().IsSilent)
        {
            Worker().ReportProgress(0, StringTable.bct(1604448795));
            if (!LoadSnapshot())
            {
                return result;
            }
            if (Context().CancelRequested)
            {
                return result;
            }
        }
        else
        {
            // Built here because MatchesItemFilter calls it during LoadDocuments. It receives the
            // data agenda, program version, current year, the stock resource set and the stock
            // rule text from the options.
            filterManager = new FilterManager(Context().Money.APIDataAgenda, Context().Money.VersionAsDecimal, Context().Money.APIYear.Year, AppResources.Zasoby, Options().GetStockRuleText());
            filterManager.LoadEntries();

            // Rebuilt before ResolveDateRange, so every later step reads filters that match the
            // current options.
            Options().RebuildFilters();

            if (Context().CancelRequested)
            {
                return result;
            }
            // ResolveDateRange always returns true, so this check only guards against a later
            // change to that method.
            if (!ResolveDateRange())
            {
                return result;
            }
            if (Context().CancelRequested)
            {
                return result;
            }
            // Periods must exist before CreateSummaryTable, because it adds one group of four
            // columns per period row.
            if (!BuildPeriods())
            {
                return result;
            }
            if (Context().CancelRequested)
            {
                return result;
            }
            // Besides the table, this adds the total row with an empty key that AddToSummary
            // accumulates into and BuildPeriodTotals reads as totals[0].
            if (!CreateSummaryTable())
            {
                return result;
            }
            if (Context().CancelRequested)
            {
                return result;
            }
            if (!LoadDocuments())
            {
                return result;
            }
            if (Context().CancelRequested)
            {
                return result;
            }
            // Stock groups are built after all documents, because they sum the finished stock
            // summary rows.
            Worker().ReportProgress(0, StringTable.bct(1604449246));
            if (!BuildStockGroups())
            {
                return result;
            }
            if (Context().CancelRequested)
            {
                return result;
            }
            if (!BuildPeriodTotals())
            {
                return result;
            }
            if (Context().CancelRequested)
            {
                return result;
            }
            // When ClearOnStart is set, ClearResults empties the documents, items and
            // period-totals tables and recreates the summary before the snapshot is written.
            if (ClearOnStart())
            {
                ClearResults();
            }
            // The snapshot is also written in non-silent runs, and SaveSnapshot gives ConfigName a
            // new value on each save.
            if (!SaveSnapshot())
            {
                return result;
            }
            if (Context().CancelRequested)
            {
                return result;
            }
        }
        result = true;
        return result;
    }

    /// <summary>
    /// Empties three tables and replaces the summary with a fresh one that holds only the zero
    /// total row. The periods table is kept, so the new summary gets the same period columns.
    /// </summary>
    private void ClearResults()
    {
        DataTable table = DataTables().Tables[StringTable.bct(1604449274)];
        table.Rows.Clear();
        table.AcceptChanges();

        table = DataTables().Tables[StringTable.bct(1604449256)];
        table.Rows.Clear();
        table.AcceptChanges();

        table = DataTables().Tables[StringTable.bct(1604449254)];
        table.Rows.Clear();
        table.AcceptChanges();

        // DataTableCollection.Remove by name throws ArgumentException when no such table exists,
        // so this requires CreateSummaryTable to have run first.
        DataTables().Tables.Remove(StringTable.bct(1604448643));
        DataTables().AcceptChanges();

        // The return value is ignored; CreateSummaryTable returns true on every path it has.
        CreateSummaryTable();

        DataTables().AcceptChanges();
    }

    /// <summary>
    /// Copies the report state into the settings row, writes the whole DataSet with its schema to
    /// one file and the options to a second, both named from a new ConfigName. It returns false and
    /// sets LastError if either write throws.
    /// </summary>
    private bool SaveSnapshot()
    {
        DataRow settings;
        ISettingsStore store;
        bool result = false;

        // Rows[0] is the single settings row that InitTables creates, or the one that LoadSnapshot
        // read back.
        settings = DataTables().Tables[StringTable.bct(1604449163)].Rows[0];
        settings.BeginEdit();
        settings[StringTable.bct(1604449210)] = PeriodStart();
        settings[StringTable.bct(1604449198)] = PeriodEnd();
        settings[StringTable.bct(1604449106)] = Title();
        settings[StringTable.bct(1604449094)] = PeriodText();
        settings[StringTable.bct(1604449130)] = TopTitle();
        settings[StringTable.bct(1604449043)] = IsFiltered();
        settings[StringTable.bct(1604449080)] = Log();
        settings[StringTable.bct(1604449071)] = DefaultCostUsed();
        // The second toggle flag lives on the context, not in this class; it is saved so that
        // LoadSnapshot can put it back on the context.
        settings[StringTable.bct(1604449492)] = Context().ToggleFlags.GetSecondFlag();
        settings[StringTable.bct(1604449535)] = RowCount();
        settings[StringTable.bct(1604449504)] = ItemCount();
        // AcceptChanges ends the BeginEdit above and marks the row unchanged before the DataSet is
        // written.
        settings.AcceptChanges();

        // A new GUID for each save gives each snapshot its own ConfigName inside the temp
        // directory; LoadSnapshot later reads the same ConfigName from the context.
        Guid snapshotId = Guid.NewGuid();
        Context().ConfigName = string.Format(StringTable.bct(1604434635), Context().TempDirectory, snapshotId.ToString());
        string fileName = string.Format(StringTable.bct(1604449418), Context().ConfigName);
        try
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                // WriteSchema stores the column types with the data, so ReadXml with ReadSchema
                // can rebuild the same tables, including the Guid and decimal columns.
                DataTables().WriteXml(stream, XmlWriteMode.WriteSchema);
                stream.Flush();
            }
        }
        catch (Exception ex)
        {
            // A failed write is reported through LastError and a false result; the file created by
            // FileMode.Create stays where it is.
            LastError(string.Format(StringTable.bct(1604449468), ex.Message));

            return result;
        }

        fileName = string.Format(StringTable.bct(1604449285), Context().ConfigName);

        store = null;
        try
        {
            // The options go to a second file built from the same ConfigName, which links the two
            // files to each other.
            store = new ISettingsStore(Context(), StringTable.bct(1604401889), fileName);
            Options().WriteSettings(store);
        }
        catch (Exception ex)
        {
            LastError(string.Format(StringTable.bct(1604449468), ex.Message));
            // The store is closed on the error path too, before returning false.
            if (store != null) { store.Close(); }

            return result;
        }
        if (store != null)
        {
            store.Close();
            store = null;
        }

        result = true;

        return result;
    }

    /// <summary>
    /// Reverses SaveSnapshot: it reads the DataSet with its schema, restores the state from the
    /// settings row, reads the options from the second file, and rebuilds the filters.
    /// </summary>
    private bool LoadSnapshot()
    {
        DataRow settings;
        ISettingsStore store;
        bool result = false;

        // The file name comes from Context().ConfigName, so the caller must have set it to the
        // value a previous SaveSnapshot produced.
        string fileName = string.Format(StringTable.bct(1604449418), Context().ConfigName);
        try
        {
            // DTD processing is prohibited and no XmlResolver is set, so reading the snapshot does
            // not process a DTD or fetch external resources.
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (FileStream stream = File.Open(fileName, FileMode.Open))
            using (XmlReader reader = XmlReader.Create(stream, readerSettings))
            {
                DataSet loaded = new DataSet();
                // ReadSchema recreates tables and column types from the schema written by
                // SaveSnapshot, so later casts such as (int) and (bool) match the stored types.
                loaded.ReadXml(reader, XmlReadMode.ReadSchema);
                // The loaded set replaces DataTables only after ReadXml has succeeded; when it
                // throws, the earlier set stays in place.
                DataTables(loaded);
            }
        }
        catch (Exception ex)
        {
            LastError(string.Format(StringTable.bct(1604449332), ex.Message));

            return result;
        }
        // The casts below expect the types SaveSnapshot wrote. A DBNull in any cast column makes
        // the cast throw, and that exception is not caught in this method.
        settings = DataTables().Tables[StringTable.bct(1604449163)].Rows[0];

        PeriodStart((DateTime)settings[StringTable.bct(1604449210)]);
        PeriodEnd((DateTime)settings[StringTable.bct(1604449198)]);
        Title(settings[StringTable.bct(1604449106)].ToString());
        PeriodText(settings[StringTable.bct(1604449094)].ToString());
        TopTitle(settings[StringTable.bct(1604449130)].ToString());
        IsFiltered((bool)settings[StringTable.bct(1604449043)]);
        Log(settings[StringTable.bct(1604449080)].ToString());
        DefaultCostUsed((bool)settings[StringTable.bct(1604449071)]);
        // The second toggle flag is restored onto the context, where CreateDocumentRow,
        // CompleteDocument and CreateItemRow read it.
        Context().ToggleFlags.SetSecondFlag((bool)settings[StringTable.bct(1604449492)]);
        RowCount((int)settings[StringTable.bct(1604449535)]);
        ItemCount((int)settings[StringTable.bct(1604449504)]);

        fileName = string.Format(StringTable.bct(1604449285), Context().ConfigName);

        store = null;
        try
        {
            store = new ISettingsStore(Context(), StringTable.bct(1604401889), fileName);
            Options().ReadSettings(store);
        }
        catch (Exception ex)
        {
            LastError(string.Format(StringTable.bct(1604449332), ex.Message));
            if (store != null) { store.Close(); }

            return result;
        }
        if (store != null)
        {
            store.Close();
            store = null;
        }

        // RebuildFilters runs after ReadSettings so the filters reflect the restored options
        // rather than those in place before the load.
        Options().RebuildFilters();

        result = true;

        return result;
    }

    /// <summary>
    /// Loads every enabled section for each selected year, newest year first. Any section that
    /// fails ends the whole load with false.
    /// </summary>
    private bool LoadDocuments()
    {
        bool result = false;

        // GetYears always returns at least one year; the copy is sorted by Year in descending
        // order before the loop.
        List<MonS3APIYear> years = GetYears(),
            ordered = years.OrderByDescending(year => year.Year).ToList();

        foreach (MonS3APIYear year in ordered)
        {
            if (Context().CancelRequested)
            {
                return result;
            }
            // Documents mode can combine up to four sections per year; each slip mode loads
            // exactly one section.
            switch (Options().GetDocumentSource())
            {
                case ModeKind.Documents:
                    if (Options().GetIncludeInvoices())
                    {
                        // The options enable each section on its own, and the order is fixed:
                        // invoices, orders, delivery notes, cash sales.
                        if (!LoadSection(SectionKind.Invoices, year))
                        {
                            return result;
                        }
                    }
                    if (Context().CancelRequested)
                    {
                        return result;
                    }

                    if (Options().GetIncludeOrders())
                    {
                        if (!LoadSection(SectionKind.Orders, year))
                        {
                            return result;
                        }
                    }
                    if (Context().CancelRequested)
                    {
                        return result;
                    }

                    if (Options().GetIncludeDeliveryNotes())
                    {
                        if (!LoadSection(SectionKind.DeliveryNotes, year))
                        {
                            return result;
                        }
                    }
                    if (Context().CancelRequested)
                    {
                        return result;
                    }

                    if (Options().GetIncludeCashSales())
                    {
                        if (!LoadSection(SectionKind.CashSales, year))
                        {
                            return result;
                        }
                    }
                    break;
                case ModeKind.IssueSlips:
                    if (!LoadSection(SectionKind.IssueSlips, year))
                    {
                        return result;
                    }
                    break;
                case ModeKind.TransferSlips:
                    if (!LoadSection(SectionKind.TransferSlips, year))
                    {
                        return result;
                    }
                    break;
                case ModeKind.ReceiptSlips:
                    if (!LoadSection(SectionKind.ReceiptSlips, year))
                    {
                        return result;
                    }
                    break;
            }
        }

        // The fallback-cost warning is added once, in front of all other lines, and only for users
        // allowed to see costs.
        if (DefaultCostUsed())
        {
            if (Context().LoginChecker.CanSeeCosts())
            {
                AddLogLine(StringTable.bct(1604449723), true);
            }
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Loads all documents of one section and year. It first maps the section's columns into
    /// ColumnNames, builds the query conditions, reads pages of documents, and for orders also
    /// reads linked documents that CollectLinkedDocuments gathers.
    /// </summary>
    private bool LoadSection(SectionKind section, MonS3APIYear year)
    {
        bool result = false;

        string[] conditions;
        string tableName = string.Empty, label = string.Empty;
        MonS3APIDataWhereList where;
        MonS3APIDataSelectResult documents;
        // Shared by the main pass and the linked-documents pass of this call, so each document id
        // is processed once per section and year.
        Dictionary<int, int> processedIds = new Dictionary<int, int>();
        int count = 0,
            position = 0;

        // Fills ColumnNames for the section. ProcessDocument and the methods it calls read these
        // names, so the switch must finish before the first query.
        switch (section)
        {
            case SectionKind.Invoices:
                tableName = StringTable.bct(1604450191);
                label = StringTable.bct(1604423227);

                ColumnNames().DocumentNumber = StringTable.bct(1604395227);
                ColumnNames().DocumentId = StringTable.bct(1604388829);
                ColumnNames().Flag = StringTable.bct(1604396362);
                ColumnNames().Owner = StringTable.bct(1604401629);

                // The customer column set option picks one of two column sets; 0 selects the first
                // set for every customer field below.
                ColumnNames().CustomerId = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450220) : StringTable.bct(1604450236);
                ColumnNames().CustomerName = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450122) : StringTable.bct(1604450140);

                ColumnNames().bby = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450152) : StringTable.bct(1604450170);
                ColumnNames().bbz = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450068) : StringTable.bct(1604450072);
                ColumnNames().bca = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450096) : StringTable.bct(1604450050);
                ColumnNames().bcb = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604446431) : StringTable.bct(1604450080);

                // With the second column set there is no note column, and CreateDocumentRow and
                // MatchesDocumentFilter then read the note from the customer record.
                ColumnNames().Note = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604446412) : string.Empty;
                ColumnNames().Description = StringTable.bct(1604402192);

                ColumnNames().OptionalText = StringTable.bct(1604446456);
                ColumnNames().IssueDate = StringTable.bct(1604446455);
                ColumnNames().AccountingDate = StringTable.bct(1604446439);
                ColumnNames().TaxDate = StringTable.bct(1604446357);
                ColumnNames().PaidDate = StringTable.bct(1604446341);
                ColumnNames().DueDate = StringTable.bct(1604446386);

                ColumnNames().ItemText = StringTable.bct(1604402192);
                ColumnNames().bcd = StringTable.bct(1604446368);
                ColumnNames().bce = StringTable.bct(1604388772);
                ColumnNames().bcf = StringTable.bct(1604396730);
                ColumnNames().bcg = StringTable.bct(1604446289);
                ColumnNames().bch = StringTable.bct(1604396692);
                ColumnNames().VatRate = StringTable.bct(1604396644);

                ColumnNames().PriceType = StringTable.bct(1604446287);

                // PeriodDate decides which document date places a document in a period and is
                // checked against the range. A DateBasis outside these three cases keeps the value
                // left by the previous section.
                switch (Options().GetDateBasis())
                {
                    case DateBasis.IssueDate:
                        ColumnNames().PeriodDate = StringTable.bct(1604446455);
                        break;
                    case DateBasis.TaxDate:
                        ColumnNames().PeriodDate = StringTable.bct(1604446357);
                        break;
                    case DateBasis.AccountingDate:
                        ColumnNames().PeriodDate = StringTable.bct(1604446439);
                        break;
                }
                break;
            case SectionKind.Orders:
                tableName = StringTable.bct(1604446333);
                label = StringTable.bct(1604446314);

                ColumnNames().DocumentNumber = StringTable.bct(1604395227);
                ColumnNames().DocumentId = StringTable.bct(1604388829);
                ColumnNames().Flag = StringTable.bct(1604396362);
                ColumnNames().Owner = StringTable.bct(1604401629);

                ColumnNames().CustomerId = StringTable.bct(1604446263);
                ColumnNames().CustomerName = StringTable.bct(1604446247);

                ColumnNames().bby = StringTable.bct(1604446679);
                ColumnNames().bbz = StringTable.bct(1604446663);
                ColumnNames().bca = StringTable.bct(1604446709);
                ColumnNames().bcb = StringTable.bct(1604446693);

                ColumnNames().Note = StringTable.bct(1604446610);
                ColumnNames().Description = StringTable.bct(1604402192);

                ColumnNames().OptionalText = StringTable.bct(1604446456);
                ColumnNames().IssueDate = StringTable.bct(1604446455);
                ColumnNames().AccountingDate = StringTable.bct(1604446439);
                ColumnNames().TaxDate = StringTable.bct(1604446357);
                ColumnNames().PaidDate = StringTable.bct(1604446341);
                ColumnNames().DueDate = StringTable.bct(1604446386);

                ColumnNames().ItemText = StringTable.bct(1604402192);
                ColumnNames().bcd = StringTable.bct(1604446368);
                ColumnNames().bce = StringTable.bct(1604388772);
                ColumnNames().bcf = StringTable.bct(1604396730);
                ColumnNames().bcg = StringTable.bct(1604446289);
                ColumnNames().bch = StringTable.bct(1604396692);
                ColumnNames().VatRate = StringTable.bct(1604396644);

                ColumnNames().PriceType = StringTable.bct(1604446287);

                switch (Options().GetDateBasis())
                {
                    case DateBasis.IssueDate:
                        ColumnNames().PeriodDate = StringTable.bct(1604446455);
                        break;
                    case DateBasis.TaxDate:
                        ColumnNames().PeriodDate = StringTable.bct(1604446357);
                        break;
                    case DateBasis.AccountingDate:
                        ColumnNames().PeriodDate = StringTable.bct(1604446439);
                        break;
                }
                break;
            case SectionKind.DeliveryNotes:
            case SectionKind.CashSales:
                // Delivery notes and cash sales read one source table; the DocumentKind set below
                // is used by a query condition to tell them apart.
                tableName = StringTable.bct(1604446606);
                label = section == SectionKind.CashSales ? StringTable.bct(1604446528) : StringTable.bct(1604446655);

                ColumnNames().DocumentNumber = StringTable.bct(1604446577);
                ColumnNames().DocumentId = StringTable.bct(1604446560);
                // An empty Flag mapping makes CreateDocumentRow store false without reading any
                // column.
                ColumnNames().Flag = string.Empty;
                ColumnNames().PeriodDate = StringTable.bct(1604446481);
                ColumnNames().Owner = StringTable.bct(1604446477);

                ColumnNames().CustomerId = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604446524) : StringTable.bct(1604450236);
                ColumnNames().CustomerName = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450122) : StringTable.bct(1604450140);

                ColumnNames().bby = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450152) : StringTable.bct(1604450170);
                ColumnNames().bbz = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450068) : StringTable.bct(1604450072);
                ColumnNames().bca = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450096) : StringTable.bct(1604450050);
                ColumnNames().bcb = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604446431) : StringTable.bct(1604450080);

                ColumnNames().Note = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604446506) : string.Empty;
                ColumnNames().Description = StringTable.bct(1604446502);

                // An empty OptionalText mapping makes CreateDocumentRow store an empty string;
                // PaidDate and DueDate are not read for these sections.
                ColumnNames().OptionalText = string.Empty;
                ColumnNames().IssueDate = StringTable.bct(1604446481);
                ColumnNames().AccountingDate = StringTable.bct(1604446481);
                ColumnNames().TaxDate = StringTable.bct(1604446481);
                ColumnNames().PaidDate = string.Empty;

                ColumnNames().DueDate = string.Empty;

                ColumnNames().ItemText = StringTable.bct(1604388852);
                ColumnNames().bcd = StringTable.bct(1604396774);
                ColumnNames().bce = StringTable.bct(1604388772);
                ColumnNames().bcf = StringTable.bct(1604396730);
                ColumnNames().bcg = StringTable.bct(1604446289);
                ColumnNames().bch = StringTable.bct(1604396675);
                // The VAT rate is read from a different column here than for invoices and orders.
                ColumnNames().VatRate = StringTable.bct(1604446933);

                ColumnNames().PriceType = StringTable.bct(1604446287);
                switch (section)
                {
                    case SectionKind.CashSales:
                        ColumnNames().DocumentKind = StringTable.bct(1604434599);
                        break;
                    case SectionKind.DeliveryNotes:
                        ColumnNames().DocumentKind = StringTable.bct(1604434607);
                        break;
                }
                break;

            case SectionKind.IssueSlips:
            case SectionKind.TransferSlips:
            case SectionKind.ReceiptSlips:
                // Issue, transfer and receipt slips share one source table and are separated by
                // DocumentKind in the query below.
                tableName = StringTable.bct(1604446927);
                switch (section)
                {
                    case SectionKind.IssueSlips:
                        label = StringTable.bct(1604423654);
                        break;
                    case SectionKind.ReceiptSlips:
                        label = StringTable.bct(1604423505);
                        break;
                    case SectionKind.TransferSlips:
                        label = StringTable.bct(1604423607);
                        break;
                }
                ColumnNames().DocumentNumber = StringTable.bct(1604395227);
                ColumnNames().DocumentId = StringTable.bct(1604388829);
                ColumnNames().Flag = string.Empty;
                ColumnNames().PeriodDate = StringTable.bct(1604446455);
                ColumnNames().Owner = StringTable.bct(1604446972);

                ColumnNames().CustomerId = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604446959) : StringTable.bct(1604450236);
                ColumnNames().CustomerName = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450122) : StringTable.bct(1604450140);

                ColumnNames().bby = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450152) : StringTable.bct(1604450170);
                ColumnNames().bbz = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450068) : StringTable.bct(1604450072);
                ColumnNames().bca = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604450096) : StringTable.bct(1604450050);
                ColumnNames().bcb = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604446431) : StringTable.bct(1604450080);

                ColumnNames().Note = Options().GetCustomerColumnSet() == 0 ? StringTable.bct(1604446506) : string.Empty;
                ColumnNames().Description = StringTable.bct(1604402192);

                ColumnNames().OptionalText = StringTable.bct(1604446874);
                ColumnNames().IssueDate = StringTable.bct(1604446455);
                ColumnNames().AccountingDate = StringTable.bct(1604446455);
                ColumnNames().TaxDate = StringTable.bct(1604446455);
                ColumnNames().PaidDate = string.Empty;

                ColumnNames().DueDate = string.Empty;

                ColumnNames().ItemText = StringTable.bct(1604402192);
                ColumnNames().bcd = StringTable.bct(1604396774);
                ColumnNames().bce = StringTable.bct(1604388772);
                ColumnNames().bcf = StringTable.bct(1604396730);
                ColumnNames().bcg = StringTable.bct(1604446289);
                ColumnNames().bch = StringTable.bct(1604396675);
                ColumnNames().VatRate = StringTable.bct(1604396644);

                // Slips read their price type from another column than the other sections, and
                // CreateItemRow passes it to ValueMath.ConvertPrice as a RoundMode.
                ColumnNames().PriceType = StringTable.bct(1604446859);
                switch (section)
                {
                    case SectionKind.IssueSlips:
                        ColumnNames().DocumentKind = StringTable.bct(1604400279);
                        break;
                    case SectionKind.ReceiptSlips:
                        ColumnNames().DocumentKind = StringTable.bct(1604434452);
                        break;
                    case SectionKind.TransferSlips:
                        ColumnNames().DocumentKind = StringTable.bct(1604434540);
                        break;
                }
                break;
        }

        // The label tells the user which section is being read; per-row messages below follow it.
        Worker().ReportProgress(0, string.Format(StringTable.bct(1604446904), label));

        // The base conditions combine the year with a condition built on the mapped document
        // number column.
        conditions = new string[2];
        conditions[0] = string.Format(StringTable.bct(1604433923), year.Year);
        conditions[1] = string.Format(StringTable.bct(1604446797), ColumnNames().DocumentNumber);
        where = AgendaQueries.Conditions.Create(conditions);
        // With the period option on, two bound conditions on the mapped PeriodDate column are
        // bracketed and joined with AND, limiting documents to the range from PeriodStart to
        // PeriodEnd.
        if (Options().GetUsePeriod())
        {
            where.AddOperatorAND();
            where.AddBracketStart();
            conditions = new string[2];
            conditions[0] = string.Format(StringTable.bct(1604446845), ColumnNames().PeriodDate, AgendaQueries.Conditions.DateValue(PeriodStart()));
            conditions[1] = string.Format(StringTable.bct(1604446828), ColumnNames().PeriodDate, AgendaQueries.Conditions.DateValue(PeriodEnd()));
            AgendaQueries.Conditions.Append(ref where, conditions);
            where.AddBracketEnd();
        }
        // Invoices and orders get three fixed extra conditions; the same three appear again in the
        // linked-documents query below.
        if (section == SectionKind.Invoices || section == SectionKind.Orders)
        {
            where.AddOperatorAND();
            conditions = new string[3];
            conditions[0] = StringTable.bct(1604446751);
            conditions[1] = StringTable.bct(1604446725);
            conditions[2] = StringTable.bct(1604446772);
            AgendaQueries.Conditions.Append(ref where, conditions);
        }
        // Orders get one more fixed condition on top of the invoice and order ones.
        if (section == SectionKind.Orders)
        {
            where.AddOperatorAND();
            conditions = new string[1];
            conditions[0] = StringTable.bct(1604446759);
            AgendaQueries.Conditions.Append(ref where, conditions);
        }

        // Delivery notes and cash sales are told apart by the DocumentKind set in the mapping
        // switch above.
        if (section == SectionKind.DeliveryNotes || section == SectionKind.CashSales)
        {
            where.AddOperatorAND();
            conditions = new string[1];
            conditions[0] = string.Format(StringTable.bct(1604447181), ColumnNames().DocumentKind);
            AgendaQueries.Conditions.Append(ref where, conditions);
        }

        // The three slip kinds use a separate condition format with their DocumentKind.
        if (section == SectionKind.IssueSlips || section == SectionKind.ReceiptSlips || section == SectionKind.TransferSlips)
        {
            where.AddOperatorAND();
            conditions = new string[1];
            conditions[0] = string.Format(StringTable.bct(1604447231), ColumnNames().DocumentKind);
            AgendaQueries.Conditions.Append(ref where, conditions);
        }

        documents = null;
        // Documents are read in pages of 10000 rows. The loop only ends when Select returns null
        // for an offset, and offset grows by pageSize after each page.
        int pageSize = 10000;
        int offset = 0;
        int page = 0,
            processed = 0;

        while (true)
        {
            page++;
            documents = AgendaQueries.Select(Context().Money.APIDataAgenda, tableName, where, null, null, offset, pageSize);

            if (documents == null)
            {
                break;
            }

            count = documents.Count;

            position = 0;

            // The do-while handles the current row before calling Next, so a non-null result has
            // to be positioned on its first row.
            do
            {
                position++;
                // Progress is sent on every tenth row. At row 40 of 10000 the percent is 0,
                // because 0.4 converts to 0.
                if (position % 10 == 0)
                {
                    // The page part of the message appears only from the second page on.
                    Worker().ReportProgress(0, string.Format(StringTable.bct(1604447204), label, year.Year, page > 1 ? string.Format(StringTable.bct(1604447053), page) : string.Empty, processed, Percent(count, position)));
                }
                // Cancellation is checked per row, so a cancel request takes effect within one
                // document.
                if (Context().CancelRequested)
                {
                    return result;
                }

                // A false return from ProcessDocument ends the section with false; skipped or
                // duplicate documents return true and the loop goes on.
                if (!ProcessDocument(documents, section, year, processedIds))
                {
                    return result;
                }
                processed++;
            } while (documents.Next());

            // The next Select starts after the rows already read.
            offset = offset + pageSize;
        }

        // Orders get a second pass over ids collected by CollectLinkedDocuments. Because
        // processedIds is shared, ids already processed above only add a log line.
        if (section == SectionKind.Orders)
        {
            Dictionary<int, int> linkedIds = CollectLinkedDocuments(year);
            if (Context().CancelRequested)
            {
                return result;
            }

            // count and position are reused for progress over the linked ids instead of the rows
            // of a page.
            count = linkedIds.Count;
            position = 0;

            foreach (KeyValuePair<int, int> linkedId in linkedIds)
            {
                position++;
                if (position % 10 == 0)
                {
                    Worker().ReportProgress(0, string.Format(StringTable.bct(1604447101), count, label, Percent(count, position)));
                }
                if (Context().CancelRequested)
                {
                    return result;
                }

                // Each linked id is fetched on its own: year, id, number condition, the three
                // fixed invoice and order conditions, and one further fixed condition.
                conditions = new string[7];
                conditions[0] = string.Format(StringTable.bct(1604433923), year.Year);
                conditions[1] = string.Format(StringTable.bct(1604401240), ColumnNames().DocumentId, linkedId.Key);
                conditions[2] = string.Format(StringTable.bct(1604446797), ColumnNames().DocumentNumber);
                conditions[3] = StringTable.bct(1604446751);
                conditions[4] = StringTable.bct(1604446725);
                conditions[5] = StringTable.bct(1604446772);
                conditions[6] = StringTable.bct(1604447028);
                where = AgendaQueries.Conditions.Create(conditions);
                // The same period bracket as in the main query is applied when the period option
                // is on.
                if (Options().GetUsePeriod())
                {
                    where.AddOperatorAND();
                    where.AddBracketStart();
                    string[] range = new string[2];
                    range[0] = string.Format(StringTable.bct(1604446845), ColumnNames().PeriodDate, AgendaQueries.Conditions.DateValue(PeriodStart()));
                    range[1] = string.Format(StringTable.bct(1604446828), ColumnNames().PeriodDate, AgendaQueries.Conditions.DateValue(PeriodEnd()));
                    AgendaQueries.Conditions.Append(ref where, range);
                    where.AddBracketEnd();
                }

                // ProcessDocument reads only the row the result is positioned on, so one document
                // is handled per linked id.
                documents = AgendaQueries.Select(Context().Money.APIDataAgenda, tableName, where, null, null, 0, -1);
                if (documents != null)
                {
                    if (!ProcessDocument(documents, section, year, processedIds))
                    {
                        return result;
                    }
                }
            }
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Returns current as a whole percent of total, or 0 when total is 0. Total 25 with current 10
    /// gives 40; total 3 with current 2 gives 66.67, which converts to 67.
    /// </summary>
    private decimal Percent(int total, int current)
    {
        decimal result = new decimal(0);

        if (total == 0)
        {
            return result;
        }

        // Convert.ToInt32 rounds halves to the nearest even number, so 2.5 becomes 2 and 3.5
        // becomes 4.
        result = Convert.ToInt32(current / (decimal)total * new decimal(100));

        return result;
    }

    /// <summary>
    /// Handles the document the result currently points at: it skips repeats and filtered
    /// documents, builds the document row, and hands the items to the processor for its section.
    /// Only a failing item processor makes it return false.
    /// </summary>
    private bool ProcessDocument(MonS3APIDataSelectResult source, SectionKind section, MonS3APIYear year, Dictionary<int, int> processedIds)
    {
        bool result = false;

        // A document id seen earlier in this section and year adds a log line and counts as
        // success, so it is never counted twice.
        if (processedIds.ContainsKey(source.GetColByName(ColumnNames().DocumentId).AsInt))
        {
            AddLogLine(string.Format(StringTable.bct(1604447453), GetSectionLabel(section), source.GetColByName(ColumnNames().DocumentNumber).AsString, year.Year, source.GetColByName(ColumnNames().DocumentId).AsInt));
            result = true;
            return result;
        }
        else
        {
            // The id is recorded before filtering, so a document rejected by MatchesDocumentFilter
            // is also skipped if it comes up again.
            processedIds.Add(source.GetColByName(ColumnNames().DocumentId).AsInt, 0);
        }
        // A filtered-out document returns true: it is skipped, not treated as a failure.
        if (!MatchesDocumentFilter(source, section))
        {
            result = true;
            return result;
        }
        // Read through ColumnNames().PeriodDate, so the date used for periods follows the mapping
        // LoadSection chose for this section.
        DateTime documentDate = source.GetColByName(ColumnNames().PeriodDate).AsDate;
        // The document row is detached at this point; CompleteDocument adds it to the documents
        // table only when items were accepted and the detail level allows it.
        DataRow document = CreateDocumentRow(source, section, year);
        switch (section)
        {
            case SectionKind.Invoices:
                if (!ProcessInvoiceItems(document, section, year, documentDate))
                {
                    return result;
                }
                break;
            case SectionKind.Orders:
                if (!ProcessOrderItems(document, section, year, documentDate))
                {
                    return result;
                }
                break;
            case SectionKind.DeliveryNotes:
            case SectionKind.CashSales:
                if (!ProcessStockItems(document, section, year, documentDate))
                {
                    return result;
                }
                break;
            case SectionKind.IssueSlips:
            case SectionKind.TransferSlips:
            case SectionKind.ReceiptSlips:
                if (!ProcessInternalItems(document, section, year, documentDate))
                {
                    return result;
                }
                break;
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Costs the items of one invoice. Each item is linked either directly or through the link
    /// table to a template row; accepted items are turned into item rows and summed, and
    /// CompleteDocument then records the document totals.
    /// </summary>
    private bool ProcessInvoiceItems(DataRow document, SectionKind section, MonS3APIYear year, DateTime documentDate)
    {
        MonS3APIDataSelectResult items, template, orderItem;
        DataRow itemRow;
        bool linked;
        MonS3APIYear linkedYear;
        string[] filter;
        bool hasItems = false;
        bool hasUnlinked, usedDefaultCost, zeroCost;
        decimal totalSale, totalSaleVat, totalCost;
        bool addCenters = false;
        int pageIndex;

        int documentId = (int)document[StringTable.bct(1604398955)];
        linked = false;
        hasUnlinked = false;
        usedDefaultCost = false;
        zeroCost = false;
        totalSale = new decimal(0);
        totalSaleVat = new decimal(0);
        totalCost = new decimal(0);
        template = null;
        orderItem = null;
        // Item rows are added to this table only at Full detail level.
        DataTable itemTable = DataTables().Tables[StringTable.bct(1604449256)];

        filter = new string[3];
        filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
        filter[1] = string.Format(StringTable.bct(1604421383), documentId);
        filter[2] = StringTable.bct(1604447635);
        // A null result is treated as no items; the else branch below then decides whether the
        // header totals are used instead.
        items = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447714), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
        if (items != null)
        {
            do
            {
                linkedYear = null;
                // A non-zero value in the link column marks the item as linked directly to a
                // template row in the same year.
                linked = !(items.GetColByName(StringTable.bct(1604447622)).AsInt == 0);
                if (linked)
                {
                    filter = new string[4];
                    filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
                    filter[1] = StringTable.bct(1604447653);
                    filter[2] = string.Format(StringTable.bct(1604447562), documentId);
                    filter[3] = string.Format(StringTable.bct(1604447601), items.GetColByName(StringTable.bct(1604447590)).AsInt);
                    // A continue inside this do-while jumps to the items.Next() condition, so a
                    // skipped item still moves the cursor forward.
                    template = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447668), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                    if (template == null)
                    {
                        AddLogLine(string.Format(StringTable.bct(1604447497), year.Year, documentId, items.GetColByName(StringTable.bct(1604402192)).AsString));
                        continue;
                    }
                }
                else
                {
                    // template is reset so that a template from the previous item is not reused
                    // for this one.
                    template = null;
                    filter = new string[5];
                    filter[0] = string.Format(StringTable.bct(1604447909), year.Ext);
                    filter[1] = StringTable.bct(1604447819);
                    filter[2] = string.Format(StringTable.bct(1604447870), documentId);
                    filter[3] = StringTable.bct(1604447840);
                    filter[4] = string.Format(StringTable.bct(1604447766), items.GetColByName(StringTable.bct(1604447804)).AsInt);
                    // An item without a direct link is looked up in the link table. A match whose
                    // type column equals the expected value makes it a linked item, with its
                    // template in the year the link row names.
                    orderItem = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447924), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                    if (orderItem != null && orderItem.GetColByName(StringTable.bct(1604447791)).AsString == StringTable.bct(1604401549))
                    {
                        linked = true;
                        // GetYear resolves the linked year from text in the link row; a null year
                        // skips the item without a log line.
                        linkedYear = AgendaQueries.GetYear(Context().Money.APIDataAgenda, orderItem.GetColByName(StringTable.bct(1604448221)).AsString);
                        if (linkedYear == null)
                        {
                            continue;
                        }
                        filter = new string[4];
                        filter[0] = string.Format(StringTable.bct(1604433923), linkedYear.Year);
                        filter[1] = StringTable.bct(1604448203);
                        filter[2] = string.Format(StringTable.bct(1604447562), orderItem.GetColByName(StringTable.bct(1604448240)).AsInt);
                        filter[3] = string.Format(StringTable.bct(1604447601), orderItem.GetColByName(StringTable.bct(1604448236)).AsInt);
                        template = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447668), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                        // When the template cannot be found in the linked year, the item is logged
                        // and skipped, with the document id and the linked document number in the
                        // message.
                        if (template == null)
                        {
                            AddLogLine(string.Format(StringTable.bct(1604448156), year.Year, documentId, orderItem.GetColByName(StringTable.bct(1604448240)).AsInt, linkedYear.Year));
                            continue;
                        }
                    }
                }

                // Items without a link are costed only when GetLinkedItemsOnly is false. Linked items
                // are always costed.
                if (linked || !Options().GetLinkedItemsOnly())
                {
                    // Items whose price-type column equals 2 are left out, and so are items that
                    // MatchesItemFilter rejects.
                    if (items.GetColByName(StringTable.bct(1604446287)).AsInt != 2 && MatchesItemFilter(document, items, template, section))
                    {
                        bool itemUsedDefault = false;
                        bool itemZeroCost = false;
                        pageIndex = 0;
                        // When filtering by cost category, the chosen category goes to
                        // CreateItemRow as pageIndex. Stock and composite items are then dropped,
                        // and other items keep only the quantity from that category.
                        if (Options().GetFilterByCostCategory())
                        {
                            pageIndex = Options().GetCostCategoryFilter();
                        }
                        // A linked item is costed in linkedYear when the link table supplied one,
                        // otherwise in the invoice's year; periods and names still use the
                        // invoice's year.
                        itemRow = CreateItemRow(document, linked, items, template, section, linkedYear != null ? linkedYear : year, out itemUsedDefault, out itemZeroCost, documentDate, year, pageIndex);
                        // A null row means CreateItemRow skipped the item; such items add nothing
                        // to totals, counts or flags.
                        if (itemRow != null)
                        {
                            if (itemUsedDefault)
                            {
                                usedDefaultCost = true;
                            }
                            if (itemZeroCost)
                            {
                                zeroCost = true;
                            }
                            if (!linked)
                            {
                                hasUnlinked = true;
                            }
                            hasItems = true;

                            // Document totals are summed from item values already rounded to 2
                            // places; CompleteDocument rounds the sums once more.
                            totalSale += (decimal)itemRow[StringTable.bct(1604397003)];
                            totalSaleVat += (decimal)itemRow[StringTable.bct(1604396962)];
                            totalCost += (decimal)itemRow[StringTable.bct(1604396834)];
                            ItemCount(ItemCount() + 1);
                            // At Full detail the item row is kept. Otherwise it is dropped, but
                            // its values already reached the summaries inside CreateItemRow.
                            if (Options().GetDetailLevel() == AccessLevel.Full) { itemTable.Rows.Add(itemRow); } else { itemRow.RejectChanges(); itemRow = null; }
                        }
                    }
                }
            } while (items.Next());
        }
        else if (!Options().GetLinkedItemsOnly())
        {
            // With no items and linked-only off, the document counts with its own header totals
            // and zero cost, and addCenters makes CompleteDocument add it whole to the Zakazky,
            // Strediska and Cinnosti summaries.
            hasItems = true;
            addCenters = true;
            hasUnlinked = true;
            zeroCost = true;
            totalSale = (decimal)document[StringTable.bct(1604395737)];
            totalSaleVat = (decimal)document[StringTable.bct(1604395763)];
        }

        // The flags are written even when no item was accepted; they only reach a table if the
        // document is completed.
        document[StringTable.bct(1604396118)] = hasUnlinked;
        document[StringTable.bct(1604396060)] = usedDefaultCost;
        document[StringTable.bct(1604396067)] = zeroCost;

        // Without any accepted item, the document is neither counted nor added to any summary.
        if (hasItems)
        {
            CompleteDocument(document, totalSale, totalSaleVat, totalCost, addCenters, documentDate, year);
        }

        // The report-wide flag is only raised, never lowered, so one document using a fallback
        // cost is enough.
        if (usedDefaultCost)
        {
            DefaultCostUsed(true);
        }

        return true;
    }

    /// <summary>
    /// Follows the same flow as ProcessInvoiceItems over order items, with order tables and order
    /// messages. It adds one rule: a template reached through the link table is used only when the
    /// column that CreateItemRow reads as statistical is true.
    /// </summary>
    private bool ProcessOrderItems(DataRow document, SectionKind section, MonS3APIYear year, DateTime documentDate)
    {
        MonS3APIDataSelectResult items, template, orderItem;
        DataRow itemRow;
        bool linked;
        MonS3APIYear linkedYear;
        string[] filter;
        bool hasItems = false;
        bool hasUnlinked, usedDefaultCost, zeroCost;
        decimal totalSale, totalSaleVat, totalCost;
        bool addCenters = false;
        int pageIndex;

        int documentId = (int)document[StringTable.bct(1604398955)];
        linked = false;
        hasUnlinked = false;
        usedDefaultCost = false;
        zeroCost = false;
        totalSale = new decimal(0);
        totalSaleVat = new decimal(0);
        totalCost = new decimal(0);
        template = null;
        orderItem = null;
        DataTable itemTable = DataTables().Tables[StringTable.bct(1604449256)];

        filter = new string[3];
        filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
        filter[1] = string.Format(StringTable.bct(1604421383), documentId);
        filter[2] = StringTable.bct(1604447635);
        // Order items come from their own table, but the link lookups below use the same template
        // and link tables as invoices.
        items = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604444391), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
        if (items != null)
        {
            do
            {
                linkedYear = null;
                linked = !(items.GetColByName(StringTable.bct(1604447622)).AsInt == 0);
                if (linked)
                {
                    filter = new string[4];
                    filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
                    filter[1] = StringTable.bct(1604444308);
                    filter[2] = string.Format(StringTable.bct(1604447562), documentId);
                    filter[3] = string.Format(StringTable.bct(1604447601), items.GetColByName(StringTable.bct(1604447590)).AsInt);
                    template = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447668), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                    if (template == null)
                    {
                        AddLogLine(string.Format(StringTable.bct(1604444349), year.Year, documentId, items.GetColByName(StringTable.bct(1604402192)).AsString));
                        continue;
                    }
                }
                else
                {
                    template = null;
                    filter = new string[5];
                    filter[0] = string.Format(StringTable.bct(1604447909), year.Ext);
                    filter[1] = StringTable.bct(1604444196);
                    filter[2] = string.Format(StringTable.bct(1604447870), documentId);
                    filter[3] = StringTable.bct(1604447840);
                    filter[4] = string.Format(StringTable.bct(1604447766), items.GetColByName(StringTable.bct(1604447804)).AsInt);
                    orderItem = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447924), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                    // The link-type value compared here differs from the one used for invoice
                    // items.
                    if (orderItem != null && orderItem.GetColByName(StringTable.bct(1604447791)).AsString == StringTable.bct(1604401554))
                    {
                        linked = true;
                        linkedYear = AgendaQueries.GetYear(Context().Money.APIDataAgenda, orderItem.GetColByName(StringTable.bct(1604448221)).AsString);
                        if (linkedYear == null)
                        {
                            continue;
                        }
                        filter = new string[4];
                        filter[0] = string.Format(StringTable.bct(1604433923), linkedYear.Year);
                        filter[1] = StringTable.bct(1604448203);
                        filter[2] = string.Format(StringTable.bct(1604447562), orderItem.GetColByName(StringTable.bct(1604448240)).AsInt);
                        filter[3] = string.Format(StringTable.bct(1604447601), orderItem.GetColByName(StringTable.bct(1604448236)).AsInt);
                        template = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447668), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                        if (template == null)
                        {
                            AddLogLine(string.Format(StringTable.bct(1604444619), year.Year, documentId, orderItem.GetColByName(StringTable.bct(1604448240)).AsInt, linkedYear.Year));
                            continue;
                        }
                        // A linked template whose statistical column is false is skipped without a
                        // log line.
                        if (!template.GetColByName(StringTable.bct(1604444894)).AsBool)
                        {
                            continue;
                        }
                    }
                }

                // Items without a link pass only when the linked-only option is off; statistical
                // linked templates always pass this point.
                if (linked || !Options().GetLinkedItemsOnly())
                {
                    if (items.GetColByName(StringTable.bct(1604446287)).AsInt != 2 && MatchesItemFilter(document, items, template, section))
                    {
                        bool itemUsedDefault = false;
                        bool itemZeroCost = false;
                        pageIndex = 0;
                        if (Options().GetFilterByCostCategory())
                        {
                            pageIndex = Options().GetCostCategoryFilter();
                        }
                        // For orders, CreateItemRow returns null unless the document flag or the
                        // template's statistical flag is set.
                        itemRow = CreateItemRow(document, linked, items, template, section, linkedYear != null ? linkedYear : year, out itemUsedDefault, out itemZeroCost, documentDate, year, pageIndex);
                        if (itemRow != null)
                        {
                            if (itemUsedDefault)
                            {
                                usedDefaultCost = true;
                            }
                            if (itemZeroCost)
                            {
                                zeroCost = true;
                            }
                            if (!linked)
                            {
                                hasUnlinked = true;
                            }
                            hasItems = true;

                            totalSale += (decimal)itemRow[StringTable.bct(1604397003)];
                            totalSaleVat += (decimal)itemRow[StringTable.bct(1604396962)];
                            totalCost += (decimal)itemRow[StringTable.bct(1604396834)];
                            ItemCount(ItemCount() + 1);
                            if (Options().GetDetailLevel() == AccessLevel.Full) { itemTable.Rows.Add(itemRow); } else { itemRow.RejectChanges(); itemRow = null; }
                        }
                    }
                }
            } while (items.Next());
        }
        else if (!Options().GetLinkedItemsOnly())
        {
            hasItems = true;
            addCenters = true;
            hasUnlinked = true;
            zeroCost = true;
            totalSale = (decimal)document[StringTable.bct(1604395737)];
            totalSaleVat = (decimal)document[StringTable.bct(1604395763)];
        }

        document[StringTable.bct(1604396118)] = hasUnlinked;
        document[StringTable.bct(1604396060)] = usedDefaultCost;
        document[StringTable.bct(1604396067)] = zeroCost;

        if (hasItems)
        {
            CompleteDocument(document, totalSale, totalSaleVat, totalCost, addCenters, documentDate, year);
        }

        if (usedDefaultCost)
        {
            DefaultCostUsed(true);
        }

        return true;
    }

    /// <summary>
    /// Costs the items of a delivery note or cash sale. Each stock item serves as its own template
    /// and counts as linked, and CompleteDocument records the totals when any item is accepted.
    /// </summary>
    private bool ProcessStockItems(DataRow document, SectionKind section, MonS3APIYear year, DateTime documentDate)
    {
        DataRow itemRow;
        MonS3APIDataSelectResult items;
        string[] filter;
        bool usedDefaultCost;
        decimal totalSale, totalSaleVat, totalCost;
        bool hasItems = false;
        bool zeroCost;
        int pageIndex;
        bool addCenters = false;

        int documentId = (int)document[StringTable.bct(1604398955)];
        usedDefaultCost = false;
        zeroCost = false;
        totalSale = new decimal(0);
        totalSaleVat = new decimal(0);
        totalCost = new decimal(0);
        DataTable itemTable = DataTables().Tables[StringTable.bct(1604449256)];

        // The items are template rows of this document with one extra fixed condition; the same
        // condition also appears in ProcessInternalItems.
        filter = new string[4];
        filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
        filter[1] = StringTable.bct(1604448203);
        filter[2] = string.Format(StringTable.bct(1604447562), documentId);
        filter[3] = StringTable.bct(1604444877);

        items = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447668), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        if (items != null)
        {
            do
            {
                // The item is passed as both item and template, and CreateItemRow gets linked
                // true, so every item is costed from the stock side.
                if (MatchesItemFilter(document, items, items, section))
                {
                    bool itemUsedDefault = false;
                    bool itemZeroCost = false;
                    pageIndex = 0;
                    if (Options().GetFilterByCostCategory())
                    {
                        pageIndex = Options().GetCostCategoryFilter();
                    }
                    // pageIndex still applies, so with cost-category filtering, stock and
                    // composite items are dropped by CreateItemRow.
                    itemRow = CreateItemRow(document, true, items, items, section, year, out itemUsedDefault, out itemZeroCost, documentDate, year, pageIndex);
                    if (itemRow != null)
                    {
                        if (itemUsedDefault)
                        {
                            usedDefaultCost = true;
                        }
                        if (itemZeroCost)
                        {
                            zeroCost = true;
                        }
                        hasItems = true;

                        totalSale += (decimal)itemRow[StringTable.bct(1604397003)];
                        totalSaleVat += (decimal)itemRow[StringTable.bct(1604396962)];
                        totalCost += (decimal)itemRow[StringTable.bct(1604396834)];

                        ItemCount(ItemCount() + 1);

                        if (Options().GetDetailLevel() == AccessLevel.Full) { itemTable.Rows.Add(itemRow); } else { itemRow.RejectChanges(); itemRow = null; }
                    }
                }
            } while (items.Next());
        }
        else
        {
            // An empty result is logged; no header totals are used here, unlike invoices and
            // orders.
            AddLogLine(string.Format(StringTable.bct(1604444912), year.Year, documentId));
        }

        // Stock documents never report unlinked items.
        document[StringTable.bct(1604396118)] = false;
        document[StringTable.bct(1604396060)] = usedDefaultCost;
        document[StringTable.bct(1604396067)] = zeroCost;

        if (hasItems)
        {
            CompleteDocument(document, totalSale, totalSaleVat, totalCost, addCenters, documentDate, year);
        }
        if (usedDefaultCost)
        {
            DefaultCostUsed(true);
        }
        return true;
    }

    /// <summary>
    /// Costs the items of an issue, transfer or receipt slip. The link test reads the item's own
    /// centre column, no template is used and pageIndex is 0, so cost-category filtering does not
    /// apply.
    /// </summary>
    private bool ProcessInternalItems(DataRow document, SectionKind section, MonS3APIYear year, DateTime documentDate)
    {
        DataRow itemRow;
        MonS3APIDataSelectResult items;
        bool linked;
        string[] filter;
        decimal totalSale, totalSaleVat, totalCost;
        bool hasItems = false;
        bool hasUnlinked, zeroCost, usedDefaultCost;
        bool addCenters = false;
        int documentId = (int)document[StringTable.bct(1604398955)];

        linked = false;
        hasUnlinked = false;
        zeroCost = false;
        usedDefaultCost = false;
        totalSale = new decimal(0);
        totalSaleVat = new decimal(0);
        totalCost = new decimal(0);
        DataTable itemTable = DataTables().Tables[StringTable.bct(1604449256)];

        filter = new string[3];
        filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
        filter[1] = string.Format(StringTable.bct(1604421383), documentId);
        filter[2] = StringTable.bct(1604444877);

        items = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604444789), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        if (items != null)
        {
            do
            {
                // The same column becomes centerId in CreateItemRow, so an item counts as linked
                // exactly when it names a centre.
                linked = !(items.GetColByName(StringTable.bct(1604444770)).AsInt == 0);
                if (linked || !Options().GetLinkedItemsOnly())
                {
                    if (MatchesItemFilter(document, items, null, section))
                    {
                        bool itemUsedDefault = false;
                        bool itemZeroCost = false;
                        itemRow = CreateItemRow(document, linked, items, null, section, year, out itemUsedDefault, out itemZeroCost, documentDate, year, 0);
                        if (itemRow != null)
                        {
                            if (itemUsedDefault)
                            {
                                usedDefaultCost = true;
                            }
                            if (itemZeroCost)
                            {
                                zeroCost = true;
                            }
                            if (!linked)
                            {
                                hasUnlinked = true;
                            }
                            hasItems = true;

                            totalSale += (decimal)itemRow[StringTable.bct(1604397003)];
                            totalSaleVat += (decimal)itemRow[StringTable.bct(1604396962)];
                            totalCost += (decimal)itemRow[StringTable.bct(1604396834)];

                            ItemCount(ItemCount() + 1);

                            if (Options().GetDetailLevel() == AccessLevel.Full) { itemTable.Rows.Add(itemRow); } else { itemRow.RejectChanges(); itemRow = null; }
                        }
                    }
                }
            } while (items.Next());
        }
        else
        {
            // An empty result is logged by document number, and the slip is not counted.
            AddLogLine(string.Format(StringTable.bct(1604444691), year.Year, document[StringTable.bct(1604395227)].ToString()));
        }

        document[StringTable.bct(1604396118)] = hasUnlinked;
        document[StringTable.bct(1604396060)] = usedDefaultCost;
        document[StringTable.bct(1604396067)] = zeroCost;

        if (hasItems)
        {
            CompleteDocument(document, totalSale, totalSaleVat, totalCost, addCenters, documentDate, year);
        }

        return true;
    }

    /// <summary>
    /// Writes the final totals onto a document row, adds the document to the summaries, counts it,
    /// and keeps the row in the documents table unless the detail level is Summary.
    /// </summary>
    private void CompleteDocument(DataRow document, decimal totalSale, decimal totalSaleVat, decimal totalCost, bool addCenters, DateTime documentDate, MonS3APIYear year)
    {
        document[StringTable.bct(1604395737)] = Math.Round(totalSale, 2, MidpointRounding.AwayFromZero);
        document[StringTable.bct(1604395763)] = Math.Round(totalSaleVat, 2, MidpointRounding.AwayFromZero);
        document[StringTable.bct(1604395659)] = Math.Round(totalCost, 2, MidpointRounding.AwayFromZero);
        // Margin is sale minus cost: sale 1000 and cost 750 give 250.00.
        document[StringTable.bct(1604395596)] = Math.Round(totalSale - totalCost, 2, MidpointRounding.AwayFromZero);
        // The percentages use the unrounded sums, so they can differ slightly from values computed
        // from the rounded columns.
        document[StringTable.bct(1604395630)] = ComputeVariancePercent(totalSale, totalCost);
        document[StringTable.bct(1604395578)] = ComputeVariancePercentInverse(totalSale, totalCost);

        // With the second toggle flag and a non-zero surcharge on the document, the margin is
        // replaced by PercentOf(margin, surcharge): a margin of 250 with a surcharge of 20 becomes
        // 50.00.
        if (Context().ToggleFlags.GetSecondFlag() && (decimal)document[StringTable.bct(1604445168)] != new decimal(0))
        {
            document[StringTable.bct(1604395596)] = Math.Round(PercentOf((decimal)document[StringTable.bct(1604395596)], (decimal)document[StringTable.bct(1604445168)]), 2, MidpointRounding.AwayFromZero);
        }

        // Without cost permission the document keeps its sale totals but shows zero cost, margin
        // and percentages.
        if (!Context().LoginChecker.CanSeeCosts())
        {
            document[StringTable.bct(1604395659)] = 0;
            document[StringTable.bct(1604395596)] = 0;
            document[StringTable.bct(1604395630)] = 0;
            document[StringTable.bct(1604395578)] = 0;
        }

        // Summaries are updated before the detail-level check, so the totals also include
        // documents whose rows are dropped below.
        AddToSummaries(SummaryMode.Documents, document, documentDate, year);
        if (addCenters)
        {
            AddToSummaries(SummaryMode.DocumentCenters, document, documentDate, year);
        }

        // Counted here, before the detail-level check, so RowCount includes dropped rows.
        RowCount(RowCount() + 1);

        // At Summary detail level the row is not added to the documents table, which then stays
        // empty.
        if (Options().GetDetailLevel() == AccessLevel.Summary)
        {
            document.RejectChanges();
            document = null;
            return;
        }
        DataTables().Tables[StringTable.bct(1604449274)].Rows.Add(document);
    }

    /// <summary>
    /// Builds one item row with sale, cost and margin, or returns null when the item is to be left
    /// out. Before returning the row it adds it to the item summaries, so callers must not add it
    /// again.
    /// </summary>
    private DataRow CreateItemRow(DataRow document, bool linked, MonS3APIDataSelectResult item, MonS3APIDataSelectResult template, SectionKind section, MonS3APIYear templateYear, out bool usedDefault, out bool zeroCost, DateTime documentDate, MonS3APIYear year, int pageIndex)
    {
        DataRow row = null;

        usedDefault = false;
        zeroCost = false;

        decimal activityCost, quantity, salePrice, unitPrice, salePriceVat;
        int activityId, centerId;
        string costKind;
        bool statistical;
        decimal discount;

        // The three slip sections share the internal costing path below.
        bool isInternal = section == SectionKind.IssueSlips || section == SectionKind.ReceiptSlips || section == SectionKind.TransferSlips;

        statistical = false;
        // Only a linked item with a template can be statistical; internal items are never
        // statistical because their template is null.
        if (linked && template != null)
        {
            statistical = template.GetColByName(StringTable.bct(1604444894)).AsBool;
        }

        // Orders only keep items when the document flag or the statistical flag is set.
        if (section == SectionKind.Orders && !(bool)document[StringTable.bct(1604396362)] && !statistical)
        {
            return row;
        }

        // Quantities keep 4 decimals, while prices and totals are rounded to 2.
        quantity = Math.Round(item.GetColByName(StringTable.bct(1604396609)).AsDecimal, 4, MidpointRounding.AwayFromZero);

        // For delivery notes, the remaining-quantity option can replace the quantity or leave the
        // item out.
        if (section == SectionKind.DeliveryNotes)
        {
            if (Options().GetUseRemainingQuantity())
            {
                // When items without an order link are kept and the remaining quantity is 0 or
                // less, the item is dropped only if HasLinkedOrder finds an order for it;
                // otherwise its full quantity stays.
                if (Options().GetKeepItemsWithoutOrderLink() && Math.Round(item.GetColByName(StringTable.bct(1604445075)).AsDecimal, 4, MidpointRounding.AwayFromZero) <= new decimal(0))
                {
                    // For delivery notes the template is the stock item itself (see
                    // ProcessStockItems), so its columns give the document and item numbers for
                    // HasLinkedOrder.
                    if (HasLinkedOrder(year.Ext, template.GetColByName(StringTable.bct(1604446560)).AsInt, template.GetColByName(StringTable.bct(1604447804)).AsInt))
                    {
                        return row;
                    }
                }
                else
                {
                    // Otherwise the remaining quantity becomes the item quantity, and 0 or less
                    // leaves the item out.
                    quantity = Math.Round(item.GetColByName(StringTable.bct(1604445075)).AsDecimal, 4, MidpointRounding.AwayFromZero);
                    if (quantity <= new decimal(0))
                    {
                        return row;
                    }
                }
            }
        }

        FilterKind stockCostKind;
        decimal vatRate, categoryQuantity;
        // A non-empty currency column on the document switches unit pricing to the foreign price
        // and rate below.
        bool hasExchangeRate = !string.IsNullOrEmpty(document[StringTable.bct(1604388454)].ToString());

        // NewRow only creates the row with the schema; it is added to the table later by the
        // caller, and only at Full detail.
        row = DataTables().Tables[StringTable.bct(1604449256)].NewRow();
        row[StringTable.bct(1604394223)] = Guid.NewGuid();
        row[StringTable.bct(1604445058)] = document[StringTable.bct(1604394223)];
        row[StringTable.bct(1604402192)] = item.GetColByName(ColumnNames().ItemText).AsString;
        row[StringTable.bct(1604396774)] = item.GetColByName(ColumnNames().bcd).AsString;
        row[StringTable.bct(1604388772)] = item.GetColByName(ColumnNames().bce).AsString;
        row[StringTable.bct(1604396730)] = item.GetColByName(ColumnNames().bcf).AsString;
        row[StringTable.bct(1604396724)] = item.GetColByName(ColumnNames().bcg).AsString;
        row[StringTable.bct(1604396692)] = item.GetColByName(ColumnNames().bch).AsString;

        row[StringTable.bct(1604388719)] = item.GetColByName(StringTable.bct(1604388719)).AsInt;

        row[StringTable.bct(1604396014)] = item.GetColByName(StringTable.bct(1604396014)).AsString;
        // Centre, job and activity fall back to the document's values when the item leaves them
        // empty; MatchesItemFilter applies the same fallback.
        if (string.IsNullOrEmpty(row[StringTable.bct(1604396014)].ToString()))
        {
            row[StringTable.bct(1604396014)] = document[StringTable.bct(1604396014)];
        }

        row[StringTable.bct(1604395961)] = item.GetColByName(StringTable.bct(1604395961)).AsString;
        if (string.IsNullOrEmpty(row[StringTable.bct(1604395961)].ToString()))
        {
            row[StringTable.bct(1604395961)] = document[StringTable.bct(1604395961)];
        }

        row[StringTable.bct(1604395941)] = item.GetColByName(StringTable.bct(1604395941)).AsString;
        if (string.IsNullOrEmpty(row[StringTable.bct(1604395941)].ToString()))
        {
            row[StringTable.bct(1604395941)] = document[StringTable.bct(1604395941)];
        }

        row[StringTable.bct(1604396609)] = quantity;

        vatRate = item.GetColByName(ColumnNames().VatRate).AsDecimal;
        row[StringTable.bct(1604396644)] = vatRate;

        // The home-currency unit price is the default; it is replaced below when the document has
        // a currency.
        unitPrice = item.GetColByName(StringTable.bct(1604445107)).AsDecimal;
        if (hasExchangeRate)
        {
            if (!(bool)document[StringTable.bct(1604445100)])
            {
                // The foreign price is multiplied by rate divided by amount: a foreign price of 10
                // at rate 25 per amount 1 gives 250.
                unitPrice = item.GetColByName(StringTable.bct(1604445014)).AsDecimal * ((decimal)document[StringTable.bct(1604395323)] / (decimal)(int)document[StringTable.bct(1604444997)]);
            }
            else
            {
                // With the inverted flag, the price is divided by rate divided by amount and
                // rounded to 4 places: 250 at rate 25 per 1 gives 10.
                unitPrice = item.GetColByName(StringTable.bct(1604445014)).AsDecimal / ((decimal)document[StringTable.bct(1604395323)] / (decimal)(int)document[StringTable.bct(1604444997)]);
                unitPrice = Math.Round(unitPrice, 4, MidpointRounding.AwayFromZero);
            }
        }

        // Flagged documents and statistical items work with a negated unit price from here on.
        if ((bool)document[StringTable.bct(1604396362)] || statistical)
        {
            unitPrice *= new decimal(-1);
        }

        // A non-zero document discount reduces the unit price before VAT conversion.
        discount = (decimal)document[StringTable.bct(1604445037)];
        if (discount != new decimal(0))
        {
            unitPrice = ApplyDiscount(unitPrice, discount);
        }

        // ConvertPrice turns the unit price from the item's price type into a price without VAT;
        // pricesIncludeVat comes from the document row.
        salePrice = ValueMath.ConvertPrice(unitPrice, (RoundMode)item.GetColByName(ColumnNames().PriceType).AsInt, vatRate, RoundMode.WithoutVat, (bool)document[StringTable.bct(1604444954)]);
        row[StringTable.bct(1604396551)] = Math.Round(salePrice, 2, MidpointRounding.AwayFromZero);
        // Line total is unit price times quantity: 12.50 times 4 gives 50.00.
        row[StringTable.bct(1604397003)] = Math.Round(salePrice * quantity, 2, MidpointRounding.AwayFromZero);

        // The same conversion to a price with VAT feeds the VAT totals.
        salePriceVat = ValueMath.ConvertPrice(unitPrice, (RoundMode)item.GetColByName(ColumnNames().PriceType).AsInt, vatRate, RoundMode.WithVat, (bool)document[StringTable.bct(1604444954)]);
        row[StringTable.bct(1604396944)] = Math.Round(salePriceVat, 2, MidpointRounding.AwayFromZero);
        row[StringTable.bct(1604396962)] = Math.Round(salePriceVat * quantity, 2, MidpointRounding.AwayFromZero);

        row[StringTable.bct(1604409423)] = linked;

        // Unlinked items keep these defaults: no activity, no centre and an empty cost kind.
        activityId = 0;
        centerId = 0;
        activityCost = new decimal(0);
        costKind = string.Empty;

        // Internal items start from the cost stored on the item; linked costing below can replace
        // it.
        if (isInternal)
        {
            activityCost = item.GetColByName(StringTable.bct(1604444988)).AsDecimal;
        }

        // Only linked items get activity and centre ids and a cost kind, so only they reach the
        // stock, component and activity costing.
        if (linked)
        {
            if (isInternal)
            {
                activityId = item.GetColByName(StringTable.bct(1604388856)).AsInt;
                centerId = item.GetColByName(StringTable.bct(1604444770)).AsInt;
                costKind = item.GetColByName(StringTable.bct(1604444971)).AsString;
            }
            else
            {
                activityId = template.GetColByName(StringTable.bct(1604445402)).AsInt;
                centerId = template.GetColByName(StringTable.bct(1604445384)).AsInt;
                costKind = template.GetColByName(StringTable.bct(1604444971)).AsString;
            }

            // For one cost kind, sale prices are rebuilt from the item's components instead of the
            // item's own price.
            if (costKind == StringTable.bct(1604445435))
            {
                if (isInternal)
                {
                    // Internal items read their components from the slip item table, while others
                    // read them from template rows in templateYear.
                    GetComponentPrices(item, year, out salePrice, out salePriceVat, (bool)document[StringTable.bct(1604444954)]);
                }
                else
                {
                    GetTemplatePrices(template, templateYear, out salePrice, out salePriceVat, (bool)document[StringTable.bct(1604444954)]);
                }

                // The discount and the sign rule are applied again, because the rebuilt prices
                // start from raw component prices.
                if (discount != new decimal(0))
                {
                    salePrice = ApplyDiscount(salePrice, discount);
                    salePriceVat = ApplyDiscount(salePriceVat, discount);
                }

                if ((bool)document[StringTable.bct(1604396362)] || statistical)
                {
                    salePrice *= new decimal(-1);
                    salePriceVat *= new decimal(-1);
                }

                // The rebuilt prices overwrite the sale columns written above.
                row[StringTable.bct(1604396551)] = Math.Round(salePrice, 2, MidpointRounding.AwayFromZero);
                row[StringTable.bct(1604397003)] = Math.Round(salePrice * quantity, 2, MidpointRounding.AwayFromZero);
                row[StringTable.bct(1604396944)] = Math.Round(salePriceVat, 2, MidpointRounding.AwayFromZero);
                row[StringTable.bct(1604396962)] = Math.Round(salePriceVat * quantity, 2, MidpointRounding.AwayFromZero);
            }

            if (isInternal)
            {
                // For this cost kind, internal items keep the cost stored on the slip when the
                // stock cost method is DocumentPrice, and take a stock cost otherwise.
                if (costKind == StringTable.bct(1604445427))
                {
                    if (Options().GetStockCostMethod() != OutputFormat.DocumentPrice)
                    {
                        // Standard maps to FilterKind.None, for which GetStockCost returns 0
                        // without querying.
                        stockCostKind = FilterKind.None;
                        switch (Options().GetStockCostMethod())
                        {
                            case OutputFormat.PurchasePrice:
                                stockCostKind = FilterKind.PurchasePrice;
                                break;
                            case OutputFormat.Standard:
                                stockCostKind = FilterKind.None;
                                break;
                            case OutputFormat.CategoryPrice:
                                stockCostKind = FilterKind.CategoryPrice;
                                break;
                        }
                        activityCost = GetStockCost(activityId, centerId, stockCostKind);
                    }
                }
                else if (costKind == StringTable.bct(1604445435) || costKind == StringTable.bct(1604445419))
                {
                    // Both composite cost kinds sum their component costs through
                    // GetComponentCost.
                    activityCost = GetComponentCost(item, year);
                }
                else
                {
                    // Other internal cost kinds use the internal cost source option; DocumentCost
                    // keeps the cost stored on the slip.
                    switch (Options().GetInternalItemCostSource())
                    {
                        case ExportChannel.DocumentCost:
                            break;
                        case ExportChannel.AverageOrLast:
                            activityCost = GetStockCost(activityId, centerId, FilterKind.AverageOrLast);
                            break;
                        case ExportChannel.AverageOrPurchase:
                            activityCost = GetStockCost(activityId, centerId, FilterKind.AverageOrPurchase);
                            break;
                        case ExportChannel.PurchasePrice:
                            activityCost = GetStockCost(activityId, centerId, FilterKind.PurchasePrice);
                            break;
                    }
                }
            }
            else
            {
                if (costKind == StringTable.bct(1604445427))
                {
                    // With a cost category filter, stock items are left out altogether.
                    if (pageIndex != 0)
                    {
                        row = null;
                        return row;
                    }
                    if (Options().GetStockCostMethod() == OutputFormat.DocumentPrice)
                    {
                        // DocumentPrice takes the price from the first matching template item in
                        // templateYear.
                        activityCost = GetTemplateItemPrice(templateYear, template);
                    }
                    else
                    {
                        stockCostKind = FilterKind.None;
                        switch (Options().GetStockCostMethod())
                        {
                            case OutputFormat.PurchasePrice:
                                stockCostKind = FilterKind.PurchasePrice;
                                break;
                            case OutputFormat.Standard:
                                stockCostKind = FilterKind.None;
                                break;
                            case OutputFormat.CategoryPrice:
                                stockCostKind = FilterKind.CategoryPrice;
                                break;
                        }
                        activityCost = GetStockCost(activityId, centerId, stockCostKind);
                    }
                }
                else if (costKind == StringTable.bct(1604445435) || costKind == StringTable.bct(1604445419))
                {
                    // Composite items are also left out under a cost category filter.
                    if (pageIndex != 0)
                    {
                        row = null;
                        return row;
                    }
                    // The template cost sums component costs and reports whether any component
                    // used a fallback cost.
                    activityCost = GetTemplateCost(template, templateYear, out usedDefault);
                }
                else
                {
                    categoryQuantity = new decimal(0);
                    // Other items take an average cost from the activity's rows; with a category
                    // filter, categoryQuantity returns the quantity found in that category.
                    activityCost = GetActivityCost(template, templateYear, out usedDefault, pageIndex, out categoryQuantity);
                    if (pageIndex != 0)
                    {
                        // No quantity in the chosen category leaves the item out.
                        if (categoryQuantity == new decimal(0))
                        {
                            row = null;
                            return row;
                        }
                        // Quantity is capped at the category quantity: an item of 10 with 4 in the
                        // category counts as 4, while a category holding 12 keeps 10.
                        if (categoryQuantity < quantity)
                        {
                            quantity = categoryQuantity;
                        }
                        // Sale line totals are recomputed for the capped quantity; the unit prices
                        // do not change.
                        row[StringTable.bct(1604396609)] = quantity;
                        row[StringTable.bct(1604397003)] = Math.Round(salePrice * quantity, 2, MidpointRounding.AwayFromZero);
                        row[StringTable.bct(1604396962)] = Math.Round(salePriceVat * quantity, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }
        }

        // Unit cost and cost line total are rounded to 2 places: a unit cost of 3.335 becomes
        // 3.34.
        row[StringTable.bct(1604396905)] = Math.Round(activityCost, 2, MidpointRounding.AwayFromZero);
        row[StringTable.bct(1604396834)] = Math.Round(activityCost * quantity, 2, MidpointRounding.AwayFromZero);
        // Margin per unit is sale minus cost: sale 50, cost 30 and quantity 3 give 20.00 per unit
        // and 60.00 in total.
        row[StringTable.bct(1604409490)] = Math.Round(salePrice - activityCost, 2, MidpointRounding.AwayFromZero);
        row[StringTable.bct(1604409526)] = Math.Round(salePrice * quantity - activityCost * quantity, 2, MidpointRounding.AwayFromZero);

        // The same surcharge rule as in CompleteDocument replaces both margins with a percentage
        // of themselves.
        if (Context().ToggleFlags.GetSecondFlag() && (decimal)document[StringTable.bct(1604445168)] != new decimal(0))
        {
            row[StringTable.bct(1604409490)] = Math.Round(PercentOf((decimal)row[StringTable.bct(1604409490)], (decimal)document[StringTable.bct(1604445168)]), 2, MidpointRounding.AwayFromZero);
            row[StringTable.bct(1604409526)] = Math.Round(PercentOf((decimal)row[StringTable.bct(1604409526)], (decimal)document[StringTable.bct(1604445168)]), 2, MidpointRounding.AwayFromZero);
        }

        // Cost kind and ids are stored so that AddToSummary can build Zasoby keys and look up
        // stock data.
        row[StringTable.bct(1604444971)] = costKind;
        row[StringTable.bct(1604396411)] = activityId;
        row[StringTable.bct(1604396298)] = centerId;
        row[StringTable.bct(1604409365)] = usedDefault;

        // The zero-cost flag tests the rounded unit cost, so a cost below 0.005 also counts as
        // zero.
        if ((decimal)row[StringTable.bct(1604396905)] == new decimal(0))
        {
            zeroCost = true;
        }

        // Percentages come from the unit sale and unit cost before the sign flip below.
        row[StringTable.bct(1604395630)] = ComputeVariancePercent(salePrice, activityCost);
        row[StringTable.bct(1604395578)] = ComputeVariancePercentInverse(salePrice, activityCost);

        // Outside orders, flagged documents and statistical items flip the sign of all price,
        // quantity, cost and margin columns.
        if (section != SectionKind.Orders)
        {
            if ((bool)document[StringTable.bct(1604396362)] || statistical)
            {
                row[StringTable.bct(1604396551)] = (decimal)row[StringTable.bct(1604396551)] * new decimal(-1);
                row[StringTable.bct(1604396944)] = (decimal)row[StringTable.bct(1604396944)] * new decimal(-1);
                row[StringTable.bct(1604397003)] = (decimal)row[StringTable.bct(1604397003)] * new decimal(-1);
                row[StringTable.bct(1604396962)] = (decimal)row[StringTable.bct(1604396962)] * new decimal(-1);
                row[StringTable.bct(1604396609)] = (decimal)row[StringTable.bct(1604396609)] * new decimal(-1);
                row[StringTable.bct(1604396905)] = (decimal)row[StringTable.bct(1604396905)] * new decimal(-1);
                row[StringTable.bct(1604396834)] = (decimal)row[StringTable.bct(1604396834)] * new decimal(-1);
                row[StringTable.bct(1604409490)] = (decimal)row[StringTable.bct(1604409490)] * new decimal(-1);
                row[StringTable.bct(1604409526)] = (decimal)row[StringTable.bct(1604409526)] * new decimal(-1);
            }
        }

        // Document number and issue date are copied so the item row can be shown without its
        // document.
        row[StringTable.bct(1604395227)] = document[StringTable.bct(1604395227)];
        row[StringTable.bct(1604395169)] = document[StringTable.bct(1604395169)];

        // Without the permission checked by CanSeeCosts, the cost, margin and percentage columns are
        // zeroed before the row reaches any summary.
        if (!Context().LoginChecker.CanSeeCosts())
        {
            row[StringTable.bct(1604396905)] = 0;
            row[StringTable.bct(1604396834)] = 0;
            row[StringTable.bct(1604409490)] = 0;
            row[StringTable.bct(1604409526)] = 0;
            row[StringTable.bct(1604395630)] = 0;
            row[StringTable.bct(1604395578)] = 0;
        }

        // The row reaches the item summaries here, before the caller decides whether to keep it in
        // the items table.
        AddToSummaries(SummaryMode.Items, row, documentDate, year);

        return row;
    }

    /// <summary>
    /// Returns true when the link table holds an order link for the given document and item number
    /// in the given year; any non-null Select result counts as found.
    /// </summary>
    private bool HasLinkedOrder(string yearExt, int templateNumber, int itemNumber)
    {
        bool result = false;

        string[] filter = new string[8];
        filter[0] = string.Format(StringTable.bct(1604445411), yearExt);
        filter[1] = StringTable.bct(1604445321);
        filter[2] = string.Format(StringTable.bct(1604445372), templateNumber);
        filter[3] = StringTable.bct(1604445358);
        filter[4] = string.Format(StringTable.bct(1604445268), itemNumber);
        filter[5] = StringTable.bct(1604447819);
        filter[6] = StringTable.bct(1604445306);
        filter[7] = StringTable.bct(1604445281);
        MonS3APIDataSelectResult orders = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447924), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        result = (orders != null);

        return result;
    }

    /// <summary>
    /// Builds one period-totals row per period from the per-period columns of the report's total
    /// row. With no periods, the table stays empty.
    /// </summary>
    private bool BuildPeriodTotals()
    {
        DataRow row = null;

        int periodId;
        DataRow[] totals;

        DataTable target = DataTables().Tables[StringTable.bct(1604449254)];

        // totals[0] relies on the total row that CreateSummaryTable adds with type
        // CelkovySouhrnReportu.
        totals = DataTables().Tables[StringTable.bct(1604448643)].Select(string.Format(StringTable.bct(1604448693), (int)TOPPrehledTypeEnum.CelkovySouhrnReportu));

        foreach (DataRow period in DataTables().Tables[StringTable.bct(1604448899)].Rows)
        {
            periodId = (int)period[StringTable.bct(1604388829)];
            string name = period[StringTable.bct(1604388852)].ToString();

            row = target.NewRow();
            row[StringTable.bct(1604394223)] = Guid.NewGuid();
            // The period id ties each row to its period, and the name comes from
            // FormatPeriodLabel.
            row[StringTable.bct(1604445193)] = periodId;
            row[StringTable.bct(1604445243)] = name;
            row[StringTable.bct(1604395737)] = totals[0][string.Format(StringTable.bct(1604448958), periodId)];
            row[StringTable.bct(1604395763)] = totals[0][string.Format(StringTable.bct(1604448933), periodId)];
            row[StringTable.bct(1604395659)] = totals[0][string.Format(StringTable.bct(1604448840), periodId)];
            row[StringTable.bct(1604395596)] = totals[0][string.Format(StringTable.bct(1604448884), periodId)];
            target.Rows.Add(row);
        }

        return true;
    }

    /// <summary>
    /// Adds stock-group rows to the summary. The builder's group tree is extended with total
    /// columns, each Zasoby row is added to its group and all of that group's parents, and the
    /// groups with data become SkladoveSkupiny summary rows.
    /// </summary>
    private bool BuildStockGroups()
    {
        bool result = false;

        // The builder is created with a third argument of false and supplies the group table as
        // ResultTable.
        ReportDataBuilder builder = new ReportDataBuilder(Context().Money.APIDataAgenda, Context().Money.VersionAsDecimal, false);

        if (!builder.BuildReport())
        {
            // On failure the builder's ReportTitle becomes the error text, and Process stops.
            LastError(builder.ReportTitle);
            return result;
        }

        // The list holds the total columns and then four columns per period; AddToGroup sums
        // exactly these columns.
        List<string> columns = new List<string>();

        columns.Add(StringTable.bct(1604395737));
        columns.Add(StringTable.bct(1604395763));
        columns.Add(StringTable.bct(1604395659));
        columns.Add(StringTable.bct(1604395596));
        columns.Add(StringTable.bct(1604395630));
        columns.Add(StringTable.bct(1604395578));
        columns.Add(StringTable.bct(1604396609));

        int periodId = 0;
        DataTable periods = DataTables().Tables[StringTable.bct(1604448899)];

        foreach (DataRow period in periods.Rows)
        {
            periodId = (int)period[StringTable.bct(1604388829)];
            columns.Add(string.Format(StringTable.bct(1604448958), periodId));
            columns.Add(string.Format(StringTable.bct(1604448933), periodId));
            columns.Add(string.Format(StringTable.bct(1604448840), periodId));
            columns.Add(string.Format(StringTable.bct(1604448884), periodId));
        }

        foreach (string column in columns)
        {
            // The columns are added as decimal without a default, so AddToGroup treats DBNull as 0
            // the first time a group receives a value.
            builder.ResultTable.Columns.Add(column, typeof(decimal));
        }

        DataTable summary = DataTables().Tables[StringTable.bct(1604448643)];

        int activityId = 0, centerId = 0, groupNumber = 0, parentId = 0;
        DataRow[] groups = null;
        MonS3APIDataSelectResult stockItem = null;
        string[] filter;
        // Only Zasoby rows carry the activity and centre ids needed to find a stock item.
        foreach (DataRow stockRow in summary.Select(string.Format(StringTable.bct(1604448693), (int)TOPPrehledTypeEnum.Zasoby)))
        {
            string key = stockRow[StringTable.bct(1604448531)].ToString();
            // The key AddToSummary writes for Zasoby must hold the two ids split by '/';
            // Convert.ToInt32 throws if either part is not a number.
            activityId = Convert.ToInt32(key.Split(new[] { '/' })[0]);
            key = stockRow[StringTable.bct(1604448531)].ToString();
            centerId = Convert.ToInt32(key.Split(new[] { '/' })[1]);

            filter = new string[2];
            filter[0] = string.Format(StringTable.bct(1604448276), activityId);
            filter[1] = string.Format(StringTable.bct(1604421383), centerId);
            // The stock item provides the group number that places the row in the builder's tree.
            stockItem = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604445229), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
            if (stockItem != null)
            {
                groupNumber = stockItem.GetColByName(StringTable.bct(1604445658)).AsInt;
                // The first group row matching the group number and activity id starts the walk up
                // the tree.
                groups = builder.ResultTable.Select(string.Format(StringTable.bct(1604445640), groupNumber, activityId));
                if (groups.Length != 0)
                {
                    parentId = (int)groups[0][StringTable.bct(1604388753)];
                    // AddToGroup returns the parent id of the group it updated, so the loop adds
                    // the row to the group and every ancestor until it reaches id 0.
                    do
                    {
                        parentId = AddToGroup(parentId, stockRow, builder.ResultTable, columns);
                    } while (parentId != 0);
                }
            }
        }

        DataRow groupRow = null;
        // The builder rows are selected with a filter and sorted by the second argument before
        // being copied.
        foreach (DataRow source in builder.ResultTable.Select(StringTable.bct(1604445678), StringTable.bct(1604434494)))
        {
            // A group already in the summary under its id is not added again; the primary key
            // would reject a duplicate type and key anyway.
            if (summary.Select(string.Format(StringTable.bct(1604445581), (int)TOPPrehledTypeEnum.SkladoveSkupiny, source[StringTable.bct(1604388753)].ToString())).Length == 0)
            {
                groupRow = summary.NewRow();
                groupRow[StringTable.bct(1604394223)] = Guid.NewGuid();
                groupRow[StringTable.bct(1604448983)] = (int)TOPPrehledTypeEnum.SkladoveSkupiny;
                // The group id becomes the key, so MergeSummaryRows and the existence check above
                // look up groups by it.
                groupRow[StringTable.bct(1604448531)] = source[StringTable.bct(1604388753)].ToString();
                groupRow[StringTable.bct(1604388852)] = source[StringTable.bct(1604388852)];
                // The sale, cost and margin sums come straight from the builder; the percent
                // columns there are sums too, which is why they are recomputed below.
                groupRow[StringTable.bct(1604395737)] = source[StringTable.bct(1604395737)];
                groupRow[StringTable.bct(1604395763)] = source[StringTable.bct(1604395763)];
                groupRow[StringTable.bct(1604395659)] = source[StringTable.bct(1604395659)];
                groupRow[StringTable.bct(1604395596)] = source[StringTable.bct(1604395596)];
                // Without the CanSeeCosts permission, the percentages are zeroed, but the cost and margin
                // copied above are kept as the builder summed them.
                if (!Context().LoginChecker.CanSeeCosts())
                {
                    groupRow[StringTable.bct(1604395630)] = 0;
                    groupRow[StringTable.bct(1604395578)] = 0;
                }
                else
                {
                    groupRow[StringTable.bct(1604395630)] = ComputeVariancePercent((decimal)groupRow[StringTable.bct(1604395737)], (decimal)groupRow[StringTable.bct(1604395659)]);
                    groupRow[StringTable.bct(1604395578)] = ComputeVariancePercentInverse((decimal)groupRow[StringTable.bct(1604395737)], (decimal)groupRow[StringTable.bct(1604395659)]);
                }
                groupRow[StringTable.bct(1604396187)] = string.Empty;
                groupRow[StringTable.bct(1604396609)] = source[StringTable.bct(1604396609)];
                groupRow[StringTable.bct(1604396692)] = string.Empty;
                groupRow[StringTable.bct(1604396774)] = string.Empty;
                groupRow[StringTable.bct(1604388772)] = string.Empty;
                groupRow[StringTable.bct(1604396730)] = string.Empty;
                groupRow[StringTable.bct(1604396724)] = string.Empty;
                groupRow[StringTable.bct(1604448916)] = 0;
                groupRow[StringTable.bct(1604449017)] = source[StringTable.bct(1604388777)];
                // The group reference is formatted from the builder row's activity number and a
                // text column; MergeSummaryRows later reads this column for stock groups.
                groupRow[StringTable.bct(1604448514)] = string.Format(StringTable.bct(1604434465), (int)source[StringTable.bct(1604388856)], source[StringTable.bct(1604388772)].ToString());
                groupRow[StringTable.bct(1604448997)] = 0;
                groupRow[StringTable.bct(1604399413)] = string.Empty;
                // Per-period sums are copied from the builder for each period.
                foreach (DataRow period in periods.Rows)
                {
                    periodId = (int)period[StringTable.bct(1604388829)];
                    groupRow[string.Format(StringTable.bct(1604448958), periodId)] = source[string.Format(StringTable.bct(1604448958), periodId)];
                    groupRow[string.Format(StringTable.bct(1604448933), periodId)] = source[string.Format(StringTable.bct(1604448933), periodId)];
                    groupRow[string.Format(StringTable.bct(1604448840), periodId)] = source[string.Format(StringTable.bct(1604448840), periodId)];
                    groupRow[string.Format(StringTable.bct(1604448884), periodId)] = source[string.Format(StringTable.bct(1604448884), periodId)];
                }
                summary.Rows.Add(groupRow);
            }
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Adds one source row's column values to the group with the given id and returns that group's
    /// parent id, or 0 when no group matches, which ends the caller's walk.
    /// </summary>
    private int AddToGroup(int groupId, DataRow source, DataTable groups, List<string> columns)
    {
        int parentId = 0;

        DataRow[] matches = groups.Select(string.Format(StringTable.bct(1604388634), groupId));

        if (matches.Length == 0)
        {
            return parentId;
        }

        matches[0].BeginEdit();

        foreach (string column in columns)
        {
            // A DBNull cell is set to 0 first, because the decimal cast below would otherwise
            // throw.
            if (matches[0][column] == DBNull.Value)
            {
                matches[0][column] = new decimal(0);
            }
            // Every listed column, including the percent columns, is summed.
            matches[0][column] = (decimal)matches[0][column] + (decimal)source[column];
        }

        matches[0].AcceptChanges();
        // The parent id read after the update drives the next step of the walk.
        parentId = (int)matches[0][StringTable.bct(1604388809)];

        return parentId;
    }

    /// <summary>
    /// Routes a row to the summary types for its mode: a completed document goes to five types, an
    /// item to three, plus Zasoby when linked, and a document without items to the Zakazky,
    /// Strediska and Cinnosti summaries.
    /// </summary>
    private void AddToSummaries(SummaryMode mode, DataRow source, DateTime documentDate, MonS3APIYear year)
    {
        switch (mode)
        {
            case SummaryMode.Documents:
                // isDocument true tells AddToSummary to read the document total columns instead of
                // the item line columns.
                AddToSummary(TOPPrehledTypeEnum.Odberatele, source, true, documentDate, year);
                AddToSummary(TOPPrehledTypeEnum.PSC, source, true, documentDate, year);
                AddToSummary(TOPPrehledTypeEnum.Prodejci, source, true, documentDate, year);
                AddToSummary(TOPPrehledTypeEnum.AdrKlice, source, true, documentDate, year);
                // The total row of the report gets every completed document once.
                AddToSummary(TOPPrehledTypeEnum.CelkovySouhrnReportu, source, true, documentDate, year);
                break;

            case SummaryMode.Items:
                AddToSummary(TOPPrehledTypeEnum.Zakazky, source, false, documentDate, year);
                AddToSummary(TOPPrehledTypeEnum.Strediska, source, false, documentDate, year);
                AddToSummary(TOPPrehledTypeEnum.Cinnosti, source, false, documentDate, year);
                // Only linked items have stock ids, so only they build Zasoby rows.
                if ((bool)source[StringTable.bct(1604409423)])
                {
                    AddToSummary(TOPPrehledTypeEnum.Zasoby, source, false, documentDate, year);
                }
                break;

            case SummaryMode.DocumentCenters:
                // Documents without items reach the three per-item types through this mode, with
                // their header totals.
                AddToSummary(TOPPrehledTypeEnum.Zakazky, source, true, documentDate, year);
                AddToSummary(TOPPrehledTypeEnum.Strediska, source, true, documentDate, year);
                AddToSummary(TOPPrehledTypeEnum.Cinnosti, source, true, documentDate, year);
                break;
        }
    }

    /// <summary>
    /// Adds a document or item row to the summary row of one type and key, creating it on first
    /// use. It sums totals and quantity, recomputes percentages, fills period columns, and for
    /// AdrKlice repeats the work once for each key of the customer.
    /// </summary>
    private void AddToSummary(TOPPrehledTypeEnum type, DataRow source, bool isDocument, DateTime documentDate, MonS3APIYear year)
    {
        List<string> keys = null;

        // AdrKlice keys come from the row's semicolon-separated list; an empty list gives one
        // empty key so the row still lands in a summary row.
        if (type == TOPPrehledTypeEnum.AdrKlice)
        {
            keys = new List<string>();
            if (string.IsNullOrEmpty(source[StringTable.bct(1604441290)].ToString()))
            {
                keys.Add(string.Empty);
            }
            else
            {
                // Empty parts between separators are skipped: a;;b gives the keys a and b.
                string[] parts = source[StringTable.bct(1604441290)].ToString().Split(';');
                foreach (string part in parts)
                {
                    if (!string.IsNullOrEmpty(part))
                    {
                        keys.Add(part);
                    }
                }
            }
        }

        int keyIndex = 0;
        string key, name = string.Empty, note = string.Empty;
        string saleColumn, saleVatColumn, costColumn, marginColumn;
        int periodId;

        // The loop runs once for most types and once per key for AdrKlice.
        while (true)
        {
            key = string.Empty;

            switch (type)
            {
                case TOPPrehledTypeEnum.CelkovySouhrnReportu:
                    key = string.Empty;
                    break;
                case TOPPrehledTypeEnum.Cinnosti:
                    key = source[StringTable.bct(1604395941)].ToString();
                    break;
                case TOPPrehledTypeEnum.Odberatele:
                    key = source[StringTable.bct(1604395846)].ToString();
                    break;
                case TOPPrehledTypeEnum.Prodejci:
                    key = source[StringTable.bct(1604396160)].ToString();
                    break;
                case TOPPrehledTypeEnum.PSC:
                    // The key has one substring removed, so values that differ only by it share a
                    // row.
                    key = source[StringTable.bct(1604395812)].ToString().Replace(StringTable.bct(1604393140), string.Empty);
                    break;
                case TOPPrehledTypeEnum.SkladoveSkupiny:
                    // Stock groups come only from BuildStockGroups, so this method adds nothing
                    // for them.
                    return;
                case TOPPrehledTypeEnum.Strediska:
                    key = source[StringTable.bct(1604396014)].ToString();
                    break;
                case TOPPrehledTypeEnum.Zakazky:
                    key = source[StringTable.bct(1604395961)].ToString();
                    break;
                case TOPPrehledTypeEnum.Zasoby:
                    // The Zasoby key is formatted from the activity and centre ids;
                    // BuildStockGroups splits it again on '/'.
                    key = string.Format(StringTable.bct(1604434465), (int)source[StringTable.bct(1604396411)], (int)source[StringTable.bct(1604396298)]);
                    break;
                case TOPPrehledTypeEnum.AdrKlice:
                    key = keys[keyIndex];
                    break;
            }

            DataTable summary = DataTables().Tables[StringTable.bct(1604448643)];
            DataRow target = null;
            // Quotes in the key are doubled for the Select literal; the primary key makes at most
            // one row match.
            DataRow[] matches = summary.Select(string.Format(StringTable.bct(1604445581), (int)type, key.Replace("'", "''")));
            if (matches.Length > 0)
            {
                target = matches[0];
            }
            else
            {
                // A new row gets its name and details once, from the first source row with this
                // key; later rows only add to its totals.
                target = summary.NewRow();
                target[StringTable.bct(1604394223)] = Guid.NewGuid();
                target[StringTable.bct(1604448983)] = (int)type;
                target[StringTable.bct(1604448531)] = key;
                name = string.Empty;
                note = string.Empty;
                string detail1 = string.Empty;
                string detail2 = string.Empty;
                string detail3 = string.Empty;
                string detail4 = string.Empty;
                string detail5 = string.Empty;
                decimal stockQuantity = new decimal(0);
                int customerNumber = 0;
                string[] filter;
                MonS3APIDataSelectResult lookup;

                switch (type)
                {
                    case TOPPrehledTypeEnum.CelkovySouhrnReportu:
                        name = string.Empty;
                        break;
                    case TOPPrehledTypeEnum.Cinnosti:
                        if (string.IsNullOrEmpty(key))
                        {
                            name = StringTable.bct(1604445534);
                        }
                        else
                        {
                            name = string.Empty;
                            filter = new string[2];
                            filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
                            filter[1] = string.Format(StringTable.bct(1604445539), key);
                            // The name is read from the lookup table for this year; when nothing
                            // is found it stays empty.
                            lookup = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604433940), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                            if (lookup != null)
                            {
                                name = lookup.GetColByName(StringTable.bct(1604388852)).AsString;
                            }
                        }
                        break;
                    case TOPPrehledTypeEnum.Odberatele:
                        // One particular key value gets a fixed name and no note; any other
                        // customer takes name and note from the source row.
                        if (key == StringTable.bct(1604393124))
                        {
                            name = StringTable.bct(1604445463);
                            note = string.Empty;
                        }
                        else
                        {
                            name = source[StringTable.bct(1604395799)].ToString();
                            note = source[StringTable.bct(1604396187)].ToString();
                        }
                        // The key comes from an integer column, so it converts back to the
                        // customer number stored on the row.
                        customerNumber = Convert.ToInt32(key);
                        break;
                    case TOPPrehledTypeEnum.Prodejci:
                        name = source[StringTable.bct(1604396160)].ToString();
                        break;
                    case TOPPrehledTypeEnum.PSC:
                        if (string.IsNullOrEmpty(key))
                        {
                            name = StringTable.bct(1604445910);
                        }
                        else
                        {
                            name = source[StringTable.bct(1604396237)].ToString();
                        }
                        break;
                    case TOPPrehledTypeEnum.Strediska:
                        if (string.IsNullOrEmpty(key))
                        {
                            name = StringTable.bct(1604445935);
                        }
                        else
                        {
                            name = string.Empty;
                            filter = new string[2];
                            filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
                            filter[1] = string.Format(StringTable.bct(1604445539), key);
                            lookup = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604433956), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                            if (lookup != null)
                            {
                                name = lookup.GetColByName(StringTable.bct(1604388852)).AsString;
                            }
                        }
                        break;
                    case TOPPrehledTypeEnum.Zakazky:
                        if (string.IsNullOrEmpty(key))
                        {
                            name = StringTable.bct(1604445874);
                        }
                        else
                        {
                            name = string.Empty;
                            filter = new string[2];
                            filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
                            filter[1] = string.Format(StringTable.bct(1604445539), key);
                            lookup = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604434386), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                            if (lookup != null)
                            {
                                name = lookup.GetColByName(StringTable.bct(1604388852)).AsString;
                            }
                        }
                        break;
                    case TOPPrehledTypeEnum.Zasoby:
                        name = source[StringTable.bct(1604402192)].ToString();
                        detail1 = source[StringTable.bct(1604396692)].ToString();
                        detail2 = source[StringTable.bct(1604396774)].ToString();
                        detail3 = source[StringTable.bct(1604388772)].ToString();
                        detail4 = source[StringTable.bct(1604396730)].ToString();
                        detail5 = source[StringTable.bct(1604396724)].ToString();

                        filter = new string[2];
                        filter[0] = string.Format(StringTable.bct(1604448276), (int)source[StringTable.bct(1604396411)]);
                        filter[1] = string.Format(StringTable.bct(1604421383), (int)source[StringTable.bct(1604396298)]);
                        // The stock quantity is read once, when the row is created, and is not
                        // added up later.
                        lookup = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604445229), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                        if (lookup != null)
                        {
                            stockQuantity = lookup.GetColByName(StringTable.bct(1604448916)).AsDecimal;
                        }
                        break;
                    case TOPPrehledTypeEnum.AdrKlice:
                        if (string.IsNullOrEmpty(key))
                        {
                            name = StringTable.bct(1604445765);
                        }
                        else
                        {
                            name = string.Empty;
                            filter = new string[1];
                            filter[0] = string.Format(StringTable.bct(1604445698), key);
                            lookup = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604434368), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                            if (lookup != null)
                            {
                                name = lookup.GetColByName(StringTable.bct(1604402192)).AsString;
                            }
                        }
                        break;
                }

                // Every column is set before the row is added, so the totals below can be cast to
                // decimal without meeting DBNull.
                target[StringTable.bct(1604388852)] = name;
                target[StringTable.bct(1604396187)] = note;
                target[StringTable.bct(1604396692)] = detail1;
                target[StringTable.bct(1604396774)] = detail2;
                target[StringTable.bct(1604388772)] = detail3;
                target[StringTable.bct(1604396730)] = detail4;
                target[StringTable.bct(1604396724)] = detail5;
                target[StringTable.bct(1604448916)] = stockQuantity;
                target[StringTable.bct(1604449017)] = 0;
                target[StringTable.bct(1604448514)] = string.Empty;
                target[StringTable.bct(1604448997)] = customerNumber;
                target[StringTable.bct(1604399413)] = string.Empty;
                target[StringTable.bct(1604395737)] = 0;
                target[StringTable.bct(1604395763)] = 0;
                target[StringTable.bct(1604395659)] = 0;
                target[StringTable.bct(1604395596)] = 0;
                target[StringTable.bct(1604395630)] = 0;
                target[StringTable.bct(1604395578)] = 0;
                target[StringTable.bct(1604396609)] = 0;

                int newPeriodId = 0;
                // The per-period columns start at 0 for the same reason.
                foreach (DataRow period in DataTables().Tables[StringTable.bct(1604448899)].Rows)
                {
                    newPeriodId = (int)period[StringTable.bct(1604388829)];
                    target[string.Format(StringTable.bct(1604448958), newPeriodId)] = 0;
                    target[string.Format(StringTable.bct(1604448933), newPeriodId)] = 0;
                    target[string.Format(StringTable.bct(1604448840), newPeriodId)] = 0;
                    target[string.Format(StringTable.bct(1604448884), newPeriodId)] = 0;
                }

                // Adding to the table enforces the primary key on type and key.
                summary.Rows.Add(target);
            }

            target.BeginEdit();
            saleColumn = string.Empty;
            saleVatColumn = string.Empty;
            costColumn = string.Empty;
            marginColumn = string.Empty;

            // Documents contribute their header totals, items their line totals.
            if (isDocument)
            {
                saleColumn = StringTable.bct(1604395737);
                saleVatColumn = StringTable.bct(1604395763);
                costColumn = StringTable.bct(1604395659);
                marginColumn = StringTable.bct(1604395596);
            }
            else
            {
                saleColumn = StringTable.bct(1604397003);
                saleVatColumn = StringTable.bct(1604396962);
                costColumn = StringTable.bct(1604396834);
                marginColumn = StringTable.bct(1604409526);
            }

            target[StringTable.bct(1604395737)] = (decimal)target[StringTable.bct(1604395737)] + (decimal)source[saleColumn];
            target[StringTable.bct(1604395763)] = (decimal)target[StringTable.bct(1604395763)] + (decimal)source[saleVatColumn];
            target[StringTable.bct(1604395659)] = (decimal)target[StringTable.bct(1604395659)] + (decimal)source[costColumn];
            target[StringTable.bct(1604395596)] = (decimal)target[StringTable.bct(1604395596)] + (decimal)source[marginColumn];

            // Quantity is summed only for items; document totals carry no quantity.
            if (!isDocument)
            {
                target[StringTable.bct(1604396609)] = (decimal)target[StringTable.bct(1604396609)] + (decimal)source[StringTable.bct(1604396609)];
            }

            // Percentages are recomputed from the accumulated sums each time: sales of 100 and 200
            // with costs 80 and 150 give 300 and 230, not an average of the two percentages.
            target[StringTable.bct(1604395630)] = ComputeVariancePercent((decimal)target[StringTable.bct(1604395737)], (decimal)target[StringTable.bct(1604395659)]);
            target[StringTable.bct(1604395578)] = ComputeVariancePercentInverse((decimal)target[StringTable.bct(1604395737)], (decimal)target[StringTable.bct(1604395659)]);

            // When the period option is off, documents dated outside the year bounds are logged
            // once each, through the total row.
            if (!Options().GetUsePeriod() && type == TOPPrehledTypeEnum.CelkovySouhrnReportu)
            {
                if (documentDate < PeriodStart() || documentDate > PeriodEnd())
                {
                    AddLogLine(string.Format(StringTable.bct(1604445751), source[StringTable.bct(1604395227)].ToString(), (int)source[StringTable.bct(1604398955)], documentDate.ToString(StringTable.bct(1604445976)), Options().GetSplitIntoPeriods() ? StringTable.bct(1604445961) : string.Empty));
                }
            }

            // Without cost permission, cost, margin and percentages are zeroed after every
            // addition, so the row only ever shows sales.
            if (!Context().LoginChecker.CanSeeCosts())
            {
                target[StringTable.bct(1604395659)] = 0;
                target[StringTable.bct(1604395596)] = 0;
                target[StringTable.bct(1604395630)] = 0;
                target[StringTable.bct(1604395578)] = 0;
            }

            // A date outside every period gives 0, and the row's period columns are then left as
            // they were.
            periodId = FindPeriodId(documentDate, DataTables().Tables[StringTable.bct(1604448899)]);
            if (periodId > 0)
            {
                target[string.Format(StringTable.bct(1604448958), periodId)] = (decimal)target[string.Format(StringTable.bct(1604448958), periodId)] + (decimal)source[saleColumn];
                target[string.Format(StringTable.bct(1604448933), periodId)] = (decimal)target[string.Format(StringTable.bct(1604448933), periodId)] + (decimal)source[saleVatColumn];
                target[string.Format(StringTable.bct(1604448840), periodId)] = (decimal)target[string.Format(StringTable.bct(1604448840), periodId)] + (decimal)source[costColumn];
                target[string.Format(StringTable.bct(1604448884), periodId)] = (decimal)target[string.Format(StringTable.bct(1604448884), periodId)] + (decimal)source[marginColumn];

                // Period cost and margin are zeroed under the same permission rule.
                if (!Context().LoginChecker.CanSeeCosts())
                {
                    target[string.Format(StringTable.bct(1604448840), periodId)] = 0;
                    target[string.Format(StringTable.bct(1604448884), periodId)] = 0;
                }
            }

            // With the third toggle flag, each source's activity value is added to the note text
            // without repeats.
            if (Context().ToggleFlags.GetThirdFlag())
            {
                target[StringTable.bct(1604399413)] = AppendNote(target[StringTable.bct(1604399413)].ToString(), source[StringTable.bct(1604395941)].ToString());
            }

            target.AcceptChanges();

            // Only AdrKlice goes around the loop again, once per remaining key.
            if (type != TOPPrehledTypeEnum.AdrKlice)
            {
                break;
            }

            // The last key ends the method; keyIndex then moves to the next key.
            if (keyIndex == keys.Count - 1)
            {
                return;
            }
            keyIndex++;
        }
    }

    /// <summary>
    /// Returns text with the formatted note appended, unless note is empty or the text already
    /// contains the formatted note, so each note appears once.
    /// </summary>
    private string AppendNote(string text, string note)
    {
        string result = text;

        if (string.IsNullOrEmpty(note))
        {
            return result;
        }

        // The formatted addition is what is searched for, not the bare note.
        string addition = string.Format(StringTable.bct(1604327608), note);
        if (!result.Contains(addition))
        {
            result += addition;
        }

        return result;
    }

    /// <summary>
    /// Shortcut without a category filter; the category quantity it receives is discarded.
    /// </summary>
    private decimal GetActivityCost(MonS3APIDataSelectResult item, MonS3APIYear year, out bool usedDefault)
    {
        decimal categoryQuantity;
        return GetActivityCost(item, year, out usedDefault, 0, out categoryQuantity);
    }

    /// <summary>
    /// Returns a quantity-weighted average unit cost over the rows of the template item whose
    /// activity, centre and owner pass the checks. With activityFilter set, only that category is
    /// used and categoryQuantity returns its total quantity.
    /// </summary>
    private decimal GetActivityCost(MonS3APIDataSelectResult item, MonS3APIYear year, out bool usedDefault, int activityFilter, out decimal categoryQuantity)
    {
        decimal result = new decimal(0);

        usedDefault = false;
        categoryQuantity = new decimal(0);

        MonS3APIDataSelectResult rows;
        MonS3APIDataSelectResult category = null;
        decimal totalQuantity = new decimal(0),
            unitCost = new decimal(0),
            totalCost = new decimal(0);

        string[] filter = new string[4];
        filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
        filter[1] = string.Format(StringTable.bct(1604327589), item.GetColByName(StringTable.bct(1604327497)).AsString);
        filter[2] = string.Format(StringTable.bct(1604447562), item.GetColByName(StringTable.bct(1604446560)).AsInt);
        filter[3] = string.Format(StringTable.bct(1604327544), item.GetColByName(StringTable.bct(1604447804)).AsInt);
        // The rows are selected by year and the template's references; the loop below checks
        // activity, centre and owner on each one.
        rows = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604327604), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        bool found = false,
            costFound = false;
        if (rows != null)
        {
            do
            {
                costFound = false;
                // A row must have the item's activity id and its centre id, and its owner must be
                // non-empty and different from two fixed values.
                if (rows.GetColByName(StringTable.bct(1604445402)).AsInt == item.GetColByName(StringTable.bct(1604445402)).AsInt)
                {
                    if (rows.GetColByName(StringTable.bct(1604327535)).AsInt == item.GetColByName(StringTable.bct(1604445384)).AsInt
                        && rows.GetColByName(StringTable.bct(1604401629)).AsString != StringTable.bct(1604401491)
                        && rows.GetColByName(StringTable.bct(1604401629)).AsString != StringTable.bct(1604327448)
                        && !string.IsNullOrEmpty(rows.GetColByName(StringTable.bct(1604401629)).AsString))
                    {
                        found = true;

                        // A category value of -1 means no category on the row: the cost then comes
                        // from the stock item with the fallback cost kind, and usedDefault is set.
                        if (rows.GetColByName(StringTable.bct(1604327443)).AsInt == -1)
                        {
                            if (activityFilter != 0)
                            {
                                // Fallback rows have no category, so a category filter skips them;
                                // continue goes on to the rows.Next() condition.
                                continue;
                            }
                            usedDefault = true;
                            unitCost = GetStockCost(rows.GetColByName(StringTable.bct(1604445402)).AsInt, rows.GetColByName(StringTable.bct(1604327535)).AsInt, Options().GetFallbackCostKind());
                            costFound = true;
                        }
                        else
                        {
                            string[] categoryFilter = new string[3];
                            categoryFilter[0] = string.Format(StringTable.bct(1604327473), rows.GetColByName(StringTable.bct(1604445402)).AsInt);
                            categoryFilter[1] = string.Format(StringTable.bct(1604327461), rows.GetColByName(StringTable.bct(1604327535)).AsInt);
                            categoryFilter[2] = string.Format(StringTable.bct(1604327892), rows.GetColByName(StringTable.bct(1604327443)).AsInt);

                            // Other rows take the unit cost from their category record.
                            category = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604327424), AgendaQueries.Conditions.Create(categoryFilter), null, null, 0, -1);

                            if (category != null)
                            {
                                // With a category filter, a category record for another activity
                                // is skipped.
                                if (activityFilter != 0 && category.GetColByName(StringTable.bct(1604327931)).AsInt != activityFilter)
                                {
                                    continue;
                                }

                                unitCost = category.GetColByName(StringTable.bct(1604327914)).AsDecimal;
                                costFound = true;
                            }
                        }

                        // The quantity is rounded to 4 places when summed, while the cost below
                        // uses the unrounded quantity.
                        totalQuantity += Math.Round(rows.GetColByName(StringTable.bct(1604396609)).AsDecimal, 4, MidpointRounding.AwayFromZero);

                        if (costFound)
                        {
                            // Rows 3 at 10 and 1 at 14 give a cost of 44 over a quantity of 4, so
                            // the average is 11.
                            totalCost += unitCost * rows.GetColByName(StringTable.bct(1604396609)).AsDecimal;
                        }
                        else
                        {
                            // A row without a cost is logged with document id, year, row number
                            // and category, and its quantity still counts toward the total.
                            object[] args = new object[4];
                            args[0] = rows.GetColByName(StringTable.bct(1604446560)).AsInt;
                            args[1] = year.Year;
                            args[2] = rows.GetColByName(StringTable.bct(1604327721)).AsInt;
                            args[3] = rows.GetColByName(StringTable.bct(1604327443)).AsInt;

                            AddLogLine(string.Format(StringTable.bct(1604327832), args));
                        }
                    }
                }
            } while (rows.Next());
        }

        // No matching row logs the item and returns 0.
        if (!found)
        {
            AddLogLine(string.Format(StringTable.bct(1604327718), item.GetColByName(StringTable.bct(1604446560)).AsInt, year.Year, item.GetColByName(StringTable.bct(1604447804)).AsInt));
        }
        else if (totalQuantity != new decimal(0))
        {
            // The average is not rounded here; CreateItemRow rounds the unit cost to 2 places.
            result = totalCost / totalQuantity;
        }

        // The category quantity is returned only when a filter was given, since CreateItemRow only
        // caps quantity under a filter.
        if (activityFilter != 0)
        {
            categoryQuantity = totalQuantity;
        }

        return result;
    }

    /// <summary>
    /// Sums component sale prices, without and with VAT, times component quantity over the
    /// template's component rows. Rows of either composite cost kind are left out, so nested
    /// composites add nothing.
    /// </summary>
    private void GetTemplatePrices(MonS3APIDataSelectResult template, MonS3APIYear year, out decimal salePrice, out decimal salePriceVat, bool pricesIncludeVat)
    {
        salePrice = new decimal(0);
        salePriceVat = new decimal(0);

        string[] filter = new string[4];
        filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
        filter[1] = string.Format(StringTable.bct(1604328001), template.GetColByName(StringTable.bct(1604327497)).AsString);
        filter[2] = string.Format(StringTable.bct(1604447562), template.GetColByName(StringTable.bct(1604446560)).AsInt);
        filter[3] = string.Format(StringTable.bct(1604328040), template.GetColByName(StringTable.bct(1604327966)).AsInt);
        MonS3APIDataSelectResult rows = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447668), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        if (rows != null)
        {
            do
            {
                if (rows.GetColByName(StringTable.bct(1604327950)).AsInt != 0 && !(rows.GetColByName(StringTable.bct(1604444971)).AsString == StringTable.bct(1604445435)) && !(rows.GetColByName(StringTable.bct(1604444971)).AsString == StringTable.bct(1604445419)))
                {
                    // Each component price is converted like an item price and multiplied by its
                    // component quantity: two components at 5 and 7 with quantities 2 and 1 give
                    // 17.
                    salePrice = salePrice + ValueMath.ConvertPrice(rows.GetColByName(StringTable.bct(1604445107)).AsDecimal, (RoundMode)rows.GetColByName(StringTable.bct(1604446287)).AsInt, rows.GetColByName(StringTable.bct(1604446933)).AsDecimal, RoundMode.WithoutVat, pricesIncludeVat) * rows.GetColByName(StringTable.bct(1604327985)).AsDecimal;
                    salePriceVat = salePriceVat + ValueMath.ConvertPrice(rows.GetColByName(StringTable.bct(1604445107)).AsDecimal, (RoundMode)rows.GetColByName(StringTable.bct(1604446287)).AsInt, rows.GetColByName(StringTable.bct(1604446933)).AsDecimal, RoundMode.WithVat, pricesIncludeVat) * rows.GetColByName(StringTable.bct(1604327985)).AsDecimal;
                }
            } while (rows.Next());
        }
    }

    /// <summary>
    /// Same sum as GetTemplatePrices over slip items, using the slip price-type and VAT columns.
    /// </summary>
    private void GetComponentPrices(MonS3APIDataSelectResult item, MonS3APIYear year, out decimal salePrice, out decimal salePriceVat, bool pricesIncludeVat)
    {
        salePrice = new decimal(0);
        salePriceVat = new decimal(0);

        string[] filter = new string[3];
        filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
        filter[1] = string.Format(StringTable.bct(1604421383), item.GetColByName(StringTable.bct(1604388829)).AsInt);
        filter[2] = string.Format(StringTable.bct(1604328040), item.GetColByName(StringTable.bct(1604327966)).AsInt);
        MonS3APIDataSelectResult rows = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604444789), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        if (rows != null)
        {
            do
            {
                if (rows.GetColByName(StringTable.bct(1604327950)).AsInt != 0 && !(rows.GetColByName(StringTable.bct(1604444971)).AsString == StringTable.bct(1604445435)) && !(rows.GetColByName(StringTable.bct(1604444971)).AsString == StringTable.bct(1604445419)))
                {
                    salePrice = salePrice + ValueMath.ConvertPrice(rows.GetColByName(StringTable.bct(1604445107)).AsDecimal, (RoundMode)rows.GetColByName(StringTable.bct(1604446859)).AsInt, rows.GetColByName(StringTable.bct(1604396644)).AsDecimal, RoundMode.WithoutVat, pricesIncludeVat) * rows.GetColByName(StringTable.bct(1604327985)).AsDecimal;
                    salePriceVat = salePriceVat + ValueMath.ConvertPrice(rows.GetColByName(StringTable.bct(1604445107)).AsDecimal, (RoundMode)rows.GetColByName(StringTable.bct(1604446859)).AsInt, rows.GetColByName(StringTable.bct(1604396644)).AsDecimal, RoundMode.WithVat, pricesIncludeVat) * rows.GetColByName(StringTable.bct(1604327985)).AsDecimal;
                }
            } while (rows.Next());
        }
    }

    /// <summary>
    /// Sums component costs times component quantity over a template's components. Stock components
    /// follow the stock cost method, other components use GetActivityCost, and usedDefault is set
    /// when any component used a fallback.
    /// </summary>
    private decimal GetTemplateCost(MonS3APIDataSelectResult template, MonS3APIYear year, out bool usedDefault)
    {
        decimal result = new decimal(0);

        usedDefault = false;

        string[] filter = new string[4];
        filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
        filter[1] = string.Format(StringTable.bct(1604328001), template.GetColByName(StringTable.bct(1604327497)).AsString);
        filter[2] = string.Format(StringTable.bct(1604447562), template.GetColByName(StringTable.bct(1604446560)).AsInt);
        filter[3] = string.Format(StringTable.bct(1604328040), template.GetColByName(StringTable.bct(1604327966)).AsInt);
        MonS3APIDataSelectResult rows = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447668), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        if (rows != null)
        {
            do
            {
                if (rows.GetColByName(StringTable.bct(1604327950)).AsInt != 0 && !(rows.GetColByName(StringTable.bct(1604444971)).AsString == StringTable.bct(1604445435)) && !(rows.GetColByName(StringTable.bct(1604444971)).AsString == StringTable.bct(1604445419)))
                {
                    // Stock components use the stock cost method, the same rule CreateItemRow
                    // applies to a single stock item.
                    if (rows.GetColByName(StringTable.bct(1604444971)).AsString == StringTable.bct(1604445427))
                    {
                        if (Options().GetStockCostMethod() == OutputFormat.DocumentPrice)
                        {
                            result += GetTemplateItemPrice(year, rows) * rows.GetColByName(StringTable.bct(1604327985)).AsDecimal;
                        }
                        else
                        {
                            FilterKind stockCostKind = FilterKind.None;
                            switch (Options().GetStockCostMethod())
                            {
                                case OutputFormat.Standard:
                                    stockCostKind = FilterKind.None;
                                    break;
                                case OutputFormat.PurchasePrice:
                                    stockCostKind = FilterKind.PurchasePrice;
                                    break;
                                case OutputFormat.CategoryPrice:
                                    stockCostKind = FilterKind.CategoryPrice;
                                    break;
                            }
                            result += GetStockCost(rows.GetColByName(StringTable.bct(1604445402)).AsInt, rows.GetColByName(StringTable.bct(1604445384)).AsInt, stockCostKind) * rows.GetColByName(StringTable.bct(1604327985)).AsDecimal;
                        }
                    }
                    else
                    {
                        // Other components take the average activity cost without a category
                        // filter.
                        bool rowUsedDefault = false;
                        result += GetActivityCost(rows, year, out rowUsedDefault) * rows.GetColByName(StringTable.bct(1604327985)).AsDecimal;
                        if (rowUsedDefault)
                        {
                            usedDefault = true;
                        }
                    }
                }
            } while (rows.Next());
        }
        return result;
    }

    /// <summary>
    /// Sums component costs of a slip item. With the DocumentCost source it returns the slip's
    /// stored cost without reading any component.
    /// </summary>
    private decimal GetComponentCost(MonS3APIDataSelectResult item, MonS3APIYear year)
    {
        decimal result = new decimal(0);

        FilterKind costKind = FilterKind.None;
        FilterKind stockCostKind;

        switch (Options().GetInternalItemCostSource())
        {
            // The stored cost on the slip item is used as is.
            case ExportChannel.DocumentCost:
                result = item.GetColByName(StringTable.bct(1604444988)).AsDecimal;
                return result;
            case ExportChannel.AverageOrLast:
                costKind = FilterKind.AverageOrLast;
                break;
            case ExportChannel.AverageOrPurchase:
                costKind = FilterKind.AverageOrPurchase;
                break;
            case ExportChannel.PurchasePrice:
                costKind = FilterKind.PurchasePrice;
                break;
        }

        string[] filter = new string[3];
        filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
        filter[1] = string.Format(StringTable.bct(1604421383), item.GetColByName(StringTable.bct(1604388829)).AsInt);
        filter[2] = string.Format(StringTable.bct(1604328040), item.GetColByName(StringTable.bct(1604327966)).AsInt);
        MonS3APIDataSelectResult rows = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604444789), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        if (rows != null)
        {
            do
            {
                if (rows.GetColByName(StringTable.bct(1604327950)).AsInt != 0 && !(rows.GetColByName(StringTable.bct(1604444971)).AsString == StringTable.bct(1604445435)) && !(rows.GetColByName(StringTable.bct(1604444971)).AsString == StringTable.bct(1604445419)))
                {
                    if (rows.GetColByName(StringTable.bct(1604444971)).AsString == StringTable.bct(1604445427))
                    {
                        if (Options().GetStockCostMethod() == OutputFormat.DocumentPrice)
                        {
                            // With DocumentPrice, stock components use their own stored cost.
                            result += rows.GetColByName(StringTable.bct(1604444988)).AsDecimal * rows.GetColByName(StringTable.bct(1604327985)).AsDecimal;
                        }
                        else
                        {
                            stockCostKind = FilterKind.None;
                            switch (Options().GetStockCostMethod())
                            {
                                case OutputFormat.Standard:
                                    stockCostKind = FilterKind.None;
                                    break;
                                case OutputFormat.PurchasePrice:
                                    stockCostKind = FilterKind.PurchasePrice;
                                    break;
                                case OutputFormat.CategoryPrice:
                                    stockCostKind = FilterKind.CategoryPrice;
                                    break;
                            }
                            result += GetStockCost(rows.GetColByName(StringTable.bct(1604388856)).AsInt, rows.GetColByName(StringTable.bct(1604444770)).AsInt, stockCostKind) * rows.GetColByName(StringTable.bct(1604327985)).AsDecimal;
                        }
                    }
                    else
                    {
                        // Other components use the internal cost source chosen above.
                        result += GetStockCost(rows.GetColByName(StringTable.bct(1604388856)).AsInt, rows.GetColByName(StringTable.bct(1604444770)).AsInt, costKind) * rows.GetColByName(StringTable.bct(1604327985)).AsDecimal;
                    }
                }
            } while (rows.Next());
        }

        return result;
    }

    /// <summary>
    /// Returns the price from the first row matching the template's references, or 0 when there is
    /// none.
    /// </summary>
    private decimal GetTemplateItemPrice(MonS3APIYear year, MonS3APIDataSelectResult template)
    {
        decimal result = new decimal(0);

        string[] filter = new string[4];
        filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
        filter[1] = string.Format(StringTable.bct(1604327589), template.GetColByName(StringTable.bct(1604327497)).AsString);
        filter[2] = string.Format(StringTable.bct(1604447562), template.GetColByName(StringTable.bct(1604446560)).AsInt);
        filter[3] = string.Format(StringTable.bct(1604327544), template.GetColByName(StringTable.bct(1604447804)).AsInt);
        MonS3APIDataSelectResult rows = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604327604), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        if (rows != null)
        {
            result = rows.GetColByName(StringTable.bct(1604445107)).AsDecimal;
        }

        return result;
    }

    /// <summary>
    /// Looks up the stock item for an activity and centre and returns its cost by the requested
    /// kind. None returns 0 without a query, and a missing stock item is logged and also returns 0.
    /// </summary>
    private decimal GetStockCost(int activityId, int centerId, FilterKind costKind)
    {
        decimal result = new decimal(0);

        // None is how the Standard method reaches this point, and it always costs 0.
        if (costKind == FilterKind.None)
        {
            return result;
        }

        string[] filter = new string[2];
        filter[0] = string.Format(StringTable.bct(1604448276), activityId);
        filter[1] = string.Format(StringTable.bct(1604421383), centerId);
        MonS3APIDataSelectResult stockItem = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604445229), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        if (stockItem == null)
        {
            AddLogLine(string.Format(StringTable.bct(1604327982), centerId, activityId));
            return result;
        }

        switch (costKind)
        {
            case FilterKind.PurchasePrice:
                result = stockItem.GetColByName(StringTable.bct(1604328361)).AsDecimal;
                break;
            case FilterKind.LastPrice:
                result = GetLastCategoryCost(stockItem);
                break;
            case FilterKind.AveragePrice:
                result = GetAverageCategoryCost(stockItem);
                break;
            // Stock at 0 or below cannot give an average, so the last category cost is used
            // instead.
            case FilterKind.AverageOrLast:
                if (stockItem.GetColByName(StringTable.bct(1604448916)).AsDecimal <= new decimal(0))
                {
                    result = GetLastCategoryCost(stockItem);
                }
                else
                {
                    result = GetAverageCategoryCost(stockItem);
                }
                break;
            // With no stock, the purchase price column replaces the average.
            case FilterKind.AverageOrPurchase:
                if (stockItem.GetColByName(StringTable.bct(1604448916)).AsDecimal <= new decimal(0))
                {
                    result = stockItem.GetColByName(StringTable.bct(1604328361)).AsDecimal;
                }
                else
                {
                    result = GetAverageCategoryCost(stockItem);
                }
                break;
            // CategoryPrice reads the price column on the stock item itself.
            case FilterKind.CategoryPrice:
                result = stockItem.GetColByName(StringTable.bct(1604327914)).AsDecimal;
                break;
        }

        return result;
    }

    /// <summary>
    /// Returns the value of the selected categories divided by the stock item's quantity.
    /// Categories 2 at 10 and 3 at 20 total 80, and a stock quantity of 5 gives 16; a stock
    /// quantity of 0 gives 0.
    /// </summary>
    private decimal GetAverageCategoryCost(MonS3APIDataSelectResult stockItem)
    {
        decimal result = new decimal(0);
        decimal total = new decimal(0);

        string[] filter = new string[3];
        filter[0] = string.Format(StringTable.bct(1604327473), stockItem.GetColByName(StringTable.bct(1604388856)).AsInt);
        filter[1] = string.Format(StringTable.bct(1604327461), stockItem.GetColByName(StringTable.bct(1604388829)).AsInt);
        filter[2] = StringTable.bct(1604328358);
        MonS3APIDataSelectResult categories = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604327424), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        if (categories != null)
        {
            do
            {
                // Category quantity times category price is summed over the rows selected with the
                // extra fixed condition.
                total += categories.GetColByName(StringTable.bct(1604448916)).AsDecimal * categories.GetColByName(StringTable.bct(1604327914)).AsDecimal;
            } while (categories.Next());
        }

        // The divisor is the stock item's own quantity, not the sum of the category quantities.
        if (stockItem.GetColByName(StringTable.bct(1604448916)).AsDecimal != new decimal(0))
        {
            result = total / stockItem.GetColByName(StringTable.bct(1604448916)).AsDecimal;
        }

        return result;
    }

    /// <summary>
    /// Returns the price of the category with the highest value in the sort column, or 0 when the
    /// stock item has no categories.
    /// </summary>
    private decimal GetLastCategoryCost(MonS3APIDataSelectResult stockItem)
    {
        decimal result = new decimal(0);

        MonS3APIDataSortList sort = new MonS3APIDataSortList();
        sort.AddSort(StringTable.bct(1604327443), MonS3APIDataSortType.Desc);

        string[] filter = new string[2];
        filter[0] = string.Format(StringTable.bct(1604327473), stockItem.GetColByName(StringTable.bct(1604388856)).AsInt);
        filter[1] = string.Format(StringTable.bct(1604327461), stockItem.GetColByName(StringTable.bct(1604388829)).AsInt);
        // One row sorted in descending order gives the highest category only.
        MonS3APIDataSelectResult categories = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604327424), AgendaQueries.Conditions.Create(filter), null, sort, 0, 1);

        if (categories != null)
        {
            result = categories.GetColByName(StringTable.bct(1604327914)).AsDecimal;
        }

        return result;
    }

    /// <summary>
    /// vrati cenu snizenou o procento slevy
    /// </summary>
    private decimal ApplyDiscount(decimal value, decimal percent)
    {
        // Price 200 with 15 percent: the discount is 30 and the result 170.00. A negative price
        // stays negative: -200 gives -170.00.
        decimal result = value;

        decimal discount = value * percent / new decimal(100);

        result = Math.Round(value - discount, 2, MidpointRounding.AwayFromZero);

        return result;
    }

    /// <summary>
    /// Returns percent percent of value without rounding: 250 with 20 gives 50.
    /// </summary>
    private decimal PercentOf(decimal value, decimal percent)
    {
        decimal baseValue = value;

        decimal result = baseValue * (percent / new decimal(100));

        return result;
    }

    /// <summary>
    /// Builds a detached document row from the current source row using the section's ColumnNames
    /// mapping: dates, payment state, customer data, currency, discount and header totals. Cost,
    /// margin and item flags start at zero or false.
    /// </summary>
    private DataRow CreateDocumentRow(MonS3APIDataSelectResult source, SectionKind section, MonS3APIYear year)
    {
        DataRow row = DataTables().Tables[StringTable.bct(1604449274)].NewRow();

        row[StringTable.bct(1604394223)] = Guid.NewGuid();

        row[StringTable.bct(1604398955)] = source.GetColByName(ColumnNames().DocumentId).AsInt;
        row[StringTable.bct(1604388651)] = year.Year;

        row[StringTable.bct(1604395227)] = source.GetColByName(ColumnNames().DocumentNumber).AsString;
        // An empty Flag mapping gives false without reading a column.
        row[StringTable.bct(1604396362)] = (!string.IsNullOrEmpty(ColumnNames().Flag) && source.GetColByName(ColumnNames().Flag).AsBool);
        row[StringTable.bct(1604402192)] = source.GetColByName(ColumnNames().Description).AsString;
        row[StringTable.bct(1604395165)] = (string.IsNullOrEmpty(ColumnNames().OptionalText) ? string.Empty : source.GetColByName(ColumnNames().OptionalText).AsString);
        row[StringTable.bct(1604395169)] = source.GetColByName(ColumnNames().IssueDate).AsDate;
        row[StringTable.bct(1604395130)] = source.GetColByName(ColumnNames().AccountingDate).AsDate;
        row[StringTable.bct(1604395064)] = source.GetColByName(ColumnNames().TaxDate).AsDate;

        MonS3APIDataSelectResult customer;
        CalcKind calcKind;
        int overdueDays;
        decimal exchangeRate;
        string customerNote;
        string[] filter;

        switch (section)
        {
            case SectionKind.Invoices:
            case SectionKind.Orders:
                // The default DateTime(1, 1, 1) is read as unpaid, and the paid date column is
                // then left as DBNull.
                if (source.GetColByName(ColumnNames().PaidDate).AsDate != new DateTime(1, 1, 1))
                {
                    row[StringTable.bct(1604395460)] = source.GetColByName(ColumnNames().PaidDate).AsDate;
                }
                row[StringTable.bct(1604396426)] = (source.GetColByName(ColumnNames().PaidDate).AsDate != new DateTime(1, 1, 1));

                row[StringTable.bct(1604395423)] = source.GetColByName(ColumnNames().DueDate).AsDate;
                overdueDays = 0;
                if (!(bool)row[StringTable.bct(1604396426)])
                {
                    DateTime today = DateTime.Today.Date;
                    DateTime dueDate = source.GetColByName(ColumnNames().DueDate).AsDate.Date;

                    // For an unpaid document, overdue days are today minus the due date: due 10
                    // days ago gives 10. A future due date gives a negative number, which is
                    // clamped to 0.
                    overdueDays = (int)(today.ToOADate() - dueDate.ToOADate());
                    if (overdueDays < 0)
                    {
                        overdueDays = 0;
                    }
                }
                row[StringTable.bct(1604395434)] = overdueDays;
                break;
            case SectionKind.DeliveryNotes:
                // A delivery note counts as paid when a text column is non-empty.
                row[StringTable.bct(1604396426)] = (!string.IsNullOrEmpty(source.GetColByName(StringTable.bct(1604328268)).AsString));
                row[StringTable.bct(1604395434)] = 0;
                break;
            case SectionKind.CashSales:
                // Cash sales are paid at once, so paid and due dates both equal the issue date.
                row[StringTable.bct(1604395460)] = source.GetColByName(ColumnNames().IssueDate).AsDate;
                row[StringTable.bct(1604396426)] = true;
                row[StringTable.bct(1604395423)] = source.GetColByName(ColumnNames().IssueDate).AsDate;
                row[StringTable.bct(1604395434)] = 0;
                break;
            case SectionKind.IssueSlips:
            case SectionKind.TransferSlips:
            case SectionKind.ReceiptSlips:
                // Slips use a date column set to a non-default value as their paid flag.
                row[StringTable.bct(1604396426)] = source.GetColByName(StringTable.bct(1604328319)).AsDate != new DateTime(1, 1, 1);
                row[StringTable.bct(1604395434)] = 0;
                break;
        }

        customer = null;
        // Customer id 0 means no customer; the record stays null and the customer-based fields
        // stay empty.
        if (source.GetColByName(ColumnNames().CustomerId).AsInt != 0)
        {
            filter = new string[1];
            filter[0] = string.Format(StringTable.bct(1604421383), source.GetColByName(ColumnNames().CustomerId).AsInt);
            customer = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604421398), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
        }

        row[StringTable.bct(1604396014)] = source.GetColByName(StringTable.bct(1604396014)).AsString;
        row[StringTable.bct(1604395961)] = source.GetColByName(StringTable.bct(1604395961)).AsString;
        row[StringTable.bct(1604395941)] = source.GetColByName(StringTable.bct(1604395941)).AsString;

        row[StringTable.bct(1604395846)] = source.GetColByName(ColumnNames().CustomerId).AsInt;
        row[StringTable.bct(1604395799)] = source.GetColByName(ColumnNames().CustomerName).AsString;
        row[StringTable.bct(1604395816)] = source.GetColByName(ColumnNames().bby).AsString;
        row[StringTable.bct(1604395812)] = source.GetColByName(ColumnNames().bbz).AsString;
        row[StringTable.bct(1604396237)] = source.GetColByName(ColumnNames().bca).AsString;
        row[StringTable.bct(1604396277)] = source.GetColByName(ColumnNames().bcb).AsString;

        // With a note column mapped, the document's note is used; otherwise the customer record's
        // note is read.
        if (!string.IsNullOrEmpty(ColumnNames().Note))
        {
            row[StringTable.bct(1604396187)] = source.GetColByName(ColumnNames().Note).AsString;
        }
        else
        {
            customerNote = string.Empty;
            if (customer != null)
            {
                customerNote = customer.GetColByName(StringTable.bct(1604396187)).AsString;
            }
            row[StringTable.bct(1604396187)] = customerNote;
        }
        // Address keys come only from the customer record; AddToSummary splits them for AdrKlice.
        row[StringTable.bct(1604441290)] = string.Empty;
        if (customer != null)
        {
            row[StringTable.bct(1604441290)] = customer.GetColByName(StringTable.bct(1604441290)).AsString;
        }
        row[StringTable.bct(1604396160)] = source.GetColByName(StringTable.bct(1604396160)).AsString;

        // The section number and label are stored so that rows from different sections can be told
        // apart.
        row[StringTable.bct(1604328300)] = (int)section;

        row[StringTable.bct(1604396209)] = GetSectionLabel(section);
        row[StringTable.bct(1604388454)] = source.GetColByName(StringTable.bct(1604388454)).AsString;
        // A negative rate marks an inverted rate: its absolute value is stored and the inverted
        // flag is set, which CreateItemRow uses to divide instead of multiply.
        exchangeRate = source.GetColByName(StringTable.bct(1604388355)).AsDecimal;
        if (exchangeRate < new decimal(0))
        {
            row[StringTable.bct(1604395323)] = exchangeRate * new decimal(-1);
            row[StringTable.bct(1604445100)] = true;
        }
        else
        {
            row[StringTable.bct(1604395323)] = exchangeRate;
            row[StringTable.bct(1604445100)] = false;
        }
        row[StringTable.bct(1604444997)] = source.GetColByName(StringTable.bct(1604388371)).AsInt;
        // A rate or amount of 0 is replaced by 1, so CreateItemRow never divides by zero.
        if ((decimal)row[StringTable.bct(1604395323)] == new decimal(0))
        {
            row[StringTable.bct(1604395323)] = 1;
        }
        if ((int)row[StringTable.bct(1604444997)] == 0)
        {
            row[StringTable.bct(1604444997)] = 1;
        }
        row[StringTable.bct(1604445037)] = source.GetColByName(StringTable.bct(1604328210)).AsDecimal;
        // A value of 1 in that column means the prices include VAT, which ValueMath.ConvertPrice
        // receives.
        row[StringTable.bct(1604444954)] = (source.GetColByName(StringTable.bct(1604328206)).AsInt == 1);

        // The calculation kind tells amountCalculator how to read header totals for the section.
        calcKind = CalcKind.Invoice;
        switch (section)
        {
            case SectionKind.Orders:
                calcKind = CalcKind.Order;
                break;
            case SectionKind.IssueSlips:
            case SectionKind.TransferSlips:
            case SectionKind.ReceiptSlips:
                calcKind = CalcKind.InternalDocument;
                break;
            case SectionKind.DeliveryNotes:
            case SectionKind.CashSales:
                calcKind = CalcKind.StockDocument;
                break;
            case SectionKind.Invoices:
                calcKind = CalcKind.Invoice;
                break;
        }
        // Read must come before the totals are taken, because the calculator is shared by all
        // documents.
        amountCalculator.Read(source, calcKind);

        row[StringTable.bct(1604395737)] = amountCalculator.TotalWithoutVat();
        row[StringTable.bct(1604395763)] = amountCalculator.TotalWithVat();

        // Flagged orders get negated header totals, which matches the negated item prices in
        // CreateItemRow.
        if (section == SectionKind.Orders && (bool)row[StringTable.bct(1604396362)])
        {
            row[StringTable.bct(1604395737)] = (decimal)row[StringTable.bct(1604395737)] * new decimal(-1);
            row[StringTable.bct(1604395763)] = (decimal)row[StringTable.bct(1604395763)] * new decimal(-1);
        }

        // The surcharge stays 0 unless the second toggle flag is on and the customer record was
        // found.
        row[StringTable.bct(1604445168)] = 0;
        if (Context().ToggleFlags.GetSecondFlag() && (int)row[StringTable.bct(1604395846)] != 0 && customer != null)
        {
            row[StringTable.bct(1604445168)] = ParseSurcharge(customer.GetColByName(StringTable.bct(1604441290)).AsString);
        }

        // Cost, margin and flags start at defaults; the item processors fill in the real values.
        row[StringTable.bct(1604395659)] = 0;
        row[StringTable.bct(1604395596)] = 0;
        row[StringTable.bct(1604395630)] = 0;
        row[StringTable.bct(1604395578)] = 0;
        row[StringTable.bct(1604396118)] = false;
        row[StringTable.bct(1604396060)] = false;
        row[StringTable.bct(1604396067)] = false;

        return row;
    }

    /// <summary>
    /// Extracts a decimal from the customer's address-key text: it finds a marker, takes the text
    /// between it and a terminator, and parses it. Any missing part or failed parse returns 0.
    /// </summary>
    private decimal ParseSurcharge(string keys)
    {
        decimal result = new decimal(0);

        if (string.IsNullOrEmpty(keys))
        {
            return result;
        }

        // The keys are first wrapped by a format string, so the marker search also covers the
        // start and end of the list.
        string text = string.Format(StringTable.bct(1604328255), keys);

        int index = text.IndexOf(StringTable.bct(1604328235));
        if (index < 0)
        {
            return result;
        }

        // Reading starts four characters after the marker's position.
        string value = text.Substring(index + 4);
        index = value.IndexOf(StringTable.bct(1604397687));
        if (index < 0)
        {
            return result;
        }

        value = value.Substring(0, index);

        decimal parsed;
        // decimal.TryParse uses the current culture, so the decimal separator follows the user's
        // settings.
        if (decimal.TryParse(value, out parsed))
        {
            result = parsed;
        }

        return result;
    }

    /// <summary>
    /// Gathers order ids for a year from two sources: matching template rows, and link rows whose
    /// linked template exists. A cancel request returns the ids collected so far.
    /// </summary>
    private Dictionary<int, int> CollectLinkedDocuments(MonS3APIYear year)
    {
        string[] filter;
        Dictionary<int, int> ids = new Dictionary<int, int>();

        // Progress is reported before the two queries, which can take a while on large years.
        Worker().ReportProgress(0, StringTable.bct(1604328228));
        if (Context().CancelRequested)
        {
            return ids;
        }

        filter = new string[3];
        filter[0] = string.Format(StringTable.bct(1604433923), year.Year);
        filter[1] = StringTable.bct(1604444308);
        filter[2] = StringTable.bct(1604328696);
        MonS3APIDataSelectResult templates = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447668), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        if (templates != null)
        {
            do
            {
                if (Context().CancelRequested)
                {
                    return ids;
                }
                // An id seen twice is added once.
                if (!ids.ContainsKey(templates.GetColByName(StringTable.bct(1604446560)).AsInt))
                {
                    ids.Add(templates.GetColByName(StringTable.bct(1604446560)).AsInt, 0);
                }
            } while (templates.Next());
        }

        // The second query reads link rows of this year with three fixed conditions.
        filter = new string[4];
        filter[0] = StringTable.bct(1604445306);
        filter[1] = StringTable.bct(1604328684);
        filter[2] = string.Format(StringTable.bct(1604447909), year.Ext);
        filter[3] = StringTable.bct(1604444196);
        MonS3APIDataSelectResult links = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447924), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);

        if (links != null)
        {
            do
            {
                if (Context().CancelRequested)
                {
                    return ids;
                }
                // An id already collected skips the year and template lookups.
                if (!ids.ContainsKey(links.GetColByName(StringTable.bct(1604328595)).AsInt))
                {
                    MonS3APIYear linkedYear = AgendaQueries.GetYear(Context().Money.APIDataAgenda, links.GetColByName(StringTable.bct(1604448221)).AsString);
                    if (linkedYear != null)
                    {
                        string[] templateFilter = new string[5];
                        templateFilter[0] = string.Format(StringTable.bct(1604433923), linkedYear.Year);
                        templateFilter[1] = StringTable.bct(1604448203);
                        templateFilter[2] = string.Format(StringTable.bct(1604447562), links.GetColByName(StringTable.bct(1604448240)).AsInt);
                        templateFilter[3] = string.Format(StringTable.bct(1604447601), links.GetColByName(StringTable.bct(1604448236)).AsInt);
                        templateFilter[4] = StringTable.bct(1604328696);
                        // The link counts only when the linked template row exists with the extra
                        // fixed condition.
                        if (AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604447668), AgendaQueries.Conditions.Create(templateFilter), null, null, 0, -1) != null)
                        {
                            ids.Add(links.GetColByName(StringTable.bct(1604328595)).AsInt, 0);
                        }
                    }
                }
            } while (links.Next());
        }
        return ids;
    }

    /// <summary>
    /// Checks one document against the document-level options, returning false at the first failing
    /// check. Checks for disabled options are skipped.
    /// </summary>
    private bool MatchesDocumentFilter(MonS3APIDataSelectResult source, SectionKind section)
    {
        bool result = false;

        bool matches = false;

        // Salesman text is matched with the options' pattern, partial-match and negation settings.
        if (Options().GetFilterBySalesman())
        {
            if (!Options().MatchesText(source.GetColByName(StringTable.bct(1604396160)).AsString, Options().GetSalesmanPattern(), Options().GetSalesmanPartialMatch(), Options().GetSalesmanFilterNegated()))
            {
                return result;
            }
        }

        if (Options().GetFilterByOwner())
        {
            if (!Options().MatchesOwner(source.GetColByName(ColumnNames().Owner).AsString))
            {
                return result;
            }
        }

        if (Options().GetFilterByNumberRange())
        {
            if (!Options().MatchesRange(source.GetColByName(ColumnNames().DocumentNumber).AsString))
            {
                return result;
            }
        }

        // A non-zero customer id in the options compares ids; otherwise the customer name is
        // matched as text.
        if (Options().GetFilterByCustomer())
        {
            if (Options().GetCustomerId() != 0)
            {
                matches = Options().GetCustomerId() == source.GetColByName(ColumnNames().CustomerId).AsInt;
                // Negation inverts the id comparison, so the filter can exclude one customer.
                if (Options().GetCustomerFilterNegated())
                {
                    matches = !matches;
                }
                if (!matches)
                {
                    return result;
                }
            }
            else
            {
                if (!Options().MatchesText(source.GetColByName(ColumnNames().CustomerName).AsString, Options().GetCustomerNamePattern(), Options().GetCustomerNamePartialMatch(), Options().GetCustomerFilterNegated()))
                {
                    return result;
                }
            }
        }

        // The note filter always uses full matching, passing false for partial match.
        if (Options().GetFilterByNote())
        {
            if (!string.IsNullOrEmpty(ColumnNames().Note))
            {
                if (!Options().MatchesText(source.GetColByName(ColumnNames().Note).AsString, Options().GetNotePattern(), false, Options().GetNoteFilterNegated()))
                {
                    return result;
                }
            }
            else
            {
                // With no note column mapped, the note comes from the customer record, which is
                // read again for this check.
                int customerId = source.GetColByName(ColumnNames().CustomerId).AsInt;
                string customerNote = string.Empty;
                if (customerId != 0)
                {
                    string[] filter = new string[1];
                    filter[0] = string.Format(StringTable.bct(1604421383), customerId);
                    MonS3APIDataSelectResult customer = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604421398), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                    if (customer != null)
                    {
                        customerNote = customer.GetColByName(StringTable.bct(1604396187)).AsString;
                    }
                }

                if (!Options().MatchesText(customerNote, Options().GetNotePattern(), false, Options().GetNoteFilterNegated()))
                {
                    return result;
                }
            }
        }

        // Address keys always come from the customer record; a document without a customer is
        // checked with an empty key list.
        if (Options().GetFilterByAddressKey())
        {
            int customerId = source.GetColByName(ColumnNames().CustomerId).AsInt;
            string customerKeys = string.Empty;

            if (customerId != 0)
            {
                string[] filter = new string[1];
                filter[0] = string.Format(StringTable.bct(1604421383), customerId);
                MonS3APIDataSelectResult customer = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604421398), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                if (customer != null)
                {
                    customerKeys = customer.GetColByName(StringTable.bct(1604441290)).AsString;
                }
            }

            if (!Options().MatchesAddressKey(customerKeys))
            {
                return result;
            }
        }

        // The paid-date range applies only to invoices, cash sales and orders; other sections pass
        // this check.
        if (Options().GetFilterByPaidDate())
        {
            switch (section)
            {
                case SectionKind.Invoices:
                case SectionKind.CashSales:
                case SectionKind.Orders:
                    DateTime documentDate;
                    // Cash sales use the issue date, since they count as paid when issued. An
                    // unpaid invoice carries DateTime(1, 1, 1), which falls outside any real
                    // range.
                    documentDate = section == SectionKind.CashSales ? source.GetColByName(ColumnNames().IssueDate).AsDate : source.GetColByName(ColumnNames().PaidDate).AsDate;
                    if (!(documentDate >= Options().GetPaidDateFrom().Date && documentDate <= Options().GetPaidDateTo().Date))
                    {
                        return result;
                    }
                    break;
            }
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Checks one item against the item-level options, returning false at the first failing check.
    /// Template is the linked template, the item itself for stock documents, or null for slips.
    /// </summary>
    private bool MatchesItemFilter(DataRow document, MonS3APIDataSelectResult item, MonS3APIDataSelectResult template, SectionKind section)
    {
        bool result = false;
        string value = String.Empty;

        // Activity, centre and job fall back to the document's values when the item leaves them
        // empty.
        if (Options().GetFilterByActivity())
        {
            value = item.GetColByName(StringTable.bct(1604395941)).AsString;
            if (string.IsNullOrEmpty(value))
            {
                value = document[StringTable.bct(1604395941)].ToString();
            }
            if (!Options().MatchesActivity(value))
            {
                return result;
            }
        }

        if (Options().GetFilterByCentre())
        {
            value = item.GetColByName(StringTable.bct(1604396014)).AsString;
            if (string.IsNullOrEmpty(value))
            {
                value = document[StringTable.bct(1604396014)].ToString();
            }
            if (!Options().MatchesCentre(value))
            {
                return result;
            }
        }

        if (Options().GetFilterByJob())
        {
            value = item.GetColByName(StringTable.bct(1604395961)).AsString;
            if (string.IsNullOrEmpty(value))
            {
                value = document[StringTable.bct(1604395961)].ToString();
            }
            if (!Options().MatchesJob(value))
            {
                return result;
            }
        }

        if (Options().GetFilterByItemText())
        {
            if (!Options().MatchesText(item.GetColByName(ColumnNames().ItemText).AsString, Options().GetItemTextPattern(), Options().GetItemTextPartialMatch(), Options().GetItemTextFilterNegated()))
            {
                return result;
            }
        }

        // Each of these four checks passes one mapped item column to MatchesText, with a list and
        // two flags from the options.
        if (Options().GetShowDrafts())
        {
            if (!Options().MatchesText(item.GetColByName(ColumnNames().bcd).AsString, Options().GetDraftList(), Options().GetShowRecurring(), Options().GetShowScheduled()))
            {
                return result;
            }
        }

        if (Options().GetShowPinned())
        {
            if (!Options().MatchesText(item.GetColByName(ColumnNames().bcg).AsString, Options().GetPinnedList(), Options().GetShowMuted(), Options().GetShowStarred()))
            {
                return result;
            }
        }

        if (Options().GetShowFlagged())
        {
            if (!Options().MatchesText(item.GetColByName(ColumnNames().bce).AsString, Options().GetFlaggedList(), Options().GetShowRead(), Options().GetShowUnread()))
            {
                return result;
            }
        }

        if (Options().GetShowReplies())
        {
            if (!Options().MatchesText(item.GetColByName(ColumnNames().bcf).AsString, Options().GetReplyList(), Options().GetShowLinks(), Options().GetShowAttachments()))
            {
                return result;
            }
        }

        // Stock group and stock rule checks both need the stock item, so it is looked up once.
        if (Options().GetFilterByStockGroup() || Options().GetFilterByStockRule())
        {
            int activityId = 0;
            int centerId = 0;
            // Slips read their ids from the item, other sections from the template.
            if (section == SectionKind.IssueSlips || section == SectionKind.ReceiptSlips || section == SectionKind.TransferSlips)
            {
                activityId = item.GetColByName(StringTable.bct(1604388856)).AsInt;
                centerId = item.GetColByName(StringTable.bct(1604444770)).AsInt;
            }
            else if (template != null)
            {
                activityId = template.GetColByName(StringTable.bct(1604445402)).AsInt;
                centerId = template.GetColByName(StringTable.bct(1604445384)).AsInt;
            }
            // Items without a centre, such as unlinked ones, skip both stock checks and pass.
            if (centerId != 0)
            {
                string[] filter = new string[2];
                filter[0] = string.Format(StringTable.bct(1604448276), activityId);
                filter[1] = string.Format(StringTable.bct(1604421383), centerId);
                MonS3APIDataSelectResult stockItem = AgendaQueries.Select(Context().Money.APIDataAgenda, StringTable.bct(1604445229), AgendaQueries.Conditions.Create(filter), null, null, 0, -1);
                // A centre with no matching stock item fails the item.
                if (stockItem == null)
                {
                    return result;
                }

                if (Options().GetFilterByStockGroup())
                {
                    // The group key is formatted from the activity id and the stock item's group
                    // number.
                    if (!Options().MatchesStockGroup(string.Format(StringTable.bct(1604434465), activityId, stockItem.GetColByName(StringTable.bct(1604445658)).AsInt)))
                    {
                        return result;
                    }
                }
                if (Options().GetFilterByStockRule())
                {
                    // filterManager must exist, which Process ensures by creating it before
                    // documents are loaded.
                    if (!filterManager.MatchesRow(stockItem.GetColByName(StringTable.bct(1604328591)).AsInt))
                    {
                        return result;
                    }
                }
            }
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Returns the years to read: only the current year when the period option is off, otherwise
    /// every year whose bounds overlap the report range, and the current year when none overlaps.
    /// </summary>
    private List<MonS3APIYear> GetYears()
    {
        List<MonS3APIYear> years = new List<MonS3APIYear>();

        if (!Options().GetUsePeriod())
        {
            years.Add(Context().Money.APIYear);
        }
        else
        {
            // The cast expects GetYearList to return a List of MonS3APIYear; any other type throws
            // InvalidCastException.
            foreach (MonS3APIYear year in (List<MonS3APIYear>)Context().Money.APIDataAgenda.GetYearList())
            {
                bool include = true;
                // A year is excluded only when it lies wholly after or wholly before the range, so
                // a range crossing two years reads both.
                if (year.DateFrom > PeriodEnd())
                {
                    include = false;
                }
                else if (year.DateTo < PeriodStart())
                {
                    include = false;
                }
                if (include)
                {
                    years.Add(year);
                }
            }
        }

        // The list is never empty, so LoadDocuments always reads at least one year.
        if (years.Count == 0)
        {
            years.Add(Context().Money.APIYear);
        }

        return years;
    }

    /// <summary>
    /// Returns the id of the first period whose row the filter matches for date, or 0 when there
    /// are no periods or no match.
    /// </summary>
    private int FindPeriodId(DateTime date, DataTable periods)
    {
        int result = 0;

        if (periods.Rows.Count == 0)
        {
            return result;
        }

        // The date is formatted with the invariant culture, so the filter text does not depend on
        // the user's culture.
        DataRow[] matches = periods.Select(string.Format(StringTable.bct(1604328638), Convert.ToString(date, CultureInfo.InvariantCulture)));

        if (matches.Length > 0)
        {
            result = (int)matches[0][StringTable.bct(1604388829)];
        }

        return result;
    }

    /// <summary>
    /// Fills the periods table from PeriodStart to PeriodEnd in steps of the chosen length. It
    /// fails with an error message when more than 120 periods would result.
    /// </summary>
    private bool BuildPeriods()
    {
        DataRow row;
        DateTime periodDate;
        int months;
        string unitName, unitNamePlural;
        bool result = false;

        DataTable periods = DataTables().Tables[StringTable.bct(1604448899)];

        // When GetSplitIntoPeriods is false, no periods are built. The summary then has no period
        // columns, and BuildPeriodTotals adds no rows.
        if (!Options().GetSplitIntoPeriods())
        {
            result = true;
            return result;
        }

        periodDate = DateTime.MinValue;
        months = 0;
        row = null;
        unitName = string.Empty;
        unitNamePlural = string.Empty;

        // Year, half-year and quarter periods start on January 1 of the start year, month periods
        // on the first of the start month, and day periods on the start date itself.
        switch (Options().GetPeriodLength())
        {
            case DisplayMode.Year:
                // A start in May of a year with quarter periods still begins at January 1, so the
                // first period can lie partly before PeriodStart.
                periodDate = new DateTime(PeriodStart().Year, 1, 1);
                months = 12;
                unitName = StringTable.bct(1604422942);
                unitNamePlural = StringTable.bct(1604328526);
                break;

            case DisplayMode.HalfYear:
                periodDate = new DateTime(PeriodStart().Year, 1, 1);
                months = 6;
                unitName = StringTable.bct(1604423009);
                unitNamePlural = StringTable.bct(1604423009);
                break;

            case DisplayMode.Quarter:
                periodDate = new DateTime(PeriodStart().Year, 1, 1);
                months = 3;
                unitName = StringTable.bct(1604422982);
                unitNamePlural = StringTable.bct(1604422982);
                break;

            case DisplayMode.Month:
                periodDate = new DateTime(PeriodStart().Year, PeriodStart().Month, 1);
                months = 1;
                unitName = StringTable.bct(1604422997);
                unitNamePlural = StringTable.bct(1604328568);
                break;
            case DisplayMode.Day:
                // Day periods leave months at 0; the day branches below never use it.
                periodDate = PeriodStart();
                unitName = StringTable.bct(1604423003);
                unitNamePlural = StringTable.bct(1604328557);
                break;
        }

        int periodId = 0,
            maxPeriods;

        // The do-while always creates at least one period, even when PeriodEnd is before
        // PeriodStart.
        do
        {
            // Ids start at 1, so FindPeriodId's 0 can mean no period.
            periodId++;

            row = periods.NewRow();
            row[StringTable.bct(1604394223)] = Guid.NewGuid();
            row[StringTable.bct(1604388829)] = periodId;
            row[StringTable.bct(1604328472)] = periodDate;

            if (Options().GetPeriodLength() == DisplayMode.Day)
            {
                row[StringTable.bct(1604328470)] = periodDate;
            }
            else
            {
                // A period ends one day before the next one starts: quarters from January 1 end on
                // March 31.
                row[StringTable.bct(1604328470)] = periodDate.AddMonths(months).AddDays(-1);
            }
            row[StringTable.bct(1604388852)] = FormatPeriodLabel(periodDate);
            periods.Rows.Add(row);

            if (Options().GetPeriodLength() == DisplayMode.Day)
            {
                periodDate = periodDate.AddDays(1);
            }
            else
            {
                // Quarters with a range from May to August give three periods: January to March,
                // April to June and July to September.
                periodDate = periodDate.AddMonths(months);
            }
        } while (!(periodDate > PeriodEnd()));

        // The limit is checked after all rows are built: 121 months fails, 120 months passes, and
        // a day range over a full year fails.
        maxPeriods = 120;
        if (periods.Rows.Count > maxPeriods)
        {
            LastError(string.Format(StringTable.bct(1604328452), unitName, maxPeriods, unitNamePlural, Environment.NewLine));
            return result;
        }

        result = true;
        return result;
    }

    /// <summary>
    /// Builds the display name for a period start according to the period length: a year number, a
    /// half-year or quarter format with the year, a month name with the year, or a day name with
    /// the short date.
    /// </summary>
    private string FormatPeriodLabel(DateTime date)
    {
        string label = string.Empty;

        switch (Options().GetPeriodLength())
        {
            case DisplayMode.Year:
                int yearNumber = date.Year;
                label = yearNumber.ToString();
                break;
            case DisplayMode.HalfYear:
                // Months 7 and later select the second half-year format.
                label = date.Month >= 7
                    ? string.Format(StringTable.bct(1604329162), date.Year.ToString())
                    : string.Format(StringTable.bct(1604329203), date.Year.ToString());
                break;
            case DisplayMode.Quarter:
                switch (date.Month)
                {
                    case 1:
                    case 2:
                    case 3:
                        label = string.Format(StringTable.bct(1604329113), date.Year.ToString());
                        break;
                    case 4:
                    case 5:
                    case 6:
                        label = string.Format(StringTable.bct(1604329150), date.Year.ToString());
                        break;
                    case 7:
                    case 8:
                    case 9:
                        label = string.Format(StringTable.bct(1604329033), date.Year.ToString());
                        break;
                    case 10:
                    case 11:
                    case 12:
                        label = string.Format(StringTable.bct(1604329058), date.Year.ToString());
                        break;
                }
                break;
            case DisplayMode.Month:
                switch (date.Month)
                {
                    case 1:
                        label = StringTable.bct(1604329021);
                        break;
                    case 2:
                        label = StringTable.bct(1604329001);
                        break;
                    case 3:
                        label = StringTable.bct(1604328994);
                        break;
                    case 4:
                        label = StringTable.bct(1604329431);
                        break;
                    case 5:
                        label = StringTable.bct(1604329411);
                        break;
                    case 6:
                        label = StringTable.bct(1604329460);
                        break;
                    case 7:
                        label = StringTable.bct(1604329369);
                        break;
                    case 8:
                        label = StringTable.bct(1604329358);
                        break;
                    case 9:
                        label = StringTable.bct(1604329402);
                        break;
                    case 10:
                        label = StringTable.bct(1604329387);
                        break;
                    case 11:
                        label = StringTable.bct(1604329306);
                        break;
                    case 12:
                        label = StringTable.bct(1604329291);
                        break;
                }
                // The month name is combined with the year through a shared format string.
                label = string.Format(StringTable.bct(1604388686), label, date.Year.ToString());
                break;
            case DisplayMode.Day:
                // Day labels use the current culture's short date and a day name from
                // ControlHelper.
                label = string.Format(StringTable.bct(1604388686), UiHelpers.ControlHelper.DayName(date, true), date.ToShortDateString());
                break;
        }
        return label;
    }

    /// <summary>
    /// Sets PeriodStart and PeriodEnd from the chosen preset when the period option is on, and from
    /// the current accounting year otherwise. It always returns true.
    /// </summary>
    private bool ResolveDateRange()
    {
        DateTime weekStart, weekEnd;
        if (Options().GetUsePeriod())
        {
            DatePreset preset = Options().GetDatePreset();
            switch (preset)
            {
                // Custom takes the two dates from the options as they are.
                case DatePreset.Custom:
                    PeriodStart(Options().GetStartDate());
                    PeriodEnd(Options().GetEndDate());
                    break;

                // Today sets both bounds to today's date, with the time cut off.
                case DatePreset.Today:
                    DateTime now = DateTime.Now;
                    PeriodStart(now.Date);
                    DateTime nowEnd = DateTime.Now;
                    PeriodEnd(nowEnd.Date);
                    break;

                case DatePreset.Yesterday:
                    PeriodStart(DateTime.Now.Date.AddDays(-1));
                    PeriodEnd(DateTime.Now.Date.AddDays(-1));
                    break;

                // The week bounds come from ControlHelper.GetWeekBounds for the week that contains
                // today.
                case DatePreset.ThisWeek:
                    DateTime thisWeek = DateTime.Now;
                    UiHelpers.ControlHelper.GetWeekBounds(thisWeek.Date, out weekStart, out weekEnd);
                    PeriodStart(weekStart);
                    PeriodEnd(weekEnd);
                    break;

                // Last week is this week's bounds shifted back seven days.
                case DatePreset.LastWeek:
                    DateTime lastWeek = DateTime.Now;
                    UiHelpers.ControlHelper.GetWeekBounds(lastWeek.Date, out weekStart, out weekEnd);
                    PeriodStart(weekStart.AddDays(-7));
                    PeriodEnd(weekEnd.AddDays(-7));
                    break;

                // The month end is the next month's first day minus one day, which covers months
                // of 28 to 31 days.
                case DatePreset.ThisMonth:
                    PeriodStart(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                    PeriodEnd(PeriodStart().AddMonths(1).AddDays(-1));
                    break;

                case DatePreset.LastMonth:
                    // Last month starts one month before this month's first day.
                    PeriodStart(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1));
                    PeriodEnd(PeriodStart().AddMonths(1).AddDays(-1));
                    break;

                // Whole calendar years are used, independent of the accounting year bounds.
                case DatePreset.ThisYear:
                    PeriodStart(new DateTime(DateTime.Today.Year, 1, 1));
                    PeriodEnd(new DateTime(DateTime.Today.Year, 12, 31));
                    break;

                case DatePreset.LastYear:
                    PeriodStart(new DateTime(DateTime.Today.Year - 1, 1, 1));
                    PeriodEnd(new DateTime(DateTime.Today.Year - 1, 12, 31));
                    break;
            }
        }
        else
        {
            // Without the period option, the current accounting year's bounds are used, and
            // GetYears then reads only that year.
            PeriodStart(Context().Money.APIYear.DateFrom);
            PeriodEnd(Context().Money.APIYear.DateTo);
        }

        return true;
    }

    /// <summary>
    /// Creates the summary table, with four columns per existing period and a primary key on type
    /// and key, and adds the report's total row with empty key and zero totals.
    /// </summary>
    private bool CreateSummaryTable()
    {
        DataTable summary = new DataTable(StringTable.bct(1604448643));
        summary.Columns.Add(StringTable.bct(1604394223), typeof(Guid));
        summary.Columns.Add(StringTable.bct(1604448983), typeof(int));
        summary.Columns.Add(StringTable.bct(1604448531), typeof(string));
        summary.Columns.Add(StringTable.bct(1604388852), typeof(string));
        summary.Columns.Add(StringTable.bct(1604395737), typeof(decimal));
        summary.Columns.Add(StringTable.bct(1604395763), typeof(decimal));
        summary.Columns.Add(StringTable.bct(1604395659), typeof(decimal));
        summary.Columns.Add(StringTable.bct(1604395596), typeof(decimal));
        summary.Columns.Add(StringTable.bct(1604395630), typeof(decimal));
        summary.Columns.Add(StringTable.bct(1604395578), typeof(decimal));
        summary.Columns.Add(StringTable.bct(1604396187), typeof(string));
        summary.Columns.Add(StringTable.bct(1604396609), typeof(decimal));
        summary.Columns.Add(StringTable.bct(1604396692), typeof(string));
        summary.Columns.Add(StringTable.bct(1604396774), typeof(string));
        summary.Columns.Add(StringTable.bct(1604388772), typeof(string));
        summary.Columns.Add(StringTable.bct(1604396730), typeof(string));
        summary.Columns.Add(StringTable.bct(1604396724), typeof(string));
        summary.Columns.Add(StringTable.bct(1604448916), typeof(decimal));
        summary.Columns.Add(StringTable.bct(1604449017), typeof(int));
        summary.Columns.Add(StringTable.bct(1604448997), typeof(int));
        summary.Columns.Add(StringTable.bct(1604448514), typeof(string));
        summary.Columns.Add(StringTable.bct(1604399413), typeof(string));
        // The period columns follow the periods table at this moment, so BuildPeriods has to run
        // first.
        foreach (DataRow period in DataTables().Tables[StringTable.bct(1604448899)].Rows)
        {
            summary.Columns.Add(string.Format(StringTable.bct(1604448958), (int)period[StringTable.bct(1604388829)]), typeof(decimal));
            summary.Columns.Add(string.Format(StringTable.bct(1604448933), (int)period[StringTable.bct(1604388829)]), typeof(decimal));
            summary.Columns.Add(string.Format(StringTable.bct(1604448840), (int)period[StringTable.bct(1604388829)]), typeof(decimal));
            summary.Columns.Add(string.Format(StringTable.bct(1604448884), (int)period[StringTable.bct(1604388829)]), typeof(decimal));
        }

        // The primary key makes Rows.Add throw ConstraintException for a second row with the same
        // type and key, which is why AddToSummary and MergeSummaryRows look a key up before adding
        // it.
        DataColumn[] primaryKey = new DataColumn[2];
        primaryKey[0] = summary.Columns[StringTable.bct(1604448983)];
        primaryKey[1] = summary.Columns[StringTable.bct(1604448531)];
        summary.PrimaryKey = primaryKey;
        DataTables().Tables.Add(summary);

        // The total row always exists, so BuildPeriodTotals can read totals[0] and AddToSummary
        // can add to it.
        DataRow total = summary.NewRow();
        total[StringTable.bct(1604394223)] = Guid.NewGuid();
        total[StringTable.bct(1604448983)] = (int)TOPPrehledTypeEnum.CelkovySouhrnReportu;
        total[StringTable.bct(1604448531)] = string.Empty;
        total[StringTable.bct(1604388852)] = string.Empty;
        total[StringTable.bct(1604395737)] = 0;
        total[StringTable.bct(1604395763)] = 0;
        total[StringTable.bct(1604395659)] = 0;
        total[StringTable.bct(1604395596)] = 0;
        total[StringTable.bct(1604395630)] = 0;
        total[StringTable.bct(1604395578)] = 0;
        total[StringTable.bct(1604396187)] = string.Empty;
        total[StringTable.bct(1604396609)] = 0;
        total[StringTable.bct(1604396692)] = string.Empty;
        total[StringTable.bct(1604396774)] = string.Empty;
        total[StringTable.bct(1604388772)] = string.Empty;
        total[StringTable.bct(1604396730)] = string.Empty;
        total[StringTable.bct(1604396724)] = string.Empty;
        total[StringTable.bct(1604448916)] = 0;
        total[StringTable.bct(1604449017)] = 0;
        total[StringTable.bct(1604448997)] = 0;
        total[StringTable.bct(1604448514)] = string.Empty;
        total[StringTable.bct(1604399413)] = string.Empty;
        foreach (DataRow period in DataTables().Tables[StringTable.bct(1604448899)].Rows)
        {
            total[string.Format(StringTable.bct(1604448958), (int)period[StringTable.bct(1604388829)])] = 0;
            total[string.Format(StringTable.bct(1604448933), (int)period[StringTable.bct(1604388829)])] = 0;
            total[string.Format(StringTable.bct(1604448840), (int)period[StringTable.bct(1604388829)])] = 0;
            total[string.Format(StringTable.bct(1604448884), (int)period[StringTable.bct(1604388829)])] = 0;
        }

        summary.Rows.Add(total);

        return true;
    }

    /// <summary>
    /// Returns the display label for a section; the value written to the document row and used in
    /// the duplicate-document log line.
    /// </summary>
    private string GetSectionLabel(SectionKind section)
    {
        string label = string.Empty;
        switch (section)
        {
            case SectionKind.Orders:
                label = StringTable.bct(1604329336);
                break;
            case SectionKind.IssueSlips:
                label = StringTable.bct(1604329247);
                break;
            case SectionKind.ReceiptSlips:
                label = StringTable.bct(1604329256);
                break;
            case SectionKind.CashSales:
                label = StringTable.bct(1604325569);
                break;
            case SectionKind.Invoices:
                label = StringTable.bct(1604325630);
                break;
            case SectionKind.TransferSlips:
                label = StringTable.bct(1604325606);
                break;
            case SectionKind.DeliveryNotes:
                label = StringTable.bct(1604325518);
                break;
        }

        return label;
    }

    /// <summary>
    /// Creates a fresh DataSet with the settings, periods, documents, items and period-totals
    /// tables, and resets the counters. The summary table is left to CreateSummaryTable.
    /// </summary>
    private void InitTables()
    {
        DataTables(new DataSet());
        RowCount(0);
        ItemCount(0);

        DataTable documents, items;
        // The settings table holds one row, which SaveSnapshot fills and LoadSnapshot reads back.
        DataTable settingsTable = new DataTable(StringTable.bct(1604449163));
        settingsTable.Columns.Add(StringTable.bct(1604449210), typeof(DateTime));
        settingsTable.Columns.Add(StringTable.bct(1604449198), typeof(DateTime));
        settingsTable.Columns.Add(StringTable.bct(1604449106), typeof(string));
        settingsTable.Columns.Add(StringTable.bct(1604449094), typeof(string));
        settingsTable.Columns.Add(StringTable.bct(1604449130), typeof(string));
        settingsTable.Columns.Add(StringTable.bct(1604449043), typeof(bool));
        settingsTable.Columns.Add(StringTable.bct(1604449080), typeof(string));
        settingsTable.Columns.Add(StringTable.bct(1604449071), typeof(bool));
        settingsTable.Columns.Add(StringTable.bct(1604449492), typeof(bool));
        settingsTable.Columns.Add(StringTable.bct(1604449535), typeof(int));
        settingsTable.Columns.Add(StringTable.bct(1604449504), typeof(int));
        DataTables().Tables.Add(settingsTable);
        // The single settings row starts with default values, so SaveSnapshot can edit Rows[0]
        // without adding a row.
        DataRow settings = settingsTable.NewRow();
        settings[StringTable.bct(1604449210)] = DateTime.Now;
        settings[StringTable.bct(1604449198)] = DateTime.Now;
        settings[StringTable.bct(1604449106)] = string.Empty;
        settings[StringTable.bct(1604449094)] = string.Empty;
        settings[StringTable.bct(1604449130)] = string.Empty;
        settings[StringTable.bct(1604449043)] = false;
        settings[StringTable.bct(1604449080)] = string.Empty;
        settings[StringTable.bct(1604449071)] = false;
        settings[StringTable.bct(1604449535)] = 0;
        settings[StringTable.bct(1604449504)] = 0;
        settingsTable.Rows.Add(settings);
        DataTable periodTotals;

        // Period rows carry id, start, end and name; CreateSummaryTable and FindPeriodId read this
        // table.
        DataTable periods = new DataTable(StringTable.bct(1604448899));
        periods.Columns.Add(StringTable.bct(1604394223), typeof(Guid));
        periods.Columns.Add(StringTable.bct(1604388829), typeof(int));
        periods.Columns.Add(StringTable.bct(1604328472), typeof(DateTime));
        periods.Columns.Add(StringTable.bct(1604328470), typeof(DateTime));
        periods.Columns.Add(StringTable.bct(1604388852), typeof(string));
        DataTables().Tables.Add(periods);

        // Document rows are created from this schema by CreateDocumentRow and kept by
        // CompleteDocument when the detail level allows.
        documents = new DataTable(StringTable.bct(1604449274));
        documents.Columns.Add(StringTable.bct(1604394223), typeof(Guid));
        documents.Columns.Add(StringTable.bct(1604398955), typeof(int));
        documents.Columns.Add(StringTable.bct(1604388651), typeof(int));
        documents.Columns.Add(StringTable.bct(1604395227), typeof(string));
        documents.Columns.Add(StringTable.bct(1604402192), typeof(string));
        documents.Columns.Add(StringTable.bct(1604395165), typeof(string));
        documents.Columns.Add(StringTable.bct(1604395169), typeof(DateTime));
        documents.Columns.Add(StringTable.bct(1604395130), typeof(DateTime));
        documents.Columns.Add(StringTable.bct(1604395064), typeof(DateTime));
        documents.Columns.Add(StringTable.bct(1604395460), typeof(DateTime));
        documents.Columns.Add(StringTable.bct(1604395423), typeof(DateTime));
        documents.Columns.Add(StringTable.bct(1604395434), typeof(int));
        documents.Columns.Add(StringTable.bct(1604388454), typeof(string));
        documents.Columns.Add(StringTable.bct(1604395323), typeof(decimal));
        documents.Columns.Add(StringTable.bct(1604444997), typeof(int));
        documents.Columns.Add(StringTable.bct(1604445100), typeof(bool));
        documents.Columns.Add(StringTable.bct(1604395737), typeof(decimal));
        documents.Columns.Add(StringTable.bct(1604395763), typeof(decimal));
        documents.Columns.Add(StringTable.bct(1604395659), typeof(decimal));
        documents.Columns.Add(StringTable.bct(1604395596), typeof(decimal));
        documents.Columns.Add(StringTable.bct(1604395630), typeof(decimal));
        documents.Columns.Add(StringTable.bct(1604395578), typeof(decimal));
        documents.Columns.Add(StringTable.bct(1604396014), typeof(string));
        documents.Columns.Add(StringTable.bct(1604395961), typeof(string));
        documents.Columns.Add(StringTable.bct(1604395941), typeof(string));
        documents.Columns.Add(StringTable.bct(1604395846), typeof(int));
        documents.Columns.Add(StringTable.bct(1604395799), typeof(string));
        documents.Columns.Add(StringTable.bct(1604395816), typeof(string));
        documents.Columns.Add(StringTable.bct(1604395812), typeof(string));
        documents.Columns.Add(StringTable.bct(1604396237), typeof(string));
        documents.Columns.Add(StringTable.bct(1604396277), typeof(string));
        documents.Columns.Add(StringTable.bct(1604396187), typeof(string));
        documents.Columns.Add(StringTable.bct(1604396160), typeof(string));
        documents.Columns.Add(StringTable.bct(1604396209), typeof(string));
        documents.Columns.Add(StringTable.bct(1604328300), typeof(int));
        documents.Columns.Add(StringTable.bct(1604396118), typeof(bool));
        documents.Columns.Add(StringTable.bct(1604396060), typeof(bool));
        documents.Columns.Add(StringTable.bct(1604396067), typeof(bool));
        documents.Columns.Add(StringTable.bct(1604396426), typeof(bool));
        documents.Columns.Add(StringTable.bct(1604396362), typeof(bool));
        documents.Columns.Add(StringTable.bct(1604445037), typeof(decimal));
        documents.Columns.Add(StringTable.bct(1604444954), typeof(bool));
        documents.Columns.Add(StringTable.bct(1604445168), typeof(decimal));
        documents.Columns.Add(StringTable.bct(1604441290), typeof(string));
        DataTables().Tables.Add(documents);
        // Item rows are created from this schema by CreateItemRow and kept only at Full detail.
        items = new DataTable(StringTable.bct(1604449256));
        items.Columns.Add(StringTable.bct(1604394223), typeof(Guid));
        // This Guid column holds the document row's Guid, linking each item row to its document.
        items.Columns.Add(StringTable.bct(1604445058), typeof(Guid));
        items.Columns.Add(StringTable.bct(1604396411), typeof(int));
        items.Columns.Add(StringTable.bct(1604396298), typeof(int));
        items.Columns.Add(StringTable.bct(1604388719), typeof(int));
        items.Columns.Add(StringTable.bct(1604402192), typeof(string));
        items.Columns.Add(StringTable.bct(1604396774), typeof(string));
        items.Columns.Add(StringTable.bct(1604396692), typeof(string));
        items.Columns.Add(StringTable.bct(1604444971), typeof(string));
        items.Columns.Add(StringTable.bct(1604388772), typeof(string));
        items.Columns.Add(StringTable.bct(1604396730), typeof(string));
        items.Columns.Add(StringTable.bct(1604396724), typeof(string));
        items.Columns.Add(StringTable.bct(1604396014), typeof(string));
        items.Columns.Add(StringTable.bct(1604395961), typeof(string));
        items.Columns.Add(StringTable.bct(1604395941), typeof(string));
        items.Columns.Add(StringTable.bct(1604396609), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604396644), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604396551), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604397003), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604396944), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604396962), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604396905), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604396834), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604409490), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604409526), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604395630), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604395578), typeof(decimal));
        items.Columns.Add(StringTable.bct(1604409423), typeof(bool));
        items.Columns.Add(StringTable.bct(1604409365), typeof(bool));
        items.Columns.Add(StringTable.bct(1604395227), typeof(string));
        items.Columns.Add(StringTable.bct(1604395169), typeof(DateTime));
        DataTables().Tables.Add(items);

        // Period totals get one row per period from BuildPeriodTotals.
        periodTotals = new DataTable(StringTable.bct(1604449254));
        periodTotals.Columns.Add(StringTable.bct(1604394223), typeof(Guid));
        periodTotals.Columns.Add(StringTable.bct(1604445193), typeof(int));
        periodTotals.Columns.Add(StringTable.bct(1604445243), typeof(string));
        periodTotals.Columns.Add(StringTable.bct(1604395737), typeof(decimal));
        periodTotals.Columns.Add(StringTable.bct(1604395763), typeof(decimal));
        periodTotals.Columns.Add(StringTable.bct(1604395659), typeof(decimal));
        periodTotals.Columns.Add(StringTable.bct(1604395596), typeof(decimal));
        DataTables().Tables.Add(periodTotals);
    }

    #endregion Helpers
}
