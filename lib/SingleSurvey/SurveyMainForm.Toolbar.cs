using System.Drawing;
using System.Windows.Forms;
using ControlLib;
using HCollector.Controls;
using SingleSurvey.Properties;
using SingleSurveyLib;
using SurveyLib;

namespace SingleSurvey
{
    /// <summary>
    /// The tool bar helpers the record, stop and up-mode handlers (SurveyMainForm.RecordButtons.cs) call: the faces of
    /// the buttons in each state, and the calls onto the survey line manager and the plan-line layer.
    /// </summary>
    public partial class SurveyMainForm
    {
        private static void SetItemText(ToolStripItem item, string text) { item.Text = text; }
        private static string GetItemText(ToolStripItem item) { return item.Text; }
        private static void SetItemImage(ToolStripItem item, Image image) { item.Image = image; }
        private static void SetItemEnabled(ToolStripItem item, bool enabled) { item.Enabled = enabled; }
        private static void SetItemVisible(ToolStripItem item, bool visible) { item.Visible = visible; }
        private static void SetItemFont(ToolStripItem item, Font font) { item.Font = font; }
        private static Font GetItemFont(ToolStripItem item) { return item.Font; }
        /// <summary>
        /// Disposes a font the record button had been given. The button's first font is the tool bar's own (an item
        /// without a font of its own shows its tool bar's), which the tool bar and its other items still use: that
        /// one stays.
        /// </summary>
        private void DisposeFont(Font font) { if (font != toolStrip1.Font) font.Dispose(); }
        private static void SetButtonForeColor(ToolStripItem item, Color color) { item.ForeColor = color; }
        private static void SetLabelForeColor(ToolStripItem item, Color color) { item.ForeColor = color; }
        private static Color GetThemeForeColor(ThemeStyle theme) { return theme.Text_forecolor; }
        private static void ShowMessage(string text) { MessageBox.Show(text); }

        /// <summary>Checks the menu item of the chosen up mode and unchecks the others of its menu.</summary>
        private static void CheckMenuItem(ToolStripMenuItem item, object sender)
        {
            if (item.Owner != null)
            {
                foreach (ToolStripItem other in item.Owner.Items)
                {
                    if (other is ToolStripMenuItem)
                    {
                        ((ToolStripMenuItem)other).Checked = other == item;
                    }
                }
            }
            item.Checked = true;
        }

        private static Image GetHeadUpImage() { return Resources.toolButtonUp; }
        private static Image GetNorthUpImage() { return Resources.up; }
        private static Image GetLineUpImage() { return Resources.select_line; }
        private static Image GetNorthUpLineImage() { return Resources.up; }
        private static string GetHeadUpText() { return Resources.HeadUpText; }
        private static string GetNorthUpText() { return Resources.StrNorthUp; }
        private static string GetLineUpText() { return Resources.LineUpText; }
        private static string GetNoCatchLineMessage() { return Resources.NoCatchLine; }

        private static Image GetRecordImage() { return Resources.RecordStartImage; }
        private static string GetRecordText() { return Resources.RecordStartText; }
        private static Image GetRecordingImage() { return Resources.RecordOn; }
        private static string GetRecordingText() { return Resources.RecordStopText; }
        private static Color GetRecordingColor() { return Color.Red; }
        private static Color GetNotRecordingColor() { return SystemColors.ControlText; }
        private static string GetRecordingStatusText() { return Resources.RecordingText; }
        private static string GetNotRecordingStatusText() { return Resources.NotRecordingText; }
        private static Image GetPauseImage() { return Resources.RecordOff; }
        private static string GetPauseText() { return Resources.PauseText; }
        private static Image GetResumeImage() { return Resources.RecordOn; }
        private static string GetResumeText() { return Resources.ResumeText; }
        private static string GetStopRecordPrompt() { return Resources.StopRecordPrompt; }
        private static string GetPromptCaption() { return Resources.TipCaption; }
        private static string GetLineNameMessage() { return Resources.LineNotCreated; }

        /// <summary>Texts of the record buttons: a hidden table, no text.</summary>
        private static string DecryptString(int id) { return string.Empty; }

        private static void RotateChartView(LayerViewer viewer, double angle, Point center) { viewer.RotateScreen(angle, center); }
        private static Point GetChartViewCenter(LayerViewer viewer) { return viewer.CenterDevicePoint; }

        private static PLManager GetPlanLines(PLineLayer layer) { return layer.PlanManager; }
        private static BaseLine GetPlanLineAt(PLManager manager, int lineNumber) { return manager.FindBaseLineByLineNum(lineNumber); }
        private static Line[] GetBaseLineLines(BaseLine baseLine) { return baseLine.Lines; }
        private static void SetCatchLine(PLineLayer layer, Line line) { layer.CatchPlanLine = line; }

        /// <summary>Starts recording the survey line name: false when its file can't be created.</summary>
        private static bool CheckSurveyLineName(SingleSurveyLineManager manager, string name) { return manager.AddSurveyLine(name); }

        /// <summary>Ends the line being recorded (its file written and closed).</summary>
        private static void FinishSurveyLine(SingleSurveyLineManager manager) { manager.EndLine(); }
    }
}
