namespace RalreDor
{
    /// <summary>
    /// The updater's hidden string table (hash hex format, file-type suffixes, PatchInfo's default version and
    /// serial, SorftwareListOL's texts, AutoUpdateOL's separators and file names). Its text is not decoded here:
    /// every entry is empty.
    /// </summary>
    internal static class UpdaterStrings
    {
        internal static string Get(int id)
        {
            return string.Empty;
        }
    }
}
