using System.Windows.Forms;

/// <summary>
/// Picks a folder for SettingsDialog2, starting at the folder the row holds. Every target it is used
/// for is a folder.
/// </summary>
internal sealed class FileBrowser
{
    private string selectedPath;

    public FileBrowser(AgendaSession session, BrowseTarget target, string startPath)
    {
        this.selectedPath = startPath;
    }

    /// <summary>
    /// Shows the folder dialog; true when a folder was chosen.
    /// </summary>
    public bool Browse()
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog())
        {
            dialog.SelectedPath = selectedPath;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            selectedPath = dialog.SelectedPath;
            return true;
        }
    }

    public string GetSelectedPath()
    {
        return selectedPath;
    }
}
