/// <summary>
/// Data type of a column that a highlight rule can test.
/// </summary>
internal enum ColumnType
{
	Boolean,
	Date,
	Decimal,
	Integer,
	Text
}
