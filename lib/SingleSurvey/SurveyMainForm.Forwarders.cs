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
    /// The one-line forwarders the pieces of the window call under obfuscated names, each onto the member
    /// it stands for: tool bar menu checks, the placing of the tool windows, the chart view's scale and
    /// centre, the simulated fix's survey info and the plan-line layer.
    /// </summary>
    public partial class SurveyMainForm
    {
        private static bool ofSRFGchLK9vWpk0927(ToolStripMenuItem item) { return item.Checked; }
        private static void D4NoNxcDpv9xa5vmRpK(ToolStripMenuItem item, bool check) { item.Checked = check; }
        private bool T1N0v4xxuG(Size iconSize, bool showText) { return ApplyToolStripIconSize(iconSize, showText); }
        private bool b390KDP5gh(bool showText) { return ApplyToolStripDisplayMode(showText); }
        private void sOl0btM193(bool showBackground) { SetToolItemBackground(showBackground); }

        private static bool POZQH8PP8Q909iiUDw5(Control form) { return form.Visible; }
        private static void LedRDNCfMwgp1GDRSf9(Control form, bool visible) { if (form != null) form.Visible = visible; }
        private static void UpXC64cQ26Nx6bbfFJu(Control form, Point location) { form.Location = location; }
        private static Point CO5Asbcbe2cRiJeoeBP(Control control, Point point) { return control.PointToScreen(point); }
        private static int ihBcLePN2LxMMfJgLYA(Control form) { return form.Width; }
        private static void keQ14Ycd8rFCS7LHF8T(Control form, int height) { form.Height = height; }
        private static Size vMug3ycsQhFqoRDH08k(Control form) { return form.ClientSize; }
        private static int myUmb6PK28iQwmt1G9Z(int a, int b) { return Math.Min(a, b); }

        private static CoordinateLayer CDCprLePe6tV1DxThCC(LayerViewer viewer) { return viewer.CoordinateLayer; }
        private static int KyMS4LTyUugbg38teiv(CoordinateLayer layer) { return (int)layer.CurrentScale; }
        private static Point Khl6AWTu6NgJrw9gfUf(LayerViewer viewer) { return viewer.CenterDevicePoint; }
        private static PointXY D59RcYCT2anibkCejj9(CoordinateLayer layer, Point point) { return layer.ScreenToCoord(point); }
        private static void Ga62a2THSPKRhKcageR(LayerViewer viewer) { viewer.SuspendLayout(); }
        private static void JUFwR8ckt0oSXSp6cXQ(LayerViewer viewer, double b, double l, int scale) { viewer.FlyTo(b, l, scale); }
        private static void jv4sOaTtVcSiw5Tx9aO(LayerViewer viewer) { viewer.ResumeLayout(); }
        private static void lCxfDWCmg123agFqMnK(LayerViewer viewer) { viewer.Refresh(); }
        private static void fdlksjLj3kSt3sUswpR(LayerViewer viewer) { viewer.Refresh(); }
        private static int zdBhX5e8suNSlGxVBYw(int value) { return Math.Abs(value); }
        private static int u0f19GlBKEM4GkqR8Zs() { return Environment.TickCount; }

        private static PLManager fjEQ3wLiyvedY4GoTc0(PLineLayer layer) { return layer.PlanManager; }
        private static void saUK9KctIuJtqKAoLWJ(PLManager manager, Line line) { manager.ReComputeLines(line.Container); }
        private static void u1a7ApTE3aVK4nXyi0O(PLineLayer layer, Line line) { layer.CatchPlanLine = line; }
        private static bool riJU3Ac6onIHEGJ5pMl(Form toolForm) { return toolForm.Visible; }
        private void xERAL2c93rkgFWSZ6wt(SurveyMainForm form) { form.CloseCurrentToolForm(); }
        private static string uQNhfncxgANd37vGZJW() { return Resources.TipAddLinePoint; }
        private static string Rt76bCcJBOCbh5i8Q69() { return Resources.TipEmendLine; }
        private static string yrHo67cjHP6fNC9mFCD() { return Resources.TipOptimizeLine; }

        private static void Shi17Tl1ILhptO7jYit(BaseSurveyInfo info, HeadingInfo heading) { info.AddBuffer(heading); }
        private static void RdtaNqCBUQ5eSt0dnk1(BaseSurveyInfo info) { info.OnHeadingChanged(); }
        private static void OJG4fEUb6uI4UJW7HTp(BaseSurveyInfo info) { info.OnHeadingChanged(); }
        private static object awV4mGlHMA8IShy7l4R(BaseSurveyInfo info, GPSInfo fix) { return info.GetTrackRecord(fix); }
        private static object YThQ6KliahePibi3xEK(GPSInfo fix) { return fix.Clone(); }
        private static void KZjYpdTlqGHH0k4Tgo2(BaseSurveyInfo info, GPSInfo fix) { info.Position = fix; }
        private static object pFAvXLY1dV0Fnad2yhe(BaseSurveyInfo info) { return info.Position; }
        private static void GYTMJuQTRwndaxCLKqm(SingleSurveyLib.SingleSurveyInfo info) { info.OnSingleSounderChanged(); }

        // The layout file to load at start (SurveyMainForm.LoadEvents.cs LoadLayout): <layout folder>, a sub-folder and
        // <current layout name><extension>, the sub-folder and extension from the hidden table.
        private static object CGeUj9CoaiSxLHkEnNB(string a, string b, string c) { return System.IO.Path.Combine(a, b, c); }
        private static string qN5LwVTPJUGaRMCtyum() { return FileOperationService.GetLayoutBaseDir(); }
        private static object q1ARqMCDYdsoEIxfxOs(HCollector.FunctionClass.LayoutPersistor persistor) { return persistor.CurDisplay; }
        private static object kiAnYNCa6KOMrRrvKJc(object display) { return ((DisplayConfig)display).CurrentLayoutName; }
        private static bool x3wDo9C543qiR2DKkXZ(HCollector.FunctionClass.LayoutPersistor persistor, string file) { return persistor.LoadLayout(file); }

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
