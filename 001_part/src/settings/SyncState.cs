/// <summary>
/// State of the settings table kept by AgendaSyncer (stored as int; 0 when nothing was imported).
/// </summary>
internal enum SyncState
{
    Inactive = 0,
    Active = 1
}
