namespace ComDebug
{
    /// <summary>
    /// The receiver debugger's hidden string table (default APNs, the user/password separator, a device
    /// name). Nothing is decoded: every entry gives no text.
    /// </summary>
    internal static class StaticObject
    {
        internal static string GetString(int index)
        {
            return string.Empty;
        }
    }
}
