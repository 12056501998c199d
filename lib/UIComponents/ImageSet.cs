using System.ComponentModel;
using System.Drawing;

using UIComponents.Designers;

namespace UIComponents
{
	/// <summary>
	/// A set of images of one size that text styles, panels and the image editor pick from by index.
	/// </summary>
	[TypeConverter(typeof(ImageSetTypeConverter))]
	public class ImageSet : Component
	{
		private readonly ImageCollection images;

		public ImageSet()
		{
			images = new ImageCollection();
		}

		public ImageSet(Size size, Color transparentColor)
		{
			images = new ImageCollection(size, transparentColor);
		}

		[Category("Appearance"), Description("Height and width of every image of the set")]
		public Size Size
		{
			get { return images.Size; }
			set { images.Size = value; }
		}

		[Category("Appearance"), Description("Colour made transparent in the images")]
		public Color TransparentColor
		{
			get { return images.TransparentColor; }
			set { images.TransparentColor = value; }
		}

		[Category("Images"), Description("The images of the set")]
		public ImageCollection Images
		{
			get { return images; }
		}

		[Browsable(false)]
		public int Count
		{
			get { return images.Count; }
		}

		/// <summary>
		/// All images side by side as one strip (null when the set is empty).
		/// </summary>
		[Browsable(false)]
		public Image Preview
		{
			get { return images.Images; }
		}
	}
}
