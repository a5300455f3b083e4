using System;
using System.Collections.Generic;

namespace MonS3API
{
	/// <summary>
	/// One sort key, a column and a direction, sent as a string and a byte.
	/// </summary>
	public class MonS3APIDataSort
	{
		public readonly string Column;
		public readonly MonS3APIDataSortType Type;

		public MonS3APIDataSort(string column, MonS3APIDataSortType type)
		{
			Column = column;
			Type = type;
		}
	}

	public class MonS3APIDataSortList : List<MonS3APIDataSort>
	{
		public void AddSort(string column, MonS3APIDataSortType type)
		{
			Add(new MonS3APIDataSort(column, type));
		}
	}
}
