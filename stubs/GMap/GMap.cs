// Stand-in for GMap.NET (a map control showing online map tiles; not served here), with only the members
// SounderSurvey's map window calls. A renderer of online tiles is not rebuilt and nothing is fetched: the control keeps
// its position, zoom, overlays and markers, turns a point of the control into latitude and longitude (Web
// Mercator, 256-pixel tiles), pans by dragging and zooms by the wheel, and draws its background, the markers
// and the centre cross. The tile cache is a folder (CacheLocation); a .gmdb export is a zip of that folder,
// and an import unpacks one into it.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }
        public double Lng { get; set; }
    }

    public enum AccessMode
    {
        ServerOnly,
        ServerAndCache,
        CacheOnly
    }

    public enum MouseWheelZoomType
    {
        MousePositionAndCenter,
        MousePositionWithoutCenter,
        ViewCenter
    }

    /// <summary>The map manager: how tiles are got, and the tile cache.</summary>
    public class GMaps
    {
        public static readonly GMaps Instance = new GMaps();

        public AccessMode Mode { get; set; } = AccessMode.ServerAndCache;

        /// <summary>The tile cache folder.</summary>
        public string CacheLocation { get; set; }

        /// <summary>Writes the tile cache into a .gmdb file; false when there is no cache or it can't be written.</summary>
        public bool ExportToGMDB(string file)
        {
            try
            {
                if (string.IsNullOrEmpty(CacheLocation) || !Directory.Exists(CacheLocation))
                    return false;
                if (File.Exists(file))
                    File.Delete(file);
                ZipFile.CreateFromDirectory(CacheLocation, file);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Adds the tiles of a .gmdb file to the tile cache; false when the file can't be read.</summary>
        public bool ImportFromGMDB(string file)
        {
            try
            {
                if (string.IsNullOrEmpty(CacheLocation))
                    return false;
                using (ZipArchive archive = ZipFile.OpenRead(file))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string target = Path.GetFullPath(Path.Combine(CacheLocation, entry.FullName));
                        if (entry.FullName.EndsWith("/"))
                            continue;
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

namespace GMap.NET.MapProviders
{
    /// <summary>A map source; only its name is kept.</summary>
    public class GMapProvider
    {
        public static int TimeoutMs = 5000;

        internal GMapProvider(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public static class GMapProviders
    {
        public static readonly GMapProvider BingHybridMap = new GMapProvider("BingHybridMap");
    }
}

namespace GMap.NET.WindowsForms
{
    public enum HelperLineOptions
    {
        DontShow,
        ShowAlways,
        ShowOnModifierKey
    }

    public enum ScaleModes
    {
        Integer,
        Fractional
    }

    /// <summary>A point shown on the map.</summary>
    public class GMapMarker
    {
        public GMapMarker(PointLatLng position)
        {
            Position = position;
        }

        public PointLatLng Position { get; set; }
        public Point Offset { get; set; }
        public GMapToolTip ToolTip { get; set; }
        public string ToolTipText { get; set; }
    }

    public class GMapToolTip
    {
        public GMapToolTip(GMapMarker marker)
        {
            Marker = marker;
        }

        public GMapMarker Marker { get; }
        public Font Font { get; set; }
        public Brush Fill { get; set; }
        public Brush Foreground { get; set; }
        public Size TextPadding { get; set; }
        public Point Offset { get; set; }
    }

    /// <summary>A named layer of markers.</summary>
    public class GMapOverlay
    {
        public GMapOverlay(string id)
        {
            Id = id;
            Markers.CollectionChanged += (s, e) => Control?.Invalidate();
        }

        public string Id { get; }
        public ObservableCollection<GMapMarker> Markers { get; } = new ObservableCollection<GMapMarker>();

        /// <summary>The control the overlay was last added to.</summary>
        internal GMapControl Control { get; set; }
    }

    public class GMapControl : UserControl
    {
        private const double TileSize = 256;
        private PointLatLng position;
        private double zoom;
        private Point dragStart;
        private bool dragging;
        private Point lastMouse;

        public GMapControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw, true);
            Overlays.CollectionChanged += (s, e) =>
            {
                foreach (GMapOverlay overlay in Overlays)
                    overlay.Control = this;
                Invalidate();
            };
        }

        public ObservableCollection<GMapOverlay> Overlays { get; } = new ObservableCollection<GMapOverlay>();
        public GMapProvider MapProvider { get; set; }
        public GMaps Manager { get { return GMaps.Instance; } }

        public string CacheLocation
        {
            get { return GMaps.Instance.CacheLocation; }
            set { GMaps.Instance.CacheLocation = value; }
        }

        public int MinZoom { get; set; }
        public int MaxZoom { get; set; } = 17;

        /// <summary>The zoom level, kept within MinZoom..MaxZoom.</summary>
        public double Zoom
        {
            get { return zoom; }
            set
            {
                zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                Invalidate();
            }
        }

        /// <summary>The map's centre.</summary>
        public PointLatLng Position
        {
            get { return position; }
            set
            {
                position = value;
                Invalidate();
            }
        }

        public bool ShowCenter { get; set; } = true;
        public MouseButtons DragButton { get; set; } = MouseButtons.Right;
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public float Bearing { get; set; }
        public bool CanDragMap { get; set; } = true;
        public Color EmptyTileColor { get; set; } = Color.Navy;
        public bool GrayScaleMode { get; set; }
        public HelperLineOptions HelperLineOption { get; set; }
        public int LevelsKeepInMemmory { get; set; }
        public bool MarkersEnabled { get; set; } = true;
        public bool NegativeMode { get; set; }
        public bool PolygonsEnabled { get; set; } = true;
        public int RetryLoadTile { get; set; }
        public bool RoutesEnabled { get; set; } = true;
        public ScaleModes ScaleMode { get; set; }
        public Color SelectedAreaFillColor { get; set; }
        public bool ShowTileGridLines { get; set; }

        /// <summary>Latitude and longitude of a point of the control.</summary>
        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            PointF centre = ToWorld(position);
            return FromWorld(centre.X + x - Width / 2f, centre.Y + y - Height / 2f);
        }

        /// <summary>The point of the control where a latitude and longitude lie.</summary>
        public Point FromLatLngToLocal(PointLatLng point)
        {
            PointF centre = ToWorld(position);
            PointF world = ToWorld(point);
            return new Point((int)Math.Round(world.X - centre.X + Width / 2f), (int)Math.Round(world.Y - centre.Y + Height / 2f));
        }

        /// <summary>Draws the map again (tiles would be read again from the cache).</summary>
        public void ReloadMap()
        {
            Invalidate();
        }

        private double WorldSize
        {
            get { return TileSize * Math.Pow(2, zoom); }
        }

        private PointF ToWorld(PointLatLng point)
        {
            double lat = Math.Max(-85.05112878, Math.Min(85.05112878, point.Lat)) * Math.PI / 180;
            double x = (point.Lng + 180) / 360;
            double y = 0.5 - Math.Log((1 + Math.Sin(lat)) / (1 - Math.Sin(lat))) / (4 * Math.PI);
            return new PointF((float)(x * WorldSize), (float)(y * WorldSize));
        }

        private PointLatLng FromWorld(double px, double py)
        {
            double x = px / WorldSize - 0.5;
            double y = 0.5 - py / WorldSize;
            double lat = 90 - 360 * Math.Atan(Math.Exp(-y * 2 * Math.PI)) / Math.PI;
            return new PointLatLng(lat, 360 * x);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            lastMouse = e.Location;
            if (CanDragMap && e.Button == DragButton)
            {
                dragging = true;
                dragStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            lastMouse = e.Location;
            if (dragging)
            {
                PointF centre = ToWorld(position);
                position = FromWorld(centre.X - (e.X - dragStart.X), centre.Y - (e.Y - dragStart.Y));
                dragStart = e.Location;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragging = false;
            base.OnMouseUp(e);
        }

        /// <summary>Raises DoubleClick with the mouse's place, as Windows Forms does on Windows.</summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e as MouseEventArgs ?? new MouseEventArgs(MouseButtons.Left, 2, lastMouse.X, lastMouse.Y, 0));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            PointLatLng under = FromLocalToLatLng(e.X, e.Y);
            if (MouseWheelZoomType == MouseWheelZoomType.MousePositionAndCenter)
                position = under;
            Zoom = zoom + Math.Sign(e.Delta);
            if (MouseWheelZoomType == MouseWheelZoomType.MousePositionWithoutCenter)
            {
                // Keeps the point under the mouse where it was.
                PointF world = ToWorld(under);
                position = FromWorld(world.X - e.X + Width / 2f, world.Y - e.Y + Height / 2f);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(EmptyTileColor);
            if (MarkersEnabled)
            {
                foreach (GMapOverlay overlay in Overlays)
                {
                    foreach (GMapMarker marker in overlay.Markers)
                    {
                        Point p = FromLatLngToLocal(marker.Position);
                        e.Graphics.FillEllipse(Brushes.Red, p.X - 5, p.Y - 5, 10, 10);
                    }
                }
            }
            if (ShowCenter)
            {
                int x = Width / 2, y = Height / 2;
                e.Graphics.DrawLine(Pens.Red, x - 5, y, x + 5, y);
                e.Graphics.DrawLine(Pens.Red, x, y - 5, x, y + 5);
            }
            base.OnPaint(e);
        }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    public enum GMarkerGoogleType
    {
        red_dot
    }

    public class GMarkerGoogle : GMapMarker
    {
        public GMarkerGoogle(PointLatLng position, GMarkerGoogleType type)
            : base(position)
        {
            Type = type;
        }

        public GMarkerGoogleType Type { get; }
    }
}
