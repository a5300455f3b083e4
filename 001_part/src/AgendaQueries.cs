using System;
using System.Data;
using System.Globalization;
using MonS3API;

/// <summary>
/// Reads from the host's tables: the year record of an agenda and rows selected by condition texts.
/// </summary>
internal static class AgendaQueries
{
    public static MonS3APIYear GetYear(MonS3APIDataAgenda agenda, string yearExt)
    {
        foreach (MonS3APIYear year in agenda.GetYearList())
        {
            if (string.Equals(year.Ext, yearExt, StringComparison.OrdinalIgnoreCase))
            {
                return year;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null when no row matches; otherwise the result already stands on its first row.
    /// With no column list, all columns are read.
    /// </summary>
    public static MonS3APIDataSelectResult Select(MonS3APIDataBase database, string table, MonS3APIDataWhereList where, MonS3APIDataWhatList what, MonS3APIDataSortList sort, int from, int limit)
    {
        if (what == null)
        {
            what = new MonS3APIDataWhatList();
            what.AddAll();
        }
        MonS3APIDataSelectResult result = database.GetRows(table, what, where, sort, from, limit);
        if (!result.Next())
        {
            return null;
        }
        return result;
    }

    /// <summary>
    /// The same query as Select, read into a table whose columns are the table's columns with their
    /// types; an empty value is DBNull. With addKey the table starts with a Guid key column, as the
    /// other lists an ImportJob shows have.
    /// </summary>
    public static DataTable SelectTable(MonS3APIDataBase database, string table, MonS3APIDataWhereList where, MonS3APIDataWhatList what, MonS3APIDataSortList sort, int from, int limit, bool addKey)
    {
        DataTable result = new DataTable(table);
        if (addKey)
        {
            result.Columns.Add(StringTable.bct(1604394223), typeof(Guid));
        }
        MonS3APITableColumnList columns = database.GetTableColumns(table);
        foreach (MonS3APITableColumn column in columns)
        {
            result.Columns.Add(column.Name, ColumnTypes[(int)column.DataType]);
        }
        MonS3APIDataSelectResult rows = Select(database, table, where, what, sort, from, limit);
        if (rows != null)
        {
            do
            {
                DataRow row = result.NewRow();
                if (addKey)
                {
                    row[0] = Guid.NewGuid();
                }
                foreach (MonS3APITableColumn column in columns)
                {
                    row[column.Name] = ColumnValue(rows.GetColByName(column.Name), column.DataType);
                }
                result.Rows.Add(row);
            }
            while (rows.Next());
        }
        return result;
    }

    // Indexed by MonS3APIColumnDataType: Empty, Int, Int64, Ext, Str, Bool, Date, Time, DateTime, Data.
    private static readonly Type[] ColumnTypes = { typeof(string), typeof(int), typeof(long), typeof(decimal), typeof(string), typeof(bool), typeof(DateTime), typeof(TimeSpan), typeof(DateTime), typeof(byte[]) };

    private static object ColumnValue(MonS3APIValue value, MonS3APIColumnDataType type)
    {
        if (value.ValType == _MonS3APIParser.ValType.Empty)
        {
            return DBNull.Value;
        }
        switch (type)
        {
            case MonS3APIColumnDataType.Int: return value.AsInt;
            case MonS3APIColumnDataType.Int64: return value.AsInt64;
            case MonS3APIColumnDataType.Ext: return value.AsDecimal;
            case MonS3APIColumnDataType.Bool: return value.AsBool;
            case MonS3APIColumnDataType.Date: return value.AsDate;
            case MonS3APIColumnDataType.Time: return value.AsTime;
            case MonS3APIColumnDataType.DateTime: return value.AsDateTime;
            case MonS3APIColumnDataType.Data: return value.AsData;
            default: return value.AsString;
        }
    }

    public static class Conditions
    {
        private static readonly string[] Operators = { "<>", "!=", "<=", ">=", "=", "<", ">", " LIKE " };

        private static readonly MonS3APIDataWhereOperator[] OperatorKinds = { MonS3APIDataWhereOperator.NotEqual, MonS3APIDataWhereOperator.NotEqual, MonS3APIDataWhereOperator.LessOrEqual, MonS3APIDataWhereOperator.GreaterOrEqual, MonS3APIDataWhereOperator.Equal, MonS3APIDataWhereOperator.Less, MonS3APIDataWhereOperator.Greater, MonS3APIDataWhereOperator.Like };

        /// <summary>
        /// Each text is one condition "[WHERE|AND|OR] column operator value"; the conditions are
        /// joined with AND, or with OR where a text starts with OR. A value in single quotes is text,
        /// true/false a bool, a whole number an int, a number with a '.' a decimal. A text of any
        /// other form throws FormatException.
        /// </summary>
        public static MonS3APIDataWhereList Create(string[] conditions)
        {
            MonS3APIDataWhereList where = new MonS3APIDataWhereList();
            foreach (string condition in conditions)
            {
                string text = condition.Trim();
                bool or = StartsWithWord(ref text, "OR");
                if (!or && !StartsWithWord(ref text, "WHERE"))
                {
                    StartsWithWord(ref text, "AND");
                }
                int position = -1;
                int kind = 0;
                for (int i = 0; i < Operators.Length; i++)
                {
                    int found = text.IndexOf(Operators[i], StringComparison.OrdinalIgnoreCase);
                    if (found >= 0 && (position < 0 || found < position))
                    {
                        position = found;
                        kind = i;
                    }
                }
                string column = position > 0 ? text.Substring(0, position).Trim() : string.Empty;
                if (column.Length == 0 || column.IndexOf(' ') >= 0)
                {
                    throw new FormatException(condition);
                }
                if (where.Count > 0)
                {
                    if (or)
                    {
                        where.AddOperatorOR();
                    }
                    else
                    {
                        where.AddOperatorAND();
                    }
                }
                where.AddWhere(column, OperatorKinds[kind], ParseValue(text.Substring(position + Operators[kind].Length).Trim(), condition));
            }
            return where;
        }

        private static bool StartsWithWord(ref string text, string word)
        {
            if (text.Length > word.Length && text.StartsWith(word, StringComparison.OrdinalIgnoreCase) && char.IsWhiteSpace(text[word.Length]))
            {
                text = text.Substring(word.Length).Trim();
                return true;
            }
            return false;
        }

        private static MonS3APIValue ParseValue(string text, string condition)
        {
            int number;
            decimal amount;
            bool flag;
            if (text.Length >= 2 && text[0] == '\'' && text[text.Length - 1] == '\'')
            {
                return MonS3APIValue.CreateString(text.Substring(1, text.Length - 2).Replace("''", "'"));
            }
            if (bool.TryParse(text, out flag))
            {
                return MonS3APIValue.CreateBool(flag);
            }
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return MonS3APIValue.CreateInt(number);
            }
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
            {
                return MonS3APIValue.CreateDecimal(amount);
            }
            throw new FormatException(condition);
        }

        /// <summary>
        /// Appends the conditions, joined as Create joins them; the caller writes the
        /// operator before them and any brackets.
        /// </summary>
        public static void Append(ref MonS3APIDataWhereList where, string[] conditions)
        {
            where.AddRange(Create(conditions));
        }

        /// <summary>
        /// A date as a condition value: quoted text in ISO form, which the host turns into the date
        /// column's type.
        /// </summary>
        public static string DateValue(DateTime date)
        {
            return "'" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
        }

        /// <summary>
        /// Appends the conditions joined with OR; the caller writes the operator before them and
        /// any brackets.
        /// </summary>
        public static void AppendAny(ref MonS3APIDataWhereList where, string[] conditions)
        {
            for (int i = 0; i < conditions.Length; i++)
            {
                if (i > 0)
                {
                    where.AddOperatorOR();
                }
                where.AddRange(Create(new string[] { conditions[i] }));
            }
        }
    }
}
