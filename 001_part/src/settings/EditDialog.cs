using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The list ImportJob shows to pick records: its results in a grid; OK hands the selected rows back to
/// the job and needs at least one.
/// </summary>
internal sealed class EditDialog : Form
{
    private ImportJob job;
    private DataGridView grid = new DataGridView();
    private Button buttonOk = new Button();
    private Button buttonCancel = new Button();

    public EditDialog()
    {
        grid.Dock = DockStyle.Fill;
        grid.ReadOnly = true;
        grid.AllowUserToAddRows = false;
        grid.AllowUserToDeleteRows = false;
        grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        grid.CellDoubleClick += (sender, e) => Confirm();
        buttonOk.Text = StringTable.Get(1604402984);
        buttonOk.Click += (sender, e) => Confirm();
        buttonCancel.Text = StringTable.Get(1604399303);
        buttonCancel.DialogResult = DialogResult.Cancel;
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        buttons.Controls.Add(buttonCancel);
        buttons.Controls.Add(buttonOk);
        Controls.Add(grid);
        Controls.Add(buttons);
        CancelButton = buttonCancel;
        StartPosition = FormStartPosition.CenterParent;
        Size = new System.Drawing.Size(600, 400);
    }

    public void SetJob(ImportJob value)
    {
        job = value;
        Text = job.GetLabel();
        grid.DataSource = job.GetResults();
    }

    private void Confirm()
    {
        DataRow[] rows = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToArray();
        if (rows.Length > 0)
        {
            job.SetSelectedRows(rows);
            DialogResult = DialogResult.OK;
        }
    }
}
