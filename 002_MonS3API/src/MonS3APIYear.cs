using System;

namespace MonS3API
{
	/// <summary>
	/// One accounting year of the agenda: its number, its date range, the right to it and its file extension.
	/// </summary>
	public class MonS3APIYear
	{
		public readonly int Year;
		public readonly DateTime DateFrom;
		public readonly DateTime DateTo;
		public readonly MonS3APIRight Right;
		public readonly string Ext;

		public MonS3APIYear(int year, DateTime dateFrom, DateTime dateTo, MonS3APIRight right, string ext)
		{
			Year = year;
			DateFrom = dateFrom;
			DateTo = dateTo;
			Right = right;
			Ext = ext;
		}
	}
}
