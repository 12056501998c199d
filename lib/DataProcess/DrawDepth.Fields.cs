using System.Drawing;

namespace DataProcess
{
    public partial class DrawDepth
    {
        /// <summary>The colour of the low-frequency depth curve.</summary>
        private Color lowDepthColor;

        /// <summary>Set when the drawer is built; nothing reads it.</summary>
        private bool initialized;

        /// <summary>The object the scale bar's device context held before its bitmap was selected.</summary>
        private int oldScaleObject;
    }
}
