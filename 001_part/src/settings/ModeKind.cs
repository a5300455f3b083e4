/// <summary>
/// Which documents the report reads (AgendaFilterState's DocumentSource, stored as int, default 0).
/// </summary>
internal enum ModeKind
{
    Documents = 0,
    IssueSlips = 1,
    TransferSlips = 2,
    ReceiptSlips = 3
}
