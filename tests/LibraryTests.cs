using System;
using System.Collections.Generic;
using System.IO;
using landario;
using MonS3API;
using Xunit;

/// <summary>
/// The MonS3API library through its real classes against the stand-in host (stubs/host), on a
/// data folder of its own per test.
/// </summary>
public class LibraryTests : HostData
{
	public LibraryTests()
	{
		Write("fir/items.tsv", "id:int\tname:str:20\tamount:ext\tyear:int\tactive:bool\tday:date",
			"1\tAlpha\t100.50\t2024\t1\t2024-01-05", "2\tBeta\t5500\t2024\t0\t2024-02-01",
			"3\tGamma\t20\t2023\t1\t2023-03-01", "4\tDelta\t7000\t2024\t0\t2024-04-01");
	}

	static MonS3APIDataWhereList Where(string column, MonS3APIDataWhereOperator op, MonS3APIValue value)
	{
		MonS3APIDataWhereList where = new MonS3APIDataWhereList();
		where.AddWhere(column, op, value);
		return where;
	}

	static MonS3APIDataWhatList All()
	{
		MonS3APIDataWhatList what = new MonS3APIDataWhatList();
		what.AddAll();
		return what;
	}

	static MonS3APIExceptionType Error(Action action)
	{
		return Assert.Throws<MonS3APIException>(action).ExceptionType;
	}

	[Fact]
	public void UnloadEndsCallsAndFinalizersStayQuiet()
	{
		Assert.Equal(MonS3APIExceptionType.FileNotFound, Error(() => new MonS3APIDataMain().LoadDLL(Path.Combine(data, "none.so"), "tests")));
		main.GetProgramInstance();
		main.UnLoadDLL();
		GC.Collect();
		GC.WaitForPendingFinalizers();
		Assert.Equal(MonS3APIExceptionType.DLLNotLoaded, Error(() => main.FindData()));
	}

	[Fact]
	public void SetDataPathIsWhatFindDataAnswers()
	{
		Assert.Equal(data, main.FindData());
	}

	[Fact]
	public void LoginTakesOnlyTheRightPassword()
	{
		MonS3APIDataProgram program = main.GetProgramInstance();
		program.ConnectData();
		Assert.False(program.Login("wrong"));
		Assert.Equal(MonS3APILoginInformation.NotLoggedIn, program.GetLoginInformation());
		Assert.True(program.Login("secret"));
		Assert.Equal(MonS3APILoginInformation.LoggedIn, program.GetLoginInformation());
	}

	[Fact]
	public void UserInfoAndRightsOfTheLoggedInUser()
	{
		Agenda();
		MonS3APIUserInfo user = program.GetUserInfo();
		Assert.Equal("Admin", user.Name);
		Assert.Equal(7, user.UserID);
		Assert.Equal("G1", user.UserGroupID);
		MonS3APIUserRightList rights = program.GetUserRights();
		Assert.Equal(2, rights.Count);
		Assert.Equal("Write", rights[1].Right);
		Assert.Equal("Admins", rights[1].Group);
	}

	[Fact]
	public void AgendaListByExtAndAgendaInfo()
	{
		MonS3APIAgendaList agendas = main.GetProgramInstance().GetListAgend();
		Assert.Equal("Demo s.r.o.", agendas.GetByExt("DEM").Name);
		Assert.Equal("fir", agendas.GetFirstNoDemo().Ext);
		Assert.Equal("87654321", main.GetProgramInstance().GetAgendaInfo("fir").IC);
		MonS3APIAgenda info = Agenda().GetAgendaInfo();
		Assert.Equal("Firma", info.VisibleName);
		Assert.Equal("main", info.Poznamka);
		Assert.False(info.IsDemo);
	}

	[Fact]
	public void YearListOfTheAgenda()
	{
		List<MonS3APIYear> years = Agenda().GetYearList();
		Assert.Equal(2, years.Count);
		Assert.Equal(2024, years[1].Year);
		Assert.Equal("024", years[1].Ext);
		Assert.Equal(new DateTime(2024, 12, 31), years[1].DateTo);
		Assert.Equal(MonS3APIRight.Write, years[0].Right);
	}

	[Fact]
	public void TableListAndColumns()
	{
		MonS3APIDataAgenda agenda = Agenda();
		Assert.Equal("items", Assert.Single(agenda.GetTableList()).Name);
		MonS3APITableColumnList columns = agenda.GetTableColumns("ITEMS");
		Assert.Equal(6, columns.Count);
		Assert.Equal("name", columns[1].Name);
		Assert.Equal(MonS3APIColumnDataType.Str, columns[1].DataType);
		Assert.Equal(20, columns[1].Width);
		Assert.Equal(MonS3APIColumnDataType.Ext, columns[2].DataType);
	}

	[Fact]
	public void RowCountAndExists()
	{
		MonS3APIDataAgenda agenda = Agenda();
		Assert.Equal(4, agenda.GetRowCount("items"));
		Assert.Equal(3, agenda.GetRowCount("items", Where("year", MonS3APIDataWhereOperator.Equal, MonS3APIValue.CreateInt(2024))));
		Assert.True(agenda.GetRowExists("items", Where("name", MonS3APIDataWhereOperator.Equal, MonS3APIValue.CreateString("beta"))));
		Assert.False(agenda.GetRowExists("items", Where("year", MonS3APIDataWhereOperator.Greater, MonS3APIValue.CreateInt(2024))));
	}

	[Fact]
	public void GetRowsFiltersSortsAndPages()
	{
		MonS3APIDataAgenda agenda = Agenda();
		// year = 2024 AND (active OR amount > 5000): Alpha, Beta, Delta; by amount descending: Delta, Beta, Alpha
		MonS3APIDataWhereList where = Where("year", MonS3APIDataWhereOperator.Equal, MonS3APIValue.CreateInt(2024));
		where.AddOperatorAND();
		where.AddBracketStart();
		where.AddWhere("active", MonS3APIDataWhereOperator.Equal, MonS3APIValue.CreateBool(true));
		where.AddOperatorOR();
		where.AddWhere("amount", MonS3APIDataWhereOperator.Greater, MonS3APIValue.CreateDecimal(5000));
		where.AddBracketEnd();
		MonS3APIDataSortList sort = new MonS3APIDataSortList();
		sort.AddSort("amount", MonS3APIDataSortType.Desc);
		MonS3APIDataSelectResult rows = agenda.GetRows("items", All(), where, sort, 1, 2);
		Assert.Equal(2, rows.Count);
		Assert.True(rows.Next());
		Assert.Equal("Beta", rows.GetColByName("NAME").AsString);
		Assert.True(rows.Next());
		Assert.Equal(100.50m, rows.GetColByName("amount").AsDecimal);
		Assert.Equal(new DateTime(2024, 1, 5), rows.GetColByName("day").AsDate);
		Assert.True(rows.GetColByName("active").AsBool);
		Assert.False(rows.Next());

		MonS3APIDataSelectResult none = agenda.GetRows("items", All(), Where("name", MonS3APIDataWhereOperator.Equal, MonS3APIValue.CreateString("Omega")));
		Assert.Equal(0, none.Count);
		Assert.False(none.Next());
	}

	[Fact]
	public void AddUpdateDeleteChangeStoredRows()
	{
		MonS3APIDataAgenda agenda = Agenda();
		MonS3APIDataValueList values = new MonS3APIDataValueList();
		values.AddValue("name", MonS3APIValue.CreateString("Epsilon"));
		values.AddValue("year", MonS3APIValue.CreateInt(2023));
		Assert.Equal(5, agenda.AddRow("items", values));

		MonS3APIDataValueList update = new MonS3APIDataValueList();
		update.AddValue("amount", MonS3APIValue.CreateDecimal(1.25m));
		Assert.Equal(2, agenda.UpdateRows("items", update, Where("year", MonS3APIDataWhereOperator.Equal, MonS3APIValue.CreateInt(2023))));
		MonS3APIDataSelectResult row = agenda.GetRows("items", All(), Where("id", MonS3APIDataWhereOperator.Equal, MonS3APIValue.CreateInt(5)));
		Assert.True(row.Next());
		Assert.Equal(1.25m, row.GetColByName("amount").AsDecimal);

		Assert.Equal(3, agenda.DeleteRows("items", Where("year", MonS3APIDataWhereOperator.Equal, MonS3APIValue.CreateInt(2024))));
		Assert.Equal(2, agenda.DeleteAll("items"));
		Assert.Equal(0, agenda.GetRowCount("items"));
	}

	[Fact]
	public void RollbackRestoresRows()
	{
		MonS3APIDataAgenda agenda = Agenda();
		agenda.TransactionStart();
		agenda.DeleteAll("items");
		Assert.Equal(0, agenda.GetRowCount("items"));
		agenda.TransactionRollback();
		Assert.Equal(4, agenda.GetRowCount("items"));
	}

	[Fact]
	public void UnknownColumnRaisesOnlyUnderTheSetting()
	{
		MonS3APIDataAgenda agenda = Agenda();
		MonS3APIDataSelectResult rows = agenda.GetRows("items", All());
		rows.Next();
		Assert.Equal(0, rows.GetColByName("missing").AsInt);
		agenda.SettingErrorIfColNotFound = true;
		Assert.Equal(MonS3APIExceptionType.ColNotFound, Error(() => rows.GetColByName("missing")));
	}

	[Fact]
	public void MoneyConnectDataPassesOverAlreadyConnected()
	{
		MoneyProperty money = new MoneyProperty();
		money.APIDataAgenda = Agenda();
		money.APIDataProgram = main.GetProgramInstance();
		money.APIDataProgram.ConnectData();
		money.ConnectData();
		Assert.Equal(MonS3APIExceptionType.AlreadyConnected, Error(() => money.APIDataAgenda.ConnectData()));
	}
}
