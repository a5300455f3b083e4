namespace MonS3API
{
	/// <summary>
	/// Data type of a table column; the numbers are those of _MonS3APIParser.ValType.
	/// </summary>
	public enum MonS3APIColumnDataType : byte
	{
		Empty = 0,
		Int = 1,
		Int64 = 2,
		Ext = 3,
		Str = 4,
		Bool = 5,
		Date = 6,
		Time = 7,
		DateTime = 8,
		Data = 9,
	}
}
