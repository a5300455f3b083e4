using System.Collections.Generic;

namespace MonS3API
{
	/// <summary>
	/// One requested column name; "*" asks for all columns.
	/// </summary>
	public class MonS3APIDataWhat
	{
		public readonly string Value;

		public MonS3APIDataWhat(string value)
		{
			Value = value;
		}
	}

	public class MonS3APIDataWhatList : List<MonS3APIDataWhat>
	{
		public void AddAll()
		{
			Add(new MonS3APIDataWhat("*"));
		}
	}
}
