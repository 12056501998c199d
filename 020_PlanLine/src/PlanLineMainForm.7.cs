using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NSCrossSectionCalc;
using Collector;
using HCollector;
using System.Drawing.Drawing2D;
using Survey;
using SurveyLib;
using AnalyseCore;
using DBSurvey;
using ProfileStation;
using sokuRunLib;
using NSLineCommon;
using HidenGrp;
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
            // A right press always drops the viewer back to Draw mode and ends here, so no mode
            // handler sees it.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                chartLayersViewer.SetOpe(Operation.Draw);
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
                // Converted once here but not used by Measure or AddBaseLine, which take the raw
                // screen location instead.
                PointXY coord = ConvertClickToChart(chartLayersViewer, e);
                if (chartLayersViewer.Operation == Operation.Draw)
                {
                    // Each Draw press replaces the layer's Tag with a new one-point list,
                    // discarding any earlier points.
                    List<PointXY> pntList = new List<PointXY>();
                    pntList.Add(coord);
                    chartLayersViewer.VchartLayer.Tag = pntList;
                }
                else if (chartLayersViewer.Operation == Operation.Measure)
                {
                    this.MeasureDown(e.Location);
                }
                else if (chartLayersViewer.Operation == Operation.Vertex)
                {
                    this.Vertex_MouseDown(coord);
                }
                else if (chartLayersViewer.Operation == Operation.AddBaseLine)
                {
                    //基線編集のとき
                    if (this.editBaseLine != null)
                    {
                        this.editBaseLine.AddPoint(e.Location);
                    }
                }
                else if (chartLayersViewer.Operation == Operation.Select)
                {
                    LineLayoutLayer_MouseDown(coord);
                }
                else if (chartLayersViewer.Operation == Operation.ZahyouCalc)
                {
                    this.ZahyouCalc_MouseDown(coord);
                }
            }
        }

        /// <summary>
        /// Only Vertex and ZahyouCalc react to a double-click. Every other mode ignores it.
        /// </summary>
        void chartLayersViewer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (chartLayersViewer.Operation == Operation.Vertex)
                {
                    this.Vertex_MouseDoubleClick();
                }
                else if (chartLayersViewer.Operation == Operation.ZahyouCalc)
                {
                    this.ZahyouCalc_MouseDoubleClick();
                }
            }
        }

        void chartLayersViewer_ChartLayerChanged(object sender, EventArgs e)
        {
            // Keeps markers in step with whichever layer the viewer now shows.
            RefreshMarkLayers(chartLayersViewer);
        }

        void PlanLineMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the reference so a closed form is not reused.
            this.planDrawform = null;
        }
    }
}
