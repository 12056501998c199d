using System;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using ControlLib;
using HCollector.DataSturct;
using SingleSurvey.Properties;
using SingleSurveyLib;
using SurveyLib;

namespace SingleSurvey
{
    /// <summary>
    /// The window's start-up as its pieces imply (SetEvent: the Load handlers of SurveyMainForm.LoadEvents.cs, which
    /// start the survey and the devices through InitLayoutEvent), the state objects the dongle watchers
    /// (SurveyMainForm.StatusDisplay.cs) hand to the window, and the forwarders those pieces call under obfuscated names.
    /// </summary>
    public partial class SurveyMainForm
    {
        /// <summary>Whether a window layout is shown as code rather than loaded (the constructor's argument).</summary>
        private bool isShowAsCode;

        /// <summary>Whether the close prompt after a lost dongle has been shown.</summary>
        private bool isClosePrompted;

        /// <summary>
        /// Joins the start-up: when the window loads, its map, layers, grid, plan lines and marks are set up
        /// (SurveyMainForm_Load), then the survey lines are read and the devices opened (InitLayoutEvent), and
        /// the tool bar icons follow the theme (InitIconTheme); the chart's mouse moves reach the window's tools
        /// (SurveyMainForm.FormEvents.cs).
        /// </summary>
        private void SetEvent()
        {
            Load += new EventHandler(SurveyMainForm_Load);
            Load += new EventHandler(delegate { InitLayoutEvent(); });
            Load += new EventHandler(InitIconTheme);
            chartLayersViewer.MouseMove += new MouseEventHandler(chartLayersViewer_MouseMove);
        }

        /// <summary>While the window lives (the dongle watchers' loop condition).</summary>
        private static bool fIAmkuqzI34CuQvaObL(Control form) { return form.IsHandleCreated && !form.IsDisposed; }

        /// <summary>Runs a handler on the window's thread.</summary>
        private static void IcmNTOlXKlI8tPmS73o(Control form, EventHandler handler) { form.Invoke(handler, form, EventArgs.Empty); }

        private static void jyMAS8qpniSYbUkHGwO(ToolStripItem item, bool enabled) { item.Enabled = enabled; }
        private static void mWdYN8eqMh8EHwi2DVT(ToolStripItem item, Image image) { item.Image = image; }
        private static void IrRZIHeTsfQRQ75Dg38(ToolStripItem item, string text) { item.Text = text; }
        private static void l9ova7Cc01yWHrvJ0ay(ChartLayer layer, bool show) { layer.CanShow = show; }
        private static void Mk9Uw1CnFdnanE6c1Jy(Form form) { form.Close(); }
        private static Image a0i6R1TRO1oxhIcZw55() { return Resources.RecordStartImage; }
        private static string sqdClnTVOyIvVbTYNwB() { return Resources.RecordStartText; }
        private static string zNFAGVCNmGyjgF0Xn67() { return Resources.ExitConfirmText; }
        private static string inCwgWTA0609YUuAQiw() { return Resources.TipCaption; }

        private static void InvalidateLayer(ChartLayer layer) { layer.Invalidate(); }
        private static void InvalidateViewerMap(LayerViewer viewer) { viewer.InvalidateMap(); }

        // The fix quality names of the status bar.
        private static string GetQualityUnknownText() { return Resources.GpsQualityUnknown; }
        private static string GetQualitySingleText() { return Resources.GpsQualitySingle; }
        private static string GetQualityDifferentialText() { return Resources.GpsQualityDifferential; }
        private static string GetQualityRtkFixedText() { return Resources.GpsQualityRtkFixed; }
        private static string GetQualityRtkFloatText() { return Resources.GpsQualityRtkFloat; }
        private static string GetQualityEstimateText() { return Resources.GpsQualityEstimate; }
        private static string GetQualityManualText() { return Resources.GpsQualityManual; }

        // The yaw bar: port half, starboard half, outline, texts, pointer, and its caption.
        private static Color GetColorRed() { return Color.Red; }
        private static Color GetColorGreen() { return Color.Green; }
        private static Pen GetPenBlack() { return Pens.Black; }
        private static Brush GetBrushBlack() { return Brushes.Black; }
        private static Brush GetBrushYellow() { return Brushes.Yellow; }
        private static int GetTextLength(string text) { return text.Length; }
        private static string GetYawCaption() { return Resources.YawCaption; }

        /// <summary>A hidden string table (sentence prefixes, separators, number formats, font and file names): no text.</summary>
        private static string YsQADVep6TfJ95nwuhs(int id) { return string.Empty; }

        /// <summary>The state of one minute's dongle check (SurveyMainForm.WatchDongle).</summary>
        private sealed class n
        {
            public SurveyMainForm bm;
            public string message;
        }

        /// <summary>The prompt after a failed check: stops recording and asks whether to close.</summary>
        private sealed class p
        {
            public n bn;
            public bool result;

            internal void bo(object sender, EventArgs e)
            {
                result = bn.bm.StopRecordAndPromptClose(bn.message);
            }
        }

        /// <summary>The state of one second's recording check (SurveyMainForm.WatchRecordDongle).</summary>
        private sealed class q
        {
            public SurveyMainForm bp;
            public string message;

            internal void bq(object sender, EventArgs e)
            {
                bp.StopRecordOnDogLost(message);
            }
        }

        /// <summary>The window a deferred record send (RecordSender) belongs to.</summary>
        private sealed class RecordSenderOwner
        {
            public SurveyMainForm form;
        }
    }
}
