/*
 * Lays the images of an ImageList out as a grid of square cells, draws light gray grid lines over
 * them and outlines the hovered cell in blue. OnPaint recomputes the column and row counts from
 * the control size on every paint. The mouse handlers read those counts, so they follow the layout
 * of the most recent paint, or of the constructor before the first one. Mouse movement updates the
 * hovered cell and repaints only when it changes; a mouse press makes the hovered cell's index the
 * selected index.
 */
#pragma warning disable
namespace ControlLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Drawing;

    public partial class ImagePicker : PictureBox
    {
        private int columns;
        private int rows;
        private int hoverColumn;
        private int hoverRow;
        private int hoverIndex;
        private int selectedIndex;
        private int clickColumn;
        private int clickRow;
        private int imageSize;
        private ImageList images;

        public ImageList Images
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.images;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.images = value;
            }
        }

        public int Index
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.selectedIndex;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.selectedIndex = value;
            }
        }

        public int ImageSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.imageSize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.imageSize = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImagePicker()
        {
            this.imageSize = 36;
            InitializeControl(this);
            this.images = new ImageList();
            this.images.ImageSize = new Size(this.imageSize, this.imageSize);
            // Integer division drops any partial cell, so a 100-pixel-wide control with 36-pixel
            // cells has 2 columns. Rows divide by the width too because cells are square.
            this.columns = this.Width / this.images.ImageSize.Width;
            this.rows = this.Height / this.images.ImageSize.Width;
            this.MouseMove += new MouseEventHandler(this.HandleMouseMove);
            this.MouseDown += new MouseEventHandler(this.HandleMouseDown);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            this.clickColumn = (e.X > (this.images.ImageSize.Width * this.columns))
                ? (this.columns - 1)
                : (e.X / this.images.ImageSize.Width);
            this.clickRow = (e.Y > (this.images.ImageSize.Width * this.rows))
                ? (this.rows - 1)
                : (e.Y / this.images.ImageSize.Width);
            // The row-major formula matches OnPaint's drawing order: row 1, column 2 with 3
            // columns gives index 5.
            this.hoverIndex = (this.hoverRow * this.columns) + this.hoverColumn;
            this.selectedIndex = this.hoverIndex;
            this.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            // Reapplying the size here means a new ImageSize value only takes effect on the next
            // paint.
            this.images.ImageSize = new Size(this.imageSize, this.imageSize);
            this.columns = this.Width / this.images.ImageSize.Width;
            this.rows = this.Height / this.images.ImageSize.Width;

            // The columns > 0 check prevents a modulo by zero when the control is narrower than
            // one cell. Images beyond the last full row are drawn past the computed grid.
            for (int index = 0; this.columns > 0 && index < this.images.Images.Count; index++)
            {
                int column = index % this.columns;
                int row = index / this.columns;
                e.Graphics.DrawImageUnscaled(this.images.Images[index], column * this.images.ImageSize.Width, row * this.images.ImageSize.Width);
            }

            // Using <= draws columns + 1 lines, so the right edge of the last column is closed.
            // The horizontal lines below do the same for the bottom edge.
            for (int x = 0; x <= this.columns; x++)
            {
                e.Graphics.DrawLine(Pens.LightGray, this.images.ImageSize.Width * x, 0, this.images.ImageSize.Width * x, this.images.ImageSize.Width * this.rows);
            }

            for (int y = 0; y <= this.rows; y++)
            {
                e.Graphics.DrawLine(Pens.LightGray, 0, this.images.ImageSize.Width * y, this.images.ImageSize.Width * this.columns, this.images.ImageSize.Width * y);
            }

            e.Graphics.DrawRectangle(Pens.Blue, this.hoverColumn * this.images.ImageSize.Width, this.hoverRow * this.images.ImageSize.Width, this.images.ImageSize.Width, this.images.ImageSize.Width);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            int num;
            // A pointer at or beyond the last whole cell is clamped to the last column: with
            // 36-pixel cells and 2 columns, x = 80 is at least 72, so it maps to column 1.
            this.hoverColumn = (e.X >= (this.images.ImageSize.Width * this.columns))
                ? (this.columns - 1)
                : (e.X / this.images.ImageSize.Width);
            this.hoverRow = (e.Y >= (this.images.ImageSize.Width * this.rows))
                ? (this.rows - 1)
                : (e.Y / this.images.ImageSize.Width);
            num = (this.hoverRow * this.columns) + this.hoverColumn;
            // Repainting only on a cell change avoids a refresh on every mouse move within one
            // cell.
            if (num == this.hoverIndex)
            {
                return;
            }
            this.hoverIndex = num;
            this.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(Image image)
        {
            // Images are appended, so an image's grid position and selection index follow the
            // order in which they were added.
            this.images.Images.Add(image);
        }
    }
}
