namespace wxpyoOkaupREcDMAaV
{
    /// <summary>
    /// SurveyLib's hidden string table (ProMapLayer's font names, number formats and text separators). Its text
    /// is not decoded: every entry gives no text.
    /// </summary>
    internal static class AohEGCVAb9VynadZCi
    {
        internal static object x60C88e0Q1(int id)
        {
            return "";
        }
    }
}
