using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MonS3API;
using Xunit;

/// <summary>
/// The program's start-up part (001_part) through its own classes: INI files through the kernel32
/// stand-in, the stock filter and the queries over the stand-in host, the licence helpers and the
/// session's command-line helpers, and two controls. All of it sits behind the start and the licence
/// check; nothing here opens a modal box.
/// </summary>
public class StartupTests : HostData
{
    public StartupTests()
    {
        Write("fir/zasoby.tsv", "id:int\tnazev:str\tcena:ext\taktivni:bool",
            "1\tAlpha\t15\t1", "2\tBeta\t15\t1", "3\tAlphonse\t25\t0");
        Write("fir/s3latab.tsv", "kod:int\tcolumntype:str", "3\tstr", "5\tint", "3\text");
    }

    [Fact]
    public void IniFileWritesAndReadsBack()
    {
        IniFile ini = new IniFile(Path.Combine(data, "test.ini"));
        ini.WriteString("Main", "Name", "Firma a.s.");
        ini.WriteInt("Main", "Count", 42);
        ini.WriteBool("Main", "On", true);
        ini.WriteString("Main", "Bad", "x1");
        IniFile again = new IniFile(ini.GetPath());
        Assert.Equal("Firma a.s.", again.ReadString("Main", "Name", ""));
        Assert.Equal(42, again.ReadInt("Main", "Count", 0));
        Assert.True(again.ReadBool("Main", "On", false));
        Assert.Equal("none", again.ReadString("Main", "Missing", "none"));
        // text that does not parse keeps the caller's default
        Assert.Equal(-1, again.ReadInt("Main", "Bad", -1));
    }

    [Fact]
    public void FilterManagerLoadsMatchesDescribesAndSaves()
    {
        string text = "[FILTER]\r\nCOUNT=3\r\n"
            + "COL1=cena\r\nLOCKED1=1\r\nVALTYPE1=2\r\nVALUE_FROM1=10\r\nVALUE_TO1=20\r\n"
            + "COL2=nazev\r\nLOCKED2=1\r\nVALTYPE2=0\r\nVALUE2=ALP\r\nVALUE_CS2=1\r\n"
            + "COL3=aktivni\r\nLOCKED3=0\r\nVALTYPE3=4\r\n";
        FilterManager filter = new FilterManager(Agenda(), 1m, 2024, AppResources.Zasoby, text);
        filter.LoadEntries();
        Assert.True(filter.Validate());
        Assert.True(filter.MatchesRow(1));
        Assert.False(filter.MatchesRow(2));
        Assert.False(filter.MatchesRow(3));
        Assert.False(filter.MatchesRow(99));
        Assert.Equal("cena od 10 do 20 AND nazev [ALP] cs", filter.BuildDescription());

        filter.SaveEntries();
        FilterManager saved = new FilterManager(Agenda(), 1m, 2024, AppResources.Zasoby, filter.GetSettingsText());
        saved.LoadEntries();
        Assert.Equal(3, saved.GetEntries().Count);
        Assert.Equal(filter.BuildDescription(), saved.BuildDescription());
    }

    [Fact]
    public void QueriesOverTheHost()
    {
        MonS3APIDataAgenda agenda = Agenda();
        Assert.Equal(2024, AgendaQueries.GetYear(agenda, "024").Year);
        Assert.Null(AgendaQueries.GetYear(agenda, "099"));
        FilterManager filter = new FilterManager(agenda, 1m, 2024, AppResources.Zasoby, string.Empty);
        Assert.Equal(new[] { "str", "ext" }, filter.LoadColumnNames(3).ToArray());
        Assert.Empty(filter.LoadColumnNames(4));
    }

    [Fact]
    public void OpeningCounterKeyChecksumAndDates()
    {
        string counter = Path.Combine(data, "count.txt");
        Assert.True(FileChecks.CheckUsageLimit(string.Empty, counter, 20));
        Assert.True(FileChecks.CheckUsageLimit(string.Empty, counter, 20));
        Assert.Equal("2", File.ReadAllText(counter));

        Assert.False(FileChecks.VerifyPathChecksum(string.Empty));
        Assert.False(FileChecks.VerifyPathChecksum("no-separator"));
        Assert.False(FileChecks.VerifyPathChecksum("firma/1"));

        string message;
        Assert.True(FileChecks.CheckDateNotExceeded(new DateTime(2025, 2, 20), new DateTime(2025, 1, 1), out message));
        Assert.Equal(string.Empty, message);
        Assert.False(FileChecks.CheckDateNotExceeded(new DateTime(2025, 2, 20), new DateTime(2025, 3, 1), out message));
        Assert.NotEmpty(message);
    }

    [Fact]
    public void NoKeyNoLicence()
    {
        LicenseInfo license = new LicenseInfo(0xc08b, 20, "p", "1.0.0", "a", "b", Path.Combine(data, "lic"), false, string.Empty);
        Assert.False(license.Check());
        Assert.False(license.Check(true));
        Assert.Equal(StringTable.bct(1604407406), license.GetMessage());
        Assert.False(new AgendaSession().LoadLicense(true, false));
    }

    [Fact]
    public void SessionCommandLineHelpersAndFolder()
    {
        AgendaSession session = new AgendaSession();
        string value;
        Assert.False(session.TryExtractValue("YEAR", "ProfitOverview.exe", out value));
        Assert.Equal(string.Empty, value);

        Assert.Equal("12.5", session.ExtractNumber("1a2.5 9"));

        string folder = Path.Combine(data, "temp", "sub");
        Assert.True(session.EnsureDirectory(folder));
        Assert.True(Directory.Exists(folder));
    }

    [Fact]
    public void GuardedTabControlRefusesTheUserButNotTheProgram()
    {
        using (GuardedTabControl tabs = new GuardedTabControl())
        {
            tabs.TabPages.Add(new TabPage());
            tabs.TabPages.Add(new TabPage());
            tabs.TabPages.Add(new TabPage());
            tabs.CreateControl();
            tabs.SetAllowSelection(false);
            tabs.SelectedIndex = 1;
            Assert.Equal(0, tabs.GetSelectedIndex());
            tabs.SetSelectedIndex(2);
            Assert.Equal(2, tabs.GetSelectedIndex());
            tabs.SetSelectedTab(tabs.TabPages[1]);
            Assert.Same(tabs.TabPages[1], tabs.GetSelectedTab());
            tabs.SetAllowSelection(true);
            tabs.SelectedIndex = 0;
            Assert.Equal(0, tabs.GetSelectedIndex());
        }
    }

    [Fact]
    public void ToggleIndicatorTogglesOnClick()
    {
        using (ToggleIndicator toggle = new ToggleIndicator())
        {
            int raised = 0;
            toggle.AddToggled((sender, e) => raised++);
            Control label = toggle.Controls["lblText"];
            Assert.Equal("Skrýt filtr", label.Text);
            // a user's click: Control.OnClick is protected
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toggle, new object[] { EventArgs.Empty });
            Assert.False(toggle.GetState());
            Assert.Equal("Zobrazit filtr", label.Text);
            Assert.Equal(1, raised);
        }
    }
}
