// Stand-in for the report/print engine that the program drives through ReportBuilder, which is not in
// the project: one report kind over a data set. Instead of rendering or printing, it writes the data it
// is given as XML under the data path (Apply: the definitions table; zm: the report's data set). Own
// code, not the original engine.
using System;
using System.Data;
using System.IO;

internal sealed class ReportBuilder
{
    private int kind;

    private DataSet data;

    private string dataPath;

    private string error = string.Empty;

    public ReportBuilder(int kind, DataSet data, string baseDirectory, string dataPath, bool option)
    {
        this.kind = kind;
        this.data = data;
        this.dataPath = dataPath;
    }

    // The engine's debug mode and the report options the callers set (SetDebugMode and yx..zh);
    // what each one switches in the engine is not in the code, so the stand-in has no use for them.
    public void SetDebugMode(bool value)
    {
    }

    /// <summary>
    /// Stores the definitions table in the engine's store (one XML file named after the table). On
    /// failure it returns false and GetError tells why.
    /// </summary>
    public bool Apply(DataTable definitions)
    {
        return this.Store(definitions.TableName + ".xml", path => definitions.WriteXml(path, XmlWriteMode.WriteSchema));
    }

    public string GetError()
    {
        return this.error;
    }

    public void Close()
    {
        this.data = null;
    }

    public void yx(bool value)
    {
    }

    public void yy(bool value)
    {
    }

    public void yy(string value)
    {
    }

    public void yz(bool value)
    {
    }

    public void ze(bool value)
    {
    }

    public void zf(bool value)
    {
    }

    public void zg(bool value)
    {
    }

    public void zh(bool value)
    {
    }

    /// <summary>
    /// Runs the report. The stand-in renders the report's data set as one XML file per report kind
    /// in the engine's store; on failure it returns false and GetError tells why.
    /// </summary>
    public bool zm()
    {
        return this.Store("report" + this.kind + ".xml", path => this.data.WriteXml(path, XmlWriteMode.WriteSchema));
    }

    private bool Store(string fileName, Action<string> write)
    {
        try
        {
            Directory.CreateDirectory(this.dataPath);
            write(Path.Combine(this.dataPath, fileName));
            return true;
        }
        catch (Exception exception)
        {
            this.error = exception.Message;
            return false;
        }
    }
}
