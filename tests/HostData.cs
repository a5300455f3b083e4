using System;
using System.IO;
using System.Reflection;
using MonS3API;

/// <summary>
/// The fixture the test classes share: a data folder of its own per test for the stand-in host
/// (stubs/host) with agendas DEM and fir, fir's years 2023 and 2024, the user Admin (password
/// "secret") and his rights; the library loaded on it. Each class writes its own tables.
/// </summary>
public abstract class HostData : IDisposable
{
    static readonly string HostPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libMonS3Host.so");

    protected readonly string data = Path.Combine(Path.GetTempPath(), "hostdata-" + Guid.NewGuid().ToString("N"));
    protected readonly MonS3APIDataMain main = new MonS3APIDataMain();
    protected MonS3APIDataProgram program;

    protected HostData()
    {
        Directory.CreateDirectory(Path.Combine(data, "fir"));
        Write("agendas.tsv", "visiblename:str\tname:str\tic:str\tright:int\text:str\tisdemo:bool\tpoznamka:str",
            "Demo\tDemo s.r.o.\t11111111\t2\tDEM\t1\t", "Firma\tFirma a.s.\t87654321\t2\tfir\t0\tmain");
        Write("years.tsv", "agenda:str\tyear:int\tdatefrom:date\tdateto:date\tright:int\text:str",
            "fir\t2023\t2023-01-01\t2023-12-31\t2\t023", "fir\t2024\t2024-01-01\t2024-12-31\t2\t024");
        Write("users.tsv", "name:str\tid:int\temail:str\tgroup:str\tgroupid:str\tpassword:str", "Admin\t7\ta@b.cz\tAdmins\tG1\tsecret");
        Write("rights.tsv", "user:str\tright:str\tgroup:str", "Admin\tReadAll\tAdmins", "Admin\tWrite\tAdmins");
        main.LoadDLL(HostPath, "tests");
        main.SetDataPath(data);
    }

    public virtual void Dispose()
    {
        main.UnLoadDLL();
        Directory.Delete(data, true);
    }

    protected void Write(string file, params string[] lines)
    {
        File.WriteAllText(Path.Combine(data, file), string.Join("\n", lines) + "\n");
    }

    /// <summary>
    /// Agenda fir connected, with the program object (kept in program) logged in.
    /// </summary>
    protected MonS3APIDataAgenda Agenda()
    {
        program = main.GetProgramInstance();
        program.ConnectData();
        program.Login("secret");
        MonS3APIDataAgenda agenda = main.GetAgendaInstance();
        agenda.SetAgenda("fir");
        agenda.ConnectData();
        return agenda;
    }

    /// <summary>
    /// A session as the start leaves it: agenda fir and year 024, settings in the folder's user.ini.
    /// </summary>
    internal AgendaSession Session()
    {
        AgendaSession session = new AgendaSession();
        session.Money.APIDataMain = main;
        session.Money.APIDataAgenda = Agenda();
        session.Money.APIDataProgram = program;
        session.Money.APIYear = AgendaQueries.GetYear(session.Money.APIDataAgenda, "024");
        session.ShortcutMenu = new ISettingsStore(session, "Settings", Path.Combine(data, "user.ini"));
        return session;
    }

    /// <summary>
    /// fir's two structure tables, which the option filters read, under the placeholder names and
    /// columns the code asks for: which groups are in the structure (flag, id), and the items (parent,
    /// group, name, item, id, code).
    /// </summary>
    protected void WriteStructure()
    {
        Write("fir/_1604388396.tsv", "_1604388412:bool\t_1604388829:int", "1\t5", "0\t6");
        Write("fir/_1604388832.tsv", "_1604388809:int\t_1604388856:int\t_1604388852:str\t_1604388753:int\t_1604388829:int\t_1604388772:str",
            "1\t6\tChild\t2\t12\tC", "0\t7\tAlpha\t3\t13\tA", "0\t5\tRoot\t1\t11\tR");
    }

    protected static string S(int id)
    {
        return StringTable.bct(id);
    }

    protected static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
    }

    protected static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }
}
