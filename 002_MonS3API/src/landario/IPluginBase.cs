using System;
using System.Collections.Generic;
using System.Data;

namespace landario
{
    /// <summary>
    /// A report plug-in: the program sets the properties and then calls DoWork.
    /// </summary>
    public interface IPluginBase
    {
        bool ClearData { get; set; }
        List<string> FilesToDeletedOnExit { get; set; }
        MoneyProperty Money { get; set; }
        string OtherSettings { get; set; }
        string ProgramPath { get; set; }
        DataSet ReportDataSet { get; set; }
        DateTime ReportDatumDo { get; set; }
        DateTime ReportDatumOd { get; set; }
        string TempPath { get; set; }
        string UserSettingsFile { get; set; }
        string ZiskovostProgramVersion { get; set; }

        void DoWork();
    }
}
