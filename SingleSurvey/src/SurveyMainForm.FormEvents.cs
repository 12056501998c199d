using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Survey;
using Collector;
using SurveyLib;
using SingleSurveyLib;

using SingleSurvey;
using System.Drawing.Drawing2D;
using ControlLib;
using HCollector.DataSturct;
using SingleSurvey.Controls;

namespace SingleSurvey
{
    /// <summary>
    /// 测深作业主界面的基类
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        #region 窗体事件

        /// <summary>
        /// The confirmation prompt appears only while recording in single-survey mode. In every
        /// other case the close still depends on CanClose below.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (SurveyInfo.Recording)
            {
                if (IsSingleSurvey)
                {
                    if (MessageBox.Show(Properties.Resources.ExitConfirmText,
                        Properties.Resources.TipCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                        == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            // CanClose is asked only if the user has not already cancelled, so a cancelled close
            // never reaches it.
            if (!e.Cancel && !CloseCurrentToolForm())
            {
                e.Cancel = true;
            }
            // Cleanup runs only once the close is certain. A cancelled close leaves recording,
            // layers and subscriptions untouched.
            if (!e.Cancel)
            {
                HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.Save();

                (surveyLineLayer as ChartLayer).Tag = true;

                // Recording is switched off before the survey line manager releases its data. The
                // RecordingChanged handler is still attached at this point.
                SurveyInfo.Recording = false;

                (surveyLineManager as SingleSurveyLineManager).EndLine();

                DevicesDispose();

                // The form's own theme handler is detached before OnThemeChanged is raised, so the
                // notification below does not reach this form.
                ThemeChange -= new MyOwn(this.ApplyThemeColors);

                (SurveyInfo as SingleSurveyInfo).RecordingChanged -= new EventHandler(SurveyInfo_RecordingChanged);

                OnThemeChanged();

                // The manager is disposed last, after EndLine and after every other step that
                // goes through it.
                surveyLineManager.Dispose();
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// 释放其他资源
        /// </summary>
        private void DisposeOther()
        {
            // Each resource is set to null after disposal, so calling this again does nothing.
            if (alertInfo != null)
            {
                alertInfo.Dispose();
                alertInfo = null;
            }

            if (cameraPreview != null)
            {
                cameraPreview.Dispose();
                cameraPreview = null;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
#if STATUS_FORM
            if (statusForm != null)
            {
                // The status form is detached from theme changes before it is disposed, so no
                // later theme change reaches a disposed form.
                ThemeChange -= this.statusForm.SetTheme;
                statusForm.Dispose();
                statusForm = null;
            }
#endif

            if (chartLayersViewer != null)
            {
                (chartLayersViewer as LayerViewer).OnRedraw -= new ControlLib.LayerViewer.Redraw(FirstView);
            }

            // Any exception from aborting the thread is swallowed so that the form still finishes
            // closing. The recording watcher, woken by DevicesDispose, is waited for and aborted only if
            // it is still busy, as the dongle watcher is: under Mono an abort can take the process down.
            if (secondThread != null)
            {
                try
                {
                    if (!secondThread.Join(1000))
                        secondThread.Abort();
                }
                catch
                {
                }
            }
            DisposeOther();

            base.OnClosed(e);
        }
        /// <summary>
        /// 窗体大小改变完成后，设置工具条的位置。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The toolbar width is only recomputed while the form is visible and the status form
            // exists.
            if (this.Visible)
            {
#if STATUS_FORM
                if (statusForm != null)
                {
                    currentToolFormWidth = this.Width - statusForm.Width;
                }
#endif
            }
            base.OnSizeChanged(e);
        }

        #endregion

        /// <summary>
        /// 将两个区域合并成一个范围。
        /// </summary>
        /// <param name="fromArea"></param>
        /// <param name="toArea"></param>
        /// <returns></returns>
        AreaRect RectEnlarge(AreaRect fromArea, AreaRect toArea)
        {
            AreaRect area = new AreaRect();
            // An empty second area yields a new empty area, whatever the first one holds. Callers
            // here only pass non-empty second areas.
            if (toArea.IsEmpty) return area;
            // An empty first area means nothing has been collected yet, so the second area is
            // taken as is.
            if (fromArea.IsEmpty) return toArea;
            // The result is the bounding box of both areas. Example: W0 E10 S0 N5 joined with W-2
            // E8 S1 N9 gives W-2 E10 S0 N9.
            area.ToEast = fromArea.ToEast > toArea.ToEast ? fromArea.ToEast : toArea.ToEast;
            area.ToNorth = fromArea.ToNorth > toArea.ToNorth ? fromArea.ToNorth : toArea.ToNorth;
            area.ToWest = fromArea.ToWest < toArea.ToWest ? fromArea.ToWest : toArea.ToWest;
            area.ToSouth = fromArea.ToSouth < toArea.ToSouth ? fromArea.ToSouth : toArea.ToSouth;
            return area;
        }

        #region 菜单事件

        /// <summary>
        /// 显示数据全图
        /// </summary>
        protected void toolStripButtonZoomAll_Click(object sender, EventArgs e)
        {
            // Each layer that holds data and has a non-empty extent widens the area. If no layer
            // contributes, the view is left unchanged.
            AreaRect area = new AreaRect();
            if (proMapLayer != null && !proMapLayer.IsNull)
            {
                AreaRect _area = proMapLayer.ProMapLayerData.CoordRect;
                if (!_area.IsEmpty)
                    area = RectEnlarge(area, _area);
            }
            if (markLayer != null && !markLayer.IsNull)
            {
                AreaRect _area = markLayer.GetAreaRect();
                if (!_area.IsEmpty)
                    area = RectEnlarge(area, _area);
            }
            if (planLineLayer != null && !planLineLayer.IsNull)
            {
                AreaRect _area = planLineLayer.PlanManager.AllView;
                if (!_area.IsEmpty)
                    area = RectEnlarge(area, _area);
            }
            if (surveyLineLayer != null && !surveyLineLayer.IsNull)
            {
                AreaRect _area = (surveyLineManager as SingleSurveyLineManager).TotalRect;
                if (!_area.IsEmpty)
                    area = RectEnlarge(area, _area);
            }
            if (!area.IsEmpty)
                chartLayersViewer.ZoomArea(area);
        }

        #endregion

        #region 鼠标操作

        #region 事件

        /// <summary>
        /// 地图比例尺改变了
        /// </summary>
        protected void CoordinateLayer_ScaleChanged(object sender, EventArgs e)
        {
            // The scale display is only updated once the status form exists.
#if STATUS_FORM
            if (statusForm != null)
                statusForm.SetScale((int)chartLayersViewer.CoordinateLayer.CurrentScale);
#endif
        }

        /// <summary>
        /// 地图光标发生重绘
        /// </summary>
        protected void CursorLayer_RedrawEvent(object sender, EventArgs e)
        {
            if (chartLayersViewer.Operation == Operation.InputLines)
            {
                LineDrawLayer_CursorRedraw();
            }
            else if (chartLayersViewer.Operation == Operation.Measure)
            {
                MeasureLayer_CursorRedraw();
            }
            else if (chartLayersViewer.Operation == Operation.HistoryTrack)
            {
                HistoryTrackLayer_CursorRedraw();
            }
            else if (chartLayersViewer.Operation == Operation.EditBaseLine)
            {
                LineEditLayer_CursorRedraw();
            }
            else if (chartLayersViewer.Operation == Operation.Selecting)
            {
                SelectingLayer_CursorRedraw();
            }
            else if (chartLayersViewer.Operation == Operation.EditOngoingLine)
            {
                LineEditLayer_CursorRedraw();
            }
            else if (chartLayersViewer.Operation == Operation.ModifyBaseLine)
            {
                LineEditLayer_CursorRedraw();
            }
            else if (chartLayersViewer.Operation == Operation.LineLayout)
            {
                LineLayoutLayer_CursorRedraw();
            }
        }

        #endregion
        /// <summary>
        /// 鼠标移动
        /// </summary>
        private void chartLayersViewer_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves smaller than 3 pixels on both axes from the last handled point are ignored.
            // The reference point and time are only updated at the end of a handled move, so a
            // slow drift still adds up to a handled move.
            if (Math.Abs(savedPoint.X - e.X) < 3 && Math.Abs(savedPoint.Y - e.Y) < 3)
                return;
            // Moves that arrive within 25 ms of the last handled move are dropped.
            if (Math.Abs(Environment.TickCount - lastMouseMoveTick) < 25)
                return;

            PointXY mapPoint = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);
            if (chartLayersViewer.Operation == Operation.InputLines)
            {
                if ((chartLayersViewer.CursorLayer as ChartLayer).Tag != null)
                {
                    List<PointXY> points = (chartLayersViewer.CursorLayer as ChartLayer).Tag as List<PointXY>;
                    // An empty list means no line has been started, and nothing is drawn. With one
                    // fixed point, the cursor is appended as a trailing point. With more points,
                    // the last entry is the cursor point and is overwritten on each move.
                    if (points.Count > 0)
                    {
                        if (points.Count == 1)
                            points.Add(mapPoint);
                        else
                            points[points.Count - 1] = mapPoint;
                        chartLayersViewer.Refresh();
                    }
                }
            }
            else if (chartLayersViewer.Operation == Operation.Measure)
            {
                MeasureLayer_MouseMove(mapPoint);
            }
            else if (chartLayersViewer.Operation == Operation.HistoryTrack)
            {
                HistoryTrackMove(mapPoint);
            }
            else if (chartLayersViewer.Operation == Operation.EditBaseLine)
            {
                if (editBaseLine != null && editBaseLine.IsSelected(chartLayersViewer.CoordinateLayer.CoordToScreen(mapPoint), chartLayersViewer.CoordinateLayer))
                {
                    editBaseLine.Selected = true;
                    chartLayersViewer.Invalidate();
                }
            }
            else if (chartLayersViewer.Operation == Operation.Selecting)
            {
                SelectingMove(mapPoint);
            }
            else if (chartLayersViewer.Operation == Operation.EditOngoingLine)
            {
                // Ongoing lines and base lines are only dragged while the left button is held.
                // Other modes track the cursor freely.
                if (e.Button == MouseButtons.Left)
                    LineEditLayer_MouseMove(mapPoint);
            }
            else if (chartLayersViewer.Operation == Operation.ModifyBaseLine)
            {
                if (e.Button == MouseButtons.Left)
                    LineEditLayer_MouseMove(mapPoint);
            }
            else if (chartLayersViewer.Operation == Operation.LineLayout)
            {
                LineLayoutLayer_MouseMove(mapPoint);
            }

            //显示鼠标坐标信息
            UpdateCursorCoord(mapPoint);

            // The time and position are stored only after a handled move, and they are the
            // reference for both thresholds above.
            lastMouseMoveTick = Environment.TickCount;
            savedPoint = e.Location;
        }

        /// <summary>
        /// 双击鼠标
        /// </summary>
        private void chartLayersViewer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only left double-clicks act, and only in the measure, history-track and selecting
            // modes.
            if (e.Button == MouseButtons.Left)
            {
                if (chartLayersViewer.Operation == Operation.Measure)
                {
                    MeasureLayer_MouseDoubleClick();
                }
                else if (chartLayersViewer.Operation == Operation.HistoryTrack)
                {
                    HistoryDoubleClick();
                }
                else if (chartLayersViewer.Operation == Operation.Selecting)
                {
                    PointXY mapPoint = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);
                    SelectingDoubleClick(mapPoint);
                }
            }
        }
        #endregion
    }
}
