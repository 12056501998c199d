namespace DeviceConnectE.Properties
{
    /// <summary>
    /// Resources of DeviceConnectE: its entries stand under obfuscated names (the message and caption
    /// when the data port is in use, the message when an address or port doesn't parse), a hidden table
    /// that gives no text.
    /// </summary>
    internal class Resources
    {
        internal static string fu27GJfvuy() { return string.Empty; }
        internal static string Og9nK2tQu7() { return string.Empty; }
        internal static string Ma8FCUr5Ro() { return string.Empty; }
    }
}
