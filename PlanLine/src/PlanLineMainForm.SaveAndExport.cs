/*
 * Refreshes the plan-line toolbar after plan edits, exports the planned routes to a DXF file or a
 * serialized binary file, and applies the plan-line layer toggles and toolbar display styles. The
 * save handler syncs the Save and Undo buttons with the plan manager and redraws only when a
 * survey is open. Export reads the plan manager's base lines once. The DXF choice turns each
 * vertex-based line into a red polyline on a single layer, converting every point through the
 * current coordinate system, while the other choices write bytes from BaseLine.ToFileStream.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using SurveyLib;
using HCollector.DataSturct;

using Survey;
using Collector;
using System.IO;


//====================for Dxf
using DXFReader;

namespace PlanLine
{
    /// <summary>
    /// 规划路线
    /// </summary>
    public partial class PlanLineMainForm : BaseForm
    {
        /// <summary>
        /// 保存事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PlanManager_SaveEvent(object sender, EventArgs e)
        {
            // The buttons are updated before the open-survey check, so they track NeedSave and
            // CanUndo even when nothing is drawn.
            toolStripButtonSave.Enabled = planLineLayer.PlanManager.NeedSave;
            toolStripButtonUndo.Enabled = planLineLayer.PlanManager.CanUndo;
            if (IsSurveyOpen == false)
                return;
            m_DrawHandler();
        }

        private void CtBtn_SavePlanline_Click(object e, EventArgs g)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "导出规划路线";
            saveFileDialog.Filter = "DXF文件(*.dxf)|*.dxf|CGL文件(*.cgl)|*.cgl";
            // Cancelling the dialog returns before any file is created.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = saveFileDialog.FileName;
            // The explicit cast needs the manager's BaseLines to actually be a BaseLine array, or
            // it throws before any file is touched.
            SurveyLib.BaseLine[] baseLines = (SurveyLib.BaseLine[])planLineLayer.PlanManager.BaseLines;
            // FilterIndex counts from 1 in filter order, so 1 is DXF and 2 is CGL.
            if (saveFileDialog.FilterIndex == 1)
            {
                List<DXFPolyline> allPlanline = new List<DXFPolyline>();
                SurveyLib.BaseLine[] array;
                for (int num = 0; num < (array = baseLines).Length; num++)
                {
                    SurveyLib.Line[] array2;
                    for (int num2 = 0; num2 < (array2 = (SurveyLib.Line[])array[num].Lines).Length; num2++)
                    {
                        SurveyLib.Line line = array2[num2];
                        // Points, circles, arcs, text and marks are skipped, so only the other
                        // line types become polylines; a base line holding only skipped types adds
                        // nothing.
                        if (line.lineType == SurveyLib.LineType.Point || line.lineType == SurveyLib.LineType.Circle || line.lineType == SurveyLib.LineType.Arc || line.lineType == SurveyLib.LineType.Text || line.lineType == SurveyLib.LineType.Mark)
                            continue;
                        DXFPolyline dXFPolyline = new DXFPolyline();
                        dXFPolyline.LayerColor = Color.Red;
                        dXFPolyline.LayerLineWidth = 0;
                        dXFPolyline.LayerName = "规划路线";
                        dXFPolyline.Flag = 0;
                        List<DXFVertex> list = new List<DXFVertex>();
                        Collector.PointXY[] array3;
                        foreach (Collector.PointXY pointXY in array3 = (Collector.PointXY[])line.LinePoints)
                        {
                            DXFVertex dXFVertex = new DXFVertex();
                            dXFVertex.VertexType = 0;
                            // The north value is written into the vertex Y and the east value into
                            // X, each through the current coordinate conversion.
                            HiMaxSys.CurrentCoord.BLtoxy(pointXY.dNorth, pointXY.dEast, ref dXFVertex.Y, ref dXFVertex.X);
                            list.Add(dXFVertex);
                        }
                        dXFPolyline.Vertexs = list.ToArray();
                        allPlanline.Add(dXFPolyline);
                    }
                }
                DXFWritter dXFWritter = new DXFWritter();
                dXFWritter.pro_PolylineList = allPlanline.ToArray();
                // A successful DXF write returns silently; a false result shows the shared file
                // error message.
                if (dXFWritter.DXFSave2004(fileName))
                {
                    return;
                }
                MessageBox.Show(StandardMessages.FileOperError);
                return;
            }
            if (saveFileDialog.FilterIndex == 2)
            {
                try
                {
                    // FileMode.Create replaces an existing file; any failure while opening or
                    // writing is caught and reported with the same message as the DXF branch.
                    using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
                    {
                        byte[] bytes = SurveyLib.BaseLine.ToFileStream(baseLines);
                        fileStream.Write(bytes, 0, bytes.Length);
                    }
                }
                catch
                {
                    MessageBox.Show(StandardMessages.FileOperError);
                }
                return;
            }
            // Any filter index other than 1 or 2 reaches this write, which passes false as the
            // second argument of ToFileStream.
            try
            {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
                {
                    byte[] bytes = SurveyLib.BaseLine.ToFileStream(baseLines, false);
                    fileStream.Write(bytes, 0, bytes.Length);
                }
            }
            catch
            {
                MessageBox.Show(StandardMessages.FileOperError);
            }
        }

        private void CBx_ShowPlanLine_CheckedChanged(object e, EventArgs g)
        {
            // Pan mode is set first. The sender must be a ToolStripButton, or the cast throws. The
            // layer is refreshed before the viewer redraws so the new visibility is shown.
            chartLayersViewer.SetOperation(Operation.Pan);
            planLineLayer.Visible = ((ToolStripButton)e).Checked;
            planLineLayer.Refresh();
            chartLayersViewer.ReDraw();
        }

        private void CBx_ShowLabel_CheckedChanged(object e, EventArgs g)
        {
            chartLayersViewer.SetOperation(Operation.Pan);
            // Same order as the plan-line toggle, but the checked state controls whether line
            // numbers are drawn.
            planLineLayer.ShowLineNum = ((ToolStripButton)e).Checked;
            planLineLayer.Refresh();
            chartLayersViewer.ReDraw();
        }

        /// <summary>
        /// Returns true only if every item except the exit button showed text on entry. With
        /// 32-pixel icons and an image-only first item, the strip stops autosizing and is fixed at
        /// 34 pixels high.
        /// </summary>
        private bool SetToolStripStyle(Size iconSize, bool showText)
        {
            bool showAllText = true;
            toolStrip1.ImageScalingSize = iconSize;
            if (toolStrip1.Items[0].DisplayStyle == ToolStripItemDisplayStyle.Image)
            {
                toolStrip1.AutoSize = false;
                toolStrip1.Height = iconSize.Height + 2;
            }
            else
            {
                toolStrip1.AutoSize = true;
            }
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                // The exit button keeps its own style, size and margin.
                if (item.Name == "CtBtn_Exit")
                    continue;
                // Items already showing text switch between image-with-text and text-only
                // according to showText. Image-only items stay that way, with AutoSize off so they
                // take the icon size.
                if (item.DisplayStyle == ToolStripItemDisplayStyle.Text || item.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
                {
                    if (showText)
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        item.AutoSize = true;
                    }
                    else
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        toolStrip1.AutoSize = true;
                        item.AutoSize = true;
                    }
                }
                else
                {
                    showAllText = false;
                    item.AutoSize = false;
                }
                item.Size = iconSize;
                item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                item.Margin = new Padding(1, 0, 1, 0);
                // Separators are set back to autosize after the fixed icon size above.
                if (item is ToolStripSeparator)
                {
                    item.AutoSize = true;
                }
            }
            // The drop button is always text-only with a fixed label, whatever showText is.
            lineToolDropButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            lineToolDropButton.Text = "更多";
            lineToolDropButton.AutoSize = true;
            foreach (ToolStripItem item in cmsIconSize.Items)
            {
                if (!(item is ToolStripMenuItem))
                    continue;
                item.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                // Menu items change style only when display text is checked: text-only for the
                // Small icon setting, image with text otherwise. When it is unchecked, their style
                // is left as it was.
                if (HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize == "Small")
                {
                    if (cmstsmiDisplayText.Checked)
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    }
                }
                else if (cmstsmiDisplayText.Checked)
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }
            return showAllText;
        }

        private void SetToolItemBackground(bool showBackground)
        {
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                if (showBackground)
                {
                    item.BackgroundImage = Properties.Resources.ToolButtonBack;
                }
                else
                {
                    item.BackgroundImage = null;
                }
                // Stretch layout is set whether the background is shown or cleared.
                item.BackgroundImageLayout = ImageLayout.Stretch;
            }
        }
    }
}
