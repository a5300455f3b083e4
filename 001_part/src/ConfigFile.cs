using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// INI-format settings held in memory, built from a text or read from a file. Read and Write work on
/// the memory copy; Save commits it to the text that GetText returns and, for a file, to the file.
/// Sections and keys compare case-insensitively. A value with a line break (an INI text kept inside
/// another one) is stored escaped behind a leading \u0001, so plain values such as paths stay as
/// they are; plain values are trimmed as in any INI file.
/// </summary>
internal sealed class ConfigFile
{
    private const char EscapeMark = '\u0001';

    private string path;

    private string text;

    private Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

    public ConfigFile(string source, bool isFile)
    {
        if (isFile)
        {
            this.path = source;
            source = File.Exists(source) ? File.ReadAllText(source) : string.Empty;
        }
        this.text = source ?? string.Empty;
        Dictionary<string, string> section = null;
        foreach (string rawLine in this.text.Split(new char[] { '\n' }))
        {
            string line = rawLine.TrimEnd('\r');
            string trimmed = line.Trim();
            if (trimmed.StartsWith("[") && trimmed.EndsWith("]"))
            {
                section = this.GetSection(trimmed.Substring(1, trimmed.Length - 2).Trim());
                continue;
            }
            int equals = line.IndexOf('=');
            if (section != null && equals > 0 && !trimmed.StartsWith(";"))
            {
                string value = line.Substring(equals + 1).TrimStart(' ', '\t');
                section[line.Substring(0, equals).Trim()] = (value.Length > 0 && value[0] == EscapeMark) ? Unescape(value) : value.TrimEnd();
            }
        }
    }

    public string Read(string section, string key, string defaultValue)
    {
        Dictionary<string, string> values;
        string value;
        if (this.sections.TryGetValue(section, out values) && values.TryGetValue(key, out value))
        {
            return value;
        }
        return defaultValue;
    }

    public int Read(string section, string key, int defaultValue)
    {
        int value;
        if (int.TryParse(this.Read(section, key, string.Empty), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
        {
            return value;
        }
        return defaultValue;
    }

    public bool Read(string section, string key, bool defaultValue)
    {
        string value = this.Read(section, key, string.Empty).Trim();
        if (value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }
        if (value == "0" || string.Equals(value, "false", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }
        return defaultValue;
    }

    /// <summary>
    /// With save set, the change is committed at once (see Save).
    /// </summary>
    public void Write(string section, string key, string value, bool save)
    {
        this.GetSection(section)[key] = value ?? string.Empty;
        if (save)
        {
            this.Save();
        }
    }

    public void Write(string section, string key, int value, bool save)
    {
        this.Write(section, key, value.ToString(CultureInfo.InvariantCulture), save);
    }

    public void Write(string section, string key, bool value, bool save)
    {
        this.Write(section, key, value ? "1" : "0", save);
    }

    public void Save()
    {
        StringBuilder builder = new StringBuilder();
        foreach (KeyValuePair<string, Dictionary<string, string>> section in this.sections)
        {
            builder.Append('[').Append(section.Key).Append(']').Append("\r\n");
            foreach (KeyValuePair<string, string> value in section.Value)
            {
                builder.Append(value.Key).Append('=').Append(Escape(value.Value)).Append("\r\n");
            }
        }
        this.text = builder.ToString();
        if (this.path != null)
        {
            File.WriteAllText(this.path, this.text);
        }
    }

    public string GetText()
    {
        return this.text;
    }

    public void Close()
    {
        this.sections.Clear();
    }

    private Dictionary<string, string> GetSection(string name)
    {
        Dictionary<string, string> section;
        if (!this.sections.TryGetValue(name, out section))
        {
            section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            this.sections.Add(name, section);
        }
        return section;
    }

    private static string Escape(string value)
    {
        if (value.IndexOfAny(new char[] { '\r', '\n' }) < 0 && (value.Length == 0 || value[0] != EscapeMark))
        {
            return value;
        }
        return EscapeMark + value.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
    }

    private static string Unescape(string value)
    {
        StringBuilder builder = new StringBuilder();
        for (int i = 1; i < value.Length; i++)
        {
            if (value[i] == '\\' && i + 1 < value.Length)
            {
                i++;
                builder.Append(value[i] == 'r' ? '\r' : value[i] == 'n' ? '\n' : value[i]);
                continue;
            }
            builder.Append(value[i]);
        }
        return builder.ToString();
    }
}
