using System.Collections.Generic;

namespace MonS3API
{
	/// <summary>
	/// Columns of one table.
	/// </summary>
	public class MonS3APITableColumnList : List<MonS3APITableColumn>
	{
	}
}
