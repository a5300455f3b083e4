/*
 * Shows a profit overview in a form with three views over the DataSet returned by
 * CurrentApp.DataTables(): a per-period summary with a bar chart, a details view of documents
 * and/or items, and ranked Top lists chosen from a menu grid. CurrentApp must be set before
 * TryLoad, which hooks toolbar buttons on the shared menu strip, fills the summary panel and then
 * runs InitSummaryView, InitDetailView and InitTopView in that order. The isLoading flag keeps the
 * combo, checkbox and menu-grid handlers inert while those routines set controls from saved
 * settings. Printing, Excel export and the export plugin all work from the rows currently shown
 * through the binding sources, and closing the form writes view, layout and sort choices back
 * through ShortcutMenu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FlexCel.Report;
using lcdgv;
using landario;

internal sealed class ProfitOverviewForm : Form
{
	/// <summary>
	/// Filled from CurrentApp.Log() during Initialize and handed to OpenDocument when the link on
	/// the filter warning bar is clicked.
	/// </summary>
	private string URLaddress = string.Empty;

	/// <summary>
	/// The four toolbar buttons are looked up on the menu strip owned by the context rather than
	/// created by this form, which is why SaveSettings removes their Click handlers again when the
	/// form closes.
	/// </summary>
	private ToolStripButton buttonVyber;

	private ToolStripButton buttonEkonomika;

	private ToolStripButton buttonLogistika;

	private ToolStripButton buttonExport;

	/// <summary>
	/// Binds the period table to gridSummary; stays null when the report is not split into periods,
	/// because InitSummaryView returns before creating it.
	/// </summary>
	private BindingSource BS_Data;

	/// <summary>
	/// Binding source of the documents grid; null whenever the detail view shows items only, and
	/// rebuilt by every BindDetailGrids call.
	/// </summary>
	private BindingSource BS_Statistiky;

	/// <summary>
	/// Binding source of the items grid: in the combined view it follows the current document
	/// through the relation, in the items-only view it lists the whole item table, and it is null
	/// when only documents are shown.
	/// </summary>
	private BindingSource BS_Triedy;

	/// <summary>
	/// Replaced on each ShowTopOverview call by a new source over the top table with the filter of
	/// the selected overview type; print, export and the plugin configuration read its shown rows.
	/// </summary>
	private BindingSource BS_ASLRC;

	/// <summary>
	/// Height of the documents panel in the combined detail view; loaded from settings with 316 as
	/// default, updated when the splitter moves and saved on close.
	/// </summary>
	private int splitterPositionMain;

	/// <summary>
	/// Overview type and value kind of the Top view, parsed from the tag of the selected menu row
	/// in ShowTopOverview; both are saved on close, written into the plugin configuration and used
	/// to choose the print layout.
	/// </summary>
	private TOPPrehledTypeEnum zobrazenePrehledy;

	private ValueKind TOPPrehledPocetPrikaz;

	/// <summary>
	/// Scale for every bar of the summary chart: the larger of the biggest period profit and the
	/// magnitude of the biggest period loss. It stays 0 when no period matched, and then every bar
	/// is drawn with zero height.
	/// </summary>
	private decimal TOPPrehledMaxzisk;

	private ColumnOptions columnOptions;

	private Color ZiskColor = Color.Green;

	private Color ZtrataColor = Color.Red;

	private Color ColorTransparent = Color.Gray;

	/// <summary>
	/// Chooses how the summary chart is laid out: Mixed puts a zero line in the middle of each
	/// cell, Positive and Negative grow bars from the bottom edge.
	/// </summary>
	private ValueSign summarySign = ValueSign.Mixed;

	/// <summary>
	/// Per-column scales for the Top bars: slot 0 belongs to the total profit column, slot n to the
	/// profit column of period id n. The arrays have period count + 1 slots, so period ids must run
	/// from 1 to the count. MaximumZisk holds a positive value or 0, MaximumZtrata a negative value
	/// or 0.
	/// </summary>
	private decimal[] MaximumZisk;

	private decimal[] MaximumZtrata;

	/// <summary>
	/// Each flag becomes true once the matching full reload has run; while false, ShowTopOverview
	/// appends a notice to the description and ShowSettingsMenu offers the reload item. No code
	/// sets them back to false.
	/// </summary>
	private bool showVyrobniCislo;

	private bool showSkladoveUmisteni;

	private bool showTopSkladoveSkupiny;

	/// <summary>
	/// Cell formatting models built from columnOptions rules; each stays null when its rule path is
	/// empty and the CellFormatting handlers then skip it. The first three style document rows, the
	/// last three item rows.
	/// </summary>
	private FilteredGridModel hgMain;

	private FilteredGridModel hgStatistiky;

	private FilteredGridModel hgRialtoCiselnik;

	private FilteredGridModel hgStatistikyRCTridy;

	private FilteredGridModel hgZasobyRCTridy;

	private FilteredGridModel hgZakazkyRCTridy;

	private ContextMenuStrip mnuCombos;

	private ToolStripMenuItem mnuCombosUpdate;

	/// <summary>
	/// True from the start of Initialize until the first view is shown; if one of the Init steps
	/// returns false, Initialize leaves it set and the guarded handlers stay inert.
	/// </summary>
	private bool isLoading;

	private CheckBox cbSelectWithDoublePosition;

	private ToolStripMenuItem mnuCombosFR;

	private ToolStripMenuItem mnuCombosVS;

	private ToolStripMenuItem mnuCombosSS;

	private SummaryReport currentApp;

	private IContainer components;

	private Panel panelTop;

	private Button buttonExcel;

	private Button buttonSettings;

	private Label labelTitle;

	private SectionHeader headerTop;

	private GuardedTabControl tabControlMain;

	private TabPage tabSummary;

	private TabPage tabDetails;

	private TabPage tabTop;

	private Panel panelInfo;

	private Label labelInfoCaption;

	private Label labelInfo;

	private Panel panelFilterWarning;

	private LinkLabel linkLog;

	private Label labelFilterWarning;

	private TabPage tabProgress;

	private LinkLabel linkCancel;

	private Label labelProgress;

	private SummaryPanel summaryPanel;

	private Panel panelItems;

	private Splitter splitterDetails;

	private Panel panelDocuments;

	private LCGrid gridItems;

	private LCGrid gridDocuments;

	private ComboBox comboViewSelector;

	private Button buttonPrint;

	private Panel panelTopMenu;

	private SummaryGridView gridTopMenu;

	private Panel panelTopHeader;

	private Label labelTopTitle;

	private SectionHeader headerTopOverview;

	private Label labelTopDescription;

	private Panel panelTopWarning;

	private Label labelTopWarning;

	private Label labelTopWarningCaption;

	private Panel panelTopGrid;

	private LCGrid gridTop;

	private Panel panelTopContent;

	private Splitter splitterTop;

	private ImageList imageListTop;

	private Label labelTopDescriptionCaption;

	private Panel panelChart;

	private SummaryGridView gridChart;

	private Panel panelChartHeader;

	private Label labelChartTitle;

	private SectionHeader headerChart;

	private Panel panelNoChart;

	private Label labelNoChart;

	private Label labelMinimum;

	private Label labelMaximum;

	private Label labelChartInfo;

	private Panel panelSummaryGrid;

	private Panel panelSummaryHeader;

	private Label labelSummaryTitle;

	private SectionHeader headerSummary;

	private LCGrid gridSummary;

	private Panel panelAccess;

	private Label labelAccess;

	/// <summary>
	/// Builds the controls only; no data is read until TryLoad is called with CurrentApp already
	/// assigned.
	/// </summary>
	public ProfitOverviewForm()
	{
		InitializeComponent();
	}

	public SummaryReport CurrentApp
	{
		get { return currentApp; }
		set { currentApp = value; }
	}

	/// <summary>
	/// Returns false when one of the view initialisers reports failure; exceptions thrown inside
	/// Initialize, for example by a missing menu item or totals row, are not caught here.
	/// </summary>
	public bool TryLoad()
	{
		return Initialize();
	}

	/// <summary>
	/// Every caption, column name, table name, filter expression and format string in this form
	/// comes through this lookup by numeric id, so two uses of the same id name the same column or
	/// table.
	/// </summary>
	private static string Str(int id)
	{
		return StringTable.bct(id);
	}

	private string HomeCurrency
	{
		get { return CurrentApp.Context().Money.SymbolDomaciMeny; }
	}

	/// <summary>
	/// Builds the whole form from the data already held by CurrentApp; the summary, detail and Top
	/// initialisers run after the header and summary panel are filled, and the saved view is shown
	/// last.
	/// </summary>
	private bool Initialize()
	{
		isLoading = true;
		// Find(...)[0] requires the item to exist as a top-level item of the strip (the search is
		// not recursive); a missing item throws IndexOutOfRangeException and aborts loading.
		buttonVyber = (ToolStripButton)CurrentApp.Context().MenuStrip.Items.Find(Str(1604420108), false)[0];
		buttonVyber.Text = Str(1604325546);
		buttonVyber.Visible = true;
		buttonVyber.Click += buttonVyber_Click;
		buttonEkonomika = (ToolStripButton)CurrentApp.Context().MenuStrip.Items.Find(Str(1604420597), false)[0];
		buttonEkonomika.Text = Str(1604412120);
		buttonEkonomika.Visible = true;
		buttonEkonomika.Click += buttonEkonomika_Click;
		buttonLogistika = (ToolStripButton)CurrentApp.Context().MenuStrip.Items.Find(Str(1604420506), false)[0];
		buttonLogistika.Text = Str(1604325463);
		buttonLogistika.Visible = true;
		buttonLogistika.Click += buttonLogistika_Click;
		buttonExport = (ToolStripButton)CurrentApp.Context().MenuStrip.Items.Find(Str(1604420483), false)[0];
		buttonExport.Text = Str(1604325492);
		// The export plugin button appears only when the context holds at least one entry in
		// PageList.
		buttonExport.Visible = CurrentApp.Context().PageList.Count > 0;
		buttonExport.Click += buttonExport_Click;

		// Column options are loaded before InitDetailView and InitTopView, which both read them to
		// create grid models and choose columns.
		columnOptions = new ColumnOptions(CurrentApp.Context());
		columnOptions.Load();

		// The period text is stored on CurrentApp first because the title, the Excel titles and
		// the printed header are all built from it afterwards.
		if (CurrentApp.Options().GetUsePeriod())
		{
			CurrentApp.PeriodText(string.Format(Str(1604418998), CurrentApp.PeriodStart().ToString(Str(1604445976)), CurrentApp.PeriodEnd().ToString(Str(1604445976))));
		}
		else
		{
			CurrentApp.PeriodText(string.Format(Str(1604400177), CurrentApp.Context().Money.APIYear.Year));
		}
		CurrentApp.Title(string.Format(Str(1604325397), CurrentApp.PeriodText()));
		labelTitle.Text = CurrentApp.Title();
		URLaddress = CurrentApp.Log();
		panelFilterWarning.Visible = CurrentApp.IsFiltered();

		// The totals come from the same table and filter pattern the Top view uses, with 0 in
		// place of an overview type; totals[0] is read without a check, so at least one row must
		// match.
		DataRow[] totals = CurrentApp.DataTables().Tables[Str(1604448643)].Select(string.Format(Str(1604448693), 0));
		summaryPanel.Cost((decimal)totals[0][Str(1604395659)]);
		summaryPanel.Sale((decimal)totals[0][Str(1604395737)]);
		summaryPanel.SaleWithVat((decimal)totals[0][Str(1604395763)]);
		summaryPanel.Profit((decimal)totals[0][Str(1604395596)]);
		summaryPanel.PositiveColor(ZiskColor);
		summaryPanel.NegativeColor(ZtrataColor);
		summaryPanel.NeutralColor(ColorTransparent);
		summaryPanel.CurrencySymbol(HomeCurrency);
		summaryPanel.VariancePercentCaption(string.Format(Str(1604325832), CurrentApp.VariancePercentCaption()));
		// Both percentages are 0 when the user may not see costs.
		summaryPanel.VariancePercent(CurrentApp.Context().LoginChecker.CanSeeCosts() ? CurrentApp.ComputeVariancePercent((decimal)totals[0][Str(1604395737)], (decimal)totals[0][Str(1604395659)]) : 0m);
		summaryPanel.InverseVariancePercentCaption(string.Format(Str(1604325832), CurrentApp.InverseVariancePercentCaption()));
		summaryPanel.InverseVariancePercent(CurrentApp.Context().LoginChecker.CanSeeCosts() ? CurrentApp.ComputeVariancePercentInverse((decimal)totals[0][Str(1604395737)], (decimal)totals[0][Str(1604395659)]) : 0m);
		// All values are set before RefreshDisplay, which is called once so the panel redraws with
		// the complete set.
		summaryPanel.DocumentCount(CurrentApp.RowCount());
		summaryPanel.ItemCount(CurrentApp.ItemCount());
		summaryPanel.RefreshDisplay();

		// The order matters: InitSummaryView computes the chart scale, InitDetailView binds the
		// detail grids and InitTopView builds the Top menu before ShowView makes one of them
		// visible.
		if (!InitSummaryView())
		{
			return false;
		}
		if (!InitDetailView())
		{
			return false;
		}
		if (!InitTopView())
		{
			return false;
		}

		// The view saved on close is restored, but the summary only makes sense with periods, so
		// without period splitting the form opens on the details instead.
		ViewKind view = (ViewKind)(int)CurrentApp.Context().ShortcutMenu.GetValue(Str(1604325883), SettingScope.Integer, 0);
		if (view == ViewKind.Summary && !CurrentApp.Options().GetSplitIntoPeriods())
		{
			view = ViewKind.Details;
		}
		ShowView(view);
		isLoading = false;
		return true;
	}

	/// <summary>
	/// Gives the documents, items, summary and Top grids the same flat look and behaviour: no row
	/// selection, sortable columns, full-text search without its button, 22-pixel rows and the form
	/// font.
	/// </summary>
	private void SetupGrid(LCGrid grid)
	{
		grid.InterlockingSignal = Str(1604421346);
		grid.SetGridSimpleColors();
		grid.UseSimpleBackColor = true;
		grid.UseClasicDataGridViewMouseWheel = true;
		grid.AllowSelectRows = false;
		grid.AllowSortColumns = true;
		grid.FullText = true;
		grid.VisibleFullTextButton = false;
		grid.dgwMain.RowHeadersVisible = false;
		grid.dgwMain.BackgroundColor = Color.White;
		grid.ZebraGridColor = Color.FromArgb(247, 247, 247);
		grid.dgwMain.BorderStyle = BorderStyle.None;
		grid.dgwMain.Font = Font;
		grid.dgwMain.RowTemplate.Height = 22;
		// The row header style is borrowed from gridDocuments, so that grid must already exist;
		// InitializeComponent creates it before any call here.
		grid.dgwMain.RowHeadersDefaultCellStyle = gridDocuments.dgwMain.DefaultCellStyle;
		grid.dgwMain.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		grid.dgwMain.CellBorderStyle = DataGridViewCellBorderStyle.None;
	}

	/// <summary>
	/// Amount columns are right-aligned and share one numeric format string, the same one used for
	/// every amount text drawn in this form.
	/// </summary>
	private static void AddAmountColumn(LCGrid grid, string name, string caption, bool visible, int width)
	{
		grid.AddColumn(name, caption, new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, Str(1604393372), visible, width);
	}

	/// <summary>
	/// Check box columns are centred and get no format string.
	/// </summary>
	private static void AddCheckColumn(LCGrid grid, string name, string caption, bool visible, int width)
	{
		grid.AddColumn(name, caption, new DataGridViewCheckBoxCell(), DataGridViewContentAlignment.TopCenter, string.Empty, visible, width);
	}

	/// <summary>
	/// Fills a rectangle with the colour at alpha 155 out of 255, roughly 61 % opacity, so the grid
	/// background and zebra stripes show through; the brush is disposed after each fill.
	/// </summary>
	private static void FillBar(Graphics graphics, Color color, int x, int y, int width, int height)
	{
		using (SolidBrush brush = new SolidBrush(Color.FromArgb(155, color)))
		{
			graphics.FillRectangle(brush, x, y, width, height);
		}
	}

	/// <summary>
	/// Builds the period chart and the period grid of the summary tab; without period splitting
	/// only the explanatory panel is shown and the method ends early, leaving gridSummary unbound.
	/// </summary>
	private bool InitSummaryView()
	{
		bool chartAvailable = CurrentApp.Options().GetSplitIntoPeriods();
		panelChart.Visible = chartAvailable;
		panelSummaryGrid.Visible = chartAvailable;
		panelNoChart.Visible = !chartAvailable;
		if (!CurrentApp.Options().GetSplitIntoPeriods())
		{
			return true;
		}

		// Both extremes default to 0, so a report with no profitable period keeps maxProfit at 0
		// and the maximum label keeps its neutral grey text.
		decimal maxProfit = 0m;
		decimal maxLoss = 0m;
		labelMaximum.ForeColor = ColorTransparent;
		labelMaximum.Text = Str(1604325791);
		labelMinimum.ForeColor = ColorTransparent;
		labelMinimum.Text = Str(1604325696);
		DataTable periods = CurrentApp.DataTables().Tables[Str(1604449254)];
		// The first row of a filtered, sorted selection is taken as the extreme; the second
		// selection below repeats this for the biggest loss.
		DataRow[] rows = periods.Select(Str(1604325687), Str(1604326106));
		if (rows.Length > 0)
		{
			maxProfit = (decimal)rows[0][Str(1604395596)];
			labelMaximum.ForeColor = ZiskColor;
			labelMaximum.Text = string.Format(Str(1604326080), rows[0][Str(1604445243)].ToString(), maxProfit.ToString(Str(1604393372)), HomeCurrency);
		}
		rows = periods.Select(Str(1604326049), Str(1604325972));
		if (rows.Length > 0)
		{
			maxLoss = (decimal)rows[0][Str(1604395596)];
			labelMinimum.ForeColor = ZtrataColor;
			labelMinimum.Text = string.Format(Str(1604326011), rows[0][Str(1604445243)].ToString(), maxLoss.ToString(Str(1604393372)), HomeCurrency);
		}

		// Example: maxProfit 500 and maxLoss 0 give Positive; maxProfit 0 and maxLoss -300 give
		// Negative; 500 and -300, or both 0, stay Mixed.
		summarySign = ValueSign.Mixed;
		if (maxProfit > 0m && maxLoss == 0m)
		{
			summarySign = ValueSign.Positive;
		}
		if (maxLoss < 0m && maxProfit == 0m)
		{
			summarySign = ValueSign.Negative;
		}
		// Example: maxProfit 500 and maxLoss -800 give a scale of 800, so the loss bar fills its
		// full available height and the profit bar 62.5 % of it.
		TOPPrehledMaxzisk = maxProfit;
		if (-maxLoss > TOPPrehledMaxzisk)
		{
			TOPPrehledMaxzisk = -maxLoss;
		}

		gridChart.RowHeadersVisible = false;
		gridChart.CellBorderStyle = DataGridViewCellBorderStyle.None;
		gridChart.BackgroundColor = Color.White;
		gridChart.SetDoubleBuffered(true);
		gridChart.ColumnHeadersVisible = false;
		gridChart.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
		gridChart.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
		gridChart.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
		// The single chart row is 55 pixels shorter than the grid; PaintSummaryBar draws the
		// period caption into the space below the row.
		gridChart.RowTemplate.Height = gridChart.Height - 55;
		// One column per period in the table's sort order; the column name is built from the
		// period id with the same pattern the Top grid uses for its per-period profit columns.
		foreach (DataRow period in periods.Select(string.Empty, Str(1604326364)))
		{
			int periodId = (int)period[Str(1604445193)];
			string periodName = period[Str(1604445243)].ToString();
			gridChart.Columns.Add(string.Format(Str(1604448884), periodId), string.Format(Str(1604326338), Environment.NewLine, periodName));
			DataGridViewColumn column = gridChart.Columns[gridChart.Columns.Count - 1];
			column.FillWeight = 1f;
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
		}
		gridChart.Rows.Clear();
		// Only one row is added and each of its cells carries the period profit in Tag, which
		// PaintSummaryBar reads instead of a cell value.
		if (gridChart.Columns.Count > 0)
		{
			gridChart.Rows.Add();
			foreach (DataRow period in periods.Select(string.Empty, Str(1604326364)))
			{
				int periodId = (int)period[Str(1604445193)];
				gridChart[string.Format(Str(1604448884), periodId), 0].Tag = (decimal)period[Str(1604395596)];
			}
		}
		gridChart.DefaultCellStyle.SelectionBackColor = Color.White;
		gridChart.AllowUserToResizeColumns = false;
		gridChart.AllowUserToResizeRows = false;
		gridChart.CellPainting += PaintSummaryBar;

		// The period grid below the chart shows the same table through BS_Data with cost, sale,
		// sale with VAT and profit columns captioned with the home currency.
		SetupGrid(gridSummary);
		gridSummary.dgwMain.CellFormatting += gridSummary_CellFormatting;
		gridSummary.AddColumn(Str(1604445193), Str(1604400424), true, 60);
		gridSummary.AddColumn(Str(1604445243), Str(1604326389), true, 150);
		AddAmountColumn(gridSummary, Str(1604395659), string.Format(Str(1604326374), HomeCurrency), true, 180);
		AddAmountColumn(gridSummary, Str(1604395737), string.Format(Str(1604326233), HomeCurrency), true, 180);
		AddAmountColumn(gridSummary, Str(1604395763), string.Format(Str(1604326267), HomeCurrency), true, 180);
		AddAmountColumn(gridSummary, Str(1604395596), string.Format(Str(1604395647), HomeCurrency), true, 180);
		BS_Data = new BindingSource();
		BS_Data.DataSource = periods;
		BS_Data.Sort = Str(1604326364);
		gridSummary.dgwMain.DataSource = BS_Data;
		return true;
	}

	/// <summary>
	/// Colours only the profit column of bound rows, by the sign of the profit: green above zero,
	/// red below, grey at zero.
	/// </summary>
	private void gridSummary_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
	{
		if (e.RowIndex < 0 || gridSummary.MainGrid.Columns[e.ColumnIndex].Name != Str(1604395596))
		{
			return;
		}
		DataRowView row = gridSummary.MainGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
		if (row != null)
		{
			e.CellStyle.ForeColor = GetValueColor((decimal)row[Str(1604395596)]);
		}
	}

	/// <summary>
	/// Draws each chart cell as a vertical bar sized against TOPPrehledMaxzisk, then the period
	/// caption below the cell and the amount beside the bar end; header cells (index -1) are left
	/// to default painting.
	/// </summary>
	protected void PaintSummaryBar(object sender, DataGridViewCellPaintingEventArgs e)
	{
		if (e.RowIndex <= -1 || e.ColumnIndex <= -1)
		{
			return;
		}
		e.PaintBackground(e.ClipBounds, true);
		Point location = e.CellBounds.Location;
		decimal value = (decimal)gridChart[e.ColumnIndex, e.RowIndex].Tag;
		decimal percent = 0m;
		Color leftColor;
		Color rightColor;
		// A value of exactly 0 takes the loss branch but gets percent 0, so no bar is drawn and
		// the text stays grey.
		if (value > 0m)
		{
			leftColor = ZiskColor;
			rightColor = leftColor;
			if (TOPPrehledMaxzisk != 0m)
			{
				// Example: value 400 with scale 800 gives 50.00 %; the loss branch negates the
				// value first, so -200 gives 25.00 %.
				percent = Math.Round(value / TOPPrehledMaxzisk * 100m, 2, MidpointRounding.AwayFromZero);
			}
		}
		else
		{
			leftColor = ZtrataColor;
			rightColor = leftColor;
			if (TOPPrehledMaxzisk != 0m)
			{
				percent = Math.Round(-value / TOPPrehledMaxzisk * 100m, 2, MidpointRounding.AwayFromZero);
			}
		}
		e.PaintBackground(e.ClipBounds, true);

		int halfWidth = e.CellBounds.Width / 2;
		int barHeight;
		int textTop;
		// Mixed layout: the bar grows up from the middle for profit and down for loss, with 18
		// pixels kept for the text. Example: cell height 300 and 50 % give (150 - 18) / 100 * 50 =
		// 66 pixels.
		if (summarySign == ValueSign.Mixed)
		{
			int middle = location.Y + e.CellBounds.Height / 2;
			barHeight = Convert.ToInt32((Convert.ToDecimal(e.CellBounds.Height) / 2m - 18m) / 100m * percent);
			if (value >= 0m)
			{
				// The bar is drawn as two halves of the cell width in the same colour; the right
				// half is one pixel narrower, leaving a gap before the next column.
				FillBar(e.Graphics, leftColor, location.X, middle - barHeight, halfWidth, barHeight);
				FillBar(e.Graphics, rightColor, location.X + halfWidth, middle - barHeight, halfWidth - 1, barHeight);
				textTop = middle - barHeight - 18;
			}
			else
			{
				FillBar(e.Graphics, leftColor, location.X, middle, halfWidth, barHeight);
				FillBar(e.Graphics, rightColor, location.X + halfWidth, middle, halfWidth - 1, barHeight);
				textTop = middle + barHeight + 3;
			}
		}
		else
		{
			// Single-sign layout: bars rise from the bottom edge with 18 pixels reserved on top.
			// Example: cell height 300 and 50 % give 282 / 100 * 50 = 141 pixels.
			int bottom = location.Y + e.CellBounds.Height;
			barHeight = Convert.ToInt32(Convert.ToDecimal(e.CellBounds.Height - 18) / 100m * percent);
			FillBar(e.Graphics, leftColor, location.X, bottom - barHeight, halfWidth, barHeight);
			FillBar(e.Graphics, rightColor, location.X + halfWidth, bottom - barHeight, halfWidth - 1, barHeight);
			textTop = bottom - barHeight - 18;
		}

		// The text takes the bar colour, or grey when the period value is zero.
		Color textColor = ColorTransparent;
		if (value != 0m)
		{
			textColor = leftColor;
		}
		// The period caption from the column header is drawn below the cell's bottom edge, into
		// the strip left free by the shortened row height.
		TextRenderer.DrawText(e.Graphics, gridChart.Columns[e.ColumnIndex].HeaderText, e.CellStyle.Font, new Rectangle(location.X, location.Y + e.CellBounds.Height + 5, e.CellBounds.Width - 10, e.CellBounds.Height), textColor, TextFormatFlags.HorizontalCenter);
		TextRenderer.DrawText(e.Graphics, string.Format(Str(1604388686), value.ToString(Str(1604393372)), HomeCurrency), e.CellStyle.Font, new Rectangle(location.X, textTop, e.CellBounds.Width - 10, e.CellBounds.Height), textColor, TextFormatFlags.HorizontalCenter);
		// Marking the event handled stops the grid from painting its default cell content over the
		// bar.
		e.Handled = true;
	}

	/// <summary>
	/// Returns null for an empty rule path so the caller can keep the corresponding formatting step
	/// switched off; otherwise the model loads its own settings before it is used.
	/// </summary>
	private FilteredGridModel CreateGridModel(string path, PathKind kind)
	{
		if (string.IsNullOrEmpty(path))
		{
			return null;
		}
		FilteredGridModel model = new FilteredGridModel(CurrentApp.Context(), path, kind);
		model.LoadSettings();
		return model;
	}

	/// <summary>
	/// Rebuilds all six models from the current column options; EditColumns calls it again after
	/// the user changes them, replacing the old models.
	/// </summary>
	private void CreateGridModels()
	{
		hgMain = CreateGridModel(columnOptions.MainRule(), PathKind.Document);
		hgStatistiky = CreateGridModel(columnOptions.StatistikyRule(), PathKind.Document);
		hgRialtoCiselnik = CreateGridModel(columnOptions.RialtoCiselnikRule(), PathKind.Document);
		hgStatistikyRCTridy = CreateGridModel(columnOptions.StatistikyRCTridyRule(), PathKind.Item);
		hgZasobyRCTridy = CreateGridModel(columnOptions.ZasobyRCTridyRule(), PathKind.Item);
		hgZakazkyRCTridy = CreateGridModel(columnOptions.ZakazkyRCTridyRule(), PathKind.Item);
	}

	/// <summary>
	/// Prepares the documents and items grids, restores the combo choice, column layouts, sort
	/// order and splitter height from settings, and shows the access notice below the grids.
	/// </summary>
	private bool InitDetailView()
	{
		// The notice is hidden only at full access; Restricted and Partial each get their own
		// text.
		panelAccess.Visible = CurrentApp.Options().GetDetailLevel() != AccessLevel.Full;
		if (CurrentApp.Options().GetDetailLevel() == AccessLevel.Restricted)
		{
			labelAccess.Text = Str(1604326171);
		}
		else if (CurrentApp.Options().GetDetailLevel() == AccessLevel.Partial)
		{
			labelAccess.Text = Str(1604326864);
		}
		CreateGridModels();

		SetupGrid(gridDocuments);
		gridDocuments.dgwMain.CellFormatting += gridDocuments_CellFormatting;
		// Columns passed true are shown initially and the later ones added with false start
		// hidden; ApplyLayout below may change both from the saved layout.
		gridDocuments.AddColumn(Str(1604395227), Str(1604395222), true, 105);
		gridDocuments.AddColumn(Str(1604395799), Str(1604395782), true, 200);
		gridDocuments.AddColumn(Str(1604395169), Str(1604395092), true, 120);
		AddAmountColumn(gridDocuments, Str(1604395659), string.Format(Str(1604395699), HomeCurrency), true, 120);
		AddAmountColumn(gridDocuments, Str(1604395737), string.Format(Str(1604395720), HomeCurrency), true, 120);
		AddAmountColumn(gridDocuments, Str(1604395596), string.Format(Str(1604395647), HomeCurrency), true, 120);
		gridDocuments.AddColumn(Str(1604396160), Str(1604396160), true, 120);
		AddAmountColumn(gridDocuments, Str(1604395763), string.Format(Str(1604395746), HomeCurrency), true, 120);
		gridDocuments.AddColumn(Str(1604402192), Str(1604395241), true, 150);
		gridDocuments.AddColumn(Str(1604395165), Str(1604395150), true, 80);
		gridDocuments.AddColumn(Str(1604395423), Str(1604395397), true, 120);
		gridDocuments.AddColumn(Str(1604395460), Str(1604395496), true, 120);
		gridDocuments.AddColumn(Str(1604395434), Str(1604395351), true, 150);
		gridDocuments.AddColumn(Str(1604396014), Str(1604395934), true, 100);
		gridDocuments.AddColumn(Str(1604395961), Str(1604395959), true, 100);
		gridDocuments.AddColumn(Str(1604395941), Str(1604395859), true, 100);
		gridDocuments.AddColumn(Str(1604396209), Str(1604396122), true, 150);
		AddCheckColumn(gridDocuments, Str(1604396426), Str(1604396467), true, 120);
		AddCheckColumn(gridDocuments, Str(1604396118), Str(1604396147), true, 120);
		AddCheckColumn(gridDocuments, Str(1604396060), Str(1604396038), true, 125);
		AddCheckColumn(gridDocuments, Str(1604396067), Str(1604396495), true, 160);
		AddAmountColumn(gridDocuments, Str(1604395630), string.Format(Str(1604442906), CurrentApp.VariancePercentCaption()), true, 70);
		AddAmountColumn(gridDocuments, Str(1604395578), string.Format(Str(1604442906), CurrentApp.InverseVariancePercentCaption()), true, 110);
		gridDocuments.AddColumn(Str(1604398955), Str(1604327069), false, 100);
		gridDocuments.AddColumn(Str(1604388651), Str(1604327096), false, 100);
		gridDocuments.AddColumn(Str(1604395130), Str(1604395105), false, 120);
		gridDocuments.AddColumn(Str(1604395064), Str(1604395055), false, 120);
		gridDocuments.AddColumn(Str(1604395846), Str(1604395880), false, 100);
		gridDocuments.AddColumn(Str(1604395816), Str(1604395816), false, 120);
		gridDocuments.AddColumn(Str(1604395812), Str(1604396254), false, 80);
		gridDocuments.AddColumn(Str(1604396237), Str(1604396281), false, 120);
		gridDocuments.AddColumn(Str(1604396277), Str(1604396270), false, 120);
		gridDocuments.AddColumn(Str(1604396187), Str(1604396181), false, 120);
		AddCheckColumn(gridDocuments, Str(1604396362), Str(1604396362), false, 80);
		gridDocuments.AddColumn(Str(1604388454), Str(1604395290), false, 120);
		gridDocuments.AddColumn(Str(1604395323), Str(1604395316), new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, Str(1604327090), false, 100);
		gridDocuments.AddColumn(Str(1604441290), Str(1604327085), true, 150);

		SetupGrid(gridItems);
		gridItems.dgwMain.CellFormatting += gridItems_CellFormatting;
		gridItems.AddColumn(Str(1604388719), Str(1604326988), true, 35);
		gridItems.AddColumn(Str(1604402192), Str(1604396743), true, 250);
		AddAmountColumn(gridItems, Str(1604396609), Str(1604396671), true, 100);
		gridItems.AddColumn(Str(1604396692), Str(1604396675), true, 50);
		AddAmountColumn(gridItems, Str(1604396834), string.Format(Str(1604409545), HomeCurrency), true, 160);
		AddAmountColumn(gridItems, Str(1604397003), string.Format(Str(1604397041), HomeCurrency), true, 160);
		AddAmountColumn(gridItems, Str(1604409526), string.Format(Str(1604409508), HomeCurrency), true, 160);
		AddAmountColumn(gridItems, Str(1604395630), string.Format(Str(1604442906), CurrentApp.VariancePercentCaption()), true, 70);
		AddAmountColumn(gridItems, Str(1604395578), string.Format(Str(1604442906), CurrentApp.InverseVariancePercentCaption()), true, 110);
		AddAmountColumn(gridItems, Str(1604396962), string.Format(Str(1604396872), HomeCurrency), true, 160);
		gridItems.AddColumn(Str(1604396774), Str(1604396774), true, 120);
		gridItems.AddColumn(Str(1604396014), Str(1604395934), true, 100);
		gridItems.AddColumn(Str(1604395961), Str(1604395959), true, 100);
		gridItems.AddColumn(Str(1604395941), Str(1604395859), true, 100);
		AddCheckColumn(gridItems, Str(1604409423), Str(1604327037), true, 60);
		AddCheckColumn(gridItems, Str(1604409365), Str(1604327018), true, 90);
		gridItems.AddColumn(Str(1604388772), Str(1604388772), false, 120);
		gridItems.AddColumn(Str(1604396730), Str(1604396730), false, 100);
		gridItems.AddColumn(Str(1604396724), Str(1604396708), false, 120);
		AddAmountColumn(gridItems, Str(1604396644), Str(1604396565), false, 90);
		AddAmountColumn(gridItems, Str(1604396905), string.Format(Str(1604396829), HomeCurrency), false, 160);
		AddAmountColumn(gridItems, Str(1604396551), string.Format(Str(1604396586), HomeCurrency), false, 160);
		AddAmountColumn(gridItems, Str(1604409490), string.Format(Str(1604409473), HomeCurrency), false, 160);
		AddAmountColumn(gridItems, Str(1604396944), string.Format(Str(1604396935), HomeCurrency), false, 160);
		gridItems.AddColumn(Str(1604396411), Str(1604396397), false, 100);
		gridItems.AddColumn(Str(1604396298), Str(1604396351), false, 100);
		gridItems.AddColumn(Str(1604395227), Str(1604395222), false, 105);
		gridItems.AddColumn(Str(1604395169), Str(1604395092), false, 120);

		// The fallback of 316 equals the designer height of the documents panel.
		splitterPositionMain = (int)CurrentApp.Context().ShortcutMenu.GetValue(Str(1604326943), SettingScope.Integer, 316);
		ComboViewIndex comboView = (ComboViewIndex)(int)CurrentApp.Context().ShortcutMenu.GetValue(Str(1604326967), SettingScope.Integer, 0);
		// isLoading is still true here, so the SelectedIndexChanged handler does nothing and the
		// grids are bound explicitly by the next call.
		comboViewSelector.SelectedIndex = (int)comboView;
		BindDetailGrids(comboView);
		// Layouts and sort orders are applied after binding because both work on columns and rows
		// of the bound grids.
		UiHelpers.ControlHelper.ApplyLayout(gridDocuments.dgwMain, CurrentApp.Context().ShortcutMenu.GetValue(Str(1604327363), SettingScope.Text, string.Empty).ToString());
		UiHelpers.ControlHelper.ApplyLayout(gridItems.dgwMain, CurrentApp.Context().ShortcutMenu.GetValue(Str(1604327314), SettingScope.Text, string.Empty).ToString());
		gridDocuments.SortColumn(CurrentApp.Context().ShortcutMenu.GetValue(Str(1604327333), SettingScope.Text, Str(1604395227)).ToString(), (ListSortDirection)CurrentApp.Context().ShortcutMenu.GetValue(Str(1604327275), SettingScope.Integer, 0));
		gridItems.SortColumn(CurrentApp.Context().ShortcutMenu.GetValue(Str(1604327224), SettingScope.Text, Str(1604388719)).ToString(), (ListSortDirection)CurrentApp.Context().ShortcutMenu.GetValue(Str(1604323534), SettingScope.Integer, 0));
		// Either source may be null, depending on which grids the chosen view binds.
		if (BS_Statistiky != null)
		{
			BS_Statistiky.MoveFirst();
		}
		if (BS_Triedy != null)
		{
			BS_Triedy.MoveFirst();
		}
		return true;
	}

	/// <summary>
	/// Runs the three document formatting models in order, each of which may change the cell style,
	/// and then sets the profit colour last so it wins over anything the models set.
	/// </summary>
	private void gridDocuments_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
	{
		if (e.RowIndex < 0 || e.ColumnIndex < 0)
		{
			return;
		}
		DataRowView row = gridDocuments.MainGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
		if (row == null)
		{
			return;
		}
		if (hgMain != null)
		{
			hgMain.ApplyCellStyle(row, gridDocuments.MainGrid, ref e);
		}
		if (hgStatistiky != null)
		{
			hgStatistiky.ApplyCellStyle(row, gridDocuments.MainGrid, ref e);
		}
		if (hgRialtoCiselnik != null)
		{
			hgRialtoCiselnik.ApplyCellStyle(row, gridDocuments.MainGrid, ref e);
		}
		if (gridDocuments.dgwMain.Columns[e.ColumnIndex].Name == Str(1604395596))
		{
			e.CellStyle.ForeColor = GetValueColor((decimal)row[Str(1604395596)]);
		}
	}

	/// <summary>
	/// Same pattern as the documents handler for the three item models; afterwards two amount
	/// columns of the items grid are coloured by their own value's sign.
	/// </summary>
	private void gridItems_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
	{
		if (e.RowIndex < 0 || e.ColumnIndex < 0)
		{
			return;
		}
		DataRowView row = gridItems.MainGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
		if (row == null)
		{
			return;
		}
		if (hgStatistikyRCTridy != null)
		{
			hgStatistikyRCTridy.ApplyCellStyle(row, gridItems.MainGrid, ref e);
		}
		if (hgZasobyRCTridy != null)
		{
			hgZasobyRCTridy.ApplyCellStyle(row, gridItems.MainGrid, ref e);
		}
		if (hgZakazkyRCTridy != null)
		{
			hgZakazkyRCTridy.ApplyCellStyle(row, gridItems.MainGrid, ref e);
		}
		string columnName = gridItems.dgwMain.Columns[e.ColumnIndex].Name;
		if (columnName == Str(1604409526) || columnName == Str(1604409490))
		{
			e.CellStyle.ForeColor = GetValueColor((decimal)row[columnName]);
		}
	}

	/// <summary>
	/// Example: 12.5 gives green, -0.01 gives red and 0 gives grey.
	/// </summary>
	private Color GetValueColor(decimal value)
	{
		if (value > 0m)
		{
			return ZiskColor;
		}
		if (value < 0m)
		{
			return ZtrataColor;
		}
		return ColorTransparent;
	}

	/// <summary>
	/// Rebinds the detail grids for the chosen combo view: documents with items following the
	/// current document, documents only, or items only (any value other than the first two).
	/// </summary>
	private void BindDetailGrids(ComboViewIndex view)
	{
		// Both grids are detached first so that neither keeps a source over a relation that is
		// removed next.
		gridDocuments.dgwMain.DataSource = null;
		gridItems.dgwMain.DataSource = null;
		BS_Statistiky = null;
		BS_Triedy = null;
		DataSet data = CurrentApp.DataTables();
		// Relation names must be unique within a DataSet, so a relation left from an earlier call
		// is removed before it is added again.
		if (data.Relations.Contains(Str(1604323487)))
		{
			data.Relations.Remove(Str(1604323487));
		}
		if (view == ComboViewIndex.DocumentsAndItems)
		{
			// The relation joins a column of the documents table to the matching column of the
			// items table and exists only while the combined view is active.
			DataRelation relation = new DataRelation(Str(1604323487), data.Tables[Str(1604449274)].Columns[Str(1604394223)], data.Tables[Str(1604449256)].Columns[Str(1604445058)]);
			data.Relations.Add(relation);
			BS_Statistiky = new BindingSource();
			BS_Statistiky.DataSource = data;
			BS_Statistiky.DataMember = Str(1604449274);
			gridDocuments.dgwMain.DataSource = BS_Statistiky;
			// Binding BS_Triedy to BS_Statistiky with the relation name as DataMember makes the
			// items grid list the child rows of whichever document is current.
			BS_Triedy = new BindingSource();
			BS_Triedy.DataSource = BS_Statistiky;
			BS_Triedy.DataMember = Str(1604323487);
			gridItems.dgwMain.DataSource = BS_Triedy;
			panelDocuments.Visible = true;
			splitterDetails.Visible = true;
			panelItems.Visible = true;
			// The documents panel takes the saved height and the items panel fills the rest below
			// the splitter.
			panelDocuments.Dock = DockStyle.Top;
			panelDocuments.Height = splitterPositionMain;
			return;
		}
		if (view == ComboViewIndex.Documents)
		{
			BS_Statistiky = new BindingSource();
			BS_Statistiky.DataSource = data;
			BS_Statistiky.DataMember = Str(1604449274);
			gridDocuments.dgwMain.DataSource = BS_Statistiky;
			panelDocuments.Visible = true;
			splitterDetails.Visible = false;
			panelItems.Visible = false;
			panelDocuments.Dock = DockStyle.Fill;
			return;
		}
		// Items-only view: the items grid shows every item row and the documents panel and
		// splitter are hidden.
		BS_Triedy = new BindingSource();
		BS_Triedy.DataSource = data;
		BS_Triedy.DataMember = Str(1604449256);
		gridItems.dgwMain.DataSource = BS_Triedy;
		panelDocuments.Visible = false;
		splitterDetails.Visible = false;
		panelItems.Visible = true;
	}

	/// <summary>
	/// Fills the menu grid on the left with one bold header row per overview type followed by its
	/// value rows, prepares the Top grid and opens the overview saved last time.
	/// </summary>
	private bool InitTopView()
	{
		// Set while isLoading is true, so the CheckedChanged handler does not redraw the overview
		// yet.
		cbSelectWithDoublePosition.Checked = (bool)CurrentApp.Context().ShortcutMenu.GetValue(Str(1604323514), SettingScope.Boolean, true);
		gridTopMenu.RowHeadersVisible = false;
		gridTopMenu.CellBorderStyle = DataGridViewCellBorderStyle.None;
		gridTopMenu.BackgroundColor = Color.White;
		gridTopMenu.SetDoubleBuffered(true);
		gridTopMenu.Columns.Add(Str(1604323410), Str(1604323410));
		gridTopMenu.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		gridTopMenu.ColumnHeadersVisible = false;
		foreach (DataGridViewColumn column in gridTopMenu.Columns)
		{
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
		}
		gridTopMenu.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
		gridTopMenu.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
		gridTopMenu.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
		gridTopMenu.RowTemplate.Height = 22;
		gridTopMenu.Rows.Clear();

		int rowIndex = -1;
		// The loop casts each integer from 1 to the enum's name count minus 1 to the type,
		// skipping value 0; types not handled by the switch are left out by the continue.
		int typeCount = Enum.GetNames(typeof(TOPPrehledTypeEnum)).Length;
		for (int i = 1; i <= typeCount - 1; i++)
		{
			TOPPrehledTypeEnum type = (TOPPrehledTypeEnum)i;
			string profitCaption;
			bool withQuantity = false;
			switch (type)
			{
				case TOPPrehledTypeEnum.Zakazky:
					profitCaption = Str(1604323404);
					break;
				case TOPPrehledTypeEnum.Odberatele:
					profitCaption = Str(1604323802);
					break;
				case TOPPrehledTypeEnum.Strediska:
					profitCaption = Str(1604323811);
					break;
				case TOPPrehledTypeEnum.Cinnosti:
					profitCaption = Str(1604323766);
					break;
				case TOPPrehledTypeEnum.PSC:
					profitCaption = Str(1604323707);
					break;
				case TOPPrehledTypeEnum.Prodejci:
					profitCaption = Str(1604323602);
					break;
				case TOPPrehledTypeEnum.Zasoby:
					profitCaption = Str(1604323623);
					// Only Zasoby and SkladoveSkupiny get an extra row for the quantity value
					// kind.
					withQuantity = true;
					break;
				case TOPPrehledTypeEnum.SkladoveSkupiny:
					profitCaption = Str(1604323975);
					withQuantity = true;
					break;
				case TOPPrehledTypeEnum.AdrKlice:
					profitCaption = Str(1604323960);
					break;
				default:
					continue;
			}
			// Example: Zasoby adds four rows (header, profit, price, quantity), Odberatele adds
			// three; rowIndex is advanced by each call so the rows stay numbered in order.
			AddTopMenuRow(type, ValueKind.None, GetTopTypeCaption(type), ref rowIndex);
			AddTopMenuRow(type, ValueKind.Zisk, profitCaption, ref rowIndex);
			AddTopMenuRow(type, ValueKind.CenaBDPH, Str(1604323359), ref rowIndex);
			if (withQuantity)
			{
				AddTopMenuRow(type, ValueKind.PocetMJ, Str(1604324084), ref rowIndex);
			}
		}
		// The painter draws the icon and text of every menu cell itself.
		gridTopMenu.CellPainting += PaintRowIcon;

		SetupGrid(gridTop);
		gridTop.AllowSelectColumns = false;
		gridTop.dgwMain.CellPainting += PaintTopValueBar;
		gridTop.dgwMain.ColumnHeadersHeight = 40;
		// DoEvents lets pending layout and paint messages run before the saved selection is
		// applied.
		Application.DoEvents();
		// Without saved values the Odberatele overview with the Zisk value kind is selected.
		SelectTopOverview((TOPPrehledTypeEnum)(int)CurrentApp.Context().ShortcutMenu.GetValue(Str(1604323847), SettingScope.Integer, TOPPrehledTypeEnum.Odberatele), (ValueKind)(int)CurrentApp.Context().ShortcutMenu.GetValue(Str(1604324314), SettingScope.Integer, ValueKind.Zisk));
		return true;
	}

	/// <summary>
	/// Makes the menu row whose tag matches the type and kind current and rebuilds the Top grid; if
	/// no row matches, the current cell stays as it was and that row's overview is shown.
	/// </summary>
	private void SelectTopOverview(TOPPrehledTypeEnum type, ValueKind kind)
	{
		for (int i = 0; i < gridTopMenu.Rows.Count; i++)
		{
			string[] parts = gridTopMenu[0, i].Tag.ToString().Split(';');
			if (Convert.ToInt32(parts[0]) == (int)type && Convert.ToInt32(parts[1]) == (int)kind)
			{
				gridTopMenu.CurrentCell = gridTopMenu[0, i];
				break;
			}
		}
		ShowTopOverview();
	}

	/// <summary>
	/// Caption of each overview type, used for the bold menu header rows and inside the Top
	/// description text; unknown types return an empty string.
	/// </summary>
	private string GetTopTypeCaption(TOPPrehledTypeEnum type)
	{
		switch (type)
		{
			case TOPPrehledTypeEnum.Zakazky:
				return Str(1604324341);
			case TOPPrehledTypeEnum.Odberatele:
				return Str(1604324323);
			case TOPPrehledTypeEnum.Strediska:
				return Str(1604324236);
			case TOPPrehledTypeEnum.Cinnosti:
				return Str(1604324279);
			case TOPPrehledTypeEnum.PSC:
				return Str(1604396254);
			case TOPPrehledTypeEnum.Prodejci:
				return Str(1604440800);
			case TOPPrehledTypeEnum.Zasoby:
				return Str(1604324188);
			case TOPPrehledTypeEnum.SkladoveSkupiny:
				return Str(1604324171);
			case TOPPrehledTypeEnum.AdrKlice:
				return Str(1604327085);
			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// Draws a horizontal bar behind profit amounts of the Top grid, scaled per column by
	/// MaximumZisk or MaximumZtrata; the checkbox turns these bars off, leaving default painting.
	/// </summary>
	protected void PaintTopValueBar(object sender, DataGridViewCellPaintingEventArgs e)
	{
		if (!cbSelectWithDoublePosition.Checked || e.RowIndex <= -1 || e.ColumnIndex <= -1)
		{
			return;
		}
		DataRowView row = gridTop.MainGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
		if (row == null)
		{
			return;
		}
		string columnName = gridTop.dgwMain.Columns[e.ColumnIndex].Name;
		// Only the total profit column and the per-period profit columns, whose names start with
		// the profit column name, get a bar.
		if (!columnName.StartsWith(Str(1604395596)))
		{
			return;
		}
		e.PaintBackground(e.ClipBounds, true);
		decimal percent = 0m;
		// The total column uses slot 0; for a period column the text after its first eleven
		// characters is parsed as the period id.
		int periodIndex = columnName == Str(1604395596) ? 0 : Convert.ToInt32(columnName.Substring(11));
		decimal value = (decimal)row[columnName];
		Color barColor;
		if (value > 0m)
		{
			barColor = ZiskColor;
			if (MaximumZisk[periodIndex] != 0m)
			{
				// Example: value 300 with a column maximum of 1200 gives 25.00 %; a loss of -50
				// against a maximum loss of -200 also gives 25.00 %, since both are negative.
				percent = Math.Round(value / MaximumZisk[periodIndex] * 100m, 2, MidpointRounding.AwayFromZero);
			}
		}
		else
		{
			barColor = ZtrataColor;
			if (MaximumZtrata[periodIndex] != 0m)
			{
				percent = Math.Round(value / MaximumZtrata[periodIndex] * 100m, 2, MidpointRounding.AwayFromZero);
			}
		}
		Point location = e.CellBounds.Location;
		e.PaintBackground(e.ClipBounds, true);
		// Example: a 120-pixel cell at 25 % gets a 30-pixel bar starting at the left edge.
		int barWidth = Convert.ToInt32(Convert.ToDecimal(e.CellBounds.Width) / 100m * percent);
		FillBar(e.Graphics, barColor, location.X, location.Y, barWidth, e.CellBounds.Height);
		Color textColor = Color.Black;
		// The row of the current cell gets white text, every other row black.
		if (e.RowIndex == gridTop.dgwMain.CurrentCell.RowIndex)
		{
			textColor = Color.White;
		}
		TextRenderer.DrawText(e.Graphics, string.Format(Str(1604400177), value.ToString(Str(1604393372))), e.CellStyle.Font, new Rectangle(location.X, location.Y + 2, e.CellBounds.Width, e.CellBounds.Height), textColor, TextFormatFlags.Right);
		e.Handled = true;
	}

	/// <summary>
	/// Paints each menu cell: an icon for header rows only, then the caption shifted 16 pixels
	/// right on every row so value rows line up under the header text.
	/// </summary>
	protected void PaintRowIcon(object sender, DataGridViewCellPaintingEventArgs e)
	{
		if (e.RowIndex <= -1 || e.ColumnIndex != 0)
		{
			return;
		}
		// The value kind is the second field of the tag written by AddTopMenuRow.
		ValueKind kind = (ValueKind)Convert.ToInt32(gridTopMenu[0, e.RowIndex].Tag.ToString().Split(';')[1]);
		e.PaintBackground(e.ClipBounds, true);
		Point location = e.CellBounds.Location;
		location.Y += 3;
		Color textColor = Color.Black;
		if (e.RowIndex == gridTopMenu.CurrentCell.RowIndex)
		{
			textColor = Color.White;
		}
		if (kind == ValueKind.None)
		{
			imageListTop.Draw(e.Graphics, location, 0);
		}
		location.X += 16;
		TextRenderer.DrawText(e.Graphics, e.Value.ToString(), e.CellStyle.Font, location, textColor, TextFormatFlags.NoPrefix);
		e.Handled = true;
	}

	/// <summary>
	/// Appends a menu row and stores type and value kind as integers in its tag; ShowTopOverview,
	/// SelectTopOverview and PaintRowIcon split that tag on ';' to read them back.
	/// </summary>
	private void AddTopMenuRow(TOPPrehledTypeEnum type, ValueKind kind, string caption, ref int rowIndex)
	{
		gridTopMenu.Rows.Add();
		rowIndex = rowIndex + 1;
		gridTopMenu[0, rowIndex].Value = caption;
		gridTopMenu[0, rowIndex].Tag = string.Format(Str(1604324208), (int)type, (int)kind);
		// Header rows (value kind None) are bold on a light grey background.
		if (kind == ValueKind.None)
		{
			gridTopMenu[0, rowIndex].Style.Font = new Font(gridTopMenu.DefaultCellStyle.Font, FontStyle.Bold);
			gridTopMenu[0, rowIndex].Style.BackColor = Color.FromArgb(224, 224, 224);
		}
	}

	/// <summary>
	/// Selecting a menu cell rebuilds the Top grid, except during loading when InitTopView calls
	/// ShowTopOverview itself.
	/// </summary>
	private void gridTopMenu_CellEnter(object sender, DataGridViewCellEventArgs e)
	{
		if (!isLoading)
		{
			ShowTopOverview();
		}
	}

	/// <summary>
	/// Sets the title, sort column and direction for the current value kind; the caller passes
	/// Descending, which stays for profit and price so the largest values come first.
	/// </summary>
	private void ApplyTopSort(int noneTitleId, int profitTitleId, int priceTitleId, int quantityTitleId, bool sortByName, ref string title, ref string sortColumn, ref ListSortDirection sortDirection)
	{
		switch (TOPPrehledPocetPrikaz)
		{
			case ValueKind.None:
				title = Str(noneTitleId);
				// The header row lists entries ascending by name, or unsorted when the type is not
				// sorted by name.
				sortColumn = sortByName ? Str(1604388852) : string.Empty;
				sortDirection = ListSortDirection.Ascending;
				break;
			case ValueKind.Zisk:
				title = Str(profitTitleId);
				sortColumn = Str(1604395596);
				break;
			case ValueKind.CenaBDPH:
				title = Str(priceTitleId);
				sortColumn = Str(1604395737);
				break;
			case ValueKind.PocetMJ:
				// A quantity title id of 0 leaves title and sort column untouched, so that type
				// gets no title and its rows are not sorted.
				if (quantityTitleId != 0)
				{
					title = Str(quantityTitleId);
					sortColumn = Str(1604396609);
				}
				break;
		}
	}

	/// <summary>
	/// Per-period amount columns are 120 pixels wide with a fill weight of 1.
	/// </summary>
	private void AddTopPeriodColumn(string name, string caption)
	{
		AddAmountColumn(gridTop, name, caption, true, 120);
		gridTop.dgwMain.Columns[gridTop.dgwMain.Columns.Count - 1].FillWeight = 1f;
	}

	/// <summary>
	/// Rebuilds the Top grid for the selected menu row: columns, title, description, filtered
	/// binding and the per-column maxima used by the bar painter.
	/// </summary>
	private void ShowTopOverview()
	{
		// With two retries spent and no connection, only a message, a title and a hidden warning
		// are shown; the grid keeps whatever columns and rows it had.
		if (CurrentApp.Context().RetryCount == 2 && !CurrentApp.Context().IsConnected)
		{
			labelTopDescription.Text = CurrentApp.Context().FormatMessage(Str(1604325463), false);
			panelTopWarning.Visible = false;
			labelTopTitle.Text = Str(1604324206);
			return;
		}
		if (gridTopMenu.CurrentCell == null)
		{
			return;
		}
		string[] parts = gridTopMenu.CurrentCell.Tag.ToString().Split(';');
		zobrazenePrehledy = (TOPPrehledTypeEnum)Convert.ToInt32(parts[0]);
		TOPPrehledPocetPrikaz = (ValueKind)Convert.ToInt32(parts[1]);
		// All columns are removed because each overview type and value kind has its own column
		// set.
		gridTop.dgwMain.Columns.Clear();

		string title = string.Empty;
		string description = string.Empty;
		string sortColumn = string.Empty;
		ListSortDirection sortDirection = ListSortDirection.Descending;
		bool showWarning = false;

		// Header rows get a general description, value rows one built from the value name and the
		// type caption; SkladoveSkupiny has its own texts and a suffix that depends on
		// showTopSkladoveSkupiny.
		if (TOPPrehledPocetPrikaz == ValueKind.None)
		{
			description = zobrazenePrehledy == TOPPrehledTypeEnum.SkladoveSkupiny ? Str(1604324133) : Str(1604324438);
		}
		else
		{
			string valueName = string.Empty;
			switch (TOPPrehledPocetPrikaz)
			{
				case ValueKind.Zisk:
					valueName = Str(1604324761);
					break;
				case ValueKind.CenaBDPH:
					valueName = Str(1604324757);
					break;
				case ValueKind.PocetMJ:
					valueName = Str(1604324792);
					break;
			}
			if (zobrazenePrehledy == TOPPrehledTypeEnum.SkladoveSkupiny)
			{
				description = string.Format(Str(1604324769), valueName, showTopSkladoveSkupiny ? string.Empty : Str(1604325030));
			}
			else
			{
				description = string.Format(Str(1604325349), valueName, GetTopTypeCaption(zobrazenePrehledy));
			}
		}
		if (zobrazenePrehledy == TOPPrehledTypeEnum.SkladoveSkupiny)
		{
			description += string.Format(Str(1604321465), showTopSkladoveSkupiny ? Str(1604321328) : string.Empty);
		}

		// Each type sets its title and sort through ApplyTopSort and adds its name column first,
		// plus a second identifying column for some types; Zasoby and SkladoveSkupiny also switch
		// on the warning panel.
		switch (zobrazenePrehledy)
		{
			case TOPPrehledTypeEnum.Zakazky:
				ApplyTopSort(1604322005, 1604323404, 1604322041, 0, true, ref title, ref sortColumn, ref sortDirection);
				gridTop.AddColumn(Str(1604388852), string.Format(Str(1604321972), Environment.NewLine), true, 200);
				gridTop.AddColumn(Str(1604448531), string.Format(Str(1604321957), Environment.NewLine), true, 100);
				break;
			case TOPPrehledTypeEnum.Strediska:
				ApplyTopSort(1604321876, 1604323811, 1604321899, 0, true, ref title, ref sortColumn, ref sortDirection);
				gridTop.AddColumn(Str(1604388852), string.Format(Str(1604321972), Environment.NewLine), true, 200);
				gridTop.AddColumn(Str(1604448531), string.Format(Str(1604321957), Environment.NewLine), true, 100);
				break;
			case TOPPrehledTypeEnum.Cinnosti:
				ApplyTopSort(1604322266, 1604323766, 1604322303, 0, true, ref title, ref sortColumn, ref sortDirection);
				gridTop.AddColumn(Str(1604388852), string.Format(Str(1604321972), Environment.NewLine), true, 200);
				gridTop.AddColumn(Str(1604448531), string.Format(Str(1604321957), Environment.NewLine), true, 100);
				break;
			case TOPPrehledTypeEnum.Odberatele:
				ApplyTopSort(1604322220, 1604323802, 1604322117, 0, true, ref title, ref sortColumn, ref sortDirection);
				gridTop.AddColumn(Str(1604388852), string.Format(Str(1604322102), Environment.NewLine), true, 200);
				if (!showVyrobniCislo)
				{
					description += Str(1604322525);
				}
				break;
			case TOPPrehledTypeEnum.PSC:
				ApplyTopSort(1604322392, 1604323707, 1604322371, 0, true, ref title, ref sortColumn, ref sortDirection);
				gridTop.AddColumn(Str(1604388852), string.Format(Str(1604322310), Environment.NewLine), true, 200);
				gridTop.AddColumn(Str(1604448531), string.Format(Str(1604322359), Environment.NewLine), true, 100);
				break;
			case TOPPrehledTypeEnum.Prodejci:
				ApplyTopSort(1604322776, 1604322813, 1604322702, 0, true, ref title, ref sortColumn, ref sortDirection);
				gridTop.AddColumn(Str(1604388852), string.Format(Str(1604322687), Environment.NewLine), true, 200);
				break;
			case TOPPrehledTypeEnum.Zasoby:
				showWarning = true;
				ApplyTopSort(1604322663, 1604323623, 1604322569, 1604323010, true, ref title, ref sortColumn, ref sortDirection);
				gridTop.AddColumn(Str(1604388852), string.Format(Str(1604322947), Environment.NewLine), true, 200);
				if (!showSkladoveUmisteni)
				{
					description += Str(1604322992);
				}
				break;
			case TOPPrehledTypeEnum.SkladoveSkupiny:
				showWarning = true;
				ApplyTopSort(1604322851, 1604323975, 1604323265, 1604323246, false, ref title, ref sortColumn, ref sortDirection);
				gridTop.AddColumn(Str(1604388852), string.Format(Str(1604323091), Environment.NewLine), true, 200);
				if (!showTopSkladoveSkupiny)
				{
					description += Str(1604323123);
				}
				break;
			case TOPPrehledTypeEnum.AdrKlice:
				ApplyTopSort(1604335726, 1604323960, 1604335665, 0, true, ref title, ref sortColumn, ref sortDirection);
				gridTop.AddColumn(Str(1604388852), string.Format(Str(1604322947), Environment.NewLine), true, 200);
				gridTop.AddColumn(Str(1604448531), string.Format(Str(1604336024), Environment.NewLine), true, 100);
				break;
		}

		CurrentApp.TopTitle(title);
		labelTopTitle.Text = CurrentApp.TopTitle();
		labelTopDescription.Text = description;
		panelTopWarning.Visible = showWarning;
		// This extra column depends on the third toggle flag of the context and is not added for
		// Cinnosti or SkladoveSkupiny.
		if (CurrentApp.Context().ToggleFlags.GetThirdFlag() && zobrazenePrehledy != TOPPrehledTypeEnum.Cinnosti && zobrazenePrehledy != TOPPrehledTypeEnum.SkladoveSkupiny)
		{
			gridTop.AddColumn(Str(1604399413), string.Format(Str(1604336015), Environment.NewLine), true, 200);
		}

		bool showProfit = false;
		bool showPrice = false;
		bool showPriceVat = false;
		bool showCost = false;
		// Profit rows show only profit and price rows only price; header and quantity rows show
		// profit and price plus VAT and cost when the column options allow.
		switch (TOPPrehledPocetPrikaz)
		{
			case ValueKind.None:
			case ValueKind.PocetMJ:
				showProfit = true;
				showPrice = true;
				showPriceVat = columnOptions.ShowPriceVatColumn();
				showCost = columnOptions.ShowCostColumn();
				break;
			case ValueKind.Zisk:
				showProfit = true;
				break;
			case ValueKind.CenaBDPH:
				showPrice = true;
				break;
		}
		if (showProfit)
		{
			AddAmountColumn(gridTop, Str(1604395596), string.Format(Str(1604336042), HomeCurrency, Environment.NewLine), true, 120);
		}
		if (showPrice)
		{
			AddAmountColumn(gridTop, Str(1604395737), string.Format(Str(1604335948), HomeCurrency, Environment.NewLine), true, 120);
		}
		if (showPriceVat)
		{
			AddAmountColumn(gridTop, Str(1604395763), string.Format(Str(1604335974), HomeCurrency, Environment.NewLine), true, 120);
		}
		if (showCost)
		{
			AddAmountColumn(gridTop, Str(1604395659), string.Format(Str(1604335934), HomeCurrency, Environment.NewLine), true, 120);
		}
		// The two rate columns are added together or not at all, both under the same column
		// option.
		if (columnOptions.ShowRateColumns())
		{
			AddAmountColumn(gridTop, Str(1604395630), string.Format(Str(1604336365), CurrentApp.VariancePercentCaption(), Environment.NewLine), true, 100);
		}
		if (columnOptions.ShowRateColumns())
		{
			AddAmountColumn(gridTop, Str(1604395578), string.Format(Str(1604336365), CurrentApp.InverseVariancePercentCaption(), Environment.NewLine), true, 110);
		}

		// Extra columns per type: Zasoby and SkladoveSkupiny always get the quantity column, the
		// remaining ones depend on columnOptions.
		switch (zobrazenePrehledy)
		{
			case TOPPrehledTypeEnum.Odberatele:
				if (columnOptions.uu())
				{
					gridTop.AddColumn(Str(1604448997), string.Format(Str(1604336264), Environment.NewLine), true, 100);
				}
				if (columnOptions.uv())
				{
					gridTop.AddColumn(Str(1604396187), string.Format(Str(1604336301), Environment.NewLine), true, 100);
				}
				break;
			case TOPPrehledTypeEnum.Zasoby:
				AddAmountColumn(gridTop, Str(1604396609), string.Format(Str(1604336222), Environment.NewLine), true, 100);
				gridTop.AddColumn(Str(1604396692), string.Format(Str(1604336253), Environment.NewLine), true, 50);
				if (columnOptions.cek())
				{
					gridTop.AddColumn(Str(1604396774), string.Format(Str(1604336233), Environment.NewLine), true, 120);
				}
				if (columnOptions.um())
				{
					gridTop.AddColumn(Str(1604388772), string.Format(Str(1604321957), Environment.NewLine), true, 120);
				}
				if (columnOptions.un())
				{
					gridTop.AddColumn(Str(1604396730), string.Format(Str(1604336152), Environment.NewLine), true, 90);
				}
				if (columnOptions.uo())
				{
					gridTop.AddColumn(Str(1604396724), string.Format(Str(1604336151), Environment.NewLine), true, 120);
				}
				if (columnOptions.up())
				{
					AddAmountColumn(gridTop, Str(1604448916), string.Format(Str(1604336182), Environment.NewLine), true, 100);
				}
				if (columnOptions.uw())
				{
					gridTop.AddColumn(Str(1604448531), string.Format(Str(1604336606), Environment.NewLine), true, 100);
				}
				break;
			case TOPPrehledTypeEnum.SkladoveSkupiny:
				AddAmountColumn(gridTop, Str(1604396609), string.Format(Str(1604336222), Environment.NewLine), true, 100);
				if (columnOptions.ut())
				{
					gridTop.AddColumn(Str(1604448514), string.Format(Str(1604336533), Environment.NewLine), true, 100);
				}
				break;
		}

		// For each period, the same set of amount kinds chosen above is repeated with the period
		// name in the caption.
		DataTable periodTable = CurrentApp.DataTables().Tables[Str(1604448899)];
		foreach (DataRow period in periodTable.Rows)
		{
			int periodId = (int)period[Str(1604388829)];
			string periodName = period[Str(1604388852)].ToString();
			if (showProfit)
			{
				AddTopPeriodColumn(string.Format(Str(1604448884), periodId), string.Format(Str(1604336456), HomeCurrency, Environment.NewLine, periodName));
			}
			if (showPrice)
			{
				AddTopPeriodColumn(string.Format(Str(1604448958), periodId), string.Format(Str(1604336497), HomeCurrency, Environment.NewLine, periodName));
			}
			if (showPriceVat)
			{
				AddTopPeriodColumn(string.Format(Str(1604448933), periodId), string.Format(Str(1604336414), HomeCurrency, Environment.NewLine, periodName));
			}
			if (showCost)
			{
				AddTopPeriodColumn(string.Format(Str(1604448840), periodId), string.Format(Str(1604336445), HomeCurrency, Environment.NewLine, periodName));
			}
		}
		// The first column, the name column added for every type, stays visible while scrolling
		// horizontally.
		gridTop.dgwMain.Columns[0].Frozen = true;

		// Only header rows let the user sort the list; SkladoveSkupiny header rows are also
		// excluded below.
		bool allowSort = TOPPrehledPocetPrikaz == ValueKind.None;
		DataTable topTable = CurrentApp.DataTables().Tables[Str(1604448643)];
		BS_ASLRC = new BindingSource();
		BS_ASLRC.DataSource = topTable;
		string filter;
		// SkladoveSkupiny value rows use a different filter pattern from every other case; both
		// patterns take the type number.
		if (zobrazenePrehledy == TOPPrehledTypeEnum.SkladoveSkupiny && TOPPrehledPocetPrikaz != ValueKind.None)
		{
			filter = string.Format(Str(1604448605), (int)zobrazenePrehledy);
		}
		else
		{
			filter = string.Format(Str(1604448693), (int)zobrazenePrehledy);
			if (zobrazenePrehledy == TOPPrehledTypeEnum.SkladoveSkupiny)
			{
				allowSort = false;
			}
		}
		BS_ASLRC.Filter = filter;
		gridTop.dgwMain.DataSource = BS_ASLRC;
		// Sorting is switched on around the programmatic SortColumn call and afterwards set to
		// allowSort; with no sort column, any previous sort of the source is cleared.
		if (!string.IsNullOrEmpty(sortColumn))
		{
			gridTop.AllowSortColumns = true;
			gridTop.SortColumn(sortColumn, sortDirection);
		}
		else
		{
			BS_ASLRC.Sort = string.Empty;
		}
		gridTop.AllowSortColumns = allowSort;
		BS_ASLRC.MoveFirst();

		// Both arrays are recreated with one slot more than there are periods; slot 0 takes the
		// extremes of the total profit column over the filtered rows.
		int periodCount = periodTable.Rows.Count;
		MaximumZisk = new decimal[periodCount + 1];
		MaximumZtrata = new decimal[periodCount + 1];
		MaximumZisk[0] = 0m;
		DataRow[] rows = topTable.Select(filter, Str(1604326106));
		if (rows.Length > 0 && (decimal)rows[0][Str(1604395596)] > 0m)
		{
			MaximumZisk[0] = (decimal)rows[0][Str(1604395596)];
		}
		MaximumZtrata[0] = 0m;
		rows = topTable.Select(filter, Str(1604325972));
		if (rows.Length > 0 && (decimal)rows[0][Str(1604395596)] < 0m)
		{
			MaximumZtrata[0] = (decimal)rows[0][Str(1604395596)];
		}
		// Each period id indexes its own slot, filled from the first row of the filtered table
		// sorted by that period's profit column.
		foreach (DataRow period in periodTable.Rows)
		{
			int periodId = (int)period[Str(1604388829)];
			string columnName = string.Format(Str(1604448884), periodId);
			MaximumZisk[periodId] = 0m;
			rows = topTable.Select(filter, string.Format(Str(1604336834), periodId));
			if (rows.Length > 0 && (decimal)rows[0][columnName] > 0m)
			{
				MaximumZisk[periodId] = (decimal)rows[0][columnName];
			}
			MaximumZtrata[periodId] = 0m;
			rows = topTable.Select(filter, string.Format(Str(1604336876), periodId));
			if (rows.Length > 0 && (decimal)rows[0][columnName] < 0m)
			{
				MaximumZtrata[periodId] = (decimal)rows[0][columnName];
			}
		}
	}

	/// <summary>
	/// Resets all three view buttons to the strip colour, highlights the chosen one and switches
	/// the tab whose headers are hidden, then shows the tools that belong to that view.
	/// </summary>
	private void ShowView(ViewKind view)
	{
		buttonVyber.BackColor = CurrentApp.Context().MenuStrip.BackColor;
		buttonEkonomika.BackColor = CurrentApp.Context().MenuStrip.BackColor;
		buttonLogistika.BackColor = CurrentApp.Context().MenuStrip.BackColor;
		Color selectedColor = Color.FromName(Str(1604336791));
		switch (view)
		{
			case ViewKind.Summary:
				tabControlMain.SetSelectedTab(tabSummary);
				buttonVyber.BackColor = selectedColor;
				ShowSummaryControls();
				break;
			case ViewKind.Details:
				tabControlMain.SetSelectedTab(tabDetails);
				buttonEkonomika.BackColor = selectedColor;
				ShowDetailControls();
				break;
			case ViewKind.Top:
				tabControlMain.SetSelectedTab(tabTop);
				buttonLogistika.BackColor = selectedColor;
				ShowTopControls();
				break;
		}
	}

	/// <summary>
	/// Any tab other than the summary or details, including the progress tab, is reported as the
	/// Top view, which is why export and print read the view before showing progress.
	/// </summary>
	private ViewKind GetCurrentView()
	{
		if (tabControlMain.GetSelectedTab() == tabSummary)
		{
			return ViewKind.Summary;
		}
		if (tabControlMain.GetSelectedTab() == tabDetails)
		{
			return ViewKind.Details;
		}
		return ViewKind.Top;
	}

	/// <summary>
	/// DoEvents lets the form finish painting before focus moves to the grid of the current view.
	/// </summary>
	private void ProfitOverviewForm_Shown(object sender, EventArgs e)
	{
		Application.DoEvents();
		GetActiveGrid().Focus();
	}

	/// <summary>
	/// Saving runs on FormClosed, after the form's controls have left the screen but while their
	/// values can still be read.
	/// </summary>
	private void ProfitOverviewForm_FormClosed(object sender, FormClosedEventArgs e)
	{
		SaveSettings();
	}

	private void buttonVyber_Click(object sender, EventArgs e)
	{
		ShowView(ViewKind.Summary);
	}

	private void buttonEkonomika_Click(object sender, EventArgs e)
	{
		ShowView(ViewKind.Details);
	}

	private void buttonLogistika_Click(object sender, EventArgs e)
	{
		ShowView(ViewKind.Top);
	}

	private void buttonExport_Click(object sender, EventArgs e)
	{
		RunExportPlugin();
		GetActiveGrid().Focus();
	}

	/// <summary>
	/// Lets the user pick an export plugin, writes the current view, Top selection, combo index and
	/// the rows shown in the visible grids to a configuration, and runs the plugin with its text;
	/// cancelling the picker only restores the cursor.
	/// </summary>
	private void RunExportPlugin()
	{
		Cursor = Cursors.WaitCursor;
		ExportSession session = new ExportSession(CurrentApp.Context());
		if (!session.SelectPlugin())
		{
			Cursor = Cursors.Default;
			return;
		}
		// The shown rows are serialised to XML per grid; in the combined detail view both the
		// document and the item rows are written.
		ConfigFile config = new ConfigFile(string.Empty, false);
		config.Write(Str(1604401889), Str(1604336770), (int)GetCurrentView(), false);
		config.Write(Str(1604401889), Str(1604336815), (int)zobrazenePrehledy, false);
		config.Write(Str(1604401889), Str(1604336715), (int)TOPPrehledPocetPrikaz, false);
		config.Write(Str(1604401889), Str(1604336747), comboViewSelector.SelectedIndex, false);
		switch (GetCurrentView())
		{
			case ViewKind.Summary:
				config.Write(Str(1604401889), Str(1604336652), UiHelpers.ControlHelper.ToXml(UiHelpers.ControlHelper.ShownRows(gridSummary, BS_Data)), false);
				break;
			case ViewKind.Details:
				switch ((ComboViewIndex)comboViewSelector.SelectedIndex)
				{
					case ComboViewIndex.Documents:
						config.Write(Str(1604401889), Str(1604336680), UiHelpers.ControlHelper.ToXml(UiHelpers.ControlHelper.ShownRows(gridDocuments, BS_Statistiky)), false);
						break;
					case ComboViewIndex.DocumentsAndItems:
						config.Write(Str(1604401889), Str(1604336680), UiHelpers.ControlHelper.ToXml(UiHelpers.ControlHelper.ShownRows(gridDocuments, BS_Statistiky)), false);
						config.Write(Str(1604401889), Str(1604337110), UiHelpers.ControlHelper.ToXml(UiHelpers.ControlHelper.ShownRows(gridItems, BS_Triedy)), false);
						break;
					case ComboViewIndex.Items:
						config.Write(Str(1604401889), Str(1604337110), UiHelpers.ControlHelper.ToXml(UiHelpers.ControlHelper.ShownRows(gridItems, BS_Triedy)), false);
						break;
				}
				break;
			case ViewKind.Top:
				config.Write(Str(1604401889), Str(1604337140), UiHelpers.ControlHelper.ToXml(UiHelpers.ControlHelper.ShownRows(gridTop, BS_ASLRC)), false);
				break;
		}
		config.Save();
		// The host receives the configuration text before the file is closed.
		PluginHost host = new PluginHost(CurrentApp.Context(), CurrentApp, session.SelectedPlugin(), config.GetText());
		config.Close();
		host.RunPlugin();
		Cursor = Cursors.Default;
	}

	/// <summary>
	/// Removes the Click handlers from the shared toolbar buttons so later clicks do not reach this
	/// closed form, then stores view, combo choice, grid layouts, sort orders, splitter height, Top
	/// selection and the bar checkbox through ShortcutMenu.
	/// </summary>
	private void SaveSettings()
	{
		if (buttonVyber != null)
		{
			buttonVyber.Click -= buttonVyber_Click;
		}
		if (buttonEkonomika != null)
		{
			buttonEkonomika.Click -= buttonEkonomika_Click;
		}
		if (buttonLogistika != null)
		{
			buttonLogistika.Click -= buttonLogistika_Click;
		}
		if (buttonExport != null)
		{
			buttonExport.Click -= buttonExport_Click;
		}
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604325883), SettingScope.Integer, (int)GetCurrentView());
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604326967), SettingScope.Integer, comboViewSelector.SelectedIndex);
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604327363), SettingScope.Text, UiHelpers.ControlHelper.GetLayout(gridDocuments.dgwMain));
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604327314), SettingScope.Text, UiHelpers.ControlHelper.GetLayout(gridItems.dgwMain));
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604327333), SettingScope.Text, gridDocuments.SortedColumnName);
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604327275), SettingScope.Integer, (int)gridDocuments.SortStyle);
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604327224), SettingScope.Text, gridItems.SortedColumnName);
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604323534), SettingScope.Integer, (int)gridItems.SortStyle);
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604326943), SettingScope.Integer, splitterPositionMain);
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604323847), SettingScope.Integer, (int)zobrazenePrehledy);
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604324314), SettingScope.Integer, (int)TOPPrehledPocetPrikaz);
		CurrentApp.Context().ShortcutMenu.SetValue(Str(1604323514), SettingScope.Boolean, cbSelectWithDoublePosition.Checked);
		// columnOptions is released last, after nothing else here reads it.
		columnOptions = null;
	}

	private void linkLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		OpenLog();
	}

	private void OpenLog()
	{
		OpenDocument(URLaddress);
	}

	/// <summary>
	/// Shows the wait cursor while a DocumentOpener opens the given path.
	/// </summary>
	private void OpenDocument(string path)
	{
		Cursor = Cursors.WaitCursor;
		DocumentOpener opener = new DocumentOpener(CurrentApp.Context(), path);
		opener.Show();
		Cursor = Cursors.Default;
	}

	/// <summary>
	/// Only sets the flag; ExportToExcel and PrintReport check it after their dialog and data
	/// steps.
	/// </summary>
	private void linkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		CurrentApp.Context().CancelRequested = true;
	}

	/// <summary>
	/// After loading, a new combo choice rebinds the detail grids and refreshes the detail toolbar,
	/// which hides the info bar at restricted access.
	/// </summary>
	private void comboViewSelector_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!isLoading)
		{
			BindDetailGrids((ComboViewIndex)comboViewSelector.SelectedIndex);
			ShowDetailControls();
		}
	}

	/// <summary>
	/// The print and Excel buttons are offered in the summary only when the report is split into
	/// periods, the only case in which gridSummary and BS_Data are set up.
	/// </summary>
	private void ShowSummaryControls()
	{
		panelInfo.Visible = false;
		comboViewSelector.Visible = false;
		cbSelectWithDoublePosition.Visible = false;
		buttonSettings.Visible = false;
		buttonPrint.Visible = CurrentApp.Options().GetSplitIntoPeriods();
		buttonExcel.Visible = CurrentApp.Options().GetSplitIntoPeriods();
	}

	private void ShowDetailControls()
	{
		labelInfo.Text = Str(1604337042);
		panelInfo.Visible = CurrentApp.Options().GetDetailLevel() != AccessLevel.Restricted;
		buttonSettings.Visible = true;
		buttonPrint.Visible = true;
		buttonExcel.Visible = true;
		comboViewSelector.Visible = true;
		cbSelectWithDoublePosition.Visible = false;
	}

	/// <summary>
	/// The combo and the bar checkbox sit at the same place on the top panel; the detail view shows
	/// only the combo and the Top view only the checkbox.
	/// </summary>
	private void ShowTopControls()
	{
		panelInfo.Visible = false;
		buttonSettings.Visible = true;
		buttonPrint.Visible = true;
		buttonExcel.Visible = true;
		comboViewSelector.Visible = false;
		cbSelectWithDoublePosition.Visible = true;
	}

	/// <summary>
	/// The height is kept so BindDetailGrids can restore it and SaveSettings can store it.
	/// </summary>
	private void splitterDetails_SplitterMoved(object sender, SplitterEventArgs e)
	{
		splitterPositionMain = panelDocuments.Height;
	}

	private void buttonSettings_Click(object sender, EventArgs e)
	{
		ShowSettingsMenu(buttonSettings, new Point(0, buttonSettings.Height));
		GetActiveGrid().Focus();
	}

	/// <summary>
	/// Sets the column editing item's text for the current view and shows each full-reload item
	/// only in the Top view, for its own overview type, while that reload has not yet run.
	/// </summary>
	private void ShowSettingsMenu(Control control, Point location)
	{
		switch (GetCurrentView())
		{
			case ViewKind.Summary:
				mnuCombosUpdate.Text = Str(1604337232);
				break;
			case ViewKind.Details:
				mnuCombosUpdate.Text = Str(1604337256);
				break;
			case ViewKind.Top:
				mnuCombosUpdate.Text = Str(1604337166);
				break;
		}
		mnuCombosFR.Visible = GetCurrentView() == ViewKind.Top && zobrazenePrehledy == TOPPrehledTypeEnum.Odberatele && !showVyrobniCislo;
		mnuCombosVS.Visible = GetCurrentView() == ViewKind.Top && zobrazenePrehledy == TOPPrehledTypeEnum.Zasoby && !showSkladoveUmisteni;
		mnuCombosSS.Visible = GetCurrentView() == ViewKind.Top && zobrazenePrehledy == TOPPrehledTypeEnum.SkladoveSkupiny && !showTopSkladoveSkupiny;
		mnuCombos.Show(control, location);
	}

	/// <summary>
	/// Combo index 2 focuses the items grid; every other detail choice focuses the documents grid.
	/// </summary>
	private Control GetActiveGrid()
	{
		switch (GetCurrentView())
		{
			case ViewKind.Summary:
				return gridSummary;
			case ViewKind.Details:
				if (comboViewSelector.SelectedIndex == 2)
				{
					return gridItems;
				}
				return gridDocuments;
			case ViewKind.Top:
				return gridTop;
		}
		return CurrentApp.Context().MenuStrip;
	}

	private void mnuCombosUpdate_Click(object sender, EventArgs e)
	{
		EditColumns();
	}

	/// <summary>
	/// When the column editor reports a change, the details get fresh formatting models and
	/// repainted grids, and the Top view is rebuilt; the summary needs no further step.
	/// </summary>
	private void EditColumns()
	{
		Cursor = Cursors.WaitCursor;
		if (columnOptions.EditColumns(GetCurrentView()))
		{
			switch (GetCurrentView())
			{
				case ViewKind.Details:
					CreateGridModels();
					gridDocuments.Refresh();
					gridItems.Refresh();
					break;
				case ViewKind.Top:
					ShowTopOverview();
					break;
			}
		}
		Cursor = Cursors.Default;
	}

	/// <summary>
	/// Rebuilding the overview makes the Top grid repaint with or without the bars.
	/// </summary>
	private void cbSelectWithDoublePosition_CheckedChanged(object sender, EventArgs e)
	{
		if (!isLoading)
		{
			GetActiveGrid().Focus();
			ShowTopOverview();
		}
	}

	private void mnuCombosFR_Click(object sender, EventArgs e)
	{
		LoadAllCustomers();
	}

	/// <summary>
	/// Rebuilds the Odberatele data in CurrentApp, sets the flag that removes the notice and menu
	/// item, and redraws the overview; LoadAllStock and LoadAllStockGroups do the same for their
	/// types.
	/// </summary>
	private void LoadAllCustomers()
	{
		Cursor = Cursors.WaitCursor;
		CurrentApp.RebuildSummary(TOPPrehledTypeEnum.Odberatele);
		showVyrobniCislo = true;
		Cursor = Cursors.Default;
		ShowTopOverview();
	}

	private void mnuCombosVS_Click(object sender, EventArgs e)
	{
		LoadAllStock();
	}

	private void LoadAllStock()
	{
		Cursor = Cursors.WaitCursor;
		CurrentApp.RebuildSummary(TOPPrehledTypeEnum.Zasoby);
		showSkladoveUmisteni = true;
		Cursor = Cursors.Default;
		ShowTopOverview();
	}

	private void mnuCombosSS_Click(object sender, EventArgs e)
	{
		LoadAllStockGroups();
	}

	private void LoadAllStockGroups()
	{
		Cursor = Cursors.WaitCursor;
		CurrentApp.RebuildSummary(TOPPrehledTypeEnum.SkladoveSkupiny);
		showTopSkladoveSkupiny = true;
		Cursor = Cursors.Default;
		ShowTopOverview();
	}

	/// <summary>
	/// Builds a DataSet for a FlexCel template: the header table gets four decimal totals computed
	/// from the shown documents, and the items of those documents are added with a relation between
	/// the two tables. Returns false after showing the error when the report run throws.
	/// </summary>
	private bool RunExcelTemplate(string templatePath, string outputPath)
	{
		bool result = false;
		DataSetBuilder builder = new DataSetBuilder(CurrentApp.Context(), CurrentApp);
		DataSet data = builder.CreateHeaderDataSet();
		DataTable documents = builder.CopyShownRows(BS_Statistiky, Str(1604449274), false, CurrentApp.DataTables(), null);
		data.Tables.Add(documents);
		DataTable header = data.Tables[Str(1604435750)];
		header.Columns.Add(Str(1604395737), typeof(decimal));
		header.Columns.Add(Str(1604395763), typeof(decimal));
		header.Columns.Add(Str(1604395659), typeof(decimal));
		header.Columns.Add(Str(1604395596), typeof(decimal));
		DataRow headerRow = header.Rows[0];
		headerRow.BeginEdit();
		headerRow[Str(1604395737)] = documents.Compute(Str(1604337609), string.Empty);
		headerRow[Str(1604395763)] = documents.Compute(Str(1604337663), string.Empty);
		headerRow[Str(1604395659)] = documents.Compute(Str(1604337637), string.Empty);
		headerRow[Str(1604395596)] = documents.Compute(Str(1604337536), string.Empty);
		// AcceptChanges marks the filled header row as unchanged before the report reads it.
		headerRow.AcceptChanges();
		DataTable items = builder.CopyChildRows(documents, Str(1604394223), CurrentApp.DataTables(), Str(1604449256), Str(1604445058));
		data.Tables.Add(items);
		DataRelation relation = new DataRelation(Str(1604337590), data.Tables[Str(1604449274)].Columns[Str(1604394223)], data.Tables[Str(1604449256)].Columns[Str(1604445058)]);
		data.Relations.Add(relation);
		FlexCelReport report = new FlexCelReport(true);
		report.AddTable(data);
		try
		{
			report.Run(templatePath, outputPath);
			result = true;
		}
		catch (Exception ex)
		{
			CurrentApp.Context().ShowErrorMessage(string.Format(Str(1604337491), ex.Message, Environment.NewLine));
		}
		return result;
	}

	private void buttonExcel_Click(object sender, EventArgs e)
	{
		ExportToExcel();
		GetActiveGrid().Focus();
	}

	/// <summary>
	/// Exports the grid of the current view to an Excel file, either through a template report or
	/// by writing the grid into a copy of a blank workbook, then opens the file when the user asked
	/// for that and nothing failed or was cancelled.
	/// </summary>
	private void ExportToExcel()
	{
		if (CurrentApp.Context().RetryCount == 2 && !CurrentApp.Context().IsConnected)
		{
			CurrentApp.Context().ShowNotice(Str(1604392707));
			return;
		}
		// The dialog settings are remembered per view, and per combo index or overview type,
		// through keys built from this base.
		string settingsKey = string.Format(Str(1604333650), (int)GetCurrentView());
		DataGridView grid = null;
		ExportColumnList columns = new ExportColumnList();
		string title = string.Empty;
		bool canUseTemplate = false;
		ViewKind view = GetCurrentView();
		switch (view)
		{
			case ViewKind.Summary:
				grid = gridSummary.dgwMain;
				title = string.Format(Str(1604333692), CurrentApp.PeriodText(), CurrentApp.Context().Money.AgendaName);
				columns.AddAmountColumn(Str(1604395659));
				columns.AddAmountColumn(Str(1604395737));
				columns.AddAmountColumn(Str(1604395763));
				columns.AddAmountColumn(Str(1604395596));
				break;
			case ViewKind.Details:
				// Only combo index 0 of the details offers the template choice, since
				// RunExcelTemplate works from the document and item sources.
				if (comboViewSelector.SelectedIndex == 0)
				{
					canUseTemplate = true;
				}
				settingsKey += string.Format(Str(1604400177), comboViewSelector.SelectedIndex);
				switch ((ComboViewIndex)comboViewSelector.SelectedIndex)
				{
					case ComboViewIndex.DocumentsAndItems:
					case ComboViewIndex.Documents:
						grid = gridDocuments.dgwMain;
						title = string.Format(Str(1604334025), CurrentApp.PeriodText(), CurrentApp.Context().Money.AgendaName);
						columns.Formats().Add(Str(1604395169), Str(1604393348));
						columns.Formats().Add(Str(1604395130), Str(1604393348));
						columns.Formats().Add(Str(1604395064), Str(1604393348));
						columns.Formats().Add(Str(1604395460), Str(1604393348));
						columns.Formats().Add(Str(1604395423), Str(1604393348));
						columns.AddAmountColumn(Str(1604395659));
						columns.AddAmountColumn(Str(1604395737));
						columns.AddAmountColumn(Str(1604395763));
						columns.AddAmountColumn(Str(1604395596));
						break;
					case ComboViewIndex.Items:
						grid = gridItems.dgwMain;
						title = string.Format(Str(1604334008), CurrentApp.PeriodText(), CurrentApp.Context().Money.AgendaName);
						columns.Formats().Add(Str(1604395169), Str(1604393348));
						columns.AddAmountColumn(Str(1604396834));
						columns.AddAmountColumn(Str(1604397003));
						columns.AddAmountColumn(Str(1604396962));
						columns.AddAmountColumn(Str(1604409526));
						break;
				}
				break;
			case ViewKind.Top:
				settingsKey += string.Format(Str(1604400177), (int)zobrazenePrehledy);
				grid = gridTop.dgwMain;
				title = string.Format(Str(1604333931), labelTopTitle.Text, CurrentApp.PeriodText(), CurrentApp.Context().Money.AgendaName);
				columns.AddAmountColumn(Str(1604395737));
				columns.AddAmountColumn(Str(1604395763));
				columns.AddAmountColumn(Str(1604395659));
				columns.AddAmountColumn(Str(1604395596));
				columns.AddAmountColumn(Str(1604396609));
				foreach (DataRow period in CurrentApp.DataTables().Tables[Str(1604448899)].Rows)
				{
					int periodId = (int)period[Str(1604388829)];
					columns.AddAmountColumn(string.Format(Str(1604448958), periodId));
					columns.AddAmountColumn(string.Format(Str(1604448933), periodId));
					columns.AddAmountColumn(string.Format(Str(1604448840), periodId));
					columns.AddAmountColumn(string.Format(Str(1604448884), periodId));
				}
				break;
		}

		// The cancel flag is cleared before the dialog so an earlier cancel does not stop this
		// export.
		CurrentApp.Context().CancelRequested = false;
		Cursor = Cursors.WaitCursor;
		ExportDialog dialog = new ExportDialog(CurrentApp.Context());
		dialog.OutputPath(CurrentApp.Context().ShortcutMenu.GetValue(string.Format(Str(1604333833), settingsKey), SettingScope.Text, string.Empty).ToString());
		dialog.OpenAfterwards((bool)CurrentApp.Context().ShortcutMenu.GetValue(string.Format(Str(1604333873), settingsKey), SettingScope.Boolean, true));
		if (canUseTemplate)
		{
			dialog.OfferTemplate(true);
			dialog.UseTemplate((bool)CurrentApp.Context().ShortcutMenu.GetValue(string.Format(Str(1604334301), settingsKey), SettingScope.Boolean, true));
		}
		if (!dialog.ShowDialog())
		{
			Cursor = Cursors.Default;
			return;
		}
		// From here the progress tab is shown and the choices from the dialog are saved, even if
		// the work below then fails.
		ShowProgress(Str(1604334278));
		CurrentApp.Context().ShortcutMenu.SetValue(string.Format(Str(1604333833), settingsKey), SettingScope.Text, dialog.OutputPath());
		CurrentApp.Context().ShortcutMenu.SetValue(string.Format(Str(1604333873), settingsKey), SettingScope.Boolean, dialog.OpenAfterwards());
		if (canUseTemplate)
		{
			CurrentApp.Context().ShortcutMenu.SetValue(string.Format(Str(1604334301), settingsKey), SettingScope.Boolean, dialog.UseTemplate());
		}

		bool failed = false;
		if (!CurrentApp.Context().CancelRequested)
		{
			string templatePath = string.Empty;
			string tempPath = string.Empty;
			if (dialog.UseTemplate())
			{
				// The second template path is tried when the first file does not exist; its
				// existence is not checked before RunExcelTemplate uses it.
				templatePath = string.Format(Str(1604334257), CurrentApp.Context().DataFilePath);
				if (!File.Exists(templatePath))
				{
					templatePath = string.Format(Str(1604334153), CurrentApp.Context().DataFilePath);
				}
			}
			else
			{
				// Each plain export writes to a uniquely named temporary file, registered in the
				// context's file list, copied from the blank workbook and then copied to the
				// chosen output path.
				tempPath = string.Format(Str(1604434635), CurrentApp.Context().TempDirectory, Guid.NewGuid().ToString());
				CurrentApp.Context().FileNames.Add(tempPath);
				templatePath = string.Format(Str(1604334176), CurrentApp.Context().DataFilePath);
				try
				{
					File.Copy(templatePath, tempPath, true);
				}
				catch (Exception ex)
				{
					CurrentApp.Context().ShowErrorMessage(ex.Message);
					failed = true;
				}
			}
			if (!failed)
			{
				if (dialog.UseTemplate())
				{
					failed = !RunExcelTemplate(templatePath, dialog.OutputPath());
				}
				else
				{
					columns.Title(title);
					// On failure the grid writer's last error is shown and the output file is left
					// untouched.
					if (!columns.WriteGrid(grid, tempPath, 1, 1, 1, true, Str(1604334091), Str(1604334082)))
					{
						CurrentApp.Context().ShowErrorMessage(columns.LastError());
						failed = true;
					}
					else
					{
						try
						{
							File.Copy(tempPath, dialog.OutputPath(), true);
						}
						catch (Exception ex)
						{
							CurrentApp.Context().ShowErrorMessage(string.Format(Str(1604337491), ex.Message, Environment.NewLine));
							failed = true;
						}
					}
				}
			}
		}
		// The two progress texts are shown in turn before the view's tab returns.
		labelProgress.Text = Str(1604334142);
		Application.DoEvents();
		labelProgress.Text = Str(1604334591);
		Application.DoEvents();
		HideProgress(view);
		Cursor = Cursors.Default;
		// Errors while opening the result are ignored, since the file itself was written.
		if (!CurrentApp.Context().CancelRequested && !failed && dialog.OpenAfterwards())
		{
			try
			{
				Process.Start(dialog.OutputPath());
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Disables the shared menu strip and the top panel, switches to the progress tab and pumps
	/// messages so the change is painted before the long step starts.
	/// </summary>
	private void ShowProgress(string text)
	{
		labelProgress.Text = text;
		CurrentApp.Context().MenuStrip.Enabled = false;
		panelTop.Enabled = false;
		tabControlMain.SetSelectedTab(tabProgress);
		Application.DoEvents();
	}

	/// <summary>
	/// Returns to the tab of the view captured before ShowProgress and enables the controls again.
	/// </summary>
	private void HideProgress(ViewKind view)
	{
		switch (view)
		{
			case ViewKind.Summary:
				tabControlMain.SetSelectedTab(tabSummary);
				break;
			case ViewKind.Details:
				tabControlMain.SetSelectedTab(tabDetails);
				break;
			case ViewKind.Top:
				tabControlMain.SetSelectedTab(tabTop);
				break;
		}
		panelTop.Enabled = true;
		CurrentApp.Context().MenuStrip.Enabled = true;
	}

	private void buttonPrint_Click(object sender, EventArgs e)
	{
		PrintReport();
		GetActiveGrid().Focus();
	}

	/// <summary>
	/// Maps the current view, combo choice or Top overview type to a print layout, copies the shown
	/// rows of the matching binding source into a report DataSet and hands it to ReportBuilder
	/// unless cancel was requested.
	/// </summary>
	private void PrintReport()
	{
		CurrentApp.Context().CancelRequested = false;
		// The offline check applies to the Top view only and happens before the wait cursor and
		// progress tab appear.
		if (GetCurrentView() == ViewKind.Top && CurrentApp.Context().RetryCount == 2 && !CurrentApp.Context().IsConnected)
		{
			CurrentApp.Context().ShowNotice(Str(1604325463));
			return;
		}
		Cursor = Cursors.WaitCursor;
		ViewKind view = GetCurrentView();
		ShowProgress(Str(1604334566));
		ExportKind kind = ExportKind.Summary;
		switch (view)
		{
			case ViewKind.Summary:
				kind = ExportKind.Summary;
				break;
			case ViewKind.Details:
				switch ((ComboViewIndex)comboViewSelector.SelectedIndex)
				{
					case ComboViewIndex.DocumentsAndItems:
						kind = ExportKind.DocumentsWithItems;
						break;
					case ComboViewIndex.Documents:
						kind = ExportKind.Documents;
						break;
					case ComboViewIndex.Items:
						kind = ExportKind.Items;
						break;
				}
				break;
			case ViewKind.Top:
				switch (zobrazenePrehledy)
				{
					case TOPPrehledTypeEnum.Zakazky:
						kind = ExportKind.TopOrders;
						break;
					case TOPPrehledTypeEnum.Odberatele:
						kind = ExportKind.TopCustomers;
						break;
					case TOPPrehledTypeEnum.Strediska:
						kind = ExportKind.TopCentres;
						break;
					case TOPPrehledTypeEnum.Cinnosti:
						kind = ExportKind.TopActivities;
						break;
					case TOPPrehledTypeEnum.PSC:
						kind = ExportKind.TopPostCodes;
						break;
					case TOPPrehledTypeEnum.Prodejci:
						kind = ExportKind.TopSalesmen;
						break;
					case TOPPrehledTypeEnum.Zasoby:
						kind = ExportKind.TopStock;
						break;
					case TOPPrehledTypeEnum.SkladoveSkupiny:
						kind = ExportKind.TopStockGroups;
						break;
					case TOPPrehledTypeEnum.AdrKlice:
						kind = ExportKind.TopAddressKeys;
						break;
				}
				break;
		}

		DataSetBuilder builder = new DataSetBuilder(CurrentApp.Context(), CurrentApp);
		DataSet data = builder.CreateHeaderDataSet();
		switch (kind)
		{
			case ExportKind.Summary:
				data.Tables.Add(builder.CopyShownRows(BS_Data, Str(1604449254), false, CurrentApp.DataTables(), null));
				break;
			// Documents with items: the items of the copied documents are copied too and joined by
			// a relation, as in RunExcelTemplate.
			case ExportKind.DocumentsWithItems:
			{
				DataTable documents = builder.CopyShownRows(BS_Statistiky, Str(1604449274), false, CurrentApp.DataTables(), null);
				data.Tables.Add(documents);
				DataTable items = builder.CopyChildRows(documents, Str(1604394223), CurrentApp.DataTables(), Str(1604449256), Str(1604445058));
				data.Tables.Add(items);
				DataRelation relation = new DataRelation(Str(1604337590), data.Tables[Str(1604449274)].Columns[Str(1604394223)], data.Tables[Str(1604449256)].Columns[Str(1604445058)]);
				data.Relations.Add(relation);
				break;
			}
			case ExportKind.Documents:
				data.Tables.Add(builder.CopyShownRows(BS_Statistiky, Str(1604449274), false, CurrentApp.DataTables(), null));
				break;
			case ExportKind.Items:
				data.Tables.Add(builder.CopyShownRows(BS_Triedy, Str(1604449256), false, CurrentApp.DataTables(), null));
				break;
			case ExportKind.TopOrders:
			case ExportKind.TopCustomers:
			case ExportKind.TopCentres:
			case ExportKind.TopActivities:
			case ExportKind.TopPostCodes:
			case ExportKind.TopSalesmen:
			case ExportKind.TopStock:
			case ExportKind.TopStockGroups:
			case ExportKind.TopAddressKeys:
				data.Tables.Add(builder.CopyShownRows(BS_ASLRC, Str(1604448643), false, CurrentApp.DataTables(), null));
				break;
		}
		labelProgress.Text = Str(1604334591);
		Application.DoEvents();
		HideProgress(view);
		Cursor = Cursors.Default;
		// The report is configured and run only when no cancel was requested during the data step.
		if (!CurrentApp.Context().CancelRequested)
		{
			ReportBuilder report = new ReportBuilder((int)kind, data, CurrentApp.Context().BaseDirectory, CurrentApp.Context().DataPathText, true);
			if (kind != ExportKind.Summary)
			{
				report.yy(Str(1604334461));
			}
			report.ze(true);
			report.yx(!CurrentApp.Context().IsDebugMode);
			report.yy(!CurrentApp.Context().IsDebugMode);
			report.yz(!CurrentApp.Context().IsDebugMode);
			report.zf(true);
			report.zg(true);
			report.zh(true);
			// SetDebugMode receives the context's debug setting, while several of the calls before
			// it receive its negation.
			report.SetDebugMode(CurrentApp.Context().IsDebugMode);
			report.zm();
		}
	}

	/// <summary>
	/// Disposes the components container, which owns the image list and the context menu, before
	/// the base form cleans up.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer code that builds the control tree: the tab control hides its headers (item height
	/// 1) and disallows selection, so the summary, details, Top and progress tabs are switched only
	/// from code. The combo and the bar checkbox share one spot on the top panel, the summary panel
	/// starts at zero, and all event handlers of the form's own controls are wired here.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(ProfitOverviewForm));
		panelTop = new Panel();
		cbSelectWithDoublePosition = new CheckBox();
		buttonPrint = new Button();
		comboViewSelector = new ComboBox();
		buttonExcel = new Button();
		buttonSettings = new Button();
		labelTitle = new Label();
		panelInfo = new Panel();
		labelInfoCaption = new Label();
		labelInfo = new Label();
		panelFilterWarning = new Panel();
		linkLog = new LinkLabel();
		labelFilterWarning = new Label();
		imageListTop = new ImageList(components);
		mnuCombos = new ContextMenuStrip(components);
		mnuCombosUpdate = new ToolStripMenuItem();
		mnuCombosFR = new ToolStripMenuItem();
		mnuCombosVS = new ToolStripMenuItem();
		mnuCombosSS = new ToolStripMenuItem();
		tabControlMain = new GuardedTabControl();
		tabSummary = new TabPage();
		panelSummaryGrid = new Panel();
		gridSummary = new LCGrid();
		panelSummaryHeader = new Panel();
		labelSummaryTitle = new Label();
		headerSummary = new SectionHeader();
		panelNoChart = new Panel();
		labelNoChart = new Label();
		panelChart = new Panel();
		gridChart = new SummaryGridView();
		panelChartHeader = new Panel();
		labelMinimum = new Label();
		labelMaximum = new Label();
		labelChartInfo = new Label();
		labelChartTitle = new Label();
		headerChart = new SectionHeader();
		tabDetails = new TabPage();
		panelItems = new Panel();
		gridItems = new LCGrid();
		panelAccess = new Panel();
		labelAccess = new Label();
		splitterDetails = new Splitter();
		panelDocuments = new Panel();
		gridDocuments = new LCGrid();
		tabTop = new TabPage();
		panelTopContent = new Panel();
		panelTopGrid = new Panel();
		gridTop = new LCGrid();
		panelTopWarning = new Panel();
		labelTopWarning = new Label();
		labelTopWarningCaption = new Label();
		panelTopHeader = new Panel();
		labelTopDescriptionCaption = new Label();
		labelTopDescription = new Label();
		labelTopTitle = new Label();
		headerTopOverview = new SectionHeader();
		splitterTop = new Splitter();
		panelTopMenu = new Panel();
		gridTopMenu = new SummaryGridView();
		tabProgress = new TabPage();
		linkCancel = new LinkLabel();
		labelProgress = new Label();
		summaryPanel = new SummaryPanel();
		headerTop = new SectionHeader();
		panelTop.SuspendLayout();
		panelInfo.SuspendLayout();
		panelFilterWarning.SuspendLayout();
		mnuCombos.SuspendLayout();
		tabControlMain.SuspendLayout();
		tabSummary.SuspendLayout();
		panelSummaryGrid.SuspendLayout();
		panelSummaryHeader.SuspendLayout();
		panelNoChart.SuspendLayout();
		panelChart.SuspendLayout();
		((ISupportInitialize)gridChart).BeginInit();
		panelChartHeader.SuspendLayout();
		tabDetails.SuspendLayout();
		panelItems.SuspendLayout();
		panelAccess.SuspendLayout();
		panelDocuments.SuspendLayout();
		tabTop.SuspendLayout();
		panelTopContent.SuspendLayout();
		panelTopGrid.SuspendLayout();
		panelTopWarning.SuspendLayout();
		panelTopHeader.SuspendLayout();
		panelTopMenu.SuspendLayout();
		((ISupportInitialize)gridTopMenu).BeginInit();
		tabProgress.SuspendLayout();
		SuspendLayout();
		// 
		// panelTop
		// 
		panelTop.Controls.Add(cbSelectWithDoublePosition);
		panelTop.Controls.Add(buttonPrint);
		panelTop.Controls.Add(comboViewSelector);
		panelTop.Controls.Add(summaryPanel);
		panelTop.Controls.Add(buttonExcel);
		panelTop.Controls.Add(buttonSettings);
		panelTop.Controls.Add(labelTitle);
		panelTop.Controls.Add(headerTop);
		panelTop.Dock = DockStyle.Top;
		panelTop.Location = new Point(0, 0);
		panelTop.Name = Str(1604334700);
		panelTop.Padding = new Padding(0, 0, 0, 5);
		panelTop.Size = new Size(1121, 79);
		panelTop.TabIndex = 3;
		// 
		// cbSelectWithDoublePosition
		// 
		cbSelectWithDoublePosition.AutoSize = true;
		cbSelectWithDoublePosition.Location = new Point(303, 48);
		cbSelectWithDoublePosition.Name = Str(1604334610);
		cbSelectWithDoublePosition.Size = new Size(181, 19);
		cbSelectWithDoublePosition.TabIndex = 18;
		cbSelectWithDoublePosition.Text = Str(1604334654);
		cbSelectWithDoublePosition.UseVisualStyleBackColor = true;
		cbSelectWithDoublePosition.CheckedChanged += cbSelectWithDoublePosition_CheckedChanged;
		// 
		// buttonPrint
		// 
		buttonPrint.Image = (Image)resources.GetObject(Str(1604335091));
		buttonPrint.ImageAlign = ContentAlignment.MiddleLeft;
		buttonPrint.Location = new Point(6, 45);
		buttonPrint.Name = Str(1604335078);
		buttonPrint.Size = new Size(89, 25);
		buttonPrint.TabIndex = 17;
		buttonPrint.Text = Str(1604334999);
		buttonPrint.TextAlign = ContentAlignment.MiddleRight;
		buttonPrint.UseVisualStyleBackColor = true;
		buttonPrint.Click += buttonPrint_Click;
		// 
		// comboViewSelector
		// 
		comboViewSelector.DropDownStyle = ComboBoxStyle.DropDownList;
		comboViewSelector.FormattingEnabled = true;
		comboViewSelector.Items.AddRange(new object[] { Str(1604334982), Str(1604334917), Str(1604334852) });
		comboViewSelector.Location = new Point(303, 46);
		comboViewSelector.Name = Str(1604335301);
		comboViewSelector.Size = new Size(180, 23);
		comboViewSelector.TabIndex = 16;
		comboViewSelector.SelectedIndexChanged += comboViewSelector_SelectedIndexChanged;
		// 
		// buttonExcel
		// 
		buttonExcel.Image = (Image)resources.GetObject(Str(1604335330));
		buttonExcel.ImageAlign = ContentAlignment.MiddleLeft;
		buttonExcel.Location = new Point(101, 45);
		buttonExcel.Name = Str(1604335240);
		buttonExcel.Size = new Size(89, 25);
		buttonExcel.TabIndex = 14;
		buttonExcel.Text = Str(1604335288);
		buttonExcel.TextAlign = ContentAlignment.MiddleRight;
		buttonExcel.UseVisualStyleBackColor = true;
		buttonExcel.Click += buttonExcel_Click;
		// 
		// buttonSettings
		// 
		buttonSettings.Image = (Image)resources.GetObject(Str(1604335272));
		buttonSettings.ImageAlign = ContentAlignment.MiddleLeft;
		buttonSettings.Location = new Point(196, 45);
		buttonSettings.Name = Str(1604335180);
		buttonSettings.Size = new Size(100, 25);
		buttonSettings.TabIndex = 4;
		buttonSettings.Text = Str(1604335210);
		buttonSettings.TextAlign = ContentAlignment.MiddleRight;
		buttonSettings.UseVisualStyleBackColor = true;
		buttonSettings.Click += buttonSettings_Click;
		// 
		// labelTitle
		// 
		labelTitle.AutoSize = true;
		labelTitle.Font = new Font(Str(1604393181), 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
		labelTitle.ForeColor = Color.FromArgb(56, 105, 146);
		labelTitle.Location = new Point(6, 6);
		labelTitle.Name = Str(1604335115);
		labelTitle.Size = new Size(22, 21);
		labelTitle.TabIndex = 1;
		labelTitle.Text = Str(1604393004);
		// 
		// panelInfo
		// 
		panelInfo.BackColor = Color.Wheat;
		panelInfo.Controls.Add(labelInfoCaption);
		panelInfo.Controls.Add(labelInfo);
		panelInfo.Dock = DockStyle.Bottom;
		panelInfo.Location = new Point(0, 642);
		panelInfo.Name = Str(1604335152);
		panelInfo.Size = new Size(1121, 24);
		panelInfo.TabIndex = 5;
		// 
		// labelInfoCaption
		// 
		labelInfoCaption.AutoSize = true;
		labelInfoCaption.Font = new Font(Str(1604393181), 9f, FontStyle.Bold);
		labelInfoCaption.ForeColor = Color.SteelBlue;
		labelInfoCaption.Location = new Point(5, 5);
		labelInfoCaption.Name = Str(1604335142);
		labelInfoCaption.Size = new Size(37, 15);
		labelInfoCaption.TabIndex = 13;
		labelInfoCaption.Text = Str(1604388897);
		// 
		// labelInfo
		// 
		labelInfo.AutoSize = true;
		labelInfo.ForeColor = Color.Black;
		labelInfo.Location = new Point(41, 5);
		labelInfo.Name = Str(1604335609);
		labelInfo.Size = new Size(15, 15);
		labelInfo.TabIndex = 8;
		labelInfo.Text = Str(1604393004);
		// 
		// panelFilterWarning
		// 
		panelFilterWarning.BackColor = Color.FromArgb(255, 188, 64);
		panelFilterWarning.Controls.Add(linkLog);
		panelFilterWarning.Controls.Add(labelFilterWarning);
		panelFilterWarning.Dock = DockStyle.Top;
		panelFilterWarning.Location = new Point(0, 79);
		panelFilterWarning.Name = Str(1604335591);
		panelFilterWarning.Size = new Size(1121, 24);
		panelFilterWarning.TabIndex = 6;
		// 
		// linkLog
		// 
		linkLog.AutoSize = true;
		linkLog.Location = new Point(331, 4);
		linkLog.Name = Str(1604335503);
		linkLog.Size = new Size(73, 15);
		linkLog.TabIndex = 1;
		linkLog.TabStop = true;
		linkLog.Text = Str(1604335532);
		linkLog.LinkClicked += linkLog_LinkClicked;
		// 
		// labelFilterWarning
		// 
		labelFilterWarning.AutoSize = true;
		labelFilterWarning.Location = new Point(4, 4);
		labelFilterWarning.Name = Str(1604335437);
		labelFilterWarning.Size = new Size(331, 15);
		labelFilterWarning.TabIndex = 0;
		labelFilterWarning.Text = Str(1604335466);
		// 
		// imageListTop
		// 
		imageListTop.ImageStream = (ImageListStreamer)resources.GetObject(Str(1604331753));
		imageListTop.TransparentColor = Color.Transparent;
		imageListTop.Images.SetKeyName(0, Str(1604331667));
		// 
		// mnuCombos
		// 
		mnuCombos.Items.AddRange(new ToolStripItem[] { mnuCombosUpdate, mnuCombosFR, mnuCombosVS, mnuCombosSS });
		mnuCombos.Name = Str(1604331710);
		mnuCombos.Size = new Size(279, 92);
		// 
		// mnuCombosUpdate
		// 
		mnuCombosUpdate.Name = Str(1604331612);
		mnuCombosUpdate.Size = new Size(278, 22);
		mnuCombosUpdate.Text = Str(1604393004);
		mnuCombosUpdate.Click += mnuCombosUpdate_Click;
		// 
		// mnuCombosFR
		// 
		mnuCombosFR.Name = Str(1604331644);
		mnuCombosFR.Size = new Size(278, 22);
		mnuCombosFR.Text = Str(1604331548);
		mnuCombosFR.Click += mnuCombosFR_Click;
		// 
		// mnuCombosVS
		// 
		mnuCombosVS.Name = Str(1604331561);
		mnuCombosVS.Size = new Size(278, 22);
		mnuCombosVS.Text = Str(1604331989);
		mnuCombosVS.Click += mnuCombosVS_Click;
		// 
		// mnuCombosSS
		// 
		mnuCombosSS.Name = Str(1604331910);
		mnuCombosSS.Size = new Size(278, 22);
		mnuCombosSS.Text = Str(1604331869);
		mnuCombosSS.Click += mnuCombosSS_Click;
		// 
		// tabControlMain
		// 
		tabControlMain.Controls.Add(tabSummary);
		tabControlMain.Controls.Add(tabDetails);
		tabControlMain.Controls.Add(tabTop);
		tabControlMain.Controls.Add(tabProgress);
		tabControlMain.Dock = DockStyle.Fill;
		tabControlMain.ItemSize = new Size(139, 1);
		tabControlMain.Location = new Point(0, 103);
		tabControlMain.Name = Str(1604398141);
		tabControlMain.SetSelectedIndex(0);
		tabControlMain.SetAllowSelection(false);
		tabControlMain.Size = new Size(1121, 539);
		tabControlMain.TabIndex = 4;
		// 
		// tabSummary
		// 
		tabSummary.BackColor = SystemColors.Control;
		tabSummary.Controls.Add(panelSummaryGrid);
		tabSummary.Controls.Add(panelNoChart);
		tabSummary.Controls.Add(panelChart);
		tabSummary.Location = new Point(4, 5);
		tabSummary.Name = Str(1604331776);
		tabSummary.Padding = new Padding(3);
		tabSummary.Size = new Size(1113, 530);
		tabSummary.TabIndex = 0;
		tabSummary.Text = Str(1604331776);
		// 
		// panelSummaryGrid
		// 
		panelSummaryGrid.Controls.Add(gridSummary);
		panelSummaryGrid.Controls.Add(panelSummaryHeader);
		panelSummaryGrid.Dock = DockStyle.Fill;
		panelSummaryGrid.Location = new Point(3, 401);
		panelSummaryGrid.Name = Str(1604331820);
		panelSummaryGrid.Size = new Size(1107, 126);
		panelSummaryGrid.TabIndex = 2;
		// 
		// gridSummary
		// 
		gridSummary.AllowInsertKeyForSelectRows = false;
		gridSummary.AllowRowHeaderClickForSelectRows = true;
		gridSummary.AllowSearch = true;
		gridSummary.AllowSelectColumns = true;
		gridSummary.AllowSelectRows = false;
		gridSummary.AllowSortColumns = true;
		gridSummary.AllowSpaceBarKeyForSelectRows = false;
		gridSummary.AllowUserEditCells = false;
		gridSummary.AlwaysVisibleColNames = (List<string>)resources.GetObject(Str(1604332254));
		gridSummary.CustomBackColorSelection = SystemColors.AppWorkspace;
		gridSummary.Dock = DockStyle.Fill;
		gridSummary.FirstVisibleDisplayIndexForMoveCursor = 0;
		gridSummary.Font = new Font(Str(1604393181), 9f);
		gridSummary.FullRowGridColor = Color.FromArgb(176, 196, 222);
		gridSummary.FullText = false;
		gridSummary.InterlockingSignal = null;
		gridSummary.Location = new Point(0, 30);
		gridSummary.Name = Str(1604332279);
		gridSummary.PrimaryGUIDKeyName = Str(1604394223);
		gridSummary.SelectionGridColor = Color.FromArgb(0, 32, 96);
		gridSummary.Size = new Size(1107, 96);
		gridSummary.TabIndex = 20;
		gridSummary.UseClasicDataGridViewMouseWheel = false;
		gridSummary.UseMoveCursorRightAfterEnterKeyPress = false;
		gridSummary.UseSimpleBackColor = false;
		gridSummary.VisibleFullTextButton = true;
		gridSummary.VisibleSearchColumnCaption = true;
		gridSummary.ZebraGridColor = Color.WhiteSmoke;
		// 
		// panelSummaryHeader
		// 
		panelSummaryHeader.Controls.Add(labelSummaryTitle);
		panelSummaryHeader.Controls.Add(headerSummary);
		panelSummaryHeader.Dock = DockStyle.Top;
		panelSummaryHeader.Location = new Point(0, 0);
		panelSummaryHeader.Margin = new Padding(0);
		panelSummaryHeader.Name = Str(1604332262);
		panelSummaryHeader.Size = new Size(1107, 30);
		panelSummaryHeader.TabIndex = 1;
		// 
		// labelSummaryTitle
		// 
		labelSummaryTitle.AutoSize = true;
		labelSummaryTitle.BackColor = SystemColors.Control;
		labelSummaryTitle.Font = new Font(Str(1604393181), 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
		labelSummaryTitle.ForeColor = Color.FromArgb(56, 105, 146);
		labelSummaryTitle.Location = new Point(2, 4);
		labelSummaryTitle.Name = Str(1604332174);
		labelSummaryTitle.Size = new Size(279, 19);
		labelSummaryTitle.TabIndex = 4;
		labelSummaryTitle.Text = Str(1604332207);
		// 
		// headerSummary
		// 
		headerSummary.BackColor = SystemColors.Control;
		headerSummary.Style = HeaderStyle.Default;
		headerSummary.Shading = HeaderShading.None;
		headerSummary.Dock = DockStyle.Top;
		headerSummary.TopLeftColor = Color.FromArgb(160, 160, 160);
		headerSummary.Location = new Point(0, 0);
		headerSummary.Name = Str(1604332052);
		headerSummary.BottomRightColor = Color.FromArgb(160, 160, 160);
		headerSummary.Size = new Size(1107, 28);
		headerSummary.TabIndex = 5;
		headerSummary.Text = Str(1604397074);
		// 
		// panelNoChart
		// 
		panelNoChart.Controls.Add(labelNoChart);
		panelNoChart.Dock = DockStyle.Top;
		panelNoChart.Location = new Point(3, 360);
		panelNoChart.Name = Str(1604332085);
		panelNoChart.Size = new Size(1107, 41);
		panelNoChart.TabIndex = 1;
		// 
		// labelNoChart
		// 
		labelNoChart.Dock = DockStyle.Fill;
		labelNoChart.Font = new Font(Str(1604393181), 9f, FontStyle.Bold);
		labelNoChart.Location = new Point(0, 0);
		labelNoChart.Name = Str(1604332070);
		labelNoChart.Size = new Size(1107, 41);
		labelNoChart.TabIndex = 0;
		labelNoChart.Text = resources.GetString(Str(1604332495));
		labelNoChart.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// panelChart
		// 
		panelChart.Controls.Add(gridChart);
		panelChart.Controls.Add(panelChartHeader);
		panelChart.Dock = DockStyle.Top;
		panelChart.Location = new Point(3, 3);
		panelChart.Name = Str(1604332523);
		panelChart.Size = new Size(1107, 357);
		panelChart.TabIndex = 0;
		// 
		// gridChart
		// 
		gridChart.AllowUserToAddRows = false;
		gridChart.AllowUserToDeleteRows = false;
		gridChart.AllowUserToResizeRows = false;
		gridChart.BorderStyle = BorderStyle.None;
		gridChart.SetDoubleBuffered(false);
		gridChart.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		gridChart.Cursor = Cursors.Default;
		gridChart.Dock = DockStyle.Fill;
		gridChart.Location = new Point(0, 86);
		gridChart.MultiSelect = false;
		gridChart.Name = Str(1604332445);
		gridChart.ReadOnly = true;
		gridChart.RowHeadersWidth = 25;
		gridChart.RowTemplate.Height = 19;
		gridChart.Size = new Size(1107, 271);
		gridChart.TabIndex = 6;
		// 
		// panelChartHeader
		// 
		panelChartHeader.BackColor = Color.White;
		panelChartHeader.Controls.Add(labelMinimum);
		panelChartHeader.Controls.Add(labelMaximum);
		panelChartHeader.Controls.Add(labelChartInfo);
		panelChartHeader.Controls.Add(labelChartTitle);
		panelChartHeader.Controls.Add(headerChart);
		panelChartHeader.Dock = DockStyle.Top;
		panelChartHeader.Location = new Point(0, 0);
		panelChartHeader.Margin = new Padding(0);
		panelChartHeader.Name = Str(1604332428);
		panelChartHeader.Size = new Size(1107, 86);
		panelChartHeader.TabIndex = 0;
		// 
		// labelMinimum
		// 
		labelMinimum.AutoSize = true;
		labelMinimum.BackColor = Color.FromArgb(247, 247, 247);
		labelMinimum.Location = new Point(4, 52);
		labelMinimum.Name = Str(1604332468);
		labelMinimum.Size = new Size(15, 15);
		labelMinimum.TabIndex = 17;
		labelMinimum.Text = Str(1604393004);
		// 
		// labelMaximum
		// 
		labelMaximum.AutoSize = true;
		labelMaximum.BackColor = Color.FromArgb(247, 247, 247);
		labelMaximum.Location = new Point(4, 34);
		labelMaximum.Name = Str(1604332362);
		labelMaximum.Size = new Size(15, 15);
		labelMaximum.TabIndex = 16;
		labelMaximum.Text = Str(1604393004);
		// 
		// labelChartInfo
		// 
		labelChartInfo.BackColor = Color.FromArgb(247, 247, 247);
		labelChartInfo.Dock = DockStyle.Top;
		labelChartInfo.Location = new Point(0, 28);
		labelChartInfo.Name = Str(1604332398);
		labelChartInfo.Padding = new Padding(40, 4, 0, 0);
		labelChartInfo.Size = new Size(1107, 48);
		labelChartInfo.TabIndex = 6;
		// 
		// labelChartTitle
		// 
		labelChartTitle.AutoSize = true;
		labelChartTitle.BackColor = SystemColors.Control;
		labelChartTitle.Font = new Font(Str(1604393181), 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
		labelChartTitle.ForeColor = Color.FromArgb(56, 105, 146);
		labelChartTitle.Location = new Point(2, 4);
		labelChartTitle.Name = Str(1604332302);
		labelChartTitle.Size = new Size(203, 19);
		labelChartTitle.TabIndex = 4;
		labelChartTitle.Text = Str(1604332335);
		// 
		// headerChart
		// 
		headerChart.BackColor = SystemColors.Control;
		headerChart.Style = HeaderStyle.Default;
		headerChart.Shading = HeaderShading.None;
		headerChart.Dock = DockStyle.Top;
		headerChart.TopLeftColor = Color.FromArgb(160, 160, 160);
		headerChart.Location = new Point(0, 0);
		headerChart.Name = Str(1604332782);
		headerChart.BottomRightColor = Color.FromArgb(160, 160, 160);
		headerChart.Size = new Size(1107, 28);
		headerChart.TabIndex = 5;
		headerChart.Text = Str(1604397074);
		// 
		// tabDetails
		// 
		tabDetails.BackColor = SystemColors.Control;
		tabDetails.Controls.Add(panelItems);
		tabDetails.Controls.Add(panelAccess);
		tabDetails.Controls.Add(splitterDetails);
		tabDetails.Controls.Add(panelDocuments);
		tabDetails.Location = new Point(4, 5);
		tabDetails.Name = Str(1604332687);
		tabDetails.Padding = new Padding(3);
		tabDetails.Size = new Size(1113, 530);
		tabDetails.TabIndex = 1;
		tabDetails.Text = Str(1604332687);
		// 
		// panelItems
		// 
		panelItems.Controls.Add(gridItems);
		panelItems.Dock = DockStyle.Fill;
		panelItems.Location = new Point(3, 324);
		panelItems.Name = Str(1604332713);
		panelItems.Size = new Size(1107, 163);
		panelItems.TabIndex = 4;
		// 
		// gridItems
		// 
		gridItems.AllowInsertKeyForSelectRows = false;
		gridItems.AllowRowHeaderClickForSelectRows = true;
		gridItems.AllowSearch = true;
		gridItems.AllowSelectColumns = true;
		gridItems.AllowSelectRows = false;
		gridItems.AllowSortColumns = true;
		gridItems.AllowSpaceBarKeyForSelectRows = false;
		gridItems.AllowUserEditCells = false;
		gridItems.AlwaysVisibleColNames = (List<string>)resources.GetObject(Str(1604332637));
		gridItems.CustomBackColorSelection = SystemColors.AppWorkspace;
		gridItems.Dock = DockStyle.Fill;
		gridItems.FirstVisibleDisplayIndexForMoveCursor = 0;
		gridItems.Font = new Font(Str(1604393181), 9f);
		gridItems.FullRowGridColor = Color.FromArgb(176, 196, 222);
		gridItems.FullText = false;
		gridItems.InterlockingSignal = null;
		gridItems.Location = new Point(0, 0);
		gridItems.Name = Str(1604332660);
		gridItems.PrimaryGUIDKeyName = Str(1604394223);
		gridItems.SelectionGridColor = Color.FromArgb(0, 32, 96);
		gridItems.Size = new Size(1107, 163);
		gridItems.TabIndex = 20;
		gridItems.UseClasicDataGridViewMouseWheel = false;
		gridItems.UseMoveCursorRightAfterEnterKeyPress = false;
		gridItems.UseSimpleBackColor = false;
		gridItems.VisibleFullTextButton = true;
		gridItems.VisibleSearchColumnCaption = true;
		gridItems.ZebraGridColor = Color.WhiteSmoke;
		// 
		// panelAccess
		// 
		panelAccess.BackColor = Color.LightSkyBlue;
		panelAccess.Controls.Add(labelAccess);
		panelAccess.Dock = DockStyle.Bottom;
		panelAccess.Location = new Point(3, 487);
		panelAccess.Name = Str(1604332569);
		panelAccess.Size = new Size(1107, 40);
		panelAccess.TabIndex = 5;
		// 
		// labelAccess
		// 
		labelAccess.BackColor = Color.LightSkyBlue;
		labelAccess.Dock = DockStyle.Top;
		labelAccess.Font = new Font(Str(1604393181), 9f, FontStyle.Bold);
		labelAccess.Location = new Point(0, 0);
		labelAccess.Name = Str(1604332594);
		labelAccess.Padding = new Padding(4);
		labelAccess.Size = new Size(1107, 40);
		labelAccess.TabIndex = 1;
		labelAccess.Text = Str(1604393004);
		labelAccess.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// splitterDetails
		// 
		splitterDetails.Dock = DockStyle.Top;
		splitterDetails.Location = new Point(3, 319);
		splitterDetails.Name = Str(1604333007);
		splitterDetails.Size = new Size(1107, 5);
		splitterDetails.TabIndex = 3;
		splitterDetails.TabStop = false;
		splitterDetails.SplitterMoved += splitterDetails_SplitterMoved;
		// 
		// panelDocuments
		// 
		panelDocuments.Controls.Add(gridDocuments);
		panelDocuments.Dock = DockStyle.Top;
		panelDocuments.Location = new Point(3, 3);
		panelDocuments.Name = Str(1604333032);
		panelDocuments.Size = new Size(1107, 316);
		panelDocuments.TabIndex = 2;
		// 
		// gridDocuments
		// 
		gridDocuments.AllowInsertKeyForSelectRows = false;
		gridDocuments.AllowRowHeaderClickForSelectRows = true;
		gridDocuments.AllowSearch = true;
		gridDocuments.AllowSelectColumns = true;
		gridDocuments.AllowSelectRows = false;
		gridDocuments.AllowSortColumns = true;
		gridDocuments.AllowSpaceBarKeyForSelectRows = false;
		gridDocuments.AllowUserEditCells = false;
		gridDocuments.AlwaysVisibleColNames = (List<string>)resources.GetObject(Str(1604332956));
		gridDocuments.CustomBackColorSelection = SystemColors.AppWorkspace;
		gridDocuments.Dock = DockStyle.Fill;
		gridDocuments.FirstVisibleDisplayIndexForMoveCursor = 0;
		gridDocuments.Font = new Font(Str(1604393181), 9f);
		gridDocuments.FullRowGridColor = Color.FromArgb(176, 196, 222);
		gridDocuments.FullText = false;
		gridDocuments.InterlockingSignal = null;
		gridDocuments.Location = new Point(0, 0);
		gridDocuments.Name = Str(1604332983);
		gridDocuments.PrimaryGUIDKeyName = Str(1604394223);
		gridDocuments.SelectionGridColor = Color.FromArgb(0, 32, 96);
		gridDocuments.Size = new Size(1107, 316);
		gridDocuments.TabIndex = 19;
		gridDocuments.UseClasicDataGridViewMouseWheel = false;
		gridDocuments.UseMoveCursorRightAfterEnterKeyPress = false;
		gridDocuments.UseSimpleBackColor = false;
		gridDocuments.VisibleFullTextButton = true;
		gridDocuments.VisibleSearchColumnCaption = true;
		gridDocuments.ZebraGridColor = Color.WhiteSmoke;
		// 
		// tabTop
		// 
		tabTop.BackColor = SystemColors.Control;
		tabTop.Controls.Add(panelTopContent);
		tabTop.Controls.Add(splitterTop);
		tabTop.Controls.Add(panelTopMenu);
		tabTop.Location = new Point(4, 5);
		tabTop.Name = Str(1604332888);
		tabTop.Padding = new Padding(3);
		tabTop.Size = new Size(1113, 530);
		tabTop.TabIndex = 2;
		tabTop.Text = Str(1604332888);
		// 
		// panelTopContent
		// 
		panelTopContent.BackColor = Color.White;
		panelTopContent.Controls.Add(panelTopGrid);
		panelTopContent.Controls.Add(panelTopWarning);
		panelTopContent.Controls.Add(panelTopHeader);
		panelTopContent.Dock = DockStyle.Fill;
		panelTopContent.Location = new Point(201, 3);
		panelTopContent.Name = Str(1604332876);
		panelTopContent.Size = new Size(909, 524);
		panelTopContent.TabIndex = 7;
		// 
		// panelTopGrid
		// 
		panelTopGrid.Controls.Add(gridTop);
		panelTopGrid.Dock = DockStyle.Fill;
		panelTopGrid.Location = new Point(0, 88);
		panelTopGrid.Name = Str(1604332926);
		panelTopGrid.Size = new Size(909, 436);
		panelTopGrid.TabIndex = 5;
		// 
		// gridTop
		// 
		gridTop.AllowInsertKeyForSelectRows = false;
		gridTop.AllowRowHeaderClickForSelectRows = true;
		gridTop.AllowSearch = true;
		gridTop.AllowSelectColumns = true;
		gridTop.AllowSelectRows = false;
		gridTop.AllowSortColumns = true;
		gridTop.AllowSpaceBarKeyForSelectRows = false;
		gridTop.AllowUserEditCells = false;
		gridTop.AlwaysVisibleColNames = (List<string>)resources.GetObject(Str(1604332898));
		gridTop.CustomBackColorSelection = SystemColors.AppWorkspace;
		gridTop.Dock = DockStyle.Fill;
		gridTop.FirstVisibleDisplayIndexForMoveCursor = 0;
		gridTop.Font = new Font(Str(1604393181), 9f);
		gridTop.FullRowGridColor = Color.FromArgb(176, 196, 222);
		gridTop.FullText = false;
		gridTop.InterlockingSignal = null;
		gridTop.Location = new Point(0, 0);
		gridTop.Name = Str(1604332861);
		gridTop.PrimaryGUIDKeyName = Str(1604394223);
		gridTop.SelectionGridColor = Color.FromArgb(0, 32, 96);
		gridTop.Size = new Size(909, 436);
		gridTop.TabIndex = 20;
		gridTop.UseClasicDataGridViewMouseWheel = false;
		gridTop.UseMoveCursorRightAfterEnterKeyPress = false;
		gridTop.UseSimpleBackColor = false;
		gridTop.VisibleFullTextButton = true;
		gridTop.VisibleSearchColumnCaption = true;
		gridTop.ZebraGridColor = Color.WhiteSmoke;
		// 
		// panelTopWarning
		// 
		panelTopWarning.BackColor = Color.Wheat;
		panelTopWarning.Controls.Add(labelTopWarning);
		panelTopWarning.Controls.Add(labelTopWarningCaption);
		panelTopWarning.Dock = DockStyle.Top;
		panelTopWarning.Location = new Point(0, 64);
		panelTopWarning.Name = Str(1604332846);
		panelTopWarning.Size = new Size(909, 24);
		panelTopWarning.TabIndex = 4;
		// 
		// labelTopWarning
		// 
		labelTopWarning.AutoSize = true;
		labelTopWarning.ForeColor = Color.Black;
		labelTopWarning.Location = new Point(111, 4);
		labelTopWarning.Name = Str(1604399328);
		labelTopWarning.Size = new Size(649, 15);
		labelTopWarning.TabIndex = 1;
		labelTopWarning.Text = Str(1604333255);
		// 
		// labelTopWarningCaption
		// 
		labelTopWarningCaption.AutoSize = true;
		labelTopWarningCaption.ForeColor = Color.Red;
		labelTopWarningCaption.Location = new Point(40, 4);
		labelTopWarningCaption.Name = Str(1604404976);
		labelTopWarningCaption.Size = new Size(71, 15);
		labelTopWarningCaption.TabIndex = 0;
		labelTopWarningCaption.Text = Str(1604333526);
		// 
		// panelTopHeader
		// 
		panelTopHeader.BackColor = Color.White;
		panelTopHeader.Controls.Add(labelTopDescriptionCaption);
		panelTopHeader.Controls.Add(labelTopDescription);
		panelTopHeader.Controls.Add(labelTopTitle);
		panelTopHeader.Controls.Add(headerTopOverview);
		panelTopHeader.Dock = DockStyle.Top;
		panelTopHeader.Location = new Point(0, 0);
		panelTopHeader.Margin = new Padding(0);
		panelTopHeader.Name = Str(1604333557);
		panelTopHeader.Size = new Size(909, 64);
		panelTopHeader.TabIndex = 3;
		// 
		// labelTopDescriptionCaption
		// 
		labelTopDescriptionCaption.AutoSize = true;
		labelTopDescriptionCaption.BackColor = Color.Wheat;
		labelTopDescriptionCaption.Dock = DockStyle.Left;
		labelTopDescriptionCaption.Font = new Font(Str(1604393181), 9f, FontStyle.Bold);
		labelTopDescriptionCaption.ForeColor = Color.SteelBlue;
		labelTopDescriptionCaption.Location = new Point(0, 28);
		labelTopDescriptionCaption.Name = Str(1604404712);
		labelTopDescriptionCaption.Padding = new Padding(3, 4, 0, 0);
		labelTopDescriptionCaption.Size = new Size(40, 19);
		labelTopDescriptionCaption.TabIndex = 14;
		labelTopDescriptionCaption.Text = Str(1604388897);
		// 
		// labelTopDescription
		// 
		labelTopDescription.BackColor = Color.Wheat;
		labelTopDescription.Dock = DockStyle.Fill;
		labelTopDescription.Location = new Point(0, 28);
		labelTopDescription.Name = Str(1604333465);
		labelTopDescription.Padding = new Padding(40, 4, 0, 0);
		labelTopDescription.Size = new Size(909, 36);
		labelTopDescription.TabIndex = 4;
		labelTopDescription.Text = Str(1604393004);
		// 
		// labelTopTitle
		// 
		labelTopTitle.AutoSize = true;
		labelTopTitle.BackColor = SystemColors.Control;
		labelTopTitle.Font = new Font(Str(1604393181), 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
		labelTopTitle.ForeColor = Color.FromArgb(56, 105, 146);
		labelTopTitle.Location = new Point(2, 4);
		labelTopTitle.Name = Str(1604333445);
		labelTopTitle.Size = new Size(19, 19);
		labelTopTitle.TabIndex = 2;
		labelTopTitle.Text = Str(1604393004);
		// 
		// headerTopOverview
		// 
		headerTopOverview.BackColor = SystemColors.Control;
		headerTopOverview.Style = HeaderStyle.Default;
		headerTopOverview.Shading = HeaderShading.None;
		headerTopOverview.Dock = DockStyle.Top;
		headerTopOverview.TopLeftColor = Color.FromArgb(160, 160, 160);
		headerTopOverview.Location = new Point(0, 0);
		headerTopOverview.Name = Str(1604333486);
		headerTopOverview.BottomRightColor = Color.FromArgb(160, 160, 160);
		headerTopOverview.Size = new Size(909, 28);
		headerTopOverview.TabIndex = 3;
		headerTopOverview.Text = Str(1604397074);
		// 
		// splitterTop
		// 
		splitterTop.Enabled = false;
		splitterTop.Location = new Point(195, 3);
		splitterTop.Name = Str(1604333387);
		splitterTop.Size = new Size(6, 524);
		splitterTop.TabIndex = 6;
		splitterTop.TabStop = false;
		// 
		// panelTopMenu
		// 
		panelTopMenu.Controls.Add(gridTopMenu);
		panelTopMenu.Dock = DockStyle.Left;
		panelTopMenu.Location = new Point(3, 3);
		panelTopMenu.Name = Str(1604333437);
		panelTopMenu.Size = new Size(192, 524);
		panelTopMenu.TabIndex = 2;
		// 
		// gridTopMenu
		// 
		gridTopMenu.AllowUserToAddRows = false;
		gridTopMenu.AllowUserToDeleteRows = false;
		gridTopMenu.AllowUserToResizeRows = false;
		gridTopMenu.BorderStyle = BorderStyle.None;
		gridTopMenu.SetDoubleBuffered(false);
		gridTopMenu.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		gridTopMenu.Cursor = Cursors.Hand;
		gridTopMenu.Dock = DockStyle.Fill;
		gridTopMenu.Location = new Point(0, 0);
		gridTopMenu.MultiSelect = false;
		gridTopMenu.Name = Str(1604333412);
		gridTopMenu.ReadOnly = true;
		gridTopMenu.RowHeadersWidth = 25;
		gridTopMenu.RowTemplate.Height = 19;
		gridTopMenu.Size = new Size(192, 524);
		gridTopMenu.TabIndex = 5;
		gridTopMenu.CellEnter += gridTopMenu_CellEnter;
		// 
		// tabProgress
		// 
		tabProgress.BackColor = Color.White;
		tabProgress.Controls.Add(linkCancel);
		tabProgress.Controls.Add(labelProgress);
		tabProgress.Location = new Point(4, 5);
		tabProgress.Name = Str(1604419847);
		tabProgress.Padding = new Padding(3);
		tabProgress.Size = new Size(1113, 530);
		tabProgress.TabIndex = 3;
		tabProgress.Text = Str(1604419847);
		// 
		// linkCancel
		// 
		linkCancel.Dock = DockStyle.Top;
		linkCancel.Font = new Font(Str(1604393181), 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
		linkCancel.LinkColor = Color.DodgerBlue;
		linkCancel.Location = new Point(3, 123);
		linkCancel.Name = Str(1604419895);
		linkCancel.Size = new Size(1107, 21);
		linkCancel.TabIndex = 5;
		linkCancel.TabStop = true;
		linkCancel.Text = Str(1604419878);
		linkCancel.TextAlign = ContentAlignment.MiddleCenter;
		linkCancel.LinkClicked += linkCancel_LinkClicked;
		// 
		// labelProgress
		// 
		labelProgress.Dock = DockStyle.Top;
		labelProgress.Font = new Font(Str(1604393181), 18f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
		labelProgress.ForeColor = Color.Gray;
		labelProgress.Location = new Point(3, 3);
		labelProgress.Name = Str(1604420303);
		labelProgress.Padding = new Padding(0, 30, 0, 0);
		labelProgress.Size = new Size(1107, 120);
		labelProgress.TabIndex = 4;
		labelProgress.Text = Str(1604333324);
		labelProgress.TextAlign = ContentAlignment.BottomCenter;
		// 
		// summaryPanel
		// 
		summaryPanel.Sale(new decimal(new int[] { 0, 0, 0, 0 }));
		summaryPanel.Cost(new decimal(new int[] { 0, 0, 0, 0 }));
		summaryPanel.DocumentCount(0);
		summaryPanel.ItemCount(0);
		summaryPanel.SaleWithVat(new decimal(new int[] { 0, 0, 0, 0 }));
		summaryPanel.Profit(new decimal(new int[] { 0, 0, 0, 0 }));
		summaryPanel.NeutralColor(Color.Empty);
		summaryPanel.PositiveColor(Color.Empty);
		summaryPanel.NegativeColor(Color.Empty);
		summaryPanel.Location = new Point(491, 1);
		summaryPanel.Name = Str(1604329689);
		summaryPanel.VariancePercent(new decimal(new int[] { 0, 0, 0, 0 }));
		summaryPanel.VariancePercentCaption(null);
		summaryPanel.InverseVariancePercent(new decimal(new int[] { 0, 0, 0, 0 }));
		summaryPanel.InverseVariancePercentCaption(null);
		summaryPanel.Size = new Size(578, 70);
		summaryPanel.CurrencySymbol(null);
		summaryPanel.TabIndex = 15;
		// 
		// headerTop
		// 
		headerTop.Style = HeaderStyle.Default;
		headerTop.Shading = HeaderShading.None;
		headerTop.Dock = DockStyle.Fill;
		headerTop.TopLeftColor = Color.FromArgb(160, 160, 160);
		headerTop.Location = new Point(0, 0);
		headerTop.Name = Str(1604329673);
		headerTop.BottomRightColor = Color.FromArgb(160, 160, 160);
		headerTop.Size = new Size(1121, 74);
		headerTop.TabIndex = 2;
		headerTop.Text = Str(1604397074);
		// 
		// ProfitOverviewForm
		// 
		AutoScaleDimensions = new SizeF(7f, 15f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(1121, 666);
		Controls.Add(tabControlMain);
		Controls.Add(panelFilterWarning);
		Controls.Add(panelInfo);
		Controls.Add(panelTop);
		Font = new Font(Str(1604393181), 9f);
		Icon = (Icon)resources.GetObject(Str(1604390604));
		Name = Str(1604329717);
		Text = Str(1604329717);
		FormClosed += ProfitOverviewForm_FormClosed;
		Shown += ProfitOverviewForm_Shown;
		panelTop.ResumeLayout(false);
		panelTop.PerformLayout();
		panelInfo.ResumeLayout(false);
		panelInfo.PerformLayout();
		panelFilterWarning.ResumeLayout(false);
		panelFilterWarning.PerformLayout();
		mnuCombos.ResumeLayout(false);
		tabControlMain.ResumeLayout(false);
		tabSummary.ResumeLayout(false);
		panelSummaryGrid.ResumeLayout(false);
		panelSummaryHeader.ResumeLayout(false);
		panelSummaryHeader.PerformLayout();
		panelNoChart.ResumeLayout(false);
		panelChart.ResumeLayout(false);
		((ISupportInitialize)gridChart).EndInit();
		panelChartHeader.ResumeLayout(false);
		panelChartHeader.PerformLayout();
		tabDetails.ResumeLayout(false);
		panelItems.ResumeLayout(false);
		panelAccess.ResumeLayout(false);
		panelDocuments.ResumeLayout(false);
		tabTop.ResumeLayout(false);
		panelTopContent.ResumeLayout(false);
		panelTopGrid.ResumeLayout(false);
		panelTopWarning.ResumeLayout(false);
		panelTopWarning.PerformLayout();
		panelTopHeader.ResumeLayout(false);
		panelTopHeader.PerformLayout();
		panelTopMenu.ResumeLayout(false);
		((ISupportInitialize)gridTopMenu).EndInit();
		tabProgress.ResumeLayout(false);
		ResumeLayout(false);
	}
}
