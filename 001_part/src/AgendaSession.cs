/*
 * Holds the state for one run of the tool and sets it up from the command line. InitializeSession
 * reads tagged values out of Environment.CommandLine through TryExtractValue and derives the
 * agenda and data folders from the year folder with GetParentPath. It then loads the external API
 * DLL, connects and logs in to the program data, connects the agenda and reads its year, name and
 * settings, and finally LoadPages collects the page files beside the executable. Most steps show
 * an error box and return false on failure, and the MoneyProperty in Money carries the paths,
 * names and API handles that later steps read. Message boxes shown through ShowMessage first hide
 * the shared ProgressForm, and RestoreDataFiles applies a stored data table only when a marker
 * value in two INI files differs.
 */
using MonS3API;
using landario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

internal sealed class AgendaSession
{
    /// <summary>
    /// The progress window is created once in the constructor with a back-reference to this
    /// session, and ShowProgress and HideProgress reuse it.
    /// </summary>
    private ProgressForm progressForm;
    private AppConfig config;
    private ToolStrip menuStrip;
    private bool isDebugMode = false;
    private bool isReadOnly = false;
    private ProcessStartInfo processInfo;
    /// <summary>
    /// InitializeSession resets this to false and sets it to true only when the command line
    /// carries a configuration value.
    /// </summary>
    private bool isSilent = false;
    private string configName;
    private bool cancelRequested = false;
    private MoneyProperty money;
    private ToggleFlags2 toggleFlags;
    /// <summary>
    /// LoadPages fills this with one ImportOptions per matching file. It appends without clearing,
    /// so a second LoadPages call would add duplicates.
    /// </summary>
    private List<ImportOptions> pageList;
    private LoginChecker loginChecker;
    private ISettingsStore shortcutMenu;
    private string lastMessage;
    private int retryCount;
    private DateTime lastUpdated;
    private bool isConnected;
    private bool isDirty;
    /// <summary>
    /// Holds files found beside the configuration named on the command line. InitializeSession
    /// appends to this list without clearing it.
    /// </summary>
    private List<string> fileNames;

    /// <summary>
    /// The collections and the MoneyProperty are created here so that InitializeSession and
    /// LoadPages can add to them without null checks. The public setters can still replace them.
    /// </summary>
    public AgendaSession()
    {
        this.progressForm = new ProgressForm(this);
        this.Money = new MoneyProperty();
        this.ToggleFlags = new ToggleFlags2();
        this.PageList = new List<ImportOptions>();
        this.FileNames = new List<string>();
    }

    public AppConfig Config
    {
        get
        {
            return this.config;
        }
        set
        {
            this.config = value;
        }
    }

    public ToolStrip MenuStrip
    {
        get
        {
            return this.menuStrip;
        }
        set
        {
            this.menuStrip = value;
        }
    }

    public string BaseDirectory
    {
        get
        {
            // This is the application base folder with a separator appended, so the other path
            // properties can concatenate file names to it directly.
            return UiHelpers.ControlHelper.AppendSeparator(AppDomain.CurrentDomain.BaseDirectory);
        }
    }

    public string TempDirectory
    {
        get
        {
            // This is the system temp path with a separator, followed by a fixed subfolder name
            // from the string table.
            string str = StringTable.Get(1604428116);
            return (UiHelpers.ControlHelper.AppendSeparator(Path.GetTempPath()) + str);
        }
    }

    public string ConfigFilePath
    {
        get
        {
            string str = StringTable.Get(1604428130);
            return (this.BaseDirectory + str);
        }
    }

    public string AgendaFileName
    {
        get
        {
            string str = StringTable.Get(1604428053);
            // This combines the agenda folder with the file-name form of the configuration name.
            // It is only meaningful after InitializeSession has filled both, and InitializeSession
            // passes it to the ISettingsStore it creates.
            return string.Format(str, this.Money.AgendaPath, this.Money.ConfigNameForFile);
        }
    }

    public string AgendaPathText
    {
        get
        {
            string str = StringTable.Get(1604428092);
            return string.Format(str, this.Money.AgendaPath);
        }
    }

    public string DataPathText
    {
        get
        {
            string str = StringTable.Get(1604428066);
            return string.Format(str, this.Money.DataPath);
        }
    }

    public string CommonDataDirectory
    {
        get
        {
            // This is the machine-wide application data folder plus a fixed name. RestoreDataFiles
            // opens this path directly as an INI file.
            string specialFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string str2 = StringTable.Get(1604428488);
            return (UiHelpers.ControlHelper.AppendSeparator(specialFolder) + str2);
        }
    }

    public string ProgressFilePath
    {
        get
        {
            string str = StringTable.Get(1604428525);
            return string.Format(str, this.BaseDirectory);
        }
    }

    public string DataFilePath
    {
        get
        {
            string str = StringTable.Get(1604428425);
            return (this.BaseDirectory + str);
        }
    }

    public bool IsDebugMode
    {
        get
        {
            return this.isDebugMode;
        }
        set
        {
            this.isDebugMode = value;
        }
    }

    public bool IsReadOnly
    {
        get
        {
            return this.isReadOnly;
        }
        set
        {
            this.isReadOnly = value;
        }
    }

    public ProcessStartInfo ProcessInfo
    {
        get
        {
            return this.processInfo;
        }
        set
        {
            this.processInfo = value;
        }
    }

    public bool IsSilent
    {
        get
        {
            return this.isSilent;
        }
        set
        {
            this.isSilent = value;
        }
    }

    public string ConfigName
    {
        get
        {
            return this.configName;
        }
        set
        {
            this.configName = value;
        }
    }

    public bool CancelRequested
    {
        get
        {
            return this.cancelRequested;
        }
        set
        {
            this.cancelRequested = value;
        }
    }

    public string ProductVersion
    {
        get
        {
            return Application.ProductVersion;
        }
    }

    public string VersionParts
    {
        get
        {
            string productVersion = Application.ProductVersion;
            string[] split = productVersion.Split(new char[] { '.' });
            return string.Format(StringTable.Get(1604428472), split[0], split[1], split[2]);
        }
    }

    public DateTime BuildDate
    {
        get
        {
            return new DateTime(2025, 2, 20);
        }
    }

    public string ProductName
    {
        get
        {
            return StringTable.Get(1604419916);
        }
    }

    public MoneyProperty Money
    {
        get
        {
            return this.money;
        }
        set
        {
            this.money = value;
        }
    }

    public ToggleFlags2 ToggleFlags
    {
        get
        {
            return this.toggleFlags;
        }
        set
        {
            this.toggleFlags = value;
        }
    }

    public List<ImportOptions> PageList
    {
        get
        {
            return this.pageList;
        }
        set
        {
            this.pageList = value;
        }
    }

    public LoginChecker LoginChecker
    {
        get
        {
            return this.loginChecker;
        }
        set
        {
            this.loginChecker = value;
        }
    }

    public ISettingsStore ShortcutMenu
    {
        get
        {
            return this.shortcutMenu;
        }
        set
        {
            this.shortcutMenu = value;
        }
    }

    public string LastMessage
    {
        get
        {
            return this.lastMessage;
        }
        set
        {
            this.lastMessage = value;
        }
    }

    public int RetryCount
    {
        get
        {
            return this.retryCount;
        }
        set
        {
            this.retryCount = value;
        }
    }

    public DateTime LastUpdated
    {
        get
        {
            return this.lastUpdated;
        }
        set
        {
            this.lastUpdated = value;
        }
    }

    public bool IsConnected
    {
        get
        {
            return this.isConnected;
        }
        set
        {
            this.isConnected = value;
        }
    }

    public bool IsDirty
    {
        get
        {
            return this.isDirty;
        }
        set
        {
            this.isDirty = value;
        }
    }

    public List<string> FileNames
    {
        get
        {
            return this.fileNames;
        }
        set
        {
            this.fileNames = value;
        }
    }

    /// <summary>
    /// Holds three booleans that InitializeSession fills from an INI file. The first flag has a
    /// setter only, and InitializeSession always sets the second flag to false.
    /// </summary>
    internal sealed class ToggleFlags2
    {
        private bool firstFlag;
        private bool secondFlag;
        private bool thirdFlag;

        public void SetFirstFlag(bool value)
        {
            this.firstFlag = value;
        }

        public bool GetSecondFlag()
        {
            return this.secondFlag;
        }

        public void SetSecondFlag(bool value)
        {
            this.secondFlag = value;
        }

        public bool GetThirdFlag()
        {
            return this.thirdFlag;
        }

        public void SetThirdFlag(bool value)
        {
            this.thirdFlag = value;
        }
    }

    public void ShowProgress(string text, bool value)
    {
        // Showing the form and briefly making it topmost, with a message pump in between, brings
        // it in front of other windows. TopMost is then cleared so that later dialogs are not
        // stuck behind it.
        this.progressForm.Show();
        this.progressForm.TopMost = true;
        Application.DoEvents();
        this.progressForm.TopMost = false;
        this.progressForm.SetStatus(text);
        this.progressForm.SetStatus(value);
        // The second DoEvents lets the new status text paint while the caller keeps the UI thread
        // busy with long work.
        Application.DoEvents();
    }

    public void HideProgress()
    {
        this.progressForm.Hide();
        Application.DoEvents();
    }

    public DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        // The progress window is hidden before any message box, so the box does not appear
        // alongside a stale progress display.
        this.HideProgress();
        return MessageBox.Show(text, caption, buttons, icon);
    }

    public DialogResult ShowInfoMessage(string text)
    {
        string message = text;
        return this.ShowMessage(message, StringTable.Get(1604391083), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    public DialogResult ShowErrorMessage(string text)
    {
        string message = text;
        return this.ShowMessage(message, StringTable.Get(1604393599), MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public bool EnsureDirectory(string path)
    {
        // Returns true when the folder already exists or was created. A creation failure is
        // reported with the path and the exception text, and the method returns false.
        bool flag = false;
        if (!Directory.Exists(path))
        {
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception exception)
            {
                this.ShowErrorMessage(string.Format(StringTable.Get(1604428459), path, exception.Message));
                return flag;
            }
        }
        flag = true;
        return flag;
    }

    public bool LoadLicense(bool basicCheck, bool option)
    {
        bool flag = false;
        string str = string.Empty;
        // The license object is built the same way for both checks. Its inputs are a fixed numeric
        // pair, the product name, the three-part version, two string-table values and a file path
        // under the common application data folder.
        LicenseInfo license = new LicenseInfo(0xc08b, 20, this.ProductName, this.VersionParts, StringTable.Get(1604428338), StringTable.Get(1604428324), UiHelpers.ControlHelper.AppendSeparator(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)) + StringTable.Get(1604428786), false, str);
        // basicCheck selects the parameterless Check; otherwise option is passed to Check(option).
        // On success both branches copy the same five values into this session, and on failure
        // those properties keep their earlier values.
        if (basicCheck)
        {
            if (license.Check())
            {
                this.LastMessage = license.GetMessage();
                this.RetryCount = license.GetRetryCount();
                this.LastUpdated = license.GetLastUpdated();
                this.IsConnected = license.GetIsConnected();
                this.IsDirty = license.GetIsDirty();
                flag = true;
            }
            return flag;
        }
        if (license.Check(option))
        {
            this.LastMessage = license.GetMessage();
            this.RetryCount = license.GetRetryCount();
            this.LastUpdated = license.GetLastUpdated();
            this.IsConnected = license.GetIsConnected();
            this.IsDirty = license.GetIsDirty();
            flag = true;
        }
        return flag;
    }

    public bool InitializeSession()
    {
        string value;
        bool flag = false;
        // Debug mode is on only when a marker file exists in the base folder. The marker file's
        // name comes from the string table.
        this.IsDebugMode = File.Exists(string.Format(StringTable.Get(1604428733), this.BaseDirectory));
        this.IsSilent = false;
        // A configuration value on the command line turns on silent mode. Every file in that
        // configuration's folder that matches a pattern built from its base name is then recorded
        // in FileNames.
        if (this.TryExtractValue(StringTable.Get(1604417470), Environment.CommandLine, out value))
        {
            this.IsSilent = true;
            this.ConfigName = value;
            foreach (string file in Directory.GetFiles(UiHelpers.ControlHelper.DirectoryName(this.ConfigName), string.Format(StringTable.Get(1604428704), UiHelpers.ControlHelper.FileNameWithoutExtension(this.ConfigName))))
            {
                this.FileNames.Add(file);
            }
        }
        if (this.TryExtractValue(StringTable.Get(1604428636), Environment.CommandLine, out value))
        {
            this.Money.YearPath = UiHelpers.ControlHelper.AppendSeparator(value);
        }
        // The year folder is mandatory, because the agenda and data folders below are derived from
        // it.
        if (string.IsNullOrEmpty(this.Money.YearPath))
        {
            this.ShowErrorMessage(StringTable.Get(1604428619));
            return flag;
        }
        // The agenda folder is one level above the year folder and the data folder is two levels
        // above it. Either one is empty when the folder names lack the expected prefixes.
        this.Money.AgendaPath = this.GetParentPath(this.Money.YearPath, true);
        this.Money.DataPath = this.GetParentPath(this.Money.YearPath, false);
        if (this.TryExtractValue(StringTable.Get(1604428596), Environment.CommandLine, out value))
        {
            this.Money.Password = value;
        }
        if (this.TryExtractValue(StringTable.Get(1604428581), Environment.CommandLine, out value))
        {
            this.Money.ConfigName = value;
        }
        if (this.TryExtractValue(StringTable.Get(1604432836), Environment.CommandLine, out value))
        {
            this.Money.ProgramPath = UiHelpers.ControlHelper.AppendSeparator(value);
        }
        if (this.TryExtractValue(StringTable.Get(1604429012), Environment.CommandLine, out value))
        {
            this.Money.Version = value;
        }
        decimal version = 0M;
        // The version's separator is swapped for the current culture's decimal separator so
        // TryParse reads it under any locale. A missing version fails the parse.
        if (decimal.TryParse((this.Money.Version ?? string.Empty).Replace(StringTable.Get(1604428995), CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator), out version))
        {
            this.Money.VersionAsDecimal = version;
        }
        else
        {
            this.ShowErrorMessage(StringTable.Get(1604429051));
            return flag;
        }
        // Each extension is the extension of the folder name with a string-table string removed.
        // SetAgenda and GetYear below use these values to pick the agenda and the year.
        this.Money.AgendaExt = UiHelpers.ControlHelper.Extension(UiHelpers.ControlHelper.RemoveSeparator(this.Money.AgendaPath)).Replace(StringTable.Get(1604428995), string.Empty);
        this.Money.YearExt = UiHelpers.ControlHelper.Extension(UiHelpers.ControlHelper.RemoveSeparator(this.Money.YearPath)).Replace(StringTable.Get(1604428995), string.Empty);
        // A blank configuration name falls back to a fixed default before the XML and file-name
        // forms are derived from it.
        if (string.IsNullOrWhiteSpace(this.Money.ConfigName))
        {
            this.Money.ConfigName = StringTable.Get(1604428962);
        }
        // Two derived forms of the configuration name are built here. One is encoded as a valid
        // XML name, and the other goes through ReplaceDigitsWith with underscores for use in
        // AgendaFileName.
        this.Money.ConfigNameForXML = XmlConvert.EncodeName(this.Money.ConfigName);
        this.Money.ConfigNameForFile = this.ReplaceDigitsWith(this.Money.ConfigName, '_');
        // The DLL is loaded from the base folder and pointed at the data folder before any
        // instance is requested from it. A load failure is reported with the exception text.
        try
        {
            this.Money.APIDataMain = new MonS3APIDataMain();
            this.Money.APIDataMain.LoadDLL(string.Format(StringTable.Get(1604428880), this.BaseDirectory), StringTable.Get(1604428923), MonS3APIDataMain.MonS3APIDLLType.MonS3API);
            this.Money.APIDataMain.SetDataPath(this.Money.DataPath);
        }
        catch (Exception exception)
        {
            this.ShowErrorMessage(string.Format(StringTable.Get(1604428918), exception.Message));
            return flag;
        }
        try
        {
            // SettingErrorIfColNotFound is set before ConnectData. Login runs only after the
            // program data connects, and a rejected password stops initialization with an error
            // box rather than an exception.
            this.Money.APIDataProgram = this.Money.APIDataMain.GetProgramInstance();
            this.Money.APIDataProgram.SettingErrorIfColNotFound = true;
            this.Money.APIDataProgram.ConnectData();
        }
        catch (Exception exception)
        {
            this.ShowErrorMessage(string.Format(StringTable.Get(1604429209), this.Money.DataPath, exception.Message));
            return flag;
        }
        if (!this.Money.APIDataProgram.Login(this.Money.Password))
        {
            this.ShowErrorMessage(StringTable.Get(1604429168));
            return flag;
        }
        try
        {
            // The agenda instance is given AgendaExt before it connects. A connection failure is
            // reported together with that extension.
            this.Money.APIDataAgenda = this.Money.APIDataMain.GetAgendaInstance();
            this.Money.APIDataAgenda.SetAgenda(this.Money.AgendaExt);
            this.Money.APIDataAgenda.SettingErrorIfColNotFound = true;
            this.Money.APIDataAgenda.ConnectData();
        }
        catch (Exception exception)
        {
            this.ShowErrorMessage(string.Format(StringTable.Get(1604429465), this.Money.AgendaExt, exception.Message));
            return flag;
        }
        // The year record is looked up by YearExt, and its Year feeds YearMenuBuilder.
        // SymbolDomaciMeny is then read from that builder, with an empty string as the default.
        this.Money.APIYear = AgendaQueries.GetYear(this.Money.APIDataAgenda, this.Money.YearExt);
        YearMenuBuilder yearMenu = new YearMenuBuilder(this.Money.APIDataAgenda, StringTable.Get(1604429376), this.Money.APIYear.Year);
        this.Money.SymbolDomaciMeny = yearMenu.GetValue(StringTable.Get(1604429434), StringTable.Get(1604429417), string.Empty);
        this.Money.AgendaName = this.Money.APIDataAgenda.GetAgendaInfo().Name;
        this.Money.AgendaICO = this.Money.APIDataAgenda.GetAgendaInfo().IC;
        this.ShortcutMenu = new ISettingsStore(this, StringTable.Get(1604401889), this.AgendaFileName);
        // These settings come from an INI file in the base folder, and each missing entry reads as
        // false. The second flag is not read from the file and is always false.
        IniFile ini = new IniFile(string.Format(StringTable.Get(1604429332), this.BaseDirectory));
        this.ToggleFlags.SetFirstFlag(ini.ReadBool(StringTable.Get(1604429371), StringTable.Get(1604429353), false));
        this.ToggleFlags.SetSecondFlag(false);
        this.ToggleFlags.SetThirdFlag(ini.ReadBool(StringTable.Get(1604429371), StringTable.Get(1604429778), false));
        // LoadPages always returns true, so reaching this point means initialization succeeded.
        return this.LoadPages();
    }

    public void ShowWarning(string path)
    {
        string str = string.Format(StringTable.Get(1604429821), path);
        // The error box offers only OK, and its result is not used.
        DialogResult result = this.ShowErrorMessage(str);
    }

    public void ShowNotice(string text)
    {
        // The text passes through FormatMessage with a line break before it is shown as
        // information.
        string str = this.FormatMessage(text, true);
        DialogResult result = this.ShowInfoMessage(str);
    }

    public string FormatMessage(string text, bool newLine)
    {
        // The format receives the text plus either Environment.NewLine or a string-table
        // alternative, depending on newLine.
        string format = StringTable.Get(1604442252);
        bool flag = newLine;
        return string.Format(format, text, flag ? Environment.NewLine : StringTable.Get(1604393140));
    }

    public bool RestoreDataFiles()
    {
        bool flag = false;
        // The progress INI file beside the executable must exist; if it is absent, the method
        // reports it and returns false.
        if (!File.Exists(this.ProgressFilePath))
        {
            this.ShowErrorMessage(string.Format(StringTable.Get(1604442403), this.ProgressFilePath));
            return flag;
        }
        IniFile ini = new IniFile(this.ProgressFilePath);
        string progressValue = ini.ReadString(StringTable.Get(1604442790), StringTable.Get(1604442708), string.Empty);
        ini = new IniFile(this.CommonDataDirectory);
        string commonValue = ini.ReadString(StringTable.Get(1604442790), StringTable.Get(1604442708), string.Empty);
        // Equal marker values mean the stored data was already applied, so nothing is read and the
        // call succeeds. When the key is missing from both files, both values are empty and also
        // count as equal.
        if (progressValue == commonValue)
        {
            flag = true;
            return flag;
        }
        // The data file name is built from DataFilePath, and the file is read as XML into a table
        // whose name comes from the string table.
        string dataFile = string.Format(StringTable.Get(1604442689), this.DataFilePath);
        if (!File.Exists(dataFile))
        {
            this.ShowErrorMessage(string.Format(StringTable.Get(1604442403), dataFile));
            return flag;
        }
        DataTable table = new DataTable(StringTable.Get(1604390986));
        try
        {
            table.ReadXml(dataFile);
        }
        catch (Exception exception)
        {
            this.ShowErrorMessage(string.Format(StringTable.Get(1604393579), dataFile, exception.Message));
            return flag;
        }
        // The builder is closed on both the failure path and the success path after Apply. Its
        // error text is included in the failure message.
        ReportBuilder builder = new ReportBuilder(0, null, this.BaseDirectory, this.DataPathText, true);
        builder.SetDebugMode(this.IsDebugMode);
        if (!builder.Apply(table))
        {
            this.ShowErrorMessage(string.Format(StringTable.Get(1604442740), builder.GetError()));
            builder.Close();
            return flag;
        }
        builder.Close();
        // The marker is copied into the common file only after Apply succeeds, so a failed run is
        // retried on the next call.
        ini = new IniFile(this.CommonDataDirectory);
        ini.WriteString(StringTable.Get(1604442790), StringTable.Get(1604442708), progressValue);
        flag = true;
        return flag;
    }

    public bool CheckLogin()
    {
        bool flag = false;
        // Each call creates a new checker over the program API, replacing any earlier one. On
        // failure the checker's code is shown in the error box.
        this.LoginChecker = new LoginChecker(this.Money.APIDataProgram);
        flag = this.LoginChecker.Check();
        if (!flag)
        {
            this.ShowErrorMessage(string.Format(StringTable.Get(1604443077), this.LoginChecker.GetCode()));
        }
        return flag;
    }

    public string ReplaceDigitsWith(string text, char replacement)
    {
        // Null and empty input come back unchanged.
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            string key = text[i].ToString();
            // Each character is compared, as a one-character string, against nine string-table
            // entries. A match is written as the replacement and anything else is copied, so the
            // result has the same length as the input.
            if ((key == StringTable.Get(1604443062))
                || (key == StringTable.Get(1604400721))
                || (key == StringTable.Get(1604400729))
                || (key == StringTable.Get(1604390538))
                || (key == StringTable.Get(1604417414))
                || (key == StringTable.Get(1604443054))
                || (key == StringTable.Get(1604400213))
                || (key == StringTable.Get(1604400221))
                || (key == StringTable.Get(1604443046)))
            {
                builder.Append(replacement);
                continue;
            }
            builder.Append(text[i]);
        }
        return builder.ToString();
    }

    public string ExtractNumber(string text)
    {
        string str = string.Empty;
        if (string.IsNullOrEmpty(text))
        {
            return str;
        }
        // Collects commas, periods and the digits 0 to 9, skips every other character and stops at
        // the first space. For example, "a1b2 c3" gives "12" and "12,5 kg" gives "12,5"; null or
        // empty input gives an empty string.
        foreach (char ch in text)
        {
            switch (ch)
            {
                case ',':
                case '.':
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    str = str + ch;
                    break;
                case ' ':
                    return str;
            }
        }
        return str;
    }

    public bool TryExtractValue(string tag, string text, out string value)
    {
        bool flag = false;
        value = string.Empty;
        // The search runs on an upper-cased copy of the text, so the formatted opening marker
        // matches only if it is itself upper case. The value starts at the tag length plus two
        // characters past the match.
        int index = text.ToUpper().IndexOf(string.Format(StringTable.Get(1604442974), tag));
        if (index < 0)
        {
            return flag;
        }
        string str = text.Substring((index + tag.Length) + 2);
        // The closing marker is searched for only in the text after the opening one, and the value
        // is everything before it. If either marker is missing, the method returns false with an
        // empty value.
        index = str.ToUpper().IndexOf(string.Format(StringTable.Get(1604442954), tag));
        if (index < 0)
        {
            return flag;
        }
        str = str.Substring(0, index);
        // A value wrapped in a pair of quote-like characters loses the first and last character.
        if (str.Length >= 2 && str.StartsWith(StringTable.Get(1604443054)) && str.EndsWith(StringTable.Get(1604443054)))
        {
            value = str.Substring(1, str.Length - 2);
        }
        else
        {
            value = str;
        }
        flag = true;
        return flag;
    }

    public string RemoveTaggedSection(string tag, string text)
    {
        string str = text;
        // The text comes back unchanged when either marker is absent. Otherwise the method removes
        // from the start of the opening marker through the closing match plus the tag length and
        // one more character.
        int index = text.ToUpper().IndexOf(string.Format(StringTable.Get(1604442974), tag));
        if (index < 0)
        {
            return str;
        }
        int num2 = text.ToUpper().IndexOf(string.Format(StringTable.Get(1604442954), tag), index + tag.Length + 2);
        if (num2 < 0)
        {
            return str;
        }
        str = str.Remove(index, (num2 - index) + tag.Length + 1);
        return str;
    }

    private bool LoadPages()
    {
        ConfigFile property = null;
        ImportOptions item = null;
        // Each matching file in the base folder becomes one ImportOptions holding its path and a
        // value read from it, with a string-table default. A file that throws is skipped silently.
        foreach (string str in Directory.GetFiles(this.BaseDirectory, StringTable.Get(1604442951)))
        {
            try
            {
                property = new ConfigFile(str, true);
                item = new ImportOptions();
                item.SetSecondValue(str);
                item.SetFirstValue(property.Read(StringTable.Get(1604401889), StringTable.Get(1604394131), StringTable.Get(1604442997)));
                property.Close();
                property = null;
                this.PageList.Add(item);
            }
            catch
            {
            }
        }
        return true;
    }

    private string GetParentPath(string path, bool agenda)
    {
        string str = string.Empty;
        if (string.IsNullOrEmpty(path))
        {
            return str;
        }
        // Works on the trimmed path without its trailing separator. The last segment must start
        // with a string-table prefix once upper-cased, and the agenda folder is everything before
        // that segment with a separator appended.
        path = UiHelpers.ControlHelper.RemoveSeparator(path.Trim());
        int length = this.LengthAfterLast(path, StringTable.Get(1604443062));
        if (length == -1)
        {
            return str;
        }
        if (!path.Substring(path.Length - length).ToUpper().StartsWith(StringTable.Get(1604429376)))
        {
            return str;
        }
        string str2 = UiHelpers.ControlHelper.AppendSeparator(path.Substring(0, path.Length - length));
        if (agenda)
        {
            str = str2;
            return str;
        }
        // For the data folder the same test is repeated one level up with a second prefix. The
        // result is therefore two levels above the year folder, or empty.
        str2 = UiHelpers.ControlHelper.RemoveSeparator(str2.Trim());
        length = this.LengthAfterLast(str2, StringTable.Get(1604443062));
        if (length == -1)
        {
            return str;
        }
        if (!str2.Substring(str2.Length - length).ToUpper().StartsWith(StringTable.Get(1604442991)))
        {
            return str;
        }
        string parent = UiHelpers.ControlHelper.AppendSeparator(str2.Substring(0, str2.Length - length));
        str = parent;
        return str;
    }

    private int LengthAfterLast(string text, string separator)
    {
        int num = -1;
        if (string.IsNullOrEmpty(text))
        {
            return num;
        }
        // Scans from the end and returns how many characters follow the last occurrence, so
        // "ab_cd" with "_" gives 2. It returns -1 for empty text or no occurrence, and a separator
        // longer than one character never matches.
        for (int i = text.Length - 1; i >= 0; i--)
        {
            if (text[i].ToString() == separator)
            {
                num = (text.Length - i) - 1;
                break;
            }
        }
        return num;
    }
}
