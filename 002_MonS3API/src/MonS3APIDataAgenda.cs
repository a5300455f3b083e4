using System;

namespace MonS3API
{
  /// <summary>
  /// Zpřístupňuje aktuálně nastavenou účetní jednotku.
  /// </summary>
  public class MonS3APIDataAgenda : MonS3APIDataBase
  {
    public MonS3APIDataAgenda(MonS3APIDataMain parent, byte[] objectGUID)
      : base(parent, objectGUID)
    {
    }
    /// <summary>
    /// Nastaví použitou účetní jednotku.
    /// </summary>
    /// <param name="agendaExt">Přípona účetní jednotky.</param>
    public void SetAgenda(string agendaExt)
    {
      _MonS3APIParser parser = this._CreateParser("\x0004\x0001\x003F", false);
      parser.AddStr(agendaExt);
      parser.Call();
    }
    /// <summary>
    /// Načte informace o aktuální (vybrané) účetní jednotce.
    /// </summary>
    /// <returns>Informace o účetní jednotce.</returns>
    public MonS3APIAgenda GetAgendaInfo()
    {
      _MonS3APIParser parser = this._CreateParser("\x0003\x0001\x003F", false);
      parser.Call();
      return this._ParseAgendaInfo(parser);
    }
    /// <summary>
    /// Vrací informace o dostupných rocích.
    /// </summary>
    /// <returns>Informace o dostupných rocích.</returns>
    public MonS3APIYearList GetYearList()
    {
      _MonS3APIParser parser = this._CreateParser("\x0001\x0001\x003F", false);
      parser.Call();

      uint cnt = parser.GetArray();
      MonS3APIYearList list = new MonS3APIYearList();
      list.Capacity = (int)cnt;
      for (int i = 0; i < cnt; i++)
      {
        int year = parser.GetWord();
        DateTime begin = parser.GetDate();
        DateTime end = parser.GetDate();
        MonS3APIRight right = (MonS3APIRight)parser.GetByte();
        string ext = parser.GetStr();
        MonS3APIYear apiYear = new MonS3APIYear(year, begin, end, right, ext);
        list.Add(apiYear);
      }

      return list;
    }
  }
}
