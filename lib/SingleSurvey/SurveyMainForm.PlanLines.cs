using System;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using ControlLib;
using PlanLine;
using PlanLine.FunctionClass;
using Survey.Controls;
using SurveyLib;

namespace SingleSurvey
{
    /// <summary>
    /// The plan-line tools of the survey window: the plan-line editor (PlanLine PlanLineMainForm) opened over the
    /// window's plan lines, Survey's free drawing, and the line tools of the layout menu (channel, area, parallel,
    /// vertical, sector, semicircle), each a new line of its kind with its set form, its points shown on the
    /// layout layer (SurveyMainForm.DrawBL.cs), saved with the plan lines when the form reports it.
    /// </summary>
    public partial class SurveyMainForm
    {
        private DisplayMode GetPlanLineFormSetting() { return IsSimpleMode; }
        private static void ApplyPlanLineFormSetting(PlanLineMainForm form, DisplayMode mode) { form.IsSimpleMode = (PlanLine.DisplayMode)mode; }
        private static void AttachDrawHandler(PlanLineMainForm form, PlanLineMainForm.DrawHandler handler) { form.DrawRefEvent += handler; }
        private static void SetFormOwner(Form form, Form owner) { form.Owner = owner; }
        private static void SetFormOption(Form form, bool topLevel) { form.TopLevel = topLevel; }
        private static void ShowForm(Form form) { form.Show(); }

        /// <summary>The plan lines the editor saved are read again.</summary>
        private static void RefreshLayerData(PLManager manager) { manager.Load(); }
        private static void RefreshLayersViewer(LayerViewer viewer) { viewer.Refresh(); }

        /// <summary>Survey's free drawing of a plan line (BaseForm's draw-line button).</summary>
        private void OpenDrawLineForm(object form, object sender, EventArgs e)
        {
            base.toolStripButtonDrawLine_Click(sender, e);
        }

        /// <summary>
        /// Starts the tool of a line kind: a new line of that kind and its set form by the work area. Points
        /// clicked on the chart go to the form (SurveyMainForm.LineStakeout.cs LineLayoutLayer_MouseDown), the form's
        /// points show on the layout layer, and the line joins the plan lines when the form reports it
        /// (BaseForm.lineSetForm_DataChangeEventHander).
        /// </summary>
        protected void ShowLineLayouForm(DrawLineOperation operation)
        {
            if (!CloseCurrentToolForm())
                return;
            editBaseLine = new BaseLineFactory().CreateBaseLine(operation);
            editBaseLine.lineType = (int)operation;
            editBaseLine.lineName = editBaseLine.lineName + planLineLayer.PlanManager.BaseLinesCount.ToString();
            planDrawform = (PlanDrawForm)editBaseLine.CreateLineForm();
            planDrawform.CreateNewLine = true;
            planDrawform.DataChangeEventHander += new EventHandler<BaseLineArgs>(lineSetForm_DataChangeEventHander);
            planDrawform.LinePointsChanged += new PlanDrawForm.LinePointsChangedHandler(drawPLContainer_PointsChanged);
            planDrawform.FormClosed += new FormClosedEventHandler(drawPLContainer_Closed);
            planDrawform.FormClosed += new FormClosedEventHandler(LineLayoutForm_FormClosed);
            currentToolForm = planDrawform;
            LineLayoutLayer_Init();

            planDrawform.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            planDrawform.Owner = this;
            planDrawform.StartPosition = FormStartPosition.Manual;
            planDrawform.Location = WorkAreaToScreen(new Point(workArea.Right - planDrawform.Width - 10, workArea.Top + 10));
            planDrawform.Show();
            chartLayersViewer.Operation = Operation.LineLayout;
        }

        /// <summary>The line tool's form closed: its points leave the chart.</summary>
        private void LineLayoutForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            planDrawform = null;
            LineLayoutLayer_Dispose();
        }

        private void sectorStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButtonDrawLine.Checked = false;
            toolStripButtonLayout.Checked = true;
            ShowLineLayouForm(DrawLineOperation.DoSectorLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
        }

        private void semiSectorStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButtonDrawLine.Checked = false;
            toolStripButtonLayout.Checked = true;
            ShowLineLayouForm(DrawLineOperation.DoSemiLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
        }

        /// <summary>
        /// The chart's clicks for the line tools: a left click gives the line tool's form a point (or its base
        /// line). (SurveyMainForm.ChartMouseDown.cs, another version's mouse-down for modes nothing enters, is kept out.)
        /// </summary>
        private void chartLayersViewer_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && chartLayersViewer.Operation == Operation.LineLayout)
                LineLayoutLayer_MouseDown(chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location));
        }
    }
}
