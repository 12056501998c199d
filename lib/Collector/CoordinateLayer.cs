using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Collector
{
    /// <summary>
    /// The view of the chart, itself a layer: converts latitude/longitude (degrees) to grid and screen
    /// positions and back. The grid is the spherical Mercator plane in metres (north, east); the screen
    /// shows the grid point CurrentOrgPt at the centre of the layer, at the map scale 1:CurrentScale,
    /// turned anticlockwise by CurrentAngle (radians).
    /// </summary>
    public partial class CoordinateLayer : ChartLayer
    {
        private const double EarthRadius = 6378137.0;
        private const double MaxLatitude = 85.0;
        /// <summary>Size of one screen pixel in metres (96 pixels an inch).</summary>
        private const double PixelSize = 0.0254 / 96.0;

        private double currentScale = 10000.0;
        private double minScale = 1.0;

        public CoordinateLayer()
        {
            layerCoordinate = this;
        }

        /// <summary>Raised when CurrentScale changes.</summary>
        public event EventHandler ScaleChanged;

        /// <summary>The scale denominator of the view; never below MinScale.</summary>
        public double CurrentScale
        {
            get { return currentScale; }
            set
            {
                if (value < minScale)
                    value = minScale;
                if (value == currentScale)
                    return;
                currentScale = value;
                if (ScaleChanged != null)
                    ScaleChanged(this, EventArgs.Empty);
            }
        }

        public double Scale
        {
            get { return CurrentScale; }
            set { CurrentScale = value; }
        }

        /// <summary>The smallest scale denominator the view zooms in to.</summary>
        public double MinScale
        {
            get { return minScale; }
            set { minScale = value; }
        }

        /// <summary>Rotation of the chart on the screen, anticlockwise, in radians.</summary>
        public double CurrentAngle { get; set; }

        /// <summary>The grid point shown at the centre of the layer.</summary>
        public PointXY CurrentOrgPt { get; set; }

        /// <summary>Grid metres one screen pixel stands for.</summary>
        private double MetresPerPixel
        {
            get { return currentScale * PixelSize; }
        }

        public PointXY CoordToGrid(double B, double L)
        {
            if (B > MaxLatitude)
                B = MaxLatitude;
            else if (B < -MaxLatitude)
                B = -MaxLatitude;
            double lat = B * Math.PI / 180.0;
            return new PointXY(EarthRadius * Math.Log(Math.Tan(Math.PI / 4.0 + lat / 2.0)), EarthRadius * L * Math.PI / 180.0);
        }

        public PointXY CoordToGrid(PointXY pos)
        {
            return CoordToGrid(pos.dNorth, pos.dEast);
        }

        public PointXY GridToCoord(double north, double east)
        {
            double lat = 2.0 * Math.Atan(Math.Exp(north / EarthRadius)) - Math.PI / 2.0;
            return new PointXY(lat * 180.0 / Math.PI, east / EarthRadius * 180.0 / Math.PI);
        }

        public PointXY GridToCoord(PointXY grid)
        {
            return GridToCoord(grid.dNorth, grid.dEast);
        }

        public Point GridToScreen(PointXY grid)
        {
            PointF pt = GridToScreenF(grid);
            return new Point(ToPixel(pt.X), ToPixel(pt.Y));
        }

        public PointXY ScreenToGrid(Point pt)
        {
            return ScreenToGrid((double)pt.X, (double)pt.Y);
        }

        public Point CoordToScreen(PointXY pos)
        {
            return GridToScreen(CoordToGrid(pos.dNorth, pos.dEast));
        }

        public void CoordToScreen(double B, double L, ref Point pt)
        {
            pt = GridToScreen(CoordToGrid(B, L));
        }

        public PointXY ScreenToCoord(Point pt)
        {
            return GridToCoord(ScreenToGrid(pt));
        }

        public PointXY PointPositionOnMap(Point pt)
        {
            return ScreenToCoord(pt);
        }

        /// <summary>Centres the view on a latitude/longitude at a scale.</summary>
        public void FlyTo(double B, double L, double scale)
        {
            CurrentOrgPt = CoordToGrid(B, L);
            CurrentScale = scale;
            if (owner != null)
                owner.ViewChanged();
        }

        public Point GetScreenPoint(PointXY pos)
        {
            return CoordToScreen(pos);
        }

        /// <summary>Screen pixels a grid length spans.</summary>
        public double GetScreenLength(double length)
        {
            return length / MetresPerPixel;
        }

        /// <summary>Grid length a number of screen pixels spans.</summary>
        public double GetDistance(double pixels)
        {
            return pixels * MetresPerPixel;
        }

        /// <summary>
        /// Draws the picture of srcLayer, drawn in the view of srcCoord, onto dstLayer in the view of dstCoord:
        /// the old picture follows a pan, zoom or turn until the layer is drawn again.
        /// </summary>
        public static void LayerCoordinateConvert(CoordinateLayer dstCoord, ChartLayer dstLayer, CoordinateLayer srcCoord, ChartLayer srcLayer)
        {
            Size size = srcLayer.LayerSize;
            PointF[] corners = new PointF[]
            {
                dstCoord.GridToScreenF(srcCoord.ScreenToGrid(0.0, 0.0)),
                dstCoord.GridToScreenF(srcCoord.ScreenToGrid(size.Width, 0.0)),
                dstCoord.GridToScreenF(srcCoord.ScreenToGrid(0.0, size.Height))
            };
            lock (srcLayer.LayerDCLock)
            {
                lock (dstLayer.LayerDCLock)
                {
                    Bitmap picture = srcLayer.FlushPicture();
                    using (Graphics g = Graphics.FromHdc(dstLayer.LayerDC))
                    using (Matrix transform = new Matrix(new RectangleF(0, 0, size.Width, size.Height), corners))
                    {
                        g.Transform = transform;
                        srcLayer.DrawPicture(g, picture, new Point(), true);
                    }
                    if (!srcLayer.IsNull)
                        dstLayer.IsNull = false;
                }
            }
        }

        /// <summary>Rounds to a pixel, kept far inside the int range so clipping arithmetic cannot overflow.</summary>
        private static int ToPixel(double value)
        {
            if (value > 100000000.0)
                return 100000000;
            if (value < -100000000.0 || double.IsNaN(value))
                return -100000000;
            return (int)Math.Round(value);
        }

        private PointF GridToScreenF(PointXY grid)
        {
            double dNorth = grid.dNorth - CurrentOrgPt.dNorth;
            double dEast = grid.dEast - CurrentOrgPt.dEast;
            double cos = Math.Cos(CurrentAngle);
            double sin = Math.Sin(CurrentAngle);
            double x = (dEast * cos - dNorth * sin) / MetresPerPixel;
            double y = (dEast * sin + dNorth * cos) / MetresPerPixel;
            return new PointF((float)(LayerSize.Width / 2.0 + x), (float)(LayerSize.Height / 2.0 - y));
        }

        private PointXY ScreenToGrid(double px, double py)
        {
            double x = (px - LayerSize.Width / 2.0) * MetresPerPixel;
            double y = (LayerSize.Height / 2.0 - py) * MetresPerPixel;
            double cos = Math.Cos(CurrentAngle);
            double sin = Math.Sin(CurrentAngle);
            return new PointXY(CurrentOrgPt.dNorth + y * cos - x * sin, CurrentOrgPt.dEast + x * cos + y * sin);
        }
    }
}
