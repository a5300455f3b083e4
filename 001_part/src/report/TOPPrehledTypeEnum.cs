/// <summary>
/// Kind of a row in the summary table (its type column). CelkovySouhrnReportu = 0 is the totals row;
/// the nine overviews follow as 1..9 (ProfitOverviewForm walks 1..Length-1 for its menu).
/// </summary>
internal enum TOPPrehledTypeEnum
{
    CelkovySouhrnReportu = 0,
    Zakazky = 1,
    Odberatele = 2,
    Strediska = 3,
    Cinnosti = 4,
    PSC = 5,
    Prodejci = 6,
    Zasoby = 7,
    SkladoveSkupiny = 8,
    AdrKlice = 9
}
