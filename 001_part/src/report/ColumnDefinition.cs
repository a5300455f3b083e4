/// <summary>
/// A column that a highlight rule can test: its field name in the grid's table, its caption in the
/// rule editor, and its data type.
/// </summary>
internal sealed class ColumnDefinition
{
	public ColumnDefinition(string fieldName, string caption, ColumnType fieldType)
	{
		FieldName = fieldName;
		Caption = caption;
		FieldType = fieldType;
	}

	public string FieldName { get; private set; }

	public string Caption { get; private set; }

	public ColumnType FieldType { get; private set; }

	/// <summary>
	/// The editor's field combo shows the caption.
	/// </summary>
	public override string ToString()
	{
		return Caption;
	}
}
