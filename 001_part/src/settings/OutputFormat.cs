/// <summary>
/// How stock items are costed (AgendaFilterState's StockCostMethod, stored as int, default 3). Standard to
/// CategoryPrice map onto the FilterKind of the same name (Standard = no stock cost); the default is
/// the price written on the document, as ExportChannel's default is the document's cost.
/// </summary>
internal enum OutputFormat
{
    Standard = 0,
    PurchasePrice = 1,
    CategoryPrice = 2,
    DocumentPrice = 3
}
