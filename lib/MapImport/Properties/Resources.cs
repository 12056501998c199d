using System.Drawing;
using System.Globalization;
using System.Resources;

namespace MapImport.Properties
{
    /// <summary>
    /// Resources of MapImport: the readable entries (the depth-format dialog's texts) come from
    /// Properties/Resources.resx beside the part; the entries under obfuscated names are a hidden table and
    /// return no text (or no image).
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
                    resourceMan = new ResourceManager("MapImport.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Cde_code { get { return ResourceManager.GetString("Cde_code", Culture); } }
        internal static string Cde_cord_North { get { return ResourceManager.GetString("Cde_cord_North", Culture); } }
        internal static string Cde_cord_East { get { return ResourceManager.GetString("Cde_cord_East", Culture); } }
        internal static string Cde_cord_Height { get { return ResourceManager.GetString("Cde_cord_Height", Culture); } }
        internal static string Cde_cord_Depth { get { return ResourceManager.GetString("Cde_cord_Depth", Culture); } }
        internal static string Cde_other { get { return ResourceManager.GetString("Cde_other", Culture); } }
        internal static string Cde_symble_comma { get { return ResourceManager.GetString("Cde_symble_comma", Culture); } }
        internal static string Cde_symble_space { get { return ResourceManager.GetString("Cde_symble_space", Culture); } }
        internal static string Cde_mustAddPick { get { return ResourceManager.GetString("Cde_mustAddPick", Culture); } }
        internal static string Cde_fileOverNumb { get { return ResourceManager.GetString("Cde_fileOverNumb", Culture); } }
        internal static string Cde_replitFile { get { return ResourceManager.GetString("Cde_replitFile", Culture); } }
        internal static string Cde_cover { get { return ResourceManager.GetString("Cde_cover", Culture); } }
        internal static string Cde_import { get { return ResourceManager.GetString("Cde_import", Culture); } }

        internal static string qpL4hZFSKP { get { return null; } }
        internal static string W514OZcJnW { get { return null; } }
        internal static string vh24lUFlFK { get { return null; } }
        internal static string Hqn4WIMSdP { get { return null; } }
        internal static string qIS43LcS7K { get { return null; } }
        internal static string GpX470TcA2 { get { return null; } }
        internal static string K1sVNFDW1w { get { return null; } }
        internal static Bitmap ytB4JDoyuf { get { return null; } }
        internal static Bitmap ckF4kjcZ9l { get { return null; } }
    }
}
