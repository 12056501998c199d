using System;
using System.Drawing;
using System.Windows.Forms;
using SingleSurvey.Properties;
using SurveyLib;

namespace SingleSurvey
{
    /// <summary>
    /// What the ship layer's redraw (SurveyMainForm.ShipRedraw.cs) and the navigation and layout handlers
    /// (SurveyMainForm.ToolWindows.cs, .LineButtons.cs) call and no piece holds.
    /// </summary>
    public partial class SurveyMainForm
    {
        /// <summary>Which work device's offset a portable system's navigation applies (0: none).</summary>
        private int fwClickValue;

        private int getFWClickValue() { return fwClickValue; }

        /// <summary>Shows a window the survey window opens: it is handed on to the container (SendDockForm).</summary>
        private void ShowDockForm(Form form, EventArgs e)
        {
            EventHandler handler = SendDockForm;
            if (handler != null)
            {
                handler(form, e);
            }
        }

        private void cameraPreview_FormClosed(object sender, FormClosedEventArgs e)
        {
            AlertInfo_FormClosed(sender, e);
        }

        /// <summary>Leaves the chart's current tool, so that a layout is applied in the plain pan state.</summary>
        private void ResetActionType()
        {
            CloseCurrentToolForm();
            chartLayersViewer.Operation = Collector.Operation.Pan;
        }

        private void RefreshSurveyData(object sender, EventArgs e)
        {
            surveyLineLayer.Invalidate();
            chartLayersViewer.Refresh();
        }

        private void RefreshSurveyState(object sender, EventArgs e)
        {
            shipLayer.Invalidate();
            chartLayersViewer.Refresh();
        }

        /// <summary>Shown once, the first time the chart has been drawn: the view takes in all the data.</summary>
        private void FirstView()
        {
            chartLayersViewer.OnRedraw -= new ControlLib.LayerViewer.Redraw(FirstView);
            BeginInvoke(new EventHandler(toolStripButtonZoomAll_Click));
        }

        /// <summary>Whether no line is open: the switch-line button, on while one is, is off.</summary>
        private bool IsStopped() { return !IsLineSwitchStatus(); }

        /// <summary>Whether a line can be switched now.</summary>
        private bool IsLineSwitchStatus() { return toolStripButtonSwitchLine.Enabled; }

        /// <summary>Azimuth in radians, clockwise from north, from the first position to the second.</summary>
        private double GetLineAzimuth(double b1, double l1, double b2, double l2) { return GetAzimuth(b1, l1, b2, l2) / 180.0 * Math.PI; }
    }

    /// <summary>Texts of the survey status the ship layer draws: shown as written.</summary>
    internal static class DCLanguage
    {
        public static string OutputWords(string text) { return text; }
    }

    /// <summary>Draws a text readable on any chart: a halo of the background's colour under it.</summary>
    internal static class DrawTextHelper
    {
        public static void DrawTextWithMask(Graphics graphics, string text, Font font, Brush brush, Point location)
        {
            Color color = brush is SolidBrush ? ((SolidBrush)brush).Color : Color.Black;
            using (Brush mask = new SolidBrush(color.GetBrightness() > 0.5f ? Color.Black : Color.White))
            {
                for (int dx = -1; dx <= 1; dx++)
                    for (int dy = -1; dy <= 1; dy++)
                        if (dx != 0 || dy != 0)
                            graphics.DrawString(text, font, mask, location.X + dx, location.Y + dy);
            }
            graphics.DrawString(text, font, brush, location);
        }
    }

    internal static class DigitalExtension
    {
        /// <summary>The value kept to the given number of decimals (at most 15).</summary>
        public static double ToDigital(this double value, int decimals) { return Math.Round(value, Math.Min(decimals, 15)); }
    }

    /// <summary>The survey state of the plan lines: a collected line is shown selected.</summary>
    internal static class LinesViewer
    {
        internal static class CollectLines
        {
            internal static void ChangeTraceState(Line line, TraceStateType state)
            {
                if (line != null)
                {
                    line.Selected = state == TraceStateType.Collected;
                }
            }
        }
    }

    /// <summary>The window layout files: &lt;settings folder&gt;\Layout\&lt;name&gt;.xml, as LayoutPersistor keeps them.</summary>
    internal static class FileOperationService
    {
        public static string GetLayoutBaseDir()
        {
            string path = HCollector.DataSturct.HiMaxSys.Config.Path;
            return path.EndsWith("\\") || path.EndsWith("/") ? path : path + System.IO.Path.DirectorySeparatorChar;
        }
    }

    /// <summary>The font of the survey window's menus.</summary>
    internal static class FontDefs
    {
        public static string Name { get { return Resources.SongTi; } }
    }
}
