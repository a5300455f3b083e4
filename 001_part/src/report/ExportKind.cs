/// <summary>
/// Printed report of the profit overview; the value selects the report layout.
/// </summary>
internal enum ExportKind
{
	Summary,
	DocumentsWithItems,
	Documents,
	Items,
	TopOrders,
	TopCustomers,
	TopCentres,
	TopActivities,
	TopPostCodes,
	TopSalesmen,
	TopStock,
	TopStockGroups,
	TopAddressKeys
}
