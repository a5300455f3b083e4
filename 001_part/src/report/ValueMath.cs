/// <summary>
/// Price arithmetic of the report.
/// </summary>
internal static class ValueMath
{
    /// <summary>
    /// Converts a unit price into its form without or with VAT. The price counts as including VAT
    /// when its own kind says so or when the document's prices include VAT.
    /// </summary>
    public static decimal ConvertPrice(decimal price, RoundMode priceKind, decimal vatRate, RoundMode wanted, bool pricesIncludeVat)
    {
        bool gross = priceKind == RoundMode.WithVat || pricesIncludeVat;
        decimal factor = (100m + vatRate) / 100m;
        if (gross && wanted == RoundMode.WithoutVat)
        {
            return price / factor;
        }
        if (!gross && wanted == RoundMode.WithVat)
        {
            return price * factor;
        }
        return price;
    }
}
