namespace MonS3API
{
	/// <summary>
	/// One table of a data object with the rights to its definition and its data.
	/// </summary>
	public class MonS3APITable
	{
		public readonly string Name;
		public readonly MonS3APIRight Right;
		public readonly MonS3APIRight DataRight;
		public readonly MonS3APIRight DataReadOnly;

		public MonS3APITable(string name, MonS3APIRight right, MonS3APIRight dataRight, MonS3APIRight dataReadOnly)
		{
			Name = name;
			Right = right;
			DataRight = dataRight;
			DataReadOnly = dataReadOnly;
		}
	}
}
