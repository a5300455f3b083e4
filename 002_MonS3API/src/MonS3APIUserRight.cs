namespace MonS3API
{
	/// <summary>
	/// One right of the logged-in user and the group it belongs to.
	/// </summary>
	public class MonS3APIUserRight
	{
		public readonly string Right;
		public readonly string Group;

		public MonS3APIUserRight(string right, string group)
		{
			Right = right;
			Group = group;
		}
	}
}
