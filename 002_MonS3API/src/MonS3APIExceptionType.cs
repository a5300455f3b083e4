namespace MonS3API
{
	/// <summary>
	/// Why a call failed; the native host answers with the same numbers in its reply status.
	/// </summary>
	public enum MonS3APIExceptionType
	{
		Unknown = 0,
		FileNotFound = 1,
		LoadDll = 2,
		DLLNotLoaded = 3,
		ColNotFound = 4,
		AlreadyConnected = 5,
		BadReply = 6,
		FunctionNotFound = 7,
		ObjectNotFound = 8,
		BadRequest = 9,
		NotConnected = 10,
		NotLoggedIn = 11,
		AgendaNotFound = 12,
		TableNotFound = 13,
		TypeMismatch = 14,
		AccessDenied = 15,
		TransactionError = 16,
	}
}
