/// <summary>
/// The hidden string tables of BriveBex (exception and best-practice messages, the trace configuration
/// type and method names, the settings section and keys). Their text is not decoded: every entry is empty.
/// </summary>
internal static class ResourceStore
{
    internal static class Strings
    {
        internal static object Get(int id)
        {
            return string.Empty;
        }
    }

    internal static class SharedStrings
    {
        internal static object Get(int id)
        {
            return string.Empty;
        }
    }
}
