using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Framed header strip or separator line: top and left edges drawn in TopLeftColor, bottom and right
/// edges in BottomRightColor, its text written inside.
/// </summary>
internal sealed class SectionHeader : Control
{
	public SectionHeader()
	{
		SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
	}

	public HeaderStyle Style { get; set; }

	public HeaderShading Shading { get; set; }

	/// <summary>
	/// Colour of the top and left edges.
	/// </summary>
	public Color TopLeftColor { get; set; }

	/// <summary>
	/// Colour of the bottom and right edges.
	/// </summary>
	public Color BottomRightColor { get; set; }

	protected override void OnPaint(PaintEventArgs e)
	{
		Rectangle area = ClientRectangle;
		e.Graphics.Clear(BackColor);
		using (Pen first = new Pen(TopLeftColor), second = new Pen(BottomRightColor))
		{
			e.Graphics.DrawLine(first, 0, 0, area.Width - 1, 0);
			e.Graphics.DrawLine(first, 0, 0, 0, area.Height - 1);
			e.Graphics.DrawLine(second, 0, area.Height - 1, area.Width - 1, area.Height - 1);
			e.Graphics.DrawLine(second, area.Width - 1, 0, area.Width - 1, area.Height - 1);
		}
		TextRenderer.DrawText(e.Graphics, Text, Font, area, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
	}
}
