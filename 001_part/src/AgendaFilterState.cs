/*
 * Holds the options of an agenda filter, saves them to and loads them from a settings store, turns
 * them into lookup sets and tests values against them. ReadSettings, usually through LoadSettings,
 * fills each stored option from the session's store, and WriteSettings writes the same keys back.
 * RebuildFilters splits the ';'-separated lists into dictionaries used as sets, builds the
 * stock-group set from report data and, when the paid-date filter is on, sets the paid-date bounds
 * from their preset. The set-based Matches methods read only those sets and the negation flags, so
 * RebuildFilters must run after options change and before any such match. MatchesRange and
 * MatchesText work on the stored text and their arguments instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// Plain option holder: fields change only through their setters, ReadSettings and RebuildFilters,
/// and nothing here locks or checks them, so callers keep the order load, rebuild, match.
/// </summary>
internal sealed class AgendaFilterState
{
	/// <summary>
	/// The session that supplies the settings store used by LoadSettings and SaveSettings and the
	/// money data that BuildStockGroupSelection builds its report from.
	/// </summary>
	private AgendaSession context;
	private bool usePeriod;
	private DatePreset datePreset;
	/// <summary>
	/// Stored as invariant-culture text by WriteSettings and parsed back with the same culture by
	/// ReadSettings.
	/// </summary>
	private DateTime startDate;
	private DateTime endDate;
	private DateBasis dateBasis;
	private bool splitIntoPeriods;
	private DisplayMode periodLength;
	private bool filterByActivity;
	/// <summary>
	/// Semicolon-separated keys that RebuildFilters turns into selectedActivities; the centre, job,
	/// owner and address-key lists below work the same way.
	/// </summary>
	private string activityList;
	/// <summary>
	/// When true, the matching method returns the opposite of its lookup; each other Negated flag
	/// does the same for its own filter.
	/// </summary>
	private bool activityFilterNegated;
	private bool filterByCentre;
	private string centreList;
	private bool centreFilterNegated;
	private bool filterByJob;
	private string jobList;
	private bool jobFilterNegated;
	private bool filterBySalesman;
	/// <summary>
	/// Kept as free text and not split by RebuildFilters, unlike the list fields.
	/// </summary>
	private string salesmanPattern;
	private bool salesmanFilterNegated;
	private bool salesmanPartialMatch;
	private bool filterByOwner;
	private string ownerList;
	private bool ownerFilterNegated;
	private bool filterByNumberRange;
	/// <summary>
	/// Both bounds are kept as text and compared as text by MatchesRange; an empty rangeTo leaves
	/// the upper end open.
	/// </summary>
	private string rangeFrom;
	private string rangeTo;
	private bool rangeNegated;
	private bool filterByCustomer;
	private string customerNamePattern;
	private int customerId;
	private bool customerFilterNegated;
	private bool customerNamePartialMatch;
	private bool filterByNote;
	private string notePattern;
	private bool noteFilterNegated;
	private bool filterByAddressKey;
	private string addressKeyList;
	private bool addressKeyFilterNegated;
	private bool filterByItemText;
	private string itemTextPattern;
	private bool itemTextFilterNegated;
	private bool itemTextPartialMatch;
	private bool showDrafts;
	private string draftList;
	private bool showScheduled;
	private bool showRecurring;
	private bool showPinned;
	private string pinnedList;
	private bool showStarred;
	private bool showMuted;
	private bool showFlagged;
	private string flaggedList;
	private bool showUnread;
	private bool showRead;
	private bool showReplies;
	private string replyList;
	private bool showAttachments;
	private bool showLinks;
	private bool filterByStockGroup;
	/// <summary>
	/// Entries separated by ';', each of the form number/code; the number is the group id used to
	/// filter the report rows and the code is located in them by BuildStockGroupSelection.
	/// </summary>
	private string stockGroupList;
	private bool stockGroupFilterNegated;
	/// <summary>
	/// When true, BuildStockGroupSelection also adds the rows that follow a found row while their
	/// level is deeper.
	/// </summary>
	private bool includeSubgroups;
	private bool filterByStockRule;
	private string stockRuleText;
	private ModeKind documentSource;
	private bool includeInvoices;
	private bool includeDeliveryNotes;
	private bool includeCashSales;
	private bool includeOrders;
	private bool linkedItemsOnly;
	private OutputFormat stockCostMethod;
	private FilterKind fallbackCostKind;
	private ExportChannel internalItemCostSource;
	private ChannelKind customerColumnSet;
	private bool useRemainingQuantity;
	private bool keepItemsWithoutOrderLink;
	private CategoryScope percentBasis;
	private bool filterByPaidDate;
	/// <summary>
	/// Chooses how RebuildFilters fills paidDateFrom and paidDateTo; a value without a case in its
	/// switch leaves both dates as they are.
	/// </summary>
	private DatePreset paidDatePreset;
	private DateTime paidDateFrom;
	private DateTime paidDateTo;
	private bool filterByCostCategory;
	private int costCategoryFilter;
	private AccessLevel detailLevel;
	/// <summary>
	/// Used as a set: keys are the split list entries and the values RebuildFilters stores are all
	/// 0. It is null until RebuildFilters or the setter assigns it, so MatchesActivity needs one of
	/// them to have run first.
	/// </summary>
	private Dictionary<string, int> selectedActivities;
	private Dictionary<string, int> selectedCentres;
	private Dictionary<string, int> selectedJobs;
	private Dictionary<string, int> selectedOwners;
	private Dictionary<string, int> selectedAddressKeys;
	/// <summary>
	/// Keys are formatted from a group id and a row id by BuildStockGroupSelection, so they differ
	/// from the raw number/code entries of stockGroupList.
	/// </summary>
	private Dictionary<string, int> selectedStockGroups;

	/// <summary>
	/// Only the session is stored; every other field keeps its default (false, 0, null strings and
	/// null sets) until ReadSettings or the setters fill it and RebuildFilters builds the sets.
	/// </summary>
	public AgendaFilterState(AgendaSession session)
	{
		this.SetContext(session);
	}

	public AgendaSession GetContext()
	{
		return this.context;
	}

	public void SetContext(AgendaSession value)
	{
		this.context = value;
	}

	public bool GetUsePeriod()
	{
		return this.usePeriod;
	}

	public void SetUsePeriod(bool value)
	{
		this.usePeriod = value;
	}

	public DatePreset GetDatePreset()
	{
		return this.datePreset;
	}

	public void SetDatePreset(DatePreset value)
	{
		this.datePreset = value;
	}

	public DateTime GetStartDate()
	{
		return this.startDate;
	}

	public void SetStartDate(DateTime value)
	{
		this.startDate = value;
	}

	public DateTime GetEndDate()
	{
		return this.endDate;
	}

	public void SetEndDate(DateTime value)
	{
		this.endDate = value;
	}

	public DateBasis GetDateBasis()
	{
		return this.dateBasis;
	}

	public void SetDateBasis(DateBasis value)
	{
		this.dateBasis = value;
	}

	public bool GetSplitIntoPeriods()
	{
		return this.splitIntoPeriods;
	}

	public void SetSplitIntoPeriods(bool value)
	{
		this.splitIntoPeriods = value;
	}

	public DisplayMode GetPeriodLength()
	{
		return this.periodLength;
	}

	public void SetPeriodLength(DisplayMode value)
	{
		this.periodLength = value;
	}

	public bool GetFilterByActivity()
	{
		return this.filterByActivity;
	}

	public void SetFilterByActivity(bool value)
	{
		this.filterByActivity = value;
	}

	public string GetActivityList()
	{
		return this.activityList;
	}

	public void SetActivityList(string value)
	{
		this.activityList = value;
	}

	public bool GetActivityFilterNegated()
	{
		return this.activityFilterNegated;
	}

	public void SetActivityFilterNegated(bool value)
	{
		this.activityFilterNegated = value;
	}

	public bool GetFilterByCentre()
	{
		return this.filterByCentre;
	}

	public void SetFilterByCentre(bool value)
	{
		this.filterByCentre = value;
	}

	public string GetCentreList()
	{
		return this.centreList;
	}

	public void SetCentreList(string value)
	{
		this.centreList = value;
	}

	public bool GetCentreFilterNegated()
	{
		return this.centreFilterNegated;
	}

	public void SetCentreFilterNegated(bool value)
	{
		this.centreFilterNegated = value;
	}

	public bool GetFilterByJob()
	{
		return this.filterByJob;
	}

	public void SetFilterByJob(bool value)
	{
		this.filterByJob = value;
	}

	public string GetJobList()
	{
		return this.jobList;
	}

	public void SetJobList(string value)
	{
		this.jobList = value;
	}

	public bool GetJobFilterNegated()
	{
		return this.jobFilterNegated;
	}

	public void SetJobFilterNegated(bool value)
	{
		this.jobFilterNegated = value;
	}

	public bool GetFilterBySalesman()
	{
		return this.filterBySalesman;
	}

	public void SetFilterBySalesman(bool value)
	{
		this.filterBySalesman = value;
	}

	public string GetSalesmanPattern()
	{
		return this.salesmanPattern;
	}

	public void SetSalesmanPattern(string value)
	{
		this.salesmanPattern = value;
	}

	public bool GetSalesmanFilterNegated()
	{
		return this.salesmanFilterNegated;
	}

	public void SetSalesmanFilterNegated(bool value)
	{
		this.salesmanFilterNegated = value;
	}

	public bool GetSalesmanPartialMatch()
	{
		return this.salesmanPartialMatch;
	}

	public void SetSalesmanPartialMatch(bool value)
	{
		this.salesmanPartialMatch = value;
	}

	public bool GetFilterByOwner()
	{
		return this.filterByOwner;
	}

	public void SetFilterByOwner(bool value)
	{
		this.filterByOwner = value;
	}

	public string GetOwnerList()
	{
		return this.ownerList;
	}

	public void SetOwnerList(string value)
	{
		this.ownerList = value;
	}

	public bool GetOwnerFilterNegated()
	{
		return this.ownerFilterNegated;
	}

	public void SetOwnerFilterNegated(bool value)
	{
		this.ownerFilterNegated = value;
	}

	public bool GetFilterByNumberRange()
	{
		return this.filterByNumberRange;
	}

	public void SetFilterByNumberRange(bool value)
	{
		this.filterByNumberRange = value;
	}

	public string GetRangeFrom()
	{
		return this.rangeFrom;
	}

	public void SetRangeFrom(string value)
	{
		this.rangeFrom = value;
	}

	public string GetRangeTo()
	{
		return this.rangeTo;
	}

	public void SetRangeTo(string value)
	{
		this.rangeTo = value;
	}

	public bool GetRangeNegated()
	{
		return this.rangeNegated;
	}

	public void SetRangeNegated(bool value)
	{
		this.rangeNegated = value;
	}

	public bool GetFilterByCustomer()
	{
		return this.filterByCustomer;
	}

	public void SetFilterByCustomer(bool value)
	{
		this.filterByCustomer = value;
	}

	public string GetCustomerNamePattern()
	{
		return this.customerNamePattern;
	}

	public void SetCustomerNamePattern(string value)
	{
		this.customerNamePattern = value;
	}

	public int GetCustomerId()
	{
		return this.customerId;
	}

	public void SetCustomerId(int value)
	{
		this.customerId = value;
	}

	public bool GetCustomerFilterNegated()
	{
		return this.customerFilterNegated;
	}

	public void SetCustomerFilterNegated(bool value)
	{
		this.customerFilterNegated = value;
	}

	public bool GetCustomerNamePartialMatch()
	{
		return this.customerNamePartialMatch;
	}

	public void SetCustomerNamePartialMatch(bool value)
	{
		this.customerNamePartialMatch = value;
	}

	public bool GetFilterByNote()
	{
		return this.filterByNote;
	}

	public void SetFilterByNote(bool value)
	{
		this.filterByNote = value;
	}

	public string GetNotePattern()
	{
		return this.notePattern;
	}

	public void SetNotePattern(string value)
	{
		this.notePattern = value;
	}

	public bool GetNoteFilterNegated()
	{
		return this.noteFilterNegated;
	}

	public void SetNoteFilterNegated(bool value)
	{
		this.noteFilterNegated = value;
	}

	public bool GetFilterByAddressKey()
	{
		return this.filterByAddressKey;
	}

	public void SetFilterByAddressKey(bool value)
	{
		this.filterByAddressKey = value;
	}

	public string GetAddressKeyList()
	{
		return this.addressKeyList;
	}

	public void SetAddressKeyList(string value)
	{
		this.addressKeyList = value;
	}

	public bool GetAddressKeyFilterNegated()
	{
		return this.addressKeyFilterNegated;
	}

	public void SetAddressKeyFilterNegated(bool value)
	{
		this.addressKeyFilterNegated = value;
	}

	public bool GetFilterByItemText()
	{
		return this.filterByItemText;
	}

	public void SetFilterByItemText(bool value)
	{
		this.filterByItemText = value;
	}

	public string GetItemTextPattern()
	{
		return this.itemTextPattern;
	}

	public void SetItemTextPattern(string value)
	{
		this.itemTextPattern = value;
	}

	public bool GetItemTextFilterNegated()
	{
		return this.itemTextFilterNegated;
	}

	public void SetItemTextFilterNegated(bool value)
	{
		this.itemTextFilterNegated = value;
	}

	public bool GetItemTextPartialMatch()
	{
		return this.itemTextPartialMatch;
	}

	public void SetItemTextPartialMatch(bool value)
	{
		this.itemTextPartialMatch = value;
	}

	public bool GetShowDrafts()
	{
		return this.showDrafts;
	}

	public void SetShowDrafts(bool value)
	{
		this.showDrafts = value;
	}

	public string GetDraftList()
	{
		return this.draftList;
	}

	public void SetDraftList(string value)
	{
		this.draftList = value;
	}

	public bool GetShowScheduled()
	{
		return this.showScheduled;
	}

	public void SetShowScheduled(bool value)
	{
		this.showScheduled = value;
	}

	public bool GetShowRecurring()
	{
		return this.showRecurring;
	}

	public void SetShowRecurring(bool value)
	{
		this.showRecurring = value;
	}

	public bool GetShowPinned()
	{
		return this.showPinned;
	}

	public void SetShowPinned(bool value)
	{
		this.showPinned = value;
	}

	public string GetPinnedList()
	{
		return this.pinnedList;
	}

	public void SetPinnedList(string value)
	{
		this.pinnedList = value;
	}

	public bool GetShowStarred()
	{
		return this.showStarred;
	}

	public void SetShowStarred(bool value)
	{
		this.showStarred = value;
	}

	public bool GetShowMuted()
	{
		return this.showMuted;
	}

	public void SetShowMuted(bool value)
	{
		this.showMuted = value;
	}

	public bool GetShowFlagged()
	{
		return this.showFlagged;
	}

	public void SetShowFlagged(bool value)
	{
		this.showFlagged = value;
	}

	public string GetFlaggedList()
	{
		return this.flaggedList;
	}

	public void SetFlaggedList(string value)
	{
		this.flaggedList = value;
	}

	public bool GetShowUnread()
	{
		return this.showUnread;
	}

	public void SetShowUnread(bool value)
	{
		this.showUnread = value;
	}

	public bool GetShowRead()
	{
		return this.showRead;
	}

	public void SetShowRead(bool value)
	{
		this.showRead = value;
	}

	public bool GetShowReplies()
	{
		return this.showReplies;
	}

	public void SetShowReplies(bool value)
	{
		this.showReplies = value;
	}

	public string GetReplyList()
	{
		return this.replyList;
	}

	public void SetReplyList(string value)
	{
		this.replyList = value;
	}

	public bool GetShowAttachments()
	{
		return this.showAttachments;
	}

	public void SetShowAttachments(bool value)
	{
		this.showAttachments = value;
	}

	public bool GetShowLinks()
	{
		return this.showLinks;
	}

	public void SetShowLinks(bool value)
	{
		this.showLinks = value;
	}

	public bool GetFilterByStockGroup()
	{
		return this.filterByStockGroup;
	}

	public void SetFilterByStockGroup(bool value)
	{
		this.filterByStockGroup = value;
	}

	public string GetStockGroupList()
	{
		return this.stockGroupList;
	}

	public void SetStockGroupList(string value)
	{
		this.stockGroupList = value;
	}

	public bool GetStockGroupFilterNegated()
	{
		return this.stockGroupFilterNegated;
	}

	public void SetStockGroupFilterNegated(bool value)
	{
		this.stockGroupFilterNegated = value;
	}

	public bool GetIncludeSubgroups()
	{
		return this.includeSubgroups;
	}

	public void SetIncludeSubgroups(bool value)
	{
		this.includeSubgroups = value;
	}

	public bool GetFilterByStockRule()
	{
		return this.filterByStockRule;
	}

	public void SetFilterByStockRule(bool value)
	{
		this.filterByStockRule = value;
	}

	public string GetStockRuleText()
	{
		return this.stockRuleText;
	}

	public void SetStockRuleText(string value)
	{
		this.stockRuleText = value;
	}

	public ModeKind GetDocumentSource()
	{
		return this.documentSource;
	}

	public void SetDocumentSource(ModeKind value)
	{
		this.documentSource = value;
	}

	public bool GetIncludeInvoices()
	{
		return this.includeInvoices;
	}

	public void SetIncludeInvoices(bool value)
	{
		this.includeInvoices = value;
	}

	public bool GetIncludeDeliveryNotes()
	{
		return this.includeDeliveryNotes;
	}

	public void SetIncludeDeliveryNotes(bool value)
	{
		this.includeDeliveryNotes = value;
	}

	public bool GetIncludeCashSales()
	{
		return this.includeCashSales;
	}

	public void SetIncludeCashSales(bool value)
	{
		this.includeCashSales = value;
	}

	public bool GetIncludeOrders()
	{
		return this.includeOrders;
	}

	public void SetIncludeOrders(bool value)
	{
		this.includeOrders = value;
	}

	public bool GetLinkedItemsOnly()
	{
		return this.linkedItemsOnly;
	}

	public void SetLinkedItemsOnly(bool value)
	{
		this.linkedItemsOnly = value;
	}

	public OutputFormat GetStockCostMethod()
	{
		return this.stockCostMethod;
	}

	public void SetStockCostMethod(OutputFormat value)
	{
		this.stockCostMethod = value;
	}

	public FilterKind GetFallbackCostKind()
	{
		return this.fallbackCostKind;
	}

	public void SetFallbackCostKind(FilterKind value)
	{
		this.fallbackCostKind = value;
	}

	public ExportChannel GetInternalItemCostSource()
	{
		return this.internalItemCostSource;
	}

	public void SetInternalItemCostSource(ExportChannel value)
	{
		this.internalItemCostSource = value;
	}

	public ChannelKind GetCustomerColumnSet()
	{
		return this.customerColumnSet;
	}

	public void SetCustomerColumnSet(ChannelKind value)
	{
		this.customerColumnSet = value;
	}

	public bool GetUseRemainingQuantity()
	{
		return this.useRemainingQuantity;
	}

	public void SetUseRemainingQuantity(bool value)
	{
		this.useRemainingQuantity = value;
	}

	public bool GetKeepItemsWithoutOrderLink()
	{
		return this.keepItemsWithoutOrderLink;
	}

	public void SetKeepItemsWithoutOrderLink(bool value)
	{
		this.keepItemsWithoutOrderLink = value;
	}

	public CategoryScope GetPercentBasis()
	{
		return this.percentBasis;
	}

	public void SetPercentBasis(CategoryScope value)
	{
		this.percentBasis = value;
	}

	public bool GetFilterByPaidDate()
	{
		return this.filterByPaidDate;
	}

	public void SetFilterByPaidDate(bool value)
	{
		this.filterByPaidDate = value;
	}

	public DatePreset GetPaidDatePreset()
	{
		return this.paidDatePreset;
	}

	public void SetPaidDatePreset(DatePreset value)
	{
		this.paidDatePreset = value;
	}

	public DateTime GetPaidDateFrom()
	{
		return this.paidDateFrom;
	}

	public void SetPaidDateFrom(DateTime value)
	{
		this.paidDateFrom = value;
	}

	public DateTime GetPaidDateTo()
	{
		return this.paidDateTo;
	}

	public void SetPaidDateTo(DateTime value)
	{
		this.paidDateTo = value;
	}

	public bool GetFilterByCostCategory()
	{
		return this.filterByCostCategory;
	}

	public void SetFilterByCostCategory(bool value)
	{
		this.filterByCostCategory = value;
	}

	public int GetCostCategoryFilter()
	{
		return this.costCategoryFilter;
	}

	public void SetCostCategoryFilter(int value)
	{
		this.costCategoryFilter = value;
	}

	public AccessLevel GetDetailLevel()
	{
		return this.detailLevel;
	}

	public void SetDetailLevel(AccessLevel value)
	{
		this.detailLevel = value;
	}

	/// <summary>
	/// Returns the field itself, not a copy, so a caller that adds or removes keys changes what
	/// MatchesActivity reports until the next RebuildFilters replaces the set.
	/// </summary>
	public Dictionary<string, int> GetSelectedActivities()
	{
		return this.selectedActivities;
	}

	public void SetSelectedActivities(Dictionary<string, int> value)
	{
		this.selectedActivities = value;
	}

	public Dictionary<string, int> GetSelectedCentres()
	{
		return this.selectedCentres;
	}

	public void SetSelectedCentres(Dictionary<string, int> value)
	{
		this.selectedCentres = value;
	}

	public Dictionary<string, int> GetSelectedJobs()
	{
		return this.selectedJobs;
	}

	public void SetSelectedJobs(Dictionary<string, int> value)
	{
		this.selectedJobs = value;
	}

	public Dictionary<string, int> GetSelectedOwners()
	{
		return this.selectedOwners;
	}

	public void SetSelectedOwners(Dictionary<string, int> value)
	{
		this.selectedOwners = value;
	}

	public Dictionary<string, int> GetSelectedAddressKeys()
	{
		return this.selectedAddressKeys;
	}

	public void SetSelectedAddressKeys(Dictionary<string, int> value)
	{
		this.selectedAddressKeys = value;
	}

	public Dictionary<string, int> GetSelectedStockGroups()
	{
		return this.selectedStockGroups;
	}

	public void SetSelectedStockGroups(Dictionary<string, int> value)
	{
		this.selectedStockGroups = value;
	}

	/// <summary>
	/// Reads from the session's ShortcutMenu store; it does not call RebuildFilters, so the lookup
	/// sets keep their old contents until that is called.
	/// </summary>
	public bool LoadSettings()
	{
		return this.ReadSettings(this.GetContext().ShortcutMenu);
	}

	/// <summary>
	/// Each option is read with its own key from StringTable, a value kind and a fallback value.
	/// The result is unboxed with a direct cast, so the store must return a bool, int or string
	/// matching the kind; a mismatch throws InvalidCastException and leaves earlier options already
	/// set. Enum options come back as int and are cast without a range check, so an unknown number
	/// becomes an unnamed enum value. Returns true whenever it reaches the end.
	/// </summary>
	public bool ReadSettings(ISettingsStore store)
	{
		// WriteSettings writes dates as invariant-culture text, so they must be parsed with the
		// same culture; another culture could swap day and month or fail to parse.
		CultureInfo invariantCulture = CultureInfo.InvariantCulture;
		this.SetUsePeriod((bool)store.GetValue(StringTable.Get(1604437075), SettingScope.Boolean, false));
		this.SetDatePreset((DatePreset)(int)store.GetValue(StringTable.Get(1604437107), SettingScope.Integer, 7));
		// The fallback is today's date at midnight in the same text form, so it parses the same
		// way as a stored value.
		this.SetStartDate(Convert.ToDateTime(store.GetValue(StringTable.Get(1604437010), SettingScope.Text, Convert.ToString(DateTime.Now.Date, invariantCulture)), invariantCulture));
		this.SetEndDate(Convert.ToDateTime(store.GetValue(StringTable.Get(1604437043), SettingScope.Text, Convert.ToString(DateTime.Now.Date, invariantCulture)), invariantCulture));
		this.SetDateBasis((DateBasis)(int)store.GetValue(StringTable.Get(1604437456), SettingScope.Integer, 0));
		// Unlike most Boolean options here this one falls back to true, as do includeInvoices,
		// includeDeliveryNotes, includeCashSales, includeOrders, linkedItemsOnly and
		// useRemainingQuantity.
		this.SetSplitIntoPeriods((bool)store.GetValue(StringTable.Get(1604437488), SettingScope.Boolean, true));
		this.SetPeriodLength((DisplayMode)(int)store.GetValue(StringTable.Get(1604437387), SettingScope.Integer, 0));
		this.SetFilterByActivity((bool)store.GetValue(StringTable.Get(1604437413), SettingScope.Boolean, false));
		this.SetActivityList((string)store.GetValue(StringTable.Get(1604437319), SettingScope.Text, string.Empty));
		this.SetActivityFilterNegated((bool)store.GetValue(StringTable.Get(1604437348), SettingScope.Boolean, false));
		this.SetFilterByCentre((bool)store.GetValue(StringTable.Get(1604437307), SettingScope.Boolean, false));
		this.SetCentreList((string)store.GetValue(StringTable.Get(1604437724), SettingScope.Text, string.Empty));
		this.SetCentreFilterNegated((bool)store.GetValue(StringTable.Get(1604437756), SettingScope.Boolean, false));
		this.SetFilterByJob((bool)store.GetValue(StringTable.Get(1604437650), SettingScope.Boolean, false));
		this.SetJobList((string)store.GetValue(StringTable.Get(1604437685), SettingScope.Text, string.Empty));
		this.SetJobFilterNegated((bool)store.GetValue(StringTable.Get(1604437587), SettingScope.Boolean, false));
		this.SetFilterBySalesman((bool)store.GetValue(StringTable.Get(1604437623), SettingScope.Boolean, false));
		this.SetSalesmanPattern((string)store.GetValue(StringTable.Get(1604437513), SettingScope.Text, string.Empty));
		this.SetSalesmanFilterNegated((bool)store.GetValue(StringTable.Get(1604437558), SettingScope.Boolean, false));
		this.SetSalesmanPartialMatch((bool)store.GetValue(StringTable.Get(1604437965), SettingScope.Boolean, false));
		this.SetFilterByOwner((bool)store.GetValue(StringTable.Get(1604437998), SettingScope.Boolean, false));
		this.SetOwnerList((string)store.GetValue(StringTable.Get(1604437893), SettingScope.Text, string.Empty));
		this.SetOwnerFilterNegated((bool)store.GetValue(StringTable.Get(1604437927), SettingScope.Boolean, false));
		this.SetFilterByNumberRange((bool)store.GetValue(StringTable.Get(1604437887), SettingScope.Boolean, false));
		this.SetRangeFrom((string)store.GetValue(StringTable.Get(1604437778), SettingScope.Text, string.Empty));
		this.SetRangeTo((string)store.GetValue(StringTable.Get(1604437814), SettingScope.Text, string.Empty));
		this.SetRangeNegated((bool)store.GetValue(StringTable.Get(1604450506), SettingScope.Boolean, false));
		this.SetFilterByCustomer((bool)store.GetValue(StringTable.Get(1604450530), SettingScope.Boolean, false));
		this.SetCustomerNamePattern((string)store.GetValue(StringTable.Get(1604450438), SettingScope.Text, string.Empty));
		// Read as Integer and unboxed straight to int, so the store must hold an int under this
		// key.
		this.SetCustomerId((int)store.GetValue(StringTable.Get(1604450393), SettingScope.Integer, 0));
		this.SetCustomerFilterNegated((bool)store.GetValue(StringTable.Get(1604450431), SettingScope.Boolean, false));
		this.SetCustomerNamePartialMatch((bool)store.GetValue(StringTable.Get(1604450324), SettingScope.Boolean, false));
		this.SetFilterByNote((bool)store.GetValue(StringTable.Get(1604450347), SettingScope.Boolean, false));
		this.SetNotePattern((string)store.GetValue(StringTable.Get(1604450765), SettingScope.Text, string.Empty));
		this.SetNoteFilterNegated((bool)store.GetValue(StringTable.Get(1604450794), SettingScope.Boolean, false));
		this.SetFilterByAddressKey((bool)store.GetValue(StringTable.Get(1604450689), SettingScope.Boolean, false));
		this.SetAddressKeyList((string)store.GetValue(StringTable.Get(1604450723), SettingScope.Text, string.Empty));
		this.SetAddressKeyFilterNegated((bool)store.GetValue(StringTable.Get(1604450624), SettingScope.Boolean, false));
		this.SetFilterByItemText((bool)store.GetValue(StringTable.Get(1604450663), SettingScope.Boolean, false));
		this.SetItemTextPattern((string)store.GetValue(StringTable.Get(1604450621), SettingScope.Text, string.Empty));
		this.SetItemTextFilterNegated((bool)store.GetValue(StringTable.Get(1604451038), SettingScope.Boolean, false));
		this.SetItemTextPartialMatch((bool)store.GetValue(StringTable.Get(1604451049), SettingScope.Boolean, false));
		this.SetShowDrafts((bool)store.GetValue(StringTable.Get(1604450958), SettingScope.Boolean, false));
		this.SetDraftList((string)store.GetValue(StringTable.Get(1604450977), SettingScope.Text, string.Empty));
		this.SetShowScheduled((bool)store.GetValue(StringTable.Get(1604450895), SettingScope.Boolean, false));
		this.SetShowRecurring((bool)store.GetValue(StringTable.Get(1604450915), SettingScope.Boolean, false));
		this.SetShowPinned((bool)store.GetValue(StringTable.Get(1604450821), SettingScope.Boolean, false));
		this.SetPinnedList((string)store.GetValue(StringTable.Get(1604450854), SettingScope.Text, string.Empty));
		this.SetShowStarred((bool)store.GetValue(StringTable.Get(1604451270), SettingScope.Boolean, false));
		this.SetShowMuted((bool)store.GetValue(StringTable.Get(1604451228), SettingScope.Boolean, false));
		this.SetShowFlagged((bool)store.GetValue(StringTable.Get(1604451248), SettingScope.Boolean, false));
		this.SetFlaggedList((string)store.GetValue(StringTable.Get(1604451155), SettingScope.Text, string.Empty));
		this.SetShowUnread((bool)store.GetValue(StringTable.Get(1604451185), SettingScope.Boolean, false));
		this.SetShowRead((bool)store.GetValue(StringTable.Get(1604451093), SettingScope.Boolean, false));
		this.SetShowReplies((bool)store.GetValue(StringTable.Get(1604451127), SettingScope.Boolean, false));
		this.SetReplyList((string)store.GetValue(StringTable.Get(1604451538), SettingScope.Text, string.Empty));
		this.SetShowAttachments((bool)store.GetValue(StringTable.Get(1604451580), SettingScope.Boolean, false));
		this.SetShowLinks((bool)store.GetValue(StringTable.Get(1604451484), SettingScope.Boolean, false));
		this.SetFilterByStockGroup((bool)store.GetValue(StringTable.Get(1604451514), SettingScope.Boolean, false));
		this.SetStockGroupList((string)store.GetValue(StringTable.Get(1604451413), SettingScope.Text, string.Empty));
		this.SetStockGroupFilterNegated((bool)store.GetValue(StringTable.Get(1604451435), SettingScope.Boolean, false));
		this.SetIncludeSubgroups((bool)store.GetValue(StringTable.Get(1604451335), SettingScope.Boolean, false));
		this.SetFilterByStockRule((bool)store.GetValue(StringTable.Get(1604451784), SettingScope.Boolean, false));
		this.SetStockRuleText((string)store.GetValue(StringTable.Get(1604451808), SettingScope.Text, string.Empty));
		this.SetDocumentSource((ModeKind)(int)store.GetValue(StringTable.Get(1604451719), SettingScope.Integer, 0));
		this.SetIncludeInvoices((bool)store.GetValue(StringTable.Get(1604451665), SettingScope.Boolean, true));
		this.SetIncludeDeliveryNotes((bool)store.GetValue(StringTable.Get(1604451691), SettingScope.Boolean, true));
		this.SetIncludeCashSales((bool)store.GetValue(StringTable.Get(1604451588), SettingScope.Boolean, true));
		this.SetIncludeOrders((bool)store.GetValue(StringTable.Get(1604451622), SettingScope.Boolean, true));
		this.SetLinkedItemsOnly((bool)store.GetValue(StringTable.Get(1604452079), SettingScope.Boolean, true));
		// The only non-zero Integer fallbacks are the two date presets and this cost method; what
		// those numbers mean is fixed by the enum declarations.
		this.SetStockCostMethod((OutputFormat)(int)store.GetValue(StringTable.Get(1604451973), SettingScope.Integer, 3));
		this.SetFallbackCostKind((FilterKind)(int)store.GetValue(StringTable.Get(1604451922), SettingScope.Integer, 0));
		this.SetInternalItemCostSource((ExportChannel)(int)store.GetValue(StringTable.Get(1604451943), SettingScope.Integer, 0));
		this.SetCustomerColumnSet((ChannelKind)(int)store.GetValue(StringTable.Get(1604451880), SettingScope.Integer, 0));
		this.SetUseRemainingQuantity((bool)store.GetValue(StringTable.Get(1604452302), SettingScope.Boolean, true));
		this.SetKeepItemsWithoutOrderLink((bool)store.GetValue(StringTable.Get(1604452240), SettingScope.Boolean, false));
		this.SetPercentBasis((CategoryScope)(int)store.GetValue(StringTable.Get(1604452187), SettingScope.Integer, 0));
		// This flag also controls whether RebuildFilters recomputes PaidDateFrom and PaidDateTo from
		// the paid-date preset.
		this.SetFilterByPaidDate((bool)store.GetValue(StringTable.Get(1604452212), SettingScope.Boolean, false));
		this.SetPaidDatePreset((DatePreset)(int)store.GetValue(StringTable.Get(1604452107), SettingScope.Integer, 7));
		this.SetPaidDateFrom(Convert.ToDateTime(store.GetValue(StringTable.Get(1604452129), SettingScope.Text, Convert.ToString(DateTime.Now.Date, invariantCulture)), invariantCulture));
		this.SetPaidDateTo(Convert.ToDateTime(store.GetValue(StringTable.Get(1604448453), SettingScope.Text, Convert.ToString(DateTime.Now.Date, invariantCulture)), invariantCulture));
		this.SetFilterByCostCategory((bool)store.GetValue(StringTable.Get(1604448409), SettingScope.Boolean, false));
		this.SetCostCategoryFilter((int)store.GetValue(StringTable.Get(1604448434), SettingScope.Integer, 0));
		this.SetDetailLevel((AccessLevel)(int)store.GetValue(StringTable.Get(1604448321), SettingScope.Integer, 0));
		// No option is checked against another, so a start date after the end date, or an empty
		// list with its filter switched on, is kept as loaded.
		return true;
	}

	/// <summary>
	/// Writes to the same store LoadSettings reads, so a save followed by a load restores each
	/// option; dates keep only the whole seconds that their text form holds.
	/// </summary>
	public bool SaveSettings()
	{
		return this.WriteSettings(this.GetContext().ShortcutMenu);
	}

	/// <summary>
	/// Uses the same key and value kind for each option as ReadSettings; a key or kind changed on
	/// one side only would make the other side get its fallback or fail its cast. Enum options are
	/// written as their int value and strings are passed as they are. Returns true whenever it
	/// reaches the end.
	/// </summary>
	public bool WriteSettings(ISettingsStore store)
	{
		store.SetValue(StringTable.Get(1604437075), SettingScope.Boolean, this.GetUsePeriod());
		store.SetValue(StringTable.Get(1604437107), SettingScope.Integer, (int)this.GetDatePreset());
		// Convert.ToString with the invariant culture includes the time of day, which
		// Convert.ToDateTime in ReadSettings parses back.
		store.SetValue(StringTable.Get(1604437010), SettingScope.Text, Convert.ToString(this.GetStartDate(), CultureInfo.InvariantCulture));
		store.SetValue(StringTable.Get(1604437043), SettingScope.Text, Convert.ToString(this.GetEndDate(), CultureInfo.InvariantCulture));
		store.SetValue(StringTable.Get(1604437456), SettingScope.Integer, (int)this.GetDateBasis());
		store.SetValue(StringTable.Get(1604437488), SettingScope.Boolean, this.GetSplitIntoPeriods());
		store.SetValue(StringTable.Get(1604437387), SettingScope.Integer, (int)this.GetPeriodLength());
		store.SetValue(StringTable.Get(1604437413), SettingScope.Boolean, this.GetFilterByActivity());
		store.SetValue(StringTable.Get(1604437319), SettingScope.Text, this.GetActivityList());
		store.SetValue(StringTable.Get(1604437348), SettingScope.Boolean, this.GetActivityFilterNegated());
		store.SetValue(StringTable.Get(1604437307), SettingScope.Boolean, this.GetFilterByCentre());
		store.SetValue(StringTable.Get(1604437724), SettingScope.Text, this.GetCentreList());
		store.SetValue(StringTable.Get(1604437756), SettingScope.Boolean, this.GetCentreFilterNegated());
		store.SetValue(StringTable.Get(1604437650), SettingScope.Boolean, this.GetFilterByJob());
		store.SetValue(StringTable.Get(1604437685), SettingScope.Text, this.GetJobList());
		store.SetValue(StringTable.Get(1604437587), SettingScope.Boolean, this.GetJobFilterNegated());
		store.SetValue(StringTable.Get(1604437623), SettingScope.Boolean, this.GetFilterBySalesman());
		store.SetValue(StringTable.Get(1604437513), SettingScope.Text, this.GetSalesmanPattern());
		store.SetValue(StringTable.Get(1604437558), SettingScope.Boolean, this.GetSalesmanFilterNegated());
		store.SetValue(StringTable.Get(1604437965), SettingScope.Boolean, this.GetSalesmanPartialMatch());
		store.SetValue(StringTable.Get(1604437998), SettingScope.Boolean, this.GetFilterByOwner());
		store.SetValue(StringTable.Get(1604437893), SettingScope.Text, this.GetOwnerList());
		store.SetValue(StringTable.Get(1604437927), SettingScope.Boolean, this.GetOwnerFilterNegated());
		store.SetValue(StringTable.Get(1604437887), SettingScope.Boolean, this.GetFilterByNumberRange());
		store.SetValue(StringTable.Get(1604437778), SettingScope.Text, this.GetRangeFrom());
		store.SetValue(StringTable.Get(1604437814), SettingScope.Text, this.GetRangeTo());
		store.SetValue(StringTable.Get(1604450506), SettingScope.Boolean, this.GetRangeNegated());
		store.SetValue(StringTable.Get(1604450530), SettingScope.Boolean, this.GetFilterByCustomer());
		store.SetValue(StringTable.Get(1604450438), SettingScope.Text, this.GetCustomerNamePattern());
		store.SetValue(StringTable.Get(1604450393), SettingScope.Integer, this.GetCustomerId());
		store.SetValue(StringTable.Get(1604450431), SettingScope.Boolean, this.GetCustomerFilterNegated());
		store.SetValue(StringTable.Get(1604450324), SettingScope.Boolean, this.GetCustomerNamePartialMatch());
		store.SetValue(StringTable.Get(1604450347), SettingScope.Boolean, this.GetFilterByNote());
		store.SetValue(StringTable.Get(1604450765), SettingScope.Text, this.GetNotePattern());
		store.SetValue(StringTable.Get(1604450794), SettingScope.Boolean, this.GetNoteFilterNegated());
		store.SetValue(StringTable.Get(1604450689), SettingScope.Boolean, this.GetFilterByAddressKey());
		store.SetValue(StringTable.Get(1604450723), SettingScope.Text, this.GetAddressKeyList());
		store.SetValue(StringTable.Get(1604450624), SettingScope.Boolean, this.GetAddressKeyFilterNegated());
		store.SetValue(StringTable.Get(1604450663), SettingScope.Boolean, this.GetFilterByItemText());
		store.SetValue(StringTable.Get(1604450621), SettingScope.Text, this.GetItemTextPattern());
		store.SetValue(StringTable.Get(1604451038), SettingScope.Boolean, this.GetItemTextFilterNegated());
		store.SetValue(StringTable.Get(1604451049), SettingScope.Boolean, this.GetItemTextPartialMatch());
		store.SetValue(StringTable.Get(1604450958), SettingScope.Boolean, this.GetShowDrafts());
		store.SetValue(StringTable.Get(1604450977), SettingScope.Text, this.GetDraftList());
		store.SetValue(StringTable.Get(1604450895), SettingScope.Boolean, this.GetShowScheduled());
		store.SetValue(StringTable.Get(1604450915), SettingScope.Boolean, this.GetShowRecurring());
		store.SetValue(StringTable.Get(1604450821), SettingScope.Boolean, this.GetShowPinned());
		store.SetValue(StringTable.Get(1604450854), SettingScope.Text, this.GetPinnedList());
		store.SetValue(StringTable.Get(1604451270), SettingScope.Boolean, this.GetShowStarred());
		store.SetValue(StringTable.Get(1604451228), SettingScope.Boolean, this.GetShowMuted());
		store.SetValue(StringTable.Get(1604451248), SettingScope.Boolean, this.GetShowFlagged());
		store.SetValue(StringTable.Get(1604451155), SettingScope.Text, this.GetFlaggedList());
		store.SetValue(StringTable.Get(1604451185), SettingScope.Boolean, this.GetShowUnread());
		store.SetValue(StringTable.Get(1604451093), SettingScope.Boolean, this.GetShowRead());
		store.SetValue(StringTable.Get(1604451127), SettingScope.Boolean, this.GetShowReplies());
		store.SetValue(StringTable.Get(1604451538), SettingScope.Text, this.GetReplyList());
		store.SetValue(StringTable.Get(1604451580), SettingScope.Boolean, this.GetShowAttachments());
		store.SetValue(StringTable.Get(1604451484), SettingScope.Boolean, this.GetShowLinks());
		store.SetValue(StringTable.Get(1604451514), SettingScope.Boolean, this.GetFilterByStockGroup());
		store.SetValue(StringTable.Get(1604451413), SettingScope.Text, this.GetStockGroupList());
		store.SetValue(StringTable.Get(1604451435), SettingScope.Boolean, this.GetStockGroupFilterNegated());
		store.SetValue(StringTable.Get(1604451335), SettingScope.Boolean, this.GetIncludeSubgroups());
		store.SetValue(StringTable.Get(1604451784), SettingScope.Boolean, this.GetFilterByStockRule());
		store.SetValue(StringTable.Get(1604451808), SettingScope.Text, this.GetStockRuleText());
		store.SetValue(StringTable.Get(1604451719), SettingScope.Integer, (int)this.GetDocumentSource());
		store.SetValue(StringTable.Get(1604451665), SettingScope.Boolean, this.GetIncludeInvoices());
		store.SetValue(StringTable.Get(1604451691), SettingScope.Boolean, this.GetIncludeDeliveryNotes());
		store.SetValue(StringTable.Get(1604451588), SettingScope.Boolean, this.GetIncludeCashSales());
		store.SetValue(StringTable.Get(1604451622), SettingScope.Boolean, this.GetIncludeOrders());
		store.SetValue(StringTable.Get(1604452079), SettingScope.Boolean, this.GetLinkedItemsOnly());
		store.SetValue(StringTable.Get(1604451973), SettingScope.Integer, (int)this.GetStockCostMethod());
		store.SetValue(StringTable.Get(1604451922), SettingScope.Integer, (int)this.GetFallbackCostKind());
		store.SetValue(StringTable.Get(1604451943), SettingScope.Integer, (int)this.GetInternalItemCostSource());
		store.SetValue(StringTable.Get(1604451880), SettingScope.Integer, (int)this.GetCustomerColumnSet());
		store.SetValue(StringTable.Get(1604452302), SettingScope.Boolean, this.GetUseRemainingQuantity());
		store.SetValue(StringTable.Get(1604452240), SettingScope.Boolean, this.GetKeepItemsWithoutOrderLink());
		store.SetValue(StringTable.Get(1604452187), SettingScope.Integer, (int)this.GetPercentBasis());
		store.SetValue(StringTable.Get(1604452212), SettingScope.Boolean, this.GetFilterByPaidDate());
		store.SetValue(StringTable.Get(1604452107), SettingScope.Integer, (int)this.GetPaidDatePreset());
		store.SetValue(StringTable.Get(1604452129), SettingScope.Text, Convert.ToString(this.GetPaidDateFrom(), CultureInfo.InvariantCulture));
		store.SetValue(StringTable.Get(1604448453), SettingScope.Text, Convert.ToString(this.GetPaidDateTo(), CultureInfo.InvariantCulture));
		store.SetValue(StringTable.Get(1604448409), SettingScope.Boolean, this.GetFilterByCostCategory());
		store.SetValue(StringTable.Get(1604448434), SettingScope.Integer, this.GetCostCategoryFilter());
		store.SetValue(StringTable.Get(1604448321), SettingScope.Integer, (int)this.GetDetailLevel());
		return true;
	}

	/// <summary>
	/// Each list becomes a fresh set on every call, so keys from an earlier list never linger.
	/// Split on ';' keeps empty pieces: an empty list gives the single key "", and "A;;B" gives A,
	/// "" and B, so an empty value then matches. A null list string makes Split throw, so
	/// ReadSettings or the list setters must run first.
	/// </summary>
	public void RebuildFilters()
	{
		this.SetSelectedActivities(new Dictionary<string, int>());
		string[] groups = this.GetActivityList().Split(new char[] { ';' });
		foreach (string key in groups)
		{
			// Add would throw on a repeated key such as the second A in "A;A"; this check keeps
			// the first and skips the rest.
			if (!this.GetSelectedActivities().ContainsKey(key))
			{
				this.GetSelectedActivities().Add(key, 0);
			}
		}
		this.SetSelectedCentres(new Dictionary<string, int>());
		string[] sections = this.GetCentreList().Split(new char[] { ';' });
		foreach (string key2 in sections)
		{
			if (!this.GetSelectedCentres().ContainsKey(key2))
			{
				this.GetSelectedCentres().Add(key2, 0);
			}
		}
		this.SetSelectedJobs(new Dictionary<string, int>());
		string[] topics = this.GetJobList().Split(new char[] { ';' });
		foreach (string key3 in topics)
		{
			if (!this.GetSelectedJobs().ContainsKey(key3))
			{
				this.GetSelectedJobs().Add(key3, 0);
			}
		}
		this.SetSelectedOwners(new Dictionary<string, int>());
		string[] owners = this.GetOwnerList().Split(new char[] { ';' });
		foreach (string key4 in owners)
		{
			if (!this.GetSelectedOwners().ContainsKey(key4))
			{
				this.GetSelectedOwners().Add(key4, 0);
			}
		}
		// Address keys use the same set format, but MatchesAddressKey splits the tested value as
		// well and skips empty tags, so an empty key in this set never produces a hit there.
		this.SetSelectedAddressKeys(new Dictionary<string, int>());
		string[] tags = this.GetAddressKeyList().Split(new char[] { ';' });
		foreach (string key5 in tags)
		{
			if (!this.GetSelectedAddressKeys().ContainsKey(key5))
			{
				this.GetSelectedAddressKeys().Add(key5, 0);
			}
		}
		// Runs on every rebuild, whether or not the stock-group filter is on, and builds the
		// report data again each time.
		this.BuildStockGroupSelection();
		// Only the paid-date preset is turned into dates here, and only when that window is on.
		// Otherwise PaidDateFrom and PaidDateTo keep their loaded values. The primary DatePreset,
		// StartDate and EndDate are never recomputed in this method.
		if (!this.GetFilterByPaidDate())
		{
			return;
		}
		DatePreset preset = this.GetPaidDatePreset();
		// A preset with no case here, such as an out-of-range number read from the store, leaves
		// both paid dates as they were.
		switch (preset)
		{
		// Custom writes each bound back unchanged, so the stored dates stay in force.
		case DatePreset.Custom:
			this.SetPaidDateFrom(this.GetPaidDateFrom());
			this.SetPaidDateTo(this.GetPaidDateTo());
			break;
		// Today and Yesterday give a one-day window with both bounds at midnight of that day.
		case DatePreset.Today:
			this.SetPaidDateFrom(DateTime.Now.Date);
			this.SetPaidDateTo(DateTime.Now.Date);
			break;
		case DatePreset.Yesterday:
			this.SetPaidDateFrom(DateTime.Now.Date.AddDays(-1.0));
			this.SetPaidDateTo(DateTime.Now.Date.AddDays(-1.0));
			break;
		case DatePreset.ThisWeek:
		{
			DateTime date = DateTime.Now.Date;
			DateTime weekStart;
			DateTime weekEnd;
			// Week start and end come from the helper, so which weekday begins the week is decided
			// there, not in this method.
			UiHelpers.ControlHelper.GetWeekBounds(date, out weekStart, out weekEnd);
			this.SetPaidDateFrom(weekStart);
			this.SetPaidDateTo(weekEnd);
			break;
		}
		case DatePreset.LastWeek:
		{
			// Shifts this week's bounds back seven days; it takes the date part of DateTime.Now as
			// ThisWeek does, so both presets agree on the current week.
			DateTime now = DateTime.Now;
			DateTime weekStart;
			DateTime weekEnd;
			UiHelpers.ControlHelper.GetWeekBounds(now.Date, out weekStart, out weekEnd);
			this.SetPaidDateFrom(weekStart.AddDays(-7.0));
			this.SetPaidDateTo(weekEnd.AddDays(-7.0));
			break;
		}
		case DatePreset.ThisMonth:
			// From is the first of this month; To adds one month and steps back a day, so a 30-day
			// month ends on day 30 and February in a leap year ends on day 29. To is read back
			// from the value just set, so these two lines must stay in this order.
			this.SetPaidDateFrom(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
			this.SetPaidDateTo(this.GetPaidDateFrom().AddMonths(1).AddDays(-1.0));
			break;
		case DatePreset.LastMonth:
			// One month before the first of this month; in January AddMonths rolls back to
			// December of the previous year, and To again runs to that month's last day.
			this.SetPaidDateFrom(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1));
			this.SetPaidDateTo(this.GetPaidDateFrom().AddMonths(1).AddDays(-1.0));
			break;
		case DatePreset.ThisYear:
			// Calendar-year bounds; December 31 exists in every year, so both constructors succeed
			// for any current date.
			this.SetPaidDateFrom(new DateTime(DateTime.Today.Year, 1, 1));
			this.SetPaidDateTo(new DateTime(DateTime.Today.Year, 12, 31));
			break;
		case DatePreset.LastYear:
			// The same bounds one year earlier, built from the year number directly.
			this.SetPaidDateFrom(new DateTime(DateTime.Today.Year - 1, 1, 1));
			this.SetPaidDateTo(new DateTime(DateTime.Today.Year - 1, 12, 31));
			break;
		}
	}

	/// <summary>
	/// Exact lookup in the set built by RebuildFilters with the dictionary's default ordinal,
	/// case-sensitive comparer: with the list "A;B", "A" matches and "a" does not. Negation flips
	/// the result, so with the flag set "a" gives true. A null value makes ContainsKey throw.
	/// </summary>
	public bool MatchesActivity(string value)
	{
		bool result = false;
		result = this.GetSelectedActivities().ContainsKey(value);
		if (this.GetActivityFilterNegated())
		{
			result = !result;
		}
		return result;
	}

	/// <summary>
	/// Same lookup as MatchesActivity on the centre set. With an empty centre list the set holds
	/// only "", so an empty value gives true and any other value false, before negation.
	/// </summary>
	public bool MatchesCentre(string value)
	{
		bool result = false;
		result = this.GetSelectedCentres().ContainsKey(value);
		if (this.GetCentreFilterNegated())
		{
			result = !result;
		}
		return result;
	}

	/// <summary>
	/// Lookup in the job set with optional negation; the filterByJob switch is not read here, so
	/// the caller decides whether to apply this test at all. The same holds for the other Matches
	/// methods and their switches.
	/// </summary>
	public bool MatchesJob(string value)
	{
		bool result = false;
		result = this.GetSelectedJobs().ContainsKey(value);
		if (this.GetJobFilterNegated())
		{
			result = !result;
		}
		return result;
	}

	/// <summary>
	/// Owner set lookup; entries are not trimmed when the list is split, so "A; X" stores " X",
	/// which matches " X" but not "X".
	/// </summary>
	public bool MatchesOwner(string value)
	{
		bool result = false;
		result = this.GetSelectedOwners().ContainsKey(value);
		if (this.GetOwnerFilterNegated())
		{
			result = !result;
		}
		return result;
	}

	/// <summary>
	/// The bounds are compared as text with string.Compare, which uses the current culture. The
	/// comparison is by characters, not by numeric value, so "10" sorts before "9". An empty or
	/// null RangeTo leaves the upper end open. A null RangeFrom sorts before every string, so the
	/// lower end then always passes. Both ends are inclusive.
	/// </summary>
	public bool MatchesRange(string value)
	{
		bool result = false;
		if (string.IsNullOrEmpty(this.GetRangeTo()))
		{
			// Example: with RangeFrom "100" and RangeTo "200", value "1500" gives
			// Compare("1500","100") >= 0 and Compare("1500","200") <= 0, so it passes even though
			// 1500 is above 200 as a number.
			result = (string.Compare(value, this.GetRangeFrom()) >= 0);
		}
		else
		{
			result = (string.Compare(value, this.GetRangeFrom()) >= 0 && string.Compare(value, this.GetRangeTo()) <= 0);
		}
		if (this.GetRangeNegated())
		{
			result = !result;
		}
		return result;
	}

	/// <summary>
	/// The tested value may hold several ';'-separated tags, and the result is true when any
	/// non-empty tag is in the selected set. With A and B selected, "C;B" gives true and "C;;D"
	/// gives false, and negation then flips either result.
	/// </summary>
	public bool MatchesAddressKey(string value)
	{
		bool result = false;
		// This early return skips the negation below. An empty value with an empty tag list is
		// therefore always true, even when AddressKeyFilterNegated is set. An empty value with a
		// non-empty list falls through, matches nothing, and only the negation can make it true.
		if (string.IsNullOrEmpty(value))
		{
			if (string.IsNullOrEmpty(this.GetAddressKeyList()))
			{
				result = true;
				return result;
			}
		}
		// A null value with a non-empty list becomes an empty string here; splitting it gives one
		// empty tag, which the loop skips, so the result before negation is false.
		string[] tags = (value ?? string.Empty).Split(new char[]
		{
			';'
		});
		int i = 0;
		while (i < tags.Length)
		{
			string tag = tags[i];
			// Empty tags are skipped even if the set holds "" from an empty list entry, so an
			// empty tag never counts as a hit.
			if (string.IsNullOrEmpty(tag) || !this.GetSelectedAddressKeys().ContainsKey(tag))
			{
				i++;
				continue;
			}
			result = true;
			break;
		}
		if (this.GetAddressKeyFilterNegated())
		{
			result = !result;
		}
		return result;
	}

	/// <summary>
	/// The lookup is against the set built by BuildStockGroupSelection, so the value must use the same
	/// groupId-and-id format. The result is inverted when StockGroupFilterNegated is set.
	/// </summary>
	public bool MatchesStockGroup(string value)
	{
		bool result = false;
		result = this.GetSelectedStockGroups().ContainsKey(value);
		if (this.GetStockGroupFilterNegated())
		{
			result = !result;
		}
		return result;
	}

	/// <summary>
	/// Case-insensitive by way of ToLower, which uses the current culture. With partial the text
	/// must contain the pattern, otherwise it must equal it: text "North Depot" with pattern
	/// "depot" is true when partial and false otherwise. Null or empty text gives false before
	/// negation, so with negate set it gives true. The pattern is lowercased only for non-empty
	/// text and must then be non-null; with partial set, an empty pattern matches every non-empty
	/// text.
	/// </summary>
	public bool MatchesText(string text, string pattern, bool partial, bool negate)
	{
		bool result = false;
		if (!string.IsNullOrEmpty(text))
		{
			string value = text.ToLower();
			string value2 = pattern.ToLower();
			if (partial)
			{
				result = value.Contains(value2);
			}
			else
			{
				result = (value2 == value);
			}
		}
		if (negate)
		{
			result = !result;
		}
		return result;
	}

	/// <summary>
	/// Turns each stockGroupList entry of the form number/code into keys of selectedStockGroups. A
	/// report is built from the session's agenda data, bound to a BindingSource and sorted. For
	/// each entry the view is filtered with the group id, the row whose column equals the code is
	/// located and its key is added; with includeSubgroups the rows after it are added while their
	/// level is deeper. Entries whose code is not found add nothing.
	/// </summary>
	private void BuildStockGroupSelection()
	{
		// A new builder runs for every call, so the keys follow the data as it is when
		// RebuildFilters runs.
		ReportDataBuilder builder = new ReportDataBuilder(this.GetContext().Money.APIDataAgenda, this.GetContext().Money.VersionAsDecimal, false);
		builder.BuildReport();
		BindingSource bindingSource = new BindingSource();
		bindingSource.DataSource = builder.ResultTable;
		// The subgroup walk below treats the rows directly after a found row as its descendants,
		// so it depends on the row order this sort gives.
		bindingSource.Sort = StringTable.Get(1604388719);
		int groupId = 0;
		string code = string.Empty;
		string key = string.Empty;
		int level = 0;
		// Replaced before the loop so keys from an earlier build are dropped.
		this.SetSelectedStockGroups(new Dictionary<string, int>());
		string[] entries = this.GetStockGroupList().Split(new char[]
		{
			';'
		});
		for (int i = 0; i < entries.Length; i++)
		{
			string entry = entries[i];
			// Empty pieces, as from a trailing ';' or an empty list, are skipped; a non-empty
			// entry must contain '/' and a whole number before it, since the indexer and
			// Convert.ToInt32 throw otherwise.
			if (!string.IsNullOrEmpty(entry))
			{
				groupId = Convert.ToInt32(entry.Split(new char[]
				{
					'/'
				})[0]);
				// Only the second piece is the code, so in "3/A/B" the code is "A" and the rest is
				// ignored.
				code = entry.Split(new char[]
				{
					'/'
				})[1];
				// The view is filtered again with this entry's group id, so the locate and the
				// walk below see only the rows that pass that filter.
				bindingSource.Filter = string.Format(StringTable.Get(1604448276), groupId);
				// When Locate returns true the code reads Current as the found row; a false result
				// leaves this entry without keys.
				if (UiHelpers.ControlHelper.Locate(bindingSource, StringTable.Get(1604388772), code))
				{
					// Keys are built from the group id and the row's id column through the same
					// format string as line 1492. MatchesStockGroup compares against text built that way,
					// so both places must keep using the same format.
					key = string.Format(StringTable.Get(1604434465), groupId, ((DataRowView)bindingSource.Current).Row[StringTable.Get(1604388829)]);
					if (!this.GetSelectedStockGroups().ContainsKey(key))
					{
						this.GetSelectedStockGroups().Add(key, 0);
					}
					if (this.GetIncludeSubgroups())
					{
						// Level of the found row; the walk adds later rows only while their level
						// is greater than this.
						level = (int)((DataRowView)bindingSource.Current).Row[StringTable.Get(1604388777)];
						// When the found row is the last one in the view there is nothing to walk.
						if (bindingSource.Position + 1 < bindingSource.Count)
						{
							bindingSource.MoveNext();
							// Example: a found row at level 1 followed by rows at levels 2, 3, 2
							// and 1 adds the three deeper rows and stops at the next level-1 row.
							for (int j = bindingSource.Position; j < bindingSource.Count; j++)
							{
								// The first row that is not deeper ends the walk, so a deeper row
								// that comes after it is never reached.
								if ((int)((DataRowView)bindingSource[j]).Row[StringTable.Get(1604388777)] > level)
								{
									// Same key format as the found row, with the id column cast to
									// int before formatting.
									key = string.Format(StringTable.Get(1604434465), groupId, (int)((DataRowView)bindingSource[j]).Row[StringTable.Get(1604388829)]);
									if (!this.GetSelectedStockGroups().ContainsKey(key))
									{
										this.GetSelectedStockGroups().Add(key, 0);
									}
								}
								else
								{
									break;
								}
							}
						}
					}
				}
			}
		}
	}
}
