namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// The hidden string table that SounderConfig reads its INI section and key names, format strings and
    /// the DF settings file name from (SounderConfig.GetString). Its text is not decoded here: every entry
    /// is null, so the writes and reads that name a hidden section or key do nothing.
    /// </summary>
    internal static class SounderConfigStrings
    {
        internal static string Get(int index)
        {
            return null;
        }
    }
}
