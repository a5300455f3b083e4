namespace MonS3API
{
	/// <summary>
	/// One column of a table: its name, data type and width.
	/// </summary>
	public class MonS3APITableColumn
	{
		public readonly string Name;
		public readonly MonS3APIColumnDataType DataType;
		public readonly int Width;

		public MonS3APITableColumn(string name, MonS3APIColumnDataType dataType, int width)
		{
			Name = name;
			DataType = dataType;
			Width = width;
		}
	}
}
