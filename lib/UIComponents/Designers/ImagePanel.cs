using System;
using System.Drawing;
using System.Windows.Forms;

namespace UIComponents.Designers
{
	/// <summary>
	/// The drop-down of the image editor: the images of a strip laid out in a grid, one of them picked by a
	/// click.
	/// </summary>
	public class ImagePanel : Control
	{
		public enum PanelSizeHints
		{
			/// <summary>As many columns as rows, or one more.</summary>
			MinimizeBoth
		}

		private readonly Bitmap strip;
		private readonly int count;
		private readonly int rows;
		private readonly int columns;
		private readonly Size cell;
		private int defaultImage = -1;
		private Color gridColor = Color.Empty;

		public event EventHandler ImageSelected;

		public ImagePanel(Bitmap strip, int count, int rows, int columns)
		{
			this.strip = strip;
			this.count = count;
			this.rows = rows;
			this.columns = columns;
			// The strip holds the images side by side, each as high as the strip.
			cell = (strip == null || count == 0) ? Size.Empty : new Size(strip.Width / count, strip.Height);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			Size = new Size(columns * (cell.Width + 2) + 1, rows * (cell.Height + 2) + 1);
		}

		/// <summary>
		/// The columns (Width) and rows (Height) of a grid for count images.
		/// </summary>
		public static Size CalculateBestDimensions(int count, PanelSizeHints hints)
		{
			int columns = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(count)));
			int rows = Math.Max(1, (count + columns - 1) / columns);
			return new Size(columns, rows);
		}

		/// <summary>
		/// The image framed when the panel opens (the current value).
		/// </summary>
		public int DefaultImage
		{
			get { return defaultImage; }
			set { defaultImage = value; Invalidate(); }
		}

		/// <summary>
		/// The colour of the lines between the cells; Color.Empty draws none.
		/// </summary>
		public Color GridColor
		{
			get { return gridColor; }
			set { gridColor = value; Invalidate(); }
		}

		/// <summary>
		/// The index of the image at a point of the panel, or -1 outside the images.
		/// </summary>
		private int ImageAt(Point point)
		{
			if (cell.IsEmpty || point.X < 0 || point.Y < 0)
				return -1;
			int column = point.X / (cell.Width + 2);
			int row = point.Y / (cell.Height + 2);
			int index = row * columns + column;
			return (column < columns && row < rows && index < count) ? index : -1;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (strip == null || cell.IsEmpty)
				return;
			for (int i = 0; i < count; i++)
			{
				Rectangle target = new Rectangle((i % columns) * (cell.Width + 2) + 1, (i / columns) * (cell.Height + 2) + 1, cell.Width, cell.Height);
				e.Graphics.DrawImage(strip, target, new Rectangle(i * cell.Width, 0, cell.Width, cell.Height), GraphicsUnit.Pixel);
				if (i == defaultImage)
					e.Graphics.DrawRectangle(SystemPens.Highlight, target.X - 1, target.Y - 1, target.Width + 1, target.Height + 1);
			}
			if (!gridColor.IsEmpty)
			{
				using (Pen pen = new Pen(gridColor))
				{
					for (int x = 0; x <= columns; x++)
						e.Graphics.DrawLine(pen, x * (cell.Width + 2), 0, x * (cell.Width + 2), rows * (cell.Height + 2));
					for (int y = 0; y <= rows; y++)
						e.Graphics.DrawLine(pen, 0, y * (cell.Height + 2), columns * (cell.Width + 2), y * (cell.Height + 2));
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			int index = ImageAt(e.Location);
			if (index != -1 && ImageSelected != null)
				ImageSelected(this, new ImageSelectedEventArgs(index));
		}
	}
}
