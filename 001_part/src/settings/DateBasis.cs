/// <summary>
/// Which document date places a document in a period (stored as int, default 0).
/// </summary>
internal enum DateBasis
{
    IssueDate = 0,
    TaxDate = 1,
    AccountingDate = 2
}
