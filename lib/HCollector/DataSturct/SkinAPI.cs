using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;

namespace HCollector.DataSturct
{
    /// <summary>
    /// The colours a theme gives a control (DFSounderSetForm): GetTheme its background, GetThemeColor its
    /// text.
    /// </summary>
    public static class SkinAPI
    {
        public static Color GetTheme(ThemeStyle style)
        {
            return style.Backgroudcolor;
        }

        public static Color GetThemeColor(ThemeStyle style)
        {
            return style.Text_forecolor;
        }
    }

    /// <summary>
    /// Puts a theme's colours on a control: ThemeChanged the background (SkinAPI.GetTheme),
    /// CurrentThemeChanged the text (SkinAPI.GetThemeColor).
    /// </summary>
    public static class ThemeExtensions
    {
        public static void ThemeChanged(this Control control, Color background)
        {
            control.BackColor = background;
        }

        public static void CurrentThemeChanged(this Control control, Color text)
        {
            control.ForeColor = text;
        }
    }
}
