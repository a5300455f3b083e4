namespace MonS3API
{
	/// <summary>
	/// Why a call failed; the native host answers with the same numbers in its reply status.
	/// </summary>
	public enum MonS3APIExceptionType
	{
		FileNotFound = 1,
		LoadDll = 2,
		DLLNotLoaded = 3,
		ColNotFound = 4,
		AlreadyConnected = 5,
		BadReply = 6,
		FunctionNotFound = 7,
		ObjectNotFound = 8,
		BadRequest = 9,
		AgendaNotFound = 10,
		TableNotFound = 11,
		TypeMismatch = 12,
	}
}
