namespace SounderAutoControl.AutoControl
{
    /// <summary>
    /// The hidden string table AutoMain reads the sounder firmware versions from (the ones that set or
    /// clear its version flag). Its text is not decoded here: every entry is null, so no version matches
    /// and the flag keeps its start value (false).
    /// </summary>
    internal static class StringTable
    {
        internal static object GetString(int index)
        {
            return null;
        }
    }
}
