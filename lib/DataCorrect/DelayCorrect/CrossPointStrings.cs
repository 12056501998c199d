namespace DataCorrect.DelayCorrect
{
    /// <summary>
    /// A hidden string table of DataCorrect's crossing-point viewer (BaseCrossPoint: its data folder, file
    /// filter and path pieces). Not decoded: every entry is empty.
    /// </summary>
    internal static class CrossPointStrings
    {
        internal static string Get(int id)
        {
            return "";
        }
    }
}
