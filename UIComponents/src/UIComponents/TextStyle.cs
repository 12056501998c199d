/*
 * Holds a set of text appearance settings (font, colors, alignment, spacing, indent and an image
 * set) as a designer-visible component. Each appearance setter stores the new value and then calls
 * OnPropertyChange, which raises PropertyChange with the identifier of the changed property.
 * Listeners therefore learn which setting changed, not its new value, and must read it back from
 * the sender. Description is the one property whose setter raises no event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace UIComponents
{
	[DefaultProperty("TextColor"),DefaultEvent("PropertyChange")]
	public class TextStyle : Component
	{
		/// <summary>
		/// NonSerialized keeps the subscriber list out of serialized copies of the style.
		/// </summary>
		[NonSerialized]
		private TextElementPropertyChangeEventHandler propertyChange;

		/// <summary>
		/// The explicit add and remove forward to the private delegate so OnPropertyChange can test
		/// it for null before invoking.
		/// </summary>
		public event TextElementPropertyChangeEventHandler PropertyChange
		{
			add
			{
				propertyChange += value;
			}
			remove
			{
				propertyChange -= value;
			}
		}

		private Font				font;
		private Color				textColor				= Color.Empty;
		private Color				backColor				= Color.Transparent;
		private StringAlignment		horz;
		private StringAlignment		vert;
		private Size				spacing					= Size.Empty;
		private ImageSet			imageSet				= null;
		private string				description				= string.Empty;
		private int					indent					= 0;

		#region Constructors

		public TextStyle() 
		{
		}

		#endregion

		#region Misc

		[Category("Misc")]
		[Description("For informational purposes only")]
		public string Description 
		{
			get 
			{
				return description;
			}
			set 
			{
				description = value;
			}
		}
		#endregion
		
		#region Appearance
		[Category("Appearance")]
		[Description("Font of the TextStyle")]
		public Font Font 
		{
			get
			{
				return this.font;
			}
			set 
			{
				// Setters raise the event only when the value differs, so assigning the current
				// value again notifies no one.
				if((this.font != value))
				{
					this.font = value;
					OnPropertyChange(TextElementProperty.FontProperty);
				}
			}
		}
		[Category("Appearance")]
		[Description("ForeColor of the TextStyle")]
		public Color TextColor 
		{
			get
			{
				return this.textColor;
			}
			set 
			{
				if(this.textColor != value)
				{
					this.textColor=value;
					OnPropertyChange(TextElementProperty.TextColorProperty);
				}
			}
		}
		
		[Category("Appearance")]
		[Description("BackColor of the TextStyle")]
		public Color BackColor 
		{
			get
			{
				return this.backColor;
			}
			set 
			{
				if(this.backColor != value)
				{
					this.backColor = value;
				
					OnPropertyChange(TextElementProperty.BackColorProperty);
				}
			}
		}

		[Category("Appearance")]
		[Description("Horizontal Alignment of the TextStyle")]
		public StringAlignment HorzAlign 
		{
			get
			{
				return this.horz;
			}
			set 
			{
				if(this.horz != value)
				{
					this.horz=value;
					OnPropertyChange(TextElementProperty.HorizontalAlignmentProperty);
				}
			}
		}
		
		[Category("Appearance")]
		[Description("Vertical Alignment of the TextStyle")]
		public StringAlignment VertAlign 
		{
			get
			{
				return this.vert;
			}
			set 
			{
				if(this.vert != value)
				{
					this.vert=value;
					OnPropertyChange(TextElementProperty.VerticalAlignmentProperty);
				}
			}
		}
	
		[Category("Appearance")]
		[Description("Images of the TextStyle")]
		public ImageSet ImageSet 
		{
			get
			{
				return imageSet;
			}
			set 
			{
				// Casting both sides to object forces a reference comparison, so only a different
				// ImageSet instance raises the event.
				if((object)imageSet != (object)value)
				{
					imageSet=value;
					OnPropertyChange(TextElementProperty.ImageSetProperty);
				}
			}
		}

		[Category("Appearance")]
		[Description("Pre/Post Kerning adjustment fo the TextElement")]
		public Size SpacingAdjustment 
		{
			get
			{
				return this.spacing;
			}
			set 
			{
				// Size compares Width and Height together, so setting (2,0) when it already holds
				// (2,0) raises nothing.
				if(this.spacing != value)
				{
					spacing = value;
					OnPropertyChange(TextElementProperty.SpacingAdjustmentProperty);
				}
			}
		}
		
		[Category("Appearance")]
		[Description("Left Indent (in pixels) of the TextElement")]
		public int Indent
		{
			get
			{
				return indent;
			}
			set
			{
				if(indent!= value)
				{
					indent= value;
					OnPropertyChange(TextElementProperty.IndentProperty);
				}
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Returns null when there is no ImageSet or the index is out of range; with Count 3, index
		/// 3 or -1 gives null and index 2 gives the third image.
		/// </summary>
		public Image  GetImage(int index)
		{
			
			return (imageSet != null && 
						index < imageSet.Count && 
						index >=0 
					) 
					? (Image)imageSet.Images[index] 
					: null;
		}
		
		/// <summary>
		/// Virtual so derived styles can add work on each change; a fresh event args object is
		/// built per raise.
		/// </summary>
		protected virtual void OnPropertyChange(TextElementProperty property) 
		{
			// if any events are registered then create property change event args and raise event

			if (this.propertyChange != null)
				this.propertyChange(this, new TextElementPropertyChangeEventArgs(property));
		}
		
		#endregion			
		
	}
}
