namespace UZE6OSOlbbO7KZIdVG
{
    /// <summary>
    /// A hidden string table of the network GNSS driver (QuadatiaGpsNet.GetText). Its text is not decoded
    /// here: every entry is empty.
    /// </summary>
    internal static class KRUm4juse4XMWJwKYv
    {
        internal static object LHogtPR9Te(int id)
        {
            return string.Empty;
        }
    }
}
