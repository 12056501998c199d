namespace ResourceLookup
{
    /// <summary>
    /// The hidden string table of ChartENC (S57Form's control and resource keys, the catalogue and file
    /// name patterns, log separators; CJ63Form's download folders). Its text is not decoded here: every
    /// entry is empty.
    /// </summary>
    internal static class ResourceStrings
    {
        internal static object GetEntry(int index)
        {
            return string.Empty;
        }

        internal static string GetString(int index)
        {
            return string.Empty;
        }
    }
}
