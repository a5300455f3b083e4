namespace MonS3API
{
	/// <summary>
	/// Access right to an agenda, year or table, sent as a byte.
	/// </summary>
	public enum MonS3APIRight : byte
	{
		None = 0,
		Read = 1,
		Write = 2,
	}
}
