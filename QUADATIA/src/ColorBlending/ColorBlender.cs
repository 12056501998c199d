/*
 * Computes RGB colours for blending: percentage mixes and the per-channel soft light and overlay
 * modes, with each result clamped to 0-255 and built as an opaque colour. The two mode methods
 * first combine the channels of both colours and clamp the result. They then mix that result back
 * with the first colour by the given percentage through MixColors.
 */
using System;
using System.Drawing;

namespace ColorBlending
{
    internal class ColorBlender
    {
        /// <summary>
        /// Each channel is clamped on its own, so 300, -5, 128 gives 255, 0, 128, and the colour
        /// returned has full alpha.
        /// </summary>
        public static Color ClampColor(int R, int G, int B)
        {
            int cR = 255;
            int cG = 255;
            int cB = 255;

            if (R > 255)
                cR = 255;
            else if (R < 0)
                cR = 0;
            else
                cR = R;

            if (G > 255)
                cG = 255;
            else if (G < 0)
                cG = 0;
            else
                cG = G;

            if (B > 255)
                cB = 255;
            else if (B < 0)
                cB = 0;
            else
                cB = B;

            return MakeRgbColor(cR, cG, cB);
        }

        /// <summary>
        /// aValue is the percentage weight of clr, and the rest goes to clr2, with the float result
        /// truncated: at 25, red 200 and 100 give 50 + 75 = 125. Values outside 0-100 extrapolate
        /// and are then clamped.
        /// </summary>
        public static Color MixColors(Color clr, Color clr2, int aValue)
        {
            int r = 255;
            int g = 255;
            int b = 255;
            int tr = clr2.R;
            int tg = clr2.G;
            int tb = clr2.B;

            r = (int)((clr.R * ((float)(aValue) / 100)) + (tr * (1.0f - (float)(aValue) / 100)));
            g = (int)((clr.G * ((float)(aValue) / 100)) + (tg * (1.0f - (float)(aValue) / 100)));
            b = (int)((clr.B * ((float)(aValue) / 100)) + (tb * (1.0f - (float)(aValue) / 100)));

            return ClampToColor(r, g, b);
        }

        public static Color MixWithBlendMode(Color clr, Color clr2, int aValue)
        {
            int r = clr.R;
            int g = clr.G;
            int b = clr.B;
            // Soft light picks its branch by the clr2 channel and uses the clr channel as the
            // base.
            int tr = ApplySoftLight(r, clr2.R);
            int tg = ApplySoftLight(g, clr2.G);
            int tb = ApplySoftLight(b, clr2.B);
            Color color = ClampToColor(tr, tg, tb);
            // The weight falls on the blended colour, so aValue 0 returns clr unchanged and 100
            // returns the full blend.
            return MixColorsByAlpha(color, clr, aValue);
        }

        public static Color BlendColorsByAlpha(Color clr, Color clr2, int aValue)
        {
            int tr = ApplyOverlay(clr.R, clr2.R);
            int tg = ApplyOverlay(clr.G, clr2.G);
            int tb = ApplyOverlay(clr.B, clr2.B);
            Color color = ClampToColor(tr, tg, tb);
            return MixColorsByAlpha(color, clr, aValue);
        }

        #region blend modes
        private static int SoftLightChannel(int b, int e)
        {
            float fg = (b) / 255f;
            float bg = (e) / 255f;
            // At bg 0 this gives fg squared and at bg 1 its square root, while bg 0.5 takes the
            // second branch and leaves fg as it is; the scaled result is truncated to an int.
            if (bg < 0.5)
            {
                return (int)((2f * fg * bg + PowerValue(fg, 2d) * (1f - 2f * bg)) * 255d);
            }
            else
            {
                return (int)((SquareRoot(fg) * (2f * bg - 1f) + 2f * fg * (1f - bg)) * 255d);
            }
        }

        public static int OverlayChannel(int b, int e)
        {
            double fg = (b) / 255.0;
            double bg = (e) / 255.0;
            // Overlay branches on the first channel: darker bases multiply and lighter ones
            // screen, e.g. 64 with 128 gives 2*64*128/255 = 64 after truncation.
            if (fg < 0.5)
            {
                return (int)(2.0 * fg * bg * 255.0);
            }
            else
            {
                return (int)((1.0 - 2.0 * (1.0 - fg) * (1.0 - bg)) * 255.0);
            }
        }
        #endregion

        internal static Color MakeRgbColor(int a, int b, int c)
        {
            return Color.FromArgb(a, b, c);
        }
        internal static Color ClampToColor(int a, int b, int c)
        {
            return ClampColor(a, b, c);
        }
        internal static int ApplySoftLight(int b, int e)
        {
            return SoftLightChannel(b, e);
        }
        internal static Color MixColorsByAlpha(Color a, Color b, int c)
        {
            return MixColors(a, b, c);
        }
        internal static int ApplyOverlay(int b, int e)
        {
            return OverlayChannel(b, e);
        }
        internal static double PowerValue(double fg, double bg)
        {
            return Math.Pow(fg, bg);
        }
        internal static double SquareRoot(double fg)
        {
            return Math.Sqrt(fg);
        }
    }
}
