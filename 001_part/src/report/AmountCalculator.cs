using System;
using MonS3API;

/// <summary>
/// Reads a document header's totals without and with VAT. The tree names none of the host's header
/// total columns, for any document kind, so the reading stops here.
/// </summary>
internal sealed class AmountCalculator
{
    private const string Unknown = "The host's document total columns are not known.";

    /// <summary>
    /// Reads the totals of the header the result is on.
    /// </summary>
    public void Read(MonS3APIDataSelectResult header, CalcKind kind)
    {
        throw new NotSupportedException(Unknown);
    }

    /// <summary>
    /// Total without VAT.
    /// </summary>
    public decimal TotalWithoutVat()
    {
        throw new NotSupportedException(Unknown);
    }

    /// <summary>
    /// Total with VAT.
    /// </summary>
    public decimal TotalWithVat()
    {
        throw new NotSupportedException(Unknown);
    }
}
