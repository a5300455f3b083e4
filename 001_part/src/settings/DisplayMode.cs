/// <summary>
/// Length of the report's periods (AgendaFilterState's PeriodLength, stored as int, default 0).
/// </summary>
internal enum DisplayMode
{
    Year = 0,
    HalfYear = 1,
    Quarter = 2,
    Month = 3,
    Day = 4
}
