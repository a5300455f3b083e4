using MonS3API;

/// <summary>
/// Reads a document header's totals without and with VAT. The tree does not name the host's
/// total columns of any header kind; the stand-in host's header tables carry them under
/// TotalColumn and TotalVatColumn.
/// </summary>
internal sealed class AmountCalculator
{
    public const string TotalColumn = "totalnet";
    public const string TotalVatColumn = "totalgross";

    private decimal total;
    private decimal totalVat;

    /// <summary>
    /// Reads the totals of the header the result is on.
    /// </summary>
    public void xj(MonS3APIDataSelectResult header, CalcKind kind)
    {
        total = header.GetColByName(TotalColumn).AsDecimal;
        totalVat = header.GetColByName(TotalVatColumn).AsDecimal;
    }

    /// <summary>
    /// Total without VAT.
    /// </summary>
    public decimal cfk()
    {
        return total;
    }

    /// <summary>
    /// Total with VAT.
    /// </summary>
    public decimal xl()
    {
        return totalVat;
    }
}
