/*
 * Read-only dialog that shows the text returned by Report.Text() when it loads and can pass that
 * text to ReportBuilder. Close, and Escape through KeyPreview, set DialogResult to Cancel. Print
 * puts the header dataset from DataSetBuilder and a one-row table holding the log text into one
 * DataSet for ReportBuilder.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

internal sealed class ReportForm : System.Windows.Forms.Form
{

	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.ToolStrip TopStrip;
	private System.Windows.Forms.ToolStripButton TopStripBtnClose;
	private System.Windows.Forms.TextBox TextLog;
	private System.Windows.Forms.ToolStripButton TopStripBtnPrint;
	private System.Windows.Forms.Panel MasterPanel;

	public ReportForm()
	{
		InitializeComponent();
	}

	#region Parameters

	/// <summary>
	/// Must be set before the form loads, because Log_Load reads it immediately.
	/// </summary>
	private DocumentOpener _Report = null;

	public DocumentOpener Report
	{
		get { return _Report; }
		set { _Report = value; }
	}

	#endregion

	#region Log

	private void Log_Load(object sender, System.EventArgs e)
	{
		LoadLogData();
	}

	private void LoadLogData()
	{
		TextLog.Text = Report.Text();
	}

	#endregion

	#region Buttons

	private void TopStripBtnClose_Click(object sender, System.EventArgs e)
	{
		Close_CustomForm();
	}

	private void Close_CustomForm()
	{
		// Setting DialogResult closes a form shown modally; no explicit Close call is made.
		DialogResult = System.Windows.Forms.DialogResult.Cancel;
	}

	/// <summary>
	/// This handler works even when the text box has focus, because InitializeComponent sets
	/// KeyPreview to true.
	/// </summary>
	private void Log_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		// Klavesové zkratky
		if (e.KeyCode == System.Windows.Forms.Keys.Escape) { TopStripBtnClose.PerformClick(); }
	}

	private void TopStripBtnPrint_Click(object sender, System.EventArgs e)
	{
		ShowLogInReport();
	}

	private void ShowLogInReport()
	{
		Cursor = System.Windows.Forms.Cursors.WaitCursor;

		DataSetBuilder builder = new DataSetBuilder(Report.Session(), null);
		// The log table is added to the header dataset, so the report receives both sets of tables
		// together.
		DataSet ds = builder.CreateHeaderDataSet();
		DataTable dt = new DataTable(StringTable.bct(1604428190));
		dt.Columns.Add("LogniZaznamy.Text", typeof(string));
		DataRow row = dt.NewRow();
		row["LogniZaznamy.Text"] = TextLog.Text;
		dt.Rows.Add(row);
		ds.Tables.Add(dt);

		// Each of the switches below follows the session's IsDebugMode flag, except the three set
		// to a fixed true.
		ReportBuilder RepTemp = new ReportBuilder(0, ds, Report.Session().BaseDirectory, Report.Session().DataPathText, true);
		RepTemp.yx(!Report.Session().IsDebugMode);
		RepTemp.yy(!Report.Session().IsDebugMode);
		RepTemp.yz(!Report.Session().IsDebugMode);
		RepTemp.zf(true);
		RepTemp.zg(true);
		RepTemp.zh(true);
		RepTemp.SetDebugMode(Report.Session().IsDebugMode);
		RepTemp.zm();

		Cursor = System.Windows.Forms.Cursors.Default;
	}

	#endregion

	private void Log_Shown(object sender, System.EventArgs e)
	{
		try
		{
			// Removes the selection that would otherwise highlight the whole text when the form is
			// first shown.
			TextLog.SelectionLength = 0;
		}
		catch
		{
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null)) { components.Dispose(); }
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportForm));
		TopStrip = new System.Windows.Forms.ToolStrip();
		TopStripBtnClose = new System.Windows.Forms.ToolStripButton();
		TextLog = new System.Windows.Forms.TextBox();
		TopStripBtnPrint = new System.Windows.Forms.ToolStripButton();
		MasterPanel = new System.Windows.Forms.Panel();
		TopStrip.SuspendLayout();
		MasterPanel.SuspendLayout();
		SuspendLayout();

		TopStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { TopStripBtnClose, TopStripBtnPrint });
		TopStrip.Location = new System.Drawing.Point(0, 0);
		TopStrip.Name = StringTable.bct(1604392499);
		TopStrip.ShowItemToolTips = false;
		TopStrip.Size = new System.Drawing.Size(779, 25);
		TopStrip.TabIndex = 5;

		TopStripBtnClose.AutoToolTip = false;
		TopStripBtnClose.Image = (System.Drawing.Image)resources.GetObject(StringTable.bct(1604392744));
		TopStripBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
		TopStripBtnClose.Name = StringTable.bct(1604389086);
		TopStripBtnClose.Size = new System.Drawing.Size(57, 22);
		TopStripBtnClose.Text = StringTable.bct(1604389070);
		TopStripBtnClose.Click += new System.EventHandler(TopStripBtnClose_Click);

		TextLog.BackColor = System.Drawing.Color.White;
		TextLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
		TextLog.Dock = System.Windows.Forms.DockStyle.Fill;
		TextLog.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9f);
		TextLog.Location = new System.Drawing.Point(8, 8);
		TextLog.Multiline = true;
		TextLog.Name = StringTable.bct(1604428175);
		TextLog.ReadOnly = true;
		TextLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		TextLog.Size = new System.Drawing.Size(763, 463);
		TextLog.TabIndex = 0;

		TopStripBtnPrint.Image = (System.Drawing.Image)resources.GetObject(StringTable.bct(1604392913));
		TopStripBtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
		TopStripBtnPrint.Name = StringTable.bct(1604392900);
		TopStripBtnPrint.Size = new System.Drawing.Size(72, 22);
		TopStripBtnPrint.Text = StringTable.bct(1604428210);
		TopStripBtnPrint.Click += new System.EventHandler(TopStripBtnPrint_Click);

		// 
		// MasterPanel
		// 
		MasterPanel.BackColor = System.Drawing.Color.White;
		MasterPanel.Controls.Add(TextLog);
		MasterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		MasterPanel.Location = new System.Drawing.Point(0, 25);
		MasterPanel.Name = "MasterPanel";
		MasterPanel.Padding = new System.Windows.Forms.Padding(8, 8, 8, 8);
		MasterPanel.Size = new System.Drawing.Size(779, 479);
		MasterPanel.TabIndex = 6;

		AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(779, 504);
		Controls.Add(MasterPanel);
		Controls.Add(TopStrip);
		Font = new System.Drawing.Font(StringTable.bct(1604393181), 9f);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		Icon = (System.Drawing.Icon)resources.GetObject(StringTable.bct(1604390604));
		KeyPreview = true;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringTable.bct(1604428195);
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = StringTable.bct(1604428190);
		Load += new System.EventHandler(Log_Load);
		Shown += new System.EventHandler(Log_Shown);
		KeyDown += new System.Windows.Forms.KeyEventHandler(Log_KeyDown);
		TopStrip.ResumeLayout(false);
		TopStrip.PerformLayout();
		MasterPanel.ResumeLayout(false);
		MasterPanel.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}

}
