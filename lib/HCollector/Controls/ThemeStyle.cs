using System.Drawing;

namespace HCollector.Controls
{
    /// <summary>
    /// A colour theme of the survey software (HiMaxSys.themestyle): the colours forms, tool bars and the
    /// chart layers draw with. ThemeStyle.light is the default; ThemeStyle.dark the night theme.
    /// </summary>
    public class ThemeStyle
    {
        public enum ThemeStyleMode
        {
            Light,
            Dark,
            Black,
            Blue,
            BlueMode,
            Default,
            Glass,
            High,
            Normal,
            White,
            WhiteMode,
            Wisdom
        }

        public static readonly ThemeStyle light = new ThemeStyle(ThemeStyleMode.Light,
            Color.FromArgb(240, 240, 240), Color.FromArgb(0, 0, 0), Color.FromArgb(225, 225, 225), Color.White, Color.FromArgb(153, 180, 209));

        public static readonly ThemeStyle dark = new ThemeStyle(ThemeStyleMode.Dark,
            Color.FromArgb(45, 45, 48), Color.FromArgb(240, 240, 240), Color.FromArgb(63, 63, 70), Color.FromArgb(30, 30, 30), Color.FromArgb(0, 122, 204));

        public ThemeStyle(ThemeStyleMode type, Color background, Color text, Color button, Color grid, Color tool)
        {
            Type = type;
            Backgroudcolor = background;
            Text_forecolor = text;
            Button_backcolor = button;
            GridBgColor = grid;
            SurveryToolcolor = tool;
        }

        public ThemeStyleMode Type { get; private set; }

        public ThemeStyleMode Mode
        {
            get { return Type; }
        }

        public ThemeStyleMode themestyleMode
        {
            get { return Type; }
        }

        /// <summary>Background of forms and panels.</summary>
        public Color Backgroudcolor { get; private set; }

        /// <summary>Text and line colour on the background.</summary>
        public Color Text_forecolor { get; private set; }

        public Color Button_backcolor { get; private set; }

        public Color GridBgColor { get; private set; }

        /// <summary>Colour of the survey tool bars.</summary>
        public Color SurveryToolcolor { get; private set; }

        public Color Suverycolor
        {
            get { return SurveryToolcolor; }
        }

        public Color BackColor
        {
            get { return Backgroudcolor; }
        }

        public Color FormBackgroundcolor
        {
            get { return Backgroudcolor; }
        }

        public Color FormBgColor
        {
            get { return Backgroudcolor; }
        }

        public Color DialogBgColor
        {
            get { return Backgroudcolor; }
        }

        public Color ControlLight
        {
            get { return Button_backcolor; }
        }

        public Color ForeColor
        {
            get { return Text_forecolor; }
        }

        public Color TextColor
        {
            get { return Text_forecolor; }
        }

        public Color TextForeColor
        {
            get { return Text_forecolor; }
        }

        public Color DialogFontColor
        {
            get { return Text_forecolor; }
        }

        /// <summary>The text colour as a GDI COLORREF, for the chart layers' pens and text.</summary>
        public int GDI_textforecolor
        {
            get { return ColorTranslator.ToWin32(Text_forecolor); }
        }

        public static ThemeStyleMode GetThemeStyleMode(ThemeStyle style)
        {
            return style.Type;
        }
    }
}
