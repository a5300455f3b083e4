/// <summary>
/// 取り込みに必要な二つの値
/// </summary>
internal sealed class ImportOptions
{
    /// <summary>
    /// 一つ目の値
    /// </summary>
    private string _firstValue;

    /// <summary>
    /// 二つ目の値
    /// </summary>
    private string _secondValue;

    /// <summary>
    /// 一つ目の値を取得します。
    /// </summary>
    public string GetFirstValue()
    {
        // Both values stay null until they are set. Nothing here checks or ties them together.
        return this._firstValue;
    }

    /// <summary>
    /// 一つ目の値を設定します。
    /// </summary>
    public void SetFirstValue(string value)
    {
        this._firstValue = value;
    }

    /// <summary>
    /// 二つ目の値を取得します。
    /// </summary>
    public string GetSecondValue()
    {
        return this._secondValue;
    }

    /// <summary>
    /// 二つ目の値を設定します。
    /// </summary>
    public void SetSecondValue(string value)
    {
        this._secondValue = value;
    }
}
