using MonS3API;

/// <summary>
/// Reads settings of one accounting year from the agenda: a setting is a column of a host table, taken
/// from the row whose year column holds the year.
/// </summary>
internal sealed class YearMenuBuilder
{
    private MonS3APIDataAgenda agenda;

    private string yearColumn;

    private int year;

    public YearMenuBuilder(MonS3APIDataAgenda agenda, string yearColumn, int year)
    {
        this.agenda = agenda;
        this.yearColumn = yearColumn;
        this.year = year;
    }

    /// <summary>
    /// Returns the default when the table has no row for the year.
    /// </summary>
    public string GetValue(string table, string column, string defaultValue)
    {
        MonS3APIDataWhereList where = new MonS3APIDataWhereList();
        where.AddWhere(this.yearColumn, MonS3APIDataWhereOperator.Equal, MonS3APIValue.CreateInt(this.year));
        MonS3APIDataSelectResult row = AgendaQueries.Select(this.agenda, table, where, null, null, 0, 1);
        if (row == null)
        {
            return defaultValue;
        }
        return row.GetColByName(column).AsString;
    }
}
