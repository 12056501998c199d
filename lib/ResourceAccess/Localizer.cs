namespace ResourceAccess
{
    /// <summary>
    /// A hidden string table of the shared controls (UIComponents). Its text is not decoded here: every entry is empty.
    /// </summary>
    internal static class Localizer
    {
        internal static object Get(int index)
        {
            return string.Empty;
        }
    }
}
