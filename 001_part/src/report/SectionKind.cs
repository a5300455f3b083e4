/// <summary>
/// Document section a report row comes from, in the order LoadDocuments reads them. Its number is
/// stored in the documents table.
/// </summary>
internal enum SectionKind
{
    Invoices,
    Orders,
    DeliveryNotes,
    CashSales,
    IssueSlips,
    TransferSlips,
    ReceiptSlips
}
