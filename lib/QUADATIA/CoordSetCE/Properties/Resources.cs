using System.Globalization;
using System.Resources;

namespace QUADATIA.CoordSetCE.Properties
{
    /// <summary>
    /// Resources of QUADATIA.CoordSetCE: the readable entries come from Properties/Resources.resx
    /// beside the part; the entries under obfuscated names are a hidden table and return no text.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("QUADATIA.CoordSetCE.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string DamFileLoadFailed { get { return ResourceManager.GetString("DamFileLoadFailed", Culture); } }
        internal static string DatumReadSucceeded { get { return ResourceManager.GetString("DatumReadSucceeded", Culture); } }
        internal static string DatumReadFailed { get { return ResourceManager.GetString("DatumReadFailed", Culture); } }

        internal static string CWni4qdOhikw8G0zSuj { get { return ""; } }
        internal static string FCpjqWCT4Rx2rfnF57x { get { return ""; } }
        internal static string FOpE57MSbSgp4ziOFeG { get { return ""; } }
        internal static string JL7m3sCGcsiTi17vLoc { get { return ""; } }
        internal static string VO3PC1CRoQmAqkJ7dSY { get { return ""; } }
        internal static string bmJ13bCabxvrvIsbvgC { get { return ""; } }
        internal static string kAq91nCCbb0JWmW0jHk { get { return ""; } }
        internal static string nanDhmg5oX3L0re5ld5 { get { return ""; } }
        internal static string psHyYYQzxVY7D8l4oaL { get { return ""; } }
        internal static string t3xnRFazCW1AOjdUkr4 { get { return ""; } }
        internal static string tZRarfCw7qi4rbErLlV { get { return ""; } }
        internal static string unToRDaHB1tPFnpFLIW { get { return ""; } }
    }
}
