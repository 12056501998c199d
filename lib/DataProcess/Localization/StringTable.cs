namespace DataProcess.Localization
{
    /// <summary>
    /// DataProcess's hidden string table (control names and resource keys of the sampling window and the depth chart,
    /// result file suffixes and extension, the wave file extension, ruler and tool tip formats). It returns no text.
    /// </summary>
    internal static class StringTable
    {
        internal static string Get(int id)
        {
            return "";
        }
    }
}
