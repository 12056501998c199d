/*
 * Holds the display settings for records: drawing type and size, a depth range and threshold,
 * which labels and grids to show, and the colors. The ColorsTemplate property fills in default
 * colors when the stored array is too short for the chosen ColorMode. Clone copies all thirteen
 * fields into a new instance. The two arrays are copied by reference, so the clone shares them
 * with the original.
 */
using System.Drawing;

namespace SCollector.FunctionClass
{
    public class RecordDisplay : System.ICloneable
    {
        public RecordDisplayType Type;
        public double RectSize;
        public RecordColorMode ColorMode;
        private Color[] colorsTemplate;
        public double DepthThreshold;
        public double MinDepth;
        public double MaxDepth;
        public bool ShowCode = true;
        public bool ShowMarkPoint = true;
        public double ShowSpace;
        public ColorTable[] ColorTable = new ColorTable[0];
        public bool ShowBLHGrid;
        public bool ShowCrossGrid;
        /// <summary>
        /// In Single mode, a null or empty stored array gives a new one-element array holding blue.
        /// In Double mode, fewer than two colors gives red then blue. These default arrays are
        /// built fresh on each read and are never stored back into colorsTemplate.
        /// </summary>
        public Color[] ColorsTemplate
        {
            get
            {
                if (ColorMode == RecordColorMode.Single)
                {
                    if (colorsTemplate == null || colorsTemplate.Length < 1)
                    {
                        return new Color[]
                        {
                            GetBlueColor()
                        };
                    }
                    return colorsTemplate;
                }
                if (ColorMode == RecordColorMode.Double)
                {
                    if (colorsTemplate == null || colorsTemplate.Length < 2)
                    {
                        return new Color[]
                        {
                            GetRedColor(),
                            GetBlueColor()
                        };
                    }
                }
                // Reached by Double mode with two or more colors and by every other mode, with no
                // length check. The stored array comes back unchanged, even when it is null.
                return colorsTemplate;
            }
            set
            {
                colorsTemplate = value;
            }
        }

        /// <summary>
        /// colorsTemplate and ColorTable are array references, so changing an element through
        /// either object also changes it in the other.
        /// </summary>
        public object Clone()
        {
            return new RecordDisplay
            {
                ColorMode = ColorMode,
                colorsTemplate = colorsTemplate,
                ColorTable = this.ColorTable,
                DepthThreshold = DepthThreshold,
                MaxDepth = MaxDepth,
                MinDepth = MinDepth,
                ShowMarkPoint = ShowMarkPoint,
                RectSize = RectSize,
                ShowCode = ShowCode,
                ShowSpace = ShowSpace,
                Type = Type,
                ShowCrossGrid = ShowCrossGrid,
                ShowBLHGrid = ShowBLHGrid
            };
        }

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }
    }
}
