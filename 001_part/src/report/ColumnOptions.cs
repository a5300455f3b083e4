using System.Windows.Forms;

/// <summary>
/// The user's column choices of the profit overview, kept in the session's settings store: three
/// highlight rules (FilteredGridModel settings texts, empty = no rule) for the documents grid and
/// three for the items grid, and the switches of the optional columns of the ranked grid. The tree
/// names no keys for them; RuleKeys and FlagKeys are this class's own, read and written only here.
/// </summary>
internal sealed class ColumnOptions
{
	private static readonly string[] RuleKeys = { "cel", "cen", "ceo", "cep", "ceq", "cer" };

	private static readonly string[] FlagKeys = { "uq", "ur", "us", "uu", "uv", "cek", "um", "un", "uo", "up", "uw", "ut" };

	/// <summary>
	/// Caption ids of the ranked grid's columns that the switches show, in FlagKeys order. The first
	/// two take the currency as first value; the others' first value (a title or the line break)
	/// and every line break are left blank here.
	/// </summary>
	private static readonly int[] FlagCaptions = { 1604335974, 1604335934, 1604336365, 1604336264, 1604336301, 1604336233, 1604321957, 1604336152, 1604336151, 1604336182, 1604336606, 1604336533 };

	private AgendaSession session;

	private string[] rules = new string[RuleKeys.Length];

	private bool[] flags = new bool[FlagKeys.Length];

	public ColumnOptions(AgendaSession session)
	{
		this.session = session;
	}

	/// <summary>
	/// Reads the choices from the settings store.
	/// </summary>
	public void Load()
	{
		for (int i = 0; i < RuleKeys.Length; i++)
		{
			rules[i] = (string)session.ShortcutMenu.GetValue(RuleKeys[i], SettingScope.Text, string.Empty);
		}
		for (int i = 0; i < FlagKeys.Length; i++)
		{
			flags[i] = (bool)session.ShortcutMenu.GetValue(FlagKeys[i], SettingScope.Boolean, false);
		}
	}

	public string MainRule() { return rules[0]; }

	public string StatistikyRule() { return rules[1]; }

	public string RialtoCiselnikRule() { return rules[2]; }

	public string StatistikyRCTridyRule() { return rules[3]; }

	public string ZasobyRCTridyRule() { return rules[4]; }

	public string ZakazkyRCTridyRule() { return rules[5]; }

	public bool ShowPriceVatColumn() { return flags[0]; }

	public bool ShowCostColumn() { return flags[1]; }

	public bool ShowRateColumns() { return flags[2]; }

	public bool uu() { return flags[3]; }

	public bool uv() { return flags[4]; }

	public bool cek() { return flags[5]; }

	public bool um() { return flags[6]; }

	public bool un() { return flags[7]; }

	public bool uo() { return flags[8]; }

	public bool up() { return flags[9]; }

	public bool uw() { return flags[10]; }

	public bool ut() { return flags[11]; }

	/// <summary>
	/// Opens the editor of the view's choices and stores what changed: for Details the list of the
	/// six highlight rules (double-click edits a rule in FilterEditorForm, Delete removes it), for
	/// Top the optional columns. Returns true when anything changed.
	/// </summary>
	public bool EditColumns(ViewKind view)
	{
		if (view == ViewKind.Summary)
		{
			return false;
		}
		bool changed = false;
		using (Form form = new Form())
		{
			Button close = new Button();
			close.Text = StringTable.bct(1604411095);
			close.Dock = DockStyle.Bottom;
			close.DialogResult = DialogResult.OK;
			form.Text = StringTable.bct(1604335210);
			form.StartPosition = FormStartPosition.CenterParent;
			form.AcceptButton = close;
			if (view == ViewKind.Details)
			{
				ListBox list = new ListBox();
				list.Dock = DockStyle.Fill;
				FillRuleList(list);
				list.DoubleClick += delegate
				{
					if (list.SelectedIndex >= 0 && EditRule(list.SelectedIndex))
					{
						changed = true;
						FillRuleList(list);
					}
				};
				list.KeyDown += delegate(object sender, KeyEventArgs e)
				{
					if (e.KeyCode == Keys.Delete && list.SelectedIndex >= 0 && rules[list.SelectedIndex].Length > 0)
					{
						StoreRule(list.SelectedIndex, string.Empty);
						changed = true;
						FillRuleList(list);
					}
				};
				form.Controls.Add(list);
			}
			else
			{
				CheckedListBox list = new CheckedListBox();
				list.Dock = DockStyle.Fill;
				list.CheckOnClick = true;
				for (int i = 0; i < FlagKeys.Length; i++)
				{
					list.Items.Add(string.Format(StringTable.bct(FlagCaptions[i]), i < 2 ? session.Money.SymbolDomaciMeny : " ", " ").Trim(), flags[i]);
				}
				list.ItemCheck += delegate(object sender, ItemCheckEventArgs e)
				{
					flags[e.Index] = e.NewValue == CheckState.Checked;
					session.ShortcutMenu.SetValue(FlagKeys[e.Index], SettingScope.Boolean, flags[e.Index]);
					changed = true;
				};
				form.Controls.Add(list);
			}
			form.Controls.Add(close);
			form.ShowDialog();
		}
		return changed;
	}

	/// <summary>
	/// Edits rule i in FilterEditorForm and stores it on OK.
	/// </summary>
	private bool EditRule(int i)
	{
		FilteredGridModel model = new FilteredGridModel(session, rules[i], i < 3 ? PathKind.Document : PathKind.Item);
		if (!model.ShowFilterDialog())
		{
			return false;
		}
		StoreRule(i, model.GetRuleText());
		return true;
	}

	private void StoreRule(int i, string text)
	{
		rules[i] = text;
		session.ShortcutMenu.SetValue(RuleKeys[i], SettingScope.Text, text);
	}

	/// <summary>
	/// One line per rule: the grid (the layout combo's captions for documents and items), its number
	/// and the caption of the rule's column, empty for no rule.
	/// </summary>
	private void FillRuleList(ListBox list)
	{
		int selected = list.SelectedIndex;
		list.Items.Clear();
		for (int i = 0; i < RuleKeys.Length; i++)
		{
			string caption = string.Empty;
			if (rules[i].Length > 0)
			{
				FilteredGridModel model = new FilteredGridModel(session, rules[i], i < 3 ? PathKind.Document : PathKind.Item);
				model.LoadSettings();
				ColumnDefinition column = model.GetColumns().Find(c => c.FieldName == model.GetColumnName());
				caption = column == null ? model.GetColumnName() : column.Caption;
			}
			list.Items.Add(string.Format("{0} {1}: {2}", StringTable.bct(i < 3 ? 1604334917 : 1604334852), i % 3 + 1, caption));
		}
		list.SelectedIndex = selected;
	}
}
