using System;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using ControlLib;
using HCollector.DataSturct;
using SingleSurvey.Properties;
using SurveyLib;

namespace SingleSurvey
{
    /// <summary>
    /// The one-line forwarders the pieces of the window call, each onto the member
    /// it stands for: tool bar menu checks, the placing of the tool windows, the chart view's scale and
    /// centre, the simulated fix's survey info and the plan-line layer.
    /// </summary>
    public partial class SurveyMainForm
    {
        private static bool IsMenuItemChecked(ToolStripMenuItem item) { return item.Checked; }
        private static void SetMenuItemChecked(ToolStripMenuItem item, bool check) { item.Checked = check; }
        private bool SetToolStripIconSize(Size iconSize, bool showText) { return ApplyToolStripIconSize(iconSize, showText); }
        private bool SetToolStripDisplayMode(bool showText) { return ApplyToolStripDisplayMode(showText); }
        private void SetToolItemBackgroundShown(bool showBackground) { SetToolItemBackground(showBackground); }

        private static bool IsFormVisible(Control form) { return form.Visible; }
        private static void SetFormVisible(Control form, bool visible) { if (form != null) form.Visible = visible; }
        private static void MoveFormTo(Control form, Point location) { form.Location = location; }
        private static Point PointToScreenOf(Control control, Point point) { return control.PointToScreen(point); }
        private static int GetFormWidth(Control form) { return form.Width; }
        private static void SetFormHeight(Control form, int height) { form.Height = height; }
        private static Size GetFormClientSize(Control form) { return form.ClientSize; }
        private static int MinOfTwo(int a, int b) { return Math.Min(a, b); }

        private static CoordinateLayer GetViewerCoordinateLayer(LayerViewer viewer) { return viewer.CoordinateLayer; }
        private static int GetLayerScale(CoordinateLayer layer) { return (int)layer.CurrentScale; }
        private static Point GetViewerCenterPoint(LayerViewer viewer) { return viewer.CenterDevicePoint; }
        private static PointXY ScreenToLayerCoord(CoordinateLayer layer, Point point) { return layer.ScreenToCoord(point); }
        private static void SuspendViewerLayout(LayerViewer viewer) { viewer.SuspendLayout(); }
        private static void FlyViewerTo(LayerViewer viewer, double b, double l, int scale) { viewer.FlyTo(b, l, scale); }
        private static void ResumeViewerLayout(LayerViewer viewer) { viewer.ResumeLayout(); }
        private static void RefreshChartViewer(LayerViewer viewer) { viewer.Refresh(); }
        private static void RefreshLayerViewer(LayerViewer viewer) { viewer.Refresh(); }
        private static int AbsOf(int value) { return Math.Abs(value); }
        private static int GetEnvironmentTicks() { return Environment.TickCount; }

        private static PLManager GetPlanManager(PLineLayer layer) { return layer.PlanManager; }
        private static void RecomputeLineContainer(PLManager manager, Line line) { manager.ReComputeLines(line.Container); }
        private static void u1a7ApTE3aVK4nXyi0O(PLineLayer layer, Line line) { layer.CatchPlanLine = line; }
        private static bool IsToolFormVisible(Form toolForm) { return toolForm.Visible; }
        private void CloseToolFormOf(SurveyMainForm form) { form.CloseCurrentToolForm(); }
        private static string GetTipAddLinePoint() { return Resources.TipAddLinePoint; }
        private static string GetTipEmendLine() { return Resources.TipEmendLine; }
        private static string GetTipOptimizeLine() { return Resources.TipOptimizeLine; }

        private static void AddHeadingToBuffer(BaseSurveyInfo info, HeadingInfo heading) { info.AddBuffer(heading); }
        private static void RaiseHeadingChanged(BaseSurveyInfo info) { info.OnHeadingChanged(); }
        private static void NotifyHeadingChanged(BaseSurveyInfo info) { info.OnHeadingChanged(); }
        private static object GetTrackRecordOf(BaseSurveyInfo info, GPSInfo fix) { return info.GetTrackRecord(fix); }
        private static object CloneFix(GPSInfo fix) { return fix.Clone(); }
        private static void SetSurveyPosition(BaseSurveyInfo info, GPSInfo fix) { info.Position = fix; }
        private static object GetSurveyPosition(BaseSurveyInfo info) { return info.Position; }
        private static void RaiseSingleSounderChanged(SingleSurveyLib.SingleSurveyInfo info) { info.OnSingleSounderChanged(); }

        // The layout file to load at start (SurveyMainForm.LoadEvents.cs LoadLayout): <layout folder>, a sub-folder and
        // <current layout name><extension>, the sub-folder and extension from the hidden table.
        private static object CombineLayoutPath(string a, string b, string c) { return System.IO.Path.Combine(a, b, c); }
        private static string GetLayoutBaseFolder() { return FileOperationService.GetLayoutBaseDir(); }
        private static object GetPersistorDisplay(HCollector.FunctionClass.LayoutPersistor persistor) { return persistor.CurDisplay; }
        private static object GetDisplayLayoutName(object display) { return ((DisplayConfig)display).CurrentLayoutName; }
        private static bool LoadLayoutFile(HCollector.FunctionClass.LayoutPersistor persistor, string file) { return persistor.LoadLayout(file); }

        /// <summary>The layers the chart holds besides the map: the cursors, then the plan-line layer (Survey BaseForm).</summary>
        private void AddLayers()
        {
            CallInitViewerCursor(this);
            CallPlanLineInit(this);
        }

        /// <summary>Writes the survey line being recorded to its file.</summary>
        private void ToolStripButtonFileSave_Click(object sender, EventArgs e)
        {
            ((SingleSurveyLib.SingleSurveyLineManager)surveyLineManager).FlushBuffer();
        }
    }
}
