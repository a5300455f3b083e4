using System.Windows.Forms;

/// <summary>
/// Shows a text (the run log) in ReportForm, which can also print it.
/// </summary>
internal sealed class DocumentOpener
{
	private AgendaSession session;
	private string text;

	public DocumentOpener(AgendaSession session, string text)
	{
		this.session = session;
		this.text = text;
	}

	/// <summary>
	/// Session the text belongs to.
	/// </summary>
	public AgendaSession Session()
	{
		return session;
	}

	/// <summary>
	/// The text to show.
	/// </summary>
	public string Text()
	{
		return text;
	}

	/// <summary>
	/// Shows the text modally in ReportForm.
	/// </summary>
	public void Show()
	{
		using (ReportForm form = new ReportForm())
		{
			form.Report = this;
			form.ShowDialog();
		}
	}
}
