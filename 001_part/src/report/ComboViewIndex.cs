/// <summary>
/// Layout of the Details view, in the order of the layout combo's items.
/// </summary>
internal enum ComboViewIndex
{
	DocumentsAndItems = 0,
	Documents = 1,
	Items = 2
}
