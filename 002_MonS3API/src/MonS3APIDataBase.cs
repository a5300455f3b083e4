using System;

namespace MonS3API
{
	/// <summary>
	/// Wraps one native data object, identified by its GUID bytes, and routes every call through
	/// the parent's loaded library.
	/// </summary>
	public class MonS3APIDataBase
	{
		readonly MonS3APIDataMain _parent;
		readonly byte[] _objectGUID;

		/// <summary>
		/// When true, GetColByName on a result from this object throws ColNotFound for an unknown
		/// column; otherwise it returns an empty value.
		/// </summary>
		public bool SettingErrorIfColNotFound = false;

		public MonS3APIDataBase(MonS3APIDataMain parent, byte[] objectGUID)
		{
			_parent = parent;
			_objectGUID = objectGUID;
		}

		public int SettingsLockTimeout
		{
			get
			{
				_MonS3APIParser parser = _CreateParser("DatabaseGetSettingsLockTimeout");
				parser.Call();
				return parser.GetInt();
			}
			set
			{
				_MonS3APIParser parser = _CreateParser("DatabaseSetSettingsLockTimeout");
				parser.AddInt(value);
				parser.Call();
			}
		}

		/// <summary>
		/// Runs on the finalizer thread; ignoreErrors lets it build a parser even after the parent
		/// has unloaded the library.
		/// </summary>
		~MonS3APIDataBase()
		{
			_MonS3APIParser parser = _CreateParser("DatabaseDestructor", true);
			parser.Call();
		}


		// Service
		public void ConnectData()
		{
			_MonS3APIParser parser = _CreateParser("DatabaseConnectData");
			parser.Call();
		}

		public void DisconnectData()
		{
			_MonS3APIParser parser = _CreateParser("DatabaseDisconnectData");
			parser.Call();
		}

		public MonS3APITableList GetTableList()
		{
			_MonS3APIParser parser = _CreateParser("DatabaseGetTableList");
			parser.Call();

			// Each table record is read as a name followed by three right bytes, in exactly this
			// order, so the reads must match the native layout.
			uint count = parser.GetArray();
			MonS3APITableList list = new MonS3APITableList();
			list.Capacity = (int)count;
			for (int i = 0; i < count; i++)
			{
				string name = parser.GetStr();
				MonS3APIRight right = (MonS3APIRight)parser.GetByte();
				MonS3APIRight dataRight = (MonS3APIRight)parser.GetByte();
				MonS3APIRight dataReadOnly = (MonS3APIRight)parser.GetByte();
				MonS3APITable table = new MonS3APITable(name, right, dataRight, dataReadOnly);
				list.Add(table);
			}
			return list;
		}

		public MonS3APITableColumnList GetTableColumns(string TableName)
		{
			_MonS3APIParser parser = _CreateParser("DatabaseGetTableColumns");
			parser.AddStr(TableName);
			parser.Call();

			// Each column record is a name, a data type byte and a cardinal width, read in that
			// order.
			uint count = parser.GetArray();
			MonS3APITableColumnList list = new MonS3APITableColumnList();
			list.Capacity = (int)count;
			for (int i = 0; i < count; i++)
			{
				string name = parser.GetStr();
				MonS3APIColumnDataType dataType = (MonS3APIColumnDataType)parser.GetByte();
				int width = (int)parser.GetCardinal();
				MonS3APITableColumn column = new MonS3APITableColumn(name, dataType, width);
				list.Add(column);
			}

			return list;
		}

		public void TransactionStart()
		{
			_MonS3APIParser parser = _CreateParser("DatabaseTransactionStart");
			parser.Call();
		}

		public void TransactionCommit()
		{
			_MonS3APIParser parser = _CreateParser("DatabaseTransactionCommit");
			parser.Call();
		}

		public void TransactionRollback()
		{
			// Errors are ignored so a rollback can run during cleanup without masking the original
			// failure.
			_MonS3APIParser parser = _CreateParser("DatabaseTransactionRollback", true);
			parser.Call();
		}

		public bool GetRowExists(string table, MonS3APIDataWhereList where = null)
		{
			_MonS3APIParser parser = _CreateParser("DatabaseGetRowsExists");
			parser.AddStr(table);
			_DataWhereListIntoParser(parser, where);
			parser.Call();
			bool ret = parser.GetBool();
			return ret;
		}

		public int GetRowCount(string table, MonS3APIDataWhereList where = null)
		{
			_MonS3APIParser parser = _CreateParser("DatabaseGetRowsCount");
			parser.AddStr(table);
			_DataWhereListIntoParser(parser, where);
			parser.Call();
			int ret = (int)parser.GetCardinal();
			return ret;
		}

		/// <summary>
		/// The request is written as table, column list, filter, sort, then from and limit; the
		/// native side reads them in this order.
		/// </summary>
		public MonS3APIDataSelectResult GetRows(string table, MonS3APIDataWhatList what, MonS3APIDataWhereList where = null, MonS3APIDataSortList sort = null, int from = 0, int limit = -1)
		{
			_MonS3APIParser parser = _CreateParser("DatabaseGetRows");
			parser.AddStr(table);
			_DataWhatListIntoParser(parser, what);
			_DataWhereListIntoParser(parser, where);
			_DataSortListIntoParser(parser, sort);
			parser.AddInt(from);
			parser.AddInt(limit);
			parser.Call();
			// The result keeps this parser and reads rows from it lazily, so the parser must stay
			// alive while rows are walked.
			MonS3APIDataSelectResult ret = new MonS3APIDataSelectResult(this, parser);

			return ret;
		}

		public int AddRow(string table, MonS3APIDataValueList values)
		{
			_MonS3APIParser parser = _CreateParser("DatabaseAddRow");
			parser.AddStr(table);
			_DataValueListIntoParser(parser, values);
			parser.Call();
			int ret = parser.GetInt();
			return ret;
		}

		public int UpdateRows(string table, MonS3APIDataValueList values, MonS3APIDataWhereList where = null)
		{
			_MonS3APIParser parser = _CreateParser("DatabaseUpdateRows");
			parser.AddStr(table);
			_DataValueListIntoParser(parser, values);
			_DataWhereListIntoParser(parser, where);
			parser.Call();
			int ret = parser.GetInt();
			return ret;
		}

		/// <summary>
		/// Unlike UpdateRows, the filter has no default here; passing null still sends an empty
		/// filter array.
		/// </summary>
		public int DeleteRows(string table, MonS3APIDataWhereList where)
		{
			_MonS3APIParser parser = _CreateParser("DatabaseDeleteRows");
			parser.AddStr(table);
			_DataWhereListIntoParser(parser, where);
			parser.Call();
			int ret = parser.GetInt();
			return ret;
		}

		public int DeleteAll(string table)
		{
			_MonS3APIParser parser = _CreateParser("DatabaseDeleteAll");
			parser.AddStr(table);
			parser.Call();
			int ret = parser.GetInt();
			return ret;
		}
		#region internal
		protected _MonS3APIParser _CreateParser(string func, bool ignoreErrors = false)
		{
			return _parent._CreateParser(func, _objectGUID, ignoreErrors);
		}

		/// <summary>
		/// A null list is not handled here and throws, so GetRows always needs a column list;
		/// AddAll gives one entry, "*".
		/// </summary>
		void _DataWhatListIntoParser(_MonS3APIParser parser, MonS3APIDataWhatList list)
		{
			parser.AddArray((uint)list.Count);
			foreach (MonS3APIDataWhat val in list)
			{
				parser.AddStr(val.Value);
			}
		}

		/// <summary>
		/// A null list is sent as an empty array, so callers can omit the filter.
		/// </summary>
		void _DataWhereListIntoParser(_MonS3APIParser parser, MonS3APIDataWhereList list)
		{
			if (list == null)
			{
				parser.AddArray(0);
				return;
			}
			parser.AddArray((uint)list.Count);
			foreach (MonS3APIDataWhere val in list)
			{
				// Only entries of type Where carry a column, operator and values; any other type
				// is sent as the type byte alone.
				parser.AddByte((byte)val.Type);
				if (val.Type == MonS3APIDataWhereType.Where)
				{
					parser.AddStr(val.Column);
					parser.AddByte((byte)val.Operator);
					_ValueListIntoParser(parser, val.Values);
				}
			}
		}
		

		void _DataSortListIntoParser(_MonS3APIParser parser, MonS3APIDataSortList list)
		{
			if (list == null)
			{
				parser.AddArray(0);
				return;
			}
			parser.AddArray((uint)list.Count);
			foreach (MonS3APIDataSort val in list)
			{
				parser.AddStr(val.Column);
				parser.AddByte((byte)val.Type);
			}
		}

		/// <summary>
		/// There is no null check, so AddRow and UpdateRows need a value list.
		/// </summary>
		void _DataValueListIntoParser(_MonS3APIParser parser, MonS3APIDataValueList list)
		{
			parser.AddArray((uint)list.Count);
			foreach (MonS3APIDataValue val in list)
			{
				parser.AddStr(val.Column);
				_ValueIntoParser(parser, val.Value);
			}
		}

		void _ValueListIntoParser(_MonS3APIParser parser, MonS3APIValueList list)
		{
			parser.AddArray((uint)list.Count);
			foreach (MonS3APIValue val in list)
			{
				_ValueIntoParser(parser, val);
			}
		}

		/// <summary>
		/// Each value is sent with the writer matching its ValType; any other type goes as an empty
		/// value.
		/// </summary>
		void _ValueIntoParser(_MonS3APIParser parser, MonS3APIValue val)
		{
			switch (val.ValType)
			{
				case _MonS3APIParser.ValType.Int:
					parser.AddInt(val.AsInt);
					break;
				case _MonS3APIParser.ValType.Int64:
					parser.AddInt64(val.AsInt64);
					break;
				case _MonS3APIParser.ValType.Ext:
					parser.AddExt(val.AsDecimal);
					break;
				case _MonS3APIParser.ValType.Str:
					parser.AddStr(val.AsString);
					break;
				case _MonS3APIParser.ValType.Bool:
					parser.AddBool(val.AsBool);
					break;
				case _MonS3APIParser.ValType.Date:
					parser.AddDate(val.AsDate);
					break;
				case _MonS3APIParser.ValType.Time:
					// A time of day travels as a full DateTime anchored on 1 January 2000; for
					// example 13:30 becomes 2000-01-01 13:30.
					parser.AddTime(new DateTime(2000, 1, 1).Add(val.AsTime));
					break;
				case _MonS3APIParser.ValType.DateTime:
					parser.AddDateTime(val.AsDateTime);
					break;
				case _MonS3APIParser.ValType.Data:
					parser.AddData(val.AsData);
					break;
				default:
					parser.AddEmpty();
					break;
			}
		}

		/// <summary>
		/// Reads one agenda record as seven fields in fixed order; GetListAgend and GetAgendaInfo
		/// share this layout.
		/// </summary>
		public MonS3APIAgenda _ParseAgendaInfo(_MonS3APIParser parser)
		{
			string visibleName = parser.GetStr();
			string name = parser.GetStr();
			string ic = parser.GetStr();
			MonS3APIRight right = (MonS3APIRight)parser.GetByte();
			string ext = parser.GetStr();
			bool isDemo = parser.GetBool();
			string poznamka = parser.GetStr();
			MonS3APIAgenda a = new MonS3APIAgenda(visibleName, name, ic, right, ext, isDemo, poznamka);
			return a;
		}
		#endregion
	}
}
