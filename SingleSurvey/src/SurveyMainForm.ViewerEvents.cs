using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Crom.Controls.Docking;

using SurveyLib;
using Survey;
using Survey.Controls;

using Collector;
using PlanLine;

using SingleSurvey.Properties;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        private void editBaseLine_callChoisePopForm(Point p, BaseLine[] linelist)
        {
            // With only one candidate line the selection dialog is skipped and that line is taken
            // directly.
            if (linelist.Length == 1)
            {
                editBaseLine = linelist[0];
            }
            else
            {
                using (SelectLineForm lineForm = new SelectLineForm(linelist))
                {
                    lineForm.StartPosition = FormStartPosition.Manual;
                    // The dialog opens at the click point converted from viewer coordinates to
                    // screen coordinates.
                    lineForm.Location = chartLayersViewer.PointToScreen(p);
                    if (lineForm.ShowDialog() == DialogResult.OK)
                        editBaseLine = linelist[lineForm.LineIndex];
                    else
                        return;
                }
            }
            // A cancelled dialog returns above, so only a line chosen in this call is put into
            // area-edit mode here.
            if (editBaseLine != null)
            {
                editBaseLine.Selected = true;
                // The coordinate layer is attached before entering area edit so the line can
                // convert between screen and map coordinates while being edited.
                editBaseLine.coordLayer = (CoordinateLayer)chartLayersViewer.CoordinateLayer;
                chartLayersViewer.Editor = Operation.AreaEdit;
                RefreshLayerViewer(chartLayersViewer);
            }
        }

        protected void lineSet_DataChangeEventHander(SurveyLib.BaseLine baseline)
        {
            // Without a plan-line layer there is nothing to show the caught line on.
            if (planLineLayer == null) return;
            if (CatchPlanLine != null)
            {
                // The caught plan line is a clone, so when its owning base line changes it is
                // re-read by its addNum index and cloned again; if that index no longer yields a
                // line the catch is cleared.
                if (CatchPlanLine.Container == baseline)
                {
                    Line l = (SurveyLib.Line)baseline.CatchLine(CatchPlanLine.addNum);
                    CatchPlanLine = l == null ? null : (SurveyLib.Line)l.Clone();
                    planLineLayer.CatchPlanLine = CatchPlanLine;
                }
            }
        }

        private void planDrawform_FormClosed(object sender, FormClosedEventArgs e)
        {
            planDrawform = null;
        }

        private void statusForm_VisibleChanged(object sender, EventArgs e)
        {
#if STATUS_FORM
            if (statusForm != null)
                SetFormVisible(statusForm, IsFormVisible(this));
#endif

            if (currentToolForm != null)
                SetFormVisible(currentToolForm, IsFormVisible(this));
        }

        private void chartEntry2_ColorChanged(object sender, EventArgs e)
        {
        }

#if LINE_TOOL_2
        // The handlers of another version's line tool (LineTool2Form, whose operations Complete, Add, Emend and
        // Optimize 038's LineToolForm lacks; nothing creates the tool or subscribes these): kept out of the build.
        private void LineTool2Form_OnProcessStart(object sender, EventArgs e)
        {
            chartLayersViewer.Editor = Operation.None;
            // The tool form reference is cleared when processing starts; later handlers that read
            // it must run only while it is set.
            lineToolForm = null;
        }

        private void LineTool2Form_OnOperationChanged(object sender, EventArgs e)
        {
            if (lineToolForm.Operation == Survey.Controls.LineTool2Form.Operation.Complete)
            {
                EditLineOperation = Survey.Controls.LineToolForm.Operation.Complete;
                if (EditLine != null)
                {
                    RecomputeLineContainer(GetPlanManager(planLineLayer), EditLine);
                }
            }
            else if (lineToolForm.Operation == Survey.Controls.LineTool2Form.Operation.Add)
            {
                EditLineOperation = Survey.Controls.LineToolForm.Operation.Add;
                chartLayersViewer.Cursor = chartViewerCursor[11];
                IrRZIHeTsfQRQ75Dg38(toolStripStatusLabelTip, GetTipAddLinePoint());
            }
            else if (lineToolForm.Operation == Survey.Controls.LineTool2Form.Operation.Emend)
            {
                EditLineOperation = Survey.Controls.LineToolForm.Operation.Emend;
                chartLayersViewer.Cursor = chartViewerCursor[12];
                IrRZIHeTsfQRQ75Dg38(toolStripStatusLabelTip, GetTipEmendLine());
            }
            else if (lineToolForm.Operation == Survey.Controls.LineTool2Form.Operation.Optimize)
            {
                EditLineOperation = Survey.Controls.LineToolForm.Operation.Optimize;
                chartLayersViewer.Cursor = chartViewerCursor[13];
                IrRZIHeTsfQRQ75Dg38(toolStripStatusLabelTip, GetTipOptimizeLine());
            }
            else if (lineToolForm.Operation == Survey.Controls.LineTool2Form.Operation.Operating)
            {
                // While operating, the edit line becomes the caught line only when the tool
                // reports so; otherwise the catch is cleared and the layer is updated either way.
                if (IsToolFormVisible(lineToolForm))
                    CatchPlanLine = EditLine;
                else
                    CatchPlanLine = null;
                planLineLayer.CatchPlanLine = CatchPlanLine;
            }
            else if (lineToolForm.Operation == Survey.Controls.LineTool2Form.Operation.Cancel)
            {
                CloseToolFormOf(this);
            }
        }
#endif

        private void chartLayersViewer_SizeChanged(object sender, EventArgs e)
        {
            if (IsFormVisible(this))
            {
                // The status window is kept flush with the right edge and top of the work area.
#if STATUS_FORM
                if (statusForm != null)
                    MoveFormTo(statusForm, PointToScreenOf(this, new Point(workArea.Right - GetFormWidth(statusForm), workArea.Top)));
#endif

#if LINE_TOOL_2
                // The line tool window is centred horizontally over the work area, shifted 40
                // pixels left and 5 pixels down from the top.
                if (lineToolForm != null)
                    MoveFormTo(lineToolForm, PointToScreenOf(this, new Point(workArea.Left + workArea.Width / 2 - GetFormWidth(lineToolForm) / 2 - 40, workArea.Top + 5)));
#endif
                mousePoint = GetViewerCenterPoint(chartLayersViewer);
            }
        }

        private void chartLayersViewer_ZoomChangedEvent(object sender, EventArgs e)
        {
            if (IsFormVisible(this))
            {
#if LINE_TOOL_2
                if (lineToolForm != null)
                {
                    MoveFormTo(lineToolForm, PointToScreenOf(this, new Point(workArea.Left + workArea.Width / 2 - GetFormWidth(lineToolForm) / 2 - 40, workArea.Top + 5)));
                }
#endif
#if STATUS_FORM
                if (statusForm != null)
                {
                    // The status window height follows the work area height before it is
                    // re-placed.
                    SetFormHeight(statusForm, workArea.Height);
                    MoveFormTo(statusForm, PointToScreenOf(this, new Point(workArea.Right - GetFormWidth(statusForm), workArea.Top)));
                }
#endif
            }
            // int.MaxValue marks that no previous size value has been recorded yet, so the first
            // call seeds it from the current size and the ratio comes out as 1.
            if (ownValue == int.MaxValue)
            {
                this.ownValue = MinOfTwo(GetFormClientSize(this).Height, GetFormClientSize(this).Width);
            }
            Size s = GetFormClientSize(this);
            int dely = MinOfTwo(s.Height, s.Width);
            // A zero size value would divide by zero in the scale calculation below, so the call
            // stops here and the stored value is left unchanged.
            if (dely == 0) return;
            // Rescale in proportion to the change of the derived size value: new scale = current
            // scale * previous value / new value. Example: scale 8, previous 600, new 300 gives
            // 16. The previous value is stored at the end so the next zoom compares against this
            // one.
            int zoomy = GetLayerScale(GetViewerCoordinateLayer(chartLayersViewer)) * ownValue / dely;
            SuspendViewerLayout(chartLayersViewer);
            FlyViewerTo(chartLayersViewer, editPoint.dNorth, editPoint.dEast, zoomy);
            ResumeViewerLayout(chartLayersViewer);
            RefreshChartViewer(chartLayersViewer);
            ownValue = dely;
        }

        private void chartLayersViewer_MouseMove(IntPtr handle)
        {
            editPoint = ((CoordinateLayer)chartLayersViewer.CoordinateLayer).ScreenToCoord(GetViewerCenterPoint(chartLayersViewer));
            // The chart is refreshed at most once per 12000 units of the elapsed-time difference,
            // so continuous pointer movement does not redraw on every event; the coordinate update
            // above still runs on each move.
            if (AbsOf(GetEnvironmentTicks() - lastChartRefreshTick) > 12000)
            {
                RefreshChartViewer(chartLayersViewer);
                lastChartRefreshTick = GetEnvironmentTicks();
            }
        }

        private void bigIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsMenuItemChecked(cmstsmiBigIcon))
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(1208);
            else
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(558);

            // The three icon-size items act as a group: choosing one unchecks the other two.
            SetMenuItemChecked(cmstsmiSmallIcon, false);
            SetMenuItemChecked(cmstsmiMidIcon, false);

            // If the new size is not applied, the item is checked again so the menu still shows a
            // selection.
            if (!SetToolStripIconSize(new Size(32, 32), IsMenuItemChecked(cmstsmiBigIcon)))
                SetMenuItemChecked(cmstsmiBigIcon, true);
        }

        private void middleIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsMenuItemChecked(cmstsmiMidIcon))
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(258);
            else
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(558);

            SetMenuItemChecked(cmstsmiSmallIcon, false);
            SetMenuItemChecked(cmstsmiBigIcon, false);

            if (!SetToolStripIconSize(new Size(24, 24), IsMenuItemChecked(cmstsmiMidIcon)))
                SetMenuItemChecked(cmstsmiMidIcon, true);
        }

        private void smallIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetMenuItemChecked(cmstsmiBigIcon, false);
            SetMenuItemChecked(cmstsmiMidIcon, false);

            if (IsMenuItemChecked(cmstsmiSmallIcon))
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(240);
            else
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(558);

            if (!SetToolStripIconSize(new Size(20, 20), IsMenuItemChecked(cmstsmiSmallIcon)))
                SetMenuItemChecked(cmstsmiSmallIcon, true);
        }

        private void textAbbreviationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When the check passes, only the stored setting is updated; otherwise the item is
            // forced back to checked before saving.
            if (SetToolStripDisplayMode(IsMenuItemChecked(cmstsmiDisplayText))) {
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.ShowText = IsMenuItemChecked(cmstsmiDisplayText);
                return;
            }

            SetMenuItemChecked(cmstsmiDisplayText, true);
            HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.ShowText = IsMenuItemChecked(cmstsmiDisplayText);

        }

        private void modifyBackgroundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetToolItemBackgroundShown(IsMenuItemChecked(cmstsmiDisplayBackground));
            HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.Show3D = IsMenuItemChecked(cmstsmiDisplayBackground);
        }

        private void chartLayersViewer_ScaleChanged(object sender, int scaleIndex)
        {
            // SetScale is called only when the index differs from the current scale, which avoids
            // re-entering this handler when the scale is already correct.
            if (GetLayerScale(GetViewerCoordinateLayer(chartLayersViewer)) != scaleIndex) chartLayersViewer.ZoomTo(scaleIndex, GetViewerCenterPoint(chartLayersViewer));
        }

    }
}
