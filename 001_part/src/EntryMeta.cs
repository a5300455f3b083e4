/// <summary>
/// Value type of one filter criterion, stored as its number in the filter text (VALTYPEn).
/// </summary>
internal enum EntryMeta
{
    Text,
    PoznamkovyBlok,
    CiselnaHodnota,
    Datum,
    LogickaHodnota,
    Vycet
}
