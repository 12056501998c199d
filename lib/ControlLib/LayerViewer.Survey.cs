using System.Drawing;
using System.Windows.Forms;
using Collector;

namespace ControlLib
{
    // The names the map window (Survey BaseForm) reaches the viewer by; each stands for the viewer's own member.
    public partial class LayerViewer
    {
        /// <summary>Raised when the operation changes to another one.</summary>
        public event System.EventHandler OperationChanged;

        private ChartLayer activeLayer;
        private ChartLayer chartViewerLayer;

        /// <summary>The layer being edited (the cursor layer until one is set).</summary>
        public ChartLayer ActiveLayer
        {
            get { return activeLayer ?? cursorLayer; }
            set { activeLayer = value; }
        }

        /// <summary>The chart (ENC) layer: set, it is shown under the others.</summary>
        public ChartLayer ChartViewerLayer
        {
            get { return chartViewerLayer; }
            set
            {
                if (chartViewerLayer != null)
                    RemoveLayer(chartViewerLayer);
                chartViewerLayer = value;
                if (value == null)
                    return;
                lock (layersLock)
                {
                    layers.Insert(0, value);
                }
                value.owner = this;
                if (value.LayerSize != ClientSize)
                    value.Resize(ClientSize);
                value.NeedRedraw = true;
                base.Invalidate();
            }
        }

        /// <summary>The layer of the given name (the cursor layer when none has it).</summary>
        public ChartLayer this[string name]
        {
            get
            {
                foreach (ChartLayer layer in Layers)
                {
                    if (layer.LayerName == name)
                        return layer;
                }
                return cursorLayer;
            }
        }

        /// <summary>The first layer of the type.</summary>
        public T getLayerByType<T>() where T : ChartLayer
        {
            foreach (ChartLayer layer in Layers)
            {
                if (layer is T)
                    return (T)layer;
            }
            return cursorLayer as T;
        }

        public CoordinateLayer MapView { get { return coordinateLayer; } }
        public CoordinateLayer ViewPort { get { return coordinateLayer; } }
        public CoordinateLayer Transform { get { return coordinateLayer; } }
        public CoordinateLayer CurrentView { get { return coordinateLayer; } }
        public CoordinateLayer CoordinateTransform { get { return coordinateLayer; } }

        public ChartLayer CurChartLayer { get { return cursorLayer; } }
        public ChartLayer CurrentCursor { get { return cursorLayer; } }
        public ChartLayer LayerTemp { get { return cursorLayer; } }
        public ChartLayer ToolLayer { get { return cursorLayer; } }

        /// <summary>The drawing tool of the plan-line layer in use.</summary>
        public Operation CurrentLayerTool { get; set; }

        public Point CenterPoint { get { return ClientCenter; } }
        public Point CorrectLabelPos() { return ClientCenter; }
        public PointXY GeographicLocation { get { return CenterAbsXY; } }
        public Rectangle GetWorkArea() { return PixRectangle; }
        public Rectangle ViewRect() { return PixRectangle; }
        public Point CalWndPoint(PointXY pos) { return coordinateLayer.CoordToScreen(pos); }

        public Size ViewSize
        {
            get { return ClientSize; }
            set { ClientSize = value; }
        }

        public void ZoomTo(double scale, Point center) { ZoomView(scale, center); }
        public void startCursorOperation(Operation value) { Operation = value; }

        /// <summary>The window the viewer stands in.</summary>
        public Form GetEncIndexFormByPos(Point pos) { return FindForm(); }

        public void FirstUpdate() { Refresh(); }
        public void ChangeViewRegion() { Refresh(); }
        public void RefreshLayers() { Refresh(); }
        public void RefreshScreen() { Refresh(); }
        public void OnViewerClose() { Release(); }

        /// <summary>The cursor layer is drawn again and shown.</summary>
        public void LayerPaint() { ChartMouseMove(); }
        public void RedrawLayers() { ChartMouseMove(); }
        public void RedrawEditChartLayers() { ChartMouseMove(); }
        public void RefreshTempLayer() { ChartMouseMove(); }
        public void RefreshTopLayer() { ChartMouseMove(); }

        /// <summary>Forgets the mouse position the cursor layer shows.</summary>
        public void StatusBar_ResetMessageInfo()
        {
            cursorLayer.Tag = null;
            ChartMouseMove();
        }
    }
}
