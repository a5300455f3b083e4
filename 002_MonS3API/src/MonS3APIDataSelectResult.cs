using System;
using System.Collections.Generic;

namespace MonS3API
{
	/// <summary>
	/// Forward-only cursor over a GetRows reply; values are read from the shared parser stream only
	/// as Next is called.
	/// </summary>
	public class MonS3APIDataSelectResult
	{
		readonly MonS3APIDataBase _dataBase;
		readonly _MonS3APIParser _parser;

		int _position;
		readonly List<string> _columns = new List<string>();
        public readonly int Count;

        MonS3APIValueList _actRow = new MonS3APIValueList();

        public MonS3APIDataSelectResult(MonS3APIDataBase  dataBase, _MonS3APIParser parser)
		{
			_dataBase = dataBase;
			_parser = parser;
            _position = -1;
			Count = (int)parser.GetArray();
			// With no rows the reply holds no column list, so reading stops here and _columns
			// stays empty.
			if (Count == 0)
				return;
			int colCount = (int)parser.GetArray();
            _columns = new List<string>();
            _columns.Capacity = colCount;
			for (int i=0; i<colCount; i++)
			{
				_columns.Add(parser.GetStr());
			}
		}

		/// <summary>
		/// Each call clears the previous row first; values taken from it earlier lose their source
		/// row.
		/// </summary>
		public bool Next()
		{
			_actRow.Clear();
			_position++;

			if (_position >= Count)
				return false;

			for (int i = 0; i < _columns.Count; i++)
			{
				var val = new MonS3APIValue();
				// Every value is prefixed by a word giving its type; an unknown type adds an empty
				// value and reads no payload.
				_MonS3APIParser.ValType valType = (_MonS3APIParser.ValType)_parser._ReadWord();

				switch (valType)
				{
					case _MonS3APIParser.ValType.Int:
						val.AsInt = _parser._ReadInt();
						break;
					case _MonS3APIParser.ValType.Int64:
						val.AsInt64 = _parser._ReadInt64();
						break;
					case _MonS3APIParser.ValType.Ext:
						val.AsDecimal = _parser._ReadDecimal();
						break;
					case _MonS3APIParser.ValType.Str:
						val.AsString = _parser._ReadStr();
						break;
					case _MonS3APIParser.ValType.Bool:
						val.AsBool = _parser._ReadBool();
						break;
					case _MonS3APIParser.ValType.Date:
						val.AsDate = _parser._ReadDate();
						break;
                    case _MonS3APIParser.ValType.Time:
                        // Only the time of day is kept, dropping the date part used on the wire.
                        val.AsTime = _parser._ReadTime().TimeOfDay;
                        break;
					case _MonS3APIParser.ValType.DateTime:
						val.AsDateTime = _parser._ReadDateTime();
						break;
					case _MonS3APIParser.ValType.Data:
						val.AsData = _parser._ReadData();
						break;
				}

				_actRow.Add(val);
			}
			return true;
		}
		
		public MonS3APIValue GetColByName(string column)
		{
			// Matching lowercases only the requested name, so it works only when the stored column
			// names are lowercase.
			column = column.ToLower();
			for (int i = 0; i < _columns.Count; i++)
			{
				if (_columns[i] == column)
					return _actRow[i];
			}

			if (_dataBase.SettingErrorIfColNotFound)
				throw new MonS3APIException(MonS3APIExceptionType.ColNotFound, String.Empty);

			return new MonS3APIValue();
		}
	}
}
