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
                }
            }
            // editBaseLine keeps its earlier value when the dialog is cancelled, so a previously
            // chosen line is still put into area-edit mode here.
            if (editBaseLine != null)
            {
                editBaseLine.Selected = true;
                // The coordinate layer is attached before entering area edit so the line can
                // convert between screen and map coordinates while being edited.
                editBaseLine.coordLayer = (CoordinateLayer)chartLayersViewer.CoordinateLayer;
                chartLayersViewer.Editor = Operation.AreaEdit;
                fdlksjLj3kSt3sUswpR(chartLayersViewer);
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
                LedRDNCfMwgp1GDRSf9(statusForm, POZQH8PP8Q909iiUDw5(this));
#endif

            if (currentToolForm != null)
                LedRDNCfMwgp1GDRSf9(currentToolForm, POZQH8PP8Q909iiUDw5(this));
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
                    saUK9KctIuJtqKAoLWJ(fjEQ3wLiyvedY4GoTc0(planLineLayer), EditLine);
                }
            }
            else if (lineToolForm.Operation == Survey.Controls.LineTool2Form.Operation.Add)
            {
                EditLineOperation = Survey.Controls.LineToolForm.Operation.Add;
                chartLayersViewer.Cursor = chartViewerCursor[11];
                IrRZIHeTsfQRQ75Dg38(toolStripStatusLabelTip, uQNhfncxgANd37vGZJW());
            }
            else if (lineToolForm.Operation == Survey.Controls.LineTool2Form.Operation.Emend)
            {
                EditLineOperation = Survey.Controls.LineToolForm.Operation.Emend;
                chartLayersViewer.Cursor = chartViewerCursor[12];
                IrRZIHeTsfQRQ75Dg38(toolStripStatusLabelTip, Rt76bCcJBOCbh5i8Q69());
            }
            else if (lineToolForm.Operation == Survey.Controls.LineTool2Form.Operation.Optimize)
            {
                EditLineOperation = Survey.Controls.LineToolForm.Operation.Optimize;
                chartLayersViewer.Cursor = chartViewerCursor[13];
                IrRZIHeTsfQRQ75Dg38(toolStripStatusLabelTip, yrHo67cjHP6fNC9mFCD());
            }
            else if (lineToolForm.Operation == Survey.Controls.LineTool2Form.Operation.Operating)
            {
                // While operating, the edit line becomes the caught line only when the tool
                // reports so; otherwise the catch is cleared and the layer is updated either way.
                if (riJU3Ac6onIHEGJ5pMl(lineToolForm))
                    CatchPlanLine = EditLine;
                else
                    CatchPlanLine = null;
                planLineLayer.CatchPlanLine = CatchPlanLine;
            }
            else if (lineToolForm.Operation == Survey.Controls.LineTool2Form.Operation.Cancel)
            {
                xERAL2c93rkgFWSZ6wt(this);
            }
        }
#endif

        private void chartLayersViewer_SizeChanged(object sender, EventArgs e)
        {
            if (POZQH8PP8Q909iiUDw5(this))
            {
                // The status window is kept flush with the right edge and top of the work area.
#if STATUS_FORM
                if (statusForm != null)
                    UpXC64cQ26Nx6bbfFJu(statusForm, CO5Asbcbe2cRiJeoeBP(this, new Point(workArea.Right - ihBcLePN2LxMMfJgLYA(statusForm), workArea.Top)));
#endif

#if LINE_TOOL_2
                // The line tool window is centred horizontally over the work area, shifted 40
                // pixels left and 5 pixels down from the top.
                if (lineToolForm != null)
                    UpXC64cQ26Nx6bbfFJu(lineToolForm, CO5Asbcbe2cRiJeoeBP(this, new Point(workArea.Left + workArea.Width / 2 - ihBcLePN2LxMMfJgLYA(lineToolForm) / 2 - 40, workArea.Top + 5)));
#endif
                mousePoint = Khl6AWTu6NgJrw9gfUf(chartLayersViewer);
            }
        }

        private void chartLayersViewer_ZoomChangedEvent(object sender, EventArgs e)
        {
            if (POZQH8PP8Q909iiUDw5(this))
            {
#if LINE_TOOL_2
                if (lineToolForm != null)
                {
                    UpXC64cQ26Nx6bbfFJu(lineToolForm, CO5Asbcbe2cRiJeoeBP(this, new Point(workArea.Left + workArea.Width / 2 - ihBcLePN2LxMMfJgLYA(lineToolForm) / 2 - 40, workArea.Top + 5)));
                }
#endif
#if STATUS_FORM
                if (statusForm != null)
                {
                    // The status window height follows the work area height before it is
                    // re-placed.
                    keQ14Ycd8rFCS7LHF8T(statusForm, workArea.Height);
                    UpXC64cQ26Nx6bbfFJu(statusForm, CO5Asbcbe2cRiJeoeBP(this, new Point(workArea.Right - ihBcLePN2LxMMfJgLYA(statusForm), workArea.Top)));
                }
#endif
            }
            // int.MaxValue marks that no previous size value has been recorded yet, so the first
            // call seeds it from the current size and the ratio comes out as 1.
            if (ownValue == int.MaxValue)
            {
                this.ownValue = myUmb6PK28iQwmt1G9Z(vMug3ycsQhFqoRDH08k(this).Height, vMug3ycsQhFqoRDH08k(this).Width);
            }
            Size s = vMug3ycsQhFqoRDH08k(this);
            int dely = myUmb6PK28iQwmt1G9Z(s.Height, s.Width);
            // A zero size value would divide by zero in the scale calculation below, so the call
            // stops here and the stored value is left unchanged.
            if (dely == 0) return;
            // Rescale in proportion to the change of the derived size value: new scale = current
            // scale * previous value / new value. Example: scale 8, previous 600, new 300 gives
            // 16. The previous value is stored at the end so the next zoom compares against this
            // one.
            int zoomy = KyMS4LTyUugbg38teiv(CDCprLePe6tV1DxThCC(chartLayersViewer)) * ownValue / dely;
            Ga62a2THSPKRhKcageR(chartLayersViewer);
            JUFwR8ckt0oSXSp6cXQ(chartLayersViewer, editPoint.dNorth, editPoint.dEast, zoomy);
            jv4sOaTtVcSiw5Tx9aO(chartLayersViewer);
            lCxfDWCmg123agFqMnK(chartLayersViewer);
            ownValue = dely;
        }

        private void chartLayersViewer_MouseMove(IntPtr handle)
        {
            editPoint = ((CoordinateLayer)chartLayersViewer.CoordinateLayer).ScreenToCoord(Khl6AWTu6NgJrw9gfUf(chartLayersViewer));
            // The chart is refreshed at most once per 12000 units of the elapsed-time difference,
            // so continuous pointer movement does not redraw on every event; the coordinate update
            // above still runs on each move.
            if (zdBhX5e8suNSlGxVBYw(u0f19GlBKEM4GkqR8Zs() - runtimeValue5) > 12000)
            {
                lCxfDWCmg123agFqMnK(chartLayersViewer);
                runtimeValue5 = u0f19GlBKEM4GkqR8Zs();
            }
        }

        private void bigIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ofSRFGchLK9vWpk0927(cmstsmiBigIcon))
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(1208);
            else
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(558);

            // The three icon-size items act as a group: choosing one unchecks the other two.
            D4NoNxcDpv9xa5vmRpK(cmstsmiSmallIcon, false);
            D4NoNxcDpv9xa5vmRpK(cmstsmiMidIcon, false);

            // If the new size is not applied, the item is checked again so the menu still shows a
            // selection.
            if (!T1N0v4xxuG(new Size(32, 32), ofSRFGchLK9vWpk0927(cmstsmiBigIcon)))
                D4NoNxcDpv9xa5vmRpK(cmstsmiBigIcon, true);
        }

        private void middleIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ofSRFGchLK9vWpk0927(cmstsmiMidIcon))
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(258);
            else
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(558);

            D4NoNxcDpv9xa5vmRpK(cmstsmiSmallIcon, false);
            D4NoNxcDpv9xa5vmRpK(cmstsmiBigIcon, false);

            if (!T1N0v4xxuG(new Size(24, 24), ofSRFGchLK9vWpk0927(cmstsmiMidIcon)))
                D4NoNxcDpv9xa5vmRpK(cmstsmiMidIcon, true);
        }

        private void smallIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            D4NoNxcDpv9xa5vmRpK(cmstsmiBigIcon, false);
            D4NoNxcDpv9xa5vmRpK(cmstsmiMidIcon, false);

            if (ofSRFGchLK9vWpk0927(cmstsmiSmallIcon))
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(240);
            else
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = YsQADVep6TfJ95nwuhs(558);

            if (!T1N0v4xxuG(new Size(20, 20), ofSRFGchLK9vWpk0927(cmstsmiSmallIcon)))
                D4NoNxcDpv9xa5vmRpK(cmstsmiSmallIcon, true);
        }

        private void textAbbreviationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When the check passes, only the stored setting is updated; otherwise the item is
            // forced back to checked before saving.
            if (b390KDP5gh(ofSRFGchLK9vWpk0927(cmstsmiDisplayText))) {
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.ShowText = ofSRFGchLK9vWpk0927(cmstsmiDisplayText);
                return;
            }

            D4NoNxcDpv9xa5vmRpK(cmstsmiDisplayText, true);
            HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.ShowText = ofSRFGchLK9vWpk0927(cmstsmiDisplayText);

        }

        private void modifyBackgroundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sOl0btM193(ofSRFGchLK9vWpk0927(cmstsmiDisplayBackground));
            HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.Show3D = ofSRFGchLK9vWpk0927(cmstsmiDisplayBackground);
        }

        private void chartLayersViewer_ScaleChanged(object sender, int scaleIndex)
        {
            // SetScale is called only when the index differs from the current scale, which avoids
            // re-entering this handler when the scale is already correct.
            if (KyMS4LTyUugbg38teiv(CDCprLePe6tV1DxThCC(chartLayersViewer)) != scaleIndex) chartLayersViewer.ZoomTo(scaleIndex, Khl6AWTu6NgJrw9gfUf(chartLayersViewer));
        }

    }
}
