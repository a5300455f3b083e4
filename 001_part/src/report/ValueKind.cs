/// <summary>
/// Value shown by a ranked overview: the header row (None), profit, sale price without VAT, or
/// quantity. Stored in the settings and packed into the menu Tag "type;kind".
/// </summary>
internal enum ValueKind
{
	None = 0,
	Zisk = 1,
	CenaBDPH = 2,
	PocetMJ = 3
}
