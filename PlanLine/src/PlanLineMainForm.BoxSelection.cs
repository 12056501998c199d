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
    private void FaPnm8xeKD(object sender, MouseEventArgs e) {
      //鼠标位置基本未变化时不处理
      if ((Math.Abs(m_OffsetPoint.X - TXKHDsSO9ftU7EPddwf(e)) < 3) && (Math.Abs(m_OffsetPoint.Y - JCMONpSVqTx0pr0opLV(e)) < 3)) return;
      //两次处理间隔过短时不处理
      if (Math.Abs(S39PcrS1kbFRNMirQLH() - m_offset) < 25) return;
      var point = dySHW20RnaXVi6OVfyw(FYxFxlpmRJTxB8fW0Jl(chartLayersViewer), zF1FIuS6F8EC4tPPERd(e));
      if (vyr5q1p31fabq4mtrrC(chartLayersViewer) == Operation.Pointer) {  //选择线状态
        // The layer's Tag holds the drag box corners in chart coordinates: the press point first,
        // then the current point. Null or empty means no box is being dragged.
        if (((ChartLayer)KETwlspkmvmQkVEHxS5(chartLayersViewer)).Tag != null) {
          var points = (List<PointXY>)((ChartLayer)KETwlspkmvmQkVEHxS5(chartLayersViewer)).Tag;
          if (points.Count > 0) {
            // The first move adds a second point. Later moves overwrite that second point, so the
            // list never grows past two.
            if (points.Count == 1) {
              points.Add(point);
            } else {
              points[points.Count - 1] = point;
            }
            wowlo6pnsIKf4bTO1Pa(chartLayersViewer);
          }
        }
      } else if (vyr5q1p31fabq4mtrrC(chartLayersViewer) == Operation.Delete) {
        oty6q5SGBcbWpjdNiVN(this, point);
      } else if (vyr5q1p31fabq4mtrrC(chartLayersViewer) == Operation.Add) {
        D6fqxmSeIJ6la3mmO9a(this, point);
      } else if (vyr5q1p31fabq4mtrrC(chartLayersViewer) == Operation.Edit) {  //编辑选中的线
        // The layer is only redrawn when this call on editBaseLine returns true.
        if (editBaseLine != null && Od8wsfSBFVFYOEI26es(editBaseLine, point)) {
          lRkn4ISlCQO5SXsrMSO(NrMt2epjW7Z8sYKsact(planLineLayer), editBaseLine);
          i4IMpF2pLx7KSgt5PW5(chartLayersViewer);
        }
      } else if (vyr5q1p31fabq4mtrrC(chartLayersViewer) == Operation.Line) {
        LineLayoutLayer_MouseMove(point);
      }
      TK5qwxSt2y1QcMgYPRQ(this, point);
      // The time and position are stored only after a move is processed, so a move that was
      // skipped does not reset the 25 ms or 3 pixel thresholds.
      m_offset = S39PcrS1kbFRNMirQLH();
      m_OffsetPoint = zF1FIuS6F8EC4tPPERd(e);
    }

    //完成线的选择或删除
    [MethodImpl(MethodImplOptions.NoInlining)] //以防止优化导致数据结果覆盖问题
    private void YZGn2e6cCG(object sender, MouseEventArgs e) {
      var point = dySHW20RnaXVi6OVfyw(FYxFxlpmRJTxB8fW0Jl(chartLayersViewer), zF1FIuS6F8EC4tPPERd(e));
      // The middle button is handled before the left-button filter and returns before any box or
      // edit work is done.
      if (HK32F5SPL7GM7vvRoKf(e) == MouseButtons.Middle) { //中键
        nEsuIpSCgLLaJxAY7ea(this);
        return;
      }
      if (HK32F5SPL7GM7vvRoKf(e) != MouseButtons.Left) return;
      if (vyr5q1p31fabq4mtrrC(chartLayersViewer) == Operation.Pointer) {  //选择线状态
        if (((ChartLayer)KETwlspkmvmQkVEHxS5(chartLayersViewer)).Tag == null) return;
        var p = (List<PointXY>)((ChartLayer)KETwlspkmvmQkVEHxS5(chartLayersViewer)).Tag;
        if (p.Count > 0) {
          var psFrist = FZK2supDMS8I3pu2TCG(FYxFxlpmRJTxB8fW0Jl(chartLayersViewer), p[0]);
          // A release within 5 pixels of the press point on both axes counts as a click rather
          // than a box drag.
          if ((Math.Abs(TXKHDsSO9ftU7EPddwf(e) - psFrist.X) < 5) && (Math.Abs(JCMONpSVqTx0pr0opLV(e) - psFrist.Y) < 5)) { //单击选择线
            BaseLine[] chartLayers = new BaseLine[0];
            // Lines are caught at the mouse position. If more than one is caught, the user picks
            // one from a list, and cancelling that list leaves editBaseLine unchanged.
            if (planLineLayer.CatchBaseLines(zF1FIuS6F8EC4tPPERd(e), ref chartLayers)) {
              if (chartLayers.Length == 1) {
                editBaseLine = chartLayers[0];
              } else {
                //弹出线形窗体，然后选择对应的线形
                using (var mybase = new SelectLineForm(chartLayers)) {
                  mybase.StartPosition = FormStartPosition.Manual;
                  mybase.Location = n6UHVu0rpx4OtCeSjS8(chartLayersViewer, zF1FIuS6F8EC4tPPERd(e));
                  if (mybase.ShowDialog() == DialogResult.OK) {
                    editBaseLine = chartLayers[mybase.Index];
                  }
                }
              }
              // This also runs when the dialog was cancelled and editBaseLine still holds an
              // earlier line, which then goes into edit mode again.
              if (editBaseLine != null) {  //选中了线形
                editBaseLine.Selected = true;
                editBaseLine.coordLayer = (CoordinateLayer)FYxFxlpmRJTxB8fW0Jl(chartLayersViewer);
                bQ1XdupWirqqo4AI2jL(chartLayersViewer, Operation.Edit);
              }
            }
          } else { //拖动框选
            // The rectangle is in screen pixels, using the press point converted back to screen
            // coordinates, so its width and height are never negative.
            Rectangle rect = new Rectangle {
              X = efTmC8SNWkeSInZvHqN(psFrist.X, TXKHDsSO9ftU7EPddwf(e)),
              Y = efTmC8SNWkeSInZvHqN(psFrist.Y, JCMONpSVqTx0pr0opLV(e)),
              Width = Math.Abs(TXKHDsSO9ftU7EPddwf(e) - psFrist.X),
              Height = Math.Abs(JCMONpSVqTx0pr0opLV(e) - psFrist.Y)
            };
            BaseLine[] baseLines = new BaseLine[0];
            if (SelectedMode == AreaSelectedMode.SelecteMode) {  //选择模式
              // A box needs both corners. A release with no mouse move after the press selects
              // nothing.
              if (p.Count >= 2) {
                var allLines = (BaseLine[])jT34Q6274DqSp6RCFkY(NrMt2epjW7Z8sYKsact(planLineLayer));
                // These are the two drag corners expanded into a closed five-point ring, with the
                // first corner repeated to close it. For example, (10,20) and (30,40) give
                // (10,20),(10,40),(30,40),(30,20),(10,20).
                PointXY[] chartPoints = new PointXY[] {
                  new PointXY(p[0].dNorth, p[0].dEast),
                  new PointXY(p[0].dNorth, p[1].dEast),
                  new PointXY(p[1].dNorth, p[1].dEast),
                  new PointXY(p[1].dNorth, p[0].dEast),
                  new PointXY(p[0].dNorth, p[0].dEast)};
                var insideLines = new List<BaseLine>();
                foreach (BaseLine baseLine in allLines) {
                  // A line counts as inside as soon as any one of its points falls in the ring.
                  // The break stops it from being added twice.
                  for (int i = 0; i < NCEsmGSYJnkoOctay2c(baseLine); i++) {
                    if (XkOocT0GQmXCDMDqkeR(Qr06TN0wkIjKUOYetj3(rjniTKS5b88a73Vw8xw(baseLine, i)), chartPoints)) {
                      insideLines.Add(baseLine);
                      break;
                    }
                  }
                }
                baseLines = (BaseLine[])HKSjvvS4SpTCUBtTpBy(insideLines);
                Line[] lines;
                // Dragging left to right uses the rectangle test in screen pixels. Dragging right
                // to left uses the polygon built from the chart corners instead.
                if (psFrist.X < TXKHDsSO9ftU7EPddwf(e)) {
                  lines = (Line[])pYLd2nScUgxpqDRuYEU(planLineLayer, rect, baseLines);
                } else {
                  lines = (Line[])wvHi66SdkD6b3mw12f2(planLineLayer, chartPoints, baseLines);
                }
                if (RevisionAction != null)
                  RevisionAction(lines);//通知主窗口拾取线段
              }
            } else if (SelectedMode == AreaSelectedMode.Delete) {  //删除线状态
              if (psFrist.X < TXKHDsSO9ftU7EPddwf(e)) {
                baseLines = (BaseLine[])vXhghFSFib8oSWi3eLl(planLineLayer, rect);
              } else if (p.Count >= 2) {
                var allLines = (BaseLine[])jT34Q6274DqSp6RCFkY(NrMt2epjW7Z8sYKsact(planLineLayer));
                PointXY[] chartPoints = new PointXY[] {
                  new PointXY(p[0].dNorth, p[0].dEast),
                  new PointXY(p[0].dNorth, p[1].dEast),
                  new PointXY(p[1].dNorth, p[1].dEast),
                  new PointXY(p[1].dNorth, p[0].dEast),
                  new PointXY(p[0].dNorth, p[0].dEast)};
                var insideLines = new List<BaseLine>();
                foreach (BaseLine baseLine in allLines) {
                  for (int i = 0; i < NCEsmGSYJnkoOctay2c(baseLine); i++) {
                    if (XkOocT0GQmXCDMDqkeR(Qr06TN0wkIjKUOYetj3(rjniTKS5b88a73Vw8xw(baseLine, i)), chartPoints)) {
                      insideLines.Add(baseLine);
                      break;
                    }
                  }
                }
                baseLines = (BaseLine[])HKSjvvS4SpTCUBtTpBy(insideLines);
              }
              // The lines in the box are highlighted before the confirmation dialog, so the user
              // can see what would be deleted.
              if (baseLines.Length > 0) {
                foreach (BaseLine baseLine in baseLines) {
                  baseLine.Selected = true;
                }
                SZCt1xpAwK4ogsNxDSc(planLineLayer);
                V4aLttpOQ3EZC6y1Wfw(chartLayersViewer);
                //选择窗口要进行删除
                PlanLine.Controls.DeleteLinesToolForm mybase = new PlanLine.Controls.DeleteLinesToolForm();
                mybase.Location = n6UHVu0rpx4OtCeSjS8(chartLayersViewer, zF1FIuS6F8EC4tPPERd(e));
                if (mybase.ShowDialog() == DialogResult.OK) {
                  foreach (BaseLine baseLine in baseLines) {
                    W0ZlZaSwUS61TP4G8yV(NrMt2epjW7Z8sYKsact(planLineLayer), baseLine);
                  }
                  XqCL6Y0ljP6rctYGdRm(NrMt2epjW7Z8sYKsact(planLineLayer));
                  SZCt1xpAwK4ogsNxDSc(planLineLayer);
                  V4aLttpOQ3EZC6y1Wfw(chartLayersViewer);
                }
                // The highlight is cleared whether or not the deletion was confirmed, unless this
                // check returns early.
                if (APYt1xSZqQuoDFjRhYy(chartLayersViewer)) return;
                foreach (BaseLine baseLine in baseLines) {
                  baseLine.Selected = false;
                }
                SZCt1xpAwK4ogsNxDSc(planLineLayer);
                V4aLttpOQ3EZC6y1Wfw(chartLayersViewer);
              }
            }
          }
        }
        ((ChartLayer)KETwlspkmvmQkVEHxS5(chartLayersViewer)).Tag = null;  //清空坐标层的临时存储空间
        wowlo6pnsIKf4bTO1Pa(chartLayersViewer);
      } else if (vyr5q1p31fabq4mtrrC(chartLayersViewer) == Operation.Edit) {  //编辑选中的线
        if (editBaseLine != null) {
          MkoLDSSnMgSrYyioe5I(editBaseLine, point);
        }
      }
    }
    #endregion
  }
}
