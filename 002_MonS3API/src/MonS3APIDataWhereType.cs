namespace MonS3API
{
	/// <summary>
	/// Kind of one filter entry: a condition, an operator or a bracket.
	/// </summary>
	public enum MonS3APIDataWhereType : byte
	{
		Where = 0,
		OperatorAND = 1,
		OperatorOR = 2,
		BracketStart = 3,
		BracketEnd = 4,
	}
}
