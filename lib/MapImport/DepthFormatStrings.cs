namespace MapImport
{
    /// <summary>
    /// The hidden string table of MapImport's depth-format dialog (the import folder, the remembered
    /// column-layout file name, the file filters, the target extension, the layout separator, and every
    /// designer key and control name of DepthFormatFrm). Its text is not decoded here: every entry is null.
    /// </summary>
    internal static class DepthFormatStrings
    {
        internal static object Get(int index)
        {
            return null;
        }
    }
}
