namespace SounderGraph.Properties
{
    /// <summary>
    /// Resources of SounderGraph: its three entries (the depth text's prefix and its metre
    /// and foot suffixes) stand under obfuscated names, a hidden table: they hold no text.
    /// </summary>
    internal class Resources
    {
        internal static string MiBwjXgwU { get { return ""; } }

        internal static string qk9rWr8Ye { get { return ""; } }

        internal static string iybP3SLdw { get { return ""; } }
    }
}
