/*
 * Holds a labelled piece of text (prefix, text, optional image, visibility) whose formatting comes
 * from an attached TextStyle. When one of its own settable properties changes, it raises
 * PropertyChange. While a style is attached, the element also listens to that style and re-raises
 * the style's change notifications through the same event. The formatting getters read through to
 * the style and return fixed defaults while no style is attached. A lazily created hashtable
 * stores arbitrary keyed values for callers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using UIComponents.Designers;

namespace UIComponents
{
	/// <summary>
	/// The style, the handler list and the property bag are non-serialized, so after
	/// deserialization they are null. The formatting getters then return their defaults, and any
	/// old style subscription is gone until TextStyle is assigned again.
	/// </summary>
	[Serializable]
	[DefaultProperty("Text")]
	[DefaultEvent("PropertyChange")]
	[TypeConverter(typeof(TextElementTypeConverter))]
	public class TextElement : ITextElement
	{
		/// <summary>
		/// Stays null until the Properties getter first creates it, which happens on the first use
		/// of the string indexer.
		/// </summary>
		[NonSerialized]
		private Hashtable properties;

		/// <summary>
		/// Backing delegate for PropertyChange, maintained by the event's custom add and remove
		/// accessors.
		/// </summary>
		[NonSerialized]
		private TextElementPropertyChangeEventHandler changeHandlers;

		private string prefix;
		private string text;
		private Image image;
		/// <summary>
		/// The value -1 means "use the element's own image" rather than an entry from the style's
		/// image set.
		/// </summary>
		private int imageIndex;
		private bool visible;

		[NonSerialized]
		private TextStyle style;

		#region Public Instance Constructors

		/// <summary>
		/// Assigns fields directly, so no PropertyChange is raised; the prefix is left empty.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public TextElement (string text)
			:base()
		{
			imageIndex = -1;
			visible = true;

			this.prefix = string.Empty;
			this.text = string.Empty;
				
			this.text = text;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public TextElement (string prefix, string text)
			:this (prefix, text, null)
		{
		}

		/// <summary>
		/// The image passed here becomes the element's own custom image, which Image returns while
		/// ImageIndex is -1.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public TextElement (string prefix, string text, Image image)
		{
			visible = true;

			this.imageIndex = -1;
			
			this.prefix = string.Empty;
			this.text = string.Empty;
			this.image = image;

			this.prefix = prefix;
			this.text = text;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public TextElement (TextStyle textStyle)
		{
			imageIndex = -1;
			visible = true;

			this.prefix = string.Empty;
			this.text = string.Empty;

			// Goes through the property setter so the element subscribes to the style's changes.
			// The StyleProperty notification it raises reaches no one, since no handler can be
			// attached yet.
			this.TextStyle = textStyle;
		}

		#endregion

		#region Public Instance Properties

		[Category("Appearance"),Description("Font of the TextElement")]
		public Font Font
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				// With no style attached, each formatting getter returns a fixed default: null,
				// Color.Empty, Near, Size.Empty or 0.
				return (style == null ? null : style.Font);
			}
		}

		[Category("Appearance"),Description("ForeColor of the TextElement")]
		public Color TextColor
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return (style == null ? Color.Empty : style.TextColor);
			}
		}

		[Category("Appearance"),Description("BackColor of the TextElement")]
		public Color BackColor
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return (style == null ? Color.Empty : style.BackColor);
			}
		}

		[Category("Appearance"),Description("Horizontal Alignment of the TextElement")]
		public StringAlignment HorzAlign
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return (style == null ? StringAlignment.Near : style.HorzAlign);
			}
		}

		[Category("Appearance"),Description("Vertical Alignment of the TextElement")]
		public StringAlignment VertAlign
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return (style == null ? StringAlignment.Near : style.VertAlign);
			}
		}

		[Category("Appearance"),Description("Pre/Post Kerning adjustment fo the TextElement")]
		public Size SpacingAdjustment
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return (style == null ? Size.Empty : style.SpacingAdjustment);
			}
		}

		[Category("Appearance"),Description("Left Indent (in pixels) of the TextElement")]
		public int Indent
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return (style == null ? 0 : style.Indent);
			}
		}	

		[Category("Appearance"),Description("Label text for TextElement"), 
		 Browsable(true), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string Prefix
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return prefix;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set
			{
				if (prefix!= value)
				{
					prefix = value;
					OnPropertyChange(TextElementProperty.PrefixProperty);
				}
			}
		}

		[Category("Appearance"),Description("Text of the TextElement"), 
		 Browsable(true), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string Text
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return text;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set
			{
				if (text != value)
				{
					text = value;
					OnPropertyChange(TextElementProperty.TextProperty);
				}
			}
		}

		[Category("Appearance"),Description("Custom Image for the TextElement"),
		 Browsable(true), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		 DefaultValue(null)]
		public Image Image
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				// The style's image wins over the custom one only when both a style and an index
				// are present. For example, with a style and ImageIndex 2 it returns
				// style.GetImage(2), while with ImageIndex -1 it returns the custom image. Because
				// the setter changes only the custom image, reading Image back after setting it
				// can return the style's image instead.
				if (style == null || imageIndex == -1)
					return image;
				return style.GetImage(imageIndex);
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set
			{
				if (image != value)
				{
					image = value;
					OnPropertyChange(TextElementProperty.ImageProperty);
				}
			}
		}

		/// <summary>
		/// Always returns the custom image, bypassing the style/index lookup that Image performs.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable(false)]
		public Image CustomImage
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return image;
			}
		}

		[Category("Appearance"),Description("ImageIndex (into TextStyle.ImageSet) for the TextElement"),
		 Browsable(true), DefaultValue(-1)]
		public int ImageIndex
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return imageIndex;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set
			{
				if (imageIndex != value)
				{
					imageIndex=value;
					// Reports OtherProperty rather than ImageProperty, even though this change can
					// alter what Image returns.
					OnPropertyChange(TextElementProperty.OtherProperty);
				}
			}
		}

		[Category("Appearance"), 
		 Description("TextStyle defining formatting of the TextElement"),
		 RefreshProperties(RefreshProperties.Repaint),
		 Browsable(true)]
		public TextStyle TextStyle
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return style;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set
			{
				// The old style is unsubscribed before the field is replaced, so changes to a
				// detached style no longer reach this element's listeners. The comparison is by
				// reference, so reassigning the same style does nothing.
				if (style != value)
				{
					if (style != null)
						style.PropertyChange -= new TextElementPropertyChangeEventHandler(StylePropertyChanged);
					style = value;
					if (style != null)
						style.PropertyChange += new TextElementPropertyChangeEventHandler(StylePropertyChanged);
					OnPropertyChange(TextElementProperty.StyleProperty);
				}
			}
		}

		[Category("Behavior"), Description("true if the TextElement is visible"),
		 DefaultValue(true), Browsable(true)]
		public bool Visible
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return visible;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set
			{
				if (visible != value)
				{
					visible = value;
					OnPropertyChange(TextElementProperty.VisibleProperty);
				}
			}
		}

		#endregion

		#region Public Events

		/// <summary>
		/// Handlers are combined into changeHandlers by hand. Removing a handler that was never
		/// added leaves the list unchanged.
		/// </summary>
		public event TextElementPropertyChangeEventHandler PropertyChange
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			add
			{
				changeHandlers = (TextElementPropertyChangeEventHandler)Delegate.Combine(changeHandlers, value);
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			remove
			{
				changeHandlers = (TextElementPropertyChangeEventHandler)Delegate.Remove(changeHandlers, value);
			}
		}

		#endregion

		#region Public Instance Indexers

		[Browsable(false)]
		public object this [ string key ]
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				// A missing key yields null, because Hashtable returns null for keys it does not
				// contain.
				return Properties[key];
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set
			{
				Properties[key]=value;
			}
		}

		#endregion

		#region Public Instance Methods

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string ret = string.Empty;
			// A non-empty prefix is joined to the text with ": ". For example, Prefix "Name" and
			// Text "Bob" give "Name: Bob", while a null or empty prefix gives just "Bob".
			if (Prefix != null)
			{
				if (!Prefix.Equals(string.Empty))
					ret += Prefix + ": ";
			}
			else
				ret = string.Empty;
			return ret + Text.ToString();
		}

		#endregion

		#region Protected Instance Properties

		protected Hashtable Properties
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				// The lock ensures that concurrent first callers share one table and do not each
				// create their own, which would lose stored entries.
				lock (this)
				{
					if (null == properties)
					{
						properties= new Hashtable();
					}
				}

				return properties;
			}
		}

		#endregion

		#region Protected Instance Methods

		/// <summary>
		/// Builds fresh event args naming the changed property and invokes every subscribed handler
		/// with this element as the sender.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected virtual void OnPropertyChange(TextElementProperty property)
		{
			if (changeHandlers != null)
			{
				changeHandlers(this, new TextElementPropertyChangeEventArgs(property));
			}
		}

		#endregion

		#region Private Instance Methods

		/// <summary>
		/// Passes the style's own event args through unchanged but substitutes this element as the
		/// sender. Subscribers therefore see the style's property identifier, not StyleProperty.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void StylePropertyChanged (object source, TextElementPropertyChangeEventArgs e)
		{
			if (changeHandlers != null)
			{
				changeHandlers(this, e);
			}
		}
		
		#endregion
	}
}
