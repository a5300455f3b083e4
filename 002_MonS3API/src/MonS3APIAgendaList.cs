using System.Collections.Generic;

namespace MonS3API
{
  /// <summary>
  /// Seznam účetních jednotek.
  /// </summary>
  public class MonS3APIAgendaList : List<MonS3APIAgenda>
  {
    /// <summary>
    /// Najde první účetní jednotku jejiž přípona je <c>ext</c>.
    /// </summary>
    /// <param name="ext">Přípona hledané účetní jednotky..</param>
    /// <returns>První hledaná účetní jednotka nebo <c>null</c>.</returns>
    public MonS3APIAgenda GetByExt(string ext)
    {
      ext = ext.ToLower();
      foreach (MonS3APIAgenda agenda in this)
        if (agenda.Ext == ext)
          return agenda;
      return null;
    }
    /// <summary>
    /// Najde první účetní jednotku, která není demo.
    /// </summary>
    /// <returns>První účetní jednotka, která má <c>IsDemo == false</c> nebo <c>null</c>.</returns>
    public MonS3APIAgenda GetFirstNoDemo()
    {
      foreach (MonS3APIAgenda agenda in this)
        if (!agenda.IsDemo)
          return agenda;
      return null;
    }
  }
}
