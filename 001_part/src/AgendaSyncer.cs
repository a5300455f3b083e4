/*
 * Keeps a four-column DataTable of agenda entries and a sync state in step with a keyed text file
 * at the session's agenda path, and can fill that table from an external program. LoadTable parses
 * the file into a state, a count and numbered entries starting at 1. SaveTable rebuilds the same
 * layout from empty text, so the two must agree on key formats and column types. RunWizard loads
 * the file, holds an exclusive lock file while SyncDialog edits the table, and saves on OK.
 * SyncWithAgenda hands an input INI to an external executable, waits for it, then maps its output
 * INI into rows through AgendaRowMapper and saves; failures return false and leave a message for
 * GetError.
 */
using System;
using System.Linq;

using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;

/// <summary>
/// داده‌های مدیریت داده‌پرداز
/// </summary>
internal sealed class AgendaSyncer
{
    /// <summary>
    /// کنترل اصلی
    /// </summary>
    private AgendaSession app;

    /// <summary>
    /// وضعیت جاری داده‌پرداز
    /// </summary>
    private SyncState state;

    /// <summary>
    /// جدول داده Agenda
    /// </summary>
    private System.Data.DataTable table;

    /// <summary>
    /// پیام خطای آخرین فرمان ایجاد شده
    /// </summary>
    private string error;

    /// <summary>
    /// نام فایل موقت
    /// </summary>
    private string tempFileName = string.Empty;


    /// <summary>
    /// مقدار دهی اولیه باسازنده جدید کلاس
    /// </summary>
    public AgendaSyncer(AgendaSession session)
    {
        // SetApp has to run first, because the lock-file name on the next line is built from the
        // session's agenda path and GetApp would otherwise return null.
        SetApp(session);
        // The lock-file name is derived from the agenda path, so two syncers working on the same
        // agenda file compute the same name and see each other's lock through LockFileHeld.
        tempFileName = string.Format(StringTable.bct(1604431916), GetApp().AgendaPathText);
        // The table and its columns must exist before LoadTable or SaveTable run, since both go
        // through GetTable() and would fail on a null table.
        InitializeData();
    }


    /// <summary>
    /// کنترل مربوطه را خانه می‌دهد یا می‌سازد
    /// </summary>
    public AgendaSession GetApp()
    {
        return app;
    }


    /// <summary>
    /// کنترل مربوطه را خانه می‌دهد یا می‌سازد
    /// </summary>
    public void SetApp(AgendaSession value)
    {
        app = value;
    }


    /// <summary>
    /// وضعیت جاری داده‌پرداز را خانه می‌دهد یا می‌سازد
    /// </summary>
    public SyncState GetState()
    {
        // Holds the value last read by LoadTable or set by SyncWithAgenda; SaveTable persists it
        // as an int.
        return state;
    }


    /// <summary>
    /// وضعیت جاری داده‌پرداز را خانه می‌دهد یا می‌سازد
    /// </summary>
    public void SetState(SyncState value)
    {
        state = value;
    }


    /// <summary>
    /// جدول داده Agenda را خانه می‌دهد یا می‌سازد
    /// </summary>
    public System.Data.DataTable GetTable()
    {
        // LoadTable clears and refills the rows of this same instance rather than replacing it, so
        // a reference obtained here stays current after a reload unless SetTable swaps the table.
        return table;
    }


    /// <summary>
    /// جدول داده Agenda را خانه می‌دهد یا می‌سازد
    /// </summary>
    public void SetTable(System.Data.DataTable value)
    {
        table = value;
    }


    /// <summary>
    /// پیام خطای آخرین فرمان ایجاد شده را خانه می‌دهد یا می‌سازد
    /// </summary>
    public string GetError()
    {
        // Nothing resets the message on success, so it is meaningful only right after a method has
        // returned false; otherwise an earlier failure's text is still there.
        return error;
    }


    /// <summary>
    /// پیام خطای آخرین فرمان ایجاد شده را خانه می‌دهد یا می‌سازد
    /// </summary>
    private void SetError(string value)
    {
        error = value;
    }


    /// <summary>
    /// یک دستور داده‌پرداز جدید ایجاد می‌کند
    /// </summary>
    public bool RunWizard()
    {
        // Returns true only when the dialog was confirmed and the save succeeded; a load failure,
        // a held lock or a failed save shows a message and gives false.
        bool result = false;
        // Loading first clears the table and refills it from the file, so the dialog starts from
        // the file's current content rather than from rows left over in memory.
        if (!LoadTable())
        {
            GetApp().ShowErrorMessage(GetError());
            return result;
        }


        // بودن فایل را کنترل می کند موقت
        if (LockFileHeld())
        {
            // LockFileHeld has already tried to delete the file, so reaching here means the delete
            // threw, which is what an open stream created by the line below in another instance
            // causes.
            GetApp().ShowErrorMessage(StringTable.bct(1604432349));
            return result;
        }


        // CreateNew with FileShare.None makes this open stream the lock itself: while it stays
        // open, another instance's delete attempt in LockFileHeld fails and that instance refuses
        // to start. CreateNew throws IOException if the file already exists, which LockFileHeld
        // has just tried to rule out by deleting it.
        FileStream lockFile = new FileStream(tempFileName, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None);
        try
        {
            // The dialog edits this syncer's table through SetSyncer; the nested finally disposes
            // it before the lock stream is released, whatever ShowDialog or SaveTable does.
            SyncDialog dialog = new SyncDialog();
            try
            {
                dialog.SetSyncer(this);
                // Only DialogResult.OK saves; closing the dialog any other way returns false
                // without a message and leaves the agenda file as it was loaded.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Saving happens while the lock stream is still open, so no other instance
                    // entering RunWizard can start editing between the dialog closing and the file
                    // being written.
                    result = SaveTable();
                    if (!result)
                    {
                        GetApp().ShowErrorMessage(GetError());
                    }
                }
            }
            finally{
                dialog.Dispose();
            }
        }
        finally
        {
            // Disposing the stream releases the lock but leaves the file on disk; the next caller
            // removes it through LockFileHeld, so a leftover file alone never blocks editing.
            lockFile.Dispose();
        }


        return result;
    }


    /// <summary>
    /// تمام دستورات داده‌پرداز را باز می‌خواند
    /// </summary>
    public bool LoadTable()
    {
        ConfigFile config;
        int index;
        System.Data.DataRow row;
        bool result = false;
        int count;
        string content = string.Empty;


        // A missing agenda file is not an error: content stays empty, the config is built from
        // empty text, and the method still clears the table and returns true.
        if (System.IO.File.Exists(GetApp().AgendaPathText))
        {
            // خواندن فایل
            if (!FileHelper.TryReadText(GetApp().AgendaPathText, out content))
            {
                // A read failure returns before the table is touched, so the rows and state from
                // the previous load stay in place; the message names the agenda path.
                SetError(string.Format(StringTable.bct(1604432236), GetApp().AgendaPathText));
                return result;
            }
        }
        config = new ConfigFile(content, false);            

        // خانه دادن وضعیت به
        SetState((SyncState)config.Read(StringTable.bct(1604401889), StringTable.bct(1604432595), 0));


        // تعداد دستورات داده پرداز را باز می خواند
        count = config.Read(StringTable.bct(1604401889), StringTable.bct(1604432637), 0);
        GetTable().Rows.Clear();
        if (count > 0)
        {
            // Keys are numbered from 1 to count, matching SaveTable, whose index is incremented
            // before its first write; three saved rows give keys built from 1, 2 and 3, and a
            // count of 3 reads them back in that order. Each entry's first value must be GUID
            // text, since new Guid throws FormatException on anything else and nothing here
            // catches it.
            for (index = 1; index <= count; index++)
            {
                // تعریف جدید ردیف
                row = GetTable().NewRow();

                // تنظیم مقدار ردیف
                row[StringTable.bct(1604394223)] = new Guid(config.Read(StringTable.bct(1604401889), string.Format(StringTable.bct(1604432612), index), string.Empty));
                // The second column is typed int and the read uses an int default, so the cell
                // holds a boxed int that SaveTable can unbox with a direct cast.
                row[StringTable.bct(1604432533)] = config.Read(StringTable.bct(1604401889), string.Format(StringTable.bct(1604432512), index), 0);
                row[StringTable.bct(1604432565)] = config.Read(StringTable.bct(1604401889), string.Format(StringTable.bct(1604432546), index), string.Empty);
              row[StringTable.bct(1604409325)] = config.Read(StringTable.bct(1604401889), string.Format(StringTable.bct(1604432457), index), string.Empty);

                // افزودن ردیف به جدول داده‌های دستورات داده‌پرداز
                GetTable().Rows.Add(row);
            }
        }
        config.Close();
        config = null;

        result = true;
        return result;
    }


    /// <summary>
    /// تمام دستورات داده‌پرداز را می‌سازد
    /// </summary>
    public bool SaveTable()
    {
        ConfigFile config;
        int index;
        // The config starts from empty text, so the text written holds only the current state, the
        // current row count and one numbered group per row; entries beyond the current count in an
        // older file are not carried over.
        bool result = false;

        // ایجاد مخزن مقادیر جدید
        config = new ConfigFile(string.Empty, false);
        
        // مقدار دهی وضعیت
        config.Write(StringTable.bct(1604401889), StringTable.bct(1604432595), (int)GetState(), false);

        // مقدار دهی تعداد دستورات داده پرداز
        config.Write(StringTable.bct(1604401889), StringTable.bct(1604432637), GetTable().Rows.Count, false);


        // اضافه کردن دستورات داده‌پرداز به مخزن مقادیر
        index = 0;
        // Rows are written in table order, with index 1 for the first row. The int cast needs the
        // second column to hold an int, so a row with DBNull there throws InvalidCastException.
        foreach (System.Data.DataRow row in GetTable().Rows)
        {
            // تعداد فرمان را افزایش می دهد
            index++;

            // افزودن مقدار به مخزن مقادیر
            config.Write(StringTable.bct(1604401889), string.Format(StringTable.bct(1604432612), index), row[StringTable.bct(1604394223)].ToString(), false);
            config.Write(StringTable.bct(1604401889), string.Format(StringTable.bct(1604432512), index), (int)row[StringTable.bct(1604432533)], false);
            config.Write(StringTable.bct(1604401889), string.Format(StringTable.bct(1604432546), index), row[StringTable.bct(1604432565)].ToString(), false);
            config.Write(StringTable.bct(1604401889), string.Format(StringTable.bct(1604432457), index), row[StringTable.bct(1604409325)].ToString(), false);
        }


        // ذخیره مقادیر مخزن دستورات داده درون پرداز‌فایل
        config.Save();


        // ذخیره فایل دستورات درون داده پرداز
        if (!FileHelper.TryWriteText(GetApp().AgendaPathText, config.GetText()))
        {
            // On a failed write result stays false and the message names the agenda path; the
            // in-memory table and state are left as they were.
            SetError(string.Format(StringTable.bct(1604432504), GetApp().AgendaPathText));
        }
        else
        {
            result = true;
        }
        config.Close();
        config = null;


        return result;
    }


    /// <summary>
    /// بررسی می‌کند که دستوری با شماره داده شده موجود است
    /// </summary>
    public bool RowExists(int number)
    {
        // Delegates to FindRow, so each call runs the same table Select.
        return FindRow(number) != null;
    }


    /// <summary>
    /// دستوری را با شماره داده شده باز می‌گرداند
    /// </summary>
    public System.Data.DataRow FindRow(int number)
    {
        System.Data.DataRow row = null;
        // Select evaluates a filter expression built by formatting number into a table string;
        // when several rows match only the first in the returned array is used, and no match gives
        // null.
        System.Data.DataRow[] rows = GetTable().Select(string.Format(StringTable.bct(1604432431), number));
        if (rows.Length > 0)
        {
            row = rows[0];
        }


        return row;
    }


    /// <summary>
    /// فایل موقت را حذف می‌کند
    /// </summary>
    public bool LockFileHeld()
    {
        // The check works by deleting: it returns false when no file exists or the delete
        // succeeds, and true when the delete throws for any reason, because the bare catch does
        // not distinguish an open handle from other failures. A leftover file is removed as a side
        // effect.
        bool inUse = false;
        if (System.IO.File.Exists(tempFileName))
        {
            try
            {
                System.IO.File.Delete(tempFileName);
            }
            catch
            {
                inUse = true;
            }
        }
        return inUse;
    }


    /// <summary>
    /// فهرست داده‌یار زمانی
    /// </summary>
    public bool SyncWithAgenda()
    {
        System.Diagnostics.Process process = null;
        // Result is true when an agenda file already exists, when there is no source to import and
        // the current table saves, or when the import and the final save succeed; every path that
        // returns false has set a message for GetError.
        bool result = false;

        // فهرست داده پرداز جاری موجود است
        if (System.IO.File.Exists(GetApp().AgendaPathText))
        {
            // An existing agenda file wins: once any SaveTable has written it, the external import
            // never runs again through this method.
            result = true;
            return result;
        }


        // فایل فهرست داده‌پرداز موجود بودن
        if (!System.IO.File.Exists(string.Format(StringTable.bct(1604432848), GetApp().Money.AgendaPath)))
        {
            // With no source file to import, saving the current table creates the agenda file, and
            // after a successful save later calls return early above.
            result = SaveTable();
            return result;
        }


        // ایجاد فایل فهرست داده‌پرداز ورودی جدید
        string inputFormat = StringTable.bct(1604434635);
        string inputDirectory = GetApp().TempDirectory;
        Guid inputGuid = Guid.NewGuid();
        // Input and output files get fresh GUID names in the session's temp directory, so repeated
        // runs do not reuse each other's files; both names share one format.
        string inputFileName = string.Format(inputFormat, inputDirectory, inputGuid.ToString());
        string outputFormat = StringTable.bct(1604434635);
        string outputDirectory = GetApp().TempDirectory;
        Guid outputGuid = Guid.NewGuid();
        string outputFileName = string.Format(outputFormat, outputDirectory, outputGuid.ToString());
        // Both paths are recorded in the session's FileNames list before anything is written to
        // them.
        GetApp().FileNames.Add(inputFileName);
        GetApp().FileNames.Add(outputFileName);


        // تنظیم مقادیر فایل فهرست داده‌پرداز ورودی جدید
        IniFile ini = new IniFile(inputFileName);
        // The input file tells the external program which source path to read and which output
        // file to write.
        ini.WriteString(StringTable.bct(1604432836), StringTable.bct(1604432881), GetApp().Money.AgendaPath);
        ini.WriteString(StringTable.bct(1604432836), StringTable.bct(1604432864), outputFileName);


        // فرآیند جدید برای اجرای فهرست داده پرداز
        System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
        // The executable path is BaseDirectory followed by a table string by plain concatenation,
        // with no separator added here; the input file's path is the only argument.
        startInfo.FileName = GetApp().BaseDirectory + StringTable.bct(1604432791);
        startInfo.Arguments = inputFileName;
        try
        {
            process = System.Diagnostics.Process.Start(startInfo);
            // WaitForInputIdle and then WaitForExit block the calling thread until the external
            // program has finished; an exception from starting or from either wait lands in the
            // catch below.
            process.WaitForInputIdle();


            // فرمان داده شده تا پایان کارکرد منتظر می ماند
            process.WaitForExit();
        }
        catch (Exception ex)
        {
            // The message combines the executable path with the exception text after a blank line;
            // the finally still disposes the process on this early return.
            SetError(string.Format(StringTable.bct(1604432824), startInfo.FileName, System.Environment.NewLine + System.Environment.NewLine + ex.Message));
            return result;
        }
        finally
        {
            if (process != null) { process.Dispose(); }
        }
        // The input file is reopened after the run because the external program writes its status
        // back into it: -1, which is also the default passed for an absent key, means failure, and
        // the error text found there becomes this method's message.
        ini = new IniFile(inputFileName);
        if (ini.ReadInt(StringTable.bct(1604432836), StringTable.bct(1604432669), -1) == -1)
        {
            SetError(ini.ReadString(StringTable.bct(1604432836), StringTable.bct(1604432648), string.Empty));
            return result;
        }


        // خواندن فایل فهرست داده‌پرداز خروجی
        ini = new IniFile(outputFileName);


        // دلیل خاتمه اجرای فرمان داده را بررسی می کند
        if (ini.ReadString(StringTable.bct(1604432836), StringTable.bct(1604432691), string.Empty) == StringTable.bct(1604393124))
        {
            // When the termination reason equals that fixed string, the agenda is marked Inactive
            // and the table is saved with its current rows, so no entries are imported.
            SetState(SyncState.Inactive);
            result = SaveTable();
            return result;
        }


        // تنظیم وضعیت داده پرداز جاری
        SetState(SyncState.Active);


        // خواندن تمام دستورات داده‌پرداز
        int count = ini.ReadInt(StringTable.bct(1604432836), StringTable.bct(1604432678), 0);
        // Entries in the output file are numbered 1 to count; a missing or zero count skips the
        // loop, and the table is saved as Active with whatever rows it already holds.
        if (count > 0)
        {
            for (int i = 1; i <= count; i++)
            {
                // Each mapper starts from a new row of this table; when Load(false) returns false
                // the entry is skipped without an error and the loop moves on.
                AgendaRowMapper mapper = new AgendaRowMapper(GetApp(), GetTable().NewRow());
                if (mapper.Load(false))
                {
                    mapper.SetNumber(ini.ReadInt(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433096), i), 0));
                    mapper.SetName(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433092), i), string.Empty));
                    // The output file carries no description, so every imported entry gets an
                    // empty one.
                    mapper.SetDescription(string.Empty);
                    // Every boolean field follows one rule: it is true only when its key's value
                    // equals one fixed marker string, and an absent key reads the same default
                    // string used in the termination check instead of that marker.
                    mapper.SetExportOption1(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433141), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetExportOption2(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433040), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetExportOption3(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433031), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    // ExportOption7 is forced off rather than read, unlike the options on either
                    // side of it.
                    mapper.SetExportOption7(false);
                    mapper.SetExportOption4(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433069), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetExportOption5(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604432977), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetExportOption6(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604432965), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive1(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433001), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse1(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604432923), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    // TrimEnding is applied to Path1, 2, 3, 5 and 9 only; the other paths are
                    // stored exactly as read.
                    mapper.SetPath1(TrimEnding(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604432908), i), string.Empty)));
                    mapper.SetFlag1(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604432958), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive2(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604432929), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse2(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433362), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath2(TrimEnding(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433350), i), string.Empty)));
                    mapper.SetFlag2(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433387), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive3(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433309), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse3(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433292), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath3(TrimEnding(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433342), i), string.Empty)));
                    mapper.SetFlag3(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433313), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive4(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433233), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse4(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433223), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath4(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433260), i), string.Empty));
                    mapper.SetOption4(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433170), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetFlag4(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433209), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive5(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433199), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse5(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433621), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath5(TrimEnding(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433658), i), string.Empty)));
                    mapper.SetFlag5(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433632), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive6(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433559), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse6(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433594), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath6(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433568), i), string.Empty));
                     mapper.SetSecondPath6(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433481), i), string.Empty));
                  mapper.SetFlag6(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433534), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive7(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433506), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse7(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433418), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath7(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433461), i), string.Empty));
                    if (ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433885), i), StringTable.bct(1604393124)) != StringTable.bct(1604393124))
                    {
                        // JobId7 is read from a different key than the one tested: it is taken
                        // only when the tested key holds something other than the default string,
                        // and is 0 otherwise.
                        mapper.SetJobId7(ini.ReadInt(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433861), i), 0));
                    }
                    else
                    {
                        mapper.SetJobId7(0);
                    }
                    mapper.SetOption7(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433891), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetFlag7(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433800), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive8(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433840), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse8(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433830), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath8(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433743), i), string.Empty));
                    mapper.SetFlag8(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433781), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive9(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433688), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse9(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433678), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath9(TrimEnding(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604433719), i), string.Empty)));
                    mapper.SetFlag9(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430045), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive10(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430016), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse10(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430058), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath10(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604429975), i), string.Empty));
                    mapper.SetOption10(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430001), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetFlag10(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604429912), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive11(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604429890), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse11(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604429934), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath11(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604429837), i), string.Empty));
                    mapper.SetOption11(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604429865), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetFlag11(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430290), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive12(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430334), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse12(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430235), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath12(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430215), i), string.Empty));
                    mapper.SetOption12(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430240), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                     mapper.SetFlag12(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430154), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive13(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430199), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse13(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430099), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath13(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430142), i), string.Empty));
                    mapper.SetOption13(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430554), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetFlag13(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430535), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive14(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430563), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse14(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430475), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath14(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430514), i), string.Empty));
                    mapper.SetFlag14(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430426), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetOption14(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430403), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetActive15(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430443), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetUse15(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430357), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetPath15(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430398), i), string.Empty));
                    mapper.SetOption15(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430808), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    mapper.SetFlag15(ini.ReadString(StringTable.bct(1604432836), string.Format(StringTable.bct(1604430787), i), StringTable.bct(1604393124)) == StringTable.bct(1604433049));
                    // Fields 16 and 17 are not read from the output file; every imported entry
                    // gets them cleared.
                    mapper.SetActive16(false);
                    mapper.SetUse16(false);
                    mapper.SetFilterFile16(string.Empty);
                    mapper.SetActive17(false);
                    mapper.SetUse17(false);
                    mapper.SetJobId17(0);
                    // The first failed save stops the import with the mapper's message and skips
                    // the final SaveTable; entries saved in earlier iterations are not undone
                    // here.
                    if (!mapper.Save())
                    {
                        SetError(mapper.GetLastError());
                        return result;
                    }
                   
                }
            }
        }
        // After the loop the table is written with state Active, which creates the agenda file
        // that makes later calls return early.
        result = SaveTable();
        return result;
    }


    /// <summary>
    /// نویسه پایانی متن داده شده را در صورت وجود حذف می کند
    /// </summary>
    private string TrimEnding(string value)
    {
        // A null value throws on EndsWith. When value ends with the marker, Substring drops
        // exactly one character, whatever the marker's length, and removes only one occurrence; a
        // value without the marker comes back unchanged.
        string result = value;
        if (result.EndsWith(StringTable.bct(1604397687)))
        {
            result = result.Substring(0, result.Length - 1);
        }


        return result;
    }


    /// <summary>
    /// داده‌های پیش فرض اولیه را مقدار دهی می‌کند
    /// </summary>
    private void InitializeData()
    {
        // جدول داده Agenda
        SetTable(new System.Data.DataTable(StringTable.bct(1604430818)));
        // Other methods depend on these column types: LoadTable stores a Guid in the first column
        // and an int in the second, and SaveTable unboxes the second with an int cast and writes
        // the others through ToString.
        GetTable().Columns.Add(StringTable.bct(1604394223), typeof(System.Guid));
        GetTable().Columns.Add(StringTable.bct(1604432533), typeof(int));
       GetTable().Columns.Add(StringTable.bct(1604432565), typeof(string));
        GetTable().Columns.Add(StringTable.bct(1604409325), typeof(string));
    }
}
