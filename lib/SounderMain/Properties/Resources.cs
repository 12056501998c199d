namespace SounderMain.Properties
{
    /// <summary>
    /// Two hidden entries of SounderMain's Resources (MeterSuffix and FootSuffix, the suffixes of the depth
    /// text): a hidden table. Their text is not decoded here: both are empty.
    /// </summary>
    internal partial class Resources
    {
        internal static string MeterSuffix() { return ""; }

        internal static string FootSuffix() { return ""; }
    }
}
