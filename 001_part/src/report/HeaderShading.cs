/// <summary>
/// Shading of a SectionHeader: None paints it in one colour.
/// </summary>
internal enum HeaderShading
{
	None = 0
}
