using System;
using System.Drawing;

namespace Collector
{
    // The names the map window (Survey BaseForm) reaches a layer and its view by; each stands for the layer's own member.
    public partial class ChartLayer
    {
        /// <summary>Raised when an edit moves what the layer shows.</summary>
        public event EventHandler ObjectChanged;

        /// <summary>Whether the layer redraws by itself after a change.</summary>
        public bool AutoRefresh { get; set; }

        /// <summary>Whether the layer's content is kept from editing.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Whether the view moved since the layer was last drawn.</summary>
        public bool OriginMoved { get; set; }

        /// <summary>Where the layer's content lies (latitude/longitude of the view centre).</summary>
        public PointXY GeoLocation
        {
            get { return layerCoordinate.ScreenToCoord(new Point(LayerSize.Width / 2, LayerSize.Height / 2)); }
        }

        public Size Size { get { return LayerSize; } }
        public IntPtr Device { get { return LayerDC; } }
        public IntPtr GetHDC() { return LayerDC; }
        public IntPtr GetMap_DC() { return LayerDC; }

        /// <summary>Marks the layer as holding a picture (false) or as empty.</summary>
        public void SetMap_DC(bool empty) { IsNull = empty; }

        /// <summary>Called by a RedrawEvent handler once it has drawn: the picture holds content; with update, it is shown.</summary>
        public void Invalidate(bool update)
        {
            IsNull = false;
            if (update)
                UpdateToScreen();
        }

        /// <summary>Draws the layer again and shows it.</summary>
        public void UpdateLayerContent() { Refresh(); }
        public void Rectangle_Reset() { NeedRedraw = true; }
        public void ReleaseHdc(bool update) { Invalidate(update); }

        /// <summary>Ends every drawing going on on the layer: it is cleared.</summary>
        public void FinishAll() { Clear(); }

        public void ClearSelection() { Tag = null; }

        /// <summary>Draws on the layer's picture.</summary>
        public Graphics CreateGraphics() { return Graphics.FromHdc(LayerDC); }
        public Graphics GetGraphics() { return Graphics.FromHdc(LayerDC); }

        /// <summary>A cross at the centre of the view.</summary>
        public void DrawRuleCenter()
        {
            Point c = new Point(LayerSize.Width / 2, LayerSize.Height / 2);
            using (Graphics g = CreateGraphics())
            {
                g.DrawLine(Pens.Red, c.X - 10, c.Y, c.X + 10, c.Y);
                g.DrawLine(Pens.Red, c.X, c.Y - 10, c.X, c.Y + 10);
            }
            IsNull = false;
        }

        public Point CalcuScreenPoint(PointXY pos) { return layerCoordinate.CoordToScreen(pos); }
        public Point GetPhysicalPos(PointXY pos) { return layerCoordinate.CoordToScreen(pos); }
        public Point Convert2Screen(PointXY pos) { return layerCoordinate.CoordToScreen(pos); }
        public Point CoordinateToDevice(PointXY pos) { return layerCoordinate.CoordToScreen(pos); }
        public Point DataXYToLogic(PointXY pos) { return layerCoordinate.CoordToScreen(pos); }
        public Point DbLToLayerPoint(PointXY pos) { return layerCoordinate.CoordToScreen(pos); }
        public Point PixPointTranslate(PointXY pos) { return layerCoordinate.CoordToScreen(pos); }
        public Point Cvt2PointF(PointXY pos) { return layerCoordinate.CoordToScreen(pos); }
        public Point Position(PointXY pos) { return layerCoordinate.CoordToScreen(pos); }
        public PointXY GetChartPos(Point pt) { return layerCoordinate.ScreenToCoord(pt); }
        public PointXY Cvt2PointXY(Point pt) { return layerCoordinate.ScreenToCoord(pt); }

        /// <summary>The view's scale.</summary>
        public double CalcZoom() { return layerCoordinate.CurrentScale; }
    }
}
