/*
 * Event handlers for the plan-line form: applying the current theme colours, zooming the chart to
 * the combined extent of the plan lines and the map layer, and deleting plan lines. The zoom
 * handler merges two rectangles before handing the result to the chart viewer. The delete handler
 * asks a dialog whether to remove every line or only those in the visible chart area. It then
 * saves the plan manager and redraws, so later reads see the trimmed set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Survey;
using ControlLib;
using SurveyLib;
using Collector;
using HCollector;
using HCollector.Controls;
using HCollector.DataSturct;
using DXFReader;
using PlanLine.Controls;
namespace PlanLine
{
    public partial class PlanLineMainForm : BaseForm
    {

        #region 设置界面外观

        public void ThemeSet()
        {
            // Only the form's direct child controls are recoloured here; controls nested inside
            // them keep their own colours.
            foreach (Control item in this.Controls)
            {
                item.BackColor = HiMaxSys.themestyle.BackColor;
                item.ForeColor = HiMaxSys.themestyle.ForeColor;
            }

            // With a layer viewer, Blue mode selects night colours and White mode selects day
            // colours; any other theme mode leaves the display mode as it was.
            if (this.chartViewerLayer != null)
            {
                if (HiMaxSys.themestyle.themestyleMode == ThemeStyle.ThemeStyleMode.BlueMode)
                    chartViewerLayer.ColorDisplayMode = ColorMode.night;
                else if (HiMaxSys.themestyle.themestyleMode == ThemeStyle.ThemeStyleMode.WhiteMode)
                    chartViewerLayer.ColorDisplayMode = ColorMode.day;
            }
            else
            {
                this.chartLayersViewer.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            }

            this.statusStrip1.ForeColor = HiMaxSys.themestyle.ForeColor;
            foreach (var item in this.statusStrip1.Items)
            {
                // Only status labels are recoloured; other status strip item types keep their
                // colours.
                if (item is ToolStripStatusLabel)
                {
                    ((ToolStripStatusLabel)item).BackColor = HiMaxSys.themestyle.BackColor;
                    ((ToolStripStatusLabel)item).ForeColor = HiMaxSys.themestyle.ForeColor;
                }
            }


            foreach (var item in this.toolStrip1.Items)
            {
                // Only plain toolbar buttons are recoloured, so drop-downs, separators and other
                // items are left unchanged.
                if (item is ToolStripButton)
                {
                    ((ToolStripItem)item).BackColor = HiMaxSys.themestyle.BackColor;
                    ((ToolStripItem)item).ForeColor = HiMaxSys.themestyle.ForeColor;
                }
            }

            foreach (var item in cmsIconSize.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    ((ToolStripItem)item).BackColor = HiMaxSys.themestyle.BackColor;
                    ((ToolStripItem)item).ForeColor = HiMaxSys.themestyle.ForeColor;
                }
            }
        }

        #endregion

        #region 重建线层面域

        /// <summary>
        /// 重建线层面域
        /// </summary>
        private void AreaReset_Click(object sender, EventArgs e)
        {
            // Starts from an empty rectangle so the view stays unchanged if neither layer is
            // present.
            AreaRect query = new AreaRect();
            if (this.planLineLayer != null)
                query = this.planLineLayer.PlanManager.AllView;
            if (this.PlanLineLayer != null)
            {
                AreaRect tempRect = this.PlanLineLayer.ProMapLayerData.CoordRect;
                // A rectangle counts as unset only when it is empty and both ToNorth and ToEast
                // are zero. In that case the map layer's extent is used as is; otherwise the two
                // extents are unioned. For example, east 100/west 50 merged with east 120/west 60
                // gives east 120/west 50.
                if (query.IsEmpty && query.ToNorth == 0 && query.ToEast == 0)
                {
                    query = tempRect;
                }
                else if (!tempRect.IsEmpty || tempRect.ToNorth != 0 || tempRect.ToEast != 0)
                {
                    if (tempRect.ToEast > query.ToEast)
                        query.ToEast = tempRect.ToEast;
                    if (tempRect.ToWest < query.ToWest)
                        query.ToWest = tempRect.ToWest;
                    if (tempRect.ToNorth > query.ToNorth)
                        query.ToNorth = tempRect.ToNorth;
                    if (tempRect.ToSouth < query.ToSouth)
                        query.ToSouth = tempRect.ToSouth;
                }
            }
            // A non-empty area is fitted to the view. An empty one with a nonzero corner is
            // centred at the current scale, and an all-zero one leaves the view alone.
            if (!query.IsEmpty)
                this.chartLayersViewer.View(query);
            else if (query.ToNorth != 0 || query.ToEast != 0)
                this.chartLayersViewer.View(query.ToNorth, query.ToEast, this.chartLayersViewer.Map.Scale);
        }
        #endregion

        #region 删除线图
        private void DeleteAllBtn_Click(object sender, EventArgs e)
        {
            DeleteAllToolForm deleteForm=new DeleteAllToolForm();
            // The button's X,Y bounds are treated as chart-viewer client coordinates and converted
            // to screen space to place the dialog.
            deleteForm.SetPosition(chartLayersViewer.PointToScreen(
               new System.Drawing.Point(((ToolStripButton)sender).Bounds.X, ((ToolStripButton)sender).Bounds.Y)));
            
            
            // Cancelling returns before anything is removed or saved.
            if(deleteForm.ShowDialog( )!=DialogResult.OK)
                return;
         
            // Results other than DeleteAll and DeleteScreen remove nothing but still fall through
            // to save and refresh.
            if (deleteForm.ToolResult == DeleteAllToolForm.DeleteLineResult.DeleteAll)
            {
                this.planLineLayer.PlanManager.Clear();
            }
            else if (deleteForm.ToolResult == DeleteAllToolForm.DeleteLineResult.DeleteScreen)
            {
                // Closed ring of five points: the four corners of the chart on screen, then the first
                // corner repeated so the polygon ends where it starts.
                PointXY[] chooseRegion = new PointXY[5];
                Rectangle screen = this.chartLayersViewer.ClientRectangle;
                chooseRegion[0] = this.chartLayersViewer.Map.PointPositionOnMap(new Point(screen.Left,
                screen.Top));
                chooseRegion[1] = this.chartLayersViewer.Map.PointPositionOnMap(new Point(screen.Right,
                screen.Top));
                chooseRegion[2] = this.chartLayersViewer.Map.PointPositionOnMap(new Point(screen.Right,
                screen.Bottom));
                chooseRegion[3] = this.chartLayersViewer.Map.PointPositionOnMap(new Point(screen.Left,
                screen.Bottom));
                chooseRegion[4] = chooseRegion[0];
                // BaseLinesCount is re-read on every pass, so the bound shrinks as lines are
                // removed.
                for (int i=0;i< this.planLineLayer.PlanManager.BaseLinesCount;i++)
                {
                    if (PLChecker.XY_inPlLine(this.planLineLayer.PlanManager[i].Lines,chooseRegion))
                    { 
                        this.planLineLayer.PlanManager.RemoveAt(i);
                        // RemoveAt shifts the next line into slot i, so stepping back makes the
                        // loop test that line rather than skip it.
                        i--;
                        continue;
                    }          
                }
            }
            // Saving and redrawing run after either branch, so the stored set matches what is
            // shown.
            this.planLineLayer.PlanManager.Save();
            this.planLineLayer.Refresh();
            this.chartLayersViewer.Invalidate();
        }
        #endregion
    }


}
