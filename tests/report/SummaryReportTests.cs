using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MonS3API;
using Xunit;

/// <summary>
/// The report engine (SummaryReport) and its log screen through their own classes, over the stand-in
/// host with a session set up as the start leaves it. A run (LoadReport) stops at the hidden condition
/// of the documents, so the steps past that, and those it cannot reach, are called one by one where
/// the hidden strings let them run. Nothing here opens a modal box.
/// </summary>
public class SummaryReportTests : HostData
{
    readonly AgendaSession session;
    readonly AgendaFilterState options;

    public SummaryReportTests()
    {
        WriteStructure();
        session = Session();
        options = new AgendaFilterState(session);
        options.LoadSettings();
    }

    SummaryReport Report(AgendaFilterState state)
    {
        return new SummaryReport(session, state, new BackgroundWorker { WorkerReportsProgress = true }, false);
    }

    static DataTable Table(SummaryReport report, int id)
    {
        return report.DataTables().Tables[S(id)];
    }

    [Fact]
    public void RunBuildsThePeriodsAndTheSummaryThenStopsAtTheHiddenDocumentCondition()
    {
        options.SetUsePeriod(true);
        options.SetDatePreset(DatePreset.Custom);
        options.SetStartDate(new DateTime(2024, 2, 10));
        options.SetEndDate(new DateTime(2024, 2, 20));
        options.SetSplitIntoPeriods(true);
        options.SetPeriodLength(DisplayMode.Month);
        SummaryReport report = Report(options);
        Assert.Null(Table(report, 1604448643));
        // the documents are read with the hidden condition 1604433923, which does not parse
        Assert.Equal(S(1604433923), Assert.Throws<FormatException>(() => report.LoadReport()).Message);
        // the failed run has closed its data connection, so it can be opened again
        session.Money.APIDataAgenda.ConnectData();
        Assert.Equal(new DateTime(2024, 2, 10), report.PeriodStart());
        Assert.Equal(new DateTime(2024, 2, 20), report.PeriodEnd());
        DataRow period = Assert.Single(Table(report, 1604448899).Rows.Cast<DataRow>());
        Assert.Equal(new DateTime(2024, 2, 1), period[S(1604328472)]);
        Assert.Equal(new DateTime(2024, 2, 29), period[S(1604328470)]);
        // the summary: its fixed columns and four for the period, and the total row
        DataTable summary = Table(report, 1604448643);
        Assert.Equal(26, summary.Columns.Count);
        DataRow total = Assert.Single(summary.Rows.Cast<DataRow>());
        Assert.Equal((int)TOPPrehledTypeEnum.CelkovySouhrnReportu, total[S(1604448983)]);
        Assert.Equal(0m, total[S(1604448958)]);
    }

    [Fact]
    public void LastWeekIsTheWeekBeforeThisOne()
    {
        options.SetUsePeriod(true);
        options.SetDatePreset(DatePreset.LastWeek);
        SummaryReport report = Report(options);
        // private step of LoadReport, whose run stops at the hidden condition 1604433923
        Assert.True((bool)Call(report, "ResolveDateRange"));
        DateTime today = DateTime.Today;
        Assert.Equal(6, (report.PeriodEnd() - report.PeriodStart()).Days);
        Assert.InRange(today, report.PeriodStart().AddDays(7), report.PeriodEnd().AddDays(7));
        options.SetUsePeriod(false);
        Assert.True((bool)Call(report, "ResolveDateRange"));
        Assert.Equal(new DateTime(2024, 12, 31), report.PeriodEnd());
    }

    [Fact]
    public void YearsToReadOverlapThePeriodElseTheCurrentYear()
    {
        options.SetUsePeriod(true);
        SummaryReport report = Report(options);
        report.PeriodStart(new DateTime(2023, 12, 1));
        report.PeriodEnd(new DateTime(2024, 1, 31));
        // private step of LoadReport, whose run stops at the hidden condition before it shows the years
        List<MonS3APIYear> years = (List<MonS3APIYear>)Call(report, "GetYears");
        Assert.Equal(new[] { 2023, 2024 }, years.ConvertAll(year => year.Year));
        report.PeriodStart(new DateTime(2030, 1, 1));
        report.PeriodEnd(new DateTime(2030, 12, 31));
        years = (List<MonS3APIYear>)Call(report, "GetYears");
        Assert.Equal(2024, Assert.Single(years).Year);
    }

    [Fact]
    public void PeriodsStartOnTheFirstOfTheMonthAndFailPast120()
    {
        options.SetUsePeriod(true);
        options.SetDatePreset(DatePreset.Custom);
        options.SetStartDate(new DateTime(2024, 1, 15));
        options.SetEndDate(new DateTime(2024, 3, 10));
        options.SetSplitIntoPeriods(true);
        options.SetPeriodLength(DisplayMode.Month);
        SummaryReport report = Report(options);
        // private steps of LoadReport: with more than one period the run cannot build the summary,
        // whose period column names are hidden formats (1604448958 and three more) that give one name
        Call(report, "ResolveDateRange");
        Assert.True((bool)Call(report, "BuildPeriods"));
        DataTable periods = Table(report, 1604448899);
        Assert.Equal(3, periods.Rows.Count);
        Assert.Equal(new DateTime(2024, 2, 1), periods.Rows[1][S(1604328472)]);
        Assert.Equal(new DateTime(2024, 2, 29), periods.Rows[1][S(1604328470)]);
        Assert.Equal(new DateTime(2024, 3, 31), periods.Rows[2][S(1604328470)]);

        // more than 120 periods fail the build
        options.SetEndDate(new DateTime(2024, 12, 31));
        options.SetPeriodLength(DisplayMode.Day);
        report = Report(options);
        Call(report, "ResolveDateRange");
        Assert.False((bool)Call(report, "BuildPeriods"));
        Assert.Equal(S(1604328452), report.LastError());
    }

    [Fact]
    public void VariancePercentAndItsInverseSwapTheDivisor()
    {
        SummaryReport report = Report(options);
        options.SetPercentBasis((CategoryScope)0);
        Assert.Equal(20.00m, report.ComputeVariancePercent(120m, 100m));
        Assert.Equal(16.67m, report.ComputeVariancePercentInverse(120m, 100m));
        Assert.Equal(0m, report.ComputeVariancePercent(120m, 0m));
        options.SetPercentBasis((CategoryScope)1);
        Assert.Equal(16.67m, report.ComputeVariancePercent(120m, 100m));
        Assert.Equal(20.00m, report.ComputeVariancePercentInverse(120m, 100m));
        Assert.Equal(0m, report.ComputeVariancePercentInverse(120m, 0m));
    }

    [Fact]
    public void SnapshotSavedIsWhatSilentModeLoads()
    {
        // the snapshot's file names are hidden formats (1604449418, 1604449285) without a place for
        // the folder, so both files land in the working folder under the placeholder names
        string[] files = { S(1604449418), S(1604449285) };
        try
        {
            options.SetPeriodLength(DisplayMode.Quarter);
            SummaryReport saved = Report(options);
            saved.PeriodStart(new DateTime(2024, 4, 1));
            saved.PeriodEnd(new DateTime(2024, 6, 30));
            saved.Title("Q2");
            saved.RowCount(3);
            saved.ItemCount(7);
            // private step of LoadReport, whose run stops at the hidden condition before it saves
            Assert.True((bool)Call(saved, "SaveSnapshot"));

            session.IsSilent = true;
            AgendaFilterState loadedOptions = new AgendaFilterState(session);
            SummaryReport loaded = Report(loadedOptions);
            session.CancelRequested = true;
            // the silent run reads the values back and rebuilds the option filters; it cleared the
            // cancel flag first
            loaded.LoadReport();
            Assert.False(loaded.Failed());
            Assert.False(session.CancelRequested);
            Assert.Equal(new DateTime(2024, 6, 30), loaded.PeriodEnd());
            Assert.Equal("Q2", loaded.Title());
            Assert.Equal(3, loaded.RowCount());
            Assert.Equal(7, loaded.ItemCount());
            Assert.Equal(5, loaded.DataTables().Tables.Count);
            Assert.Equal(DisplayMode.Quarter, loadedOptions.GetPeriodLength());
        }
        finally
        {
            foreach (string file in files)
            {
                File.Delete(file);
            }
        }
    }

    [Fact]
    public void ReportFormShowsTheLogText()
    {
        using (ReportForm form = new ReportForm())
        {
            form.Report = new DocumentOpener(session, "first line\r\nsecond line");
            form.Show();
            TextBox log = (TextBox)form.Controls.Find(S(1604428175), true)[0];
            Assert.Equal("first line\r\nsecond line", log.Text);
            Assert.True(log.ReadOnly);
        }
    }
}
