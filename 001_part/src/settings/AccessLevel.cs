/// <summary>
/// How much of the report's detail is kept (AgendaFilterState's DetailLevel, stored as int, default 0):
/// Full keeps documents and items, Partial only documents, Restricted only the summaries. The report
/// names the last level Summary, the report screen Restricted.
/// </summary>
internal enum AccessLevel
{
    Full = 0,
    Partial = 1,
    Restricted = 2,
    Summary = Restricted
}
