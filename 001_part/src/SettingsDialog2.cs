using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class SettingsDialog2 : Form
{
    #region class variables
    private bool loading;
    private IContainer components;
    private ToolStrip toolStrip1;
    private ToolStripButton toolStripButtonOk;
    private ToolStripButton toolStripButtonCancel;
    private TextBox textBox1;
    private NumericInput numericInput1;
    private Label label1;
    private GroupBox groupBox1;
    private Label label3;
    private Label label2;
    private GroupBox groupBox2;
    private Label label6;
    private CheckBox checkBoxActive3;
    private CheckBox checkBoxActive2;
    private CheckBox checkBoxActive1;
    private CheckBox checkBoxFlag3;
    private PathTextBox pathTextBox3;
    private CheckBox checkBoxUse3;
    private CheckBox checkBoxFlag2;
    private PathTextBox pathTextBox2;
    private CheckBox checkBoxUse2;
    private CheckBox checkBoxFlag1;
    private PathTextBox pathTextBox1;
    private CheckBox checkBoxUse1;
    private GroupBox groupBox3;
    private TextBox textBox4;
    private Panel panel1;
    private Label label8;
    private GroupBox groupBox4;
    private CheckBox checkBoxExport1;
    private CheckBox checkBoxExport2;
    private CheckBox checkBoxExport3;
    private CheckBox checkBoxExport4;
    private CheckBox checkBoxExport5;
    private CheckBox checkBoxExport6;
    private PathTextBox secondPathTextBox6;
    private Label labelRow6;
    private CheckBox checkBoxActive6;
    private CheckBox checkBoxFlag6;
    private PathTextBox pathTextBox6;
    private CheckBox checkBoxUse6;
    private CheckBox checkBoxActive5;
    private CheckBox checkBoxFlag5;
    private PathTextBox pathTextBox5;
    private CheckBox checkBoxUse5;
    private CheckBox checkBoxFlag4;
    private CheckBox checkBoxActive4;
    private CheckBox checkBoxOption4;
    private PathTextBox pathTextBox4;
    private CheckBox checkBoxUse4;
    private CheckBox checkBoxFlag7;
    private CheckBox checkBoxActive7;
    private CheckBox checkBoxOption7;
    private PathTextBox pathTextBox7;
    private CheckBox checkBoxUse7;
    private CheckBox checkBoxFlag8;
    private CheckBox checkBoxActive8;
    private PathTextBox pathTextBox8;
    private CheckBox checkBoxUse8;
    private CheckBox checkBoxActive9;
    private CheckBox checkBoxFlag9;
    private PathTextBox pathTextBox9;
    private CheckBox checkBoxUse9;
    private CheckBox checkBoxFlag10;
    private CheckBox checkBoxActive10;
    private CheckBox checkBoxOption10;
    private PathTextBox pathTextBox10;
    private CheckBox checkBoxUse10;
    private CheckBox checkBoxFlag11;
    private CheckBox checkBoxActive11;
    private CheckBox checkBoxOption11;
    private PathTextBox pathTextBox11;
    private CheckBox checkBoxUse11;
    private CheckBox checkBoxFlag12;
    private CheckBox checkBoxActive12;
    private CheckBox checkBoxOption12;
    private PathTextBox pathTextBox12;
    private CheckBox checkBoxUse12;
    private CheckBox checkBoxFlag15;
    private CheckBox checkBoxActive15;
    private CheckBox checkBoxOption15;
    private PathTextBox pathTextBox15;
    private CheckBox checkBoxUse15;
    private CheckBox checkBoxFlag14;
    private CheckBox checkBoxActive14;
    private CheckBox checkBoxOption14;
    private PathTextBox pathTextBox14;
    private CheckBox checkBoxUse14;
    private CheckBox checkBoxFlag13;
    private CheckBox checkBoxActive13;
    private CheckBox checkBoxOption13;
    private PathTextBox pathTextBox13;
    private CheckBox checkBoxUse13;
    private CheckBox checkBoxExport7;
    private Label label5;
    private CheckBox checkBoxActive16;
    private PathTextBox pathTextBox16;
    private CheckBox checkBoxUse16;
    private CheckBox checkBoxActive17;
    private PathTextBox pathTextBox17;
    private CheckBox checkBoxUse17;
    private Button button1;
    private AgendaRowMapper settings;
    #endregion class variables

    #region class initialization
    public SettingsDialog2()
    {
        InitializeComponent();
    }

    public AgendaRowMapper GetSettings()
    {
        return settings;
    }

    public void SetSettings(AgendaRowMapper value)
    {
        settings = value;
    }

    /// <summary>
    /// Runs on the form's Load event, so SetSettings must have been called before the dialog is
    /// shown; every load and save step goes through GetSettings().
    /// </summary>
    private void SettingsDialog2_Load(object sender, EventArgs e)
    {
        LoadData();
    }
    #endregion class initialization

    #region Load data
    /// <summary>
    /// Copies the stored configuration into the controls. The loading flag stays set throughout so
    /// that each Checked assignment below does not fire OnlyChecks. The enable states are worked
    /// out once at the end, after every row holds its final value.
    /// </summary>
    private void LoadData()
    {
        // While this is true, every CheckedChanged handler returns without recomputing the enable
        // states.
        loading = true;

        // The data connection stays open for the whole load because SetJob7, SetJob17 and the
        // FilterManager look up names in the agenda. It is closed again near the end of this
        // method.
        GetSettings().GetSession().Money.ConnectData();

        // configuration data
        this.numericInput1.Value = GetSettings().GetNumber();
        // When the configuration cannot be edited, the number is locked and the licence button is
        // hidden. The info text in label3 also switches between two messages.
        this.numericInput1.ReadOnly = !GetSettings().CanEdit();
        this.button1.Visible = GetSettings().CanEdit();

        if (GetSettings().CanEdit())
            this.label3.Text = string.Format(StringTable.Get(1604441644), Environment.NewLine);
        else
            this.label3.Text = string.Format(StringTable.Get(1604438516), Environment.NewLine);

        // An empty or null stored name is shown as a fixed placeholder text. textBox1 is read-only
        // and is never written back in SaveData.
        this.textBox1.Text = string.IsNullOrEmpty(GetSettings().GetName()) ? StringTable.Get(1604438715) : GetSettings().GetName();
        this.textBox4.Text = GetSettings().GetDescription();

        // export
        this.checkBoxExport1.Checked = GetSettings().GetExportOption1();
        this.checkBoxExport2.Checked = GetSettings().GetExportOption2();
        this.checkBoxExport3.Checked = GetSettings().GetExportOption3();
        this.checkBoxExport7.Checked = GetSettings().GetExportOption7();
        this.checkBoxExport4.Checked = GetSettings().GetExportOption4();
        this.checkBoxExport5.Checked = GetSettings().GetExportOption5();
        this.checkBoxExport6.Checked = GetSettings().GetExportOption6();

        // data sets
        this.checkBoxActive1.Checked = GetSettings().GetActive1();
        this.checkBoxUse1.Checked = GetSettings().GetUse1();
        this.pathTextBox1.Path = GetSettings().GetPath1();
        this.checkBoxFlag1.Checked = GetSettings().GetFlag1();

        this.checkBoxActive2.Checked = GetSettings().GetActive2();
        this.checkBoxUse2.Checked = GetSettings().GetUse2();
        this.pathTextBox2.Path = GetSettings().GetPath2();
        this.checkBoxFlag2.Checked = GetSettings().GetFlag2();

        this.checkBoxActive3.Checked = GetSettings().GetActive3();
        this.checkBoxUse3.Checked = GetSettings().GetUse3();
        this.pathTextBox3.Path = GetSettings().GetPath3();
        this.checkBoxFlag3.Checked = GetSettings().GetFlag3();

        this.checkBoxActive4.Checked = GetSettings().GetActive4();
        this.checkBoxUse4.Checked = GetSettings().GetUse4();
        this.pathTextBox4.Path = GetSettings().GetPath4();
        this.checkBoxOption4.Checked = GetSettings().GetOption4();
        this.checkBoxFlag4.Checked = GetSettings().GetFlag4();
        // Row 4 has no browse button but its path can be typed. Rows 10 to 14 use the same setup
        // below, so their only input is typed text.
        this.pathTextBox4.Button.Visible = false;
        this.pathTextBox4.PathReadOnly = false;

        this.checkBoxActive5.Checked = GetSettings().GetActive5();
        this.checkBoxUse5.Checked = GetSettings().GetUse5();
        this.pathTextBox5.Path = GetSettings().GetPath5();
        this.checkBoxFlag5.Checked = GetSettings().GetFlag5();

        this.checkBoxActive6.Checked = GetSettings().GetActive6();
        this.checkBoxUse6.Checked = GetSettings().GetUse6();
        this.pathTextBox6.Path = GetSettings().GetPath6();
        // The row 6 templates can be typed or picked through SelectTemplate. The same holds for
        // the second template box.
        this.pathTextBox6.PathReadOnly = false;
        this.secondPathTextBox6.Path = GetSettings().GetSecondPath6();
        this.secondPathTextBox6.PathReadOnly = false;
        this.checkBoxFlag6.Checked = GetSettings().GetFlag6();

        this.checkBoxActive7.Checked = GetSettings().GetActive7();
        this.checkBoxUse7.Checked = GetSettings().GetUse7();
        // Goes through SetJob7 rather than setting Path directly. The stored id is checked against
        // existing import jobs, and pathTextBox7.Tag always ends up holding an int. OnlyChecks and
        // SaveData cast that Tag to int.
        SetJob7(GetSettings().GetJobId7(), GetSettings().GetPath7());
        this.checkBoxOption7.Checked = GetSettings().GetOption7();
        this.checkBoxFlag7.Checked = GetSettings().GetFlag7();

        this.checkBoxActive8.Checked = GetSettings().GetActive8();
        this.checkBoxUse8.Checked = GetSettings().GetUse8();
        this.pathTextBox8.Path = GetSettings().GetPath8();
        this.pathTextBox8.PathReadOnly = false;
        this.checkBoxFlag8.Checked = GetSettings().GetFlag8();

        this.checkBoxActive9.Checked = GetSettings().GetActive9();
        this.checkBoxUse9.Checked = GetSettings().GetUse9();
        this.pathTextBox9.Path = GetSettings().GetPath9();
        this.checkBoxFlag9.Checked = GetSettings().GetFlag9();

        this.checkBoxActive10.Checked = GetSettings().GetActive10();
        this.checkBoxUse10.Checked = GetSettings().GetUse10();
        this.pathTextBox10.Path = GetSettings().GetPath10();
        this.pathTextBox10.Button.Visible = false;
        this.pathTextBox10.PathReadOnly = false;
        this.checkBoxOption10.Checked = GetSettings().GetOption10();
        this.checkBoxFlag10.Checked = GetSettings().GetFlag10();

        this.checkBoxActive11.Checked = GetSettings().GetActive11();
        this.checkBoxUse11.Checked = GetSettings().GetUse11();
        this.pathTextBox11.Path = GetSettings().GetPath11();
        this.pathTextBox11.Button.Visible = false;
        this.pathTextBox11.PathReadOnly = false;
        this.checkBoxOption11.Checked = GetSettings().GetOption11();
        this.checkBoxFlag11.Checked = GetSettings().GetFlag11();

        this.checkBoxActive12.Checked = GetSettings().GetActive12();
        this.checkBoxUse12.Checked = GetSettings().GetUse12();
        this.pathTextBox12.Path = GetSettings().GetPath12();
        this.pathTextBox12.Button.Visible = false;
        this.pathTextBox12.PathReadOnly = false;
        this.checkBoxOption12.Checked = GetSettings().GetOption12();
        this.checkBoxFlag12.Checked = GetSettings().GetFlag12();

        this.checkBoxActive13.Checked = GetSettings().GetActive13();
        this.checkBoxUse13.Checked = GetSettings().GetUse13();
        this.pathTextBox13.Path = GetSettings().GetPath13();
        this.pathTextBox13.Button.Visible = false;
        this.pathTextBox13.PathReadOnly = false;
        this.checkBoxOption13.Checked = GetSettings().GetOption13();
        this.checkBoxFlag13.Checked = GetSettings().GetFlag13();

        this.checkBoxActive14.Checked = GetSettings().GetActive14();
        this.checkBoxUse14.Checked = GetSettings().GetUse14();
        this.pathTextBox14.Path = GetSettings().GetPath14();
        this.pathTextBox14.Button.Visible = false;
        this.pathTextBox14.PathReadOnly = false;
        this.checkBoxFlag14.Checked = GetSettings().GetFlag14();
        this.checkBoxOption14.Checked = GetSettings().GetOption14();

        this.checkBoxActive15.Checked = GetSettings().GetActive15();
        this.checkBoxUse15.Checked = GetSettings().GetUse15();
        this.pathTextBox15.Path = GetSettings().GetPath15();
        this.checkBoxOption15.Checked = GetSettings().GetOption15();
        this.checkBoxFlag15.Checked = GetSettings().GetFlag15();

        // filter
        FilterManager filterManager = new FilterManager(GetSettings().GetSession().Money.APIDataAgenda, GetSettings().GetSession().Money.VersionAsDecimal, GetSettings().GetSession().Money.APIYear.Year, AppResources.Zasoby, GetSettings().GetFilterFile16());
        filterManager.LoadEntries();
        this.checkBoxActive16.Checked = GetSettings().GetActive16();
        this.checkBoxUse16.Checked = GetSettings().GetUse16();
        this.pathTextBox16.Tag = GetSettings().GetFilterFile16();
        this.pathTextBox16.Path = filterManager.BuildDescription();

        this.checkBoxActive17.Checked = GetSettings().GetActive17();
        this.checkBoxUse17.Checked = GetSettings().GetUse17();
        // Must run before OnlyChecks, which casts pathTextBox17.Tag to int.
        SetJob17(GetSettings().GetJobId17());

        // Applies the enable rules once, now that every row is filled.
        OnlyChecks();

        GetSettings().GetSession().Money.DisconnectData();

        loading = false;
    }
    #endregion Load data

    #region Save data
    /// <summary>
    /// Validates and then writes every control back into the settings object. It returns true only
    /// when the settings' own Save succeeds. Both checks come before any setter, so a rejected
    /// entry leaves the settings object unchanged. A failed Save does not restore it, because by
    /// then all setters have run.
    /// </summary>
    private bool SaveData()
    {
        bool result = false;

        // Zero is the control's minimum and also its initial value, so a number of zero means none
        // was entered and the save is refused.
        if (this.numericInput1.Value == 0)
        {
            GetSettings().GetSession().ShowInfoMessage(StringTable.Get(1604439000));
            return result;
        }

        // Row 17 is only required when it is both active and used. An unlinked job, meaning a Tag
        // of 0, then blocks the save. The message names the row by its check box text.
        if (this.checkBoxActive17.Checked && this.checkBoxUse17.Checked && (int)pathTextBox17.Tag == 0)
        {
            GetSettings().GetSession().ShowInfoMessage(string.Format(StringTable.Get(1604417139), this.checkBoxUse17.Text));
            return result;
        }

        GetSettings().SetNumber((int)this.numericInput1.Value);
        GetSettings().SetDescription(this.textBox4.Text);

        // export
        GetSettings().SetExportOption1(this.checkBoxExport1.Checked);
        GetSettings().SetExportOption2(this.checkBoxExport2.Checked);
        GetSettings().SetExportOption3(this.checkBoxExport3.Checked);
        GetSettings().SetExportOption7(this.checkBoxExport7.Checked);
        GetSettings().SetExportOption4(this.checkBoxExport4.Checked);
        GetSettings().SetExportOption5(this.checkBoxExport5.Checked);
        GetSettings().SetExportOption6(this.checkBoxExport6.Checked);

        // data sets
        GetSettings().SetActive1(this.checkBoxActive1.Checked);
        GetSettings().SetUse1(this.checkBoxUse1.Checked);
        GetSettings().SetPath1(this.pathTextBox1.Path);
        GetSettings().SetFlag1(this.checkBoxFlag1.Checked);

        GetSettings().SetActive2(this.checkBoxActive2.Checked);
        GetSettings().SetUse2(this.checkBoxUse2.Checked);
        GetSettings().SetPath2(this.pathTextBox2.Path);
        GetSettings().SetFlag2(this.checkBoxFlag2.Checked);

        GetSettings().SetActive3(this.checkBoxActive3.Checked);
        GetSettings().SetUse3(this.checkBoxUse3.Checked);
        GetSettings().SetPath3(this.pathTextBox3.Path);
        GetSettings().SetFlag3(this.checkBoxFlag3.Checked);

        GetSettings().SetActive4(this.checkBoxActive4.Checked);
        GetSettings().SetUse4(this.checkBoxUse4.Checked);
        GetSettings().SetPath4(this.pathTextBox4.Path);
        GetSettings().SetOption4(this.checkBoxOption4.Checked);
        GetSettings().SetFlag4(this.checkBoxFlag4.Checked);

        GetSettings().SetActive5(this.checkBoxActive5.Checked);
        GetSettings().SetUse5(this.checkBoxUse5.Checked);
        GetSettings().SetPath5(this.pathTextBox5.Path);
        GetSettings().SetFlag5(this.checkBoxFlag5.Checked);

        GetSettings().SetActive6(this.checkBoxActive6.Checked);
        GetSettings().SetUse6(this.checkBoxUse6.Checked);
        GetSettings().SetPath6(this.pathTextBox6.Path);
        GetSettings().SetSecondPath6(this.secondPathTextBox6.Path);
        GetSettings().SetFlag6(this.checkBoxFlag6.Checked);

        GetSettings().SetActive7(this.checkBoxActive7.Checked);
        GetSettings().SetUse7(this.checkBoxUse7.Checked);
        // Row 7 stores both the shown text and the job id. With id 0 the text is free text;
        // otherwise it is the job's name as set by SetJob7.
        GetSettings().SetPath7(this.pathTextBox7.Path);
        GetSettings().SetJobId7((int)this.pathTextBox7.Tag);
        GetSettings().SetOption7(this.checkBoxOption7.Checked);
        GetSettings().SetFlag7(this.checkBoxFlag7.Checked);

        GetSettings().SetActive8(this.checkBoxActive8.Checked);
        GetSettings().SetUse8(this.checkBoxUse8.Checked);
        GetSettings().SetPath8(this.pathTextBox8.Path);
        GetSettings().SetFlag8(this.checkBoxFlag8.Checked);

        GetSettings().SetActive9(this.checkBoxActive9.Checked);
        GetSettings().SetUse9(this.checkBoxUse9.Checked);
        GetSettings().SetPath9(this.pathTextBox9.Path);
        GetSettings().SetFlag9(this.checkBoxFlag9.Checked);

        GetSettings().SetActive10(this.checkBoxActive10.Checked);
        GetSettings().SetUse10(this.checkBoxUse10.Checked);
        GetSettings().SetPath10(this.pathTextBox10.Path);
        GetSettings().SetOption10(this.checkBoxOption10.Checked);
        GetSettings().SetFlag10(this.checkBoxFlag10.Checked);

        GetSettings().SetActive11(this.checkBoxActive11.Checked);
        GetSettings().SetUse11(this.checkBoxUse11.Checked);
        GetSettings().SetPath11(this.pathTextBox11.Path);
        GetSettings().SetOption11(this.checkBoxOption11.Checked);
        GetSettings().SetFlag11(this.checkBoxFlag11.Checked);

        GetSettings().SetActive12(this.checkBoxActive12.Checked);
        GetSettings().SetUse12(this.checkBoxUse12.Checked);
        GetSettings().SetPath12(this.pathTextBox12.Path);
        GetSettings().SetOption12(this.checkBoxOption12.Checked);
        GetSettings().SetFlag12(this.checkBoxFlag12.Checked);

        GetSettings().SetActive13(this.checkBoxActive13.Checked);
        GetSettings().SetUse13(this.checkBoxUse13.Checked);
        GetSettings().SetPath13(this.pathTextBox13.Path);
        GetSettings().SetOption13(this.checkBoxOption13.Checked);
        GetSettings().SetFlag13(this.checkBoxFlag13.Checked);

        GetSettings().SetActive14(this.checkBoxActive14.Checked);
        GetSettings().SetUse14(this.checkBoxUse14.Checked);
        GetSettings().SetPath14(this.pathTextBox14.Path);
        GetSettings().SetFlag14(this.checkBoxFlag14.Checked);
        GetSettings().SetOption14(this.checkBoxOption14.Checked);

        GetSettings().SetActive15(this.checkBoxActive15.Checked);
        GetSettings().SetUse15(this.checkBoxUse15.Checked);
        GetSettings().SetPath15(this.pathTextBox15.Path);
        GetSettings().SetOption15(this.checkBoxOption15.Checked);
        GetSettings().SetFlag15(this.checkBoxFlag15.Checked);

        GetSettings().SetActive16(this.checkBoxActive16.Checked);
        GetSettings().SetUse16(this.checkBoxUse16.Checked);
        // Saves the filter file path held in Tag, not the description that is shown in the box.
        GetSettings().SetFilterFile16(this.pathTextBox16.Tag.ToString());

        GetSettings().SetActive17(this.checkBoxActive17.Checked);
        GetSettings().SetUse17(this.checkBoxUse17.Checked);
        GetSettings().SetJobId17((int)this.pathTextBox17.Tag);

        if (!GetSettings().Save())
        {
            GetSettings().GetSession().ShowErrorMessage(GetSettings().GetLastError());
            return result;
        }

        result = true;
        return result;
    }
    #endregion Save data

    #region official
    private void ToolStripButtonCancel_Click(object sender, EventArgs e)
    {
        Cancel();
    }

    private void Cancel()
    {
        this.DialogResult = DialogResult.Cancel;
    }

    private void ToolStripButtonOk_Click(object sender, EventArgs e)
    {
        Ok();
    }

    /// <summary>
    /// The dialog closes with OK only after a successful save. On any failure it stays open and the
    /// message already shown tells the user why.
    /// </summary>
    private void Ok()
    {
        // Moves focus off the edit controls before anything is read. The control being edited
        // loses focus first, so its typed value is committed before SaveData reads it.
        toolStrip1.Select();

        if (SaveData())
        {
            this.DialogResult = DialogResult.OK;
        }
    }
    #endregion official

    #region helpers
    /// <summary>
    /// Recomputes which controls can be used. In every row the Use box is enabled only when Active
    /// is checked, and the row's remaining controls only when both Active and Use are checked. It
    /// only changes Enabled, never the stored values.
    /// </summary>
    private void OnlyChecks()
    {
        checkBoxUse1.Enabled = checkBoxActive1.Checked;
        pathTextBox1.Enabled = checkBoxActive1.Checked && checkBoxUse1.Checked;
        checkBoxFlag1.Enabled = checkBoxActive1.Checked && checkBoxUse1.Checked;

        checkBoxUse2.Enabled = checkBoxActive2.Checked;
        pathTextBox2.Enabled = checkBoxActive2.Checked && checkBoxUse2.Checked;
        checkBoxFlag2.Enabled = checkBoxActive2.Checked && checkBoxUse2.Checked;

        checkBoxUse3.Enabled = checkBoxActive3.Checked;
        pathTextBox3.Enabled = checkBoxActive3.Checked && checkBoxUse3.Checked;
        checkBoxFlag3.Enabled = checkBoxActive3.Checked && checkBoxUse3.Checked;

        checkBoxUse4.Enabled = checkBoxActive4.Checked;
        pathTextBox4.Enabled = checkBoxActive4.Checked && checkBoxUse4.Checked;
        checkBoxOption4.Enabled = checkBoxActive4.Checked && checkBoxUse4.Checked;
        checkBoxFlag4.Enabled = checkBoxActive4.Checked && checkBoxUse4.Checked;

        checkBoxUse5.Enabled = checkBoxActive5.Checked;
        pathTextBox5.Enabled = checkBoxActive5.Checked && checkBoxUse5.Checked;
        checkBoxFlag5.Enabled = checkBoxActive5.Checked && checkBoxUse5.Checked;

        checkBoxUse6.Enabled = checkBoxActive6.Checked;
        pathTextBox6.Enabled = checkBoxActive6.Checked && checkBoxUse6.Checked;
        secondPathTextBox6.Enabled = checkBoxActive6.Checked && checkBoxUse6.Checked;
        labelRow6.Enabled = checkBoxActive6.Checked && checkBoxUse6.Checked;
        checkBoxFlag6.Enabled = checkBoxActive6.Checked && checkBoxUse6.Checked;

        checkBoxUse7.Enabled = checkBoxActive7.Checked;
        // Row 7 with no linked job (Tag 0) is marked empty and its option box follows the usual
        // rule. Once a job is linked, the option box is always disabled.
        if ((int)pathTextBox7.Tag == 0)
        {
            UiHelpers.ControlHelper.MarkEmpty(pathTextBox7, true);
            pathTextBox7.Enabled = checkBoxActive7.Checked && checkBoxUse7.Checked;
            checkBoxOption7.Enabled = checkBoxActive7.Checked && checkBoxUse7.Checked;
            checkBoxFlag7.Enabled = checkBoxActive7.Checked && checkBoxUse7.Checked;
        }
        else
        {
            UiHelpers.ControlHelper.MarkEmpty(pathTextBox7, false);
            pathTextBox7.Enabled = checkBoxActive7.Checked && checkBoxUse7.Checked;
            checkBoxOption7.Enabled = false;
            checkBoxFlag7.Enabled = checkBoxActive7.Checked && checkBoxUse7.Checked;
        }

        checkBoxUse8.Enabled = checkBoxActive8.Checked;
        pathTextBox8.Enabled = checkBoxActive8.Checked && checkBoxUse8.Checked;
        checkBoxFlag8.Enabled = checkBoxActive8.Checked && checkBoxUse8.Checked;

        checkBoxUse9.Enabled = checkBoxActive9.Checked;
        pathTextBox9.Enabled = checkBoxActive9.Checked && checkBoxUse9.Checked;
        checkBoxFlag9.Enabled = checkBoxActive9.Checked && checkBoxUse9.Checked;

        checkBoxUse10.Enabled = checkBoxActive10.Checked;
        pathTextBox10.Enabled = checkBoxActive10.Checked && checkBoxUse10.Checked;
        checkBoxOption10.Enabled = checkBoxActive10.Checked && checkBoxUse10.Checked;
        checkBoxFlag10.Enabled = checkBoxActive10.Checked && checkBoxUse10.Checked;

        checkBoxUse11.Enabled = checkBoxActive11.Checked;
        pathTextBox11.Enabled = checkBoxActive11.Checked && checkBoxUse11.Checked;
        checkBoxOption11.Enabled = checkBoxActive11.Checked && checkBoxUse11.Checked;
        checkBoxFlag11.Enabled = checkBoxActive11.Checked && checkBoxUse11.Checked;

        checkBoxUse12.Enabled = checkBoxActive12.Checked;
        pathTextBox12.Enabled = checkBoxActive12.Checked && checkBoxUse12.Checked;
        checkBoxOption12.Enabled = checkBoxActive12.Checked && checkBoxUse12.Checked;
        checkBoxFlag12.Enabled = checkBoxActive12.Checked && checkBoxUse12.Checked;

        checkBoxUse13.Enabled = checkBoxActive13.Checked;
        pathTextBox13.Enabled = checkBoxActive13.Checked && checkBoxUse13.Checked;
        checkBoxOption13.Enabled = checkBoxActive13.Checked && checkBoxUse13.Checked;
        checkBoxFlag13.Enabled = checkBoxActive13.Checked && checkBoxUse13.Checked;

        checkBoxUse14.Enabled = checkBoxActive14.Checked;
        pathTextBox14.Enabled = checkBoxActive14.Checked && checkBoxUse14.Checked;
        checkBoxFlag14.Enabled = checkBoxActive14.Checked && checkBoxUse14.Checked;
        checkBoxOption14.Enabled = checkBoxActive14.Checked && checkBoxUse14.Checked;

        checkBoxUse15.Enabled = checkBoxActive15.Checked;
        pathTextBox15.Enabled = checkBoxActive15.Checked && checkBoxUse15.Checked;
        checkBoxOption15.Enabled = checkBoxActive15.Checked && checkBoxUse15.Checked;
        checkBoxFlag15.Enabled = checkBoxActive15.Checked && checkBoxUse15.Checked;

        checkBoxUse16.Enabled = checkBoxActive16.Checked;
        pathTextBox16.Enabled = checkBoxActive16.Checked && checkBoxUse16.Checked;

        checkBoxUse17.Enabled = checkBoxActive17.Checked;
        // Row 17 is marked empty while no job is linked. Its text is always read-only because the
        // value can only come from the job picker.
        if ((int)pathTextBox17.Tag == 0)
        {
            UiHelpers.ControlHelper.MarkEmpty(pathTextBox17, true);
            pathTextBox17.Enabled = checkBoxActive17.Checked && checkBoxUse17.Checked;
        }
        else
        {
            UiHelpers.ControlHelper.MarkEmpty(pathTextBox17, false);
            pathTextBox17.Enabled = checkBoxActive17.Checked && checkBoxUse17.Checked;
        }
        pathTextBox17.PathReadOnly = true;
    }

    private void checkBoxActive1_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse1_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxActive2_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse2_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxActive3_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse3_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    /// <summary>
    /// The browse buttons for rows 1, 2, 3, 5, 9 and 15 each pass their own browse target. The
    /// current path is passed in as the start value, and the box is left unchanged when the user
    /// cancels.
    /// </summary>
    private void pathTextBox1_ButtonClick(object sender, EventArgs e)
    {
        BrowsePath1();
    }

    private void BrowsePath1()
    {
        string path = pathTextBox1.Path;
        if (BrowseFor(BrowseTarget.ExportFolder, ref path))
        {
            pathTextBox1.Path = path;
        }
    }

    /// <summary>
    /// Shows the file browser with a wait cursor. path is changed only when the browser reports a
    /// selection; otherwise the caller's value is kept and false is returned.
    /// </summary>
    private bool BrowseFor(BrowseTarget target, ref string path)
    {
        bool result = false;
        this.Cursor = Cursors.WaitCursor;
        FileBrowser browser = new FileBrowser(GetSettings().GetSession(), target, path);
        if (browser.Browse())
        {
            path = browser.GetSelectedPath();
            result = true;
        }
        this.Cursor = Cursors.Default;
        return result;
    }

    private void pathTextBox2_ButtonClick(object sender, EventArgs e)
    {
        BrowsePath2();
    }

    private void BrowsePath2()
    {
        string path = pathTextBox2.Path;
        if (BrowseFor(BrowseTarget.ImportFolder, ref path))
        {
            pathTextBox2.Path = path;
        }
    }

    private void pathTextBox3_ButtonClick(object sender, EventArgs e)
    {
        BrowsePath3();
    }

    private void BrowsePath3()
    {
        string path = pathTextBox3.Path;
        if (BrowseFor(BrowseTarget.ArchiveFolder, ref path))
        {
            pathTextBox3.Path = path;
        }
    }

    private void checkBoxActive4_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse4_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxActive5_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse5_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void pathTextBox5_ButtonClick(object sender, EventArgs e)
    {
        BrowsePath5();
    }

    private void BrowsePath5()
    {
        string path = pathTextBox5.Path;
        if (BrowseFor(BrowseTarget.ErrorFolder, ref path))
        {
            pathTextBox5.Path = path;
        }
    }

    private void checkBoxActive6_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse6_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void pathTextBox6_ButtonClick(object sender, EventArgs e)
    {
        SelectTemplate6();
    }

    /// <summary>
    /// An empty result means the picker was cancelled, so the existing template is kept.
    /// </summary>
    private void SelectTemplate6()
    {
        string template = SelectTemplate(false);
        if (!string.IsNullOrEmpty(template))
        {
            pathTextBox6.Path = template;
        }
    }

    private void secondPathTextBox6_ButtonClick(object sender, EventArgs e)
    {
        SelectSecondTemplate6();
    }

    private void SelectSecondTemplate6()
    {
        string template = SelectTemplate(true);
        if (!string.IsNullOrEmpty(template))
        {
            secondPathTextBox6.Path = template;
        }
    }

    /// <summary>
    /// Opens the file name template picker and builds the template text from the first selected
    /// row. The second argument tells the expansion which of the two template boxes it is for. It
    /// returns string.Empty when the picker is cancelled. The data connection is opened only for
    /// the length of the picker.
    /// </summary>
    private string SelectTemplate(bool second)
    {
        string result = string.Empty;
        this.Cursor = Cursors.WaitCursor;
        GetSettings().GetSession().Money.ConnectData();
        ImportJob job = new ImportJob(GetSettings().GetSession(), BrowseTarget.FileNameTemplate, false);
        if (job.RunEditDialog())
        {
            result = job.ExpandTemplate(job.GetSelectedRows()[0][StringTable.Get(1604414832)].ToString(), (bool)job.GetSelectedRows()[0][StringTable.Get(1604414829)], (int)job.GetSelectedRows()[0][StringTable.Get(1604414822)], second);
        }
        GetSettings().GetSession().Money.DisconnectData();
        this.Cursor = Cursors.Default;
        return result;
    }

    private void checkBoxActive7_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse7_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void pathTextBox7_ButtonClick(object sender, EventArgs e)
    {
        ToggleJob7();
    }

    /// <summary>
    /// The row 7 button works as a toggle. With no job linked it opens the picker. With a job
    /// linked it unlinks the job but keeps the job's name as free text, because SetJob7 is called
    /// with id 0 and the current text. OnlyChecks then runs again, since linking changes which
    /// controls are enabled.
    /// </summary>
    private void ToggleJob7()
    {
        GetSettings().GetSession().Money.ConnectData();
        if ((int)pathTextBox7.Tag == 0)
        {
            string name = string.Empty;
            int id = 0;
            if (SelectJob(out name, out id))
            {
                SetJob7(id, string.Empty);
            }
        }
        else
        {
            SetJob7(0, pathTextBox7.Path);
        }
        OnlyChecks();
        GetSettings().GetSession().Money.DisconnectData();
    }

    /// <summary>
    /// An id that no longer matches an import job is reset to 0 and its text is cleared, so a
    /// deleted job shows as unlinked instead of keeping a stale id. With id 0 the given text is
    /// kept as it is. Tag always ends up holding an int.
    /// </summary>
    private void SetJob7(int id, string text)
    {
        if (id != 0)
        {
            string name;
            if (ImportJob.TryFindValue(GetSettings().GetSession(), id, out name))
            {
                text = name;
            }
            else
            {
                id = 0;
                text = string.Empty;
            }
        }
        pathTextBox7.Path = text;
        pathTextBox7.Tag = id;
    }

    /// <summary>
    /// Same lookup as SetJob7, except that row 17 has no free text. An id of 0 or an id that cannot
    /// be found always leaves the box empty.
    /// </summary>
    private void SetJob17(int id)
    {
        string text = string.Empty;
        if (id != 0)
        {
            string name;
            if (ImportJob.TryFindValue(GetSettings().GetSession(), id, out name))
            {
                text = name;
            }
            else
            {
                id = 0;
                text = string.Empty;
            }
        }
        pathTextBox17.Path = text;
        pathTextBox17.Tag = id;
    }

    private void checkBoxActive8_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse8_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void pathTextBox8_ButtonClick(object sender, EventArgs e)
    {
        SelectJobName8();
    }

    /// <summary>
    /// Row 8 stores only the job's name, not its id, so any later rename of the job is not followed
    /// here.
    /// </summary>
    private void SelectJobName8()
    {
        GetSettings().GetSession().Money.ConnectData();
        string name = string.Empty;
        int id = 0;
        if (SelectJob(out name, out id))
        {
            pathTextBox8.Path = name;
        }
        GetSettings().GetSession().Money.DisconnectData();
    }

    /// <summary>
    /// Only the first selected row is used. The id is read as text and converted with
    /// Convert.ToInt32, so a non-numeric value throws here. Both out values are set to empty or 0
    /// before the picker opens, so callers see defaults when it is cancelled.
    /// </summary>
    private bool SelectJob(out string name, out int id)
    {
        bool result = false;
        name = string.Empty;
        id = 0;
        this.Cursor = Cursors.WaitCursor;
        ImportJob job = new ImportJob(GetSettings().GetSession(), BrowseTarget.ImportDefinition, false);
        if (job.RunEditDialog())
        {
            name = job.GetSelectedRows()[0][StringTable.Get(1604396187)].ToString();
            id = Convert.ToInt32(job.GetSelectedRows()[0][StringTable.Get(1604388829)].ToString());
            result = true;
        }
        this.Cursor = Cursors.Default;
        return result;
    }

    private void checkBoxActive9_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse9_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void pathTextBox9_ButtonClick(object sender, EventArgs e)
    {
        BrowsePath9();
    }

    private void BrowsePath9()
    {
        string path = pathTextBox9.Path;
        if (BrowseFor(BrowseTarget.BackupFolder, ref path))
        {
            pathTextBox9.Path = path;
        }
    }

    private void checkBoxActive10_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse10_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxActive11_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse11_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxActive12_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse12_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxActive13_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse13_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxActive14_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse14_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxActive15_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse15_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void pathTextBox15_ButtonClick(object sender, EventArgs e)
    {
        BrowsePath15();
    }

    private void BrowsePath15()
    {
        string path = pathTextBox15.Path;
        if (BrowseFor(BrowseTarget.ReportFolder, ref path))
        {
            pathTextBox15.Path = path;
        }
    }

    private void checkBoxActive16_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse16_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void pathTextBox16_ButtonClick(object sender, EventArgs e)
    {
        SelectFilter16();
    }

    /// <summary>
    /// Opens the filter dialog on the current filter file taken from Tag. Only when the dialog is
    /// confirmed are the new file path (Tag) and its description (Path) both replaced. On cancel
    /// both stay as they were.
    /// </summary>
    private void SelectFilter16()
    {
        this.Cursor = Cursors.WaitCursor;
        GetSettings().GetSession().Money.ConnectData();
        FilterManager filterManager = new FilterManager(GetSettings().GetSession().Money.APIDataAgenda, GetSettings().GetSession().Money.VersionAsDecimal, GetSettings().GetSession().Money.APIYear.Year, AppResources.Zasoby, pathTextBox16.Tag.ToString());
        if (filterManager.ShowFilterDialog())
        {
            pathTextBox16.Tag = filterManager.GetSettingsText();
            pathTextBox16.Path = filterManager.BuildDescription();
        }
        GetSettings().GetSession().Money.DisconnectData();
        this.Cursor = Cursors.Default;
    }

    private void checkBoxActive17_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void checkBoxUse17_CheckedChanged(object sender, EventArgs e)
    {
        if (!loading)
            OnlyChecks();
    }

    private void pathTextBox17_ButtonClick(object sender, EventArgs e)
    {
        ToggleJob17();
    }

    /// <summary>
    /// Toggles the row 17 link. Unlinking clears the name, unlike row 7.
    /// </summary>
    private void ToggleJob17()
    {
        GetSettings().GetSession().Money.ConnectData();
        if ((int)pathTextBox17.Tag == 0)
        {
            string name = string.Empty;
            int id = 0;
            if (SelectJob(out name, out id))
            {
                SetJob17(id);
            }
        }
        else
        {
            SetJob17(0);
        }
        OnlyChecks();
        GetSettings().GetSession().Money.DisconnectData();
    }

    private void button1_Click(object sender, EventArgs e)
    {
        ShowLoginInfo();
    }

    /// <summary>
    /// Shows the licence details in one message: the user name and the serial number, joined by a
    /// line break. The button that calls this is hidden when the configuration cannot be edited.
    /// </summary>
    private void ShowLoginInfo()
    {
        AgendaSession session = GetSettings().GetSession();
        string format = StringTable.Get(1604439015);
        string userName = GetSettings().GetSession().LoginChecker.GetUserName();
        session.ShowInfoMessage(string.Format(format, userName, GetSettings().GetSession().LoginChecker.GetSerialNumber(), Environment.NewLine));
    }
    #endregion helpers

    #region component and position determination
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsDialog2));
        this.toolStrip1 = new ToolStrip();
        this.toolStripButtonOk = new ToolStripButton();
        this.toolStripButtonCancel = new ToolStripButton();
        this.textBox1 = new TextBox();
        this.numericInput1 = new NumericInput();
        this.label1 = new Label();
        this.groupBox1 = new GroupBox();
        this.button1 = new Button();
        this.label3 = new Label();
        this.label2 = new Label();
        this.groupBox2 = new GroupBox();
        this.panel1 = new Panel();
        this.checkBoxActive17 = new CheckBox();
        this.pathTextBox17 = new PathTextBox();
        this.checkBoxUse17 = new CheckBox();
        this.checkBoxActive16 = new CheckBox();
        this.pathTextBox16 = new PathTextBox();
        this.checkBoxUse16 = new CheckBox();
        this.checkBoxFlag15 = new CheckBox();
        this.checkBoxActive15 = new CheckBox();
        this.checkBoxOption15 = new CheckBox();
        this.pathTextBox15 = new PathTextBox();
        this.checkBoxUse15 = new CheckBox();
        this.checkBoxFlag14 = new CheckBox();
        this.checkBoxActive14 = new CheckBox();
        this.checkBoxOption14 = new CheckBox();
        this.pathTextBox14 = new PathTextBox();
        this.checkBoxUse14 = new CheckBox();
        this.checkBoxFlag13 = new CheckBox();
        this.checkBoxActive13 = new CheckBox();
        this.checkBoxOption13 = new CheckBox();
        this.pathTextBox13 = new PathTextBox();
        this.checkBoxUse13 = new CheckBox();
        this.checkBoxFlag12 = new CheckBox();
        this.checkBoxActive12 = new CheckBox();
        this.checkBoxOption12 = new CheckBox();
        this.pathTextBox12 = new PathTextBox();
        this.checkBoxUse12 = new CheckBox();
        this.checkBoxFlag11 = new CheckBox();
        this.checkBoxActive11 = new CheckBox();
        this.checkBoxOption11 = new CheckBox();
        this.pathTextBox11 = new PathTextBox();
        this.checkBoxUse11 = new CheckBox();
        this.checkBoxFlag10 = new CheckBox();
        this.checkBoxActive10 = new CheckBox();
        this.checkBoxOption10 = new CheckBox();
        this.pathTextBox10 = new PathTextBox();
        this.checkBoxUse10 = new CheckBox();
        this.checkBoxActive9 = new CheckBox();
        this.checkBoxFlag9 = new CheckBox();
        this.pathTextBox9 = new PathTextBox();
        this.checkBoxUse9 = new CheckBox();
        this.checkBoxFlag8 = new CheckBox();
        this.checkBoxActive8 = new CheckBox();
        this.pathTextBox8 = new PathTextBox();
        this.checkBoxUse8 = new CheckBox();
        this.checkBoxFlag7 = new CheckBox();
        this.checkBoxActive7 = new CheckBox();
        this.checkBoxOption7 = new CheckBox();
        this.pathTextBox7 = new PathTextBox();
        this.checkBoxUse7 = new CheckBox();
        this.secondPathTextBox6 = new PathTextBox();
        this.labelRow6 = new Label();
        this.checkBoxActive6 = new CheckBox();
        this.checkBoxFlag6 = new CheckBox();
        this.pathTextBox6 = new PathTextBox();
        this.checkBoxUse6 = new CheckBox();
        this.checkBoxActive5 = new CheckBox();
        this.checkBoxFlag5 = new CheckBox();
        this.pathTextBox5 = new PathTextBox();
        this.checkBoxUse5 = new CheckBox();
        this.checkBoxFlag4 = new CheckBox();
        this.checkBoxActive4 = new CheckBox();
        this.checkBoxOption4 = new CheckBox();
        this.pathTextBox4 = new PathTextBox();
        this.checkBoxUse4 = new CheckBox();
        this.label8 = new Label();
        this.checkBoxActive1 = new CheckBox();
        this.checkBoxActive3 = new CheckBox();
        this.checkBoxUse1 = new CheckBox();
        this.checkBoxActive2 = new CheckBox();
        this.pathTextBox1 = new PathTextBox();
        this.checkBoxFlag1 = new CheckBox();
        this.checkBoxFlag3 = new CheckBox();
        this.checkBoxUse2 = new CheckBox();
        this.pathTextBox3 = new PathTextBox();
        this.pathTextBox2 = new PathTextBox();
        this.checkBoxUse3 = new CheckBox();
        this.checkBoxFlag2 = new CheckBox();
        this.label6 = new Label();
        this.groupBox3 = new GroupBox();
        this.textBox4 = new TextBox();
        this.groupBox4 = new GroupBox();
        this.label5 = new Label();
        this.checkBoxExport7 = new CheckBox();
        this.checkBoxExport6 = new CheckBox();
        this.checkBoxExport5 = new CheckBox();
        this.checkBoxExport4 = new CheckBox();
        this.checkBoxExport3 = new CheckBox();
        this.checkBoxExport2 = new CheckBox();
        this.checkBoxExport1 = new CheckBox();
        this.toolStrip1.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.panel1.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.groupBox4.SuspendLayout();
        this.SuspendLayout();
        // 
        // toolStrip1
        // 
        this.toolStrip1.Items.AddRange(new ToolStripItem[] {
        this.toolStripButtonOk,
        this.toolStripButtonCancel});
        this.toolStrip1.Location = new Point(0, 0);
        this.toolStrip1.Name = StringTable.Get(1604392499);
        this.toolStrip1.ShowItemToolTips = false;
        this.toolStrip1.Size = new Size(622, 25);
        this.toolStrip1.TabIndex = 1;
        // 
        // toolStripButtonOk
        // 
        this.toolStripButtonOk.AutoToolTip = false;
        this.toolStripButtonOk.Image = (Image)resources.GetObject(StringTable.Get(1604402954));
        this.toolStripButtonOk.ImageTransparentColor = Color.Magenta;
        this.toolStripButtonOk.Name = StringTable.Get(1604403004);
        this.toolStripButtonOk.Size = new Size(43, 22);
        this.toolStripButtonOk.Text = StringTable.Get(1604402984);
        this.toolStripButtonOk.Click += new EventHandler(this.ToolStripButtonOk_Click);
        // 
        // toolStripButtonCancel
        // 
        this.toolStripButtonCancel.AutoToolTip = false;
        this.toolStripButtonCancel.Image = (Image)resources.GetObject(StringTable.Get(1604392744));
        this.toolStripButtonCancel.ImageTransparentColor = Color.Magenta;
        this.toolStripButtonCancel.Name = StringTable.Get(1604389086);
        this.toolStripButtonCancel.Size = new Size(62, 22);
        this.toolStripButtonCancel.Text = StringTable.Get(1604399303);
        this.toolStripButtonCancel.Click += new EventHandler(this.ToolStripButtonCancel_Click);
        // 
        // textBox1
        // 
        this.textBox1.Font = new Font(StringTable.Get(1604393181), 9F);
        this.textBox1.Location = new Point(122, 48);
        this.textBox1.Name = StringTable.Get(1604439185);
        this.textBox1.ReadOnly = true;
        this.textBox1.Size = new Size(464, 23);
        this.textBox1.TabIndex = 1;
        // 
        // numericInput1
        // 
        this.numericInput1.IntegerOnly = true;
        this.numericInput1.DecimalPlaces = 0;
        this.numericInput1.FormatString = StringTable.Get(1604393148);
        this.numericInput1.NullText = StringTable.Get(1604393140);
        this.numericInput1.Value = new decimal(new int[] { 0, 0, 0, 0 });
        this.numericInput1.Font = new Font(StringTable.Get(1604393181), 9F);
        this.numericInput1.Location = new Point(122, 24);
        this.numericInput1.Prefix = StringTable.Get(1604439168);
        this.numericInput1.DefaultText = StringTable.Get(1604393124);
        this.numericInput1.Name = StringTable.Get(1604439229);
        this.numericInput1.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        this.numericInput1.Size = new Size(50, 23);
        this.numericInput1.TabIndex = 0;
        this.numericInput1.Text = StringTable.Get(1604393124);
        this.numericInput1.TextAlign = HorizontalAlignment.Right;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new Font(StringTable.Get(1604393181), 9F);
        this.label1.Location = new Point(12, 28);
        this.label1.Name = StringTable.Get(1604388999);
        this.label1.Size = new Size(107, 15);
        this.label1.TabIndex = 8;
        this.label1.Text = StringTable.Get(1604439210);
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.button1);
        this.groupBox1.Controls.Add(this.label3);
        this.groupBox1.Controls.Add(this.label2);
        this.groupBox1.Controls.Add(this.numericInput1);
        this.groupBox1.Controls.Add(this.label1);
        this.groupBox1.Controls.Add(this.textBox1);
        this.groupBox1.Font = new Font(StringTable.Get(1604393181), 9F, FontStyle.Bold);
        this.groupBox1.Location = new Point(12, 32);
        this.groupBox1.Name = StringTable.Get(1604439111);
        this.groupBox1.Size = new Size(597, 181);
        this.groupBox1.TabIndex = 9;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = StringTable.Get(1604439157);
        // 
        // button1
        // 
        this.button1.Font = new Font(StringTable.Get(1604393181), 9F);
        this.button1.Location = new Point(172, 24);
        this.button1.Name = StringTable.Get(1604439046);
        this.button1.Size = new Size(167, 23);
        this.button1.TabIndex = 11;
        this.button1.Text = StringTable.Get(1604439075);
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new EventHandler(this.button1_Click);
        // 
        // label3
        // 
        this.label3.Font = new Font(StringTable.Get(1604393181), 9F);
        this.label3.Location = new Point(12, 81);
        this.label3.Name = StringTable.Get(1604439526);
        this.label3.Size = new Size(574, 94);
        this.label3.TabIndex = 10;
        this.label3.Text = StringTable.Get(1604393004);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Font = new Font(StringTable.Get(1604393181), 9F);
        this.label2.Location = new Point(28, 52);
        this.label2.Name = StringTable.Get(1604404976);
        this.label2.Size = new Size(91, 15);
        this.label2.TabIndex = 9;
        this.label2.Text = StringTable.Get(1604430775);
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.panel1);
        this.groupBox2.Controls.Add(this.label6);
        this.groupBox2.Font = new Font(StringTable.Get(1604393181), 9F, FontStyle.Bold);
        this.groupBox2.Location = new Point(12, 360);
        this.groupBox2.Name = StringTable.Get(1604439432);
        this.groupBox2.Size = new Size(597, 231);
        this.groupBox2.TabIndex = 10;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = StringTable.Get(1604439480);
        // 
        // panel1
        // 
        this.panel1.AutoScroll = true;
        this.panel1.Controls.Add(this.checkBoxActive17);
        this.panel1.Controls.Add(this.pathTextBox17);
        this.panel1.Controls.Add(this.checkBoxUse17);
        this.panel1.Controls.Add(this.checkBoxActive16);
        this.panel1.Controls.Add(this.pathTextBox16);
        this.panel1.Controls.Add(this.checkBoxUse16);
        this.panel1.Controls.Add(this.checkBoxFlag15);
        this.panel1.Controls.Add(this.checkBoxActive15);
        this.panel1.Controls.Add(this.checkBoxOption15);
        this.panel1.Controls.Add(this.pathTextBox15);
        this.panel1.Controls.Add(this.checkBoxUse15);
        this.panel1.Controls.Add(this.checkBoxFlag14);
        this.panel1.Controls.Add(this.checkBoxActive14);
        this.panel1.Controls.Add(this.checkBoxOption14);
        this.panel1.Controls.Add(this.pathTextBox14);
        this.panel1.Controls.Add(this.checkBoxUse14);
        this.panel1.Controls.Add(this.checkBoxFlag13);
        this.panel1.Controls.Add(this.checkBoxActive13);
        this.panel1.Controls.Add(this.checkBoxOption13);
        this.panel1.Controls.Add(this.pathTextBox13);
        this.panel1.Controls.Add(this.checkBoxUse13);
        this.panel1.Controls.Add(this.checkBoxFlag12);
        this.panel1.Controls.Add(this.checkBoxActive12);
        this.panel1.Controls.Add(this.checkBoxOption12);
        this.panel1.Controls.Add(this.pathTextBox12);
        this.panel1.Controls.Add(this.checkBoxUse12);
        this.panel1.Controls.Add(this.checkBoxFlag11);
        this.panel1.Controls.Add(this.checkBoxActive11);
        this.panel1.Controls.Add(this.checkBoxOption11);
        this.panel1.Controls.Add(this.pathTextBox11);
        this.panel1.Controls.Add(this.checkBoxUse11);
        this.panel1.Controls.Add(this.checkBoxFlag10);
        this.panel1.Controls.Add(this.checkBoxActive10);
        this.panel1.Controls.Add(this.checkBoxOption10);
        this.panel1.Controls.Add(this.pathTextBox10);
        this.panel1.Controls.Add(this.checkBoxUse10);
        this.panel1.Controls.Add(this.checkBoxActive9);
        this.panel1.Controls.Add(this.checkBoxFlag9);
        this.panel1.Controls.Add(this.pathTextBox9);
        this.panel1.Controls.Add(this.checkBoxUse9);
        this.panel1.Controls.Add(this.checkBoxFlag8);
        this.panel1.Controls.Add(this.checkBoxActive8);
        this.panel1.Controls.Add(this.pathTextBox8);
        this.panel1.Controls.Add(this.checkBoxUse8);
        this.panel1.Controls.Add(this.checkBoxFlag7);
        this.panel1.Controls.Add(this.checkBoxActive7);
        this.panel1.Controls.Add(this.checkBoxOption7);
        this.panel1.Controls.Add(this.pathTextBox7);
        this.panel1.Controls.Add(this.checkBoxUse7);
        this.panel1.Controls.Add(this.secondPathTextBox6);
        this.panel1.Controls.Add(this.labelRow6);
        this.panel1.Controls.Add(this.checkBoxActive6);
        this.panel1.Controls.Add(this.checkBoxFlag6);
        this.panel1.Controls.Add(this.pathTextBox6);
        this.panel1.Controls.Add(this.checkBoxUse6);
        this.panel1.Controls.Add(this.checkBoxActive5);
        this.panel1.Controls.Add(this.checkBoxFlag5);
        this.panel1.Controls.Add(this.pathTextBox5);
        this.panel1.Controls.Add(this.checkBoxUse5);
        this.panel1.Controls.Add(this.checkBoxFlag4);
        this.panel1.Controls.Add(this.checkBoxActive4);
        this.panel1.Controls.Add(this.checkBoxOption4);
        this.panel1.Controls.Add(this.pathTextBox4);
        this.panel1.Controls.Add(this.checkBoxUse4);
        this.panel1.Controls.Add(this.label8);
        this.panel1.Controls.Add(this.checkBoxActive1);
        this.panel1.Controls.Add(this.checkBoxActive3);
        this.panel1.Controls.Add(this.checkBoxUse1);
        this.panel1.Controls.Add(this.checkBoxActive2);
        this.panel1.Controls.Add(this.pathTextBox1);
        this.panel1.Controls.Add(this.checkBoxFlag1);
        this.panel1.Controls.Add(this.checkBoxFlag3);
        this.panel1.Controls.Add(this.checkBoxUse2);
        this.panel1.Controls.Add(this.pathTextBox3);
        this.panel1.Controls.Add(this.pathTextBox2);
        this.panel1.Controls.Add(this.checkBoxUse3);
        this.panel1.Controls.Add(this.checkBoxFlag2);
        this.panel1.Location = new Point(0, 94);
        this.panel1.Name = StringTable.Get(1604439469);
        this.panel1.Size = new Size(597, 131);
        this.panel1.TabIndex = 12;
        // 
        // checkBoxActive17
        // 
        this.checkBoxActive17.AutoSize = true;
        this.checkBoxActive17.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive17.Location = new Point(12, 416);
        this.checkBoxActive17.Name = StringTable.Get(1604439389);
        this.checkBoxActive17.Size = new Size(79, 19);
        this.checkBoxActive17.TabIndex = 91;
        this.checkBoxActive17.Text = StringTable.Get(1604439423);
        this.checkBoxActive17.UseVisualStyleBackColor = true;
        this.checkBoxActive17.CheckedChanged += new EventHandler(this.checkBoxActive17_CheckedChanged);
        // 
        // pathTextBox17
        // 
        this.pathTextBox17.Path = string.Empty;
        this.pathTextBox17.PathReadOnly = true;
        this.pathTextBox17.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox17.Location = new Point(233, 413);
        this.pathTextBox17.MaximumSize = new Size(2333, 23);
        this.pathTextBox17.MaxLength = 32767;
        this.pathTextBox17.Name = StringTable.Get(1604412021);
        this.pathTextBox17.ShowButton = true;
        this.pathTextBox17.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604411922));
        this.pathTextBox17.Size = new Size(344, 23);
        this.pathTextBox17.TabIndex = 93;
        this.pathTextBox17.ButtonToolTip = null;
        this.pathTextBox17.ButtonClick += new EventHandler(this.pathTextBox17_ButtonClick);
        // 
        // checkBoxUse17
        // 
        this.checkBoxUse17.AutoSize = true;
        this.checkBoxUse17.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse17.Location = new Point(98, 416);
        this.checkBoxUse17.Name = StringTable.Get(1604411941);
        this.checkBoxUse17.Size = new Size(132, 19);
        this.checkBoxUse17.TabIndex = 92;
        this.checkBoxUse17.Text = StringTable.Get(1604439393);
        this.checkBoxUse17.UseVisualStyleBackColor = true;
        this.checkBoxUse17.CheckedChanged += new EventHandler(this.checkBoxUse17_CheckedChanged);
        // 
        // checkBoxActive16
        // 
        this.checkBoxActive16.AutoSize = true;
        this.checkBoxActive16.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive16.Location = new Point(12, 390);
        this.checkBoxActive16.Name = StringTable.Get(1604439307);
        this.checkBoxActive16.Size = new Size(79, 19);
        this.checkBoxActive16.TabIndex = 88;
        this.checkBoxActive16.Text = StringTable.Get(1604439423);
        this.checkBoxActive16.UseVisualStyleBackColor = true;
        this.checkBoxActive16.CheckedChanged += new EventHandler(this.checkBoxActive16_CheckedChanged);
        // 
        // pathTextBox16
        // 
        this.pathTextBox16.Path = string.Empty;
        this.pathTextBox16.PathReadOnly = true;
        this.pathTextBox16.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox16.Location = new Point(233, 387);
        this.pathTextBox16.MaximumSize = new Size(2333, 23);
        this.pathTextBox16.MaxLength = 32767;
        this.pathTextBox16.Name = StringTable.Get(1604412387);
        this.pathTextBox16.ShowButton = true;
        this.pathTextBox16.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604412296));
        this.pathTextBox16.Size = new Size(344, 23);
        this.pathTextBox16.TabIndex = 90;
        this.pathTextBox16.ButtonToolTip = null;
        this.pathTextBox16.ButtonClick += new EventHandler(this.pathTextBox16_ButtonClick);
        // 
        // checkBoxUse16
        // 
        this.checkBoxUse16.AutoSize = true;
        this.checkBoxUse16.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse16.Location = new Point(98, 390);
        this.checkBoxUse16.Name = StringTable.Get(1604412323);
        this.checkBoxUse16.Size = new Size(134, 19);
        this.checkBoxUse16.TabIndex = 89;
        this.checkBoxUse16.Text = StringTable.Get(1604439336);
        this.checkBoxUse16.UseVisualStyleBackColor = true;
        this.checkBoxUse16.CheckedChanged += new EventHandler(this.checkBoxUse16_CheckedChanged);
        // 
        // checkBoxFlag15
        // 
        this.checkBoxFlag15.AutoSize = true;
        this.checkBoxFlag15.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag15.Location = new Point(515, 364);
        this.checkBoxFlag15.Name = StringTable.Get(1604427262);
        this.checkBoxFlag15.Size = new Size(64, 19);
        this.checkBoxFlag15.TabIndex = 87;
        this.checkBoxFlag15.Text = StringTable.Get(1604403196);
        this.checkBoxFlag15.UseVisualStyleBackColor = true;
        // 
        // checkBoxActive15
        // 
        this.checkBoxActive15.AutoSize = true;
        this.checkBoxActive15.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive15.Location = new Point(12, 364);
        this.checkBoxActive15.Name = StringTable.Get(1604439803);
        this.checkBoxActive15.Size = new Size(79, 19);
        this.checkBoxActive15.TabIndex = 83;
        this.checkBoxActive15.Text = StringTable.Get(1604439423);
        this.checkBoxActive15.UseVisualStyleBackColor = true;
        this.checkBoxActive15.CheckedChanged += new EventHandler(this.checkBoxActive15_CheckedChanged);
        // 
        // checkBoxOption15
        // 
        this.checkBoxOption15.AutoSize = true;
        this.checkBoxOption15.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxOption15.Location = new Point(411, 364);
        this.checkBoxOption15.Name = StringTable.Get(1604427166);
        this.checkBoxOption15.Size = new Size(99, 19);
        this.checkBoxOption15.TabIndex = 86;
        this.checkBoxOption15.Text = StringTable.Get(1604439707);
        this.checkBoxOption15.UseVisualStyleBackColor = true;
        // 
        // pathTextBox15
        // 
        this.pathTextBox15.Path = string.Empty;
        this.pathTextBox15.PathReadOnly = true;
        this.pathTextBox15.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox15.Location = new Point(233, 361);
        this.pathTextBox15.MaximumSize = new Size(2333, 23);
        this.pathTextBox15.MaxLength = 32767;
        this.pathTextBox15.Name = StringTable.Get(1604427084);
        this.pathTextBox15.ShowButton = true;
        this.pathTextBox15.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604427124));
        this.pathTextBox15.Size = new Size(172, 23);
        this.pathTextBox15.TabIndex = 85;
        this.pathTextBox15.ButtonToolTip = null;
        this.pathTextBox15.ButtonClick += new EventHandler(this.pathTextBox15_ButtonClick);
        // 
        // checkBoxUse15
        // 
        this.checkBoxUse15.AutoSize = true;
        this.checkBoxUse15.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse15.Location = new Point(98, 364);
        this.checkBoxUse15.Name = StringTable.Get(1604427022);
        this.checkBoxUse15.Size = new Size(106, 19);
        this.checkBoxUse15.TabIndex = 84;
        this.checkBoxUse15.Text = StringTable.Get(1604439738);
        this.checkBoxUse15.UseVisualStyleBackColor = true;
        this.checkBoxUse15.CheckedChanged += new EventHandler(this.checkBoxUse15_CheckedChanged);
        // 
        // checkBoxFlag14
        // 
        this.checkBoxFlag14.AutoSize = true;
        this.checkBoxFlag14.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag14.Location = new Point(515, 338);
        this.checkBoxFlag14.Name = StringTable.Get(1604427478);
        this.checkBoxFlag14.Size = new Size(64, 19);
        this.checkBoxFlag14.TabIndex = 82;
        this.checkBoxFlag14.Text = StringTable.Get(1604403196);
        this.checkBoxFlag14.UseVisualStyleBackColor = true;
        // 
        // checkBoxActive14
        // 
        this.checkBoxActive14.AutoSize = true;
        this.checkBoxActive14.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive14.Location = new Point(12, 338);
        this.checkBoxActive14.Name = StringTable.Get(1604439715);
        this.checkBoxActive14.Size = new Size(79, 19);
        this.checkBoxActive14.TabIndex = 78;
        this.checkBoxActive14.Text = StringTable.Get(1604439423);
        this.checkBoxActive14.UseVisualStyleBackColor = true;
        this.checkBoxActive14.CheckedChanged += new EventHandler(this.checkBoxActive14_CheckedChanged);
        // 
        // checkBoxOption14
        // 
        this.checkBoxOption14.AutoSize = true;
        this.checkBoxOption14.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxOption14.Location = new Point(444, 338);
        this.checkBoxOption14.Name = StringTable.Get(1604427512);
        this.checkBoxOption14.Size = new Size(66, 19);
        this.checkBoxOption14.TabIndex = 81;
        this.checkBoxOption14.Text = StringTable.Get(1604402458);
        this.checkBoxOption14.UseVisualStyleBackColor = true;
        // 
        // pathTextBox14
        // 
        this.pathTextBox14.Path = string.Empty;
        this.pathTextBox14.PathReadOnly = true;
        this.pathTextBox14.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox14.Location = new Point(233, 335);
        this.pathTextBox14.MaximumSize = new Size(2333, 23);
        this.pathTextBox14.MaxLength = 32767;
        this.pathTextBox14.Name = StringTable.Get(1604427500);
        this.pathTextBox14.ShowButton = true;
        this.pathTextBox14.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604427416));
        this.pathTextBox14.Size = new Size(205, 23);
        this.pathTextBox14.TabIndex = 80;
        this.pathTextBox14.ButtonToolTip = null;
        // 
        // checkBoxUse14
        // 
        this.checkBoxUse14.AutoSize = true;
        this.checkBoxUse14.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse14.Location = new Point(98, 338);
        this.checkBoxUse14.Name = StringTable.Get(1604427398);
        this.checkBoxUse14.Size = new Size(66, 19);
        this.checkBoxUse14.TabIndex = 79;
        this.checkBoxUse14.Text = StringTable.Get(1604427433);
        this.checkBoxUse14.UseVisualStyleBackColor = true;
        this.checkBoxUse14.CheckedChanged += new EventHandler(this.checkBoxUse14_CheckedChanged);
        // 
        // checkBoxFlag13
        // 
        this.checkBoxFlag13.AutoSize = true;
        this.checkBoxFlag13.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag13.Location = new Point(515, 312);
        this.checkBoxFlag13.Name = StringTable.Get(1604427431);
        this.checkBoxFlag13.Size = new Size(64, 19);
        this.checkBoxFlag13.TabIndex = 77;
        this.checkBoxFlag13.Text = StringTable.Get(1604403196);
        this.checkBoxFlag13.UseVisualStyleBackColor = true;
        // 
        // checkBoxActive13
        // 
        this.checkBoxActive13.AutoSize = true;
        this.checkBoxActive13.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive13.Location = new Point(12, 312);
        this.checkBoxActive13.Name = StringTable.Get(1604439639);
        this.checkBoxActive13.Size = new Size(79, 19);
        this.checkBoxActive13.TabIndex = 73;
        this.checkBoxActive13.Text = StringTable.Get(1604439423);
        this.checkBoxActive13.UseVisualStyleBackColor = true;
        this.checkBoxActive13.CheckedChanged += new EventHandler(this.checkBoxActive13_CheckedChanged);
        // 
        // checkBoxOption13
        // 
        this.checkBoxOption13.AutoSize = true;
        this.checkBoxOption13.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxOption13.Location = new Point(444, 312);
        this.checkBoxOption13.Name = StringTable.Get(1604427343);
        this.checkBoxOption13.Size = new Size(66, 19);
        this.checkBoxOption13.TabIndex = 76;
        this.checkBoxOption13.Text = StringTable.Get(1604402458);
        this.checkBoxOption13.UseVisualStyleBackColor = true;
        // 
        // pathTextBox13
        // 
        this.pathTextBox13.Path = string.Empty;
        this.pathTextBox13.PathReadOnly = true;
        this.pathTextBox13.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox13.Location = new Point(233, 309);
        this.pathTextBox13.MaximumSize = new Size(2333, 23);
        this.pathTextBox13.MaxLength = 32767;
        this.pathTextBox13.Name = StringTable.Get(1604427381);
        this.pathTextBox13.ShowButton = true;
        this.pathTextBox13.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604427365));
        this.pathTextBox13.Size = new Size(205, 23);
        this.pathTextBox13.TabIndex = 75;
        this.pathTextBox13.ButtonToolTip = null;
        // 
        // checkBoxUse13
        // 
        this.checkBoxUse13.AutoSize = true;
        this.checkBoxUse13.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse13.Location = new Point(98, 312);
        this.checkBoxUse13.Name = StringTable.Get(1604427271);
        this.checkBoxUse13.Size = new Size(82, 19);
        this.checkBoxUse13.TabIndex = 74;
        this.checkBoxUse13.Text = StringTable.Get(1604427306);
        this.checkBoxUse13.UseVisualStyleBackColor = true;
        this.checkBoxUse13.CheckedChanged += new EventHandler(this.checkBoxUse13_CheckedChanged);
        // 
        // checkBoxFlag12
        // 
        this.checkBoxFlag12.AutoSize = true;
        this.checkBoxFlag12.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag12.Location = new Point(515, 286);
        this.checkBoxFlag12.Name = StringTable.Get(1604427740);
        this.checkBoxFlag12.Size = new Size(64, 19);
        this.checkBoxFlag12.TabIndex = 72;
        this.checkBoxFlag12.Text = StringTable.Get(1604403196);
        this.checkBoxFlag12.UseVisualStyleBackColor = true;
        // 
        // checkBoxActive12
        // 
        this.checkBoxActive12.AutoSize = true;
        this.checkBoxActive12.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive12.Location = new Point(12, 286);
        this.checkBoxActive12.Name = StringTable.Get(1604439679);
        this.checkBoxActive12.Size = new Size(79, 19);
        this.checkBoxActive12.TabIndex = 68;
        this.checkBoxActive12.Text = StringTable.Get(1604439423);
        this.checkBoxActive12.UseVisualStyleBackColor = true;
        this.checkBoxActive12.CheckedChanged += new EventHandler(this.checkBoxActive12_CheckedChanged);
        // 
        // checkBoxOption12
        // 
        this.checkBoxOption12.AutoSize = true;
        this.checkBoxOption12.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxOption12.Location = new Point(444, 286);
        this.checkBoxOption12.Name = StringTable.Get(1604427718);
        this.checkBoxOption12.Size = new Size(66, 19);
        this.checkBoxOption12.TabIndex = 71;
        this.checkBoxOption12.Text = StringTable.Get(1604402458);
        this.checkBoxOption12.UseVisualStyleBackColor = true;
        // 
        // pathTextBox12
        // 
        this.pathTextBox12.Path = string.Empty;
        this.pathTextBox12.PathReadOnly = true;
        this.pathTextBox12.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox12.Location = new Point(233, 283);
        this.pathTextBox12.MaximumSize = new Size(2333, 23);
        this.pathTextBox12.MaxLength = 32767;
        this.pathTextBox12.Name = StringTable.Get(1604427758);
        this.pathTextBox12.ShowButton = true;
        this.pathTextBox12.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604427664));
        this.pathTextBox12.Size = new Size(205, 23);
        this.pathTextBox12.TabIndex = 70;
        this.pathTextBox12.ButtonToolTip = null;
        // 
        // checkBoxUse12
        // 
        this.checkBoxUse12.AutoSize = true;
        this.checkBoxUse12.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse12.Location = new Point(98, 286);
        this.checkBoxUse12.Name = StringTable.Get(1604427700);
        this.checkBoxUse12.Size = new Size(103, 19);
        this.checkBoxUse12.TabIndex = 69;
        this.checkBoxUse12.Text = StringTable.Get(1604427613);
        this.checkBoxUse12.UseVisualStyleBackColor = true;
        this.checkBoxUse12.CheckedChanged += new EventHandler(this.checkBoxUse12_CheckedChanged);
        // 
        // checkBoxFlag11
        // 
        this.checkBoxFlag11.AutoSize = true;
        this.checkBoxFlag11.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag11.Location = new Point(515, 260);
        this.checkBoxFlag11.Name = StringTable.Get(1604427646);
        this.checkBoxFlag11.Size = new Size(64, 19);
        this.checkBoxFlag11.TabIndex = 67;
        this.checkBoxFlag11.Text = StringTable.Get(1604403196);
        this.checkBoxFlag11.UseVisualStyleBackColor = true;
        // 
        // checkBoxActive11
        // 
        this.checkBoxActive11.AutoSize = true;
        this.checkBoxActive11.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive11.Location = new Point(12, 260);
        this.checkBoxActive11.Name = StringTable.Get(1604439577);
        this.checkBoxActive11.Size = new Size(79, 19);
        this.checkBoxActive11.TabIndex = 63;
        this.checkBoxActive11.Text = StringTable.Get(1604439423);
        this.checkBoxActive11.UseVisualStyleBackColor = true;
        this.checkBoxActive11.CheckedChanged += new EventHandler(this.checkBoxActive11_CheckedChanged);
        // 
        // checkBoxOption11
        // 
        this.checkBoxOption11.AutoSize = true;
        this.checkBoxOption11.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxOption11.Location = new Point(444, 260);
        this.checkBoxOption11.Name = StringTable.Get(1604427622);
        this.checkBoxOption11.Size = new Size(66, 19);
        this.checkBoxOption11.TabIndex = 66;
        this.checkBoxOption11.Text = StringTable.Get(1604402458);
        this.checkBoxOption11.UseVisualStyleBackColor = true;
        // 
        // pathTextBox11
        // 
        this.pathTextBox11.Path = string.Empty;
        this.pathTextBox11.PathReadOnly = true;
        this.pathTextBox11.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox11.Location = new Point(233, 257);
        this.pathTextBox11.MaximumSize = new Size(2333, 23);
        this.pathTextBox11.MaxLength = 32767;
        this.pathTextBox11.Name = StringTable.Get(1604427532);
        this.pathTextBox11.ShowButton = true;
        this.pathTextBox11.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604427580));
        this.pathTextBox11.Size = new Size(205, 23);
        this.pathTextBox11.TabIndex = 65;
        this.pathTextBox11.ButtonToolTip = null;
        // 
        // checkBoxUse11
        // 
        this.checkBoxUse11.AutoSize = true;
        this.checkBoxUse11.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse11.Location = new Point(98, 260);
        this.checkBoxUse11.Name = StringTable.Get(1604423902);
        this.checkBoxUse11.Size = new Size(84, 19);
        this.checkBoxUse11.TabIndex = 64;
        this.checkBoxUse11.Text = StringTable.Get(1604423877);
        this.checkBoxUse11.UseVisualStyleBackColor = true;
        this.checkBoxUse11.CheckedChanged += new EventHandler(this.checkBoxUse11_CheckedChanged);
        // 
        // checkBoxFlag10
        // 
        this.checkBoxFlag10.AutoSize = true;
        this.checkBoxFlag10.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag10.Location = new Point(515, 234);
        this.checkBoxFlag10.Name = StringTable.Get(1604423927);
        this.checkBoxFlag10.Size = new Size(64, 19);
        this.checkBoxFlag10.TabIndex = 62;
        this.checkBoxFlag10.Text = StringTable.Get(1604403196);
        this.checkBoxFlag10.UseVisualStyleBackColor = true;
        // 
        // checkBoxActive10
        // 
        this.checkBoxActive10.AutoSize = true;
        this.checkBoxActive10.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive10.Location = new Point(12, 234);
        this.checkBoxActive10.Name = StringTable.Get(1604439553);
        this.checkBoxActive10.Size = new Size(79, 19);
        this.checkBoxActive10.TabIndex = 58;
        this.checkBoxActive10.Text = StringTable.Get(1604439423);
        this.checkBoxActive10.UseVisualStyleBackColor = true;
        this.checkBoxActive10.CheckedChanged += new EventHandler(this.checkBoxActive10_CheckedChanged);
        // 
        // checkBoxOption10
        // 
        this.checkBoxOption10.AutoSize = true;
        this.checkBoxOption10.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxOption10.Location = new Point(444, 234);
        this.checkBoxOption10.Name = StringTable.Get(1604423826);
        this.checkBoxOption10.Size = new Size(66, 19);
        this.checkBoxOption10.TabIndex = 61;
        this.checkBoxOption10.Text = StringTable.Get(1604402458);
        this.checkBoxOption10.UseVisualStyleBackColor = true;
        // 
        // pathTextBox10
        // 
        this.pathTextBox10.Path = string.Empty;
        this.pathTextBox10.PathReadOnly = true;
        this.pathTextBox10.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox10.Location = new Point(233, 231);
        this.pathTextBox10.MaximumSize = new Size(2333, 23);
        this.pathTextBox10.MaxLength = 32767;
        this.pathTextBox10.Name = StringTable.Get(1604423871);
        this.pathTextBox10.ShowButton = true;
        this.pathTextBox10.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604423842));
        this.pathTextBox10.Size = new Size(205, 23);
        this.pathTextBox10.TabIndex = 60;
        this.pathTextBox10.ButtonToolTip = null;
        // 
        // checkBoxUse10
        // 
        this.checkBoxUse10.AutoSize = true;
        this.checkBoxUse10.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse10.Location = new Point(98, 234);
        this.checkBoxUse10.Name = StringTable.Get(1604423803);
        this.checkBoxUse10.Size = new Size(97, 19);
        this.checkBoxUse10.TabIndex = 59;
        this.checkBoxUse10.Text = StringTable.Get(1604439596);
        this.checkBoxUse10.UseVisualStyleBackColor = true;
        this.checkBoxUse10.CheckedChanged += new EventHandler(this.checkBoxUse10_CheckedChanged);
        // 
        // checkBoxActive9
        // 
        this.checkBoxActive9.AutoSize = true;
        this.checkBoxActive9.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive9.Location = new Point(12, 208);
        this.checkBoxActive9.Name = StringTable.Get(1604440019);
        this.checkBoxActive9.Size = new Size(79, 19);
        this.checkBoxActive9.TabIndex = 54;
        this.checkBoxActive9.Text = StringTable.Get(1604439423);
        this.checkBoxActive9.UseVisualStyleBackColor = true;
        this.checkBoxActive9.CheckedChanged += new EventHandler(this.checkBoxActive9_CheckedChanged);
        // 
        // checkBoxFlag9
        // 
        this.checkBoxFlag9.AutoSize = true;
        this.checkBoxFlag9.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag9.Location = new Point(515, 208);
        this.checkBoxFlag9.Name = StringTable.Get(1604423740);
        this.checkBoxFlag9.Size = new Size(64, 19);
        this.checkBoxFlag9.TabIndex = 57;
        this.checkBoxFlag9.Text = StringTable.Get(1604403196);
        this.checkBoxFlag9.UseVisualStyleBackColor = true;
        // 
        // pathTextBox9
        // 
        this.pathTextBox9.Path = string.Empty;
        this.pathTextBox9.PathReadOnly = true;
        this.pathTextBox9.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox9.Location = new Point(233, 205);
        this.pathTextBox9.MaximumSize = new Size(2333, 23);
        this.pathTextBox9.MaxLength = 32767;
        this.pathTextBox9.Name = StringTable.Get(1604423719);
        this.pathTextBox9.ShowButton = true;
        this.pathTextBox9.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604424150));
        this.pathTextBox9.Size = new Size(276, 23);
        this.pathTextBox9.TabIndex = 56;
        this.pathTextBox9.ButtonToolTip = null;
        this.pathTextBox9.ButtonClick += new EventHandler(this.pathTextBox9_ButtonClick);
        // 
        // checkBoxUse9
        // 
        this.checkBoxUse9.AutoSize = true;
        this.checkBoxUse9.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse9.Location = new Point(98, 208);
        this.checkBoxUse9.Name = StringTable.Get(1604424171);
        this.checkBoxUse9.Size = new Size(110, 19);
        this.checkBoxUse9.TabIndex = 55;
        this.checkBoxUse9.Text = StringTable.Get(1604424081);
        this.checkBoxUse9.UseVisualStyleBackColor = true;
        this.checkBoxUse9.CheckedChanged += new EventHandler(this.checkBoxUse9_CheckedChanged);
        // 
        // checkBoxFlag8
        // 
        this.checkBoxFlag8.AutoSize = true;
        this.checkBoxFlag8.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag8.Location = new Point(515, 182);
        this.checkBoxFlag8.Name = StringTable.Get(1604424104);
        this.checkBoxFlag8.Size = new Size(64, 19);
        this.checkBoxFlag8.TabIndex = 53;
        this.checkBoxFlag8.Text = StringTable.Get(1604403196);
        this.checkBoxFlag8.UseVisualStyleBackColor = true;
        // 
        // checkBoxActive8
        // 
        this.checkBoxActive8.AutoSize = true;
        this.checkBoxActive8.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive8.Location = new Point(12, 182);
        this.checkBoxActive8.Name = StringTable.Get(1604440058);
        this.checkBoxActive8.Size = new Size(79, 19);
        this.checkBoxActive8.TabIndex = 50;
        this.checkBoxActive8.Text = StringTable.Get(1604439423);
        this.checkBoxActive8.UseVisualStyleBackColor = true;
        this.checkBoxActive8.CheckedChanged += new EventHandler(this.checkBoxActive8_CheckedChanged);
        // 
        // pathTextBox8
        // 
        this.pathTextBox8.Path = string.Empty;
        this.pathTextBox8.PathReadOnly = true;
        this.pathTextBox8.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox8.Location = new Point(233, 179);
        this.pathTextBox8.MaximumSize = new Size(2333, 23);
        this.pathTextBox8.MaxLength = 32767;
        this.pathTextBox8.Name = StringTable.Get(1604424019);
        this.pathTextBox8.ShowButton = true;
        this.pathTextBox8.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604424002));
        this.pathTextBox8.Size = new Size(205, 23);
        this.pathTextBox8.TabIndex = 52;
        this.pathTextBox8.ButtonToolTip = null;
        this.pathTextBox8.ButtonClick += new EventHandler(this.pathTextBox8_ButtonClick);
        // 
        // checkBoxUse8
        // 
        this.checkBoxUse8.AutoSize = true;
        this.checkBoxUse8.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse8.Location = new Point(98, 182);
        this.checkBoxUse8.Name = StringTable.Get(1604424039);
        this.checkBoxUse8.Size = new Size(96, 19);
        this.checkBoxUse8.TabIndex = 51;
        this.checkBoxUse8.Text = StringTable.Get(1604423949);
        this.checkBoxUse8.UseVisualStyleBackColor = true;
        this.checkBoxUse8.CheckedChanged += new EventHandler(this.checkBoxUse8_CheckedChanged);
        // 
        // checkBoxFlag7
        // 
        this.checkBoxFlag7.AutoSize = true;
        this.checkBoxFlag7.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag7.Location = new Point(515, 156);
        this.checkBoxFlag7.Name = StringTable.Get(1604423980);
        this.checkBoxFlag7.Size = new Size(64, 19);
        this.checkBoxFlag7.TabIndex = 49;
        this.checkBoxFlag7.Text = StringTable.Get(1604403196);
        this.checkBoxFlag7.UseVisualStyleBackColor = true;
        // 
        // checkBoxActive7
        // 
        this.checkBoxActive7.AutoSize = true;
        this.checkBoxActive7.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive7.Location = new Point(12, 156);
        this.checkBoxActive7.Name = StringTable.Get(1604440037);
        this.checkBoxActive7.Size = new Size(79, 19);
        this.checkBoxActive7.TabIndex = 45;
        this.checkBoxActive7.Text = StringTable.Get(1604439423);
        this.checkBoxActive7.UseVisualStyleBackColor = true;
        this.checkBoxActive7.CheckedChanged += new EventHandler(this.checkBoxActive7_CheckedChanged);
        // 
        // checkBoxOption7
        // 
        this.checkBoxOption7.AutoSize = true;
        this.checkBoxOption7.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxOption7.Location = new Point(444, 156);
        this.checkBoxOption7.Name = StringTable.Get(1604424393);
        this.checkBoxOption7.Size = new Size(66, 19);
        this.checkBoxOption7.TabIndex = 48;
        this.checkBoxOption7.Text = StringTable.Get(1604402458);
        this.checkBoxOption7.UseVisualStyleBackColor = true;
        // 
        // pathTextBox7
        // 
        this.pathTextBox7.Path = string.Empty;
        this.pathTextBox7.PathReadOnly = true;
        this.pathTextBox7.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox7.Location = new Point(233, 153);
        this.pathTextBox7.MaximumSize = new Size(2333, 23);
        this.pathTextBox7.MaxLength = 32767;
        this.pathTextBox7.Name = StringTable.Get(1604424432);
        this.pathTextBox7.ShowButton = true;
        this.pathTextBox7.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604424421));
        this.pathTextBox7.Size = new Size(205, 23);
        this.pathTextBox7.TabIndex = 47;
        this.pathTextBox7.ButtonToolTip = null;
        this.pathTextBox7.ButtonClick += new EventHandler(this.pathTextBox7_ButtonClick);
        // 
        // checkBoxUse7
        // 
        this.checkBoxUse7.AutoSize = true;
        this.checkBoxUse7.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse7.Location = new Point(98, 156);
        this.checkBoxUse7.Name = StringTable.Get(1604424376);
        this.checkBoxUse7.Size = new Size(106, 19);
        this.checkBoxUse7.TabIndex = 46;
        this.checkBoxUse7.Text = StringTable.Get(1604424352);
        this.checkBoxUse7.UseVisualStyleBackColor = true;
        this.checkBoxUse7.CheckedChanged += new EventHandler(this.checkBoxUse7_CheckedChanged);
        // 
        // secondPathTextBox6
        // 
        this.secondPathTextBox6.Path = string.Empty;
        this.secondPathTextBox6.PathReadOnly = true;
        this.secondPathTextBox6.Font = new Font(StringTable.Get(1604393181), 9F);
        this.secondPathTextBox6.Location = new Point(385, 127);
        this.secondPathTextBox6.MaximumSize = new Size(2333, 23);
        this.secondPathTextBox6.MaxLength = 32767;
        this.secondPathTextBox6.Name = StringTable.Get(1604424278);
        this.secondPathTextBox6.ShowButton = true;
        this.secondPathTextBox6.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604424316));
        this.secondPathTextBox6.Size = new Size(124, 23);
        this.secondPathTextBox6.TabIndex = 44;
        this.secondPathTextBox6.ButtonToolTip = null;
        this.secondPathTextBox6.ButtonClick += new EventHandler(this.secondPathTextBox6_ButtonClick);
        // 
        // labelRow6
        // 
        this.labelRow6.AutoSize = true;
        this.labelRow6.Font = new Font(StringTable.Get(1604393181), 9F);
        this.labelRow6.Location = new Point(360, 131);
        this.labelRow6.Name = StringTable.Get(1604424212);
        this.labelRow6.Size = new Size(21, 15);
        this.labelRow6.TabIndex = 43;
        this.labelRow6.Text = StringTable.Get(1604402844);
        // 
        // checkBoxActive6
        // 
        this.checkBoxActive6.AutoSize = true;
        this.checkBoxActive6.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive6.Location = new Point(12, 130);
        this.checkBoxActive6.Name = StringTable.Get(1604439950);
        this.checkBoxActive6.Size = new Size(79, 19);
        this.checkBoxActive6.TabIndex = 39;
        this.checkBoxActive6.Text = StringTable.Get(1604439423);
        this.checkBoxActive6.UseVisualStyleBackColor = true;
        this.checkBoxActive6.CheckedChanged += new EventHandler(this.checkBoxActive6_CheckedChanged);
        // 
        // checkBoxFlag6
        // 
        this.checkBoxFlag6.AutoSize = true;
        this.checkBoxFlag6.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag6.Location = new Point(515, 130);
        this.checkBoxFlag6.Name = StringTable.Get(1604424242);
        this.checkBoxFlag6.Size = new Size(64, 19);
        this.checkBoxFlag6.TabIndex = 42;
        this.checkBoxFlag6.Text = StringTable.Get(1604403196);
        this.checkBoxFlag6.UseVisualStyleBackColor = true;
        // 
        // pathTextBox6
        // 
        this.pathTextBox6.Path = string.Empty;
        this.pathTextBox6.PathReadOnly = true;
        this.pathTextBox6.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox6.Location = new Point(233, 127);
        this.pathTextBox6.MaximumSize = new Size(2333, 23);
        this.pathTextBox6.MaxLength = 32767;
        this.pathTextBox6.Name = StringTable.Get(1604424670);
        this.pathTextBox6.ShowButton = true;
        this.pathTextBox6.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604424644));
        this.pathTextBox6.Size = new Size(124, 23);
        this.pathTextBox6.TabIndex = 41;
        this.pathTextBox6.ButtonToolTip = null;
        this.pathTextBox6.ButtonClick += new EventHandler(this.pathTextBox6_ButtonClick);
        // 
        // checkBoxUse6
        // 
        this.checkBoxUse6.AutoSize = true;
        this.checkBoxUse6.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse6.Location = new Point(98, 130);
        this.checkBoxUse6.Name = StringTable.Get(1604424604);
        this.checkBoxUse6.Size = new Size(105, 19);
        this.checkBoxUse6.TabIndex = 40;
        this.checkBoxUse6.Text = StringTable.Get(1604439978);
        this.checkBoxUse6.UseVisualStyleBackColor = true;
        this.checkBoxUse6.CheckedChanged += new EventHandler(this.checkBoxUse6_CheckedChanged);
        // 
        // checkBoxActive5
        // 
        this.checkBoxActive5.AutoSize = true;
        this.checkBoxActive5.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive5.Location = new Point(12, 104);
        this.checkBoxActive5.Name = StringTable.Get(1604439875);
        this.checkBoxActive5.Size = new Size(79, 19);
        this.checkBoxActive5.TabIndex = 35;
        this.checkBoxActive5.Text = StringTable.Get(1604439423);
        this.checkBoxActive5.UseVisualStyleBackColor = true;
        this.checkBoxActive5.CheckedChanged += new EventHandler(this.checkBoxActive5_CheckedChanged);
        // 
        // checkBoxFlag5
        // 
        this.checkBoxFlag5.AutoSize = true;
        this.checkBoxFlag5.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag5.Location = new Point(515, 104);
        this.checkBoxFlag5.Name = StringTable.Get(1604424540);
        this.checkBoxFlag5.Size = new Size(64, 19);
        this.checkBoxFlag5.TabIndex = 38;
        this.checkBoxFlag5.Text = StringTable.Get(1604403196);
        this.checkBoxFlag5.UseVisualStyleBackColor = true;
        // 
        // pathTextBox5
        // 
        this.pathTextBox5.Path = string.Empty;
        this.pathTextBox5.PathReadOnly = true;
        this.pathTextBox5.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox5.Location = new Point(233, 101);
        this.pathTextBox5.MaximumSize = new Size(2333, 23);
        this.pathTextBox5.MaxLength = 32767;
        this.pathTextBox5.Name = StringTable.Get(1604424568);
        this.pathTextBox5.ShowButton = true;
        this.pathTextBox5.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604424556));
        this.pathTextBox5.Size = new Size(276, 23);
        this.pathTextBox5.TabIndex = 37;
        this.pathTextBox5.ButtonToolTip = null;
        this.pathTextBox5.ButtonClick += new EventHandler(this.pathTextBox5_ButtonClick);
        // 
        // checkBoxUse5
        // 
        this.checkBoxUse5.AutoSize = true;
        this.checkBoxUse5.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse5.Location = new Point(98, 104);
        this.checkBoxUse5.Name = StringTable.Get(1604424450);
        this.checkBoxUse5.Size = new Size(97, 19);
        this.checkBoxUse5.TabIndex = 36;
        this.checkBoxUse5.Text = StringTable.Get(1604439919);
        this.checkBoxUse5.UseVisualStyleBackColor = true;
        this.checkBoxUse5.CheckedChanged += new EventHandler(this.checkBoxUse5_CheckedChanged);
        // 
        // checkBoxFlag4
        // 
        this.checkBoxFlag4.AutoSize = true;
        this.checkBoxFlag4.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag4.Location = new Point(515, 78);
        this.checkBoxFlag4.Name = StringTable.Get(1604424898);
        this.checkBoxFlag4.Size = new Size(64, 19);
        this.checkBoxFlag4.TabIndex = 34;
        this.checkBoxFlag4.Text = StringTable.Get(1604403196);
        this.checkBoxFlag4.UseVisualStyleBackColor = true;
        // 
        // checkBoxActive4
        // 
        this.checkBoxActive4.AutoSize = true;
        this.checkBoxActive4.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive4.Location = new Point(12, 78);
        this.checkBoxActive4.Name = StringTable.Get(1604439826);
        this.checkBoxActive4.Size = new Size(79, 19);
        this.checkBoxActive4.TabIndex = 30;
        this.checkBoxActive4.Text = StringTable.Get(1604439423);
        this.checkBoxActive4.UseVisualStyleBackColor = true;
        this.checkBoxActive4.CheckedChanged += new EventHandler(this.checkBoxActive4_CheckedChanged);
        // 
        // checkBoxOption4
        // 
        this.checkBoxOption4.AutoSize = true;
        this.checkBoxOption4.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxOption4.Location = new Point(444, 78);
        this.checkBoxOption4.Name = StringTable.Get(1604424941);
        this.checkBoxOption4.Size = new Size(66, 19);
        this.checkBoxOption4.TabIndex = 33;
        this.checkBoxOption4.Text = StringTable.Get(1604402458);
        this.checkBoxOption4.UseVisualStyleBackColor = true;
        // 
        // pathTextBox4
        // 
        this.pathTextBox4.Path = string.Empty;
        this.pathTextBox4.PathReadOnly = true;
        this.pathTextBox4.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox4.Location = new Point(233, 75);
        this.pathTextBox4.MaximumSize = new Size(2333, 23);
        this.pathTextBox4.MaxLength = 32767;
        this.pathTextBox4.Name = StringTable.Get(1604424850);
        this.pathTextBox4.ShowButton = true;
        this.pathTextBox4.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604424837));
        this.pathTextBox4.Size = new Size(205, 23);
        this.pathTextBox4.TabIndex = 32;
        this.pathTextBox4.ButtonToolTip = null;
        // 
        // checkBoxUse4
        // 
        this.checkBoxUse4.AutoSize = true;
        this.checkBoxUse4.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse4.Location = new Point(98, 78);
        this.checkBoxUse4.Name = StringTable.Get(1604424870);
        this.checkBoxUse4.Size = new Size(91, 19);
        this.checkBoxUse4.TabIndex = 31;
        this.checkBoxUse4.Text = StringTable.Get(1604424780);
        this.checkBoxUse4.UseVisualStyleBackColor = true;
        this.checkBoxUse4.CheckedChanged += new EventHandler(this.checkBoxUse4_CheckedChanged);
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Font = new Font(StringTable.Get(1604393181), 9F);
        this.label8.ForeColor = SystemColors.ControlDark;
        this.label8.Location = new Point(561, 442);
        this.label8.Name = StringTable.Get(1604439869);
        this.label8.Size = new Size(12, 15);
        this.label8.TabIndex = 29;
        this.label8.Text = StringTable.Get(1604408937);
        // 
        // checkBoxActive1
        // 
        this.checkBoxActive1.AutoSize = true;
        this.checkBoxActive1.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive1.Location = new Point(12, 0);
        this.checkBoxActive1.Name = StringTable.Get(1604439844);
        this.checkBoxActive1.Size = new Size(79, 19);
        this.checkBoxActive1.TabIndex = 0;
        this.checkBoxActive1.Text = StringTable.Get(1604439423);
        this.checkBoxActive1.UseVisualStyleBackColor = true;
        this.checkBoxActive1.CheckedChanged += new EventHandler(this.checkBoxActive1_CheckedChanged);
        // 
        // checkBoxActive3
        // 
        this.checkBoxActive3.AutoSize = true;
        this.checkBoxActive3.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive3.Location = new Point(12, 52);
        this.checkBoxActive3.Name = StringTable.Get(1604436175);
        this.checkBoxActive3.Size = new Size(79, 19);
        this.checkBoxActive3.TabIndex = 8;
        this.checkBoxActive3.Text = StringTable.Get(1604439423);
        this.checkBoxActive3.UseVisualStyleBackColor = true;
        this.checkBoxActive3.CheckedChanged += new EventHandler(this.checkBoxActive3_CheckedChanged);
        // 
        // checkBoxUse1
        // 
        this.checkBoxUse1.AutoSize = true;
        this.checkBoxUse1.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse1.Location = new Point(98, 0);
        this.checkBoxUse1.Name = StringTable.Get(1604425660);
        this.checkBoxUse1.Size = new Size(87, 19);
        this.checkBoxUse1.TabIndex = 1;
        this.checkBoxUse1.Text = StringTable.Get(1604425634);
        this.checkBoxUse1.UseVisualStyleBackColor = true;
        this.checkBoxUse1.CheckedChanged += new EventHandler(this.checkBoxUse1_CheckedChanged);
        // 
        // checkBoxActive2
        // 
        this.checkBoxActive2.AutoSize = true;
        this.checkBoxActive2.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxActive2.Location = new Point(12, 26);
        this.checkBoxActive2.Name = StringTable.Get(1604436215);
        this.checkBoxActive2.Size = new Size(79, 19);
        this.checkBoxActive2.TabIndex = 4;
        this.checkBoxActive2.Text = StringTable.Get(1604439423);
        this.checkBoxActive2.UseVisualStyleBackColor = true;
        this.checkBoxActive2.CheckedChanged += new EventHandler(this.checkBoxActive2_CheckedChanged);
        // 
        // pathTextBox1
        // 
        this.pathTextBox1.Path = string.Empty;
        this.pathTextBox1.PathReadOnly = true;
        this.pathTextBox1.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox1.Location = new Point(233, -3);
        this.pathTextBox1.MaximumSize = new Size(2333, 23);
        this.pathTextBox1.MaxLength = 32767;
        this.pathTextBox1.Name = StringTable.Get(1604425493);
        this.pathTextBox1.ShowButton = true;
        this.pathTextBox1.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604425476));
        this.pathTextBox1.Size = new Size(276, 23);
        this.pathTextBox1.TabIndex = 2;
        this.pathTextBox1.ButtonToolTip = null;
        this.pathTextBox1.ButtonClick += new EventHandler(this.pathTextBox1_ButtonClick);
        // 
        // checkBoxFlag1
        // 
        this.checkBoxFlag1.AutoSize = true;
        this.checkBoxFlag1.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag1.Location = new Point(515, 0);
        this.checkBoxFlag1.Name = StringTable.Get(1604421886);
        this.checkBoxFlag1.Size = new Size(64, 19);
        this.checkBoxFlag1.TabIndex = 3;
        this.checkBoxFlag1.Text = StringTable.Get(1604403196);
        this.checkBoxFlag1.UseVisualStyleBackColor = true;
        // 
        // checkBoxFlag3
        // 
        this.checkBoxFlag3.AutoSize = true;
        this.checkBoxFlag3.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag3.Location = new Point(515, 52);
        this.checkBoxFlag3.Name = StringTable.Get(1604425620);
        this.checkBoxFlag3.Size = new Size(64, 19);
        this.checkBoxFlag3.TabIndex = 11;
        this.checkBoxFlag3.Text = StringTable.Get(1604403196);
        this.checkBoxFlag3.UseVisualStyleBackColor = true;
        // 
        // checkBoxUse2
        // 
        this.checkBoxUse2.AutoSize = true;
        this.checkBoxUse2.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse2.Location = new Point(98, 26);
        this.checkBoxUse2.Name = StringTable.Get(1604421763);
        this.checkBoxUse2.Size = new Size(91, 19);
        this.checkBoxUse2.TabIndex = 5;
        this.checkBoxUse2.Text = StringTable.Get(1604421800);
        this.checkBoxUse2.UseVisualStyleBackColor = true;
        this.checkBoxUse2.CheckedChanged += new EventHandler(this.checkBoxUse2_CheckedChanged);
        // 
        // pathTextBox3
        // 
        this.pathTextBox3.Path = string.Empty;
        this.pathTextBox3.PathReadOnly = true;
        this.pathTextBox3.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox3.Location = new Point(233, 49);
        this.pathTextBox3.MaximumSize = new Size(2333, 23);
        this.pathTextBox3.MaxLength = 32767;
        this.pathTextBox3.Name = StringTable.Get(1604425539);
        this.pathTextBox3.ShowButton = true;
        this.pathTextBox3.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604425587));
        this.pathTextBox3.Size = new Size(276, 23);
        this.pathTextBox3.TabIndex = 10;
        this.pathTextBox3.ButtonToolTip = null;
        this.pathTextBox3.ButtonClick += new EventHandler(this.pathTextBox3_ButtonClick);
        // 
        // pathTextBox2
        // 
        this.pathTextBox2.Path = string.Empty;
        this.pathTextBox2.PathReadOnly = true;
        this.pathTextBox2.Font = new Font(StringTable.Get(1604393181), 9F);
        this.pathTextBox2.Location = new Point(233, 23);
        this.pathTextBox2.MaximumSize = new Size(2333, 23);
        this.pathTextBox2.MaxLength = 32767;
        this.pathTextBox2.Name = StringTable.Get(1604421707);
        this.pathTextBox2.ShowButton = true;
        this.pathTextBox2.ButtonImage = (Image)resources.GetObject(StringTable.Get(1604421757));
        this.pathTextBox2.Size = new Size(276, 23);
        this.pathTextBox2.TabIndex = 6;
        this.pathTextBox2.ButtonToolTip = null;
        this.pathTextBox2.ButtonClick += new EventHandler(this.pathTextBox2_ButtonClick);
        // 
        // checkBoxUse3
        // 
        this.checkBoxUse3.AutoSize = true;
        this.checkBoxUse3.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxUse3.Location = new Point(98, 52);
        this.checkBoxUse3.Name = StringTable.Get(1604421849);
        this.checkBoxUse3.Size = new Size(85, 19);
        this.checkBoxUse3.TabIndex = 9;
        this.checkBoxUse3.Text = StringTable.Get(1604421836);
        this.checkBoxUse3.UseVisualStyleBackColor = true;
        this.checkBoxUse3.CheckedChanged += new EventHandler(this.checkBoxUse3_CheckedChanged);
        // 
        // checkBoxFlag2
        // 
        this.checkBoxFlag2.AutoSize = true;
        this.checkBoxFlag2.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxFlag2.Location = new Point(515, 26);
        this.checkBoxFlag2.Name = StringTable.Get(1604421785);
        this.checkBoxFlag2.Size = new Size(64, 19);
        this.checkBoxFlag2.TabIndex = 7;
        this.checkBoxFlag2.Text = StringTable.Get(1604403196);
        this.checkBoxFlag2.UseVisualStyleBackColor = true;
        // 
        // label6
        // 
        this.label6.Font = new Font(StringTable.Get(1604393181), 9F);
        this.label6.Location = new Point(12, 28);
        this.label6.Name = StringTable.Get(1604404712);
        this.label6.Size = new Size(574, 65);
        this.label6.TabIndex = 11;
        this.label6.Text = resources.GetString(StringTable.Get(1604436113));
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.textBox4);
        this.groupBox3.Font = new Font(StringTable.Get(1604393181), 9F, FontStyle.Bold);
        this.groupBox3.Location = new Point(13, 598);
        this.groupBox3.Name = StringTable.Get(1604422804);
        this.groupBox3.Size = new Size(597, 80);
        this.groupBox3.TabIndex = 11;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = StringTable.Get(1604436099);
        // 
        // textBox4
        // 
        this.textBox4.Font = new Font(StringTable.Get(1604393181), 9F);
        this.textBox4.Location = new Point(12, 24);
        this.textBox4.Multiline = true;
        this.textBox4.Name = StringTable.Get(1604436144);
        this.textBox4.Size = new Size(573, 41);
        this.textBox4.TabIndex = 0;
        // 
        // groupBox4
        // 
        this.groupBox4.Controls.Add(this.label5);
        this.groupBox4.Controls.Add(this.checkBoxExport7);
        this.groupBox4.Controls.Add(this.checkBoxExport6);
        this.groupBox4.Controls.Add(this.checkBoxExport5);
        this.groupBox4.Controls.Add(this.checkBoxExport4);
        this.groupBox4.Controls.Add(this.checkBoxExport3);
        this.groupBox4.Controls.Add(this.checkBoxExport2);
        this.groupBox4.Controls.Add(this.checkBoxExport1);
        this.groupBox4.Font = new Font(StringTable.Get(1604393181), 9F, FontStyle.Bold);
        this.groupBox4.Location = new Point(12, 220);
        this.groupBox4.Name = StringTable.Get(1604436143);
        this.groupBox4.Size = new Size(597, 133);
        this.groupBox4.TabIndex = 12;
        this.groupBox4.TabStop = false;
        this.groupBox4.Text = StringTable.Get(1604436053);
        // 
        // label5
        // 
        this.label5.Font = new Font(StringTable.Get(1604393181), 9F);
        this.label5.Location = new Point(12, 95);
        this.label5.Name = StringTable.Get(1604435992);
        this.label5.Size = new Size(579, 35);
        this.label5.TabIndex = 8;
        this.label5.Text = StringTable.Get(1604435970);
        // 
        // checkBoxExport7
        // 
        this.checkBoxExport7.AutoSize = true;
        this.checkBoxExport7.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxExport7.Location = new Point(12, 70);
        this.checkBoxExport7.Name = StringTable.Get(1604436695);
        this.checkBoxExport7.Size = new Size(274, 19);
        this.checkBoxExport7.TabIndex = 7;
        this.checkBoxExport7.Text = StringTable.Get(1604436706);
        this.checkBoxExport7.UseVisualStyleBackColor = true;
        // 
        // checkBoxExport6
        // 
        this.checkBoxExport6.AutoSize = true;
        this.checkBoxExport6.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxExport6.Location = new Point(363, 44);
        this.checkBoxExport6.Name = StringTable.Get(1604436603);
        this.checkBoxExport6.Size = new Size(151, 19);
        this.checkBoxExport6.TabIndex = 6;
        this.checkBoxExport6.Text = StringTable.Get(1604436504);
        this.checkBoxExport6.UseVisualStyleBackColor = true;
        // 
        // checkBoxExport5
        // 
        this.checkBoxExport5.AutoSize = true;
        this.checkBoxExport5.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxExport5.Location = new Point(176, 44);
        this.checkBoxExport5.Name = StringTable.Get(1604436513);
        this.checkBoxExport5.Size = new Size(163, 19);
        this.checkBoxExport5.TabIndex = 5;
        this.checkBoxExport5.Text = StringTable.Get(1604436929);
        this.checkBoxExport5.UseVisualStyleBackColor = true;
        // 
        // checkBoxExport4
        // 
        this.checkBoxExport4.AutoSize = true;
        this.checkBoxExport4.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxExport4.Location = new Point(12, 44);
        this.checkBoxExport4.Name = StringTable.Get(1604436961);
        this.checkBoxExport4.Size = new Size(163, 19);
        this.checkBoxExport4.TabIndex = 4;
        this.checkBoxExport4.Text = StringTable.Get(1604436864);
        this.checkBoxExport4.UseVisualStyleBackColor = true;
        // 
        // checkBoxExport3
        // 
        this.checkBoxExport3.AutoSize = true;
        this.checkBoxExport3.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxExport3.Location = new Point(363, 18);
        this.checkBoxExport3.Name = StringTable.Get(1604436813);
        this.checkBoxExport3.Size = new Size(161, 19);
        this.checkBoxExport3.TabIndex = 3;
        this.checkBoxExport3.Text = StringTable.Get(1604436853);
        this.checkBoxExport3.UseVisualStyleBackColor = true;
        // 
        // checkBoxExport2
        // 
        this.checkBoxExport2.AutoSize = true;
        this.checkBoxExport2.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxExport2.Location = new Point(176, 18);
        this.checkBoxExport2.Name = StringTable.Get(1604436757);
        this.checkBoxExport2.Size = new Size(181, 19);
        this.checkBoxExport2.TabIndex = 2;
        this.checkBoxExport2.Text = StringTable.Get(1604436788);
        this.checkBoxExport2.UseVisualStyleBackColor = true;
        // 
        // checkBoxExport1
        // 
        this.checkBoxExport1.AutoSize = true;
        this.checkBoxExport1.Font = new Font(StringTable.Get(1604393181), 9F);
        this.checkBoxExport1.Location = new Point(12, 18);
        this.checkBoxExport1.Name = StringTable.Get(1604437195);
        this.checkBoxExport1.Size = new Size(158, 19);
        this.checkBoxExport1.TabIndex = 1;
        this.checkBoxExport1.Text = StringTable.Get(1604437227);
        this.checkBoxExport1.UseVisualStyleBackColor = true;
        // 
        // SettingsDialog2
        // 
        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Control;
        this.ClientSize = new Size(622, 690);
        this.Controls.Add(this.groupBox4);
        this.Controls.Add(this.groupBox3);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.toolStrip1);
        this.Font = new Font(StringTable.Get(1604393181), 9F);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject(StringTable.Get(1604390604));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.Get(1604437131);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringTable.Get(1604437180);
        this.Load += new EventHandler(this.SettingsDialog2_Load);
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.groupBox4.ResumeLayout(false);
        this.groupBox4.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion component and position determination
}
