using System;

namespace MonS3API
{
	/// <summary>
	/// Raised by the library and for every error status the native host answers with.
	/// </summary>
	public class MonS3APIException : Exception
	{
		public readonly MonS3APIExceptionType ExceptionType;

		public MonS3APIException(MonS3APIExceptionType exceptionType, string message)
			: base(message)
		{
			ExceptionType = exceptionType;
		}
	}
}
