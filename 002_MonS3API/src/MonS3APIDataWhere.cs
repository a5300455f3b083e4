using System;

namespace MonS3API
{
	/// <summary>
	/// One filter entry; the type-only constructor makes an entry that carries no column, operator
	/// or values.
	/// </summary>
	public class MonS3APIDataWhere
	{
		public readonly MonS3APIDataWhereType Type;
		public readonly string Column;
		public readonly MonS3APIDataWhereOperator Operator;
		public readonly MonS3APIValueList Values;

		public MonS3APIDataWhere(MonS3APIDataWhereType type)
		{
			Type = type;
		}

		/// <summary>
		/// Wraps one value in a list so the wire layout matches the list form.
		/// </summary>
		public MonS3APIDataWhere(string column, MonS3APIDataWhereOperator op, MonS3APIValue value)
		{
			Type = MonS3APIDataWhereType.Where;
			Column = column;
			Operator = op;
			Values = new MonS3APIValueList();
			Values.Add(value);

		}

		public MonS3APIDataWhere(string column, MonS3APIDataWhereOperator op, MonS3APIValueList values)
		{
			Type = MonS3APIDataWhereType.Where;
			Column = column;
			Operator = op;
			Values = values;
		}
	}
}
