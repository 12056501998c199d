namespace Survey
{
    /// <summary>
    /// The map window's numbered string table (the plan-line drawing's azimuth caption, separator, degree sign
    /// and font name). A hidden table: every entry returns no text.
    /// </summary>
    internal static class LangMgr
    {
        internal static string GetStr(int id)
        {
            return string.Empty;
        }
    }
}
