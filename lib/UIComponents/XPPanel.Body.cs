using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UIComponents
{
	/// <summary>
	/// The body of the XP-style panel, written from what XPPanel.cs (the animation and the defaults) uses:
	/// a caption with its gradient, text colours and state image, a body with its gradient and outline that
	/// lists the text elements, and expanding or collapsing by a click on the caption.
	/// </summary>
	public partial class XPPanel
	{
		#region Defaults (set by the static constructor)

		/// <summary>Padding of the caption text and of the text elements.</summary>
		static Point defaultPadding;
		static Color defaultCaptionStartColor;
		static Color defaultCaptionEndColor;
		/// <summary>Caption gradient.</summary>
		static GradientColor defaultCaptionGradient;
		static Color defaultPanelStartColor;
		static Color defaultPanelEndColor;
		/// <summary>Body gradient.</summary>
		static GradientColor defaultPanelGradient;
		static Color defaultCaptionTextColor;
		/// <summary>Caption text.</summary>
		static ColorPair defaultCaptionColor;
		static Color defaultCaptionHotTextColor;
		/// <summary>Caption text under the mouse.</summary>
		static ColorPair defaultCaptionHotColor;
		/// <summary>Outline of the body.</summary>
		static Color defaultOutlineColor;
		/// <summary>Caption text of a disabled panel.</summary>
		static Color defaultDisabledCaptionColor;
		/// <summary>Caption font; null: the panel's font in bold.</summary>
		static Font defaultCaptionFont;
		/// <summary>Image set of the caption images; null: none.</summary>
		static ImageSet defaultImageSet;

		#endregion

		#region Fields

		/// <summary>Animation timer; each tick runs AnimateExpand.</summary>
		Timer animationTimer = new Timer();
		/// <summary>Interval of the first animation tick, in milliseconds.</summary>
		int animationInterval = 50;
		/// <summary>Pixels the height moves by per tick.</summary>
		int animationStep;
		/// <summary>Alpha of the fade.</summary>
		int animationAlpha;
		/// <summary>Visibility of each child when the animation began.</summary>
		Hashtable childVisibility = new Hashtable();
		XPPanelDrawState drawState = XPPanelDrawState.Normal;

		/// <summary>The body: below the caption (its Top is the caption height), as high as the expanded panel.</summary>
		Rectangle bodyRect;
		/// <summary>Body gradient.</summary>
		GradientColor panelGradient = defaultPanelGradient;
		/// <summary>Outline of the body.</summary>
		Color outlineColor = defaultOutlineColor;

		string caption = string.Empty;
		GradientColor captionGradient = defaultCaptionGradient;
		ColorPair captionColor = defaultCaptionColor;
		ColorPair captionHotColor = defaultCaptionHotColor;
		Font captionFont = defaultCaptionFont;
		XPPanelState panelState = XPPanelState.Expanded;
		int expandedHeight;
		bool hot;
		Brush panelBrush;
		readonly TextElementCollection textElements = new TextElementCollection();
		/// <summary>Caption image per panel state: slot 0 while expanded, slot 1 while collapsed.</summary>
		readonly ImageItemCollection captionImages = new ImageItemCollection(2);

		#endregion

		/// <summary>
		/// Raised when one of the panel's properties is set to a new value.
		/// </summary>
		public event EventHandler<XPPanelPropertyChangeEventArgs> PropertyChange;

		/// <summary>
		/// Raised when the panel's state changes and at each step of the animation, as the height changes.
		/// </summary>
		public event EventHandler PanelStateChange;

		public XPPanel()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			if (captionFont == null)
				captionFont = new Font(Font, FontStyle.Bold);
			captionImages.ImageSet = defaultImageSet;
			animationTimer.Tick += new EventHandler(AnimateExpand);
			textElements.Change += new EventHandler(TextElementsChanged);
			textElements.ElementChange += new TextElementPropertyChangeEventHandler(TextElementsChanged);
			captionImages.PropertyChange += new EventHandler(CaptionImagesChanged);
			expandedHeight = Height;
			UpdateBody();
		}

		#region Properties

		[Category("Appearance"), Description("Text of the caption"), DefaultValue("")]
		public string Caption
		{
			get { return caption; }
			set
			{
				if (caption != value)
				{
					caption = value;
					Invalidate();
					OnPropertyChange(XPPanelProperties.CaptionProperty);
				}
			}
		}

		[Category("Appearance"), Description("Gradient of the caption")]
		public GradientColor CaptionGradient
		{
			get { return captionGradient; }
			set
			{
				captionGradient = value;
				Invalidate();
				OnPropertyChange(XPPanelProperties.CaptionGradientProperty);
			}
		}

		[Category("Appearance"), Description("Colours of the caption text")]
		public ColorPair CaptionColor
		{
			get { return captionColor; }
			set
			{
				captionColor = value;
				Invalidate();
				OnPropertyChange(XPPanelProperties.CaptionColorProperty);
			}
		}

		[Category("Appearance"), Description("Colours of the caption text under the mouse")]
		public ColorPair CaptionHotColor
		{
			get { return captionHotColor; }
			set
			{
				captionHotColor = value;
				Invalidate();
				OnPropertyChange(XPPanelProperties.CaptionHotColorProperty);
			}
		}

		[Category("Appearance"), Description("Gradient of the body")]
		public GradientColor PanelGradient
		{
			get { return panelGradient; }
			set
			{
				panelGradient = value;
				PanelBrush = null;
				Invalidate();
				OnPropertyChange(XPPanelProperties.PanelGradientProperty);
			}
		}

		[Category("Appearance"), Description("Colour of the body's outline")]
		public Color OutlineColor
		{
			get { return outlineColor; }
			set
			{
				outlineColor = value;
				Invalidate();
				OnPropertyChange(XPPanelProperties.OutlineColorProperty);
			}
		}

		/// <summary>
		/// Expanded or collapsed. Setting it puts the panel at once at that state's height; Expand and Collapse
		/// animate the change.
		/// </summary>
		[Category("Behavior"), Description("Expanded or collapsed"), DefaultValue(XPPanelState.Expanded)]
		public XPPanelState PanelState
		{
			get { return panelState; }
			set
			{
				if (panelState != value)
				{
					panelState = value;
					Height = (value == XPPanelState.Expanded) ? expandedHeight : bodyRect.Top;
					OnPanelStateChange();
					OnPropertyChange(XPPanelProperties.PanelStateProperty);
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The height of the expanded panel. A height set while the panel stands expanded becomes this value.
		/// </summary>
		[Category("Layout"), Description("Height of the expanded panel")]
		public int ExpandedHeight
		{
			get { return expandedHeight; }
			set
			{
				if (expandedHeight != value)
				{
					expandedHeight = value;
					if (panelState == XPPanelState.Expanded && !IsActive)
						Height = value;
					UpdateBody();
					OnPropertyChange(XPPanelProperties.ExpandedHeightProperty);
				}
			}
		}

		/// <summary>
		/// The lines of text the body lists, one under the other.
		/// </summary>
		[Category("Appearance"), Description("Text elements listed in the body"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TextElementCollection TextElements
		{
			get { return textElements; }
		}

		/// <summary>
		/// The images drawn at the right of the caption: slot 0 while expanded, slot 1 while collapsed, both
		/// indexes into its ImageSet.
		/// </summary>
		[Category("Appearance"), Description("Caption images (expanded, collapsed)"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ImageItemCollection CaptionImages
		{
			get { return captionImages; }
		}

		/// <summary>
		/// True while the expand or collapse animation runs.
		/// </summary>
		[Browsable(false)]
		public bool IsActive
		{
			get { return drawState != XPPanelDrawState.Normal; }
		}

		/// <summary>
		/// The brush of the body, made from the body gradient when first asked for; set to null to have it made
		/// again.
		/// </summary>
		protected Brush PanelBrush
		{
			get
			{
				if (panelBrush == null)
				{
					if (bodyRect.Width > 0 && bodyRect.Height > 0)
						panelBrush = new LinearGradientBrush(bodyRect, panelGradient.StartColor, panelGradient.EndColor, LinearGradientMode.Horizontal);
					else
						panelBrush = new SolidBrush(panelGradient.StartColor);
				}
				return panelBrush;
			}
			set
			{
				if (panelBrush != null && panelBrush != value)
					panelBrush.Dispose();
				panelBrush = value;
			}
		}

		Font CaptionFont
		{
			get { return captionFont ?? Font; }
		}

		int CaptionHeight
		{
			get
			{
				ImageSet images = captionImages.ImageSet;
				int imageHeight = (images == null) ? 0 : images.Size.Height;
				return Math.Max(CaptionFont.Height, imageHeight) + 2 * defaultPadding.Y;
			}
		}

		#endregion

		#region Expand and collapse

		/// <summary>
		/// Opens a collapsed panel with the animation.
		/// </summary>
		public void Expand()
		{
			if (IsActive || panelState == XPPanelState.Expanded)
				return;
			SetDrawState(XPPanelDrawState.Expanding);
			StartAnimation();
		}

		/// <summary>
		/// Closes an expanded panel down to its caption with the animation.
		/// </summary>
		public void Collapse()
		{
			if (IsActive || panelState == XPPanelState.Collapsed)
				return;
			SetDrawState(XPPanelDrawState.Collapsing);
			StartAnimation();
		}

		void SetDrawState(XPPanelDrawState state)
		{
			drawState = state;
		}

		XPPanelDrawState AnimateCheck()
		{
			return drawState;
		}

		protected virtual void OnPanelStateChange()
		{
			if (PanelStateChange != null)
				PanelStateChange(this, EventArgs.Empty);
		}

		protected virtual void OnPropertyChange(XPPanelProperties property)
		{
			if (PropertyChange != null)
				PropertyChange(this, new XPPanelPropertyChangeEventArgs(property));
		}

		#endregion

		#region Layout and input

		/// <summary>
		/// Puts the body below the caption and, while collapsed, the panel's height at the caption's.
		/// </summary>
		void UpdateBody()
		{
			int captionHeight = CaptionHeight;
			bodyRect = new Rectangle(0, captionHeight, Width, Math.Max(0, expandedHeight - captionHeight));
			PanelBrush = null;
			if (panelState == XPPanelState.Collapsed && !IsActive && Height != captionHeight)
				Height = captionHeight;
		}

		protected override void OnResize(EventArgs e)
		{
			if (panelState == XPPanelState.Expanded && !IsActive)
				expandedHeight = Height;
			UpdateBody();
			base.OnResize(e);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			if (defaultCaptionFont == null)
			{
				if (captionFont != null)
					captionFont.Dispose();
				captionFont = new Font(Font, FontStyle.Bold);
			}
			UpdateBody();
			base.OnFontChanged(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			SetHot(e.Y < bodyRect.Top);
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			SetHot(false);
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// A left click on the caption expands a collapsed panel and collapses an expanded one.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && e.Y < bodyRect.Top)
			{
				if (panelState == XPPanelState.Expanded)
					Collapse();
				else
					Expand();
			}
			base.OnMouseClick(e);
		}

		void SetHot(bool value)
		{
			if (hot != value)
			{
				hot = value;
				Invalidate(new Rectangle(0, 0, Width, bodyRect.Top));
			}
		}

		void TextElementsChanged(object sender, EventArgs e)
		{
			Invalidate();
			OnPropertyChange(XPPanelProperties.TextElementsProperty);
		}

		void CaptionImagesChanged(object sender, EventArgs e)
		{
			UpdateBody();
			Invalidate();
			OnPropertyChange(XPPanelProperties.CaptionImagesProperty);
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle captionRect = new Rectangle(0, 0, Width, bodyRect.Top);
			if (captionRect.Width <= 0 || captionRect.Height <= 0)
				return;

			using (Brush brush = new LinearGradientBrush(captionRect, captionGradient.StartColor, captionGradient.EndColor, LinearGradientMode.Horizontal))
				g.FillRectangle(brush, captionRect);

			int textRight = Width - defaultPadding.X;
			Image image = captionImages.Image((int)panelState);
			if (image != null)
			{
				textRight -= image.Width;
				g.DrawImage(image, textRight, (captionRect.Height - image.Height) / 2, image.Width, image.Height);
			}

			ColorPair colors = hot ? captionHotColor : captionColor;
			Rectangle textRect = new Rectangle(defaultPadding.X, 0, Math.Max(0, textRight - defaultPadding.X), captionRect.Height);
			if (!colors.BackColor.IsEmpty)
			{
				using (Brush brush = new SolidBrush(colors.BackColor))
					g.FillRectangle(brush, textRect);
			}
			TextRenderer.DrawText(g, caption, CaptionFont, textRect, Enabled ? colors.ForeColor : defaultDisabledCaptionColor,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);

			Rectangle body = new Rectangle(0, captionRect.Height, Width, Height - captionRect.Height);
			if (body.Height <= 0)
				return;
			g.FillRectangle(PanelBrush, body);
			using (Pen pen = new Pen(outlineColor))
				g.DrawRectangle(pen, 0, body.Top, body.Width - 1, body.Height - 1);
			DrawTextElements(g, body);
		}

		/// <summary>
		/// Lists the visible text elements in the body, one line each: the element's image, then
		/// "prefix: text" in the element's style (the panel's font and colour where it has none).
		/// </summary>
		void DrawTextElements(Graphics g, Rectangle body)
		{
			int y = body.Top + defaultPadding.Y;
			foreach (object item in textElements)
			{
				TextElement element = item as TextElement;
				if (element == null || !element.Visible)
					continue;

				Font font = element.Font ?? Font;
				Color color = element.TextColor.IsEmpty ? ForeColor : element.TextColor;
				Image image = element.Image;
				string text = element.ToString();
				Size textSize = TextRenderer.MeasureText(g, text, font);
				int lineHeight = Math.Max(textSize.Height, image == null ? 0 : image.Height);
				int x = body.Left + defaultPadding.X + element.Indent;

				Color back = element.BackColor;
				if (!back.IsEmpty && back.A != 0)
				{
					using (Brush brush = new SolidBrush(back))
						g.FillRectangle(brush, x, y, body.Right - defaultPadding.X - x, lineHeight);
				}
				if (image != null)
				{
					g.DrawImage(image, x, y, image.Width, image.Height);
					x += image.Width + defaultPadding.Y;
				}
				x += element.SpacingAdjustment.Width;
				Rectangle textRect = new Rectangle(x, y, Math.Max(0, body.Right - defaultPadding.X - x), lineHeight);
				TextRenderer.DrawText(g, text, font, textRect, color, AlignmentFlags(element.HorzAlign, element.VertAlign) | TextFormatFlags.SingleLine);
				y += lineHeight + element.SpacingAdjustment.Height;
			}
		}

		static TextFormatFlags AlignmentFlags(StringAlignment horz, StringAlignment vert)
		{
			TextFormatFlags flags = horz == StringAlignment.Center ? TextFormatFlags.HorizontalCenter
				: horz == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
			flags |= vert == StringAlignment.Center ? TextFormatFlags.VerticalCenter
				: vert == StringAlignment.Far ? TextFormatFlags.Bottom : TextFormatFlags.Top;
			return flags;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				animationTimer.Dispose();
				PanelBrush = null;
				if (captionFont != null && captionFont != defaultCaptionFont)
					captionFont.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
