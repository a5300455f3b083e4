using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MonS3API;
using Xunit;

/// <summary>
/// The settings part (001_part) through its own classes, on a session logged in to the stand-in host
/// as the start leaves it: the report options, the settings table, its records and their dialog, the
/// picker job and the structure builder. All of it sits behind the start and the licence check;
/// nothing here opens a modal box. One class, so the tests that use the settings table file (whose
/// hidden name is relative) never run side by side.
/// </summary>
public class SettingsTests : HostData
{
    readonly AgendaSession session;

    public SettingsTests()
    {
        WriteStructure();
        session = Session();
        session.LoginChecker = new LoginChecker(session.Money.APIDataProgram);
        Assert.True(session.LoginChecker.Check());
        File.Delete(session.AgendaPathText);
    }

    public override void Dispose()
    {
        File.Delete(session.AgendaPathText);
        base.Dispose();
    }

    [Fact]
    public void ReportOptionsSaveAndLoadBack()
    {
        AgendaFilterState defaults = new AgendaFilterState(session);
        Assert.True(defaults.LoadSettings());
        Assert.Equal(DatePreset.ThisYear, defaults.GetDatePreset());
        Assert.Equal(DatePreset.ThisYear, defaults.GetPaidDatePreset());
        Assert.Equal(OutputFormat.DocumentPrice, defaults.GetStockCostMethod());
        Assert.Equal(DateTime.Today, defaults.GetStartDate());
        Assert.True(defaults.GetSplitIntoPeriods());

        defaults.SetDatePreset(DatePreset.LastMonth);
        defaults.SetStartDate(new DateTime(2024, 2, 29));
        defaults.SetActivityList("A;b");
        defaults.SetCustomerId(250);
        defaults.SetSplitIntoPeriods(false);
        defaults.SetDetailLevel(AccessLevel.Summary);
        Assert.True(defaults.SaveSettings());

        session.ShortcutMenu = new ISettingsStore(session, "Settings", Path.Combine(data, "user.ini"));
        AgendaFilterState loaded = new AgendaFilterState(session);
        loaded.LoadSettings();
        Assert.Equal(DatePreset.LastMonth, loaded.GetDatePreset());
        Assert.Equal(new DateTime(2024, 2, 29), loaded.GetStartDate());
        Assert.Equal("A;b", loaded.GetActivityList());
        Assert.Equal(250, loaded.GetCustomerId());
        Assert.False(loaded.GetSplitIntoPeriods());
        Assert.Equal(AccessLevel.Restricted, loaded.GetDetailLevel());
        Assert.Equal(OutputFormat.DocumentPrice, loaded.GetStockCostMethod());
    }

    [Fact]
    public void RebuildFiltersFillsTheSetsTheMatchesRead()
    {
        AgendaFilterState options = new AgendaFilterState(session);
        options.LoadSettings();
        options.SetActivityList("A;a; A");
        options.SetCentreList("S1");
        options.SetCentreFilterNegated(true);
        options.SetOwnerList("O1;O2");
        options.SetAddressKeyList("x;y");
        options.RebuildFilters();

        Assert.True(options.MatchesActivity("a"));
        Assert.True(options.MatchesActivity(" A"));
        Assert.False(options.MatchesActivity("B"));
        Assert.False(options.MatchesCentre("S1"));
        Assert.True(options.MatchesCentre("S2"));
        Assert.True(options.MatchesJob(string.Empty));
        Assert.True(options.MatchesOwner("O2"));
        Assert.True(options.MatchesAddressKey("z;y"));
        Assert.False(options.MatchesAddressKey("z;;"));
        Assert.False(options.MatchesAddressKey(string.Empty));

        options.SetRangeFrom("B");
        Assert.True(options.MatchesRange("C"));
        Assert.False(options.MatchesRange("A"));
        options.SetRangeTo("D");
        Assert.False(options.MatchesRange("E"));
        options.SetRangeNegated(true);
        Assert.True(options.MatchesRange("E"));

        Assert.True(options.MatchesText("Hello", "ELL", true, false));
        Assert.False(options.MatchesText("Hello", "ELL", false, false));
        Assert.True(options.MatchesText(null, "x", false, true));
    }

    [Fact]
    public void RebuildFiltersTurnsThePaidDatePresetIntoDates()
    {
        AgendaFilterState options = new AgendaFilterState(session);
        options.LoadSettings();
        DateTime today = DateTime.Today, monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7)), month = today.AddDays(1 - today.Day);
        options.SetPaidDateFrom(new DateTime(2024, 5, 6));
        options.SetPaidDateTo(new DateTime(2024, 5, 7));
        options.SetPaidDatePreset(DatePreset.Today);
        // without the paid-date window the dates stay as they are
        options.RebuildFilters();
        Assert.Equal(new DateTime(2024, 5, 6), options.GetPaidDateFrom());
        options.SetFilterByPaidDate(true);
        var expected = new[]
        {
            Tuple.Create(DatePreset.Custom, new DateTime(2024, 5, 6), new DateTime(2024, 5, 7)),
            Tuple.Create(DatePreset.Today, today, today),
            Tuple.Create(DatePreset.Yesterday, today.AddDays(-1), today.AddDays(-1)),
            Tuple.Create(DatePreset.ThisWeek, monday, monday.AddDays(6)),
            Tuple.Create(DatePreset.LastWeek, monday.AddDays(-7), monday.AddDays(-1)),
            Tuple.Create(DatePreset.ThisMonth, month, month.AddMonths(1).AddDays(-1)),
            Tuple.Create(DatePreset.LastMonth, month.AddMonths(-1), month.AddDays(-1)),
            Tuple.Create(DatePreset.ThisYear, new DateTime(today.Year, 1, 1), new DateTime(today.Year, 12, 31)),
            Tuple.Create(DatePreset.LastYear, new DateTime(today.Year - 1, 1, 1), new DateTime(today.Year - 1, 12, 31)),
        };
        foreach (var preset in expected)
        {
            options.SetPaidDatePreset(preset.Item1);
            options.RebuildFilters();
            Assert.Equal(preset, Tuple.Create(preset.Item1, options.GetPaidDateFrom(), options.GetPaidDateTo()));
        }
    }

    [Fact]
    public void SettingsTableSavesAndLoadsBack()
    {
        AgendaSyncer syncer = new AgendaSyncer(session);
        // No table file and no file of the old tool: an empty table is saved, and the next start
        // finds it.
        Assert.True(syncer.SyncWithAgenda());
        Assert.True(File.Exists(session.AgendaPathText));
        Assert.True(syncer.SyncWithAgenda());

        // The per-row keys come from hidden formats, so rows of the file share their keys: one row
        // goes through.
        Guid key = Guid.NewGuid();
        syncer.GetTable().Rows.Add(key, 5, "Import", "packed");
        syncer.SetState(SyncState.Active);
        Assert.True(syncer.SaveTable());

        AgendaSyncer loaded = new AgendaSyncer(session);
        Assert.True(loaded.LoadTable());
        Assert.True(loaded.LoadTable());
        DataRow row = Assert.Single(loaded.GetTable().Rows.Cast<DataRow>());
        Assert.Equal(new object[] { key, 5, "Import", "packed" }, row.ItemArray);
        Assert.Equal(SyncState.Active, loaded.GetState());
    }

    [Fact]
    public void RecordSavesIntoItsRowAndReadsBack()
    {
        AgendaSyncer syncer = new AgendaSyncer(session);
        AgendaRowMapper record = new AgendaRowMapper(session, syncer.GetTable().NewRow());
        Assert.True(record.Load(false));
        Assert.True(record.CanEdit());
        record.SetNumber(12);
        record.SetName("Import");
        record.SetDescription("two\r\nlines; 100%");
        record.SetExportOption7(true);
        record.SetFlag3(true);
        record.SetOption14(true);
        record.SetPath15("C:\\out;put");
        record.SetJobId7(42);
        record.SetActive17(true);
        record.SetFilterFile16("[FILTER]\r\nCOUNT=0\r\n");
        Assert.True(record.Save());
        Assert.True(syncer.SaveTable());

        AgendaSyncer loaded = new AgendaSyncer(session);
        loaded.LoadTable();
        DataRow row = Assert.Single(loaded.GetTable().Rows.Cast<DataRow>());
        Assert.Equal(12, row[StringTable.bct(1604432533)]);
        Assert.NotEqual(Guid.Empty, row[StringTable.bct(1604394223)]);
        AgendaRowMapper stored = new AgendaRowMapper(session, row);
        Assert.True(stored.Load(false));
        Assert.False(stored.CanEdit());
        Assert.Equal(12, stored.GetNumber());
        Assert.Equal("Import", stored.GetName());
        Assert.Equal("two\r\nlines; 100%", stored.GetDescription());
        Assert.True(stored.GetExportOption7());
        Assert.False(stored.GetExportOption1());
        Assert.True(stored.GetFlag3());
        Assert.True(stored.GetOption14());
        Assert.Equal("C:\\out;put", stored.GetPath15());
        Assert.Equal(string.Empty, stored.GetPath14());
        Assert.Equal(42, stored.GetJobId7());
        Assert.Equal(0, stored.GetJobId17());
        Assert.True(stored.GetActive17());
        Assert.False(stored.GetUse17());
        Assert.Equal("[FILTER]\r\nCOUNT=0\r\n", stored.GetFilterFile16());
    }

    [Fact]
    public void SettingsDialogShowsTheRecordAndSavesTheControlsBack()
    {
        AgendaSyncer syncer = new AgendaSyncer(session);
        DataRow row = syncer.GetTable().NewRow();
        AgendaRowMapper record = new AgendaRowMapper(session, row);
        record.Load(true);
        record.SetDescription("old");
        record.SetActive1(true);
        record.SetPath1("/export");
        record.SetActive7(true);
        record.SetUse7(true);
        record.SetPath7("free text");
        record.SetExportOption2(true);

        using (SettingsDialog2 dialog = new SettingsDialog2())
        {
            dialog.SetSettings(record);
            dialog.Show();
            NumericInput number = Field<NumericInput>(dialog, "numericInput1");
            Assert.Equal(0m, number.Value);
            Assert.False(number.ReadOnly);
            Assert.Equal("old", Field<TextBox>(dialog, "textBox4").Text);
            Assert.True(Field<CheckBox>(dialog, "checkBoxExport2").Checked);
            CheckBox use1 = Field<CheckBox>(dialog, "checkBoxUse1");
            PathTextBox path1 = Field<PathTextBox>(dialog, "pathTextBox1");
            Assert.True(use1.Enabled);
            Assert.False(path1.Enabled);
            Assert.Equal("/export", path1.Path);
            PathTextBox path7 = Field<PathTextBox>(dialog, "pathTextBox7");
            Assert.Equal("free text", path7.Path);
            Assert.Equal(0, path7.Tag);
            Assert.True(Field<CheckBox>(dialog, "checkBoxOption7").Enabled);
            Assert.False(Field<CheckBox>(dialog, "checkBoxUse2").Enabled);

            use1.Checked = true;
            Assert.True(path1.Enabled);
            path1.Path = "/other";
            Field<TextBox>(dialog, "textBox4").Text = "new";
            // typed, and OK pressed while the box keeps the focus
            number.Text = "7";
            Assert.Equal(7m, number.Value);
            Field<ToolStripButton>(dialog, "toolStripButtonOk").PerformClick();
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
        }
        Assert.True(record.GetUse1());
        Assert.Equal("/other", record.GetPath1());
        AgendaRowMapper again = new AgendaRowMapper(session, row);
        again.Load(false);
        Assert.Equal("new", again.GetDescription());
        Assert.Equal("free text", again.GetPath7());
        Assert.Equal(7, again.GetNumber());
        Assert.True(again.GetExportOption2());
    }

    [Fact]
    public void PickerModesAndLookup()
    {
        // The dialog's two picker modes land on ImportJob's cases for the same data: the heading is
        // the column SettingsDialog2 reads from the picked row.
        Assert.Equal(StringTable.bct(1604414832), new ImportJob(session, BrowseTarget.FileNameTemplate, false).GetHeading());
        Assert.Equal(StringTable.bct(1604388829), new ImportJob(session, BrowseTarget.ImportDefinition, false).GetHeading());

        // The lookup's condition text is hidden: it stops where the condition is parsed.
        string value;
        Assert.Throws<FormatException>(() => ImportJob.TryFindValue(session, 1, out value));
    }

    [Fact]
    public void StructureBuilderListsTheItemsInOrderAndLeavesOutThoseInTheStructure()
    {
        ReportDataBuilder outside = new ReportDataBuilder(session.Money.APIDataAgenda, 1m, false);
        Assert.True(outside.BuildReport());
        Assert.Equal(new[] { "A", "C" }, outside.ResultTable.Rows.Cast<DataRow>().Select(r => (string)r[S(1604388772)]));

        // Sorted by parent, group and name. The parent is looked up with the hidden path 1604388737,
        // so the child stays at the first level.
        ReportDataBuilder all = new ReportDataBuilder(session.Money.APIDataAgenda, 1m, true);
        Assert.True(all.BuildReport());
        DataRow[] rows = all.ResultTable.Rows.Cast<DataRow>().ToArray();
        Assert.Equal(new[] { "R", "A", "C" }, rows.Select(r => (string)r[S(1604388772)]));
        Assert.Equal(new[] { true, false, false }, rows.Select(r => (bool)r[S(1604388690)]));
        Assert.Equal(new[] { 1, 2, 3 }, rows.Select(r => (int)r[S(1604388719)]));
        Assert.Equal(new[] { 11, 13, 12 }, rows.Select(r => (int)r[S(1604388829)]));
    }
}
