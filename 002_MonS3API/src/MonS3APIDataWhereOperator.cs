namespace MonS3API
{
	/// <summary>
	/// Comparison of a filter condition.
	/// </summary>
	public enum MonS3APIDataWhereOperator : byte
	{
		Equal = 0,
		NotEqual = 1,
		Less = 2,
		LessOrEqual = 3,
		Greater = 4,
		GreaterOrEqual = 5,
		Like = 6,
	}
}
