/// <summary>
/// Colour of a highlight rule. The value is the index in the editor's colour combo and is stored in
/// the rule's settings.
/// </summary>
internal enum HighlightKind
{
	Blue = 0,
	Green = 1,
	Purple = 2,
	Red = 3,
	Yellow = 4
}
