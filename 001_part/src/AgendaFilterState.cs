using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

internal sealed class AgendaFilterState
{
	private AgendaSession context;
	private bool showSummary;
	private DatePreset datePreset;
	private DateTime startDate;
	private DateTime endDate;
	private DateBasis viewMode;
	private bool showInactive;
	private DisplayMode sortMode;
	private bool sortDescending;
	private string groupList;
	private bool groupFilterNegated;
	private bool showHeaders;
	private string sectionList;
	private bool sectionFilterNegated;
	private bool showEmptyRows;
	private string topicList;
	private bool topicFilterNegated;
	private bool showClosed;
	private string searchText;
	private bool hideArchived;
	private bool showPrivate;
	private bool showFavorites;
	private string ownerList;
	private bool ownerFilterNegated;
	private bool showOwnerless;
	private string rangeFrom;
	private string rangeTo;
	private bool rangeNegated;
	private bool rangeInclusive;
	private string codeList;
	private int maxRows;
	private bool autoRefresh;
	private bool showTotals;
	private bool compactView;
	private string filterText;
	private bool includeChildren;
	private bool includeParents;
	private string tagFilterList;
	private bool tagFilterNegated;
	private bool showDetails;
	private string keyList;
	private bool showArchived;
	private bool showHistory;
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
	private bool showImages;
	private string imageList;
	private bool showCompleted;
	private bool showPending;
	private bool showBlocked;
	private string blockedList;
	private ModeKind reportStatus;
	private bool showActive;
	private bool showExpired;
	private bool requireSigned;
	private bool showOwnerOnly;
	private bool allowEdit;
	private OutputFormat pagingMode;
	private FilterKind outputFormat;
	private ExportChannel exportTarget;
	private ChannelKind layout;
	private bool showLegend;
	private bool showGrid;
	private CategoryScope categoryKind;
	private bool showCategories;
	private DatePreset secondaryDatePreset;
	private DateTime customFrom;
	private DateTime customTo;
	private bool useCustomRange;
	private int pageIndex;
	private AccessLevel displayMode;
	private Dictionary<string, int> selectedGroups;
	private Dictionary<string, int> selectedSections;
	private Dictionary<string, int> selectedTopics;
	private Dictionary<string, int> selectedOwners;
	private Dictionary<string, int> selectedTags;
	private Dictionary<string, int> selectedKeys;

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

	public bool GetShowSummary()
	{
		return this.showSummary;
	}

	public void SetShowSummary(bool value)
	{
		this.showSummary = value;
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

	public DateBasis GetViewMode()
	{
		return this.viewMode;
	}

	public void SetViewMode(DateBasis value)
	{
		this.viewMode = value;
	}

	public bool GetShowInactive()
	{
		return this.showInactive;
	}

	public void SetShowInactive(bool value)
	{
		this.showInactive = value;
	}

	public DisplayMode GetSortMode()
	{
		return this.sortMode;
	}

	public void SetSortMode(DisplayMode value)
	{
		this.sortMode = value;
	}

	public bool GetSortDescending()
	{
		return this.sortDescending;
	}

	public void SetSortDescending(bool value)
	{
		this.sortDescending = value;
	}

	public string GetGroupList()
	{
		return this.groupList;
	}

	public void SetGroupList(string value)
	{
		this.groupList = value;
	}

	public bool GetGroupFilterNegated()
	{
		return this.groupFilterNegated;
	}

	public void SetGroupFilterNegated(bool value)
	{
		this.groupFilterNegated = value;
	}

	public bool GetShowHeaders()
	{
		return this.showHeaders;
	}

	public void SetShowHeaders(bool value)
	{
		this.showHeaders = value;
	}

	public string GetSectionList()
	{
		return this.sectionList;
	}

	public void SetSectionList(string value)
	{
		this.sectionList = value;
	}

	public bool GetSectionFilterNegated()
	{
		return this.sectionFilterNegated;
	}

	public void SetSectionFilterNegated(bool value)
	{
		this.sectionFilterNegated = value;
	}

	public bool GetShowEmptyRows()
	{
		return this.showEmptyRows;
	}

	public void SetShowEmptyRows(bool value)
	{
		this.showEmptyRows = value;
	}

	public string GetTopicList()
	{
		return this.topicList;
	}

	public void SetTopicList(string value)
	{
		this.topicList = value;
	}

	public bool GetTopicFilterNegated()
	{
		return this.topicFilterNegated;
	}

	public void SetTopicFilterNegated(bool value)
	{
		this.topicFilterNegated = value;
	}

	public bool GetShowClosed()
	{
		return this.showClosed;
	}

	public void SetShowClosed(bool value)
	{
		this.showClosed = value;
	}

	public string GetSearchText()
	{
		return this.searchText;
	}

	public void SetSearchText(string value)
	{
		this.searchText = value;
	}

	public bool GetHideArchived()
	{
		return this.hideArchived;
	}

	public void SetHideArchived(bool value)
	{
		this.hideArchived = value;
	}

	public bool GetShowPrivate()
	{
		return this.showPrivate;
	}

	public void SetShowPrivate(bool value)
	{
		this.showPrivate = value;
	}

	public bool GetShowFavorites()
	{
		return this.showFavorites;
	}

	public void SetShowFavorites(bool value)
	{
		this.showFavorites = value;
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

	public bool GetShowOwnerless()
	{
		return this.showOwnerless;
	}

	public void SetShowOwnerless(bool value)
	{
		this.showOwnerless = value;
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

	public bool GetRangeInclusive()
	{
		return this.rangeInclusive;
	}

	public void SetRangeInclusive(bool value)
	{
		this.rangeInclusive = value;
	}

	public string GetCodeList()
	{
		return this.codeList;
	}

	public void SetCodeList(string value)
	{
		this.codeList = value;
	}

	public int GetMaxRows()
	{
		return this.maxRows;
	}

	public void SetMaxRows(int value)
	{
		this.maxRows = value;
	}

	public bool GetAutoRefresh()
	{
		return this.autoRefresh;
	}

	public void SetAutoRefresh(bool value)
	{
		this.autoRefresh = value;
	}

	public bool GetShowTotals()
	{
		return this.showTotals;
	}

	public void SetShowTotals(bool value)
	{
		this.showTotals = value;
	}

	public bool GetCompactView()
	{
		return this.compactView;
	}

	public void SetCompactView(bool value)
	{
		this.compactView = value;
	}

	public string GetFilterText()
	{
		return this.filterText;
	}

	public void SetFilterText(string value)
	{
		this.filterText = value;
	}

	public bool GetIncludeChildren()
	{
		return this.includeChildren;
	}

	public void SetIncludeChildren(bool value)
	{
		this.includeChildren = value;
	}

	public bool GetIncludeParents()
	{
		return this.includeParents;
	}

	public void SetIncludeParents(bool value)
	{
		this.includeParents = value;
	}

	public string GetTagFilterList()
	{
		return this.tagFilterList;
	}

	public void SetTagFilterList(string value)
	{
		this.tagFilterList = value;
	}

	public bool GetTagFilterNegated()
	{
		return this.tagFilterNegated;
	}

	public void SetTagFilterNegated(bool value)
	{
		this.tagFilterNegated = value;
	}

	public bool GetShowDetails()
	{
		return this.showDetails;
	}

	public void SetShowDetails(bool value)
	{
		this.showDetails = value;
	}

	public string GetKeyList()
	{
		return this.keyList;
	}

	public void SetKeyList(string value)
	{
		this.keyList = value;
	}

	public bool GetShowArchived()
	{
		return this.showArchived;
	}

	public void SetShowArchived(bool value)
	{
		this.showArchived = value;
	}

	public bool GetShowHistory()
	{
		return this.showHistory;
	}

	public void SetShowHistory(bool value)
	{
		this.showHistory = value;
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

	public bool GetShowImages()
	{
		return this.showImages;
	}

	public void SetShowImages(bool value)
	{
		this.showImages = value;
	}

	public string GetImageList()
	{
		return this.imageList;
	}

	public void SetImageList(string value)
	{
		this.imageList = value;
	}

	public bool GetShowCompleted()
	{
		return this.showCompleted;
	}

	public void SetShowCompleted(bool value)
	{
		this.showCompleted = value;
	}

	public bool GetShowPending()
	{
		return this.showPending;
	}

	public void SetShowPending(bool value)
	{
		this.showPending = value;
	}

	public bool GetShowBlocked()
	{
		return this.showBlocked;
	}

	public void SetShowBlocked(bool value)
	{
		this.showBlocked = value;
	}

	public string GetBlockedList()
	{
		return this.blockedList;
	}

	public void SetBlockedList(string value)
	{
		this.blockedList = value;
	}

	public ModeKind GetReportStatus()
	{
		return this.reportStatus;
	}

	public void SetReportStatus(ModeKind value)
	{
		this.reportStatus = value;
	}

	public bool GetShowActive()
	{
		return this.showActive;
	}

	public void SetShowActive(bool value)
	{
		this.showActive = value;
	}

	public bool GetShowExpired()
	{
		return this.showExpired;
	}

	public void SetShowExpired(bool value)
	{
		this.showExpired = value;
	}

	public bool GetRequireSigned()
	{
		return this.requireSigned;
	}

	public void SetRequireSigned(bool value)
	{
		this.requireSigned = value;
	}

	public bool GetShowOwnerOnly()
	{
		return this.showOwnerOnly;
	}

	public void SetShowOwnerOnly(bool value)
	{
		this.showOwnerOnly = value;
	}

	public bool GetAllowEdit()
	{
		return this.allowEdit;
	}

	public void SetAllowEdit(bool value)
	{
		this.allowEdit = value;
	}

	public OutputFormat GetPagingMode()
	{
		return this.pagingMode;
	}

	public void SetPagingMode(OutputFormat value)
	{
		this.pagingMode = value;
	}

	public FilterKind GetOutputFormat()
	{
		return this.outputFormat;
	}

	public void SetOutputFormat(FilterKind value)
	{
		this.outputFormat = value;
	}

	public ExportChannel GetExportTarget()
	{
		return this.exportTarget;
	}

	public void SetExportTarget(ExportChannel value)
	{
		this.exportTarget = value;
	}

	public ChannelKind GetLayout()
	{
		return this.layout;
	}

	public void SetLayout(ChannelKind value)
	{
		this.layout = value;
	}

	public bool GetShowLegend()
	{
		return this.showLegend;
	}

	public void SetShowLegend(bool value)
	{
		this.showLegend = value;
	}

	public bool GetShowGrid()
	{
		return this.showGrid;
	}

	public void SetShowGrid(bool value)
	{
		this.showGrid = value;
	}

	public CategoryScope GetCategoryKind()
	{
		return this.categoryKind;
	}

	public void SetCategoryKind(CategoryScope value)
	{
		this.categoryKind = value;
	}

	public bool GetShowCategories()
	{
		return this.showCategories;
	}

	public void SetShowCategories(bool value)
	{
		this.showCategories = value;
	}

	public DatePreset GetSecondaryDatePreset()
	{
		return this.secondaryDatePreset;
	}

	public void SetSecondaryDatePreset(DatePreset value)
	{
		this.secondaryDatePreset = value;
	}

	public DateTime GetCustomFrom()
	{
		return this.customFrom;
	}

	public void SetCustomFrom(DateTime value)
	{
		this.customFrom = value;
	}

	public DateTime GetCustomTo()
	{
		return this.customTo;
	}

	public void SetCustomTo(DateTime value)
	{
		this.customTo = value;
	}

	public bool GetUseCustomRange()
	{
		return this.useCustomRange;
	}

	public void SetUseCustomRange(bool value)
	{
		this.useCustomRange = value;
	}

	public int GetPageIndex()
	{
		return this.pageIndex;
	}

	public void SetPageIndex(int value)
	{
		this.pageIndex = value;
	}

	public AccessLevel GetDisplayMode()
	{
		return this.displayMode;
	}

	public void SetDisplayMode(AccessLevel value)
	{
		this.displayMode = value;
	}

	public Dictionary<string, int> GetSelectedGroups()
	{
		return this.selectedGroups;
	}

	public void SetSelectedGroups(Dictionary<string, int> value)
	{
		this.selectedGroups = value;
	}

	public Dictionary<string, int> GetSelectedSections()
	{
		return this.selectedSections;
	}

	public void SetSelectedSections(Dictionary<string, int> value)
	{
		this.selectedSections = value;
	}

	public Dictionary<string, int> GetSelectedTopics()
	{
		return this.selectedTopics;
	}

	public void SetSelectedTopics(Dictionary<string, int> value)
	{
		this.selectedTopics = value;
	}

	public Dictionary<string, int> GetSelectedOwners()
	{
		return this.selectedOwners;
	}

	public void SetSelectedOwners(Dictionary<string, int> value)
	{
		this.selectedOwners = value;
	}

	public Dictionary<string, int> GetSelectedTags()
	{
		return this.selectedTags;
	}

	public void SetSelectedTags(Dictionary<string, int> value)
	{
		this.selectedTags = value;
	}

	public Dictionary<string, int> GetSelectedKeys()
	{
		return this.selectedKeys;
	}

	public void SetSelectedKeys(Dictionary<string, int> value)
	{
		this.selectedKeys = value;
	}

	public bool LoadSettings()
	{
		// Loading and saving both go through the store that the session returns. LoadSettings does
		// not rebuild the lookup sets, so RebuildFilters must be called afterwards.
		return this.ReadSettings(this.GetContext().ShortcutMenu);
	}

	/// <summary>
	/// Each value is read under its own key with a type tag and a default. The casts assume the
	/// store returns that exact type for the tag, and a mismatch throws InvalidCastException. Enum
	/// values are cast from int without a range check, so an out-of-range number is kept as it is.
	/// The method always returns true. Any exception stops it partway, leaving earlier fields
	/// updated and later ones unchanged.
	/// </summary>
	public bool ReadSettings(ISettingsStore store)
	{
		CultureInfo invariantCulture = CultureInfo.InvariantCulture;
		this.SetShowSummary((bool)store.GetValue(StringTable.Get(1604437075), SettingScope.Boolean, false));
		// The default preset is the enum value 7, and line 1106 uses the same default for the
		// secondary preset.
		this.SetDatePreset((DatePreset)(int)store.GetValue(StringTable.Get(1604437107), SettingScope.Integer, 7));
		// Dates are stored as invariant-culture text, so they read back the same under any user
		// locale. The default is today's date. A stored string that does not parse makes
		// Convert.ToDateTime throw FormatException.
		this.SetStartDate(Convert.ToDateTime(store.GetValue(StringTable.Get(1604437010), SettingScope.Text, Convert.ToString(DateTime.Now.Date, invariantCulture)), invariantCulture));
		this.SetEndDate(Convert.ToDateTime(store.GetValue(StringTable.Get(1604437043), SettingScope.Text, Convert.ToString(DateTime.Now.Date, invariantCulture)), invariantCulture));
		this.SetViewMode((DateBasis)(int)store.GetValue(StringTable.Get(1604437456), SettingScope.Integer, 0));
		this.SetShowInactive((bool)store.GetValue(StringTable.Get(1604437488), SettingScope.Boolean, true));
		this.SetSortMode((DisplayMode)(int)store.GetValue(StringTable.Get(1604437387), SettingScope.Integer, 0));
		this.SetSortDescending((bool)store.GetValue(StringTable.Get(1604437413), SettingScope.Boolean, false));
		this.SetGroupList((string)store.GetValue(StringTable.Get(1604437319), SettingScope.Text, string.Empty));
		this.SetGroupFilterNegated((bool)store.GetValue(StringTable.Get(1604437348), SettingScope.Boolean, false));
		this.SetShowHeaders((bool)store.GetValue(StringTable.Get(1604437307), SettingScope.Boolean, false));
		this.SetSectionList((string)store.GetValue(StringTable.Get(1604437724), SettingScope.Text, string.Empty));
		this.SetSectionFilterNegated((bool)store.GetValue(StringTable.Get(1604437756), SettingScope.Boolean, false));
		this.SetShowEmptyRows((bool)store.GetValue(StringTable.Get(1604437650), SettingScope.Boolean, false));
		this.SetTopicList((string)store.GetValue(StringTable.Get(1604437685), SettingScope.Text, string.Empty));
		this.SetTopicFilterNegated((bool)store.GetValue(StringTable.Get(1604437587), SettingScope.Boolean, false));
		this.SetShowClosed((bool)store.GetValue(StringTable.Get(1604437623), SettingScope.Boolean, false));
		this.SetSearchText((string)store.GetValue(StringTable.Get(1604437513), SettingScope.Text, string.Empty));
		this.SetHideArchived((bool)store.GetValue(StringTable.Get(1604437558), SettingScope.Boolean, false));
		this.SetShowPrivate((bool)store.GetValue(StringTable.Get(1604437965), SettingScope.Boolean, false));
		this.SetShowFavorites((bool)store.GetValue(StringTable.Get(1604437998), SettingScope.Boolean, false));
		this.SetOwnerList((string)store.GetValue(StringTable.Get(1604437893), SettingScope.Text, string.Empty));
		this.SetOwnerFilterNegated((bool)store.GetValue(StringTable.Get(1604437927), SettingScope.Boolean, false));
		this.SetShowOwnerless((bool)store.GetValue(StringTable.Get(1604437887), SettingScope.Boolean, false));
		this.SetRangeFrom((string)store.GetValue(StringTable.Get(1604437778), SettingScope.Text, string.Empty));
		this.SetRangeTo((string)store.GetValue(StringTable.Get(1604437814), SettingScope.Text, string.Empty));
		this.SetRangeNegated((bool)store.GetValue(StringTable.Get(1604450506), SettingScope.Boolean, false));
		this.SetRangeInclusive((bool)store.GetValue(StringTable.Get(1604450530), SettingScope.Boolean, false));
		this.SetCodeList((string)store.GetValue(StringTable.Get(1604450438), SettingScope.Text, string.Empty));
		this.SetMaxRows((int)store.GetValue(StringTable.Get(1604450393), SettingScope.Integer, 0));
		this.SetAutoRefresh((bool)store.GetValue(StringTable.Get(1604450431), SettingScope.Boolean, false));
		this.SetShowTotals((bool)store.GetValue(StringTable.Get(1604450324), SettingScope.Boolean, false));
		this.SetCompactView((bool)store.GetValue(StringTable.Get(1604450347), SettingScope.Boolean, false));
		this.SetFilterText((string)store.GetValue(StringTable.Get(1604450765), SettingScope.Text, string.Empty));
		this.SetIncludeChildren((bool)store.GetValue(StringTable.Get(1604450794), SettingScope.Boolean, false));
		this.SetIncludeParents((bool)store.GetValue(StringTable.Get(1604450689), SettingScope.Boolean, false));
		this.SetTagFilterList((string)store.GetValue(StringTable.Get(1604450723), SettingScope.Text, string.Empty));
		this.SetTagFilterNegated((bool)store.GetValue(StringTable.Get(1604450624), SettingScope.Boolean, false));
		this.SetShowDetails((bool)store.GetValue(StringTable.Get(1604450663), SettingScope.Boolean, false));
		this.SetKeyList((string)store.GetValue(StringTable.Get(1604450621), SettingScope.Text, string.Empty));
		this.SetShowArchived((bool)store.GetValue(StringTable.Get(1604451038), SettingScope.Boolean, false));
		this.SetShowHistory((bool)store.GetValue(StringTable.Get(1604451049), SettingScope.Boolean, false));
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
		this.SetShowImages((bool)store.GetValue(StringTable.Get(1604451514), SettingScope.Boolean, false));
		this.SetImageList((string)store.GetValue(StringTable.Get(1604451413), SettingScope.Text, string.Empty));
		this.SetShowCompleted((bool)store.GetValue(StringTable.Get(1604451435), SettingScope.Boolean, false));
		this.SetShowPending((bool)store.GetValue(StringTable.Get(1604451335), SettingScope.Boolean, false));
		this.SetShowBlocked((bool)store.GetValue(StringTable.Get(1604451784), SettingScope.Boolean, false));
		this.SetBlockedList((string)store.GetValue(StringTable.Get(1604451808), SettingScope.Text, string.Empty));
		this.SetReportStatus((ModeKind)(int)store.GetValue(StringTable.Get(1604451719), SettingScope.Integer, 0));
		this.SetShowActive((bool)store.GetValue(StringTable.Get(1604451665), SettingScope.Boolean, true));
		this.SetShowExpired((bool)store.GetValue(StringTable.Get(1604451691), SettingScope.Boolean, true));
		this.SetRequireSigned((bool)store.GetValue(StringTable.Get(1604451588), SettingScope.Boolean, true));
		this.SetShowOwnerOnly((bool)store.GetValue(StringTable.Get(1604451622), SettingScope.Boolean, true));
		this.SetAllowEdit((bool)store.GetValue(StringTable.Get(1604452079), SettingScope.Boolean, true));
		this.SetPagingMode((OutputFormat)(int)store.GetValue(StringTable.Get(1604451973), SettingScope.Integer, 3));
		this.SetOutputFormat((FilterKind)(int)store.GetValue(StringTable.Get(1604451922), SettingScope.Integer, 0));
		this.SetExportTarget((ExportChannel)(int)store.GetValue(StringTable.Get(1604451943), SettingScope.Integer, 0));
		this.SetLayout((ChannelKind)(int)store.GetValue(StringTable.Get(1604451880), SettingScope.Integer, 0));
		this.SetShowLegend((bool)store.GetValue(StringTable.Get(1604452302), SettingScope.Boolean, true));
		this.SetShowGrid((bool)store.GetValue(StringTable.Get(1604452240), SettingScope.Boolean, false));
		this.SetCategoryKind((CategoryScope)(int)store.GetValue(StringTable.Get(1604452187), SettingScope.Integer, 0));
		// This flag also controls whether RebuildFilters recomputes CustomFrom and CustomTo from
		// the secondary preset.
		this.SetShowCategories((bool)store.GetValue(StringTable.Get(1604452212), SettingScope.Boolean, false));
		this.SetSecondaryDatePreset((DatePreset)(int)store.GetValue(StringTable.Get(1604452107), SettingScope.Integer, 7));
		this.SetCustomFrom(Convert.ToDateTime(store.GetValue(StringTable.Get(1604452129), SettingScope.Text, Convert.ToString(DateTime.Now.Date, invariantCulture)), invariantCulture));
		this.SetCustomTo(Convert.ToDateTime(store.GetValue(StringTable.Get(1604448453), SettingScope.Text, Convert.ToString(DateTime.Now.Date, invariantCulture)), invariantCulture));
		this.SetUseCustomRange((bool)store.GetValue(StringTable.Get(1604448409), SettingScope.Boolean, false));
		this.SetPageIndex((int)store.GetValue(StringTable.Get(1604448434), SettingScope.Integer, 0));
		this.SetDisplayMode((AccessLevel)(int)store.GetValue(StringTable.Get(1604448321), SettingScope.Integer, 0));
		return true;
	}

	public bool SaveSettings()
	{
		return this.WriteSettings(this.GetContext().ShortcutMenu);
	}

	/// <summary>
	/// The keys and type tags must match the ones in ReadSettings one for one. A key or tag changed
	/// on one side only makes that setting fall back to its default, or fail the cast, on the next
	/// read. Dates are written with the invariant culture so that line 1030 can parse them back.
	/// Enums are written as their int values.
	/// </summary>
	public bool WriteSettings(ISettingsStore store)
	{
		store.SetValue(StringTable.Get(1604437075), SettingScope.Boolean, this.GetShowSummary());
		store.SetValue(StringTable.Get(1604437107), SettingScope.Integer, (int)this.GetDatePreset());
		store.SetValue(StringTable.Get(1604437010), SettingScope.Text, Convert.ToString(this.GetStartDate(), CultureInfo.InvariantCulture));
		store.SetValue(StringTable.Get(1604437043), SettingScope.Text, Convert.ToString(this.GetEndDate(), CultureInfo.InvariantCulture));
		store.SetValue(StringTable.Get(1604437456), SettingScope.Integer, (int)this.GetViewMode());
		store.SetValue(StringTable.Get(1604437488), SettingScope.Boolean, this.GetShowInactive());
		store.SetValue(StringTable.Get(1604437387), SettingScope.Integer, (int)this.GetSortMode());
		store.SetValue(StringTable.Get(1604437413), SettingScope.Boolean, this.GetSortDescending());
		store.SetValue(StringTable.Get(1604437319), SettingScope.Text, this.GetGroupList());
		store.SetValue(StringTable.Get(1604437348), SettingScope.Boolean, this.GetGroupFilterNegated());
		store.SetValue(StringTable.Get(1604437307), SettingScope.Boolean, this.GetShowHeaders());
		store.SetValue(StringTable.Get(1604437724), SettingScope.Text, this.GetSectionList());
		store.SetValue(StringTable.Get(1604437756), SettingScope.Boolean, this.GetSectionFilterNegated());
		store.SetValue(StringTable.Get(1604437650), SettingScope.Boolean, this.GetShowEmptyRows());
		store.SetValue(StringTable.Get(1604437685), SettingScope.Text, this.GetTopicList());
		store.SetValue(StringTable.Get(1604437587), SettingScope.Boolean, this.GetTopicFilterNegated());
		store.SetValue(StringTable.Get(1604437623), SettingScope.Boolean, this.GetShowClosed());
		store.SetValue(StringTable.Get(1604437513), SettingScope.Text, this.GetSearchText());
		store.SetValue(StringTable.Get(1604437558), SettingScope.Boolean, this.GetHideArchived());
		store.SetValue(StringTable.Get(1604437965), SettingScope.Boolean, this.GetShowPrivate());
		store.SetValue(StringTable.Get(1604437998), SettingScope.Boolean, this.GetShowFavorites());
		store.SetValue(StringTable.Get(1604437893), SettingScope.Text, this.GetOwnerList());
		store.SetValue(StringTable.Get(1604437927), SettingScope.Boolean, this.GetOwnerFilterNegated());
		store.SetValue(StringTable.Get(1604437887), SettingScope.Boolean, this.GetShowOwnerless());
		store.SetValue(StringTable.Get(1604437778), SettingScope.Text, this.GetRangeFrom());
		store.SetValue(StringTable.Get(1604437814), SettingScope.Text, this.GetRangeTo());
		store.SetValue(StringTable.Get(1604450506), SettingScope.Boolean, this.GetRangeNegated());
		store.SetValue(StringTable.Get(1604450530), SettingScope.Boolean, this.GetRangeInclusive());
		store.SetValue(StringTable.Get(1604450438), SettingScope.Text, this.GetCodeList());
		store.SetValue(StringTable.Get(1604450393), SettingScope.Integer, this.GetMaxRows());
		store.SetValue(StringTable.Get(1604450431), SettingScope.Boolean, this.GetAutoRefresh());
		store.SetValue(StringTable.Get(1604450324), SettingScope.Boolean, this.GetShowTotals());
		store.SetValue(StringTable.Get(1604450347), SettingScope.Boolean, this.GetCompactView());
		store.SetValue(StringTable.Get(1604450765), SettingScope.Text, this.GetFilterText());
		store.SetValue(StringTable.Get(1604450794), SettingScope.Boolean, this.GetIncludeChildren());
		store.SetValue(StringTable.Get(1604450689), SettingScope.Boolean, this.GetIncludeParents());
		store.SetValue(StringTable.Get(1604450723), SettingScope.Text, this.GetTagFilterList());
		store.SetValue(StringTable.Get(1604450624), SettingScope.Boolean, this.GetTagFilterNegated());
		store.SetValue(StringTable.Get(1604450663), SettingScope.Boolean, this.GetShowDetails());
		store.SetValue(StringTable.Get(1604450621), SettingScope.Text, this.GetKeyList());
		store.SetValue(StringTable.Get(1604451038), SettingScope.Boolean, this.GetShowArchived());
		store.SetValue(StringTable.Get(1604451049), SettingScope.Boolean, this.GetShowHistory());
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
		store.SetValue(StringTable.Get(1604451514), SettingScope.Boolean, this.GetShowImages());
		store.SetValue(StringTable.Get(1604451413), SettingScope.Text, this.GetImageList());
		store.SetValue(StringTable.Get(1604451435), SettingScope.Boolean, this.GetShowCompleted());
		store.SetValue(StringTable.Get(1604451335), SettingScope.Boolean, this.GetShowPending());
		store.SetValue(StringTable.Get(1604451784), SettingScope.Boolean, this.GetShowBlocked());
		store.SetValue(StringTable.Get(1604451808), SettingScope.Text, this.GetBlockedList());
		store.SetValue(StringTable.Get(1604451719), SettingScope.Integer, (int)this.GetReportStatus());
		store.SetValue(StringTable.Get(1604451665), SettingScope.Boolean, this.GetShowActive());
		store.SetValue(StringTable.Get(1604451691), SettingScope.Boolean, this.GetShowExpired());
		store.SetValue(StringTable.Get(1604451588), SettingScope.Boolean, this.GetRequireSigned());
		store.SetValue(StringTable.Get(1604451622), SettingScope.Boolean, this.GetShowOwnerOnly());
		store.SetValue(StringTable.Get(1604452079), SettingScope.Boolean, this.GetAllowEdit());
		store.SetValue(StringTable.Get(1604451973), SettingScope.Integer, (int)this.GetPagingMode());
		store.SetValue(StringTable.Get(1604451922), SettingScope.Integer, (int)this.GetOutputFormat());
		store.SetValue(StringTable.Get(1604451943), SettingScope.Integer, (int)this.GetExportTarget());
		store.SetValue(StringTable.Get(1604451880), SettingScope.Integer, (int)this.GetLayout());
		store.SetValue(StringTable.Get(1604452302), SettingScope.Boolean, this.GetShowLegend());
		store.SetValue(StringTable.Get(1604452240), SettingScope.Boolean, this.GetShowGrid());
		store.SetValue(StringTable.Get(1604452187), SettingScope.Integer, (int)this.GetCategoryKind());
		store.SetValue(StringTable.Get(1604452212), SettingScope.Boolean, this.GetShowCategories());
		store.SetValue(StringTable.Get(1604452107), SettingScope.Integer, (int)this.GetSecondaryDatePreset());
		store.SetValue(StringTable.Get(1604452129), SettingScope.Text, Convert.ToString(this.GetCustomFrom(), CultureInfo.InvariantCulture));
		store.SetValue(StringTable.Get(1604448453), SettingScope.Text, Convert.ToString(this.GetCustomTo(), CultureInfo.InvariantCulture));
		store.SetValue(StringTable.Get(1604448409), SettingScope.Boolean, this.GetUseCustomRange());
		store.SetValue(StringTable.Get(1604448434), SettingScope.Integer, this.GetPageIndex());
		store.SetValue(StringTable.Get(1604448321), SettingScope.Integer, (int)this.GetDisplayMode());
		return true;
	}

	/// <summary>
	/// This replaces every lookup set with a new dictionary rather than clearing the old ones. Any
	/// reference obtained earlier keeps the old contents. Splitting an empty list yields one empty
	/// string, so an empty list gives a set that holds "" and then matches an empty value. A null
	/// list makes Split throw. Duplicate names in a list are stored once. Call this after loading
	/// settings or changing a list, and before any Matches method, or the sets may be null or out
	/// of date.
	/// </summary>
	public void RebuildFilters()
	{
		this.SetSelectedGroups(new Dictionary<string, int>());
		// The lists are ';'-separated. Names are kept exactly as written, with no trimming, and
		// the dictionary compares them case-sensitively. For example, "A;a; A" gives the three
		// keys "A", "a" and " A".
		string[] groups = this.GetGroupList().Split(new char[] { ';' });
		foreach (string key in groups)
		{
			if (!this.GetSelectedGroups().ContainsKey(key))
			{
				this.GetSelectedGroups().Add(key, 0);
			}
		}
		this.SetSelectedSections(new Dictionary<string, int>());
		string[] sections = this.GetSectionList().Split(new char[] { ';' });
		foreach (string key2 in sections)
		{
			if (!this.GetSelectedSections().ContainsKey(key2))
			{
				this.GetSelectedSections().Add(key2, 0);
			}
		}
		this.SetSelectedTopics(new Dictionary<string, int>());
		string[] topics = this.GetTopicList().Split(new char[] { ';' });
		foreach (string key3 in topics)
		{
			if (!this.GetSelectedTopics().ContainsKey(key3))
			{
				this.GetSelectedTopics().Add(key3, 0);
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
		this.SetSelectedTags(new Dictionary<string, int>());
		string[] tags = this.GetTagFilterList().Split(new char[] { ';' });
		foreach (string key5 in tags)
		{
			if (!this.GetSelectedTags().ContainsKey(key5))
			{
				this.GetSelectedTags().Add(key5, 0);
			}
		}
		this.BuildKeySelection();
		// Only the secondary preset is turned into dates here, and only when categories are shown.
		// Otherwise CustomFrom and CustomTo keep their loaded values. The primary DatePreset,
		// StartDate and EndDate are never recomputed in this method.
		if (!this.GetShowCategories())
		{
			return;
		}
		// A preset that has no case here leaves CustomFrom and CustomTo unchanged.
		DatePreset preset = this.GetSecondaryDatePreset();
		switch (preset)
		{
		// This branch writes back the values that are already stored, so a custom range keeps
		// whatever dates were loaded or set earlier.
		case DatePreset.Custom:
			this.SetCustomFrom(this.GetCustomFrom());
			this.SetCustomTo(this.GetCustomTo());
			break;
		case DatePreset.Today:
			this.SetCustomFrom(DateTime.Now.Date);
			this.SetCustomTo(DateTime.Now.Date);
			break;
		case DatePreset.Yesterday:
			this.SetCustomFrom(DateTime.Now.Date.AddDays(-1.0));
			this.SetCustomTo(DateTime.Now.Date.AddDays(-1.0));
			break;
		case DatePreset.ThisWeek:
		{
			DateTime date = DateTime.Now.Date;
			DateTime weekStart;
			DateTime weekEnd;
			UiHelpers.ControlHelper.GetWeekBounds(date, out weekStart, out weekEnd);
			this.SetCustomFrom(weekStart);
			this.SetCustomTo(weekEnd);
			break;
		}
		// This takes the bounds of the current week and shifts both ends back seven days. The
		// previous week therefore has the same start weekday that GetWeekBounds uses.
		case DatePreset.LastWeek:
		{
			DateTime now = DateTime.Now;
			DateTime weekStart;
			DateTime weekEnd;
			UiHelpers.ControlHelper.GetWeekBounds(now.Date, out weekStart, out weekEnd);
			this.SetCustomFrom(weekStart.AddDays(-7.0));
			this.SetCustomTo(weekEnd.AddDays(-7.0));
			break;
		}
		// CustomTo is derived from the CustomFrom set on the line before, so these two lines must
		// stay in this order. For example, with today being 2024-02-10, the range is 2024-02-01 to
		// 2024-02-29.
		case DatePreset.ThisMonth:
			this.SetCustomFrom(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
			this.SetCustomTo(this.GetCustomFrom().AddMonths(1).AddDays(-1.0));
			break;
		// This goes back to the first day of the previous month, and the end is again derived from
		// it. For example, with today being 2024-03-15, the range is 2024-02-01 to 2024-02-29. In
		// January the start moves into the previous year, because AddMonths handles the year
		// change.
		case DatePreset.LastMonth:
			this.SetCustomFrom(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1));
			this.SetCustomTo(this.GetCustomFrom().AddMonths(1).AddDays(-1.0));
			break;
		case DatePreset.ThisYear:
			this.SetCustomFrom(new DateTime(DateTime.Today.Year, 1, 1));
			this.SetCustomTo(new DateTime(DateTime.Today.Year, 12, 31));
			break;
		case DatePreset.LastYear:
			this.SetCustomFrom(new DateTime(DateTime.Today.Year - 1, 1, 1));
			this.SetCustomTo(new DateTime(DateTime.Today.Year - 1, 12, 31));
			break;
		}
	}

	/// <summary>
	/// The result is true when the value is in the group set, and inverted when the filter is
	/// negated. RebuildFilters must have run first, or the set is null and ContainsKey throws. The
	/// section, topic and owner checks below follow the same rule with their own sets and flags.
	/// </summary>
	public bool MatchesGroup(string value)
	{
		bool result = false;
		result = this.GetSelectedGroups().ContainsKey(value);
		if (this.GetGroupFilterNegated())
		{
			result = !result;
		}
		return result;
	}

	public bool MatchesSection(string value)
	{
		bool result = false;
		result = this.GetSelectedSections().ContainsKey(value);
		if (this.GetSectionFilterNegated())
		{
			result = !result;
		}
		return result;
	}

	public bool MatchesTopic(string value)
	{
		bool result = false;
		result = this.GetSelectedTopics().ContainsKey(value);
		if (this.GetTopicFilterNegated())
		{
			result = !result;
		}
		return result;
	}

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
	/// lower end then always passes. Both ends are inclusive. RangeInclusive is not read here.
	/// </summary>
	public bool MatchesRange(string value)
	{
		bool result = false;
		if (string.IsNullOrEmpty(this.GetRangeTo()))
		{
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
	/// This returns true if any one tag in the ';'-separated value is in the selected set. For
	/// example, with the set {x, y}, the value "z;y" matches. Negation is applied after the search.
	/// </summary>
	public bool MatchesTag(string value)
	{
		bool result = false;
		// This early return skips the negation below. An empty value with an empty tag list is
		// therefore always true, even when TagFilterNegated is set. An empty value with a
		// non-empty list falls through, matches nothing, and only the negation can make it true.
		if (string.IsNullOrEmpty(value))
		{
			if (string.IsNullOrEmpty(this.GetTagFilterList()))
			{
				result = true;
				return result;
			}
		}
		string[] tags = (value ?? string.Empty).Split(new char[]
		{
			';'
		});
		int i = 0;
		while (i < tags.Length)
		{
			string tag = tags[i];
			// Empty pieces are skipped, so a value like "a;;b" or one with a trailing ';' cannot
			// match through the "" key that an empty or ';'-ended tag list leaves in the set.
			if (string.IsNullOrEmpty(tag) || !this.GetSelectedTags().ContainsKey(tag))
			{
				i++;
				continue;
			}
			result = true;
			break;
		}
		if (this.GetTagFilterNegated())
		{
			result = !result;
		}
		return result;
	}

	/// <summary>
	/// The lookup is against the set built by BuildKeySelection, so the value must use the same
	/// groupId-and-id format. The result is inverted when ShowCompleted is set.
	/// </summary>
	public bool MatchesKey(string value)
	{
		bool result = false;
		result = this.GetSelectedKeys().ContainsKey(value);
		if (this.GetShowCompleted())
		{
			result = !result;
		}
		return result;
	}

	/// <summary>
	/// A null or empty text never matches before negation, so with negate set it always returns
	/// true. A null pattern throws when the text is non-empty. Both strings are lowered with the
	/// current culture. When partial is set, an empty pattern matches any non-empty text.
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
	/// This method rebuilds the key set from scratch on every call. It runs a full report build, so
	/// its cost grows with the size of the agenda data. Keys that occur more than once are stored
	/// only once.
	/// </summary>
	private void BuildKeySelection()
	{
		ReportDataBuilder builder = new ReportDataBuilder(this.GetContext().Money.APIDataAgenda, this.GetContext().Money.VersionAsDecimal, false);
		builder.BuildReport();
		BindingSource bindingSource = new BindingSource();
		bindingSource.DataSource = builder.ResultTable;
		// The sort order is what lets the loop below take a row's following rows as its subtree.
		// Rows with a deeper level must come directly after their parent for that to hold.
		bindingSource.Sort = StringTable.Get(1604388719);
		int groupId = 0;
		string code = string.Empty;
		string key = string.Empty;
		int level = 0;
		this.SetSelectedKeys(new Dictionary<string, int>());
		// Each non-empty entry is read as "groupId/code". A non-numeric group part makes
		// Convert.ToInt32 throw. An entry without '/' throws IndexOutOfRangeException on index 1.
		// Empty entries, such as the one left by a trailing ';', are skipped.
		string[] entries = this.GetImageList().Split(new char[]
		{
			';'
		});
		for (int i = 0; i < entries.Length; i++)
		{
			string entry = entries[i];
			if (!string.IsNullOrEmpty(entry))
			{
				groupId = Convert.ToInt32(entry.Split(new char[]
				{
					'/'
				})[0]);
				code = entry.Split(new char[]
				{
					'/'
				})[1];
				// The filter narrows the view to rows of one group. Locate then searches for the
				// code only within that group, and positions in the loop below are counted inside
				// this filtered view.
				bindingSource.Filter = string.Format(StringTable.Get(1604448276), groupId);
				if (UiHelpers.ControlHelper.Locate(bindingSource, StringTable.Get(1604388772), code))
				{
					// Keys are built from the group id and the row's id column through the same
					// format string as line 1492. MatchesKey compares against text built that way,
					// so both places must keep using the same format.
					key = string.Format(StringTable.Get(1604434465), groupId, ((DataRowView)bindingSource.Current).Row[StringTable.Get(1604388829)]);
					if (!this.GetSelectedKeys().ContainsKey(key))
					{
						this.GetSelectedKeys().Add(key, 0);
					}
					// When this flag is set, the rows under the matched row are added as well. The
					// loop walks forward from the next row and keeps every row whose level is
					// greater than the matched row's level. It stops at the first row at the same
					// or a shallower level. For example, with levels 1 (match), 2, 3, 2, 1, it
					// adds the three rows in between and stops at the final 1.
					if (this.GetShowPending())
					{
						level = (int)((DataRowView)bindingSource.Current).Row[StringTable.Get(1604388777)];
						// This guard keeps MoveNext from being called when the matched row is the
						// last one in the filtered view. In that case the row has nothing under
						// it.
						if (bindingSource.Position + 1 < bindingSource.Count)
						{
							bindingSource.MoveNext();
							for (int j = bindingSource.Position; j < bindingSource.Count; j++)
							{
								if ((int)((DataRowView)bindingSource[j]).Row[StringTable.Get(1604388777)] > level)
								{
									key = string.Format(StringTable.Get(1604434465), groupId, (int)((DataRowView)bindingSource[j]).Row[StringTable.Get(1604388829)]);
									if (!this.GetSelectedKeys().ContainsKey(key))
									{
										this.GetSelectedKeys().Add(key, 0);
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
