using System;
using System.IO;
using MonS3API;

/// <summary>
/// Example of the MonS3API library against the stand-in host (stubs/host): log in, add rows to
/// the "orders" table of agenda "shop" and read back those of at least 100, largest first.
/// Usage: mono Example.exe [host library] [data folder] [password]
/// (defaults: libMonS3Host.so and data/ next to Example.exe, "secret").
/// </summary>
class Program
{
	static int Main(string[] args)
	{
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		string host = args.Length > 0 ? args[0] : Path.Combine(dir, "libMonS3Host.so");
		string data = args.Length > 1 ? args[1] : Path.Combine(dir, "data");
		string password = args.Length > 2 ? args[2] : "secret";

		MonS3APIDataMain main = new MonS3APIDataMain();
		try
		{
			main.LoadDLL(host, "Example");
			main.SetDataPath(data);

			MonS3APIDataProgram program = main.GetProgramInstance();
			program.ConnectData();
			if (!program.Login(password))
			{
				Console.WriteLine("Wrong password.");
				return 1;
			}
			Console.WriteLine("Logged in as " + program.GetUserInfo().Name);

			MonS3APIDataAgenda agenda = main.GetAgendaInstance();
			agenda.SetAgenda("shop");
			agenda.ConnectData();
			agenda.DeleteAll("orders");
			AddOrder(agenda, "Alice", 120.50m, new DateTime(2024, 1, 15));
			AddOrder(agenda, "Bob", 80m, new DateTime(2024, 2, 3));
			AddOrder(agenda, "Carol", 310m, new DateTime(2024, 3, 20));

			MonS3APIDataWhatList what = new MonS3APIDataWhatList();
			what.AddAll();
			MonS3APIDataWhereList where = new MonS3APIDataWhereList();
			where.AddWhere("amount", MonS3APIDataWhereOperator.GreaterOrEqual, MonS3APIValue.CreateDecimal(100));
			MonS3APIDataSortList sort = new MonS3APIDataSortList();
			sort.AddSort("amount", MonS3APIDataSortType.Desc);

			MonS3APIDataSelectResult rows = agenda.GetRows("orders", what, where, sort);
			Console.WriteLine("{0} of {1} orders are at least 100:", rows.Count, agenda.GetRowCount("orders"));
			while (rows.Next())
				Console.WriteLine("  #{0} {1,-6} {2,8:0.00} {3:yyyy-MM-dd}", rows.GetColByName("id").AsInt, rows.GetColByName("customer").AsString,
					rows.GetColByName("amount").AsDecimal, rows.GetColByName("day").AsDate);
			return 0;
		}
		catch (MonS3APIException ex)
		{
			Console.WriteLine("{0}: {1}", ex.ExceptionType, ex.Message);
			return 1;
		}
		finally
		{
			main.UnLoadDLL();
		}
	}

	static void AddOrder(MonS3APIDataAgenda agenda, string customer, decimal amount, DateTime day)
	{
		MonS3APIDataValueList values = new MonS3APIDataValueList();
		values.AddValue("customer", MonS3APIValue.CreateString(customer));
		values.AddValue("amount", MonS3APIValue.CreateDecimal(amount));
		values.AddValue("day", MonS3APIValue.CreateDate(day));
		agenda.AddRow("orders", values);
	}
}
