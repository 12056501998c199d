namespace SounderMain
{
    /// <summary>
    /// DFSounderForm's hidden texts (the auto-range button's tool tips, the note that
    /// no print data is there): a hidden table. Its text is not decoded here: every entry is empty.
    /// </summary>
    internal static class LanguageHelper
    {
        internal static string AutoRangeOnToolTip { get { return ""; } }

        internal static string AutoRangeOffToolTip { get { return ""; } }

        internal static string Control_RefreshPrview_PrintData5 { get { return ""; } }
    }
}
