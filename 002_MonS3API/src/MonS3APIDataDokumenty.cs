namespace MonS3API
{
	/// <summary>
	/// Data object for documents; SetAgenda chooses which agenda the later table calls work on.
	/// </summary>
	public class MonS3APIDataDokumenty : MonS3APIDataBase
	{
		public MonS3APIDataDokumenty(MonS3APIDataMain parent, byte[] objectGUID)
			: base(parent, objectGUID)
		{
		}

		public void SetAgenda(string agendaExt)
		{
			_MonS3APIParser parser = _CreateParser("DataDokumentySetAgenda");
			parser.AddStr(agendaExt);
			parser.Call();
		}
	}
}
