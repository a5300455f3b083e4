using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using lcdgv;
using MonS3API;
using Xunit;

/// <summary>
/// The report screen (ProfitOverviewForm and its parts) through its own classes over a report model and
/// the stand-in host, with a session set up as the start leaves it. The screen's full load stops at the
/// hidden filter expression of the totals row, so its views are built one by one where the hidden
/// strings let them run. Nothing here opens a modal box.
/// </summary>
public class ReportScreenTests : HostData
{
    readonly AgendaSession session;
    readonly AgendaFilterState options;
    readonly SummaryReport report;

    public ReportScreenTests()
    {
        session = Session();
        session.Money.SymbolDomaciMeny = "CZK";
        options = new AgendaFilterState(session);
        options.LoadSettings();
        report = new SummaryReport(session, options, new BackgroundWorker(), false);
    }

    /// <summary>
    /// One document of the report model with its items; the amounts are its profit.
    /// </summary>
    void AddDocument(string number, decimal profit, params decimal[] itemProfits)
    {
        DataTable documents = report.DataTables().Tables[S(1604449274)];
        DataRow document = documents.NewRow();
        document[S(1604394223)] = Guid.NewGuid();
        document[S(1604395227)] = number;
        document[S(1604395596)] = profit;
        documents.Rows.Add(document);
        DataTable items = report.DataTables().Tables[S(1604449256)];
        for (int i = 0; i < itemProfits.Length; i++)
        {
            DataRow item = items.NewRow();
            item[S(1604394223)] = Guid.NewGuid();
            item[S(1604445058)] = document[S(1604394223)];
            item[S(1604388719)] = i + 1;
            item[S(1604409526)] = itemProfits[i];
            item[S(1604409490)] = itemProfits[i];
            items.Rows.Add(item);
        }
    }

    /// <summary>
    /// The screen as the report shows it, with its Details view built (column options as stored).
    /// </summary>
    ProfitOverviewForm DetailsScreen()
    {
        ProfitOverviewForm form = new ProfitOverviewForm();
        form.CurrentApp = report;
        ColumnOptions columns = new ColumnOptions(session);
        columns.Load();
        typeof(ProfitOverviewForm).GetField("columnOptions", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, columns);
        form.Show();
        // private: TryLoad stops at the hidden totals filter 1604448693 before it builds this view
        Assert.True((bool)Call(form, "InitDetailView"));
        return form;
    }

    static List<string> Column(DataGridView grid, int id)
    {
        List<string> values = new List<string>();
        foreach (DataGridViewRow row in grid.Rows)
        {
            values.Add(Convert.ToString(row.Cells[S(id)].Value));
        }
        return values;
    }

    [Fact]
    public void LoadTakesOverTheToolbarAndStopsAtTheHiddenTotalsFilter()
    {
        // private step of LoadReport, whose run stops at the hidden section condition 1604433923
        Call(report, "CreateSummaryTable");
        using (MainForm window = new MainForm(session))
        {
            typeof(MainForm).GetField("report", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, report);
            string shown = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box != null)
                {
                    timer.Stop();
                    shown = box.Text + ": " + Field<string>(box, "msgbox_text");
                    box.Close();
                }
            };
            timer.Start();
            // the run ended well and the window shows the screen, whose load stops at the totals row:
            // it is found with the hidden filter expression 1604448693, which names no column; the
            // error box (closed by the timer) tells so, and the window stays
            Call(window, "ReportCompleted", null, new RunWorkerCompletedEventArgs(null, null, false));
            Assert.StartsWith(S(1604393599) + ": ", shown);
            Assert.Contains(S(1604448693), shown);
            Assert.False(window.IsDisposed);
            ToolStripItem summaryButton = session.MenuStrip.Items.Find(S(1604420108), false)[0];
            Assert.Equal(S(1604325546), summaryButton.Text);
            Assert.False(session.MenuStrip.Items.Find(S(1604420483), false)[0].Visible);
            Assert.Equal(string.Format(S(1604325397), report.PeriodText()), report.Title());
        }
    }

    [Fact]
    public void DocumentFilterTestsTextAndDateWindow()
    {
        Write("fir/doklady.tsv", S(1604396160) + ":str\tdatum:date", "Oprava motoru\t2024-03-10", "Servis\t2024-05-01");
        MonS3APIDataSelectResult rows = AgendaQueries.Select(session.Money.APIDataAgenda, "doklady", null, null, null, 0, -1);
        report.ColumnNames().PaidDate = "datum";
        options.SetFilterBySalesman(true);
        options.SetSalesmanPattern("MOTOR");
        options.SetSalesmanPartialMatch(true);
        options.SetFilterByPaidDate(true);
        options.SetPaidDateFrom(new DateTime(2024, 3, 1));
        options.SetPaidDateTo(new DateTime(2024, 3, 31));
        // private step of LoadReport, whose run stops at the hidden section condition 1604433923
        Assert.True((bool)Call(report, "MatchesDocumentFilter", rows, SectionKind.Invoices));
        rows.Next();
        Assert.False((bool)Call(report, "MatchesDocumentFilter", rows, SectionKind.Invoices));
        // the text matches, but the paid-date window excludes the document's date
        options.SetSalesmanPattern("servis");
        Assert.False((bool)Call(report, "MatchesDocumentFilter", rows, SectionKind.Invoices));
        options.SetPaidDateTo(new DateTime(2024, 5, 31));
        Assert.True((bool)Call(report, "MatchesDocumentFilter", rows, SectionKind.Invoices));
    }

    [Fact]
    public void ItemFilterTakesTheDocumentsGroupWhereTheItemHasNone()
    {
        Write("fir/polozky.tsv", S(1604395941) + ":str", "B", "");
        MonS3APIDataSelectResult items = AgendaQueries.Select(session.Money.APIDataAgenda, "polozky", null, null, null, 0, -1);
        DataRow document = report.DataTables().Tables[S(1604449274)].NewRow();
        document[S(1604395941)] = "A";
        options.SetFilterByActivity(true);
        options.SetSelectedActivities(new Dictionary<string, int> { { "A", 0 } });
        // private step of LoadReport, whose run stops at the hidden section condition 1604433923
        Assert.False((bool)Call(report, "MatchesItemFilter", document, items, null, SectionKind.Invoices));
        items.Next();
        Assert.True((bool)Call(report, "MatchesItemFilter", document, items, null, SectionKind.Invoices));
        options.SetActivityFilterNegated(true);
        Assert.False((bool)Call(report, "MatchesItemFilter", document, items, null, SectionKind.Invoices));
    }

    [Fact]
    public void HighlightRuleIsSavedLoadedAndColoursMatchingCells()
    {
        FilteredGridModel rule = new FilteredGridModel(session, string.Empty, PathKind.Document);
        rule.LoadSettings();
        rule.SetColumnName(S(1604395596));
        rule.SetFilterOperator(FilterOperator.Between);
        rule.SetFilterValue("10");
        rule.SetFilterValueTo("20");
        rule.SetHighlightKind(HighlightKind.Red);
        Assert.True(rule.SaveSettings());

        FilteredGridModel loaded = new FilteredGridModel(session, rule.GetRuleText(), PathKind.Document);
        loaded.LoadSettings();
        Assert.Equal(S(1604395596), loaded.GetColumnName());
        Assert.Equal(FilterOperator.Between, loaded.GetFilterOperator());
        Assert.Equal("20", loaded.GetFilterValueTo());
        Assert.Equal(HighlightKind.Red, loaded.GetHighlightKind());

        AddDocument("F1", 15m);
        AddDocument("F2", 25m);
        DataView documents = report.DataTables().Tables[S(1604449274)].DefaultView;
        using (DataGridView grid = new DataGridView())
        {
            DataGridViewCellFormattingEventArgs inRange = new DataGridViewCellFormattingEventArgs(0, 0, 15m, typeof(string), new DataGridViewCellStyle());
            loaded.ApplyCellStyle(documents[0], grid, ref inRange);
            Assert.Equal(Color.LightPink, inRange.CellStyle.BackColor);
            DataGridViewCellFormattingEventArgs outside = new DataGridViewCellFormattingEventArgs(0, 1, 25m, typeof(string), new DataGridViewCellStyle());
            loaded.ApplyCellStyle(documents[1], grid, ref outside);
            Assert.True(outside.CellStyle.BackColor.IsEmpty);

            // a stored text without a rule highlights nothing (it used to throw on every cell)
            FilteredGridModel empty = new FilteredGridModel(session, "[x]\n", PathKind.Document);
            empty.LoadSettings();
            empty.ApplyCellStyle(documents[0], grid, ref outside);
            Assert.True(outside.CellStyle.BackColor.IsEmpty);
        }
    }

    [Fact]
    public void RuleEditorSavesAValidRuleIntoItsModel()
    {
        FilteredGridModel rule = new FilteredGridModel(session, string.Empty, PathKind.Item);
        rule.LoadSettings();
        using (FilterEditorForm editor = new FilterEditorForm())
        {
            editor.SetOwner(rule);
            editor.Show();
            Func<int, Control> find = id => editor.Controls.Find(S(id), true)[0];
            ((ComboBox)find(1604407433)).SelectedItem = rule.GetColumns().Find(c => c.FieldName == S(1604396609));
            ((ComboBox)find(1604411193)).SelectedIndex = (int)FilterOperator.Between;
            Assert.True(find(1604410946).Visible);
            find(1604410904).Text = "1";
            find(1604410946).Text = "5";
            ((ComboBox)find(1604410961)).SelectedIndex = (int)HighlightKind.Yellow;
            ((ToolStrip)find(1604392499)).Items[S(1604403004)].PerformClick();
            Assert.Equal(DialogResult.OK, editor.DialogResult);
        }
        Assert.Equal(S(1604396609), rule.GetColumnName());
        Assert.Equal(FilterOperator.Between, rule.GetFilterOperator());
        Assert.Equal("5", rule.GetFilterValueTo());
        Assert.Equal(HighlightKind.Yellow, rule.GetHighlightKind());
    }

    [Fact]
    public void SummaryPanelColoursTheProfitBySign()
    {
        using (SummaryPanel panel = new SummaryPanel())
        {
            panel.PositiveColor(Color.Green);
            panel.NegativeColor(Color.Red);
            panel.NeutralColor(Color.Gray);
            panel.CurrencySymbol("CZK");
            panel.DocumentCount(12);
            panel.ItemCount(30);
            Label profit = (Label)panel.Controls.Find(S(1604443591), false)[0];
            Label caption = (Label)panel.Controls.Find(S(1604443176), false)[0];
            Label currency = (Label)panel.Controls.Find(S(1604443480), false)[0];

            panel.Profit(-3m);
            panel.RefreshDisplay();
            Assert.Equal(Color.Red, profit.ForeColor);
            Assert.Equal(Color.Red, caption.ForeColor);
            Assert.Equal("CZK", currency.Text);
            Assert.Equal("12", panel.Controls.Find(S(1604443763), false)[0].Text);
            Assert.Equal("30", panel.Controls.Find(S(1604443679), false)[0].Text);
            panel.Profit(0m);
            panel.RefreshDisplay();
            Assert.Equal(Color.Gray, currency.ForeColor);
            panel.Profit(7m);
            panel.RefreshDisplay();
            Assert.Equal(Color.Green, profit.ForeColor);
        }
    }

    [Fact]
    public void DetailsViewShowsTheItemsOfTheCurrentDocument()
    {
        AddDocument("F1", 10m, 4m, 6m);
        AddDocument("F2", -5m, -5m);
        using (ProfitOverviewForm form = DetailsScreen())
        {
            LCGrid documents = Field<LCGrid>(form, "gridDocuments");
            LCGrid items = Field<LCGrid>(form, "gridItems");
            Assert.Equal(2, documents.dgwMain.Rows.Count);
            Assert.Equal(new[] { "1", "2" }, Column(items.dgwMain, 1604388719));
            Field<BindingSource>(form, "BS_Statistiky").Position = 1;
            Assert.Equal(new[] { "1" }, Column(items.dgwMain, 1604388719));

            // the items-only layout lists every item
            ComboBox layout = Field<ComboBox>(form, "comboViewSelector");
            // TryLoad clears isLoading after the hidden totals filter 1604448693
            typeof(ProfitOverviewForm).GetField("isLoading", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, false);
            layout.SelectedIndex = (int)ComboViewIndex.Items;
            Assert.Equal(3, items.dgwMain.Rows.Count);
            Assert.False(Field<Panel>(form, "panelDocuments").Visible);
        }
    }

    [Fact]
    public void GridColumnsSortAndLayoutAreKeptAcrossScreens()
    {
        AddDocument("F1", 10m);
        AddDocument("F3", 30m);
        AddDocument("F2", 20m);
        using (ProfitOverviewForm form = DetailsScreen())
        {
            LCGrid documents = Field<LCGrid>(form, "gridDocuments");
            // the saved default sorts by document number, ascending
            Assert.Equal(new[] { "F1", "F2", "F3" }, Column(documents.dgwMain, 1604395227));
            Assert.False(documents.dgwMain.Columns[S(1604398955)].Visible);
            Assert.Equal(DataGridViewContentAlignment.TopRight, documents.dgwMain.Columns[S(1604395596)].DefaultCellStyle.Alignment);
            documents.SortColumn(S(1604395596), ListSortDirection.Descending);
            documents.dgwMain.Columns[S(1604395227)].Width = 77;
            form.Close();
        }
        using (ProfitOverviewForm form = DetailsScreen())
        {
            LCGrid documents = Field<LCGrid>(form, "gridDocuments");
            Assert.Equal(S(1604395596), documents.SortedColumnName);
            Assert.Equal(ListSortDirection.Descending, documents.SortStyle);
            Assert.Equal(new[] { "F3", "F2", "F1" }, Column(documents.dgwMain, 1604395227));
            Assert.Equal(77, documents.dgwMain.Columns[S(1604395227)].Width);
        }
    }
}
