/// <summary>
/// Customer column set of the report (AgendaFilterState's CustomerColumnSet, stored as int, default 0). The code only
/// compares it with 0, so no member is named.
/// </summary>
internal enum ChannelKind
{
}
