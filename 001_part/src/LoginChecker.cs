using MonS3API;

/// <summary>
/// Checks that the program object has a logged-in user and keeps that user's information and rights.
/// </summary>
internal sealed class LoginChecker
{
    private MonS3APIDataProgram program;

    private MonS3APILoginInformation code;

    private MonS3APIUserInfo userInfo;

    private MonS3APIUserRightList userRights;

    public LoginChecker(MonS3APIDataProgram program)
    {
        this.program = program;
    }

    /// <summary>
    /// True when a user is logged in; the user's information and rights are read then. On false,
    /// GetCode tells the login state the host answered.
    /// </summary>
    public bool Check()
    {
        this.code = this.program.GetLoginInformation();
        if (this.code != MonS3APILoginInformation.LoggedIn)
        {
            return false;
        }
        this.userInfo = this.program.GetUserInfo();
        this.userRights = this.program.GetUserRights();
        return true;
    }

    public MonS3APILoginInformation GetCode()
    {
        return this.code;
    }

    public string GetUserName()
    {
        return this.userInfo.Name;
    }

    /// <summary>
    /// The number the host gives the logged-in user.
    /// </summary>
    public string GetSerialNumber()
    {
        return this.userInfo.UserID.ToString();
    }

    /// <summary>
    /// Granted when the logged-in user holds the right of that name (compared as the host compares
    /// texts, ignoring case).
    /// </summary>
    public AgendaType GetRight(string right)
    {
        foreach (MonS3APIUserRight held in this.userRights)
        {
            if (string.Equals(held.Right, right, System.StringComparison.OrdinalIgnoreCase))
            {
                return AgendaType.Granted;
            }
        }
        return AgendaType.None;
    }

    // The rights to issued invoices, received invoices, orders, the report source and the address
    // directory. The names these rights are held under are not in the code, so none of them is
    // found: as GetRight answers for a name the user lacks.
    public AgendaType GetIssuedInvoicesRight() { return AgendaType.None; }
    public AgendaType GetReceivedInvoicesRight() { return AgendaType.None; }
    public AgendaType GetOrdersRight() { return AgendaType.None; }
    public AgendaType GetReportRight() { return AgendaType.None; }
    public AgendaType GetDirectoryRight() { return AgendaType.None; }

    // May the user see costs and margins (without it the report zeroes them). The name of that right
    // is not in the code either, so, as above, it is not found.
    public bool CanSeeCosts() { return false; }
}
