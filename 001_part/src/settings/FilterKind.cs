/// <summary>
/// Kind of stock cost to look up; None asks for none (AgendaFilterState's FallbackCostKind, stored as int,
/// default 0).
/// </summary>
internal enum FilterKind
{
    None = 0,
    PurchasePrice = 1,
    LastPrice = 2,
    AveragePrice = 3,
    AverageOrLast = 4,
    AverageOrPurchase = 5,
    CategoryPrice = 6
}
