using System;
using System.Data;
using System.IO;

/// <summary>
/// The add-on's side of its report engine: one report kind over a data set, with templates under the
/// add-on folder and the engine's store under the data path. The engine itself is not in the tree;
/// Apply keeps report definitions as XML files in that store.
/// </summary>
internal sealed class ReportBuilder
{
    private int kind;

    private DataSet data;

    private string baseDirectory;

    private string dataPath;

    private bool debugMode;

    private string error = string.Empty;

    public ReportBuilder(int kind, DataSet data, string baseDirectory, string dataPath, bool option)
    {
        this.kind = kind;
        this.data = data;
        this.baseDirectory = baseDirectory;
        this.dataPath = dataPath;
    }

    public void SetDebugMode(bool value)
    {
        this.debugMode = value;
    }

    /// <summary>
    /// Stores the definitions table in the engine's store (one XML file named after the table). On
    /// failure it returns false and GetError tells why.
    /// </summary>
    public bool Apply(DataTable definitions)
    {
        try
        {
            Directory.CreateDirectory(this.dataPath);
            definitions.WriteXml(Path.Combine(this.dataPath, definitions.TableName + ".xml"), XmlWriteMode.WriteSchema);
            return true;
        }
        catch (Exception exception)
        {
            this.error = exception.Message;
            return false;
        }
    }

    public string GetError()
    {
        return this.error;
    }

    public void Close()
    {
        this.data = null;
    }

    // The report options the callers set; what each one switches in the engine is not in the tree,
    // so the stand-in only keeps them.
    private bool optionYx, optionYy, optionYz, optionZe, optionZf, optionZg, optionZh;

    private string caption = string.Empty;

    public void yx(bool value)
    {
        this.optionYx = value;
    }

    public void yy(bool value)
    {
        this.optionYy = value;
    }

    public void yy(string value)
    {
        this.caption = value;
    }

    public void yz(bool value)
    {
        this.optionYz = value;
    }

    public void ze(bool value)
    {
        this.optionZe = value;
    }

    public void zf(bool value)
    {
        this.optionZf = value;
    }

    public void zg(bool value)
    {
        this.optionZg = value;
    }

    public void zh(bool value)
    {
        this.optionZh = value;
    }

    /// <summary>
    /// Runs the report. The stand-in renders the report's data set as one XML file per report kind
    /// in the engine's store; on failure it returns false and GetError tells why.
    /// </summary>
    public bool zm()
    {
        try
        {
            Directory.CreateDirectory(this.dataPath);
            this.data.WriteXml(Path.Combine(this.dataPath, "report" + this.kind + ".xml"), XmlWriteMode.WriteSchema);
            return true;
        }
        catch (Exception exception)
        {
            this.error = exception.Message;
            return false;
        }
    }
}
