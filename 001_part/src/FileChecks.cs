using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Třída pro práci s licencí.
/// </summary>
internal static class FileChecks
{

	/// <summary>
	/// Kontrola max. počtu otevření.
	/// </summary>
	/// <param name="licKey">Kód programu.</param>
	/// <param name="licFile">Soubor s počtem otevření.</param>
	/// <param name="maxCount">Max. počet otevření.</param>
	public static bool CheckUsageLimit(string licKey, string licFile, int maxCount)
	{
		// Starts as true, so any exception from reading, parsing or writing the counter file,
		// caught below, also ends in true.
		bool retVal = true;
		int openingsCount = 0;
		try
		{
			// Zjištění počtu otevření
			if (File.Exists(licFile))
			{
				StreamReader sr = new StreamReader(licFile);
				using (sr)
				{
					// The file must hold one decimal integer, with surrounding whitespace allowed.
					// Empty or non-numeric content throws, and the run is allowed with the counter
					// unchanged.
					openingsCount = Convert.ToInt32(sr.ReadToEnd().Trim());
					sr.Close();
				}
			}
			// Kontrola max. počtu otevření
			openingsCount = openingsCount + 1;
			// Example: maxCount 3 and a file holding 3 gives 4 > 3, so the key is checked. The
			// file is not rewritten past the limit, so it stays at 3. With maxCount of 0 or less,
			// the first run is already over the limit.
			if (openingsCount > maxCount)
			{
				// Past the limit, only a key that passes VerifyPathChecksum lets the run continue.
				// The error box appears only when the key fails.
				if (!VerifyPathChecksum(licKey))
				{
					MessageBox.Show(StringTable.bct(1604407406), StringTable.bct(1604407302), MessageBoxButtons.OK, MessageBoxIcon.Error);
					retVal = false;
				}
			}
			else
			{
				// Zápis počtu otevření
				StreamWriter sw = new StreamWriter(licFile, false);
				using (sw)
				{
					// Overwrites the whole file (append is false), so it always holds just the
					// latest count.
					sw.Write(openingsCount.ToString());
					sw.Flush();
					sw.Close();
				}
			}
		}
		catch
		{
		}
		return retVal;
	}

	/// <summary>
	/// Kontrola kódu programu.
	/// </summary>
	/// <param name="licKey">Kód programu.</param>
	public static bool VerifyPathChecksum(string licKey)
	{
		int checkX;
		bool retVal = false;
		// A key has the form "<part>/<number>". Text after the last '/' must equal checkSum *
		// checkDigitSum, written in decimal.
		if (string.IsNullOrEmpty(licKey)) { return retVal; }

		string checkHex = string.Empty;
		string checkDir = string.Empty;

		// Scans from the end. A key without '/', ending in '/' or starting with its only '/'
		// leaves one part empty and fails.
		for (checkX = licKey.Length - 1; checkX >= 0; checkX--)
		{
			if (licKey[checkX] == '/')
			{
				checkDir = licKey.Substring(0, checkX);
				break;
			}
			else
			{
				checkHex = licKey[checkX] + checkHex;
			}
		}

		if (string.IsNullOrEmpty(checkHex) || string.IsNullOrEmpty(checkDir)) { return retVal; }

		int checkSum = 0;
		foreach (char digit in checkDir)
		{
			checkSum = checkSum + Convert.ToInt32(digit);
		}

		int checkDigitSum = 0;
		foreach (char digit in checkSum.ToString())
		{
			// Adds character codes, not digit values: '1' counts as 49. Example: part "ab" gives
			// 97+98=195; "195" gives 49+57+53=159; the key "ab/31005" passes.
			checkDigitSum = checkDigitSum + Convert.ToInt32(digit);
		}

		// Exact string match, so leading zeros or spaces in the number fail.
		if ((checkSum * checkDigitSum).ToString() == checkHex)
		{
			retVal = true;
		}

		return retVal;
	}

	/// <summary>
	/// Kontrola obsahu klíče pro daný soubor.
	/// </summary>
	/// <param name="licKey">Kód programu.</param>
	/// <param name="currentFile">Aktuální název souboru.</param>
	/// <param name="licContent">Výstupní parametr - zpráva pro uživatele.</param>
	public static bool VerifyCodeSuffix(string licKey, string currentFile, out string licContent)
	{
		bool retVal = true;
		licContent = string.Empty;

		// A key without this marker always passes.
		if (!licKey.Contains(StringTable.bct(1604407346)))
		{
			return retVal;
		}

		string keyFile = ExtractTrailingCode(licKey);
		if (keyFile != currentFile.Replace(StringTable.bct(1604393140), string.Empty))
		{
			licContent = string.Format(StringTable.bct(1604407343), keyFile, currentFile);
			retVal = false;
		}

		return retVal;
	}

	/// <summary>
	/// Čtení obsahu klíče.
	/// </summary>
	/// <param name="licKey">Kód programu.</param>
	public static string ExtractTrailingCode(string licKey)
	{
		string licFile = string.Empty;
		// Returns empty when either separator is missing. Otherwise returns the text after the
		// last second separator in the part before the last first separator, with that separator
		// removed.
		int slash = licKey.LastIndexOf(StringTable.bct(1604400721));
		if (slash < 0) { return licFile; }

		string licPath = licKey.Substring(0, slash);
		slash = licPath.LastIndexOf(StringTable.bct(1604393140));
		if (slash < 0) { return licFile; }

		licFile = licPath.Substring(slash).Replace(StringTable.bct(1604393140), string.Empty);

		return licFile;
	}

	/// <summary>
	/// Kontrola, zda datum nepřekračuje nejvyšší povolené datum.
	/// </summary>
	/// <param name="maxCurrentDate">Nejvyšší povolené datum.</param>
	/// <param name="enabledDate">Kontrolované datum.</param>
	/// <param name="licContent">Výstupní parametr - zpráva pro uživatele.</param>
	public static bool CheckDateNotExceeded(DateTime maxCurrentDate, DateTime enabledDate, out string licContent)
	{
		bool retVal = true;
		licContent = string.Empty;

		// Strictly later fails. An equal value, time of day included, passes.
		if (enabledDate > maxCurrentDate)
		{
			retVal = false;
			licContent = string.Format(StringTable.bct(1604407602), System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine + System.Environment.NewLine);
		}

		return retVal;
	}

	/// <summary>
	/// Kontrola data kompilace.
	/// </summary>
	/// <param name="appDate">Datum aplikace.</param>
	/// <param name="programPath">Cesta k programu.</param>
	/// <param name="appMessage">Výstupní parametr - zpráva pro uživatele.</param>
	public static bool CheckRemoteExpiry(DateTime appDate, string programPath, out string appMessage)
	{
		// Ensures a trailing separator, so the formatted path joins directory and file name.
		if (!programPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) { programPath = programPath + System.IO.Path.DirectorySeparatorChar; }

		bool retVal = true;
		appMessage = string.Empty;

		IniFile jf = new IniFile(string.Format(StringTable.bct(1604408196), programPath));
		string dateText = jf.ReadString(StringTable.bct(1604408246), StringTable.bct(1604408228), string.Empty);
		// A missing or empty value passes.
		if (string.IsNullOrEmpty(dateText)) { return retVal; }

		// Only the first 8 characters are read, as yyyyMMdd. Shorter text passes. A non-numeric
		// part or an invalid date throws, is caught, and passes.
		if (dateText.Length >= 8)
		{
			try
			{
				int kompYear = Convert.ToInt32(dateText.Substring(0, 4));
				int kompMonth = Convert.ToInt32(dateText.Substring(4, 2));
				int kompDay = Convert.ToInt32(dateText.Substring(6, 2));

				DateTime kompDate = new DateTime(kompYear, kompMonth, kompDay);

				if (kompDate > appDate)
				{
					retVal = false;
					appMessage = string.Format(StringTable.bct(1604408148), System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine + System.Environment.NewLine);
				}
			}
			catch
			{
			}
		}

		return retVal;
	}

}
