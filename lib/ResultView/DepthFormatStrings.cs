namespace ResultView
{
    /// <summary>
    /// The hidden string table of ResultView's export dialog (DepthFormatFrm): its layout file name, the
    /// layout markers and separators, the file filters, the tab separator's caption, the saved layouts' combo
    /// item, and every designer key and control name. Its text is not decoded here: every entry is empty.
    /// </summary>
    internal static class DepthFormatStrings
    {
        internal static string Get(int index)
        {
            return "";
        }
    }
}
