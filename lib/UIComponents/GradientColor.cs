using System;
using System.Drawing;

namespace UIComponents
{
	/// <summary>
	/// The two colours of a left-to-right gradient.
	/// </summary>
	[Serializable]
	public struct GradientColor
	{
		private Color startColor;
		private Color endColor;

		public GradientColor(Color startColor, Color endColor)
		{
			this.startColor = startColor;
			this.endColor = endColor;
		}

		public Color StartColor
		{
			get { return startColor; }
			set { startColor = value; }
		}

		public Color EndColor
		{
			get { return endColor; }
			set { endColor = value; }
		}
	}

	/// <summary>
	/// A text colour and the colour behind it (Color.Empty: none, the background shows through).
	/// </summary>
	[Serializable]
	public struct ColorPair
	{
		private Color foreColor;
		private Color backColor;

		public ColorPair(Color foreColor, Color backColor)
		{
			this.foreColor = foreColor;
			this.backColor = backColor;
		}

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}
	}
}
