namespace ErrorReportLauncher
{
    /// <summary>
    /// A hidden string table of the error-report launcher. Its text is not decoded here: every entry is empty.
    /// </summary>
    internal static class PathUtil
    {
        internal static string GetString(int index)
        {
            return string.Empty;
        }
    }
}
