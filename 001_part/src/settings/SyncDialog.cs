using System;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// The settings wizard AgendaSyncer.RunWizard opens: the list of settings records of the syncer's
/// table by number and name. Add and Edit open SettingsDialog2 on the record; the syncer saves the
/// table when the dialog ends with OK.
/// </summary>
internal sealed class SyncDialog : Form
{
    private AgendaSyncer syncer;
    private DataGridView grid = new DataGridView();
    private ToolStrip toolStrip = new ToolStrip();

    public SyncDialog()
    {
        grid.Dock = DockStyle.Fill;
        grid.ReadOnly = true;
        grid.AllowUserToAddRows = false;
        grid.AllowUserToDeleteRows = false;
        grid.MultiSelect = false;
        grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        grid.CellDoubleClick += (sender, e) => EditRecord();
        toolStrip.Items.Add(StringTable.Get(1604402984), null, (sender, e) => DialogResult = DialogResult.OK);
        toolStrip.Items.Add(StringTable.Get(1604399303), null, (sender, e) => DialogResult = DialogResult.Cancel);
        toolStrip.Items.Add(new ToolStripSeparator());
        toolStrip.Items.Add("Add", null, (sender, e) => AddRecord());
        toolStrip.Items.Add("Edit", null, (sender, e) => EditRecord());
        Controls.Add(grid);
        Controls.Add(toolStrip);
        StartPosition = FormStartPosition.CenterParent;
        Size = new System.Drawing.Size(600, 400);
        Load += (sender, e) =>
        {
            grid.Columns[StringTable.Get(1604394223)].Visible = false;
            grid.Columns[StringTable.Get(1604409325)].Visible = false;
        };
    }

    public void SetSyncer(AgendaSyncer value)
    {
        syncer = value;
        grid.DataSource = syncer.GetTable();
    }

    private void AddRecord()
    {
        OpenSettings(syncer.GetTable().NewRow());
    }

    private void EditRecord()
    {
        if (grid.CurrentRow != null)
        {
            OpenSettings(((DataRowView)grid.CurrentRow.DataBoundItem).Row);
        }
    }

    /// <summary>
    /// Edits one record in SettingsDialog2; its save writes the record into the row.
    /// </summary>
    private void OpenSettings(DataRow row)
    {
        AgendaRowMapper mapper = new AgendaRowMapper(syncer.GetApp(), row);
        if (!mapper.Load(true))
        {
            return;
        }
        using (SettingsDialog2 dialog = new SettingsDialog2())
        {
            dialog.SetSettings(mapper);
            dialog.ShowDialog(this);
        }
    }
}
