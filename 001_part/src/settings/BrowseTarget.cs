/// <summary>
/// What a picker browses: the agenda data ImportJob lists, or the folders FileBrowser picks.
/// SettingsDialog2 names two ImportJob modes by their use: the file name templates are the Documents
/// list and the linked records are Directory records, the only cases ImportJob has for them.
/// </summary>
internal enum BrowseTarget
{
    IssuedInvoices,
    ReceivedInvoices,
    Orders,
    Report,
    Combined,
    Catalog,
    Documents,
    Directory,
    ExportFolder,
    ImportFolder,
    ArchiveFolder,
    ErrorFolder,
    BackupFolder,
    ReportFolder,
    FileNameTemplate = Documents,
    ImportDefinition = Directory
}
