/*
 * Loads a plugin assembly that sits beside the file named by ReportParameters.GetSecondValue(),
 * creates one instance of a type named from StringTable, copies settings from the three parameter
 * objects into it and calls DoWork. RunPlugin is the entry point: it calls TryLoadPlugin, which
 * reports any failure through AppSettings.ShowErrorMessage and returns false, so DoWork runs only
 * on an instance that was fully set up. All state comes from the constructor arguments and stays
 * in public properties that callers may replace before RunPlugin.
 */
using System;
using System.IO;
using System.Reflection;

/// <summary>
/// Metody a operace nad pluginem.
/// </summary>
internal sealed class PluginHost
{

	/// <summary>
	/// Instance created by TryLoadPlugin; null until a load succeeds.
	/// </summary>
	private landario.IPluginBase m_Plugin = null;

	/// <summary>
	/// The arguments are stored as given; TryLoadPlugin and PluginPath read them later, so none of
	/// them may be null when RunPlugin is called.
	/// </summary>
	public PluginHost(AgendaSession sta, SummaryReport db, ImportOptions rep, string plug)
	{
		AppSettings = sta;
		ReportOptionsValue = db;
		ReportParameters = rep;
		OtherSettings = plug;
	}

	#region Parameters

	/// <summary>
	/// Programové parametry pro plugin.
	/// </summary>
	private AgendaSession m_AppSettings = null;

	public AgendaSession AppSettings
	{
		get { return m_AppSettings; }
		set { m_AppSettings = value; }
	}

	/// <summary>
	/// Parametry nastavené z dílčího programu s tabulkou dat.
	/// </summary>
	private SummaryReport m_ReportOptionsValue = null;

	public SummaryReport ReportOptionsValue
	{
		get { return m_ReportOptionsValue; }
		set { m_ReportOptionsValue = value; }
	}

	/// <summary>
	/// Parametry nastavené formulářem pro výběr období a výpis dat.
	/// </summary>
	private ImportOptions m_ReportParameters = null;

	public ImportOptions ReportParameters
	{
		get { return m_ReportParameters; }
		set { m_ReportParameters = value; }
	}

	/// <summary>
	/// Rezervovaný parametr.
	/// </summary>
	private string m_OtherSettings = null;

	public string OtherSettings
	{
		get { return m_OtherSettings; }
		set { m_OtherSettings = value; }
	}

	#endregion

	/// <summary>
	/// Cesta a název DLL souboru.
	/// </summary>
	public string PluginPath
	{
		get
		{
			// The path is rebuilt on each read, so a change to ReportParameters takes effect at
			// once.
			string format = StringTable.bct(1604435663);
			// The directory and the name without extension both come from the same value; the
			// format string then joins them, so the plugin file must sit in that file's directory
			// and share its base name.
			string directory = UiHelpers.ControlHelper.AppendSeparator(UiHelpers.ControlHelper.DirectoryName(ReportParameters.GetSecondValue()));
			string retVal = string.Format(format, directory, UiHelpers.ControlHelper.FileNameWithoutExtension(ReportParameters.GetSecondValue()));

			return retVal;
		}
	}

	/// <summary>
	/// Volání zaváděcí metody pluginu.
	/// </summary>
	public bool RunPlugin()
	{
		bool retVal = false;
		// On failure the error has already been shown, so the caller only gets false.
		if (!TryLoadPlugin()) { return retVal; }

		m_Plugin.DoWork();
		retVal = true;

		return retVal;
	}

	/// <summary>
	/// Načtení DLL.
	/// </summary>
	private bool TryLoadPlugin()
	{
		bool retVal = false;
		// Cleared first so that a failed attempt leaves no instance from an earlier call.
		m_Plugin = null;

		if (!File.Exists(PluginPath))
		{
			AppSettings.ShowErrorMessage(string.Format(StringTable.bct(1604435710), PluginPath));
			return retVal;
		}

		try
		{
			Assembly asm = Assembly.LoadFile(PluginPath);
			// If the named type is not found, CreateInstance returns null and the next assignment
			// throws, which lands in the catch below; a type that does not implement the interface
			// fails at the cast in the same way.
			m_Plugin = (landario.IPluginBase)asm.CreateInstance(StringTable.bct(1604435541));
			// Every value is copied before DoWork is called, so the plugin sees one snapshot of
			// the session and report data.
			m_Plugin.ClearData = ReportOptionsValue.ClearOnStart();
			m_Plugin.FilesToDeletedOnExit = AppSettings.FileNames;
			m_Plugin.Money = AppSettings.Money;
			m_Plugin.OtherSettings = OtherSettings;
			m_Plugin.ProgramPath = AppSettings.BaseDirectory;
			m_Plugin.ReportDataSet = ReportOptionsValue.DataTables();
			m_Plugin.ReportDatumDo = ReportOptionsValue.PeriodEnd();
			m_Plugin.ReportDatumOd = ReportOptionsValue.PeriodStart();
			m_Plugin.TempPath = AppSettings.TempDirectory;
			m_Plugin.UserSettingsFile = AppSettings.AgendaFileName;
			m_Plugin.ZiskovostProgramVersion = AppSettings.ProductVersion;
		}
		catch (Exception ex)
		{
			// The message carries both the path and the exception text.
			AppSettings.ShowErrorMessage(string.Format(StringTable.bct(1604435578), PluginPath, ex.Message));
			return retVal;
		}

		retVal = true;
		return retVal;
	}

}
