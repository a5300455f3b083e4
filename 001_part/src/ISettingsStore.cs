using System;
using System.Globalization;

/// <summary>
/// The user's settings kept in one section of an INI file. Values come back boxed as the type their
/// scope names (bool, int or string); every change is written to the file at once.
/// </summary>
internal sealed class ISettingsStore
{
    private string section;

    private ConfigFile config;

    public ISettingsStore(AgendaSession session, string section, string file)
    {
        this.section = section;
        this.config = new ConfigFile(file, true);
    }

    public object GetValue(string key, SettingScope scope, object defaultValue)
    {
        switch (scope)
        {
            case SettingScope.Boolean:
                return this.config.Read(this.section, key, Convert.ToBoolean(defaultValue));
            case SettingScope.Integer:
                return this.config.Read(this.section, key, Convert.ToInt32(defaultValue));
            default:
                return this.config.Read(this.section, key, Convert.ToString(defaultValue, CultureInfo.InvariantCulture));
        }
    }

    public void SetValue(string key, SettingScope scope, object value)
    {
        switch (scope)
        {
            case SettingScope.Boolean:
                this.config.Write(this.section, key, Convert.ToBoolean(value), true);
                break;
            case SettingScope.Integer:
                this.config.Write(this.section, key, Convert.ToInt32(value), true);
                break;
            default:
                this.config.Write(this.section, key, Convert.ToString(value, CultureInfo.InvariantCulture), true);
                break;
        }
    }

    /// <summary>
    /// Closes the store; every change is already in the file.
    /// </summary>
    public void Close()
    {
        this.config.Close();
    }
}
