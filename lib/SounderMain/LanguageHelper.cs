namespace SounderMain
{
    /// <summary>
    /// DFSounderForm's texts under keys partly obfuscated (the auto-range button's tool tips, the note that
    /// no print data is there): a hidden table. Its text is not decoded here: every entry is empty.
    /// </summary>
    internal static class LanguageHelper
    {
        internal static string Control_vhn0AZPXlZ_Click_11 { get { return ""; } }

        internal static string Control_vhn0AZPXlZ_Click_12 { get { return ""; } }

        internal static string Control_RefreshPrview_PrintData5 { get { return ""; } }
    }
}
