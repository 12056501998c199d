namespace SounderGraph.Properties
{
    /// <summary>
    /// Resources of SounderGraph: its three entries (the depth text's prefix and its metre
    /// and foot suffixes) are a hidden table: they hold no text.
    /// </summary>
    internal class Resources
    {
        internal static string DepthPrefix { get { return ""; } }

        internal static string MeterSuffix { get { return ""; } }

        internal static string FootSuffix { get { return ""; } }
    }
}
