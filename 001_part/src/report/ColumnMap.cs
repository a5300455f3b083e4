/// <summary>
/// Host column names of the document section being read, set per section by SummaryReport.LoadSection.
/// </summary>
internal sealed class ColumnMap
{
    /// <summary>Document number.</summary>
    public string DocumentNumber;
    /// <summary>Document id.</summary>
    public string DocumentId;
    /// <summary>Flag column of the documents table (empty where the section has none).</summary>
    public string Flag;
    /// <summary>Date that places the document in a period.</summary>
    public string PeriodDate;
    /// <summary>Document kind value of stock and internal documents.</summary>
    public string DocumentKind;
    /// <summary>Owner value.</summary>
    public string Owner;
    /// <summary>Customer id.</summary>
    public string CustomerId;
    /// <summary>Customer name.</summary>
    public string CustomerName;
    /// <summary>Note (empty: the customer's note is used).</summary>
    public string Note;
    /// <summary>Description.</summary>
    public string Description;
    /// <summary>Optional text.</summary>
    public string OptionalText;
    /// <summary>Issue date.</summary>
    public string IssueDate;
    /// <summary>Accounting date.</summary>
    public string AccountingDate;
    /// <summary>Tax date.</summary>
    public string TaxDate;
    /// <summary>Paid date.</summary>
    public string PaidDate;
    /// <summary>Due date.</summary>
    public string DueDate;
    /// <summary>Address fields.</summary>
    public string bby;
    public string bbz;
    public string bca;
    public string bcb;
    /// <summary>Item text.</summary>
    public string ItemText;
    /// <summary>Further item text columns.</summary>
    public string bcd;
    public string bce;
    public string bcf;
    public string bcg;
    public string bch;
    /// <summary>Item VAT rate.</summary>
    public string VatRate;
    /// <summary>Item price type (RoundMode).</summary>
    public string PriceType;
}
