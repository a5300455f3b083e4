/// <summary>
/// Where the cost of a non-stock item comes from (AgendaFilterState's InternalItemCostSource, stored as int,
/// default 0 = the cost written on the document).
/// </summary>
internal enum ExportChannel
{
    DocumentCost = 0,
    AverageOrLast = 1,
    AverageOrPurchase = 2,
    PurchasePrice = 3
}
