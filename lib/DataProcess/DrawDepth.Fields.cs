using System.Drawing;

namespace DataProcess
{
    public partial class DrawDepth
    {
        /// <summary>The colour of the low-frequency depth curve.</summary>
        private Color bTuamENiEB;

        /// <summary>Set when the drawer is built; nothing reads it.</summary>
        private bool USam0Kick0;

        /// <summary>The object the scale bar's device context held before its bitmap was selected.</summary>
        private int NenmUcclCG;
    }
}
