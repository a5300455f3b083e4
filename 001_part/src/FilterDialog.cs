using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Edits a FilterManager's criteria: each one can be switched on or off and negated. OK keeps the
/// changes only when the filter still validates against its row source.
/// </summary>
internal sealed class FilterDialog : Form
{
    private FilterManager manager;

    private DataGridView grid = new DataGridView();

    public FilterDialog()
    {
        Button okButton = new Button();
        Button cancelButton = new Button();
        this.ClientSize = new System.Drawing.Size(420, 260);
        this.grid.SetBounds(8, 8, 404, 210);
        this.grid.AllowUserToAddRows = false;
        this.grid.AllowUserToDeleteRows = false;
        this.grid.Columns.Add(new DataGridViewCheckBoxColumn());
        this.grid.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
        this.grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "negace" });
        okButton.SetBounds(256, 226, 75, 26);
        okButton.Text = StringTable.Get(1604402984);
        okButton.Click += new System.EventHandler(this.OnOkClick);
        cancelButton.SetBounds(337, 226, 75, 26);
        cancelButton.Text = StringTable.Get(1604399303);
        cancelButton.DialogResult = DialogResult.Cancel;
        this.Controls.Add(this.grid);
        this.Controls.Add(okButton);
        this.Controls.Add(cancelButton);
        this.AcceptButton = okButton;
        this.CancelButton = cancelButton;
    }

    public void SetFilterManager(FilterManager value)
    {
        this.manager = value;
        this.grid.Rows.Clear();
        foreach (KeyValuePair<string, FilterCriterion> entry in value.GetEntries())
        {
            this.grid.Rows.Add(entry.Value.GetEnabled(), value.GetRowSource().GetCaption(entry.Key), entry.Value.GetNegate());
            this.grid.Rows[this.grid.Rows.Count - 1].Tag = entry.Value;
        }
    }

    private void OnOkClick(object sender, System.EventArgs e)
    {
        this.grid.EndEdit();
        foreach (DataGridViewRow row in this.grid.Rows)
        {
            FilterCriterion criterion = (FilterCriterion)row.Tag;
            criterion.SetEnabled((bool)row.Cells[0].Value);
            criterion.SetNegate((bool)row.Cells[2].Value);
        }
        if (!this.manager.Validate())
        {
            MessageBox.Show(this.manager.GetStatusMessage(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        this.DialogResult = DialogResult.OK;
    }
}
