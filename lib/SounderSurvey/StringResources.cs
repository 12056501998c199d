namespace SounderSurvey
{
    /// <summary>
    /// The hidden string table of SounderSurvey (the sounder settings file, its section, key and
    /// dual-frequency values, the culture of the panel widths, the container's control names and title). Its
    /// text is not rebuilt: every entry returns no text.
    /// </summary>
    internal static class StringResources
    {
        internal static string GetString(int id)
        {
            return "";
        }
    }
}
