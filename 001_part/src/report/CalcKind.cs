/// <summary>
/// Kind of document header whose totals AmountCalculator reads.
/// </summary>
internal enum CalcKind
{
    Invoice,
    Order,
    InternalDocument,
    StockDocument
}
