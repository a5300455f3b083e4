using System.Collections.Generic;

namespace MonS3API
{
	/// <summary>
	/// Values of a filter condition or of one result row.
	/// </summary>
	public class MonS3APIValueList : List<MonS3APIValue>
	{
	}
}
