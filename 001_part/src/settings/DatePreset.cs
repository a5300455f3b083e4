/// <summary>
/// Period presets of the report options. AgendaFilterState stores them as int, 7 (ThisYear) being the
/// default of both presets; the members stand in the order of its switch.
/// </summary>
internal enum DatePreset
{
    Custom = 0,
    Today = 1,
    Yesterday = 2,
    ThisWeek = 3,
    LastWeek = 4,
    ThisMonth = 5,
    LastMonth = 6,
    ThisYear = 7,
    LastYear = 8
}
