namespace StringTable
{
    /// <summary>
    /// The hidden string table that DXFReader reads its DXF section names, entity names and group codes
    /// from (directly and through LookupString, ResolveString and ResolveToken). Its text is not rebuilt:
    /// every entry returns no text, so the steps that compare or write these strings find nothing.
    /// </summary>
    internal static class BoxingHelper
    {
        internal static string GetString(int index)
        {
            return null;
        }
    }
}
