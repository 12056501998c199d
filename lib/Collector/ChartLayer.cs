using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Collector
{
    /// <summary>
    /// One layer of the chart: an offscreen picture of the layer size and the device context the layer
    /// draws on (LayerDC). The device context is the one GDI+ hands out for the picture (Graphics.GetHdc),
    /// so the GDI wrappers of WindowsAPI and Graphics.FromHdc both draw on it. Pixels of TransparentColor
    /// are left out when the layer is copied over the layers below it. LayerDCLock guards every use of
    /// the picture, so a layer may be drawn on a worker thread while the viewer copies it.
    /// </summary>
    public partial class ChartLayer : IDisposable
    {
        private readonly object layerDCLock = new object();
        private Bitmap bitmap;
        private Graphics graphics;
        private IntPtr layerDC;
        private Size layerSize;
        private bool disposed;
        private IntPtr windowHandle;

        /// <summary>The layer's coordinate conversion: the viewer's coordinate layer (this layer itself for a CoordinateLayer).</summary>
        protected internal CoordinateLayer layerCoordinate;

        /// <summary>The viewer that shows the layer; set when the layer is added to it.</summary>
        internal ControlLib.LayerViewer owner;

        public ChartLayer()
        {
            TransparentColor = Color.FromArgb(255, 0, 255);
            Visible = true;
            NeedRedraw = true;
            IsNull = true;
            CreatePicture(new Size(1, 1));
        }

        /// <summary>
        /// A layer shown in the window handle, in the view of coordinateLayer and at its size, numbered idLayer.
        /// </summary>
        public ChartLayer(IntPtr handle, CoordinateLayer coordinateLayer, int idLayer)
            : this()
        {
            windowHandle = handle;
            layerCoordinate = coordinateLayer;
            IdLayer = idLayer;
            Resize(coordinateLayer.LayerSize);
        }

        /// <summary>Raised by Invalidate after the layer is cleared, so its owner can draw on it.</summary>
        public event EventHandler RedrawEvent;

        public IntPtr LayerDC
        {
            get { return layerDC; }
        }

        public IntPtr Hdc
        {
            get { return layerDC; }
        }

        public IntPtr MemoryGraph
        {
            get { return layerDC; }
        }

        public Size LayerSize
        {
            get { return layerSize; }
        }

        public object LayerDCLock
        {
            get { return layerDCLock; }
        }

        /// <summary>True while nothing has been drawn on the layer since it was last cleared.</summary>
        public bool IsNull { get; set; }

        /// <summary>True while the picture no longer matches the view; the viewer redraws such a layer before showing it.</summary>
        public bool NeedRedraw { get; set; }

        public bool Visible { get; set; }

        /// <summary>Whether the viewer shows the layer.</summary>
        public bool CanShow
        {
            get { return Visible; }
            set { Visible = value; }
        }

        public object Tag { get; set; }

        public int IdLayer { get; set; }

        public int ChartLayerID
        {
            get { return IdLayer; }
            set { IdLayer = value; }
        }

        /// <summary>The window the layer is shown in: the viewer's, or the one it was created for.</summary>
        public IntPtr Handle
        {
            get
            {
                if (owner != null && owner.IsHandleCreated)
                    return owner.Handle;
                return windowHandle;
            }
            set { windowHandle = value; }
        }

        /// <summary>The colour the layer is cleared to; pixels of it let the layers below show through.</summary>
        public Color TransparentColor { get; set; }

        public virtual string LayerName
        {
            get { return string.Empty; }
        }

        /// <summary>The device context of the layer's picture.</summary>
        public IntPtr GetHdc()
        {
            return layerDC;
        }

        /// <summary>
        /// Redraws the layer: clears it and raises RedrawEvent. Layers that draw themselves override it, call
        /// it first and then draw on LayerDC.
        /// </summary>
        public virtual void Invalidate()
        {
            lock (layerDCLock)
            {
                NeedRedraw = false;
                Clear();
            }
            if (RedrawEvent != null)
                RedrawEvent(this, EventArgs.Empty);
        }

        /// <summary>Redraws the layer and shows the result.</summary>
        public void Refresh()
        {
            Invalidate();
            UpdateToScreen();
        }

        /// <summary>Draws the layer again; with update, shows it.</summary>
        public void Redraw(bool update)
        {
            Invalidate();
            if (update)
                UpdateToScreen();
        }

        /// <summary>Clears the layer; with update, shows it.</summary>
        public void Clear(bool update)
        {
            Clear();
            if (update)
                UpdateToScreen();
        }

        public void ClearContent(bool update)
        {
            Clear(update);
        }

        /// <summary>Fills the picture with TransparentColor.</summary>
        public void Clear()
        {
            lock (layerDCLock)
            {
                using (Graphics g = Graphics.FromHdc(layerDC))
                {
                    g.Clear(TransparentColor);
                }
                IsNull = true;
            }
        }

        /// <summary>Gives the layer a new picture of the size (cleared).</summary>
        public void Resize(Size size)
        {
            if (size.Width < 1)
                size.Width = 1;
            if (size.Height < 1)
                size.Height = 1;
            lock (layerDCLock)
            {
                ReleasePicture();
                CreatePicture(size);
                NeedRedraw = true;
            }
        }

        /// <summary>
        /// Copies the picture onto a device context with its top left corner at pt; with transparent, pixels of
        /// TransparentColor are skipped.
        /// </summary>
        public void CopyTo(IntPtr hdc, Point pt, bool transparent)
        {
            lock (layerDCLock)
            {
                Bitmap picture = FlushPicture();
                using (Graphics g = Graphics.FromHdc(hdc))
                {
                    DrawPicture(g, picture, pt, transparent);
                }
            }
        }

        /// <summary>Has the viewer that shows the layer repaint itself with the layer's current picture.</summary>
        public void UpdateToScreen()
        {
            if (owner != null)
                owner.UpdateToScreen();
        }

        /// <summary>Screen position of a latitude/longitude (degrees) in the layer's view.</summary>
        public Point StdWorldCoordinate2Screen(PointXY pos)
        {
            return layerCoordinate.CoordToScreen(pos);
        }

        public Point FromPointXYToImagePos(PointXY pos)
        {
            return layerCoordinate.CoordToScreen(pos);
        }

        /// <summary>Grid (plane) position of a latitude/longitude in degrees.</summary>
        public PointXY blTogeo(double B, double L)
        {
            return layerCoordinate.CoordToGrid(B, L);
        }

        /// <summary>The parts of a pixel polyline that lie in the rectangle.</summary>
        public static Point[][] PixPartPointsTranslate(Point[] points, Rectangle rect)
        {
            return AreaClip.ClipPolyline(points, rect);
        }

        public void Destroy()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            lock (layerDCLock)
            {
                ReleasePicture();
                disposed = true;
            }
        }

        /// <summary>
        /// Draws the picture with g, the pixels of TransparentColor left out when transparent is set. The caller
        /// holds LayerDCLock and passes the picture FlushPicture returned.
        /// </summary>
        internal void DrawPicture(Graphics g, Bitmap picture, Point pt, bool transparent)
        {
            if (picture == null)
                return;
            Rectangle dest = new Rectangle(pt, picture.Size);
            if (!transparent)
            {
                g.DrawImage(picture, dest, 0, 0, picture.Width, picture.Height, GraphicsUnit.Pixel);
                return;
            }
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorKey(TransparentColor, TransparentColor);
                g.DrawImage(picture, dest, 0, 0, picture.Width, picture.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        /// <summary>
        /// The picture with everything drawn on LayerDC in it. GDI+ keeps drawing done on a handed-out device
        /// context apart from the bitmap until the context is released, so it is released and taken again.
        /// The caller holds LayerDCLock.
        /// </summary>
        internal Bitmap FlushPicture()
        {
            if (disposed || graphics == null)
                return null;
            graphics.ReleaseHdc(layerDC);
            layerDC = graphics.GetHdc();
            return bitmap;
        }

        private void CreatePicture(Size size)
        {
            bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            graphics = Graphics.FromImage(bitmap);
            // A Graphics finalized while its device context is handed out throws on the finalizer thread, so
            // only Dispose releases it (a layer dropped without Dispose leaves it behind).
            GC.SuppressFinalize(graphics);
            graphics.Clear(TransparentColor);
            layerDC = graphics.GetHdc();
            layerSize = size;
        }

        private void ReleasePicture()
        {
            if (graphics != null)
            {
                graphics.ReleaseHdc(layerDC);
                graphics.Dispose();
                graphics = null;
            }
            if (bitmap != null)
            {
                bitmap.Dispose();
                bitmap = null;
            }
            layerDC = IntPtr.Zero;
        }
    }
}
