using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The add-on's main window: the toolbar that becomes AgendaSession.MenuStrip, with the four buttons
/// the report screen takes over by name (hidden until it does) and the button that opens the settings
/// wizard (AgendaSyncer.RunWizard), and the panel the report screen is shown in. Once shown, it runs
/// the report and shows its screen in that panel; on close the screen is closed.
/// </summary>
internal sealed class MainForm : Form
{
    private ToolStrip toolStrip = new ToolStrip();

    private Panel reportPanel = new Panel();

    private AgendaSession session;

    private SummaryReport report;

    public MainForm(AgendaSession session)
    {
        this.session = session;
        this.Text = session.ProductName;
        this.ClientSize = new Size(1000, 700);
        foreach (int id in new int[] { 1604420108, 1604420597, 1604420506, 1604420483 })
        {
            ToolStripButton button = new ToolStripButton();
            button.Name = StringTable.Get(id);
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

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        this.RunReport();
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        if (this.report != null)
        {
            this.report.CloseReportForm();
        }
        base.OnFormClosed(e);
    }

    /// <summary>
    /// The stored options are loaded, then a background worker runs SummaryReport.LoadReport and
    /// shows its progress texts.
    /// </summary>
    private void RunReport()
    {
        AgendaFilterState options = new AgendaFilterState(this.session);
        options.LoadSettings();
        BackgroundWorker worker = new BackgroundWorker();
        worker.WorkerReportsProgress = true;
        this.report = new SummaryReport(this.session, options, worker, false);
        worker.DoWork += (sender, e) => this.report.LoadReport();
        worker.ProgressChanged += (sender, e) => this.session.ShowProgress((string)e.UserState, true);
        worker.RunWorkerCompleted += this.ReportCompleted;
        worker.RunWorkerAsync();
    }

    /// <summary>
    /// A run that ended without error shows the report screen in the panel; otherwise its error is
    /// shown, as is a failed load of the screen. The window stays open either way.
    /// </summary>
    private void ReportCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        this.session.HideProgress();
        if (e.Error != null)
        {
            this.session.ShowErrorMessage(e.Error.Message);
        }
        else if (this.report.Failed())
        {
            this.session.ShowErrorMessage(this.report.LastError());
        }
        else
        {
            try
            {
                if (!this.report.ShowInParent(this.reportPanel))
                {
                    this.session.ShowErrorMessage(this.report.LastError());
                }
            }
            catch (Exception ex)
            {
                this.session.ShowErrorMessage(ex.Message);
            }
        }
    }
}
