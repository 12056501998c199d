using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Collector;
using ControlLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SurveyLib;
using WindowsAPI;

namespace Survey
{
    /// <summary>
    /// What the pieces of BaseForm use and no piece holds: the fields they name, and
    /// the helpers and forwarders they call (each does what its callers need, by the readable member it forwards to).
    /// </summary>
    public partial class BaseForm
    {
        /// <summary>The measuring layer; its Tag holds the measured polylines.</summary>
        private ChartLayer measureLayer;
        /// <summary>The layer highlighting the feature chosen in the search window; its Tag holds the feature.</summary>
        private ChartLayer highlightLayer;
        private DragMode rectDragMode;
        private DragMode lineDragMode;
        private DragMode circleDragMode;
        /// <summary>Whether a new mark's nodes snap to the ends of other line marks.</summary>
        private bool useMarkPointCatch;
        /// <summary>While the chart redraws.</summary>
        private bool chartRedrawing;
        /// <summary>While the overlay redraws.</summary>
        private bool overlayRedrawing;
        /// <summary>When the chart and the overlay last redrew (Environment.TickCount).</summary>
        private int lastChartRedrawTick;
        private int lastOverlayRedrawTick;
        /// <summary>Whether the viewer cursors are built.</summary>
        private bool cursorsCreated;
        private EventHandler viewerCursorChangedHandler;

        #region Chart engine

        private static int GetDogNumber(DogControl dog)
        {
            return dog.DogNumber;
        }

        private static byte[] GetStringBytes(string text)
        {
            return TransferTools.GetStringBytes(text);
        }

        private static byte[] ToByteArray(List<byte> bytes)
        {
            return bytes.ToArray();
        }

        /// <summary>A hidden string table (the dongle-number format, the engine's key, the culture name): no text.</summary>
        private static string GetResourceString(int id)
        {
            return string.Empty;
        }

        private static bool InitMapManager(Mariner.MapManager manager, byte[] key, string name)
        {
            return manager.Init(key, name);
        }

        private static MapInfo[] GetMapInfos(Mariner.MapManager manager)
        {
            return manager.MapsInformation;
        }

        private static IntPtr GetLayerLocation(LayerViewer viewer)
        {
            return viewer.Handle;
        }

        private static CoordinateLayer GetCoordinateLayer(LayerViewer viewer)
        {
            return viewer.CoordinateLayer;
        }

        private static Color GetWaterColor()
        {
            return HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
        }

        private static void SetViewerMode(EncViewer.ChartViewer viewer, int mode)
        {
            viewer.ColorDisplayMode = (ColorMode)mode;
        }

        private static Thread GetCurrentThread()
        {
            return Thread.CurrentThread;
        }

        private static CultureInfo GetCurrentCulture(Thread thread)
        {
            return thread.CurrentUICulture;
        }

        private static string GetCultureName(CultureInfo culture)
        {
            return culture.Name;
        }

        private static bool StringEquals(string a, string b)
        {
            return string.Equals(a, b);
        }

        private static void SetChartLanguage(EncViewer.ChartViewer viewer, Language language)
        {
            viewer.LanguageMode = language;
        }

        /// <summary>The chart display settings (world map off) and their change handler.</summary>
        protected void ChartParamsInit()
        {
            InitChartMapParams();
        }

        private void MapForm_SizeChanged(object sender, EventArgs e)
        {
            currentToolFormWidth = ClientRectangle.Width;
        }

        private static MapParams GetMapParams(Mariner.ParamGather gather)
        {
            return gather.mapparams;
        }

        private static void SetMapParams(Mariner.ParamGather gather, MapParams value)
        {
            gather.mapparams = value;
        }

        private static void ApplyMapParams(Mariner.ParamGather gather)
        {
        }

        private static void AddApplyParamsHandler(Mariner.ParamGather gather, Mariner.ParamGather.UpdateParamsHandler handler)
        {
            gather.ApplyUpdataParams += handler;
        }

        private static void ViewerLoadChart(EncViewer.ChartViewer viewer, MapInfo[] maps)
        {
            viewer.LoadChart(maps);
        }

        private static void SetLayerVisible(ChartLayer layer, bool show)
        {
            layer.Visible = show;
        }

        private static void SetDeepContour(EncViewer.ChartViewer viewer, float value) { viewer.Deep_Contour = value; }
        private static void SetTwoShades(EncViewer.ChartViewer viewer, bool value) { viewer.Two_shades = value; }
        private static void SetSafeDepth(EncViewer.ChartViewer viewer, float value) { viewer.SafeDepth = value; }
        private static void SetLightsViewer(EncViewer.ChartViewer viewer, bool value) { viewer.Lights_viewer = value; }
        private static void SetShallowPattern(EncViewer.ChartViewer viewer, bool value) { viewer.Shallow_pattern = value; }
        private static void SetChartShowStyle(EncViewer.ChartViewer viewer, SymbolShowStyle value) { viewer.ChartShowSyle = value; }
        private static void SetChartShowStandard(EncViewer.ChartViewer viewer, ShowStandard value) { viewer.ChartShowStandard = value; }
        private static void SetColorDisplayMode(EncViewer.ChartViewer viewer, ColorMode value) { viewer.ColorDisplayMode = value; }

        #endregion

        #region Viewer, layers and windows

        private static void RefreshLayer(ChartLayer layer) { layer.Refresh(); }
        private static void RefreshViewer(LayerViewer viewer) { viewer.Refresh(); }
        private static void SetViewerOperation(LayerViewer viewer, Operation operation) { viewer.Operation = operation; }
        private static void ViewerFlyTo(LayerViewer viewer, double b, double l, double scale) { viewer.FlyTo(b, l, scale); }
        private static void ViewerDeleteLayer(LayerViewer viewer, ChartLayer layer) { viewer.DeleteLayer(layer); }
        private static void DisposeLayer(ChartLayer layer) { layer.Dispose(); }
        private static void ClearLayer(ChartLayer layer, bool update) { layer.Clear(update); }
        private static IntPtr GetLayerHdc(ChartLayer layer) { return layer.GetHdc(); }
        private static CoordinateLayer GetViewerCoordinateLayer(LayerViewer viewer) { return viewer.CoordinateLayer; }
        private static Point LayerCoordToScreen(CoordinateLayer layer, PointXY pos) { return layer.CoordToScreen(pos); }
        private static Rectangle GetPixRectangle(LayerViewer viewer) { return viewer.PixRectangle; }
        private static double GetCurrentScale(CoordinateLayer layer) { return layer.CurrentScale; }
        private static Point GetCenterPosition(LayerViewer viewer) { return viewer.CenterPosition; }
        private static void ViewerZoomView(LayerViewer viewer, double scale, Point center) { viewer.ZoomView(scale, center); }
        private static void SetFormOwner(Form form, Form owner) { form.Owner = owner; }
        private static void SetFormLocation(Form form, Point location) { form.Location = location; }
        private static Point ControlToScreen(Control control, Point point) { return control.PointToScreen(point); }
        private static int GetFormHeight(Form form) { return form.Height; }
        private static void SetFormWidth(Form form, int width) { form.Width = width; }
        private static void AddFormClosedHandler(Form form, FormClosedEventHandler handler) { form.FormClosed += handler; }
        private static void ShowForm(Form form) { form.Show(); }

        /// <summary>Redraws the chart for the survey state (ChartRefresh_Click, the chart timers).</summary>
        private void RefreshChartView(BaseSurveyInfo info) { chartLayersViewer.Refresh(); }

        /// <summary>Shows the overlay again for the survey state (the overlay timer).</summary>
        private void UpdateOverlayToScreen(BaseSurveyInfo info) { chartLayersViewer.UpdateToScreen(); }

        #endregion

        #region Lists, points and GDI

        private static int GetPointCount(List<Point> list) { return list.Count; }
        private static int GetRingCount(List<Point[]> list) { return list.Count; }
        private static int IntAbs(int value) { return Math.Abs(value); }
        private static object PointsToArray(List<Point> list) { return list.ToArray(); }
        private static void ClearPointList(List<Point> list) { list.Clear(); }
        private static Point[][] RingListToArray(List<Point[]> list) { return list.ToArray(); }

        /// <summary>The parts of a polyline that lie in the rectangle.</summary>
        private static object ClipPolylineToRect(object points, Rectangle rect)
        {
            return ChartLayer.PixPartPointsTranslate((Point[])points, rect);
        }

        /// <summary>The parts of each ring that lie in the rectangle.</summary>
        private static object ClipRingsToRect(Point[][] rings, Rectangle rect)
        {
            List<Point[]> parts = new List<Point[]>();
            foreach (Point[] ring in rings)
                parts.AddRange(ChartLayer.PixPartPointsTranslate(ring, rect));
            return parts.ToArray();
        }

        private static int GdiRgb(int r, int g, int b) { return GDI.RGB((byte)r, (byte)g, (byte)b); }
        private static int GdiCreatePen(int style, int width, int color) { return GDI.CreatePen(style, width, color); }
        private static int GdiSelectObject(IntPtr hdc, int gdiObject) { return GDI.SelectObject(hdc, gdiObject); }
        private static void GdiMoveTo(IntPtr hdc, int x, int y) { GDI.MoveTo(hdc, x, y); }
        private static void GdiLineTo(IntPtr hdc, int x, int y) { GDI.LineTo(hdc, x, y); }
        private static void GdiDeleteObject(int gdiObject) { GDI.DeleteObject(gdiObject); }

        #endregion

        #region Plan-line offset geometry

        private static PointXY BlhToXy(CoordConvert convert, double b, double l)
        {
            return convert.Blh2xy(b, l);
        }

        private static double DistancePointToSegment(double x, double y, double x1, double y1, double x2, double y2)
        {
            return FunctionOfLine.msDistancePointToSegment(x, y, x1, y1, x2, y2);
        }

        private static double AbsAngle(double angle)
        {
            return Math.Abs(angle);
        }

        /// <summary>Where the foot of the perpendicular from the point falls along the segment: 0 at its start, 1 at its end.</summary>
        private static double PerpendicularFootRatio(PointXY point, PointXY start, PointXY end)
        {
            double dn = end.dNorth - start.dNorth;
            double de = end.dEast - start.dEast;
            double length2 = dn * dn + de * de;
            if (length2 == 0)
                return 0;
            return ((point.dNorth - start.dNorth) * dn + (point.dEast - start.dEast) * de) / length2;
        }

        /// <summary>The foot of the perpendicular from the point on the line through start and end.</summary>
        private static PointXY PerpendicularFoot(PointXY start, PointXY end, PointXY point)
        {
            double t = PerpendicularFootRatio(point, start, end);
            return new PointXY(start.dNorth + (end.dNorth - start.dNorth) * t, start.dEast + (end.dEast - start.dEast) * t);
        }

        #endregion

        #region Survey data and timing

        protected static PPSInfo GetSurveyPps(BaseSurveyInfo info)
        {
            return info.PPS;
        }

        protected static HeadingInfo GetSurveyHeading(BaseSurveyInfo info)
        {
            return info.Heading;
        }

        protected static bool IsPpsValid(PPSInfo pps)
        {
            return pps != null && pps.Valid;
        }

        protected static void AddSurveyHeading(BaseSurveyInfo info, HeadingInfo heading)
        {
            info.AddBuffer(heading);
            info.OnHeadingChanged();
        }

        protected static void AddSurveyCompass(BaseSurveyInfo info, CompassInfo compass)
        {
            info.AddBuffer((RPHInfo)compass);
            info.OnRPHChanged();
        }

        protected static void ResolveLineHeading(SurveyLineManager manager, HeadingInfo heading)
        {
            manager.AddRecord(heading);
        }

        protected static int GetTickCount()
        {
            return Environment.TickCount;
        }

        protected static int AbsValue(int value)
        {
            return Math.Abs(value);
        }

        protected static bool IsFormReady(Control form)
        {
            return form.IsHandleCreated && !form.IsDisposed;
        }

        protected static void InvokeHandler(Control form, EventHandler handler)
        {
            form.BeginInvoke(handler, form, EventArgs.Empty);
        }

        /// <summary>Shows a heading the two GNSS antennas gave; subclasses show it their way.</summary>
        protected virtual void GpsHeadingUpdated(object sender, EventArgs e)
        {
        }

        protected virtual void CompassHeadingUpdated(object sender, EventArgs e)
        {
        }

        protected virtual void CompassAttitudeUpdated(object sender, EventArgs e)
        {
        }

        protected virtual void AziHeadingUpdated(object sender, EventArgs e)
        {
        }

        #endregion

        #region Designer handlers and the window's own helpers

        /// <summary>The search button: a double click on the chart then shows what lies there.</summary>
        private void toolStripButtonSearch_Click(object sender, EventArgs e)
        {
            chartLayersViewer.Operation = Operation.PropertyWaterLogNode;
            UpdateViewerCursor();
        }

        /// <summary>The chart takes the keyboard (zoom keys, arrows) once the mouse is over it.</summary>
        private void chartLayersViewer_MouseEnter(object sender, EventArgs e)
        {
            chartLayersViewer.Focus();
        }

        private void chartLayersViewer_Resize(object sender, EventArgs e)
        {
            OnWorkAreaChnaged(sender, e);
        }

        /// <summary>The tool bar takes the focus on hover, so the first click on a button acts.</summary>
        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            toolStrip1.Focus();
        }

        private void BaseForm_Activated(object sender, EventArgs e)
        {
            OnWindowStateChanged(sender, e);
        }

        private void BaseForm_Deactivate(object sender, EventArgs e)
        {
        }

        /// <summary>A point of the work area (client coordinates) on the screen.</summary>
        protected Point WorkAreaToScreen(Point point)
        {
            return PointToScreen(point);
        }

        /// <summary>The chart's scale in the status bar.</summary>
        private void chartViewerShowScale()
        {
            toolStripStatusLabel5.Text = "1:" + ((long)chartLayersViewer.CoordinateLayer.CurrentScale).ToString();
        }

        /// <summary>
        /// The window's start behind the licence: the chart library (ChartDataInit). The plan-line window calls
        /// it before it builds its own controls.
        /// </summary>
        protected void InitBaseForm()
        {
            ChartDataInit();
        }

        /// <summary>Ends the edit of the selected mark: it is saved and let go, its tool window closes.</summary>
        private void CancelEdit()
        {
            editMark.IsSeleted = false;
            editMark.InEdit = false;
            editMark = null;
            if (markToolForm != null)
            {
                // The viewer stays in edit mode: the next click selects another mark.
                markToolForm.FormClosed -= new FormClosedEventHandler(markToolForm_FormClosed);
                markToolForm.Close();
                markToolForm = null;
            }
            markLayer.MarkLayerData.Save();
            markLayer.Refresh();
            chartLayersViewer.Invalidate();
        }

        /// <summary>The plan-line window's points changed: the drawing layer shows them.</summary>
        private void lineSetForm_LinePointsChanged(object sender, PointXY[] points)
        {
            if (lineChartLayer == null)
                return;
            lineChartLayer.Tag = new List<PointXY>(points);
            lineChartLayer.Refresh();
            chartLayersViewer.Refresh();
        }

        #endregion
    }
}
