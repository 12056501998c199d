using System.Drawing;
using HCollector.Controls;

namespace HCollector.DataSturct
{
    public static partial class HiMaxSys
    {
        /// <summary>The colour theme in use.</summary>
        public static ThemeStyle themestyle = ThemeStyle.light;

        public static Color GetThemeBackColor(ThemeStyle style)
        {
            return style.Backgroudcolor;
        }
    }
}
