using System;
using System.Drawing;

namespace UIComponents
{
	/// <summary>
	/// A colour given by hue, saturation and luminance (each 0 to 1, the hue a fraction of the full turn),
	/// converted to RGB on demand.
	/// </summary>
	[Serializable]
	public struct ExtendedColor
	{
		private readonly double hue;
		private readonly double saturation;
		private readonly double luminance;

		public ExtendedColor(double hue, double saturation, double luminance)
		{
			this.hue = hue;
			this.saturation = saturation;
			this.luminance = luminance;
		}

		public double Hue
		{
			get { return hue; }
		}

		public double Saturation
		{
			get { return saturation; }
		}

		public double Luminance
		{
			get { return luminance; }
		}

		/// <summary>
		/// The RGB colour of these components (opaque).
		/// </summary>
		public Color Color
		{
			get
			{
				double r, g, b;

				if (saturation == 0.0)
				{
					r = g = b = luminance;
				}
				else
				{
					double q = luminance < 0.5 ? luminance * (1.0 + saturation) : luminance + saturation - luminance * saturation;
					double p = 2.0 * luminance - q;
					r = HueToChannel(p, q, hue + 1.0 / 3.0);
					g = HueToChannel(p, q, hue);
					b = HueToChannel(p, q, hue - 1.0 / 3.0);
				}
				return Color.FromArgb(ToByte(r), ToByte(g), ToByte(b));
			}
		}

		private static double HueToChannel(double p, double q, double t)
		{
			if (t < 0.0) t += 1.0;
			if (t > 1.0) t -= 1.0;
			if (t < 1.0 / 6.0) return p + (q - p) * 6.0 * t;
			if (t < 0.5) return q;
			if (t < 2.0 / 3.0) return p + (q - p) * (2.0 / 3.0 - t) * 6.0;
			return p;
		}

		private static int ToByte(double channel)
		{
			return (int)Math.Round(Math.Min(Math.Max(channel, 0.0), 1.0) * 255.0);
		}
	}
}
