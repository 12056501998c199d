namespace RendaTo
{
    /// <summary>
    /// The hidden string table of RendaTo (the device-path prefix, the mark text's replacement pair and the
    /// print button's resource keys). Its text is not decoded here: every entry is empty.
    /// </summary>
    internal static class LocalizedStringProvider
    {
        internal static class ControlStrings
        {
            internal static object Get(int id)
            {
                return "";
            }
        }

        internal static class Strings
        {
            internal static object Get(int id)
            {
                return "";
            }
        }
    }
}
