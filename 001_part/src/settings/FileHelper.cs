using System;
using System.IO;

/// <summary>
/// Whole-file text reads and writes that answer false instead of throwing.
/// </summary>
internal static class FileHelper
{
    /// <summary>
    /// Reads the whole file; false (and empty text) when it cannot be read.
    /// </summary>
    public static bool TryReadText(string path, out string text)
    {
        try
        {
            text = File.ReadAllText(path);
            return true;
        }
        catch (Exception)
        {
            text = string.Empty;
            return false;
        }
    }

    /// <summary>
    /// Writes the text as the whole file; false when it cannot be written.
    /// </summary>
    public static bool TryWriteText(string path, string text)
    {
        try
        {
            File.WriteAllText(path, text);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
