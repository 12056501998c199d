/*
 * Handles mouse presses on the chart viewer of the main survey form and routes them by the
 * viewer's current operation mode. A middle click cancels the active operation, and only left
 * clicks go further. In plan-line selection mode, the press is compared with an anchor point kept
 * in a list of map points in the current layer's Tag. A press near the anchor catches a line or
 * mark for editing. A press farther away spans a box, selects the lines and marks inside it,
 * offers a delete menu and then clears the selection. CatchBaseLine and SetLinePlan open a caught
 * line in an editor with a width chosen by its line type, while the other modes pass the clicked
 * map coordinate on to move-mark, answer-line or vertex-adding code.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using Collector;
using MapImport;
using PlanLine;
using System.Drawing.Drawing2D;
using DeviceDriver;
using SCollector;
using Survey;
using Survey.Controls;
using SingleSurvey.Controls;
namespace SingleSurvey
{
    /// <summary>
    /// 主窗体程序,用于加载数据、显示数据、以及进行编辑等操作
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// 鼠标左键点击事件，地图要素的选择编辑等只能放在此函数中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chartLayersViewer_MouseDown(object sender, MouseEventArgs e)
        {
            // The press is converted to map coordinates once, up front; only the MoveMark,
            // AnswerLine and EditPlanLine cases use xy, while the selection case works in screen
            // pixels.
            PointXY xy = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);
            List<PointXY> MapSize;
            Point Point;

            // The middle button aborts whatever operation is active before any mode logic runs.
            if (e.Button == MouseButtons.Middle)
            {
                CancelOperation();
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            switch (chartLayersViewer.OperType)
            {
                case Operation.SelectPlanLine:
                    {
                        // Without a stored point list there is no anchor to compare the press
                        // with, so the press is ignored and the Tag is left as it is.
                        if (chartLayersViewer.CurrentLayer.Tag == null)
                        {
                            return;
                        }
                        // MapSize[0] is the anchor of the selection; MapSize[1], when present, is
                        // the second map corner used for a right-to-left box.
                        MapSize = (List<PointXY>)chartLayersViewer.CurrentLayer.Tag;
                        if (MapSize.Count > 0)
                        {
                            Point = chartLayersViewer.CoordinateLayer.CoordToScreen(MapSize[0]);
                            // A press within 4 pixels of the anchor on both axes counts as a click
                            // on it rather than a drag. For example, anchor (100,200) and press
                            // (103,196) differ by 3 and 4, both under 5, so the catch branch runs.
                            if (Math.Abs(e.X - Point.X) < 5 && Math.Abs(e.Y - Point.Y) < 5)
                            {
                                BaseLine[] pPlanLineList = new BaseLine[0];
                                // Lines under the cursor take priority over marks; the edit mode
                                // decides whether caught lines go to the line-object editor or the
                                // base-line editor, and any other edit mode does nothing with
                                // them.
                                if (planLineLayer.CatchBaseLines(e.Location, ref pPlanLineList))
                                {
                                    if (editMode == EditMode.LineObject)
                                    {
                                        CatchEditLine(e.Location, pPlanLineList);
                                    }
                                    else if (editMode == EditMode.None)
                                    {
                                        CatchBaseLine(e.Location, pPlanLineList);
                                    }
                                }
                                else
                                {
                                    // A mark is looked up at the anchor's map point only when no
                                    // line was caught; a hit switches the viewer into MoveMark, so
                                    // the next left press is handed to MoveMark(xy).
                                    editMark = markLayer.CatchMark(MapSize[0]);
                                    if (editMark != null)
                                    {
                                        EditMark(editMark, false);
                                        markLayer.Refresh();
                                        chartLayersViewer.OperType = Operation.MoveMark;
                                    }
                                }
                            }
                            else
                            {
                                // The rectangle spans anchor and press in screen pixels whatever
                                // the drag direction. Anchor (100,200) and press (40,260) give
                                // X=40, Y=200, Width=60, Height=60.
                                Rectangle rect = new Rectangle();
                                rect.X = Math.Min(Point.X, e.X);
                                rect.Y = Math.Min(Point.Y, e.Y);
                                rect.Width = Math.Abs(e.X - Point.X);
                                rect.Height = Math.Abs(e.Y - Point.Y);
                                BaseLine[] pPlanLineSelected = new BaseLine[0];
                                Mark[] pPmark;
                                // A left-to-right drag uses the layer's own rectangle hit test. A
                                // right-to-left drag instead tests every vertex against a box
                                // built from the two stored map corners, which needs at least two
                                // points; with fewer, no lines are selected.
                                if (Point.X < e.X)
                                {
                                    pPlanLineSelected = planLineLayer.CatchBaseLines(rect);
                                }
                                else if (MapSize.Count >= 2)
                                {
                                    BaseLine[] pTempPlanLineList = planLineLayer.BaseLines.ToArray();
                                    // The five points form a closed ring: from MapSize[0] through
                                    // both mixed corners and back to MapSize[0], each given as
                                    // north then east.
                                    PointXY[] MapRectangle = { new PointXY(MapSize[0].dNorth, MapSize[0].dEast),
                                                                new PointXY(MapSize[0].dNorth, MapSize[1].dEast),
                                                                new PointXY(MapSize[1].dNorth, MapSize[1].dEast),
                                                                new PointXY(MapSize[1].dNorth, MapSize[0].dEast),
                                                               new PointXY(MapSize[0].dNorth, MapSize[0].dEast) };
                                    List<BaseLine> pPlanLineSearchList = new List<BaseLine>();
                                    foreach (BaseLine pPlanLineTemp in pTempPlanLineList)
                                    {
                                        // A line is added once per vertex that lies inside the
                                        // box, so the same line can appear several times in the
                                        // selection.
                                        for (int j = 0; j < pPlanLineTemp.PointCount; j++)
                                        {
                                            if (isPointInRect(pPlanLineTemp.GetPoint(j).ToPoint(), MapRectangle))
                                            {
                                                pPlanLineSearchList.Add(pPlanLineTemp);
                                            }
                                        }
                                    }
                                    pPlanLineSelected = pPlanLineSearchList.ToArray();
                                }
                                // Marks are always caught with the screen rectangle, whichever
                                // direction the drag went.
                                pPmark = markLayer.CatchMarks(rect);

                                // The Selected flags highlight the chosen items while the delete
                                // menu is open; they are cleared again after the menu closes.
                                if (pPlanLineSelected.Length != 0)
                                {
                                    foreach (BaseLine pPlanLineTemp in pPlanLineSelected)
                                    {
                                        pPlanLineTemp.Selected = true;
                                    }
                                    planLineLayer.Refresh();
                                }
                                if (pPmark.Length != 0)
                                {
                                    foreach (Mark pMark in pPmark)
                                    {
                                        pMark.Selected = true;
                                    }
                                    markLayer.Refresh();
                                }
                                if (pPlanLineSelected.Length != 0 || pPmark.Length != 0)
                                {
                                    chartLayersViewer.Refresh();
                                    // The menu opens at the press position converted to screen
                                    // coordinates, and its DialogResult and Result are read once
                                    // ShowAtPoint returns.
                                    DeleteToolForm frmDeleteTool = new DeleteToolForm();
                                    frmDeleteTool.ShowAtPoint(chartLayersViewer.PointToScreen(e.Location));
                                    if (frmDeleteTool.DialogResult == DialogResult.OK)
                                    {
                                        // DELETE_LINE_BY_POINT removes only the selected lines,
                                        // DELETE_LINE_BY_RECT only the selected marks, and
                                        // DELETE_LINE_AND_MARK both; each changed collection is
                                        // saved right after its deletions.
                                        if (frmDeleteTool.Result == DeleteToolForm.DeleteToolResult.DELETE_LINE_BY_POINT)
                                        {
                                            if (pPlanLineSelected.Length != 0)
                                            {
                                                foreach (BaseLine pPlanLine in pPlanLineSelected)
                                                {
                                                    planLineLayer.BaseLines.Delete(pPlanLine);
                                                }
                                                planLineLayer.BaseLines.Save();
                                            }
                                        }
                                        else if (frmDeleteTool.Result == DeleteToolForm.DeleteToolResult.DELETE_LINE_BY_RECT)
                                        {
                                            if (pPmark.Length != 0)
                                            {
                                                markLayer.Marks.Delete(pPmark);
                                                markLayer.Marks.Save();
                                            }
                                        }
                                        else if (frmDeleteTool.Result == DeleteToolForm.DeleteToolResult.DELETE_LINE_AND_MARK)
                                        {
                                            if (pPlanLineSelected.Length != 0)
                                            {
                                                foreach (BaseLine pPlanLine in pPlanLineSelected)
                                                {
                                                    planLineLayer.BaseLines.Delete(pPlanLine);
                                                }
                                                planLineLayer.BaseLines.Save();
                                            }
                                            if (pPmark.Length != 0)
                                            {
                                                markLayer.Marks.Delete(pPmark);
                                                markLayer.Marks.Save();
                                            }
                                        }
                                    }
                                    // If the viewer was disposed while the menu was open, the
                                    // method stops here without resetting flags, clearing the Tag
                                    // or refreshing.
                                    if (chartLayersViewer.IsDisposed)
                                    {
                                        return;
                                    }
                                }

                                // Selection flags are reset whether or not anything was deleted,
                                // so the highlight ends with the menu.
                                if (pPlanLineSelected.Length != 0)
                                {
                                    foreach (BaseLine pPlanLineTemp in pPlanLineSelected)
                                    {
                                        pPlanLineTemp.Selected = false;
                                    }
                                    planLineLayer.Refresh();
                                }
                                if (pPmark.Length != 0)
                                {
                                    foreach (Mark pMark in pPmark)
                                    {
                                        pMark.Selected = false;
                                    }
                                    markLayer.Refresh();
                                }
                                if (pPlanLineSelected.Length != 0 || pPmark.Length != 0)
                                {
                                    chartLayersViewer.Refresh();
                                }
                            }
                        }
                        // Apart from the two early returns above, the anchor list is cleared after
                        // each left press in this mode, so the next selection needs a fresh
                        // anchor.
                        chartLayersViewer.CurrentLayer.Tag = null;
                        chartLayersViewer.Invalidate();
                    }
                    break;
                case Operation.MoveMark:
                    {
                        // This mode is entered from the mark catch in the selection case; the
                        // press's map coordinate is handed over as is.
                        this.MoveMark(xy);
                    }
                    break;
                case Operation.AnswerLine:
                    {
                        // The press's map coordinate is handed over unchanged; nothing here
                        // switches the mode afterwards.
                        this.AnswerLine(xy);
                    }
                    break;
                case Operation.EditPlanLine:
                    {
                        if (editBaseLine != null)
                        {
                            // While a line is being edited, each left press appends its map
                            // coordinate as a new vertex; with no line set, the press is ignored.
                            editBaseLine.AddPoint(xy);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        #region 选择线段
        /// <summary>
        /// 选择出符合基本线信息的坐
        /// </summary>
        /// <param name="e">坐标</param>
        /// <param name="i">基本线信息</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CatchBaseLine(Point e, BaseLine[] i)
        {
            Line pPlanLine = null;
            BaseLine[] pTempLine = i; 
            for (int j = 0; j < pTempLine.Length; j++)
            {
                BaseLine p = pTempLine[j];
                // Each candidate gets the viewer's coordinate layer for the duration of its
                // GetFirstPoint test; non-matching candidates have it set back to null, while the
                // matching one keeps it.
                p.coordLayer = chartLayersViewer.CoordinateLayer;
                // The first candidate that returns a line becomes editBaseLine and is deselected,
                // and later candidates are not examined.
                pPlanLine = (Line)p.GetFirstPoint(e);
                if (pPlanLine != null)
                {
                    editBaseLine = p;
                    editBaseLine.Selected = false;
                    break;
                }
                p.coordLayer = null;
            }
            // If nothing matched, the method returns. Otherwise CatchPlanLine is replaced when it
            // is empty or its totalNum differs from the new hit, so a hit with the same totalNum
            // keeps the previously caught Line object.
            if (pPlanLine == null)
            {
                return;
            }
            else if (CatchPlanLine == null)
            {
                CatchPlanLine = pPlanLine;
            }
            else if (CatchPlanLine.totalNum != pPlanLine.totalNum)
            {
                CatchPlanLine = pPlanLine;
            }
            // The caught line is put on the line layer and given its width before the editor
            // opens; Update repaints the viewer immediately.
            planLineLayer.ToLineLayer(CatchPlanLine);
            SetLinePlan(editBaseLine);
            chartLayersViewer.Update();
            // The editor runs modally over this form with both the base line and the caught line;
            // after it closes, the view is repainted and all base lines are saved, whatever the
            // dialog result.
            using (CatchLineEditForm dlg = new SingleSurvey.Controls.CatchLineEditForm(editBaseLine, CatchPlanLine))
            {
                dlg.ShowDialog(this);
            }
            chartLayersViewer.Update();
            planLineLayer.BaseLines.Save();
        }
        /// <summary>
        /// 当前绘制平行线的时候修改宽度
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetLinePlan(BaseLine e)
        {
            // The cast yields null for base lines of other classes; only the cross and parallel
            // cases dereference it, so those line types must come as a ParrCrossBaseLine.
            PlanLine.FunctionClass.ParrCrossBaseLine Line = e as PlanLine.FunctionClass.ParrCrossBaseLine;
            switch (e.lineType)
            {
                // Cross-type lines take their width from CrossPar, plain parallel lines from
                // ParallPar, and every other type from the base line's own LineWidth.
                case (int)LineType.Parr_Cross_Base_Line:
                case (int)LineType.CrossLine:
                    CatchPlanLine.LineWidth = (int)Line.CrossPar.LineWidth;
                    break;
                case (int)LineType.ParrallLine:
                    CatchPlanLine.LineWidth = (int)Line.ParallPar.LineWidth;
                    break;
                default:
                    CatchPlanLine.LineWidth = (int)e.LineWidth;
                    break;
            }
        }
        #endregion
    }
}
