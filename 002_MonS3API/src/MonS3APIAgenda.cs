namespace MonS3API
{
  /// <summary>
  /// Informace o účetní jednotě.
  /// </summary>
  public class MonS3APIAgenda
  {
    /// <summary>
    /// Zobrazované jméno účetní jednotky.
    /// </summary>
    public readonly string VisibleName;
    /// <summary>
    /// Jméno účetní jednotky.
    /// </summary>
    public readonly string Name;
    /// <summary>
    /// IČO účetní jednotky (nemusí být přihlášená).
    /// </summary>
    public readonly string IC;
    /// <summary>
    /// Práva na účetní jednotku (nemusí být přihlášená).
    /// </summary>
    public readonly MonS3APIRight Right;
    /// <summary>
    /// Přípona souboru účetní jednotky.
    /// </summary>
    public readonly string Ext;
    /// <summary>
    /// Příznak zda je účetní jednotka demo.
    /// </summary>
    public readonly bool IsDemo;
    /// <summary>
    /// Poznámka o účetní jednotce.
    /// </summary>
    public readonly string Poznamka;
    /// <summary>
    /// Inicializace.
    /// </summary>
    /// <param name="visibleName">Zobrazované jméno účetní jednotky.</param>
    /// <param name="name">Jméno účetní jednotky.</param>
    /// <param name="ic">IČO účetní jednotky.</param>
    /// <param name="right">Práva na účetní jednotku.</param>
    /// <param name="ext">Přípona souboru účetní jednotky.</param>
    /// <param name="isDemo">Příznak zda je účetní jednotka demo.</param>
    /// <param name="poznamka">Poznámka o účetní jednotce.</param>
    public MonS3APIAgenda(string visibleName, string name, string ic, MonS3APIRight right, string ext, bool isDemo, string poznamka)
    {
      this.VisibleName = visibleName;
      this.Name = name;
      this.IC = ic;
      this.Right = right;
      this.Ext = ext;
      this.IsDemo = isDemo;
      this.Poznamka = poznamka;
    }
  }
}
