using System;

namespace UIComponents.Designers
{
	/// <summary>
	/// Tells which image of an ImagePanel was picked.
	/// </summary>
	public class ImageSelectedEventArgs : EventArgs
	{
		private readonly int imageIndex;

		public ImageSelectedEventArgs(int imageIndex)
		{
			this.imageIndex = imageIndex;
		}

		public int ImageIndex
		{
			get { return imageIndex; }
		}
	}
}
