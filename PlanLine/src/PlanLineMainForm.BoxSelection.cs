/*
 * Handles mouse moves and releases on the chart viewer and routes each one by the viewer's current
 * operation. In pointer mode, the selection box layer's Tag holds a list of chart points. Its
 * first entry is the press anchor, and MouseMove keeps its second entry at the latest corner.
 * MouseUp reads that list, treats the release as either a click pick or a box drag, and then
 * clears the Tag. A click picks one base line and switches to Edit. A drag either passes the
 * caught lines to RevisionAction or, in delete mode, highlights base lines and removes and saves
 * them once the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SurveyLib;
using Collector;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.CompilerServices;
using PlanLine;

namespace PlanLine {
  public partial class PlanLineMainForm : Survey.BaseForm {

    #region 画线
    //鼠标移动过程
    [MethodImpl(MethodImplOptions.NoInlining)] //以防止优化导致数据结果覆盖问题
    private void chartLayersViewer_MouseMove(object sender, MouseEventArgs e) {
      //鼠标位置基本未变化时不处理
      if ((Math.Abs(m_OffsetPoint.X - GetMouseX(e)) < 3) && (Math.Abs(m_OffsetPoint.Y - GetMouseY(e)) < 3)) return;
      //两次处理间隔过短时不处理
      if (Math.Abs(CurrentTickCount() - m_offset) < 25) return;
      // Both throttle checks above compare against the last handled event, because m_offset and
      // m_OffsetPoint are only updated at the end of this method, never on an early return.
      var point = ChartScreenToCoord(ViewerCoordinateLayer(chartLayersViewer), GetMouseLocation(e));
      if (GetOperation(chartLayersViewer) == Operation.Pointer) {  //选择线状态
        if (GetSelectionBoxLayer(chartLayersViewer).Tag != null) {
          var points = (List<PointXY>)GetSelectionBoxLayer(chartLayersViewer).Tag;
          if (points.Count > 0) {
            // This method never grows the list past two entries: the first move appends the moving
            // corner and later moves overwrite it.
            if (points.Count == 1) {
              points.Add(point);
            } else {
              points[points.Count - 1] = point;
            }
            RefreshWithSelectionBox(chartLayersViewer);
          }
        }
      } else if (GetOperation(chartLayersViewer) == Operation.Delete) {
        DeleteOperationMouseMove(this, point);
      } else if (GetOperation(chartLayersViewer) == Operation.Add) {
        AddOperationMouseMove(this, point);
      } else if (GetOperation(chartLayersViewer) == Operation.Edit) {  //编辑选中的线
        // Lines are recomputed and repainted only when BaseLineMouseMove reports that the edited
        // line changed.
        if (editBaseLine != null && BaseLineMouseMove(editBaseLine, point)) {
          ReComputeManagerLines(GetPlanManager(planLineLayer), editBaseLine);
          RefreshViewer(chartLayersViewer);
        }
      } else if (GetOperation(chartLayersViewer) == Operation.Line) {
        LineLayoutLayer_MouseMove(point);
      }
      ShowCursorPosition(this, point);
      // Stamping time and position here makes the next event's 25-tick and 3-pixel filters
      // relative to this handled move.
      m_offset = CurrentTickCount();
      m_OffsetPoint = GetMouseLocation(e);
    }

    //完成线的选择或删除
    [MethodImpl(MethodImplOptions.NoInlining)] //以防止优化导致数据结果覆盖问题
    private void chartLayersViewer_MouseUp(object sender, MouseEventArgs e) {
      // The chart point is used only by the Edit branch; the pointer branch works in screen
      // pixels.
      var point = ChartScreenToCoord(ViewerCoordinateLayer(chartLayersViewer), GetMouseLocation(e));
      if (GetMouseButton(e) == MouseButtons.Middle) { //中键
        RestoreViewerCursor(this);
        return;
      }
      if (GetMouseButton(e) != MouseButtons.Left) return;
      if (GetOperation(chartLayersViewer) == Operation.Pointer) {  //选择线状态
        if (GetSelectionBoxLayer(chartLayersViewer).Tag == null) return;
        var p = (List<PointXY>)GetSelectionBoxLayer(chartLayersViewer).Tag;
        if (p.Count > 0) {
          // The anchor is converted back to screen coordinates so that the click tolerance is
          // measured in pixels; for example, an anchor at (200,120) and a release at (203,118)
          // differ by 3 and 2, so the release counts as a click.
          var psFrist = ChartCoordToScreen(ViewerCoordinateLayer(chartLayersViewer), p[0]);
          if ((Math.Abs(GetMouseX(e) - psFrist.X) < 5) && (Math.Abs(GetMouseY(e) - psFrist.Y) < 5)) { //单击选择线
            BaseLine[] chartLayers = new BaseLine[0];
            if (planLineLayer.CatchBaseLines(GetMouseLocation(e), ref chartLayers)) {
              if (chartLayers.Length == 1) {
                // If the dialog is cancelled, editBaseLine keeps whatever value it held before
                // this click.
                editBaseLine = chartLayers[0];
              } else {
                //弹出线形窗体，然后选择对应的线形
                using (var mybase = new SelectLineForm(chartLayers)) {
                  mybase.StartPosition = FormStartPosition.Manual;
                  mybase.Location = ViewerPointToScreen(chartLayersViewer, GetMouseLocation(e));
                  if (mybase.ShowDialog() == DialogResult.OK) {
                    editBaseLine = chartLayers[mybase.Index];
                  }
                }
              }
              if (editBaseLine != null) {  //选中了线形
                editBaseLine.Selected = true;
                // The picked line gets the viewer's coordinate layer before Edit starts, because
                // the Edit-mode move and release handlers call into it.
                editBaseLine.coordLayer = ViewerCoordinateLayer(chartLayersViewer);
                SetViewerOperation(chartLayersViewer, Operation.Edit);
              }
            }
          } else { //拖动框选
            // Screen rectangle spanned by anchor and release; for example, anchor (100,50) and
            // release (60,80) give X=60, Y=50, Width=40, Height=30.
            Rectangle rect = new Rectangle {
              X = MinInt(psFrist.X, GetMouseX(e)),
              Y = MinInt(psFrist.Y, GetMouseY(e)),
              Width = Math.Abs(GetMouseX(e) - psFrist.X),
              Height = Math.Abs(GetMouseY(e) - psFrist.Y)
            };
            BaseLine[] baseLines = new BaseLine[0];
            if (SelectedMode == AreaSelectedMode.SelecteMode) {  //选择模式
              if (p.Count >= 2) {
                var allLines = GetBaseLines(GetPlanManager(planLineLayer));
                // Chart-coordinate rectangle from the anchor and the last corner, with the first
                // vertex repeated so that the polygon is closed.
                PointXY[] chartPoints = new PointXY[] {
                  new PointXY(p[0].dNorth, p[0].dEast),
                  new PointXY(p[0].dNorth, p[1].dEast),
                  new PointXY(p[1].dNorth, p[1].dEast),
                  new PointXY(p[1].dNorth, p[0].dEast),
                  new PointXY(p[0].dNorth, p[0].dEast)};
                var insideLines = new List<BaseLine>();
                // The break adds each base line at most once, as soon as any of its lines has a
                // point inside the box.
                foreach (BaseLine baseLine in allLines) {
                  for (int i = 0; i < GetLineCount(baseLine); i++) {
                    if (AnyPointInside(GetLinePoints(GetLineAt(baseLine, i)), chartPoints)) {
                      insideLines.Add(baseLine);
                      break;
                    }
                  }
                }
                baseLines = ToBaseLineArray(insideLines);
                Line[] lines;
                // Dragging to the right catches lines inside the screen rectangle; dragging to the
                // left, or straight up or down, catches lines that cross the chart polygon.
                if (psFrist.X < GetMouseX(e)) {
                  lines = CatchLinesInRectangle(planLineLayer, rect, baseLines);
                } else {
                  lines = CatchLinesCrossWithRectangle(planLineLayer, chartPoints, baseLines);
                }
                // Nothing receives the caught lines when no RevisionAction is set.
                if (RevisionAction != null)
                  RevisionAction(lines);//通知主窗口拾取线段
              }
            } else if (SelectedMode == AreaSelectedMode.Delete) {  //删除线状态
              // In delete mode a rightward drag catches whole base lines directly from the screen
              // rectangle, without the polygon pre-filter.
              if (psFrist.X < GetMouseX(e)) {
                baseLines = CatchBaseLinesIn(planLineLayer, rect);
              } else if (p.Count >= 2) {
                var allLines = GetBaseLines(GetPlanManager(planLineLayer));
                PointXY[] chartPoints = new PointXY[] {
                  new PointXY(p[0].dNorth, p[0].dEast),
                  new PointXY(p[0].dNorth, p[1].dEast),
                  new PointXY(p[1].dNorth, p[1].dEast),
                  new PointXY(p[1].dNorth, p[0].dEast),
                  new PointXY(p[0].dNorth, p[0].dEast)};
                var insideLines = new List<BaseLine>();
                foreach (BaseLine baseLine in allLines) {
                  for (int i = 0; i < GetLineCount(baseLine); i++) {
                    if (AnyPointInside(GetLinePoints(GetLineAt(baseLine, i)), chartPoints)) {
                      insideLines.Add(baseLine);
                      break;
                    }
                  }
                }
                baseLines = ToBaseLineArray(insideLines);
              }
              // Caught lines are highlighted and redrawn before the confirmation dialog opens, so
              // the user sees what will be removed.
              if (baseLines.Length > 0) {
                foreach (BaseLine baseLine in baseLines) {
                  baseLine.Selected = true;
                }
                RefreshPlanLineLayer(planLineLayer);
                InvalidateViewer(chartLayersViewer);
                //选择窗口要进行删除
                PlanLine.Controls.DeleteLinesToolForm mybase = new PlanLine.Controls.DeleteLinesToolForm();
                mybase.Location = ViewerPointToScreen(chartLayersViewer, GetMouseLocation(e));
                if (mybase.ShowDialog() == DialogResult.OK) {
                  foreach (BaseLine baseLine in baseLines) {
                    RemoveBaseLine(GetPlanManager(planLineLayer), baseLine);
                  }
                  // The plan manager is saved once, after all removals.
                  SavePlanManager(GetPlanManager(planLineLayer));
                  RefreshPlanLineLayer(planLineLayer);
                  InvalidateViewer(chartLayersViewer);
                }
                // The viewer may be gone after the modal dialog closes, so no further deselection
                // or redraw is attempted then.
                if (IsViewerDisposed(chartLayersViewer)) return;
                // Selection is cleared whether or not the user confirmed, which undoes the
                // temporary highlight.
                foreach (BaseLine baseLine in baseLines) {
                  baseLine.Selected = false;
                }
                RefreshPlanLineLayer(planLineLayer);
                InvalidateViewer(chartLayersViewer);
              }
            }
          }
        }
        // With the Tag cleared, MouseMove's pointer branch does nothing until a new point list is
        // set.
        GetSelectionBoxLayer(chartLayersViewer).Tag = null;  //清空坐标层的临时存储空间
        RefreshWithSelectionBox(chartLayersViewer);
      } else if (GetOperation(chartLayersViewer) == Operation.Edit) {  //编辑选中的线
        if (editBaseLine != null) {
          // Edit mode passes the release point to the edited line and does not change the
          // operation here.
          BaseLineMouseUp(editBaseLine, point);
        }
      }
    }
    #endregion
  }
}
