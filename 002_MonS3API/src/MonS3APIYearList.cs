using System.Collections.Generic;

namespace MonS3API
{
	/// <summary>
	/// Years of an agenda as GetYearList returns them.
	/// </summary>
	public class MonS3APIYearList : List<MonS3APIYear>
	{
	}
}
