using System.Collections.Generic;

namespace MonS3API
{
	/// <summary>
	/// Tables of a data object.
	/// </summary>
	public class MonS3APITableList : List<MonS3APITable>
	{
	}
}
