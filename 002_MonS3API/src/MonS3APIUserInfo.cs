namespace MonS3API
{
	/// <summary>
	/// The logged-in user and the user group.
	/// </summary>
	public class MonS3APIUserInfo
	{
		public readonly string Name;
		public readonly int UserID;
		public readonly string EMail;
		public readonly string UserGroup;
		public readonly string UserGroupID;

		public MonS3APIUserInfo(string name, int userID, string eMail, string userGroup, string userGroupID)
		{
			Name = name;
			UserID = userID;
			EMail = eMail;
			UserGroup = userGroup;
			UserGroupID = userGroupID;
		}
	}
}
