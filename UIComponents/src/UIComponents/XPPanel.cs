/*
 * Animates an XP-style panel opening and closing, and sets the class's shared default colors.
 * StartAnimation first records which children are visible, then resets the step and alpha and
 * starts the timer. On each tick, AnimateExpand changes Height, fades the children's colors and
 * the panel's gradient and outline by an alpha value, and then re-shows children. The
 * childVisibility table filled by AnimateBegin is what UpdateChildPositions reads, so
 * StartAnimation must run before the ticks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace UIComponents
{
	#region XPPanel
	public partial class XPPanel : Panel
	{
		#region Animation routines

		void StartAnimation()
		{
			AnimateBegin();

			// Each tick starts from a 1-pixel step and an alpha of 5; both grow from here.
			animationStep = 1;
			animationAlpha = 5;

			animationTimer.Interval = animationInterval;
			animationTimer.Enabled = true;
		} // StartAnimation

		void AnimateBegin()
		{
			IEnumerator ie;

			// Record the visibility of each child control before animating
			childVisibility.Clear();

			ie = this.Controls.GetEnumerator();
			try
			{
				while (ie.MoveNext())
				{
					Control c = (Control)ie.Current;
					childVisibility[c] = c.Visible;
				}
			}
			finally
			{
				IDisposable disp = ie as IDisposable;
				if (disp != null) disp.Dispose();
			}
		} // AnimateBegin

		#region Scrolling children

		/// <summary>
		/// Only children recorded as visible are changed. Each one stays shown while its bottom
		/// edge reaches bodyRect.Top: Top 10 and Height 20 give 30, which keeps it visible when
		/// bodyRect.Top is 24.
		/// </summary>
		void UpdateChildPositions()
		{
			IEnumerator ie;

			ie = childVisibility.Keys.GetEnumerator();
			try
			{
				while (ie.MoveNext())
				{
					Control c = (Control)ie.Current;

					// Only controls that were visible when the animation began are shown again
					if (!(bool)childVisibility[c])
						continue;

					if (c.Top + c.Height >= bodyRect.Top)
					{
						c.Visible = true;
					} else
					{
						c.Visible = false;
					}
				}
			}
			finally
			{
				IDisposable disp = ie as IDisposable;
				if (disp != null) disp.Dispose();
			}
		} // UpdateChildPositions


		#endregion

		#region Colors
		/// <summary>
		/// Replaces only the alpha channel, clamped to 0..255, so a mul of 300 becomes 255. Empty
		/// and Transparent are returned unchanged.
		/// </summary>
		Color Multiply(int mul, Color c)
		{
			if (c != Color.Empty && c != Color.Transparent)
				c = Color.FromArgb(Math.Max(Math.Min(255, mul), 0), c);

			return c;
		} // Multiply

		#endregion

		void AnimateExpand(object sender, EventArgs e)
		{
			int alpha;
			XPPanelDrawState state;

			// Speed up the animation with each step
			if (animationTimer.Interval > 10)
				animationTimer.Interval -= 10;
			else
				animationStep += 2;

			// Alpha rises by 5 per tick and stops at 250, because 250 + 5 is not below 255.
			if (animationAlpha + 5 < 255)
				animationAlpha += 5;

			alpha = animationAlpha;
			state = AnimateCheck();

			// Any draw state other than Expanding or Collapsing returns before anything is faded
			// or invalidated.
			if (state == XPPanelDrawState.Expanding)
			{
				// The final step does not set Height; the panel switches to Expanded, and alpha is
				// forced to 255 so the colors end fully opaque.
				if (this.Height + animationStep >= ExpandedHeight)
				{
					alpha = 255;
					PanelState = XPPanelState.Expanded;
					SetDrawState(XPPanelDrawState.Normal);
				}
				else
				{
					this.Height = this.Height + animationStep;
					OnPanelStateChange();
				}
			}
			else if (state == XPPanelDrawState.Collapsing)
			{
				if (this.Height - animationStep <= bodyRect.Top)
				{
					alpha = 255;
					PanelState = XPPanelState.Collapsed;
					SetDrawState(XPPanelDrawState.Normal);
				}
				else
				{
					this.Height = this.Height - animationStep;
					// Collapsing fades the other way: as animationAlpha climbs from 5 to 250,
					// alpha falls from 250 to 5.
					alpha = 255 - animationAlpha;
					OnPanelStateChange();
				}
			}
			else
				return;

			FadeChildStateImages(alpha);

			panelGradient.StartColor = Multiply(alpha, panelGradient.StartColor);
			panelGradient.EndColor = Multiply(alpha, panelGradient.EndColor);

			this.PanelBrush = null;
			outlineColor = Multiply(alpha, outlineColor);

			UpdateChildPositions();

			// The timer keeps running only while IsActive is true.
			if (!IsActive)
				animationTimer.Enabled = false;

			Invalidate();
		} // AnimateExpand

		void FadeChildStateImages(int alpha)
		{
			IEnumerator ie;

			ie = this.Controls.GetEnumerator();
			try
			{
				while (ie.MoveNext())
				{
					Control c = (Control)ie.Current;
					if (c.Visible)
					{
						// An exception from setting BackColor is ignored, so ForeColor is still
						// faded.
						try
						{
							if (c.BackColor != Color.Transparent)
								c.BackColor = Color.FromArgb(alpha, c.BackColor);
						}
						catch
						{
						}
						c.ForeColor = Color.FromArgb(alpha, c.ForeColor);
					}
				}
			}
			finally
			{
				IDisposable disp = ie as IDisposable;
				if (disp != null) disp.Dispose();
			}
		} // FadeChildStateImages

		#endregion

		/// <summary>
		/// The caption font and image set have no default and start as null.
		/// </summary>
		static XPPanel()
		{
			defaultPadding = new Point(8, 4);

			defaultCaptionStartColor = Color.White;
			defaultCaptionEndColor = Color.FromArgb(200,213,247);
			defaultCaptionGradient = new GradientColor(defaultCaptionStartColor, defaultCaptionEndColor);

			defaultPanelStartColor = Color.FromArgb(214,223,247);
			defaultPanelEndColor = Color.FromArgb(214,223,247);
			defaultPanelGradient = new GradientColor(defaultPanelStartColor, defaultPanelEndColor);

			defaultCaptionTextColor = Color.FromArgb(33,93,198);
			defaultCaptionColor = new ColorPair(defaultCaptionTextColor, Color.Empty);

			defaultCaptionHotTextColor = Color.FromArgb(66, 142, 255);
			defaultCaptionHotColor = new ColorPair(defaultCaptionHotTextColor, Color.Empty);

			defaultOutlineColor = Color.White;
			defaultDisabledCaptionColor = Color.DarkGray;

			defaultCaptionFont = null;
			defaultImageSet = null;
		}
	} // public class XPPanel : Panel
	#endregion
} // namespace UIComponents
