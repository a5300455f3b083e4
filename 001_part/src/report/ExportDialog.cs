using System.Windows.Forms;

/// <summary>
/// Asks where the Excel export goes, whether the file is opened afterwards and, where offered,
/// whether the template report is used instead of the grid.
/// </summary>
internal sealed class ExportDialog
{
	private string path = string.Empty;

	private bool openAfterwards;

	private bool templateOffered;

	private bool useTemplate;

	public ExportDialog(AgendaSession session)
	{
	}

	/// <summary>
	/// Initial output path.
	/// </summary>
	public void OutputPath(string value)
	{
		path = value;
	}

	/// <summary>
	/// Initial choice of opening the file afterwards.
	/// </summary>
	public void OpenAfterwards(bool value)
	{
		openAfterwards = value;
	}

	/// <summary>
	/// Offers the template choice.
	/// </summary>
	public void OfferTemplate(bool value)
	{
		templateOffered = value;
	}

	public void UseTemplate(bool value)
	{
		useTemplate = value;
	}

	/// <summary>
	/// The template is used; false while it is not offered.
	/// </summary>
	public bool UseTemplate()
	{
		return templateOffered && useTemplate;
	}

	/// <summary>
	/// Shows the dialog; true on OK, which keeps the choices.
	/// </summary>
	public bool ShowDialog()
	{
		using (Form form = new Form())
		using (SaveFileDialog browser = new SaveFileDialog())
		{
			TextBox pathBox = new TextBox();
			Button browse = new Button();
			CheckBox openBox = new CheckBox();
			CheckBox templateBox = new CheckBox();
			Button ok = new Button();
			Button cancel = new Button();
			pathBox.SetBounds(8, 8, 360, 23);
			pathBox.Text = path;
			browse.SetBounds(372, 8, 30, 23);
			browse.Text = "...";
			browse.Click += delegate
			{
				browser.FileName = pathBox.Text;
				if (browser.ShowDialog(form) == DialogResult.OK)
				{
					pathBox.Text = browser.FileName;
				}
			};
			openBox.SetBounds(8, 38, 394, 20);
			openBox.Text = "Open after export";
			openBox.Checked = openAfterwards;
			templateBox.SetBounds(8, 62, 394, 20);
			templateBox.Text = "Use template";
			templateBox.Checked = useTemplate;
			templateBox.Visible = templateOffered;
			ok.SetBounds(246, 90, 75, 26);
			ok.Text = StringTable.bct(1604411095);
			ok.DialogResult = DialogResult.OK;
			cancel.SetBounds(327, 90, 75, 26);
			cancel.Text = StringTable.bct(1604399303);
			cancel.DialogResult = DialogResult.Cancel;
			form.ClientSize = new System.Drawing.Size(410, 124);
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.StartPosition = FormStartPosition.CenterParent;
			form.Text = StringTable.bct(1604335288);
			form.Controls.AddRange(new Control[] { pathBox, browse, openBox, templateBox, ok, cancel });
			form.AcceptButton = ok;
			form.CancelButton = cancel;
			if (form.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
			path = pathBox.Text;
			openAfterwards = openBox.Checked;
			useTemplate = templateBox.Checked;
			return true;
		}
	}

	/// <summary>
	/// Chosen output path.
	/// </summary>
	public string OutputPath()
	{
		return path;
	}

	/// <summary>
	/// The file is opened afterwards.
	/// </summary>
	public bool OpenAfterwards()
	{
		return openAfterwards;
	}
}
