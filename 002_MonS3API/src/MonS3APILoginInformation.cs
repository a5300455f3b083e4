namespace MonS3API
{
	/// <summary>
	/// Whether the program object has a user logged in, sent as a byte.
	/// </summary>
	public enum MonS3APILoginInformation : byte
	{
		NotLoggedIn = 0,
		LoggedIn = 1,
	}
}
