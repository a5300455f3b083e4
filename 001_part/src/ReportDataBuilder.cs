/*
 * Builds a flat, indented DataTable from two queries run against a MonS3API database. The
 * constructor stores its arguments and calls InitStructure, which creates an empty XML document
 * with an unattributed root and the result table's columns. BuildReport first collects a set of
 * ids from rows flagged true in one table. It then reads the rows of a second table, skipping rows
 * whose id is in that set unless IncludeUnmatched is true. Each kept row becomes an XML element
 * placed under its parent element. After elements whose parent arrived later are moved under that
 * parent, the tree is read back in document order into ResultTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using MonS3API;

/// <summary>
/// Třída pro práci s XML strukturou evidenčního čísla.
/// </summary>
internal sealed class ReportDataBuilder
{

	/// <summary>
	/// Konstruktor třídy pro práci s XML strukturou evidenčního čísla.
	/// </summary>
	/// <param name="c">Připojení k databázi.</param>
	/// <param name="margin">Celková hodnota.</param>
	/// <param name="all">Zda se načítají všechny záznamy nebo pouze ty, co nejsou zařazeny do struktury.</param>
	public ReportDataBuilder(MonS3APIDataBase c, decimal margin, bool all)
	{
		// InitStructure runs after these assignments, so xmlDoc, xmlRoot and ResultTable exist
		// before any call to BuildReport.
		Database = c;
		Total = margin;
		IncludeUnmatched = all;

		// Výchozí událost - vytvoření struktury
		InitStructure();
	}

	/// <summary>
	/// Databáze.
	/// </summary>
	private MonS3APIDataBase m_Database = null;

	public MonS3APIDataBase Database
	{
		get { return m_Database; }
		private set { m_Database = value; }
	}

	/// <summary>
	/// Znak pro tvorbu mezery mezi členy struktury.
	/// </summary>
	private char m_IndentChar;

	public char IndentChar
	{
		get { return m_IndentChar; }
		set { m_IndentChar = value; }
	}

	/// <summary>
	/// Struktura evidenčních čísel.
	/// </summary>
	private DataTable m_ResultTable = null;

	public DataTable ResultTable
	{
		get { return m_ResultTable; }
		set { m_ResultTable = value; }
	}

	private decimal m_Total = 0;

	public decimal Total
	{
		get { return m_Total; }
		set { m_Total = value; }
	}

	/// <summary>
	/// Zda se načítají všechny záznamy nebo pouze ty, co nejsou zařazeny do struktury.
	/// </summary>
	private bool m_IncludeUnmatched = false;

	public bool IncludeUnmatched
	{
		get { return m_IncludeUnmatched; }
		set { m_IncludeUnmatched = value; }
	}

	/// <summary>
	/// XML struktura.
	/// </summary>
	private XmlDocument xmlDoc = null;
	private XmlElement xmlRoot = null;
	private string m_ReportTitle = string.Empty;

	public string ReportTitle
	{
		get { return m_ReportTitle; }
		private set { m_ReportTitle = value; }
	}

	#region Funkce

	/// <summary>
	/// Načtení struktury do tabulky.
	/// </summary>
	public bool BuildReport()
	{
		DataRow row;

		MonS3APIDataWhatList columns = new MonS3APIDataWhatList();
		columns.AddAll();

		// Vytvoření seznamu položek, jež mají v sobě strukturu
		MonS3APIDataWhereList whereStruct = new MonS3APIDataWhereList();
		whereStruct.AddWhere(StringTable.bct(1604388412), MonS3APIDataWhereOperator.Equal, MonS3APIValue.CreateBool(true));
		MonS3APIDataSelectResult dtStruct = Database.GetRows(StringTable.bct(1604388396), columns, whereStruct, null, 0, -1);
		Dictionary<int, int> struc = new Dictionary<int, int>();
		// The dictionary is used only as a set of distinct ids; its values stay 0.
		if (dtStruct.Count > 0)
		{
			while (dtStruct.Next())
			{
				if (!struc.ContainsKey(dtStruct.GetColByName(StringTable.bct(1604388829)).AsInt))
				{
					struc.Add(dtStruct.GetColByName(StringTable.bct(1604388829)).AsInt, 0);
				}
			}
		}

		// Načtení seznamu evidenčních čísel a jejich rodičů
		MonS3APIDataWhereList where = new MonS3APIDataWhereList();
		MonS3APIDataSortList sort = new MonS3APIDataSortList();
		// Rows are ordered first by parent id, so a parent can still come after its child. For
		// example, item 3 with parent 7 sorts before item 7 with parent 8, and item 3 then goes
		// under the root until the pass below moves it.
		sort.AddSort(StringTable.bct(1604388809), MonS3APIDataSortType.Ascending);
		sort.AddSort(StringTable.bct(1604388856), MonS3APIDataSortType.Ascending);
		sort.AddSort(StringTable.bct(1604388852), MonS3APIDataSortType.Ascending);
		MonS3APIDataSelectResult dt = Database.GetRows(StringTable.bct(1604388832), columns, where, sort, 0, -1);
		bool PridatPrvek = false;
		if (dt.Count > 0)
		{
			while (dt.Next())
			{
				// The flag is written to each element, so a row that is kept only because
				// IncludeUnmatched is true still records that its id was in the set.
				PridatPrvek = struc.ContainsKey(dt.GetColByName(StringTable.bct(1604388856)).AsInt);
				if (IncludeUnmatched || !PridatPrvek)
				{
					int ParentItem = dt.GetColByName(StringTable.bct(1604388809)).AsInt;
					int ItemId = dt.GetColByName(StringTable.bct(1604388753)).AsInt;

					// A parent id of 0, or a parent that has no element yet, both place the new
					// element under the root.
					XmlNode nodSmer = ParentItem == 0 ? xmlRoot : xmlDoc.SelectSingleNode(string.Format(StringTable.bct(1604388737), ParentItem));
					if (nodSmer == null) { nodSmer = xmlRoot; }
					XmlElement nodNew = xmlDoc.CreateElement(string.Format(StringTable.bct(1604388796), ItemId));

					// Atributy substruktury
					nodNew.SetAttribute(StringTable.bct(1604388809), XmlConvert.ToString(ParentItem));
					nodNew.SetAttribute(StringTable.bct(1604388856), XmlConvert.ToString(dt.GetColByName(StringTable.bct(1604388856)).AsInt));
					// This attribute gives only a provisional depth, because the element may be
					// moved later; the table takes its level from the reader's depth instead.
					int Level = nodSmer == xmlRoot ? 1 : XmlConvert.ToInt32(nodSmer.Attributes.GetNamedItem(StringTable.bct(1604388777)).InnerText) + 1;
					nodNew.SetAttribute(StringTable.bct(1604388777), XmlConvert.ToString(Level));
					nodNew.SetAttribute(StringTable.bct(1604388852), dt.GetColByName(StringTable.bct(1604388852)).AsString);
					nodNew.SetAttribute(StringTable.bct(1604388829), XmlConvert.ToString(dt.GetColByName(StringTable.bct(1604388829)).AsInt));
					nodNew.SetAttribute(StringTable.bct(1604388753), XmlConvert.ToString(ItemId));
					nodNew.SetAttribute(StringTable.bct(1604388772), dt.GetColByName(StringTable.bct(1604388772)).AsString);
					nodNew.SetAttribute(StringTable.bct(1604388690), XmlConvert.ToString(PridatPrvek));
					nodSmer.AppendChild(nodNew);
				}
			}
		}

		// Prvky, jejichž rodič přišel v pořadí až po nich, visí zatím pod kořenem: přesun pod rodiče
		List<XmlNode> orphans = new List<XmlNode>();
		// The root's children are copied into a list first, because AppendChild removes each moved
		// node from xmlRoot.ChildNodes while the loop runs.
		foreach (XmlNode nod in xmlRoot.ChildNodes) { orphans.Add(nod); }
		foreach (XmlNode nod in orphans)
		{
			int ParentItem = XmlConvert.ToInt32(nod.Attributes.GetNamedItem(StringTable.bct(1604388809)).InnerText);
			XmlNode nodSmer = ParentItem == 0 ? null : xmlDoc.SelectSingleNode(string.Format(StringTable.bct(1604388737), ParentItem));
			XmlNode nodUp = nodSmer;
			// This walks up from the found parent. If it reaches nod, the parent lies inside nod's
			// own subtree, and moving nod there would create a cycle, so nod stays under the root.
			while (nodUp != null && nodUp != nod) { nodUp = nodUp.ParentNode; }
			// Moving a node moves its whole subtree. Only one pass is made over the root's
			// children.
			if (nodSmer != null && nodUp == null) { nodSmer.AppendChild(nod); }
		}

		// Načtení struktury do tabulky
		XmlReader reader = XmlReader.Create(new StringReader(xmlDoc.InnerXml));
		using (reader)
		{
			int RowPoradi = 0;
			while (reader.Read())
			{
				// The root has no attributes, so only the report elements produce rows.
				if (reader.NodeType == XmlNodeType.Element && reader.HasAttributes)
				{
					row = ResultTable.NewRow();
					row[StringTable.bct(1604394223)] = Guid.NewGuid();
					row[StringTable.bct(1604388809)] = XmlConvert.ToInt32(reader.GetAttribute(StringTable.bct(1604388809)));
					row[StringTable.bct(1604388856)] = XmlConvert.ToInt32(reader.GetAttribute(StringTable.bct(1604388856)));
					// The root sits at depth 0, so top-level items get 1 here and each further
					// nesting adds 1. This reflects the tree after the moves.
					row[StringTable.bct(1604388777)] = reader.Depth;
					// Deeper rows have IndentChar repeated depth minus one times before the name.
					// For example, depth 3 passes two indent characters to the format string,
					// while depth 1 keeps the plain name.
					row[StringTable.bct(1604388852)] = (int)row[StringTable.bct(1604388777)] == 1 ? reader.GetAttribute(StringTable.bct(1604388852)) : string.Format(StringTable.bct(1604388686), string.Empty.PadLeft((int)row[StringTable.bct(1604388777)] - 1, IndentChar), reader.GetAttribute(StringTable.bct(1604388852)));
					// This column keeps the name without indentation.
					row[StringTable.bct(1604388732)] = reader.GetAttribute(StringTable.bct(1604388852));
					row[StringTable.bct(1604388829)] = XmlConvert.ToInt32(reader.GetAttribute(StringTable.bct(1604388829)));
					row[StringTable.bct(1604388753)] = XmlConvert.ToInt32(reader.GetAttribute(StringTable.bct(1604388753)));
					row[StringTable.bct(1604388772)] = reader.GetAttribute(StringTable.bct(1604388772));
					RowPoradi += 1;
					// The running number is assigned in document order (each parent, then its
					// subtree), starting at 1.
					row[StringTable.bct(1604388719)] = RowPoradi;
					row[StringTable.bct(1604388690)] = XmlConvert.ToBoolean(reader.GetAttribute(StringTable.bct(1604388690)));

					ResultTable.Rows.Add(row);
				}
			}
		}

		// The result does not depend on the data: empty queries still return true and simply leave
		// the table without rows.
		return true;
	}

	/// <summary>
	/// Inicializuje strukturu (názvy sloupců)
	/// </summary>
	private void InitStructure()
	{
		// Vytvoreni XML
		xmlDoc = new XmlDocument();
		// The root element gets no attributes, and BuildReport relies on that to skip it when
		// filling the table.
		xmlRoot = xmlDoc.CreateElement(StringTable.bct(1604388608));
		xmlDoc.AppendChild(xmlRoot);

		// This is the default; a caller can change it after construction and before BuildReport.
		IndentChar = '—';

		// Tabulka-skelet
		ResultTable = new DataTable(StringTable.bct(1604388669));

		// There are eleven columns, and their names must match the names BuildReport writes, or
		// the row assignments will throw.
		ResultTable.Columns.Add(StringTable.bct(1604394223), typeof(System.Guid));
		ResultTable.Columns.Add(StringTable.bct(1604388809), typeof(int));
		ResultTable.Columns.Add(StringTable.bct(1604388856), typeof(int));
		ResultTable.Columns.Add(StringTable.bct(1604388852), typeof(string));
		ResultTable.Columns.Add(StringTable.bct(1604388732), typeof(string));
		ResultTable.Columns.Add(StringTable.bct(1604388829), typeof(int));
		ResultTable.Columns.Add(StringTable.bct(1604388753), typeof(int));
		ResultTable.Columns.Add(StringTable.bct(1604388772), typeof(string));
		ResultTable.Columns.Add(StringTable.bct(1604388777), typeof(int));
		ResultTable.Columns.Add(StringTable.bct(1604388719), typeof(int));
		ResultTable.Columns.Add(StringTable.bct(1604388690), typeof(bool));
	}

	#endregion

}
