namespace DFAutoControl
{
    /// <summary>
    /// The hidden string table DFDataCalculate reads the separator of the bottom-detection algorithm's
    /// version text from. Its text is not decoded here: the entry is null, so the version's parts are
    /// joined with nothing between them.
    /// </summary>
    internal static class ResourceLookup
    {
        internal static object Get(int index)
        {
            return null;
        }
    }
}
