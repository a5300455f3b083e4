/// <summary>
/// The type a user setting is stored and read back as.
/// </summary>
internal enum SettingScope
{
    Boolean,
    Integer,
    Text
}
