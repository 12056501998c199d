namespace ResourceHost
{
    /// <summary>
    /// The same hidden string table as StringTable, under the name TideCorrect's tide files and forms call
    /// (tide and survey folders, the number format of station coordinates). Not decoded: every entry
    /// is empty.
    /// </summary>
    internal static class StringResolver
    {
        internal static string GetString(int id)
        {
            return "";
        }
    }
}
