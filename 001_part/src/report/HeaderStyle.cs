/// <summary>
/// Style of a SectionHeader.
/// </summary>
internal enum HeaderStyle
{
	Default = 0
}
