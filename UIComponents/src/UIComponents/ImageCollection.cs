using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;

namespace UIComponents
{
	#region ImageCollection
	/// <summary>
	/// Provides a collection to add the images having the same size
	/// </summary>
	[Serializable]
	public class ImageCollection : ICollection, IList
	{

		#region private fields

		/// <summary>
		/// Stores list of images
		/// </summary>
		ArrayList imageList;

		/// <summary>
		/// Stores height and width of each individual images
		/// </summary>
		Size imageSize;

		/// <summary>
		/// Stores the color to be made as transparent
		/// </summary>
		Color transparentColor;


		#endregion


		#region public properties

		/// <summary>
		/// Converts an image collection to an ImageList.
		/// </summary>
		/// <param name="imageCollection">Instance of ImageCollection</param>
		public static explicit operator ImageList(ImageCollection imageCollection)
		{
			// Each cast returns a new ImageList built through the ImageList property.
			return imageCollection.ImageList;
		}

		/// <summary>
		/// Class constructor, used for instantiation of variables.
		/// </summary>
		public ImageCollection()
		{
			imageList = new ArrayList();
			imageSize = Size.Empty;
			transparentColor = Color.Empty;
		}

		/// <summary>
		///  Class constructor, sets the height and width of every image which are to be added.
		/// </summary>
		/// <param name="size">Indicates Height and Width of the image</param>
		public ImageCollection(Size size)
		{
			imageSize = size;
			imageList = new ArrayList();
			transparentColor = Color.Empty;
		}

		/// <summary>
		/// Class constructor, for setting the color to be made as transparent.
		/// </summary>
		/// <param name="transparent">Indicates the color to be made as transparent</param>
		public ImageCollection(Color transparent)
		{
			imageSize = Size.Empty;
			imageList = new ArrayList();
			transparentColor = transparent;
		}

		/// <summary>
		/// Class constructor, for setting height and width and color as transparent
		/// </summary>
		/// <param name="size">indicates height and width</param>
		/// <param name="transparent">Indicates color to be made as transparent</param>
		public ImageCollection(Size size, Color transparent)
		{
			imageSize = size;
			imageList = new ArrayList();
			transparentColor = transparent;
		}

		/// <summary>
		/// Class Constructor with the specified parameters.
		/// </summary>
		/// <param name="images">Combination of images as a single image (Horizontal strip).</param>
		/// <param name="imageCount">Number of images available inside the image strip. i.e. "images" parameter</param>
		/// <param name="transparentColor">Image background color, which will be made as transparent.</param>
		public ImageCollection(Bitmap images, int imageCount, Color transparentColor)
		{
			imageList = new ArrayList();
			if (images != null)
			{
				// A zero count is rejected before the division below. This check only runs when a
				// strip is given.
				if (imageCount != 0)
				{
					// The strip width must split evenly. For example, a width of 96 with 6 images
					// gives 16-pixel images, while 100 with 6 throws.
					if ((images.Width % imageCount != 0))
					{
						throw new ArgumentException("The size of Image strip must exactly divisible by the number of images.");
					}
				}
				else
					throw new ArgumentException("The count of the images should be a non-zero value.");
			}

			if (images != null)
			{
				// Each image is as high as the strip and one equal slice of its width.
				imageSize.Width = images.Width / imageCount;
				imageSize.Height = images.Height;
				Rectangle cropRect = new Rectangle(0, 0, imageSize.Width, imageSize.Height);

				for (int i = 0; i < imageCount; i++)
				{
					Bitmap bmp = new Bitmap(imageSize.Width, imageSize.Height,
						PixelFormat.Format32bppArgb);

					// The slice i starts at x = i * width in the source and is drawn at the origin
					// of its own bitmap.
					using (Graphics g = Graphics.FromImage(bmp))
						g.DrawImage(images, cropRect,
							i * imageSize.Width, 0, imageSize.Width, imageSize.Height, GraphicsUnit.Pixel);

                    // An empty color means no color is made transparent.
                    if (!transparentColor.IsEmpty)
						bmp.MakeTransparent(transparentColor);

					imageList.Add(bmp);
				}
			}
			else
				imageSize = Size.Empty;
		}

		/// <summary>
		/// Indicates images as combined (Horizontal strip)
		/// </summary>
		[Browsable(false)]
		public Image Images
		{
			get
			{
				// An empty collection gives null instead of a zero-width bitmap.
				if (Count == 0) return null; 

				// The strip is Count images wide. For example, 5 images of 16x16 give an 80x16
				// bitmap.
				Bitmap bmp = new Bitmap(imageSize.Width * Count, imageSize.Height);

				using (Graphics g = Graphics.FromImage(bmp))
					for (int i = 0; i < Count; i++)
					{
						Rectangle cropRect = new Rectangle(i * imageSize.Width, 0, imageSize.Width, imageSize.Height);
						// Each image is drawn into slot i without scaling, which relies on every
						// entry having the collection size.
						g.DrawImage(this[i], cropRect, 0, 0, imageSize.Width, imageSize.Height, GraphicsUnit.Pixel);
					}
				return bmp;
			}
		}

		/// <summary>
		/// Indicates imageCollection as an array of images
		/// </summary>
		[Browsable(false)]
		public Image this[int index]
		{
			get { return imageList[index] as Image; }
			// This setter stores the value directly, without resizing or transparency, unlike Add
			// and Insert.
			set { imageList[index] = value; }
		}

		/// <summary>
		/// Get or set current image size
		/// </summary>
		public Size Size
		{
			get { return imageSize; }
			set { 
				// Setting the same size again is skipped, so images are redrawn only on a real
				// change.
				if (value.Equals(imageSize)) return;
				imageSize = value;
				// Every stored image is redrawn at the new size, so all entries keep the same
				// size. For example, a 32x32 entry becomes 16x16 when Size is set to 16x16.
				for (int i = 0; i < imageList.Count; i++) imageList[i] =  ApplyTransparency((Image)imageList[i]);
			}
		}

		/// <summary>
		/// Get or Set current transparent color
		/// </summary>
		public Color TransparentColor
		{
			get { return transparentColor; }
			set
			{
				if (transparentColor == value) return;
				transparentColor = value;
				for (int i = 0; i < imageList.Count; i++)
					if (imageList[i] is Bitmap)  ((Bitmap)imageList[i]).MakeTransparent(transparentColor);
			}
		}

		/// <summary>
		/// Return image collection as imagelist object
		/// </summary>
		public ImageList ImageList
		{
			get
			{
				// Each read builds a new ImageList from a freshly drawn strip. Changes made to it
				// do not flow back to this collection.
				ImageList imglist = new ImageList();
				if (Count > 0)
				{
					imglist.ImageSize = imageSize;
					imglist.Images.AddStrip(Images);
				}
				return imglist;
			}
		}

		#endregion public properties


	    #region private methods 

		/// <summary>
		/// Redraws an image at the collection size as a 32 bpp ARGB bitmap and applies the transparent color
		/// </summary>
		/// <param name="image">Input image</param>
		/// <returns>Output image</returns>
		internal Image ApplyTransparency(Image image)
		{
			Bitmap bmp;

			// An image that already has the collection size and is 32 bpp ARGB is returned as the
			// same instance, without a copy or a transparency pass.
			if (imageSize != image.Size || image.PixelFormat != PixelFormat.Format32bppArgb)
			{
				bmp = new Bitmap(imageSize.Width, imageSize.Height, PixelFormat.Format32bppArgb);
				using (Graphics gr = Graphics.FromImage(bmp))
				{
					Rectangle r = new Rectangle(0, 0, bmp.Width, bmp.Height);
					// The whole source image is scaled into the target rectangle, not cropped, so
					// a larger image is shrunk and a smaller one is stretched.
					gr.DrawImage(image, r, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
				}

				if (!transparentColor.IsEmpty)
					bmp.MakeTransparent(transparentColor);

				image = bmp;
			}
			return image;

		}
		/// <summary>
		/// Add the icons/images with the imageCollection
		/// </summary>
		/// <param name="e">Image type object</param>
		/// <returns> Image </returns>
		private Image AddIconImage(object e)
		{
			Image image;

			if (e == null) throw new ArgumentNullException("object e is null");
			if (e is Icon)
			{
				Bitmap bmp = ((Icon)e).ToBitmap();
				// With no argument, MakeTransparent takes the lower-left pixel color of the icon
				// bitmap as the transparent color.
				bmp.MakeTransparent();
				e = bmp;
			}
			image = e as Image;
			// Anything that is neither an Icon nor an Image is rejected here, before the size
			// logic runs.
			if (image == null) throw new ArgumentException("object e is of type " + e.GetType()?.ToString() + ", which is not recognized");

			// The first image added to an empty-sized collection fixes the size and is stored as
			// given, without the 32 bpp conversion or the transparent color. Only later images go
			// through ApplyTransparency.
			if (Size == Size.Empty)
			{
				Size = new Size(image.Size.Width, image.Size.Height);
			}
			else
			{
				image = ApplyTransparency(image);
			}

			return image;
		}

		/// <summary>
		/// Add a single image(icon)
		/// </summary>
		/// <param name="e">An instance of Image</param>
		/// <returns>Index of the added image</returns>
		private int AddImage(Image e)
		{
			return imageList.Add(AddIconImage(e));
		}

		/// <summary>
		/// Adding the Icon
		/// </summary>
		/// <param name="icon">Icon to be added</param>
		/// <seealso cref="System.Drawing.Icon"/>
		/// <returns>Index of the added icon</returns>
		public int Add(Icon icon)
		{
			return imageList.Add(AddIconImage(icon));
		}

		#endregion private methods 


		#region public methods

		/// <summary>
		/// Add an Image(collection)
		/// </summary>
		/// <param name="image">An instance of image</param>
		/// <returns>Index of the added image</returns>
		public int Add(Image image)
		{
			return this.AddImage(image);
		}

		/// <summary>
		/// Add a series of images
		/// </summary>
		/// <param name="images">An array of images</param>
		/// <seealso cref="System.Drawing.Image"/>
		public void AddRange(Image[] images)
		{
			// The images are added one by one. If one of them fails, the ones before it stay in
			// the collection.
			for (int i = 0; i < images.Length; i++)
				Add(images[i]);
		}

		/// <summary>
		/// Insert an Image at particular position
		/// </summary>
		/// <param name="index">position for insertion</param>
		/// <param name="image">an Instance of image</param>
		/// <seealso cref="System.Drawing.Image"/>
		public void Insert(int index, Image image)
		{
			// The image is converted and resized before it takes its place, and later entries move
			// up by one.
			imageList.Insert(index, AddIconImage(image));
		}

		/// <summary>
		/// Swaps two Images
		/// </summary>
		/// <param name="index1">Index of first image</param>
		/// <param name="index2">Index of second image</param>
		public void Swap(int index1, int index2)
		{
			// Both indexes must be valid. Otherwise the ArrayList throws, possibly after the first
			// entry has already been read.
			object temp;
			temp = imageList[index1];
			imageList[index1] = imageList[index2];
			imageList[index2] = temp;
		}

		#endregion public methods		
	    
		#region ICollection Members

		/// <summary>
		/// Indicates ArrayList is thread safe or not
		/// </summary>
		/// <returns>True, if accessing the ArrayList is thread safe else false</returns>
		[Browsable(false)]
		public bool IsSynchronized
		{
			get { return imageList.IsSynchronized; }
		}

		/// <summary>
		/// Indicates number of elements in the ImageCollection
		/// </summary>
		[ReadOnly(true)]
		public int Count
		{
			get { return imageList.Count; }
		}

		/// <summary>
		/// Copy the array list to System.Array.
		/// </summary>
		/// <param name="array">
		/// The System.Array that is the destination of the elements copied from System.Collections.ArrayList. 
		/// The System.Array must have zero-based indexing.
		/// </param>
		/// <seealso cref="System.Array"/>
		/// <param name="index">
		/// The zero-based index in array at which copying begins.
		/// </param>
		public void CopyTo(System.Array array, int index)
		{
			imageList.CopyTo(array, index);
		}

		/// <summary>
		/// Returns an object that can be used to synchronize access to the ImageCollection.
		/// </summary>
		[Browsable(false)]
		public object SyncRoot
		{
			get { return imageList.SyncRoot; }
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Returns enumerator that can iterate through ImageCollection.
		/// </summary>
		/// <returns>Enumerates the ImageCollection</returns>
		public IEnumerator GetEnumerator()
		{
			return imageList.GetEnumerator();
		}

		#endregion

		#region IList Members

		/// <summary>
		/// Indicates the ImageCollection is read only collection
		/// </summary>
		[Browsable(false)]
		public bool IsReadOnly
		{
			get { return imageList.IsReadOnly; }
		}

		/// <summary>
		/// Gets sets an object as image.
		/// </summary>
		/// <param name="index">index of the image</param>
		/// <returns>Image</returns>
		object IList.this[int index]
		{
			get { return imageList[index]; }
			// Values set through IList are converted and resized like added images.
			set { imageList[index] = AddIconImage(value); }
		}

		/// <summary>
		/// Remove the Image as an object
		/// </summary>
		/// <param name="index">Index of the image</param>
		public void RemoveAt(int index)
		{
			imageList.RemoveAt(index);
		}

		/// <summary>
		/// Insert an object into the collection
		/// </summary>
		/// <param name="index">Position to insert the object</param>
		/// <param name="value">an instance of the object</param>
		public void Insert(int index, object value)
		{
			// The converted result is an Image, so this calls Insert(int, Image), which converts
			// it once more.
			Insert(index, AddIconImage(value));
		}

		/// <summary>
		/// Removes image from the collection
		/// </summary>
		/// <param name="value">an instance of the image</param>
		public void Remove(object value)
		{
			// The match is by the stored instance. Because added images may have been redrawn into
			// copies, the object passed to Add may no longer be found.
			imageList.Remove(value);
		}

		/// <summary>
		/// Checks wheater the image exists in collection
		/// </summary>
		/// <param name="value">an instance of the image</param>
		/// <returns>true if the image exists in collection</returns>
		public bool Contains(object value)
		{
			// This checks the stored instance, which may be a redrawn copy rather than the object
			// that was added.
			return imageList.Contains(value);
		}

		/// <summary>
		/// Clears the collection removing all the images
		/// </summary>
		public void Clear()
		{
			imageList.Clear();
		}

		/// <summary>
		/// Returns the index of an image over all in the collection
		/// </summary>
		/// <param name="value">An instance of the image</param>
		/// <returns>index of the image if image exist in the collection otherwise -1</returns>
		public int IndexOf(object value)
		{
			return imageList.IndexOf(value);
		}

		/// <summary>
		/// Adds an image into collection
		/// </summary>
		/// <param name="value">an instance of the image</param>
		/// <returns>Index of the added image</returns>
		public int Add(object value)
		{
			// The value is converted here and then passes through Add(Image) again. By then it
			// usually already matches, so the second pass keeps it as it is.
			return Add(AddIconImage(value));
		}

		/// <summary>
		/// Determines whether size of the collection is to be fixed or not
		/// </summary>
		[Browsable(false)]
		public bool IsFixedSize
		{
			get { return imageList.IsFixedSize; }
		}

		#endregion		
	}
	#endregion ImageCollection
}
