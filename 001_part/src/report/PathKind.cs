/// <summary>
/// Grid a highlight rule belongs to: the documents grid or the items grid.
/// </summary>
internal enum PathKind
{
	Document = 0,
	Item = 1
}
