namespace LocalizedText
{
    /// <summary>
    /// The hidden string table of the sounder settings dialogs (SounderParams): the resource keys and control names
    /// of FormSounderSet, VelocitySetForm, DFTVGForm and VelocityCount, the firmware-information texts and
    /// the gate password of DFSounderSetForm. Its text is not decoded here: every entry is empty.
    /// </summary>
    internal static class LocalizedStrings
    {
        internal static string GetString(int id)
        {
            return string.Empty;
        }

        internal static string GetText(int id)
        {
            return GetString(id);
        }
    }
}
