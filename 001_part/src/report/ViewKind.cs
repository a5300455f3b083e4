/// <summary>
/// The three views of the profit overview; the value is stored in the settings.
/// </summary>
internal enum ViewKind
{
	Summary = 0,
	Details = 1,
	Top = 2
}
