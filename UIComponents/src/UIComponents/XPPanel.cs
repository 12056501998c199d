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
			// The visibility snapshot must exist before the timer starts, since
			// UpdateChildPositions reads only its keys.
			AnimateBegin();

			ANgiZKVPv3 = 1;
			astipkJ3dd = 5;

			ud2LVKYhvH.Interval = xJNLNe5cBC;
			ud2LVKYhvH.Enabled = true;
		} // StartAnimation

		void AnimateBegin()
		{
			IEnumerator ie;

			// Record the visibility of each child control before animating
			YD3itfJCeP.Clear();

			ie = this.Controls.GetEnumerator();
			try
			{
				while (ie.MoveNext())
				{
					Control c = (Control)ie.Current;
					YD3itfJCeP[c] = c.Visible;
				}
			}
			finally
			{
				IDisposable disp = ie as IDisposable;
				if (disp != null) disp.Dispose();
			}
		} // AnimateBegin

		#region Scrolling children

		void UpdateChildPositions()
		{
			IEnumerator ie;

			ie = YD3itfJCeP.Keys.GetEnumerator();
			try
			{
				while (ie.MoveNext())
				{
					Control c = (Control)ie.Current;

					// Only controls that were visible when the animation began are shown again
					if (!(bool)YD3itfJCeP[c])
						continue;

					if (c.Top + c.Height >= ku2iEYMZGT.Top)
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
			if (ud2LVKYhvH.Interval > 10)
				ud2LVKYhvH.Interval -= 10;
			else
				ANgiZKVPv3 += 2;

			// Alpha climbs 5 per tick from 5 and stops at 250, because 250 + 5 is not below 255.
			if (astipkJ3dd + 5 < 255)
				astipkJ3dd += 5;

			alpha = astipkJ3dd;
			state = AnimateCheck();

			if (state == XPPanelDrawState.Expanding)
			{
				// The height is never set past ExpandedHeight: the tick that would overshoot
				// leaves Height as is, switches to Expanded and restores full alpha.
				if (this.Height + ANgiZKVPv3 >= ExpandedHeight)
				{
					alpha = 255;
					PanelState = XPPanelState.Expanded;
					SetDrawState(XPPanelDrawState.Normal);
				}
				else
				{
					this.Height = this.Height + ANgiZKVPv3;
					OnPanelStateChange();
				}
			}
			else if (state == XPPanelDrawState.Collapsing)
			{
				if (this.Height - ANgiZKVPv3 <= ku2iEYMZGT.Top)
				{
					alpha = 255;
					PanelState = XPPanelState.Collapsed;
					SetDrawState(XPPanelDrawState.Normal);
				}
				else
				{
					this.Height = this.Height - ANgiZKVPv3;
					// When collapsing the fade runs the other way, so children and header dim as
					// the panel closes.
					alpha = 255 - astipkJ3dd;
					OnPanelStateChange();
				}
			}
			else
				return;

			FadeChildStateImages(alpha);

			wMOLe32Rte.StartColor = Multiply(alpha, wMOLe32Rte.StartColor);
			wMOLe32Rte.EndColor = Multiply(alpha, wMOLe32Rte.EndColor);

			this.PanelBrush = null;
			F6yi4Hl1t8 = Multiply(alpha, F6yi4Hl1t8);

			UpdateChildPositions();

			if (!IsActive)
				ud2LVKYhvH.Enabled = false;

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

		static XPPanel()
		{
			V8rLjFfscG = new Point(8, 4);

			MpWLosYEHg = Color.White;
			nFwLlP1hZ1 = Color.FromArgb(200,213,247);
			qBoLEoujEu = new GradientColor(MpWLosYEHg, nFwLlP1hZ1);

			ikTLrmX1U6 = Color.FromArgb(214,223,247);
			n8GLKjivp4 = Color.FromArgb(214,223,247);
			p4aLP5aoOa = new GradientColor(ikTLrmX1U6, n8GLKjivp4);

			WNOLZNQehB = Color.FromArgb(33,93,198);
			POjLpMZMZ4 = new ColorPair(WNOLZNQehB, Color.Empty);

			CGLLtQeujR = Color.FromArgb(66, 142, 255);
			FSRLOUeDRM = new ColorPair(CGLLtQeujR, Color.Empty);

			EitL9pyG6t = Color.White;
			WKnLTwFr6E = Color.DarkGray;

			UEOLy0r2u6 = null;
			RuxLQXpi7B = null;
		}
	} // public class XPPanel : Panel
	#endregion
} // namespace UIComponents
