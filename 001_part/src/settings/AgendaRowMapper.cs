using System;
using System.Data;
using System.Globalization;
using System.Linq;

/// <summary>
/// One settings record of AgendaSyncer's table, edited in SettingsDialog2. The record lives in a row of
/// that table: Guid, number and name in their own columns, every other value packed in a fixed order
/// into the text column. The setters change only this object; Save writes it into the row.
/// </summary>
internal sealed class AgendaRowMapper
{
    // Positions in the packed values: the 7 export options, the Active and Use boxes of rows 1-17, the
    // path, flag and option of rows 1-15, then the single values.
    private const int Export = 0, Active = 7, Use = 24, Path = 41, Flag = 56, Option = 71;
    private const int SecondPath6 = 86, JobId7 = 87, JobId17 = 88, FilterFile16 = 89, Description = 90, Count = 91;

    private AgendaSession session;
    private DataRow row;
    private int number;
    private string name = string.Empty;
    private string[] values = Enumerable.Repeat(string.Empty, Count).ToArray();
    private string lastError = string.Empty;

    public AgendaRowMapper(AgendaSession session, DataRow row)
    {
        this.session = session;
        this.row = row;
    }

    /// <summary>
    /// Reads the stored record from its row; a new row (not yet in the table) starts empty. On failure
    /// the error is kept for GetLastError and shown when showError is set.
    /// </summary>
    public bool Load(bool showError)
    {
        if (row.RowState == DataRowState.Detached)
        {
            return true;
        }
        try
        {
            number = (int)row[StringTable.bct(1604432533)];
            name = row[StringTable.bct(1604432565)].ToString();
            string[] stored = row[StringTable.bct(1604409325)].ToString().Split(';');
            for (int i = 0; i < Math.Min(stored.Length, Count); i++)
            {
                values[i] = Uri.UnescapeDataString(stored[i]);
            }
            return true;
        }
        catch (Exception ex)
        {
            lastError = ex.Message;
            if (showError)
            {
                session.ShowErrorMessage(lastError);
            }
            return false;
        }
    }

    /// <summary>
    /// Writes the record into its row; a new row gets its Guid and is added to the table.
    /// </summary>
    public bool Save()
    {
        try
        {
            if (row.RowState == DataRowState.Detached)
            {
                row[StringTable.bct(1604394223)] = Guid.NewGuid();
            }
            row[StringTable.bct(1604432533)] = number;
            row[StringTable.bct(1604432565)] = name;
            row[StringTable.bct(1604409325)] = string.Join(";", values.Select(Uri.EscapeDataString));
            if (row.RowState == DataRowState.Detached)
            {
                row.Table.Rows.Add(row);
            }
            return true;
        }
        catch (Exception ex)
        {
            lastError = ex.Message;
            return false;
        }
    }

    public string GetLastError() { return lastError; }
    public AgendaSession GetSession() { return session; }

    /// <summary>
    /// The number is chosen when the record is made; a stored record keeps it, since the table finds
    /// records by number.
    /// </summary>
    public bool CanEdit() { return row.RowState == DataRowState.Detached; }

    public int GetNumber() { return number; }
    public void SetNumber(int value) { number = value; }
    public string GetName() { return name; }
    public void SetName(string value) { name = value; }
    public string GetDescription() { return GetText(Description); }
    public void SetDescription(string value) { SetText(Description, value); }

    public bool GetExportOption1() { return GetBool(Export + 0); }
    public void SetExportOption1(bool value) { SetBool(Export + 0, value); }
    public bool GetExportOption2() { return GetBool(Export + 1); }
    public void SetExportOption2(bool value) { SetBool(Export + 1, value); }
    public bool GetExportOption3() { return GetBool(Export + 2); }
    public void SetExportOption3(bool value) { SetBool(Export + 2, value); }
    public bool GetExportOption4() { return GetBool(Export + 3); }
    public void SetExportOption4(bool value) { SetBool(Export + 3, value); }
    public bool GetExportOption5() { return GetBool(Export + 4); }
    public void SetExportOption5(bool value) { SetBool(Export + 4, value); }
    public bool GetExportOption6() { return GetBool(Export + 5); }
    public void SetExportOption6(bool value) { SetBool(Export + 5, value); }
    public bool GetExportOption7() { return GetBool(Export + 6); }
    public void SetExportOption7(bool value) { SetBool(Export + 6, value); }

    public bool GetActive1() { return GetBool(Active + 0); }
    public void SetActive1(bool value) { SetBool(Active + 0, value); }
    public bool GetUse1() { return GetBool(Use + 0); }
    public void SetUse1(bool value) { SetBool(Use + 0, value); }
    public string GetPath1() { return GetText(Path + 0); }
    public void SetPath1(string value) { SetText(Path + 0, value); }
    public bool GetFlag1() { return GetBool(Flag + 0); }
    public void SetFlag1(bool value) { SetBool(Flag + 0, value); }

    public bool GetActive2() { return GetBool(Active + 1); }
    public void SetActive2(bool value) { SetBool(Active + 1, value); }
    public bool GetUse2() { return GetBool(Use + 1); }
    public void SetUse2(bool value) { SetBool(Use + 1, value); }
    public string GetPath2() { return GetText(Path + 1); }
    public void SetPath2(string value) { SetText(Path + 1, value); }
    public bool GetFlag2() { return GetBool(Flag + 1); }
    public void SetFlag2(bool value) { SetBool(Flag + 1, value); }

    public bool GetActive3() { return GetBool(Active + 2); }
    public void SetActive3(bool value) { SetBool(Active + 2, value); }
    public bool GetUse3() { return GetBool(Use + 2); }
    public void SetUse3(bool value) { SetBool(Use + 2, value); }
    public string GetPath3() { return GetText(Path + 2); }
    public void SetPath3(string value) { SetText(Path + 2, value); }
    public bool GetFlag3() { return GetBool(Flag + 2); }
    public void SetFlag3(bool value) { SetBool(Flag + 2, value); }

    public bool GetActive4() { return GetBool(Active + 3); }
    public void SetActive4(bool value) { SetBool(Active + 3, value); }
    public bool GetUse4() { return GetBool(Use + 3); }
    public void SetUse4(bool value) { SetBool(Use + 3, value); }
    public string GetPath4() { return GetText(Path + 3); }
    public void SetPath4(string value) { SetText(Path + 3, value); }
    public bool GetFlag4() { return GetBool(Flag + 3); }
    public void SetFlag4(bool value) { SetBool(Flag + 3, value); }
    public bool GetOption4() { return GetBool(Option + 3); }
    public void SetOption4(bool value) { SetBool(Option + 3, value); }

    public bool GetActive5() { return GetBool(Active + 4); }
    public void SetActive5(bool value) { SetBool(Active + 4, value); }
    public bool GetUse5() { return GetBool(Use + 4); }
    public void SetUse5(bool value) { SetBool(Use + 4, value); }
    public string GetPath5() { return GetText(Path + 4); }
    public void SetPath5(string value) { SetText(Path + 4, value); }
    public bool GetFlag5() { return GetBool(Flag + 4); }
    public void SetFlag5(bool value) { SetBool(Flag + 4, value); }

    public bool GetActive6() { return GetBool(Active + 5); }
    public void SetActive6(bool value) { SetBool(Active + 5, value); }
    public bool GetUse6() { return GetBool(Use + 5); }
    public void SetUse6(bool value) { SetBool(Use + 5, value); }
    public string GetPath6() { return GetText(Path + 5); }
    public void SetPath6(string value) { SetText(Path + 5, value); }
    public bool GetFlag6() { return GetBool(Flag + 5); }
    public void SetFlag6(bool value) { SetBool(Flag + 5, value); }
    public string GetSecondPath6() { return GetText(SecondPath6); }
    public void SetSecondPath6(string value) { SetText(SecondPath6, value); }

    public bool GetActive7() { return GetBool(Active + 6); }
    public void SetActive7(bool value) { SetBool(Active + 6, value); }
    public bool GetUse7() { return GetBool(Use + 6); }
    public void SetUse7(bool value) { SetBool(Use + 6, value); }
    public string GetPath7() { return GetText(Path + 6); }
    public void SetPath7(string value) { SetText(Path + 6, value); }
    public bool GetFlag7() { return GetBool(Flag + 6); }
    public void SetFlag7(bool value) { SetBool(Flag + 6, value); }
    public bool GetOption7() { return GetBool(Option + 6); }
    public void SetOption7(bool value) { SetBool(Option + 6, value); }
    public int GetJobId7() { return GetInt(JobId7); }
    public void SetJobId7(int value) { SetInt(JobId7, value); }

    public bool GetActive8() { return GetBool(Active + 7); }
    public void SetActive8(bool value) { SetBool(Active + 7, value); }
    public bool GetUse8() { return GetBool(Use + 7); }
    public void SetUse8(bool value) { SetBool(Use + 7, value); }
    public string GetPath8() { return GetText(Path + 7); }
    public void SetPath8(string value) { SetText(Path + 7, value); }
    public bool GetFlag8() { return GetBool(Flag + 7); }
    public void SetFlag8(bool value) { SetBool(Flag + 7, value); }

    public bool GetActive9() { return GetBool(Active + 8); }
    public void SetActive9(bool value) { SetBool(Active + 8, value); }
    public bool GetUse9() { return GetBool(Use + 8); }
    public void SetUse9(bool value) { SetBool(Use + 8, value); }
    public string GetPath9() { return GetText(Path + 8); }
    public void SetPath9(string value) { SetText(Path + 8, value); }
    public bool GetFlag9() { return GetBool(Flag + 8); }
    public void SetFlag9(bool value) { SetBool(Flag + 8, value); }

    public bool GetActive10() { return GetBool(Active + 9); }
    public void SetActive10(bool value) { SetBool(Active + 9, value); }
    public bool GetUse10() { return GetBool(Use + 9); }
    public void SetUse10(bool value) { SetBool(Use + 9, value); }
    public string GetPath10() { return GetText(Path + 9); }
    public void SetPath10(string value) { SetText(Path + 9, value); }
    public bool GetFlag10() { return GetBool(Flag + 9); }
    public void SetFlag10(bool value) { SetBool(Flag + 9, value); }
    public bool GetOption10() { return GetBool(Option + 9); }
    public void SetOption10(bool value) { SetBool(Option + 9, value); }

    public bool GetActive11() { return GetBool(Active + 10); }
    public void SetActive11(bool value) { SetBool(Active + 10, value); }
    public bool GetUse11() { return GetBool(Use + 10); }
    public void SetUse11(bool value) { SetBool(Use + 10, value); }
    public string GetPath11() { return GetText(Path + 10); }
    public void SetPath11(string value) { SetText(Path + 10, value); }
    public bool GetFlag11() { return GetBool(Flag + 10); }
    public void SetFlag11(bool value) { SetBool(Flag + 10, value); }
    public bool GetOption11() { return GetBool(Option + 10); }
    public void SetOption11(bool value) { SetBool(Option + 10, value); }

    public bool GetActive12() { return GetBool(Active + 11); }
    public void SetActive12(bool value) { SetBool(Active + 11, value); }
    public bool GetUse12() { return GetBool(Use + 11); }
    public void SetUse12(bool value) { SetBool(Use + 11, value); }
    public string GetPath12() { return GetText(Path + 11); }
    public void SetPath12(string value) { SetText(Path + 11, value); }
    public bool GetFlag12() { return GetBool(Flag + 11); }
    public void SetFlag12(bool value) { SetBool(Flag + 11, value); }
    public bool GetOption12() { return GetBool(Option + 11); }
    public void SetOption12(bool value) { SetBool(Option + 11, value); }

    public bool GetActive13() { return GetBool(Active + 12); }
    public void SetActive13(bool value) { SetBool(Active + 12, value); }
    public bool GetUse13() { return GetBool(Use + 12); }
    public void SetUse13(bool value) { SetBool(Use + 12, value); }
    public string GetPath13() { return GetText(Path + 12); }
    public void SetPath13(string value) { SetText(Path + 12, value); }
    public bool GetFlag13() { return GetBool(Flag + 12); }
    public void SetFlag13(bool value) { SetBool(Flag + 12, value); }
    public bool GetOption13() { return GetBool(Option + 12); }
    public void SetOption13(bool value) { SetBool(Option + 12, value); }

    public bool GetActive14() { return GetBool(Active + 13); }
    public void SetActive14(bool value) { SetBool(Active + 13, value); }
    public bool GetUse14() { return GetBool(Use + 13); }
    public void SetUse14(bool value) { SetBool(Use + 13, value); }
    public string GetPath14() { return GetText(Path + 13); }
    public void SetPath14(string value) { SetText(Path + 13, value); }
    public bool GetFlag14() { return GetBool(Flag + 13); }
    public void SetFlag14(bool value) { SetBool(Flag + 13, value); }
    public bool GetOption14() { return GetBool(Option + 13); }
    public void SetOption14(bool value) { SetBool(Option + 13, value); }

    public bool GetActive15() { return GetBool(Active + 14); }
    public void SetActive15(bool value) { SetBool(Active + 14, value); }
    public bool GetUse15() { return GetBool(Use + 14); }
    public void SetUse15(bool value) { SetBool(Use + 14, value); }
    public string GetPath15() { return GetText(Path + 14); }
    public void SetPath15(string value) { SetText(Path + 14, value); }
    public bool GetFlag15() { return GetBool(Flag + 14); }
    public void SetFlag15(bool value) { SetBool(Flag + 14, value); }
    public bool GetOption15() { return GetBool(Option + 14); }
    public void SetOption15(bool value) { SetBool(Option + 14, value); }

    public bool GetActive16() { return GetBool(Active + 15); }
    public void SetActive16(bool value) { SetBool(Active + 15, value); }
    public bool GetUse16() { return GetBool(Use + 15); }
    public void SetUse16(bool value) { SetBool(Use + 15, value); }
    public string GetFilterFile16() { return GetText(FilterFile16); }
    public void SetFilterFile16(string value) { SetText(FilterFile16, value); }

    public bool GetActive17() { return GetBool(Active + 16); }
    public void SetActive17(bool value) { SetBool(Active + 16, value); }
    public bool GetUse17() { return GetBool(Use + 16); }
    public void SetUse17(bool value) { SetBool(Use + 16, value); }
    public int GetJobId17() { return GetInt(JobId17); }
    public void SetJobId17(int value) { SetInt(JobId17, value); }

    private bool GetBool(int index) { return values[index] == "1"; }
    private void SetBool(int index, bool value) { values[index] = value ? "1" : "0"; }
    private string GetText(int index) { return values[index]; }
    private void SetText(int index, string value) { values[index] = value ?? string.Empty; }
    private int GetInt(int index) { return values[index].Length == 0 ? 0 : int.Parse(values[index], CultureInfo.InvariantCulture); }
    private void SetInt(int index, int value) { values[index] = value.ToString(CultureInfo.InvariantCulture); }
}
