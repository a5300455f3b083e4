using System;
using System.Globalization;

namespace MonS3API
{
	/// <summary>
	/// One typed value of a filter, a written column or a result row. A new value is empty; each
	/// setter also sets ValType. The getters convert from the stored type where they can and give
	/// the type's default (0, "", false, DateTime.MinValue) when the value is empty or does not
	/// convert.
	/// </summary>
	public class MonS3APIValue
	{
		object _value;

		public _MonS3APIParser.ValType ValType { get; private set; }

		public static MonS3APIValue CreateInt(int value) { return new MonS3APIValue { AsInt = value }; }
		public static MonS3APIValue CreateDecimal(decimal value) { return new MonS3APIValue { AsDecimal = value }; }
		public static MonS3APIValue CreateString(string value) { return new MonS3APIValue { AsString = value }; }
		public static MonS3APIValue CreateBool(bool value) { return new MonS3APIValue { AsBool = value }; }
		public static MonS3APIValue CreateDate(DateTime value) { return new MonS3APIValue { AsDate = value }; }

		void _Set(_MonS3APIParser.ValType type, object value)
		{
			ValType = type;
			_value = value;
		}

		public int AsInt
		{
			get { return (int)AsInt64; }
			set { _Set(_MonS3APIParser.ValType.Int, value); }
		}

		public long AsInt64
		{
			get
			{
				if (ValType == _MonS3APIParser.ValType.Int || ValType == _MonS3APIParser.ValType.Int64)
					return Convert.ToInt64(_value);
				return (long)decimal.Truncate(AsDecimal);
			}
			set { _Set(_MonS3APIParser.ValType.Int64, value); }
		}

		public decimal AsDecimal
		{
			get
			{
				switch (ValType)
				{
					case _MonS3APIParser.ValType.Int:
					case _MonS3APIParser.ValType.Int64:
					case _MonS3APIParser.ValType.Ext:
						return Convert.ToDecimal(_value);
					case _MonS3APIParser.ValType.Bool:
						return (bool)_value ? 1 : 0;
					case _MonS3APIParser.ValType.Str:
						decimal d;
						return decimal.TryParse((string)_value, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0;
				}
				return 0;
			}
			set { _Set(_MonS3APIParser.ValType.Ext, value); }
		}

		public string AsString
		{
			get
			{
				if (ValType == _MonS3APIParser.ValType.Empty || ValType == _MonS3APIParser.ValType.Data)
					return string.Empty;
				return Convert.ToString(_value, CultureInfo.InvariantCulture);
			}
			set { _Set(_MonS3APIParser.ValType.Str, value); }
		}

		public bool AsBool
		{
			get
			{
				if (ValType == _MonS3APIParser.ValType.Bool)
					return (bool)_value;
				bool b;
				if (ValType == _MonS3APIParser.ValType.Str && bool.TryParse((string)_value, out b))
					return b;
				return AsDecimal != 0;
			}
			set { _Set(_MonS3APIParser.ValType.Bool, value); }
		}

		public DateTime AsDate
		{
			get { return _AsDateTime(); }
			set { _Set(_MonS3APIParser.ValType.Date, value); }
		}

		public TimeSpan AsTime
		{
			get
			{
				if (ValType == _MonS3APIParser.ValType.Time)
					return (TimeSpan)_value;
				return _AsDateTime().TimeOfDay;
			}
			set { _Set(_MonS3APIParser.ValType.Time, value); }
		}

		public DateTime AsDateTime
		{
			get { return _AsDateTime(); }
			set { _Set(_MonS3APIParser.ValType.DateTime, value); }
		}

		public byte[] AsData
		{
			get { return ValType == _MonS3APIParser.ValType.Data ? (byte[])_value : new byte[0]; }
			set { _Set(_MonS3APIParser.ValType.Data, value); }
		}

		DateTime _AsDateTime()
		{
			switch (ValType)
			{
				case _MonS3APIParser.ValType.Date:
				case _MonS3APIParser.ValType.DateTime:
					return (DateTime)_value;
				case _MonS3APIParser.ValType.Time:
					return DateTime.MinValue.Add((TimeSpan)_value);
				case _MonS3APIParser.ValType.Str:
					DateTime d;
					return DateTime.TryParse((string)_value, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
			}
			return DateTime.MinValue;
		}
	}
}
