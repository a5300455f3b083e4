using System;
using MonS3API;

/// <summary>
/// The host records a FilterManager filters: the table named after the AppResources value, read by
/// record id (column ID). It answers which columns the table has, whether a record exists and a
/// column's value as the filter compares it.
/// </summary>
internal sealed class RowSource
{
    private MonS3APIDataBase database;

    private string table;

    public RowSource(decimal version, MonS3APIDataBase database, int year, AppResources source)
    {
        this.database = database;
        this.table = source.ToString();
    }

    /// <summary>
    /// True when the table has the column with a data type of that kind.
    /// </summary>
    public bool HasColumn(string column, EntryMeta type)
    {
        foreach (MonS3APITableColumn item in this.database.GetTableColumns(this.table))
        {
            if (!string.Equals(item.Name, column, StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }
            switch (type)
            {
                case EntryMeta.CiselnaHodnota:
                    return item.DataType == MonS3APIColumnDataType.Int || item.DataType == MonS3APIColumnDataType.Int64 || item.DataType == MonS3APIColumnDataType.Ext;
                case EntryMeta.Datum:
                    return item.DataType == MonS3APIColumnDataType.Date || item.DataType == MonS3APIColumnDataType.DateTime;
                case EntryMeta.LogickaHodnota:
                    return item.DataType == MonS3APIColumnDataType.Bool;
                default:
                    return item.DataType == MonS3APIColumnDataType.Str;
            }
        }
        return false;
    }

    public bool HasRow(int id)
    {
        return this.database.GetRowExists(this.table, this.ById(id));
    }

    /// <summary>
    /// The value boxed as decimal, DateTime, bool or string by the column's type; null for an empty
    /// value or a missing record.
    /// </summary>
    public object GetValue(string column, int id)
    {
        MonS3APIDataSelectResult row = AgendaQueries.Select(this.database, this.table, this.ById(id), null, null, 0, 1);
        if (row == null)
        {
            return null;
        }
        MonS3APIValue value = row.GetColByName(column);
        switch (value.ValType)
        {
            case _MonS3APIParser.ValType.Empty:
                return null;
            case _MonS3APIParser.ValType.Int:
            case _MonS3APIParser.ValType.Int64:
            case _MonS3APIParser.ValType.Ext:
                return value.AsDecimal;
            case _MonS3APIParser.ValType.Date:
            case _MonS3APIParser.ValType.DateTime:
                return value.AsDateTime;
            case _MonS3APIParser.ValType.Bool:
                return value.AsBool;
            default:
                return value.AsString;
        }
    }

    /// <summary>
    /// The host gives no display names, so a column is shown by its name.
    /// </summary>
    public string GetCaption(string column)
    {
        return column;
    }

    private MonS3APIDataWhereList ById(int id)
    {
        MonS3APIDataWhereList where = new MonS3APIDataWhereList();
        where.AddWhere("ID", MonS3APIDataWhereOperator.Equal, MonS3APIValue.CreateInt(id));
        return where;
    }
}
