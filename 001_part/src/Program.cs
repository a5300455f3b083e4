using System;
using System.IO;
using System.Windows.Forms;

internal static class Program
{
    /// <summary>
    /// Runs the start steps in order; the first that fails has shown its message and ends the
    /// program. On exit the session's listed files are deleted and the host library is unloaded.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        AgendaSession session = new AgendaSession();
        try
        {
            session.ShowProgress(session.ProductName, true);
            if (!session.InitializeSession())
            {
                return;
            }
            if (!session.LoadLicense(true, false))
            {
                session.ShowErrorMessage(StringTable.Get(1604407406));
                return;
            }
            if (!session.CheckLogin() || !session.EnsureDirectory(session.TempDirectory) || !session.RestoreDataFiles())
            {
                return;
            }
            AgendaSyncer syncer = new AgendaSyncer(session);
            if (!syncer.SyncWithAgenda())
            {
                session.ShowErrorMessage(syncer.GetError());
                return;
            }
            // Every later use connects to the data itself and disconnects when done.
            session.Money.DisconnectData();
            session.HideProgress();
            Application.Run(new MainForm(session));
        }
        finally
        {
            foreach (string file in session.FileNames)
            {
                File.Delete(file);
            }
            if (session.Money.APIDataMain != null)
            {
                session.Money.APIDataMain.UnLoadDLL();
            }
        }
    }
}
