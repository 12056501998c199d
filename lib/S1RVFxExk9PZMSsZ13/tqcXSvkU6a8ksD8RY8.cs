namespace S1RVFxExk9PZMSsZ13
{
    /// <summary>
    /// A hidden string table of DataCorrect's crossing-point viewer (BaseCrossPoint: its data folder, file
    /// filter and path pieces). Not decoded: every entry is empty.
    /// </summary>
    internal static class tqcXSvkU6a8ksD8RY8
    {
        internal static string f4RWVlQT6p(int id)
        {
            return "";
        }
    }
}
