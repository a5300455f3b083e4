/*
 * Keeps a set of row filter criteria keyed by column name, which LoadEntries parses from the
 * settings text and SaveEntries writes back into it through ConfigFile as numbered keys in the
 * FILTER section. ShowFilterDialog reloads the criteria, hands this manager to FilterDialog, and
 * saves only when the dialog returns OK. Validate checks the enabled criteria against the
 * RowSource built in the constructor, MatchesRow requires each enabled criterion with a non-null
 * row value to pass, and BuildDescription renders the same combination as text joined by AND.
 * IniFile reads and writes typed values in a Windows INI file through kernel32, and
 * ToggleIndicator is a clickable two-state control that swaps its picture and caption and then
 * invokes its change callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

/// <summary>
/// Owns the criteria and their serialized form; settingsText is the persisted copy and entries is
/// the working copy, kept in step only by LoadEntries and SaveEntries.
/// </summary>
internal sealed class FilterManager {
    
    private MonS3API.MonS3APIDataBase database;
    
    private decimal version;
    
    private int year;
    
    private AppResources source;
    
    private RowSource rowSource;
    
    /// <summary>
    /// Serialized criteria; SaveEntries replaces it whole, and LoadEntries rebuilds entries from
    /// it.
    /// </summary>
    private string settingsText;
    
    private string title;
    
    /// <summary>
    /// One criterion per column name, so a column can carry at most one condition.
    /// </summary>
    private Dictionary<string, FilterCriterion> entries;
    
    /// <summary>
    /// Written only by Validate when a criterion fails, and never cleared, so a message from an
    /// earlier failed call survives a later successful one.
    /// </summary>
    private string statusMessage;
    
    public FilterManager(MonS3API.MonS3APIDataBase database, decimal version, int year, AppResources source, string settingsText) {
        this.SetDatabase(database);
        this.SetVersion(version);
        this.SetYear(year);
        this.SetSource(source);
        this.SetSettingsText(settingsText);
        // Entries start empty; the settings text is not parsed here, so saved criteria show up
        // only after LoadEntries or ShowFilterDialog.
        this.SetEntries(new Dictionary<string, FilterCriterion>());
        // RowSource takes the values assigned just above, so those setters must run first. Calling
        // SetVersion, SetYear, SetDatabase or SetSource later does not rebuild it.
        this.SetRowSource(new RowSource(this.GetVersion(), this.GetDatabase(), this.GetYear(), this.GetSource()));
    }
    
    public MonS3API.MonS3APIDataBase GetDatabase() {
        return this.database;
    }
    
    public void SetDatabase(MonS3API.MonS3APIDataBase value) {
        this.database = value;
    }
    
    public decimal GetVersion() {
        return this.version;
    }
    
    public void SetVersion(decimal value) {
        this.version = value;
    }
    
    public int GetYear() {
        return this.year;
    }
    
    public void SetYear(int value) {
        this.year = value;
    }
    
    public AppResources GetSource() {
        return this.source;
    }
    
    public void SetSource(AppResources value) {
        this.source = value;
    }
    
    public RowSource GetRowSource() {
        return this.rowSource;
    }
    
    public void SetRowSource(RowSource value) {
        this.rowSource = value;
    }
    
    public string GetSettingsText() {
        return this.settingsText;
    }
    
    public void SetSettingsText(string value) {
        this.settingsText = value;
    }
    
    public string GetTitle() {
        return this.title;
    }
    
    public void SetTitle(string value) {
        this.title = value;
    }
    
    public Dictionary<string, FilterCriterion> GetEntries() {
        return this.entries;
    }
    
    /// <summary>
    /// LoadEntries always installs a new dictionary through this setter, so a reference obtained
    /// earlier from GetEntries no longer reflects the manager afterwards.
    /// </summary>
    public void SetEntries(Dictionary<string, FilterCriterion> value) {
        this.entries = value;
    }
    
    public string GetStatusMessage() {
        return this.statusMessage;
    }
    
    private void SetStatusMessage(string value) {
        this.statusMessage = value;
    }
    
    /// <summary>
    /// LoadEntries runs first, so the dialog always starts from settingsText and any unsaved
    /// changes to entries are dropped. Returns true only on OK, after SaveEntries has rewritten
    /// settingsText; on any other result settingsText is left unchanged.
    /// </summary>
    public bool ShowFilterDialog() {
        bool result = false;
        this.LoadEntries();
        FilterDialog dialog = new FilterDialog();
        try {
            dialog.SetFilterManager(this);
            if ((dialog.ShowDialog() == DialogResult.OK)) {
                this.SaveEntries();
                result = true;
            }
        }
        finally {
            // Runs even if ShowDialog or SaveEntries throws, so the dialog's window resources are
            // always released.
            dialog.Dispose();
        }
        return result;
    }
    
    public void LoadEntries() {
        this.SetEntries(new Dictionary<string, FilterCriterion>());
        int index;
        FilterCriterion criterion = null;
        ConfigFile config;
        string columnName = string.Empty;
        // A null or empty settings text leaves the fresh empty dictionary in place.
        if ((string.IsNullOrEmpty(this.GetSettingsText()) != true)) {
            config = new ConfigFile(this.GetSettingsText(), false);
            // Keys are numbered from 1 to COUNT, the same scheme SaveEntries writes; a missing
            // COUNT reads as 0 and loads nothing.
            int count = config.Read("FILTER", "COUNT", 0);
            if ((count > 0)) {
                for (index = 1; (index <= count); index = (index + 1)) {
                    columnName = config.Read("FILTER", string.Format("COL{0}", index), string.Empty);
                    criterion = new FilterCriterion();
                    // The enabled flag is stored under the LOCKED key, matching SaveEntries.
                    criterion.SetEnabled(config.Read("FILTER", string.Format("LOCKED{0}", index), false));
                    criterion.SetColumnName(config.Read("FILTER", string.Format("COL{0}", index), string.Empty));
                    // The stored integer is cast straight to EntryMeta; a missing key gives 0.
                    criterion.SetValueType(((EntryMeta)(config.Read("FILTER", string.Format("VALTYPE{0}", index), 0))));
                    criterion.SetValue(config.Read("FILTER", string.Format("VALUE{0}", index), string.Empty));
                    criterion.SetPartialMatch(config.Read("FILTER", string.Format("VALUE_CS{0}", index), false));
                    // Numbers are parsed with the invariant culture to match SaveEntries; a
                    // missing key defaults to "0", while text that does not parse makes
                    // Convert.ToDecimal throw and aborts the load.
                    criterion.SetValueFrom(Convert.ToDecimal(config.Read("FILTER", string.Format("VALUE_FROM{0}", index), "0"), CultureInfo.InvariantCulture));
                    criterion.SetValueTo(Convert.ToDecimal(config.Read("FILTER", string.Format("VALUE_TO{0}", index), "0"), CultureInfo.InvariantCulture));
                    // A missing date defaults to DateTime.MinValue written in invariant form,
                    // which parses back to MinValue, the value MatchDate and BuildDescription
                    // treat as an empty bound.
                    criterion.SetDateFrom(Convert.ToDateTime(config.Read("FILTER", string.Format("VALUE_DT_FROM{0}", index), Convert.ToString(DateTime.MinValue, CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture));
                    criterion.SetDateTo(Convert.ToDateTime(config.Read("FILTER", string.Format("VALUE_DT_TO{0}", index), Convert.ToString(DateTime.MinValue, CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture));
                    criterion.SetValues(config.Read("FILTER", string.Format("VALUES{0}", index), string.Empty));
                    // Defaults to true; for LogickaHodnota criteria this flag is the expected
                    // boolean value that MatchBool compares against.
                    criterion.SetValuesNotIn(config.Read("FILTER", string.Format("VALUES_NOT_IN{0}", index), true));
                    criterion.SetNegate(config.Read("FILTER", string.Format("NEGACE{0}", index), false));
                    // If two numbered blocks name the same column, the first one is kept and later
                    // ones are discarded, so entries can end up smaller than COUNT.
                    if ((this.GetEntries().ContainsKey(columnName) == false)) {
                        this.GetEntries().Add(columnName, criterion);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Starts from an empty ConfigFile, so only the keys written below survive; numbering follows
    /// dictionary enumeration order from 1, the sequence LoadEntries reads back.
    /// </summary>
    public void SaveEntries() {
        ConfigFile config = new ConfigFile(string.Empty, false);
        config.Write("FILTER", "COUNT", this.GetEntries().Count, false);
        int index = 0;
        foreach (KeyValuePair<string, FilterCriterion> entry in this.GetEntries()) {
            int next = (index + 1);
            index = next;
            config.Write("FILTER", string.Format("LOCKED{0}", index), entry.Value.GetEnabled(), false);
            config.Write("FILTER", string.Format("COL{0}", index), entry.Value.GetColumnName(), false);
            config.Write("FILTER", string.Format("VALTYPE{0}", index), ((int)(entry.Value.GetValueType())), false);
            config.Write("FILTER", string.Format("VALUE{0}", index), entry.Value.GetValue(), false);
            config.Write("FILTER", string.Format("VALUE_CS{0}", index), entry.Value.GetPartialMatch(), false);
            // Invariant culture here pairs with the invariant parse in LoadEntries, so the text
            // round-trips regardless of regional settings.
            config.Write("FILTER", string.Format("VALUE_FROM{0}", index), Convert.ToString(entry.Value.GetValueFrom(), CultureInfo.InvariantCulture), false);
            config.Write("FILTER", string.Format("VALUE_TO{0}", index), Convert.ToString(entry.Value.GetValueTo(), CultureInfo.InvariantCulture), false);
            config.Write("FILTER", string.Format("VALUE_DT_FROM{0}", index), Convert.ToString(entry.Value.GetDateFrom(), CultureInfo.InvariantCulture), false);
            config.Write("FILTER", string.Format("VALUE_DT_TO{0}", index), Convert.ToString(entry.Value.GetDateTo(), CultureInfo.InvariantCulture), false);
            config.Write("FILTER", string.Format("VALUES{0}", index), entry.Value.GetValues(), false);
            config.Write("FILTER", string.Format("VALUES_NOT_IN{0}", index), entry.Value.GetValuesNotIn(), false);
            config.Write("FILTER", string.Format("NEGACE{0}", index), entry.Value.GetNegate(), false);
        }
        config.Save();
        // Only settingsText is updated; persisting it anywhere else is left to whoever reads
        // GetSettingsText.
        this.SetSettingsText(config.GetText());
    }
    
    /// <summary>
    /// Returns true when every enabled criterion names a column of the stated type in the row
    /// source; disabled criteria are not checked, and an empty set is valid.
    /// </summary>
    public bool Validate() {
        bool result = false;
        foreach (KeyValuePair<string, FilterCriterion> entry in this.GetEntries()) {
            if ((entry.Value.GetEnabled() == false)) {
                continue;
            }
            if ((this.GetRowSource().HasColumn(entry.Value.GetColumnName(), entry.Value.GetValueType()) == true)) {
                continue;
            }
            // Stops at the first failing criterion and records which column and value type the row
            // source did not report.
            this.SetStatusMessage(string.Format("Error: selectVarValue {0} colName={1} valType={2}", this.GetSource().ToString(), entry.Value.GetColumnName(), entry.Value.GetValueType().ToString()));
            return result;
        }
        result = true;
        return result;
    }
    
    /// <summary>
    /// Collects the COLUMNTYPE text of each S3LATAB row whose KOD equals code, in the order the
    /// query returns them; it neither reads nor changes the criteria.
    /// </summary>
    public List<string> LoadColumnNames(int code) {
        List<string> result = new List<string>();
        MonS3API.MonS3APIDataBase database = this.GetDatabase();
        string table = "S3LATAB";
        string[] conditions = new string[1];
        conditions[0] = string.Format("WHERE KOD = {0}", code);
        MonS3API.MonS3APIDataSelectResult selectResult = AgendaQueries.Select(database, table, AgendaQueries.Conditions.Create(conditions), ((MonS3API.MonS3APIDataWhatList)(null)), ((MonS3API.MonS3APIDataSortList)(null)), 0, -1);
        MonS3API.MonS3APIDataSelectResult rows = selectResult;
        // A null select result yields an empty list; otherwise the current row is read before Next
        // advances, and the loop ends when Next returns false.
        if ((rows != null)) {
            do  {
                result.Add(rows.GetColByName("COLUMNTYPE").AsString);
            }
            while (rows.Next());
        }
        return result;
    }
    
    /// <summary>
    /// Combines enabled criteria with AND and returns false at the first one that fails; a row the
    /// row source does not have never matches, while an existing row with no enabled criteria
    /// always matches.
    /// </summary>
    public bool MatchesRow(int row) {
        bool result = false;
        if ((this.GetRowSource().HasRow(row) == false)) {
            return result;
        }
        object value = null;
        foreach (KeyValuePair<string, FilterCriterion> entry in this.GetEntries()) {
            if ((entry.Value.GetEnabled() == false)) {
                continue;
            }
            value = this.GetRowSource().GetValue(entry.Value.GetColumnName(), row);
            // A null column value skips the criterion, so it counts as passed rather than failed.
            if ((value == null)) {
                continue;
            }
            EntryMeta valueType = entry.Value.GetValueType();
            // Any EntryMeta value without a case below also counts as passed.
            switch (valueType) {
                case EntryMeta.Text:
                case EntryMeta.PoznamkovyBlok:
                    // Example: value "XABCY", filter "abc", partial on: "xabcy" contains "abc", so
                    // it passes; with negate set, the row is rejected.
                    if ((this.MatchText(value.ToString(), entry.Value.GetValue(), entry.Value.GetPartialMatch(), entry.Value.GetNegate()) == false)) {
                        return result;
                    }
                    break;
                case EntryMeta.CiselnaHodnota:
                    // Unboxing requires the row source to return a boxed decimal here, a DateTime
                    // for Datum and a bool for LogickaHodnota; any other boxed type throws
                    // InvalidCastException.
                    if ((this.MatchNumber(((decimal)(value)), entry.Value.GetValueFrom(), entry.Value.GetValueTo(), entry.Value.GetNegate()) == false)) {
                        return result;
                    }
                    break;
                case EntryMeta.Datum:
                    if ((this.MatchDate(((DateTime)(value)), entry.Value.GetDateFrom(), entry.Value.GetDateTo(), entry.Value.GetNegate()) == false)) {
                        return result;
                    }
                    break;
                case EntryMeta.LogickaHodnota:
                    if ((this.MatchBool(((bool)(value)), entry.Value.GetValuesNotIn(), entry.Value.GetNegate()) == false)) {
                        return result;
                    }
                    break;
                case EntryMeta.Vycet:
                    // The whole Values string is compared to the row value as an exact match apart
                    // from case; it is not split into separate items.
                    if ((this.MatchText(value.ToString(), entry.Value.GetValues(), false, entry.Value.GetNegate()) == false)) {
                        return result;
                    }
                    break;
            }
        }
        result = true;
        return result;
    }
    
    /// <summary>
    /// Builds text such as "A [abc] cs AND B od 10 do 20 (negace)", where A and B are the captions
    /// the row source reports for each enabled criterion's column, in dictionary order.
    /// </summary>
    public string BuildDescription() {
        string result = string.Empty;
        foreach (KeyValuePair<string, FilterCriterion> entry in this.GetEntries()) {
            if ((entry.Value.GetEnabled() == false)) {
                continue;
            }
            string description = string.Format("{0}", this.GetRowSource().GetCaption(entry.Value.GetColumnName()));
            EntryMeta valueType = entry.Value.GetValueType();
            switch (valueType) {
                case EntryMeta.Text:
                case EntryMeta.PoznamkovyBlok:
                    description = (description + string.Format(" [{0}]", entry.Value.GetValue()));
                    if ((entry.Value.GetPartialMatch() == true)) {
                        description = (description + " cs");
                    }
                    break;
                case EntryMeta.CiselnaHodnota:
                    description = (description + string.Format(" od {0} do {1}", entry.Value.GetValueFrom().ToString(), entry.Value.GetValueTo().ToString()));
                    break;
                case EntryMeta.Datum:
                    // A DateTime.MinValue bound is shown as "prázdné", mirroring how MatchDate
                    // treats MinValue as an empty bound.
                    description = (description + string.Format(" od {0} do {1}", ((entry.Value.GetDateFrom() == DateTime.MinValue) ? "prázdné" : entry.Value.GetDateFrom().ToShortDateString()), ((entry.Value.GetDateTo() == DateTime.MinValue) ? "prázdné" : entry.Value.GetDateTo().ToShortDateString())));
                    break;
                case EntryMeta.LogickaHodnota:
                    // Shows the expected boolean, the ValuesNotIn flag, as Ano or Ne.
                    description = (description + string.Format(" [{0}]", ((entry.Value.GetValuesNotIn() == true) ? "Ano" : "Ne")));
                    break;
                case EntryMeta.Vycet:
                    description = (description + string.Format(" [{0}]", entry.Value.GetValues()));
                    break;
            }
            if ((entry.Value.GetNegate() == true)) {
                description = (description + " (negace)");
            }
            // The separator goes in only once something is already in result, so a single
            // criterion produces no " AND ".
            if ((string.IsNullOrEmpty(result) != true)) {
                result = (result + " AND ");
            }
            result = (result + description);
        }
        return result;
    }
    
    private bool MatchText(string value, string filter, bool partial, bool negate) {
        bool result = false;
        // Both sides are lowered with the current culture, so matching ignores case in either
        // mode.
        string valueLower = value.ToLower();
        string filterLower = filter.ToLower();
        // With partial on, an empty filter is contained in every value and matches all rows; with
        // it off, an empty filter matches only an empty value.
        if ((partial == true)) {
            result = valueLower.Contains(filterLower);
        }
        else {
            result = (filterLower == valueLower);
        }
        if ((negate == true)) {
            result = (result == false);
        }
        return result;
    }
    
    private bool MatchBool(bool value, bool expected, bool negate) {
        bool result = false;
        // The value must equal expected; negate inverts the outcome.
        result = (value == expected);
        if ((negate == true)) {
            result = (result == false);
        }
        return result;
    }
    
    private bool MatchNumber(decimal value, decimal from, decimal to, bool negate) {
        bool result = false;
        // Both bounds are inclusive. Example: from 10, to 20 accepts 10, 15 and 20; the default 0
        // to 0 accepts only 0, and from greater than to accepts nothing unless negated.
        result = ((value >= from)
                    && (value <= to));
        if ((negate == true)) {
            result = (result == false);
        }
        return result;
    }
    
    /// <summary>
    /// Only the date part is compared, so the time of day never affects the result.
    /// </summary>
    private bool MatchDate(DateTime value, DateTime from, DateTime to, bool negate) {
        bool result = false;
        // With both bounds empty, the criterion selects rows whose own date is the empty MinValue
        // date.
        if (((from.Date == DateTime.MinValue.Date)
                    && (to.Date == DateTime.MinValue.Date))) {
            result = (value.Date == DateTime.MinValue.Date);
        }
        else {
            // An empty upper bound makes the range open-ended: from day D and an empty to accept
            // every date on or after D, while an empty from with a set to accepts everything up to
            // to.
            if ((to.Date == DateTime.MinValue.Date)) {
                to = DateTime.MaxValue.Date;
            }
            result = ((value.Date >= from.Date)
                        && (value.Date <= to.Date));
        }
        if ((negate == true)) {
            result = (result == false);
        }
        return result;
    }
}

/// <summary>
/// Typed access to one INI file through the Win32 private profile functions; every call goes to the
/// file at path, and no values are cached.
/// </summary>
internal sealed class IniFile {
    
    private string path;
    
    [System.Runtime.InteropServices.DllImportAttribute("kernel32", EntryPoint="GetPrivateProfileString")]
    private static extern int GetPrivateProfileString(string section, string key, string defaultValue, System.Text.StringBuilder result, int size, string filePath);
    
    [System.Runtime.InteropServices.DllImportAttribute("kernel32", EntryPoint="WritePrivateProfileString")]
    private static extern long WritePrivateProfileString(string section, string key, string value, string filePath);
    
    public IniFile(string path) {
        this.path = path;
    }
    
    public string ReadString(string section, string key, string defaultValue) {
        string result = defaultValue;
        // Values longer than the buffer's 32767 characters come back truncated.
        System.Text.StringBuilder buffer = new System.Text.StringBuilder(32767);
        // The API copies defaultValue into the buffer when the section or key is absent, so result
        // is taken from the buffer in every case and the API's return value is not used.
        GetPrivateProfileString(section, key, defaultValue, buffer, 32767, this.path);
        result = buffer.ToString();
        return result;
    }
    
    /// <summary>
    /// TryParse sets result to 0 when it fails, which is why the default is assigned again
    /// afterwards.
    /// </summary>
    public int ReadInt(string section, string key, int defaultValue) {
        int result = defaultValue;
        string text = this.ReadString(section, key, string.Empty);
        // An empty string or text that fails to parse counts as missing and keeps the default.
        if ((text != string.Empty) && !Int32.TryParse(text, out result)) {
            result = defaultValue;
        }
        return result;
    }
    
    public bool ReadBool(string section, string key, bool defaultValue) {
        bool result = defaultValue;
        string text = this.ReadString(section, key, string.Empty);
        if ((text != string.Empty)) {
            // Any non-empty text other than "0" reads as true: "1", "false" and "no" all give
            // true.
            result = (text != "0");
        }
        return result;
    }
    
    public decimal ReadDecimal(string section, string key, decimal defaultValue) {
        decimal result = defaultValue;
        string text = this.ReadString(section, key, string.Empty);
        if ((text != string.Empty)) {
            // An unparsable value keeps the default. Reading and WriteDecimal both use the
            // current culture, so a file moved between regional settings may not parse.
            if (!Decimal.TryParse(text, out result)) {
                result = defaultValue;
            }
        }
        return result;
    }
    
    /// <summary>
    /// The result of WritePrivateProfileString is not examined, so this method, like the other
    /// Write methods, returns true in every case.
    /// </summary>
    public bool WriteString(string section, string key, string value) {
        string sectionName = section;
        string keyName = key;
        string valueText = value;
        WritePrivateProfileString(sectionName, keyName, valueText, this.path);
        return true;
    }
    
    public bool WriteInt(string section, string key, int value) {
        string sectionName = section;
        string keyName = key;
        string valueText = value.ToString();
        WritePrivateProfileString(sectionName, keyName, valueText, this.path);
        return true;
    }
    
    /// <summary>
    /// Writes "1" or "0", which ReadBool reads back as true and false.
    /// </summary>
    public bool WriteBool(string section, string key, bool value) {
        string valueText = "0";
        if ((value == true)) {
            valueText = "1";
        }
        WritePrivateProfileString(section, key, valueText, this.path);
        return true;
    }
    
    public bool WriteDecimal(string section, string key, decimal value) {
        string sectionName = section;
        string keyName = key;
        // Formats with the current culture, the same culture ReadDecimal parses with.
        string valueText = value.ToString();
        WritePrivateProfileString(sectionName, keyName, valueText, this.path);
        return true;
    }
    
    public string GetPath() {
        return this.path;
    }
    
    protected void SetPath(string value) {
        this.path = value;
    }
}

/// <summary>
/// Two-state switch with a caption; state true shows picShow and the on text, state false shows
/// picHide and the off text. Clicking any part flips the state and then invokes toggled.
/// </summary>
public sealed class ToggleIndicator : UserControl {
    
    /// <summary>
    /// Delegate chain for the change callback, managed through AddToggled and RemoveToggled and
    /// invoked directly by the click handlers.
    /// </summary>
    private EventHandler toggled;
    
    /// <summary>
    /// Starts in the true state, so the on text is shown until SetState or a click changes it.
    /// </summary>
    private bool state = true;
    
    private string onText = "Skrýt filtr";
    
    private string offText = "Zobrazit filtr";
    
    private Color hoverColor = Color.Blue;
    
    private Color normalColor = Color.Black;
    
    private System.ComponentModel.IContainer components;
    
    private System.Windows.Forms.PictureBox picShow;
    
    private System.Windows.Forms.Label lblText;
    
    private System.Windows.Forms.PictureBox picHide;
    
    public ToggleIndicator() {
        this.InitializeComponent();
        // Must run after InitializeComponent because it touches the child controls; it replaces
        // the designer placeholder caption with the text for the current state.
        this.UpdateView();
        // A no-op subscriber keeps toggled non-null, which the click handlers rely on because they
        // invoke it without a null check.
        this.AddToggled(new EventHandler(this.IgnoreEvent));
    }
    
    /// <summary>
    /// Lock-free add: combines the handler with a snapshot of the chain and installs the result
    /// only if the field still holds that snapshot; otherwise it retries with the newer chain.
    /// </summary>
    public void AddToggled(EventHandler handler) {
        EventHandler current = toggled;
        EventHandler previous;
        do {
            previous = current;
            EventHandler combined = ((EventHandler)(System.Delegate.Combine(previous, handler)));
            current = System.Threading.Interlocked.CompareExchange(ref toggled, combined, previous);
        }
        while ((current != previous));
    }
    
    /// <summary>
    /// Same compare-and-retry loop as AddToggled, removing the handler from the current chain
    /// instead.
    /// </summary>
    public void RemoveToggled(EventHandler handler) {
        EventHandler current = toggled;
        EventHandler previous;
        do {
            previous = current;
            EventHandler remaining = ((EventHandler)(System.Delegate.Remove(previous, handler)));
            current = System.Threading.Interlocked.CompareExchange(ref toggled, remaining, previous);
        }
        while ((current != previous));
    }
    
    public bool GetState() {
        return this.state;
    }
    
    /// <summary>
    /// Changing the state in code refreshes the view but does not invoke toggled; only clicks do.
    /// </summary>
    public void SetState(bool value) {
        this.state = value;
        this.UpdateView();
    }
    
    public string GetOnText() {
        return this.onText;
    }
    
    public void SetOnText(string value) {
        this.onText = value;
        this.UpdateView();
    }
    
    public string GetOffText() {
        return this.offText;
    }
    
    public void SetOffText(string value) {
        this.offText = value;
        this.UpdateView();
    }
    
    public void IgnoreEvent(object sender, EventArgs e) {
    }
    
    /// <summary>
    /// Both pictures sit at the same location, so showing exactly one of them makes them look like
    /// one icon that changes.
    /// </summary>
    private void UpdateView() {
        this.picShow.Visible = this.GetState();
        this.picHide.Visible = (this.GetState() == false);
        this.lblText.Text = ((this.GetState() == true) ? this.GetOnText() : this.GetOffText());
        // DoEvents processes pending window messages so the change is painted at once, which also
        // means other queued events can run before this method returns.
        System.Windows.Forms.Application.DoEvents();
    }
    
    /// <summary>
    /// SetState runs before toggled is invoked, so handlers that read GetState see the new value;
    /// the EventArgs argument is null.
    /// </summary>
    private void OnControlClick(object sender, EventArgs e) {
        this.SetState((this.GetState() == false));
        this.toggled(this, null);
    }
    
    private void OnLabelClick(object sender, EventArgs e) {
        this.SetState((this.GetState() == false));
        this.toggled(this, null);
    }
    
    private void OnShowPictureClick(object sender, EventArgs e) {
        this.SetState((this.GetState() == false));
        this.toggled(this, null);
    }
    
    private void OnHidePictureClick(object sender, EventArgs e) {
        this.SetState((this.GetState() == false));
        this.toggled(this, null);
    }
    
    /// <summary>
    /// Each child has its own enter and leave handlers that set the label color, so the caption
    /// stays highlighted while the pointer is over any part of the control.
    /// </summary>
    private void OnControlMouseEnter(object sender, EventArgs e) {
        this.lblText.ForeColor = this.hoverColor;
    }
    
    private void OnControlMouseLeave(object sender, EventArgs e) {
        this.lblText.ForeColor = this.normalColor;
    }
    
    private void OnLabelMouseEnter(object sender, EventArgs e) {
        this.lblText.ForeColor = this.hoverColor;
    }
    
    private void OnLabelMouseLeave(object sender, EventArgs e) {
        this.lblText.ForeColor = this.normalColor;
    }
    
    private void OnShowPictureMouseEnter(object sender, EventArgs e) {
        this.lblText.ForeColor = this.hoverColor;
    }
    
    private void OnShowPictureMouseLeave(object sender, EventArgs e) {
        this.lblText.ForeColor = this.normalColor;
    }
    
    private void OnHidePictureMouseEnter(object sender, EventArgs e) {
        this.lblText.ForeColor = this.hoverColor;
    }
    
    private void OnHidePictureMouseLeave(object sender, EventArgs e) {
        this.lblText.ForeColor = this.normalColor;
    }
    
    /// <summary>
    /// components is not assigned in InitializeComponent, so it stays null and only the base
    /// disposal runs.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (((disposing 
                    && (this.components != null))
                    == true)) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    
    /// <summary>
    /// Designer-style setup: the two icon images come from this type's resources under
    /// picShow.Image and picHide.Image, and all four parts share the same hover and click handling.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToggleIndicator));
        this.picShow = new System.Windows.Forms.PictureBox();
        this.lblText = new System.Windows.Forms.Label();
        this.picHide = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.picShow)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picHide)).BeginInit();
        this.SuspendLayout();
        this.picShow.Image = ((System.Drawing.Image)(resources.GetObject("picShow.Image")));
        this.picShow.Location = new System.Drawing.Point(1, 1);
        this.picShow.Name = "picShow";
        this.picShow.Size = new System.Drawing.Size(16, 16);
        this.picShow.SizeMode = PictureBoxSizeMode.AutoSize;
        this.picShow.TabIndex = 0;
        this.picShow.TabStop = false;
        this.picShow.MouseLeave += new System.EventHandler(this.OnShowPictureMouseLeave);
        this.picShow.Click += new System.EventHandler(this.OnShowPictureClick);
        this.picShow.MouseEnter += new System.EventHandler(this.OnShowPictureMouseEnter);
        this.lblText.AutoSize = true;
        this.lblText.Location = new System.Drawing.Point(21, 2);
        this.lblText.Name = "lblText";
        this.lblText.Size = new System.Drawing.Size(13, 13);
        this.lblText.TabIndex = 1;
        this.lblText.Text = "xx";
        this.lblText.MouseLeave += new System.EventHandler(this.OnLabelMouseLeave);
        this.lblText.Click += new System.EventHandler(this.OnLabelClick);
        this.lblText.MouseEnter += new System.EventHandler(this.OnLabelMouseEnter);
        this.picHide.Image = ((System.Drawing.Image)(resources.GetObject("picHide.Image")));
        this.picHide.Location = new System.Drawing.Point(1, 1);
        this.picHide.Name = "picHide";
        this.picHide.Size = new System.Drawing.Size(16, 16);
        this.picHide.SizeMode = PictureBoxSizeMode.AutoSize;
        this.picHide.TabIndex = 2;
        this.picHide.TabStop = false;
        this.picHide.MouseLeave += new System.EventHandler(this.OnHidePictureMouseLeave);
        this.picHide.Click += new System.EventHandler(this.OnHidePictureClick);
        this.picHide.MouseEnter += new System.EventHandler(this.OnHidePictureMouseEnter);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.Controls.Add(this.lblText);
        this.Controls.Add(this.picShow);
        this.Controls.Add(this.picHide);
        this.Cursor = Cursors.Hand;
        this.DoubleBuffered = true;
        this.Name = "LightSwitch";
        this.Size = new System.Drawing.Size(150, 18);
        this.MouseLeave += new System.EventHandler(this.OnControlMouseLeave);
        this.Click += new System.EventHandler(this.OnControlClick);
        this.MouseEnter += new System.EventHandler(this.OnControlMouseEnter);
        ((System.ComponentModel.ISupportInitialize)(this.picShow)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picHide)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
