namespace InaESYoqDhumSkA635
{
    /// <summary>
    /// The hidden string table of MapImport's depth-format dialog (the import folder, the remembered
    /// column-layout file name, the file filters, the target extension, the layout separator, and every
    /// designer key and control name of DepthFormatFrm). Its text is not decoded here: every entry is null.
    /// </summary>
    internal static class ss1yh9YKNyW09b6Icw
    {
        internal static object bdpK6YTQkQ(int index)
        {
            return null;
        }
    }
}
