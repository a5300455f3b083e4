namespace MonS3API
{
	/// <summary>
	/// Direction of one sort key.
	/// </summary>
	public enum MonS3APIDataSortType : byte
	{
		Ascending = 0,
		Desc = 1,
	}
}
