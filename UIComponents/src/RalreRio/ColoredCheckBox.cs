/*
 * Draws a CheckBox entirely by hand: a 12-pixel square filled with a background color, a tick when
 * checked or a radial gradient disc when indeterminate, a border, and then the caption. OnPaint
 * asks CalcRectangles where the square and the text go, based on CheckAlign and RightToLeft, and
 * ConvertAlignmentToFlags turns TextAlign into TextRenderer flags. Painting reads the two color
 * fields, and both property setters invalidate the control, so a changed color shows on the next
 * paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalreRio
{
	/// <summary>
	/// CheckBox with enhanced UI colors
	/// </summary>
	public class ColoredCheckBox : CheckBox
	{
		/// <summary>
		/// Used for the tick, for the centre of the indeterminate disc and for the enabled border;
		/// it starts as SystemColors.WindowText.
		/// </summary>
		private Color checkColor;
		/// <summary>
		/// Fills the square and is the outer color of the indeterminate gradient; it starts as
		/// SystemColors.Window.
		/// </summary>
		private Color bgColor;
		
		/// <summary>
		/// Side length of the square in pixels; CalcRectangles places the square and sizes the text
		/// area around it.
		/// </summary>
		private const int squareSize = 12;
		/// <summary>
		/// Each mask ORs together the three alignments that share a side, so a single AND against
		/// CheckAlign tells whether that side is named.
		/// </summary>
		private static readonly ContentAlignment anyRightAlign = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
		private static readonly ContentAlignment anyLeftAlign = ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft;

		#region Constructor
		public ColoredCheckBox() : base()
		{
			// UserPaint hands all drawing to OnPaint, AllPaintingInWmPaint plus
			// OptimizedDoubleBuffer draw it in one buffered pass, and ResizeRedraw repaints on
			// every resize so the square's computed position follows the new size.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			checkColor = SystemColors.WindowText;
			bgColor = SystemColors.Window;
		}
		#endregion

		#region Properties
		//CheckColor Property
		/// <summary>
		/// Gets or sets value that defines the selected Color of the checkbox
		/// </summary>
		[DefaultValue(typeof(Color), "SystemColors.WindowText"), Description("CheckBox选中时勾号的颜色")]
		public Color CheckColor
		{
			get
			{
				return checkColor;
			}
			set
			{
				checkColor = value;
				// Queues a repaint so the new color appears without waiting for a state change.
				Invalidate();
			}
		}
	
		//Background Color Property
		/// <summary>
		/// Gets or sets a value that defines the background color of the CheckBox
		/// </summary>
		[DefaultValue(typeof(Color), "SystemColors.Window"), Description("CheckBox选择框的背景颜色")]
		public Color CheckBGColor
		{
			get
			{
				return bgColor;
			}
			set
			{
				bgColor = value;
				Invalidate();
			}
		}		
		#endregion
		
		#region Painting
		/// <summary>
		/// Paints the ColoredCheckBox
		/// </summary>
		/// <param name="e">An PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics gfx; Rectangle R; Rectangle textRect;
			
			base.OnPaint(e);
			// The background is painted after base.OnPaint, so the square and text drawn below
			// land on a cleared surface.
			base.OnPaintBackground(e);

			gfx = e.Graphics;
			CalcRectangles(out R, out textRect);
			gfx.SmoothingMode = SmoothingMode.AntiAlias;
			
			Color color;
			
			// This is the border color only: checkColor when enabled, ControlDark when disabled.
			if(this.Enabled == true)
				color = checkColor;
			else color = SystemColors.ControlDark;

			using (SolidBrush br = new SolidBrush(bgColor))
			{
				gfx.FillRectangle(br, R);
			}

			// Draw Custom checkbox
			switch (this.CheckState)
			{
				case CheckState.Checked:
					DrawCheckMark(gfx, R, checkColor);
					break;

				// The square is shrunk by one pixel on each side so the disc sits inside the
				// border; for example, 12x12 at (1,6) becomes 10x10 at (2,7).
				case CheckState.Indeterminate:
					// Draw indeterminate checkbox
					R.Inflate(-1, -1);

					// Construct an elliptical path.
					using (GraphicsPath path = new GraphicsPath())
					{
						path.AddEllipse(R);

						// Use the path to construct a brush.
						using (PathGradientBrush pgb = new PathGradientBrush(path))
						{
							// Set the color at the center of the path.
							pgb.CenterColor = checkColor;

							// Set the color along the entire boundary
							// of the path.
							pgb.SurroundColors = new Color[] { bgColor };

							// Set the Blend factors and positions.
							Blend b = new Blend();
							// Positions run from the boundary (0) to the centre (1), and the
							// factors give the share of CenterColor, so at 40% of the way in only
							// 30% of the check color shows and the full color appears only at the
							// centre.
							b.Positions = new float[] { 0.0F, 0.4F, 1.0F };
							b.Factors = new float[] { 0.0F, 0.3F, 1.0F };
							pgb.Blend = b;

							gfx.FillEllipse(pgb, R);
						}
					}

					// Restores the full square so the border drawn below has the same bounds in
					// every check state.
					R.Inflate(1, 1);
					break;

				default:
					break;
			}

			using (Pen p = new Pen(color))
			{
				gfx.DrawRectangle(p, R);
			}

			string text = this.Text;
			Color textColor = this.Enabled ? this.ForeColor : SystemColors.GrayText;
			// The RightToLeft property becomes the rtl flag, which also forces right alignment in
			// ConvertAlignmentToFlags.
			TextRenderer.DrawText(gfx, text, this.Font, textRect, textColor, ConvertAlignmentToFlags(this.TextAlign, this.RightToLeft == RightToLeft.Yes));
		}

		private void CalcRectangles(out Rectangle rec, out Rectangle textRect)
		{
			rec = new Rectangle(0, 0, squareSize, squareSize);
			textRect = Rectangle.Empty;

			// The centre alignments match neither mask and fall through to the last branch.
			bool isAlignLeft = (anyLeftAlign & this.CheckAlign) != 0;
			bool isAlignRight = (anyRightAlign & this.CheckAlign) != 0;
			bool rightToLeft = this.RightToLeft == RightToLeft.Yes;
			ContentAlignment rec_contentAlign = this.CheckAlign;

			// The square goes on the left for a left alignment in left-to-right layout, or for a
			// right alignment in right-to-left layout, which mirrors the alignment.
			if ((isAlignLeft && !rightToLeft) || (isAlignRight && rightToLeft))
			{
				// Square on the left, text goes 2 pixels to the right of it
				switch (rec_contentAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.TopRight:
						rec.Y = 2;
						break;
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleRight:
						// Example: Height 24 gives (24 - 12) / 2 = 6.
						rec.Y = (this.Height - squareSize) / 2;
						break;
					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomRight:
						rec.Y = this.Height - squareSize - 2;
						break;
				}

				rec.X = 1;
				// With rec.X = 1, rec.Right is 13, so the text starts at 15 and has Width - 17
				// pixels, leaving a 2-pixel right margin.
				textRect = new Rectangle(rec.Right + 2, 0, this.Width - rec.Right - 4, this.Height);
			}
			else if (isAlignRight || isAlignLeft)
			{
				// Square on the right, text goes to the left of it
				switch (rec_contentAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.TopRight:
						rec.Y = 2;
						break;
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleRight:
						rec.Y = (this.Height - squareSize) / 2;
						break;
					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomRight:
						rec.Y = this.Height - squareSize - 2;
						break;
				}

				// Example: Width 100 puts the square at X 87 (right edge 99), and the text spans 2
				// to 90.
				rec.X = this.Width - squareSize - 1;
				textRect = new Rectangle(2, 0, this.Width - squareSize - 6, this.Height);
			}
			else
			{
				// Only the three centre alignments reach this switch; textRect started Empty, so
				// its X and Width are set after it.
				switch (rec_contentAlign)
				{
					case ContentAlignment.TopCenter:
						rec.Y = 2;
						// Text goes beneath checkbox
						textRect.Y = rec.Bottom + 2;
						textRect.Height = this.Height - squareSize - 6;
						break;
					case ContentAlignment.MiddleCenter:
						rec.Y = (this.Height - squareSize) / 2;
						textRect.Y = 0;
						textRect.Height = this.Height;
						break;
					case ContentAlignment.BottomCenter:
						rec.Y = this.Height - squareSize - 2;
						textRect.Y = 0;
						textRect.Height = this.Height - squareSize - 6;
						break;
				}

				rec.X = (this.Width - squareSize) / 2;
				textRect.X = 2;
				textRect.Width = this.Width - 4;
			}
		}

		private void DrawCheckMark(Graphics gfx, Rectangle R, Color color)
		{
			PointF[] points = new PointF[3];
			// The tick is three points placed as fractions of the square; for 12x12 at (1,6) they
			// are (3.67, 10.8), (5.8, 14) and (10, 8.67).
			points[0] = new PointF(R.X + R.Width / 4.5f, R.Y + R.Height / 2.5f);
			points[1] = new PointF(R.X + R.Width / 2.5f, R.Bottom - R.Height / 3f);
			points[2] = new PointF(R.Right - R.Width / 4f, R.Y + R.Height / 4.5f);

			using (Pen spen = new Pen(color, 2f))
			{
				gfx.DrawLines(spen, points);
			}
		}
		#endregion
	
		#region Enumerations and Structures
		#endregion

		#region Public methods (Techniques)
		/// <summary>
		/// Convert alignment to appropriate TextFormat
		/// </summary>
		/// <param name="align">The alignment</param>
		/// <param name="rtl">if sets to <c>true</c> text is drawn Right To Left.</param>
		/// <returns>TextFormatFlags</returns>
		internal static TextFormatFlags ConvertAlignmentToFlags(ContentAlignment align, bool rtl)
		{
			// An alignment that matches no case keeps Default.
			TextFormatFlags flags = TextFormatFlags.Default;
			switch(align)
			{
				case ContentAlignment.TopLeft:
					flags |= (TextFormatFlags.Top | TextFormatFlags.Left);
					break;
				case ContentAlignment.TopRight:
					flags |= (TextFormatFlags.Top | TextFormatFlags.Right);
					break;
				case ContentAlignment.MiddleLeft:
					flags |= (TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
					break;
				case ContentAlignment.MiddleRight:
					flags |= (TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
					break;
				case ContentAlignment.BottomLeft:
					flags |= (TextFormatFlags.Bottom | TextFormatFlags.Left);
					break;
				case ContentAlignment.BottomRight:
					flags |= (TextFormatFlags.Bottom | TextFormatFlags.Right);
					break;
				case ContentAlignment.TopCenter:
					flags |= (TextFormatFlags.Top | TextFormatFlags.HorizontalCenter);
					break;
				case ContentAlignment.BottomCenter:
					flags |= (TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
					break;
				case ContentAlignment.MiddleCenter:
					flags |= (TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
					break;
			}
			
			// Right-to-left adds Right to the flags and so overrides the left or centre choice
			// made above.
			if (rtl)
				flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
				
			flags |= TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;
				
			return flags;
		}
		
		/// <summary>
		/// Adds a signed offset to each ARGB channel and clamps the sum to 0..255; for example, red
		/// 200 + 80 gives 255 and green 10 - 30 gives 0.
		/// </summary>
		private Color AdjustColor(Color color, int alpha, int red, int green, int blue)
		{
			int a, r, g, b;
			
			a = color.A;
			r = color.R;
			g = color.G;
			b = color.B;
			
			if(alpha + a > 255)
				alpha = 255;
			else alpha = Math.Max(alpha + a, 0);

			if (red + r > 255)
				red = 255;
			else red = Math.Max(red + r, 0);
			
			if(green + g > 255)
				green = 255;
			else green = Math.Max(green + g, 0);
			
			if(blue + b > 255)
				blue = 255;
			else blue = Math.Max(blue + b, 0);
			
			return Color.FromArgb(alpha, red, green, blue);
		}
		#endregion
	}
}
