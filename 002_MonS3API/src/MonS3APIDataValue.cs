using System.Collections.Generic;

namespace MonS3API
{
	/// <summary>
	/// A column and the value to write into it for AddRow and UpdateRows.
	/// </summary>
	public class MonS3APIDataValue
	{
		public readonly string Column;
		public readonly MonS3APIValue Value;

		public MonS3APIDataValue(string column, MonS3APIValue value)
		{
			Column = column;
			Value = value;
		}
	}

	public class MonS3APIDataValueList : List<MonS3APIDataValue>
	{
		public void AddValue(string column, MonS3APIValue value)
		{
			Add(new MonS3APIDataValue(column, value));
		}
	}
}
