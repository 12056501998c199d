/*
 * Adjusts colours by linear interpolation of their channels. StepColor maps a 0-200 step onto a
 * blend factor and runs each red, green and blue value through BlendColour, which clamps to 0-255,
 * while the original alpha is kept.
 */
using System;
using System.Drawing;

namespace RenvoMex.IndustrialCtrls.Utils
{
    public class LBColorManager
    {
        #region ShadeColour
        /**
         * Blend two colour channels by specified amount
         *
         * @param double fg         A channel value to be blended
         * @param double bg         A channel value to be blended
         * @param double alpha      Alpha blend proportion
         * @return The blended value, limited to 0 - 255
         */
        public static double BlendColour(double fg, double bg, double alpha)
        {
            // Moves linearly from bg at alpha 0 to fg at alpha 1; alpha outside 0-1 extrapolates,
            // and the clamps below keep the result a valid channel.
            double result = bg + alpha * (fg - bg);
            if (result < 0.0)
            {
                result = 0.0;
            }
            if (result > 255)
            {
                result = 255;
            }
            return result;
        }
        #endregion

        #region colorstep
        public static Color StepColor(Color clr, int alpha)
        {
            if (alpha == 100)
            {
                return clr;
            }
            int limit = 100;
            double f = 0d;
            float bg = 0f;
            int ia_r = clr.R;
            int ia_g = clr.G;
            int ia_b = clr.B;
            // The step is clamped to 0-200 and turned into an offset of -1 to 1 around 100, and a
            // step of 100 returns the colour unchanged.
            int value = MinOf(alpha, 200);
            value = MaxOf(value, 0);
            f = (double)(value - limit) / 100.0;
            if (f > 100.0)
            {
                bg = 255f;
                f = 1.0 - f;
            }
            else
            {
                // With a black background the channel is scaled by 1 + f: step 50 halves red 200
                // to 100, and step 150 gives 300, which is clamped to 255.
                bg = 0f;
                f = 1.0 + f;
            }
            ia_r = (byte)BlendChannel(ia_r, bg, f);
            ia_g = (byte)BlendChannel(ia_g, bg, f);
            ia_b = (byte)BlendChannel(ia_b, bg, f);
            return MakeArgbColor(clr.A, ia_r, ia_g, ia_b);
        }
        #endregion

        internal static int MinOf(int b, int e)
        {
            return Math.Min(b, e);
        }
        internal static int MaxOf(int b, int e)
        {
            return Math.Max(b, e);
        }
        internal static double BlendChannel(double fg, double bg, double alpha)
        {
            return BlendColour(fg, bg, alpha);
        }
        internal static Color MakeArgbColor(int b, int e, int g, int h)
        {
            return Color.FromArgb(b, e, g, h);
        }
    }
}
