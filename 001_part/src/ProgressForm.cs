using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Small borderless window shown while the add-on starts or works: a status text and a busy bar.
/// </summary>
internal sealed class ProgressForm : Form
{
    private Label statusLabel = new Label();

    private ProgressBar busyBar = new ProgressBar();

    public ProgressForm(AgendaSession session)
    {
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.ControlBox = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.ClientSize = new Size(360, 64);
        this.statusLabel.SetBounds(12, 10, 336, 20);
        this.busyBar.SetBounds(12, 34, 336, 18);
        this.busyBar.Style = ProgressBarStyle.Marquee;
        this.Controls.Add(this.statusLabel);
        this.Controls.Add(this.busyBar);
    }

    public void SetStatus(string text)
    {
        this.statusLabel.Text = text;
    }

    /// <summary>
    /// Shows the busy bar while work runs.
    /// </summary>
    public void SetStatus(bool busy)
    {
        this.busyBar.Visible = busy;
    }
}
