namespace ResourceKeys
{
    /// <summary>
    /// The hidden string table of SounderMain (SounderForm.GetResourceString, DFSounderForm.GetLocalizedText,
    /// MarkLineParser, the Ex forms and SounderMain.Properties.Resources): resource keys and captions of the
    /// sounder windows, the mark keyword, parts of the depth-output sentences, number formats, .sod names,
    /// the DataTrans fallback address, DFSounderForm's port name and registry keys. Its text is not decoded
    /// here: every entry is empty.
    /// </summary>
    internal static class ResourceStrings
    {
        internal static object Get(int id)
        {
            return "";
        }
    }
}
