namespace SounderMain.Properties
{
    /// <summary>
    /// Two entries of SounderMain's Resources under obfuscated names (the metre and foot suffixes of the depth
    /// text): a hidden table. Their text is not decoded here: both are empty.
    /// </summary>
    internal partial class Resources
    {
        internal static string lternJK5vn() { return ""; }

        internal static string G2Mree5FAd() { return ""; }
    }
}
