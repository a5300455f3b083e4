using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The add-on's main window: the toolbar that becomes AgendaSession.MenuStrip, with the four buttons
/// the report screen takes over by name (hidden until it does) and the button that opens the settings
/// wizard (AgendaSyncer.RunWizard), and the panel the report screen is shown in.
/// </summary>
internal sealed class MainForm : Form
{
    private ToolStrip toolStrip = new ToolStrip();

    private Panel reportPanel = new Panel();

    public MainForm(AgendaSession session)
    {
        this.Text = session.ProductName;
        this.ClientSize = new Size(1000, 700);
        foreach (int id in new int[] { 1604420108, 1604420597, 1604420506, 1604420483 })
        {
            ToolStripButton button = new ToolStripButton();
            button.Name = StringTable.bct(id);
            button.Visible = false;
            this.toolStrip.Items.Add(button);
        }
        ToolStripButton settings = new ToolStripButton(StringTable.Get(1604437180));
        settings.Click += (sender, e) => new AgendaSyncer(session).RunWizard();
        this.toolStrip.Items.Add(settings);
        this.reportPanel.Dock = DockStyle.Fill;
        this.Controls.Add(this.reportPanel);
        this.Controls.Add(this.toolStrip);
        session.MenuStrip = this.toolStrip;
    }

    public Panel ReportPanel
    {
        get
        {
            return this.reportPanel;
        }
    }
}
