/// <summary>
/// Basis of the category figures (AgendaFilterState's CategoryKind, stored as int, default 0). The
/// code only compares it with 0, so no member is named.
/// </summary>
internal enum CategoryScope
{
}
