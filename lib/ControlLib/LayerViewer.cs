using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Collector;

namespace ControlLib
{
    /// <summary>
    /// The chart viewer: holds the layers over its coordinate layer, redraws the layers whose picture is stale,
    /// lays them over each other (in order, the cursor layer on top) and shows the result. Mouse input works
    /// the current Operation: zoom in and out, pan, the selection rectangle; the mouse events reach the owner
    /// as usual for the other operations. The callers name several members in more than one way; each of
    /// those names is here.
    /// </summary>
    public partial class LayerViewer : UserControl
    {
        /// <summary>A drag shorter than this many pixels is a click.</summary>
        private const int ClickTolerance = 4;

        private readonly CoordinateLayer coordinateLayer;
        private readonly ChartLayer memoryLayer;
        private readonly ChartLayer cursorLayer;
        private readonly List<ChartLayer> layers = new List<ChartLayer>();
        private readonly object layersLock = new object();
        private Operation operation = Operation.Pan;
        private bool mouseDown;
        private Point mouseDownPoint;
        private Point lastMousePoint;

        public LayerViewer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            coordinateLayer = new CoordinateLayer();
            memoryLayer = new ChartLayer();
            cursorLayer = CreateChartLayer();
            coordinateLayer.owner = this;
            cursorLayer.owner = this;
            ResizeLayers();
        }

        /// <summary>Raised when a mouse operation of the viewer (zoom, pan, selection) starts.</summary>
        public event EventHandler OperationStart;

        /// <summary>Raised when a mouse operation of the viewer ends.</summary>
        public event EventHandler OperationEnd;

        #region Layers

        /// <summary>The view of the chart: conversions between latitude/longitude, grid and screen.</summary>
        public CoordinateLayer CoordinateLayer
        {
            get { return coordinateLayer; }
        }

        public CoordinateLayer BaseLayer
        {
            get { return coordinateLayer; }
        }

        public CoordinateLayer FirstLayer
        {
            get { return coordinateLayer; }
        }

        public CoordinateLayer Map
        {
            get { return coordinateLayer; }
        }

        /// <summary>The layer whose positions the owner's drawings use: the coordinate layer.</summary>
        public ChartLayer DataChartLayer
        {
            get { return coordinateLayer; }
        }

        /// <summary>The layer on top of all others, for what follows the mouse; its Tag holds the mouse position.</summary>
        public ChartLayer CursorLayer
        {
            get { return cursorLayer; }
        }

        public ChartLayer RefChartLayer
        {
            get { return cursorLayer; }
        }

        public ChartLayer CurrentChartLayer
        {
            get { return cursorLayer; }
        }

        public ChartLayer OperateLayer
        {
            get { return cursorLayer; }
        }

        public ChartLayer FocusedChart
        {
            get { return cursorLayer; }
        }

        public ChartLayer TopLayer
        {
            get { return cursorLayer; }
        }

        public ChartLayer CurrentLayer
        {
            get { return cursorLayer; }
        }

        public ChartLayer GetCurrentChartLayer()
        {
            return cursorLayer;
        }

        /// <summary>The device context the layers are laid over each other on before they are shown.</summary>
        public IntPtr MemoryGraph
        {
            get { return memoryLayer.LayerDC; }
        }

        public IntPtr DataProcessHandle
        {
            get { return Handle; }
        }

        /// <summary>All layers, the coordinate layer first; set, it replaces the layers over the coordinate layer.</summary>
        public ChartLayer[] Layers
        {
            get
            {
                lock (layersLock)
                {
                    List<ChartLayer> all = new List<ChartLayer>();
                    all.Add(coordinateLayer);
                    all.AddRange(layers);
                    return all.ToArray();
                }
            }
            set
            {
                lock (layersLock)
                {
                    layers.Clear();
                }
                if (value == null)
                    return;
                foreach (ChartLayer layer in value)
                {
                    if (layer != coordinateLayer)
                        AddLayer(layer);
                }
            }
        }

        public ChartLayer[] MyChartLayerList
        {
            get { return Layers; }
        }

        public ChartLayer[] ChartLayers
        {
            get { return Layers; }
        }

        /// <summary>A new empty layer of the viewer's size and view; AddLayer shows it.</summary>
        public ChartLayer CreateChartLayer()
        {
            ChartLayer layer = new ChartLayer();
            layer.layerCoordinate = coordinateLayer;
            layer.owner = this;
            layer.Resize(ClientSize);
            return layer;
        }

        public ChartLayer CreateLayer()
        {
            return CreateChartLayer();
        }

        public ChartLayer NewLayer()
        {
            return CreateChartLayer();
        }

        public ChartLayer AddINewtLayerTemp()
        {
            return CreateChartLayer();
        }

        public ChartLayer CreateChart()
        {
            return CreateChartLayer();
        }

        public ChartLayer CreateCompatibleLayer()
        {
            return CreateChartLayer();
        }

        /// <summary>Shows a layer over the others; it takes the viewer's size and view.</summary>
        public void AddLayer(ChartLayer layer)
        {
            if (layer == null)
                return;
            lock (layersLock)
            {
                if (layers.Contains(layer))
                    return;
                layers.Add(layer);
            }
            layer.owner = this;
            if (layer.layerCoordinate == null)
                layer.layerCoordinate = coordinateLayer;
            if (layer.LayerSize != ClientSize)
                layer.Resize(ClientSize);
            layer.NeedRedraw = true;
            base.Invalidate();
        }

        public void AddChartLayer(ChartLayer layer)
        {
            AddLayer(layer);
        }

        public void AddUserLayer(ChartLayer layer)
        {
            AddLayer(layer);
        }

        public void InsertLayer(ChartLayer layer)
        {
            AddLayer(layer);
        }

        public void ShowTempLayer(ChartLayer layer)
        {
            AddLayer(layer);
        }

        public void InsertChart(ChartLayer layer)
        {
            AddLayer(layer);
        }

        /// <summary>Takes a layer off the viewer; the caller still owns it.</summary>
        public void RemoveLayer(ChartLayer layer)
        {
            lock (layersLock)
            {
                layers.Remove(layer);
            }
            if (layer != null && layer.owner == this && layer != cursorLayer)
                layer.owner = null;
            base.Invalidate();
        }

        public void RemoveChartLayer(ChartLayer layer)
        {
            RemoveLayer(layer);
        }

        public void DeleteLayer(ChartLayer layer)
        {
            RemoveLayer(layer);
        }

        /// <summary>Takes every layer off the viewer, when its window closes.</summary>
        public void Release()
        {
            foreach (ChartLayer layer in Layers)
            {
                if (layer != coordinateLayer)
                    RemoveLayer(layer);
            }
        }

        public void DisposeTempLayer(ChartLayer layer)
        {
            RemoveLayer(layer);
        }

        public void RemoveChart(ChartLayer layer)
        {
            RemoveLayer(layer);
        }

        #endregion

        #region View

        /// <summary>What the mouse does on the chart.</summary>
        public Operation Operation
        {
            get { return operation; }
            set
            {
                bool changed = operation != value;
                operation = value;
                mouseDown = false;
                if (changed && OperationChanged != null)
                    OperationChanged(this, EventArgs.Empty);
            }
        }

        public Operation CurrentOperation
        {
            get { return Operation; }
            set { Operation = value; }
        }

        /// <summary>While set, the owner draws a capture rectangle with the mouse and the viewer leaves the mouse alone.</summary>
        public bool IsHandSelect { get; set; }

        public Operation OperType
        {
            get { return Operation; }
        }

        public void SetState(Operation value)
        {
            Operation = value;
        }

        public void SetOperation(Operation value)
        {
            Operation = value;
        }

        public void SetOpe(Operation value)
        {
            Operation = value;
        }

        public void SwitchOperationMode(Operation value)
        {
            Operation = value;
        }

        /// <summary>The screen rectangle the chart is drawn in.</summary>
        public Rectangle PixRectangle
        {
            get { return new Rectangle(new Point(), ClientSize); }
        }

        public Point ClientCenter
        {
            get { return new Point(ClientSize.Width / 2, ClientSize.Height / 2); }
        }

        public Point CenterPosition
        {
            get { return ClientCenter; }
        }

        public Point CenterDevicePoint
        {
            get { return ClientCenter; }
        }

        public Point RotateCenter
        {
            get { return ClientCenter; }
        }

        /// <summary>Latitude/longitude at the centre of the view.</summary>
        public PointXY CenterAbsXY
        {
            get { return coordinateLayer.ScreenToCoord(ClientCenter); }
        }

        public Size MapSize
        {
            get { return ClientSize; }
        }

        public Point LatLon2Screen(PointXY pos)
        {
            return coordinateLayer.CoordToScreen(pos);
        }

        /// <summary>Centres the view on a latitude/longitude at a scale.</summary>
        public void FlyTo(double B, double L, double scale)
        {
            coordinateLayer.FlyTo(B, L, scale);
        }

        /// <summary>Centres the view on a latitude/longitude at a scale, the chart turned by angle radians.</summary>
        public void FlyTo(double B, double L, double scale, double angle)
        {
            coordinateLayer.CurrentAngle = angle;
            FlyTo(B, L, scale);
        }

        public void View(double B, double L, double scale)
        {
            FlyTo(B, L, scale);
        }

        public void SetView(double B, double L, double scale, double angle)
        {
            FlyTo(B, L, scale, angle);
        }

        public void ManualCenterAndScale(double B, double L, double scale, double angle)
        {
            FlyTo(B, L, scale, angle);
        }

        /// <summary>Turns the chart to angle radians about a screen point, which keeps its chart position.</summary>
        public void SetRotate(double angle, Point center)
        {
            PointXY fixedPoint = coordinateLayer.ScreenToGrid(center);
            coordinateLayer.CurrentAngle = angle;
            PointXY moved = coordinateLayer.ScreenToGrid(center);
            PointXY org = coordinateLayer.CurrentOrgPt;
            coordinateLayer.CurrentOrgPt = new PointXY(org.dNorth + fixedPoint.dNorth - moved.dNorth, org.dEast + fixedPoint.dEast - moved.dEast);
            ViewChanged();
        }

        public void ChangeAzimuth(double angle, Point center)
        {
            SetRotate(angle, center);
        }

        public void RotateScreen(double angle, Point center)
        {
            SetRotate(angle, center);
        }

        /// <summary>Fits an area (latitude/longitude) into the view.</summary>
        public void ZoomView(AreaRect area)
        {
            PointXY southWest = coordinateLayer.CoordToGrid(area.ToSouth, area.ToWest);
            PointXY northEast = coordinateLayer.CoordToGrid(area.ToNorth, area.ToEast);
            coordinateLayer.CurrentOrgPt = new PointXY((southWest.dNorth + northEast.dNorth) / 2.0, (southWest.dEast + northEast.dEast) / 2.0);
            double width = Math.Abs(northEast.dEast - southWest.dEast);
            double height = Math.Abs(northEast.dNorth - southWest.dNorth);
            if (width > 0 || height > 0)
            {
                // The scale at which the area fills the view, with a tenth of margin.
                double pixels = Math.Min(width > 0 ? ClientSize.Width / width : double.MaxValue,
                    height > 0 ? ClientSize.Height / height : double.MaxValue);
                coordinateLayer.CurrentScale = coordinateLayer.CurrentScale * coordinateLayer.GetScreenLength(1.0) / pixels * 1.1;
            }
            ViewChanged();
        }

        public void View(AreaRect area)
        {
            ZoomView(area);
        }

        public void ZoomArea(AreaRect area)
        {
            ZoomView(area);
        }

        public void SetViewRect(AreaRect area)
        {
            ZoomView(area);
        }

        /// <summary>Zooms to a scale keeping the chart point under the screen point where it is.</summary>
        public void ZoomView(double scale, Point center)
        {
            PointXY fixedPoint = coordinateLayer.ScreenToGrid(center);
            coordinateLayer.CurrentScale = scale;
            PointXY moved = coordinateLayer.ScreenToGrid(center);
            PointXY org = coordinateLayer.CurrentOrgPt;
            coordinateLayer.CurrentOrgPt = new PointXY(org.dNorth + fixedPoint.dNorth - moved.dNorth, org.dEast + fixedPoint.dEast - moved.dEast);
            ViewChanged();
        }

        /// <summary>Moves the chart so that what is at one screen point comes to another.</summary>
        public void PanByDevicePoint(Point from, Point to)
        {
            MoveViewerTo(from, to);
        }

        public void MoveScreen(Point from, Point to)
        {
            MoveViewerTo(from, to);
        }

        public void MoveViewerTo(Point from, Point to)
        {
            PointXY a = coordinateLayer.ScreenToGrid(from);
            PointXY b = coordinateLayer.ScreenToGrid(to);
            PointXY org = coordinateLayer.CurrentOrgPt;
            coordinateLayer.CurrentOrgPt = new PointXY(org.dNorth + a.dNorth - b.dNorth, org.dEast + a.dEast - b.dEast);
            ViewChanged();
        }

        /// <summary>Every layer is drawn again for the current view, then shown.</summary>
        public override void Refresh()
        {
            foreach (ChartLayer layer in Layers)
                layer.NeedRedraw = true;
            base.Refresh();
        }

        public void ReDraw()
        {
            Refresh();
        }

        public void RefreshMap()
        {
            Refresh();
        }

        public void UpdateLayers()
        {
            Refresh();
        }

        public void InvalidateMap()
        {
            Refresh();
        }

        /// <summary>Shows the layers' current pictures; safe from any thread.</summary>
        public void UpdateToScreen()
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(UpdateToScreen));
                return;
            }
            base.Invalidate();
        }

        public void UpdateCursorLayerToScreen()
        {
            UpdateToScreen();
        }

        /// <summary>The cursor layer is drawn again (its RedrawEvent), then shown.</summary>
        public void ChartMouseMove()
        {
            cursorLayer.Invalidate();
            UpdateCursorLayerToScreen();
        }

        /// <summary>The view moved: every layer is drawn again before it is shown.</summary>
        internal void ViewChanged()
        {
            foreach (ChartLayer layer in Layers)
                layer.NeedRedraw = true;
            cursorLayer.NeedRedraw = true;
            base.Invalidate();
        }

        #endregion

        #region Drawing

        /// <summary>Redraws the stale layers and lays all visible ones over each other on the memory layer.</summary>
        public void Render()
        {
            int startTick = Environment.TickCount;
            ChartLayer[] all = Layers;
            foreach (ChartLayer layer in all)
            {
                if (layer.Visible && layer.NeedRedraw)
                    layer.Invalidate();
            }
            lock (memoryLayer.LayerDCLock)
            {
                using (Graphics g = Graphics.FromHdc(memoryLayer.LayerDC))
                {
                    g.Clear(BackColor);
                    foreach (ChartLayer layer in all)
                    {
                        if (layer.Visible)
                            DrawLayer(g, layer);
                    }
                    DrawLayer(g, cursorLayer);
                }
            }
            RaiseRedraw(startTick);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Render();
            lock (memoryLayer.LayerDCLock)
            {
                memoryLayer.DrawPicture(e.Graphics, memoryLayer.FlushPicture(), new Point(), false);
            }
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnResize(EventArgs e)
        {
            ResizeLayers();
            base.OnResize(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ChartLayer layer in Layers)
                    layer.owner = null;
                cursorLayer.Dispose();
                memoryLayer.Dispose();
                coordinateLayer.Dispose();
            }
            base.Dispose(disposing);
        }

        private static void DrawLayer(Graphics g, ChartLayer layer)
        {
            lock (layer.LayerDCLock)
            {
                layer.DrawPicture(g, layer.FlushPicture(), new Point(), true);
            }
        }

        private void ResizeLayers()
        {
            Size size = ClientSize;
            if (size.Width < 1 || size.Height < 1)
                return;
            memoryLayer.Resize(size);
            cursorLayer.Resize(size);
            foreach (ChartLayer layer in Layers)
            {
                if (layer.LayerSize != size)
                    layer.Resize(size);
            }
            ViewChanged();
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !IsHandSelect)
            {
                mouseDown = true;
                mouseDownPoint = e.Location;
                lastMousePoint = e.Location;
                if (IsViewerOperation)
                {
                    if (OperationStart != null)
                        OperationStart(this, EventArgs.Empty);
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            cursorLayer.Tag = coordinateLayer.ScreenToCoord(e.Location);
            if (mouseDown)
            {
                switch (operation)
                {
                    case Operation.Pan:
                    case Operation.Drag:
                        MoveViewerTo(lastMousePoint, e.Location);
                        break;
                    case Operation.ZoomIn:
                    case Operation.Selection:
                    case Operation.Select:
                    case Operation.ChartSelect:
                    case Operation.Selecting:
                        DrawRubberBand(mouseDownPoint, e.Location);
                        break;
                }
                lastMousePoint = e.Location;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (mouseDown && e.Button == MouseButtons.Left)
            {
                mouseDown = false;
                bool click = Math.Abs(e.X - mouseDownPoint.X) < ClickTolerance && Math.Abs(e.Y - mouseDownPoint.Y) < ClickTolerance;
                switch (operation)
                {
                    case Operation.ZoomIn:
                        if (click)
                            ZoomView(coordinateLayer.CurrentScale / 2.0, e.Location);
                        else
                            ZoomToScreenRectangle(mouseDownPoint, e.Location);
                        break;
                    case Operation.ZoomOut:
                        ZoomView(coordinateLayer.CurrentScale * 2.0, e.Location);
                        break;
                    case Operation.Selection:
                    case Operation.Select:
                    case Operation.ChartSelect:
                    case Operation.Selecting:
                        cursorLayer.Clear();
                        UpdateCursorLayerToScreen();
                        break;
                }
                if (IsViewerOperation && OperationEnd != null)
                    OperationEnd(this, EventArgs.Empty);
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (WheelTooSoon())
            {
                base.OnMouseWheel(e);
                return;
            }
            if (e.Delta > 0)
                ZoomView(coordinateLayer.CurrentScale / 2.0, e.Location);
            else if (e.Delta < 0)
                ZoomView(coordinateLayer.CurrentScale * 2.0, e.Location);
            base.OnMouseWheel(e);
        }

        private bool IsViewerOperation
        {
            get
            {
                switch (operation)
                {
                    case Operation.Pan:
                    case Operation.Drag:
                    case Operation.ZoomIn:
                    case Operation.ZoomOut:
                    case Operation.Selection:
                    case Operation.Select:
                    case Operation.ChartSelect:
                    case Operation.Selecting:
                        return true;
                }
                return false;
            }
        }

        private void ZoomToScreenRectangle(Point a, Point b)
        {
            PointXY first = coordinateLayer.ScreenToCoord(a);
            PointXY second = coordinateLayer.ScreenToCoord(b);
            AreaRect area = new AreaRect();
            area.ToNorth = Math.Max(first.dNorth, second.dNorth);
            area.ToSouth = Math.Min(first.dNorth, second.dNorth);
            area.ToEast = Math.Max(first.dEast, second.dEast);
            area.ToWest = Math.Min(first.dEast, second.dEast);
            cursorLayer.Clear();
            ZoomView(area);
        }

        private void DrawRubberBand(Point a, Point b)
        {
            lock (cursorLayer.LayerDCLock)
            {
                cursorLayer.Clear();
                using (Graphics g = Graphics.FromHdc(cursorLayer.LayerDC))
                using (Pen pen = new Pen(ForeColor))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawRectangle(pen, Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y));
                }
                cursorLayer.IsNull = false;
            }
            UpdateCursorLayerToScreen();
        }

        #endregion
    }
}
