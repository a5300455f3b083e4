/// <summary>
/// Comparison of a highlight rule. The value is the index in the editor's operator combo and is
/// stored in the rule's settings.
/// </summary>
internal enum FilterOperator
{
	Equal = 0,
	NotEqual = 1,
	LessThan = 2,
	GreaterThan = 3,
	LessOrEqual = 4,
	GreaterOrEqual = 5,
	Between = 6,
	Contains = 7
}
