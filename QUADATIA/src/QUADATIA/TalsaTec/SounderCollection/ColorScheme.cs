/*
 * Holds the colour palettes used to paint signals and which of three schemes is selected. Setting
 * either palette or the scheme raises ColorSchemeChange, which passes no arguments, so listeners
 * must read the properties again.
 */
using System.Drawing;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public class ColorScheme
    {
        public Color[] ColorSingal
        {
            get
            {
                return this.m_colorSingals;
            }
            // Only assigning a whole array raises the event. Changing an element of the returned
            // array does not.
            set
            {
                this.m_colorSingals = value;
                // The event is null while nobody subscribes, so it is checked before it is
                // invoked.
                if (this.ColorSchemeChange != null)
                {
                    this.ColorSchemeChange();
                }
            }
        }

        public Color[] GradientColorSingal
        {
            get
            {
                return this.m_gradientColorSingals;
            }
            set
            {
                this.m_gradientColorSingals = value;
                if (this.ColorSchemeChange != null)
                {
                    this.ColorSchemeChange();
                }
            }
        }
    
    public event EventHandleColorScheme ColorSchemeChange;
    public ColorScheme()
        {
            this.m_panaromType = ColorMode.Colors;
            // Twelve discrete colours.
            this.m_colorSingals = new Color[] { Color.LightGray, Color.Gray, Color.LightGreen, Color.Green, Color.Blue, Color.Orange, Color.Pink, Color.Purple, Color.Yellow, Color.PaleGreen, Color.Brown, Color.Red };
            // Five opaque gradient stops, running from blue through cyan, green and yellow to red.
            this.m_gradientColorSingals = new Color[] { Color.FromArgb(0xff, 0, 0, 0xff), Color.FromArgb(0xff, 0, 0xff, 0xff), Color.FromArgb(0xff, 0, 0xff, 0), Color.FromArgb(0xff, 0xff, 0xff, 0), Color.FromArgb(0xff, 0xff, 0, 0) };
        }

        private Color[] m_colorSingals;
        private Color[] m_gradientColorSingals;

        public delegate void EventHandleColorScheme();
        public enum ColorMode : int
        {
            Colors = 0,
            GradientColor = 1,
            Colors2 = 2,
            /// <summary>The names 022's display settings give the three schemes, in the order of its list.</summary>
            Fagnitude = Colors,
            Texture = GradientColor,
            Mono = Colors2,
            /// <summary>
            /// The scheme a new ColorScheme starts with.
            /// </summary>
            Default = Colors
        }
        public ColorMode ColorName
        {
            get
            {
                return this.m_panaromType;
            }

            set
            {
                // The event is raised even when the new value equals the old one.
                this.m_panaromType = value;
                if (this.ColorSchemeChange != null)
                {
                    this.ColorSchemeChange();
                }
            }
        }

        private ColorMode m_panaromType;

    }
}
