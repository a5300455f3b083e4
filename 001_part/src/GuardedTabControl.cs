/*
 * Lets code change tabs while blocking tab changes made by the user. When selection is not
 * allowed, OnSelectingTab cancels any Selecting action not wrapped by a setter, and WndProc
 * answers message 4904 with 1 instead of passing it on. Design mode is exempt from both blocks.
 */
using System;
using System.Windows.Forms;

public sealed class GuardedTabControl : TabControl
{
    private bool programmaticSelection;
    private bool allowSelection = true;
    public GuardedTabControl()
    {
        Selecting += new TabControlCancelEventHandler(OnSelectingTab);
    }
    public bool GetAllowSelection()
    {
        return this.allowSelection;
    }
    public void SetAllowSelection(bool value)
    {
        this.allowSelection = value;
    }
    public int GetSelectedIndex()
    {
        return this.SelectedIndex;
    }
    public void SetSelectedIndex(int index)
    {
        // Marks this change as coming from code so OnSelectingTab lets it through, then clears the
        // mark so later user clicks stay blocked.
        this.programmaticSelection = true;
        this.SelectedIndex = index;
        this.programmaticSelection = false;
    }
    public TabPage GetSelectedTab()
    {
        return this.SelectedTab;
    }
    public void SetSelectedTab(TabPage page)
    {
        this.programmaticSelection = true;
        this.SelectedTab = page;
        this.programmaticSelection = false;
    }
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Clearing the mark first makes key-driven tab changes count as user input.
        this.programmaticSelection = false;
        return base.ProcessCmdKey(ref msg, keyData);
    }
    public void OnSelectingTab(object sender, TabControlCancelEventArgs e)
    {
        if (this.allowSelection)
        {
            return;
        }
        if (this.DesignMode)
        {
            return;
        }
        // Only Selecting actions are cancelled; other actions pass.
        if (!this.programmaticSelection && e.Action == TabControlAction.Selecting)
        {
            e.Cancel = true;
        }
    }
    protected override void WndProc(ref Message msg)
    {
        try
        {
            if (!this.GetAllowSelection() && msg.Msg == 4904 && !this.DesignMode)
            {
                IntPtr result = new IntPtr(1);
                msg.Result = result;
            }
            else
            {
                base.WndProc(ref msg);
            }
        }
        catch
        {
        }
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && this != null)
        {
            Selecting -= new TabControlCancelEventHandler(OnSelectingTab);
        }
        base.Dispose(disposing);
    }
}
