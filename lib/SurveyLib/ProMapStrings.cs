namespace SurveyLib
{
    /// <summary>
    /// SurveyLib's hidden string table (ProMapLayer's font names, number formats and text separators). Its text
    /// is not decoded: every entry gives no text.
    /// </summary>
    internal static class ProMapStrings
    {
        internal static object Get(int id)
        {
            return "";
        }
    }
}
