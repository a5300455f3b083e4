using System;

/// <summary>
/// The add-on's licence. Check passes only with a licence key that passes the program's key check
/// (FileChecks.VerifyPathChecksum); with no key it fails and GetMessage holds the licence message.
/// The other answers keep their defaults: nothing in the code tells how a key would set them.
/// </summary>
internal sealed class LicenseInfo
{
    private string key;

    private string message = string.Empty;

    public LicenseInfo(int productCode, int maxCount, string productName, string version, string text1, string text2, string licenseFile, bool option, string key)
    {
        this.key = key;
    }

    public bool Check()
    {
        if (!FileChecks.VerifyPathChecksum(this.key))
        {
            this.message = StringTable.bct(1604407406);
            return false;
        }
        return true;
    }

    /// <summary>
    /// The option does not change the key check.
    /// </summary>
    public bool Check(bool option)
    {
        return this.Check();
    }

    public string GetMessage()
    {
        return this.message;
    }

    public int GetRetryCount()
    {
        return 0;
    }

    public DateTime GetLastUpdated()
    {
        return DateTime.MinValue;
    }

    public bool GetIsConnected()
    {
        return false;
    }

    public bool GetIsDirty()
    {
        return false;
    }
}
