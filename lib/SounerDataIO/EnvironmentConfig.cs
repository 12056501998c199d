namespace QUADATIA.TalsaTec.SounderDataIO
{
    /// <summary>
    /// The hidden table SounderDataFile reads the file version from under which a wave record's mark
    /// number is read back. Its text is not decoded here: the entry is empty, so no version matches and
    /// replayed records carry mark number 0 (marks are then counted in order).
    /// </summary>
    internal static class EnvironmentConfig
    {
        internal static string GetApplicationInfo(long id)
        {
            return "";
        }
    }
}
