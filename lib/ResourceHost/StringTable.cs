namespace ResourceHost
{
    /// <summary>
    /// A hidden string table of the survey software (the record-display settings' INI section and key
    /// names ...). Its text is not decoded here: every entry is empty (null).
    /// </summary>
    internal static partial class StringTable
    {
        internal static object GetEntry(int id)
        {
            return null;
        }

        /// <summary>TideCorrect's entries (tide folders, file extensions, parse pieces, layout keys): empty.</summary>
        internal static string GetString(int id)
        {
            return "";
        }
    }
}
