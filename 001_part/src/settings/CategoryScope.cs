/// <summary>
/// Basis of the two percentages (AgendaFilterState's PercentBasis, stored as int, default 0). The
/// code only compares it with 0, so no member is named.
/// </summary>
internal enum CategoryScope
{
}
