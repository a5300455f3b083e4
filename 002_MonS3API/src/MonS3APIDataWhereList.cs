using System.Collections.Generic;

namespace MonS3API
{
	/// <summary>
	/// A filter in infix order: conditions joined by AND/OR entries and grouped by brackets.
	/// </summary>
	public class MonS3APIDataWhereList : List<MonS3APIDataWhere>
	{
		public void AddWhere(string column, MonS3APIDataWhereOperator op, MonS3APIValue value)
		{
			Add(new MonS3APIDataWhere(column, op, value));
		}

		public void AddOperatorAND()
		{
			Add(new MonS3APIDataWhere(MonS3APIDataWhereType.OperatorAND));
		}

		public void AddOperatorOR()
		{
			Add(new MonS3APIDataWhere(MonS3APIDataWhereType.OperatorOR));
		}

		public void AddBracketStart()
		{
			Add(new MonS3APIDataWhere(MonS3APIDataWhereType.BracketStart));
		}

		public void AddBracketEnd()
		{
			Add(new MonS3APIDataWhere(MonS3APIDataWhereType.BracketEnd));
		}
	}
}
