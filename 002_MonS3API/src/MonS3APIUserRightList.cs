using System.Collections.Generic;

namespace MonS3API
{
	/// <summary>
	/// Rights of the logged-in user.
	/// </summary>
	public class MonS3APIUserRightList : List<MonS3APIUserRight>
	{
	}
}
