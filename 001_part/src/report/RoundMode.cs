/// <summary>
/// Price kind of an item, cast from the host's price-type columns: without or with VAT. The host
/// codes are not in the code; 0 and 1 are taken here, and code 2 (items that are never costed)
/// has no member.
/// </summary>
internal enum RoundMode
{
    WithoutVat = 0,
    WithVat = 1
}
