using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Collector;
using HCollector;
using System.Drawing.Drawing2D;
using Survey;
using SurveyLib;
namespace PlanLine
{
    public partial class PlanLineMainForm : BaseForm
    {
        /// <summary>
        /// Dispatches a mouse press by button, and for the left button by the viewer's current
        /// Operation. Only one handler runs per press.
        /// </summary>
        void chartLayersViewer_MouseDown(object sender, MouseEventArgs e)
        {
            // A right press always drops the viewer back to line selection (Pointer) and ends here,
            // so no mode handler sees it.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                chartLayersViewer.SetOpe(Operation.Pointer);
                return;
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                // A middle press only swaps the cursor; the operation mode is left unchanged.
                chartLayersViewer.Cursor = this.chartViewerCursor[1];
                return;
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Converted once here but not used by the line edit, which takes the raw screen
                // location instead.
                PointXY coord = ConvertClickToChart(chartLayersViewer, e);
                if (chartLayersViewer.Operation == Operation.Pointer)
                {
                    // Each press replaces the coordinate layer's Tag with a new one-point list
                    // (the drag box's first corner), discarding any earlier points.
                    List<PointXY> pntList = new List<PointXY>();
                    pntList.Add(coord);
                    chartLayersViewer.CoordinateLayer.Tag = pntList;
                }
                else if (chartLayersViewer.Operation == Operation.Edit)
                {
                    //基線編集のとき
                    if (this.editBaseLine != null)
                    {
                        this.editBaseLine.MouseDownS(e.Location);
                    }
                }
                else if (chartLayersViewer.Operation == Operation.Line)
                {
                    LineLayoutLayer_MouseDown(coord);
                }
            }
        }

        void PlanLineMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the reference so a closed form is not reused.
            this.planDrawform = null;
        }
    }
}
