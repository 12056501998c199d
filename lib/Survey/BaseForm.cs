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
    /// What the pieces of BaseForm use and no piece holds: the fields they name by their obfuscated names, and
    /// the helpers and forwarders they call (each does what its callers need, by the readable member it forwards to).
    /// </summary>
    public partial class BaseForm
    {
        /// <summary>The measuring layer; its Tag holds the measured polylines.</summary>
        private ChartLayer TpkkRvNYZL;
        /// <summary>The layer highlighting the feature chosen in the search window; its Tag holds the feature.</summary>
        private ChartLayer JLikd9Q67P;
        private DragMode oAGkCu52yU;
        private DragMode rFqkvHZreG;
        private DragMode KmJkIPZJ8d;
        /// <summary>Whether a new mark's nodes snap to the ends of other line marks.</summary>
        private bool cJSklgbfN0;
        /// <summary>While the chart redraws.</summary>
        private bool hgmkBIiOh1;
        /// <summary>While the overlay redraws.</summary>
        private bool J0ukue3177;
        /// <summary>When the chart and the overlay last redrew (Environment.TickCount).</summary>
        private int QAykc8Esy0;
        private int i3GkVmDN2M;
        /// <summary>Whether the viewer cursors are built.</summary>
        private bool Oq3kPOZkQS;
        private EventHandler I6ykjFdKHn;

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

        private static MapParams nEfhENSnHmRc3OYTHa(Mariner.ParamGather gather)
        {
            return gather.mapparams;
        }

        private static void ehp5p4gvdQhGcb8AHB(Mariner.ParamGather gather, MapParams value)
        {
            gather.mapparams = value;
        }

        private static void PrWNKQqMj2a12p0r71(Mariner.ParamGather gather)
        {
        }

        private static void taX6qxu2b4WZPWHl0q(Mariner.ParamGather gather, Mariner.ParamGather.UpdateParamsHandler handler)
        {
            gather.ApplyUpdataParams += handler;
        }

        private static void KJjvujZFr8Sim5e9JA(EncViewer.ChartViewer viewer, MapInfo[] maps)
        {
            viewer.LoadChart(maps);
        }

        private static void M1njUcYZGVYFhHVtZ3(ChartLayer layer, bool show)
        {
            layer.Visible = show;
        }

        private static void l2mfJvWr3vJZUj4QPv(EncViewer.ChartViewer viewer, float value) { viewer.Deep_Contour = value; }
        private static void aojl9fz1k1NEEpZpvv(EncViewer.ChartViewer viewer, bool value) { viewer.Two_shades = value; }
        private static void i6l0GAtwP7CFMSZc4ZF(EncViewer.ChartViewer viewer, float value) { viewer.SafeDepth = value; }
        private static void AD3VlQttRGxlDKhxdvX(EncViewer.ChartViewer viewer, bool value) { viewer.Lights_viewer = value; }
        private static void IjFBjjthkr27T8ZVIdx(EncViewer.ChartViewer viewer, bool value) { viewer.Shallow_pattern = value; }
        private static void GTWt5QtMOdLWpKPLDbj(EncViewer.ChartViewer viewer, SymbolShowStyle value) { viewer.ChartShowSyle = value; }
        private static void Aw7FOltR9TCbb4RVxeu(EncViewer.ChartViewer viewer, ShowStandard value) { viewer.ChartShowStandard = value; }
        private static void WbfpjrtUisQuCIw3m94(EncViewer.ChartViewer viewer, ColorMode value) { viewer.ColorDisplayMode = value; }

        #endregion

        #region Viewer, layers and windows

        private static void rNjQqCtxHFlypCAaSsF(ChartLayer layer) { layer.Refresh(); }
        private static void EqCBSZcSCYfZREPXLi(LayerViewer viewer) { viewer.Refresh(); }
        private static void UW7pyRCU2jteJjyEHI(LayerViewer viewer, Operation operation) { viewer.Operation = operation; }
        private static void Bsdky1L4JMGCNiYR2l(LayerViewer viewer, double b, double l, double scale) { viewer.FlyTo(b, l, scale); }
        private static void dANxdQt5rA4c1uxNHHP(LayerViewer viewer, ChartLayer layer) { viewer.DeleteLayer(layer); }
        private static void z0AFontGq4ieLiymBHa(ChartLayer layer) { layer.Dispose(); }
        private static void AGqHLutmb7y1TjuVEnN(ChartLayer layer, bool update) { layer.Clear(update); }
        private static IntPtr CyiPJAtBXX7Hve2jEcT(ChartLayer layer) { return layer.GetHdc(); }
        private static CoordinateLayer VCjQ7Jpq27fJ1HFm7d(LayerViewer viewer) { return viewer.CoordinateLayer; }
        private static Point cakS4vt8cVdXPB8aKd6(CoordinateLayer layer, PointXY pos) { return layer.CoordToScreen(pos); }
        private static Rectangle jMsqcEt0M8HOhLgRG8Y(LayerViewer viewer) { return viewer.PixRectangle; }
        private static double Q6uot0UbQg8etTfDYMM(CoordinateLayer layer) { return layer.CurrentScale; }
        private static Point TRqS9KMZYrrSQZJYH9e(LayerViewer viewer) { return viewer.CenterPosition; }
        private static void eUvQcaUNyPu86AduwJh(LayerViewer viewer, double scale, Point center) { viewer.ZoomView(scale, center); }
        private static void VTPrxfOaSYOB3O4iaj(Form form, Form owner) { form.Owner = owner; }
        private static void TUH60fiavqik82ZBay(Form form, Point location) { form.Location = location; }
        private static Point egaqHOId8NN76IAiL0(Control control, Point point) { return control.PointToScreen(point); }
        private static int TZacqWsvpmFlkgI7Xg(Form form) { return form.Height; }
        private static void C6bikno5k4LH1AZPCF(Form form, int width) { form.Width = width; }
        private static void YwH5RfyIRV3glewjb0(Form form, FormClosedEventHandler handler) { form.FormClosed += handler; }
        private static void m85HM74bTVCLppjBMm(Form form) { form.Show(); }

        /// <summary>Redraws the chart for the survey state (ChartRefresh_Click, the chart timers).</summary>
        private void Q9NTRBkCufPEWWXAIo2(BaseSurveyInfo info) { chartLayersViewer.Refresh(); }

        /// <summary>Shows the overlay again for the survey state (the overlay timer).</summary>
        private void hNAic7kL3JD2XxLEVrC(BaseSurveyInfo info) { chartLayersViewer.UpdateToScreen(); }

        #endregion

        #region Lists, points and GDI

        private static int sUeVKetl3vCmuKHH62o(List<Point> list) { return list.Count; }
        private static int DpJlCctrloAJPcBd60P(List<Point[]> list) { return list.Count; }
        private static int dt2LqddPObAmPx3mIO(int value) { return Math.Abs(value); }
        private static object p4uHoktdUoPFFGPobly(List<Point> list) { return list.ToArray(); }
        private static void dgEgBXtK5pCCUPBv7Kb(List<Point> list) { list.Clear(); }
        private static Point[][] HWrOVItVgdYesKvEpfx(List<Point[]> list) { return list.ToArray(); }

        /// <summary>The parts of a polyline that lie in the rectangle.</summary>
        private static object A3rGFatvyEV14uDg8OW(object points, Rectangle rect)
        {
            return ChartLayer.PixPartPointsTranslate((Point[])points, rect);
        }

        /// <summary>The parts of each ring that lie in the rectangle.</summary>
        private static object RDo2FBtbQwqx6RxNNYE(Point[][] rings, Rectangle rect)
        {
            List<Point[]> parts = new List<Point[]>();
            foreach (Point[] ring in rings)
                parts.AddRange(ChartLayer.PixPartPointsTranslate(ring, rect));
            return parts.ToArray();
        }

        private static int quQMpLtN7fa2EfPtVe1(int r, int g, int b) { return GDI.RGB((byte)r, (byte)g, (byte)b); }
        private static int WxVZkHtalGF1N440XTN(int style, int width, int color) { return GDI.CreatePen(style, width, color); }
        private static int gZBTiNtXvridxMHxK7A(IntPtr hdc, int gdiObject) { return GDI.SelectObject(hdc, gdiObject); }
        private static void fRuUZntDev4n1UcsDhi(IntPtr hdc, int x, int y) { GDI.MoveTo(hdc, x, y); }
        private static void Yh3PejtnmA9jwFacbe3(IntPtr hdc, int x, int y) { GDI.LineTo(hdc, x, y); }
        private static void JXq966tAcxbbUFHFv4c(int gdiObject) { GDI.DeleteObject(gdiObject); }

        #endregion

        #region Plan-line offset geometry

        private static PointXY Q2emouMNlRLsxREh1HL(CoordConvert convert, double b, double l)
        {
            return convert.Blh2xy(b, l);
        }

        private static double sIIyjdU3gG7xJsEtH0M(double x, double y, double x1, double y1, double x2, double y2)
        {
            return FunctionOfLine.msDistancePointToSegment(x, y, x1, y1, x2, y2);
        }

        private static double yQVPMWMDw5aKlF6VDDW(double angle)
        {
            return Math.Abs(angle);
        }

        /// <summary>Where the foot of the perpendicular from the point falls along the segment: 0 at its start, 1 at its end.</summary>
        private static double Nx39SqUZZA66dXxeaCQ(PointXY point, PointXY start, PointXY end)
        {
            double dn = end.dNorth - start.dNorth;
            double de = end.dEast - start.dEast;
            double length2 = dn * dn + de * de;
            if (length2 == 0)
                return 0;
            return ((point.dNorth - start.dNorth) * dn + (point.dEast - start.dEast) * de) / length2;
        }

        /// <summary>The foot of the perpendicular from the point on the line through start and end.</summary>
        private static PointXY TaGo9KUYRycqMHyTZiL(PointXY start, PointXY end, PointXY point)
        {
            double t = Nx39SqUZZA66dXxeaCQ(point, start, end);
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
