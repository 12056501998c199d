namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// The hidden string table of QUADATIA.CoordSetCE (read through CoordSetCE.GetString01 to 33).
    /// Its text is not rebuilt: every entry returns no text.
    /// </summary>
    internal static class CoordSetCEStrings
    {
        internal static object String01()
        {
            return null;
        }

        internal static object String02()
        {
            return null;
        }

        internal static object String03()
        {
            return null;
        }

        internal static object String04()
        {
            return null;
        }

        internal static object String05()
        {
            return null;
        }

        internal static object String06()
        {
            return null;
        }

        internal static object String07()
        {
            return null;
        }

        internal static object String08()
        {
            return null;
        }

        internal static object String09()
        {
            return null;
        }

        internal static object String10()
        {
            return null;
        }

        internal static object String11()
        {
            return null;
        }

        internal static object String12()
        {
            return null;
        }

        internal static object String13()
        {
            return null;
        }

        internal static object String14()
        {
            return null;
        }

        internal static object String15()
        {
            return null;
        }

        internal static object String16()
        {
            return null;
        }

        internal static object String17()
        {
            return null;
        }

        internal static object String18()
        {
            return null;
        }

        internal static object String19()
        {
            return null;
        }

        internal static object String20()
        {
            return null;
        }

        internal static object String21()
        {
            return null;
        }

        internal static object String22()
        {
            return null;
        }

        internal static object String23()
        {
            return null;
        }

        internal static object String24()
        {
            return null;
        }

        internal static object String25()
        {
            return null;
        }

        internal static object String26()
        {
            return null;
        }

        internal static object String27()
        {
            return null;
        }

        internal static object String28()
        {
            return null;
        }

        internal static object String29()
        {
            return null;
        }

        internal static object String30()
        {
            return null;
        }

        internal static object String31()
        {
            return null;
        }

        internal static object String32()
        {
            return null;
        }

        internal static object String33()
        {
            return null;
        }
    }
}
