using System.Windows.Forms;

/// <summary>
/// DataGridView whose double buffering can be switched on for custom-painted cells.
/// </summary>
internal sealed class SummaryGridView : DataGridView
{
	/// <summary>
	/// Switches double buffering on or off.
	/// </summary>
	public void SetDoubleBuffered(bool value)
	{
		DoubleBuffered = value;
	}
}
