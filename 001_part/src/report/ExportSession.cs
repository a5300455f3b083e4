using System.Windows.Forms;

/// <summary>
/// Lets the user pick the export plug-in definition (one of the session's PageList) that receives
/// the grid data.
/// </summary>
internal sealed class ExportSession
{
	private AgendaSession session;

	private ImportOptions selected;

	public ExportSession(AgendaSession session)
	{
		this.session = session;
	}

	/// <summary>
	/// Shows the definitions by name; false when the user cancels or picks none.
	/// </summary>
	public bool SelectPlugin()
	{
		using (Form form = new Form())
		{
			ListBox list = new ListBox();
			Button ok = new Button();
			list.Dock = DockStyle.Fill;
			foreach (ImportOptions options in session.PageList)
			{
				list.Items.Add(options.GetFirstValue());
			}
			if (list.Items.Count > 0)
			{
				list.SelectedIndex = 0;
			}
			list.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };
			ok.Text = StringTable.bct(1604411095);
			ok.Dock = DockStyle.Bottom;
			ok.DialogResult = DialogResult.OK;
			form.Text = StringTable.bct(1604325492);
			form.StartPosition = FormStartPosition.CenterParent;
			form.AcceptButton = ok;
			form.Controls.Add(list);
			form.Controls.Add(ok);
			if (form.ShowDialog() != DialogResult.OK || list.SelectedIndex < 0)
			{
				return false;
			}
			selected = session.PageList[list.SelectedIndex];
			return true;
		}
	}

	/// <summary>
	/// The definition picked by SelectPlugin.
	/// </summary>
	public ImportOptions SelectedPlugin()
	{
		return selected;
	}
}
