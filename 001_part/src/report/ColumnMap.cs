/// <summary>
/// Host column names of the document section being read, set per section by SummaryReport.LoadSection.
/// </summary>
internal sealed class ColumnMap
{
    /// <summary>Document number.</summary>
    public string bbi;
    /// <summary>Document id.</summary>
    public string bbj;
    /// <summary>Flag column of the documents table (empty where the section has none).</summary>
    public string bbk;
    /// <summary>Date that places the document in a period.</summary>
    public string bbl;
    /// <summary>Document kind value of stock and internal documents.</summary>
    public string bbm;
    /// <summary>Owner value.</summary>
    public string bbn;
    /// <summary>Customer id.</summary>
    public string bbo;
    /// <summary>Customer name.</summary>
    public string bbp;
    /// <summary>Note (empty: the customer's note is used).</summary>
    public string bbq;
    /// <summary>Description.</summary>
    public string bbr;
    /// <summary>Optional text.</summary>
    public string bbs;
    /// <summary>Issue date.</summary>
    public string bbt;
    /// <summary>Accounting date.</summary>
    public string bbu;
    /// <summary>Tax date.</summary>
    public string bbv;
    /// <summary>Paid date.</summary>
    public string bbw;
    /// <summary>Due date.</summary>
    public string bbx;
    /// <summary>Address fields.</summary>
    public string bby;
    public string bbz;
    public string bca;
    public string bcb;
    /// <summary>Item text columns.</summary>
    public string bcc;
    public string bcd;
    public string bce;
    public string bcf;
    public string bcg;
    public string bch;
    /// <summary>Item VAT rate.</summary>
    public string bci;
    /// <summary>Item price type (RoundMode).</summary>
    public string bcj;
}
