/*
 * Handles the chart viewer's keyboard zoom and keeps the floating line and mark tool windows
 * centred at the top of the work area. It also works out the ship's offset distance and signed
 * angle against a planned line, and applies and stores toolstrip display settings. The offset
 * methods scan every segment of the line, pick the nearest one, then take the angle and side from
 * that segment. ChildType picks which settings group is used: 1 uses ToolStripSurvey, 2 uses
 * ToolStripPlanline and 3 uses ToolStripResult. Toolstrip settings are applied by clicking the
 * context-menu items in code, so their own handlers run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ControlLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Collector;
using SurveyLib;
using HCollector;
using Survey.Controls;

namespace Survey
{
    /// <summary>
    /// 测量原始数据基类
    /// </summary>
    public partial class BaseForm : DockContent
    {
        #region Methods

        /// <summary>
        /// 主窗口按键时，缩放海图
        /// </summary>
        /// <param name="sender">发布者</param>
        /// <param name="e">参数</param>
        private void OnMainFormKeyDown(object sender, KeyEventArgs e)
        {
            // Both keys keep the viewer's current centre and only change the scale. Subtract
            // doubles the current scale value; Add halves it.
            if(e.KeyCode==Keys.Subtract)
            {
                ViewerZoomView(this.chartLayersViewer, GetCurrentScale(GetViewerCoordinateLayer(this.chartLayersViewer)) * 2, GetCenterPosition(this.chartLayersViewer));
            }
            else if(e.KeyCode==Keys.Add)
            {
                ViewerZoomView(this.chartLayersViewer, GetCurrentScale(GetViewerCoordinateLayer(this.chartLayersViewer)) / 2, GetCenterPosition(this.chartLayersViewer));
            }
        }

        /// <summary>
        /// 主窗口工作区域大小变化时
        /// </summary>
        /// <param name="sender">发布者</param>
        /// <param name="e">参数</param>
        private void OnWorkAreaChnaged(object sender, EventArgs e)
        {
            // Only the active child form moves the shared tool windows, so an inactive form cannot
            // pull them onto itself.
            if (!this.IsActivated)
                return;

            // Centres the tool horizontally and places it 5 pixels below the work-area top, then
            // converts to screen coordinates. For example, Left 0, Width 1000 and a tool width of
            // 200 give x = 400.
            if (lineToolForm != null)
                lineToolForm.Location = this.WorkAreaToScreen(new Point(workArea.Left + workArea.Width / 2 - lineToolForm.Width / 2, workArea.Top + 5));
            if (markToolForm != null)
                markToolForm.Location = this.WorkAreaToScreen(new Point(workArea.Left + workArea.Width / 2 - markToolForm.Width / 2, workArea.Top + 5));
        }

        /// <summary>
        ///  子窗体移动和缩放结束，发布主窗口区域变更消息
        /// </summary>
        /// <param name="sender">发布者</param>
        /// <param name="e">参数</param>
        private void OnWindowStateChanged(object sender, EventArgs e)
        {
            // Uses the same placement as OnWorkAreaChnaged, so the tool windows also follow the
            // form when its window state changes.
            if (!this.IsActivated)
                return;

            if (lineToolForm != null)
                lineToolForm.Location = this.WorkAreaToScreen(new Point(workArea.Left + workArea.Width / 2 - lineToolForm.Width / 2, workArea.Top + 5));
            if (markToolForm != null)
                markToolForm.Location = this.WorkAreaToScreen(new Point(workArea.Left + workArea.Width / 2 - markToolForm.Width / 2, workArea.Top + 5));
        }

        /// <summary>
        /// 计算偏移信息
        /// </summary>
        /// <param name="line">计划线</param>
        /// <param name="shipPosition">船位</param>
        /// <param name="heading">航向</param>
        /// <param name="distacne">偏移距离</param>
        /// <param name="angle">偏移角度</param>
        protected bool GetOffsetInfo(Line line, PointXY shipPosition,double heading, ref double distacne, ref double angle)
        {
            // At least two points are needed to form one segment; otherwise the ref outputs are
            // left untouched.
            if (line == null || line.Count < 2)
                return false;
            // Any exception from the geometry helpers turns into a false return. distacne and
            // angle are only assigned at the end, so they keep their old values in that case.
            try
            {
                double minOffset = 0;
                PointXY prePoint, curPoint, nearPoint;
                int index = 0;
                double offset;
                // Segment i runs from point i-1 to point i. The first segment sets the minimum,
                // and the strict comparison means that on a tie the earlier segment wins.
                for (int i = 1; i < line.Count; i++)
                {
                    offset = GetOffsetDistance(shipPosition, line[i - 1], line[i]);
                    if (i == 1)
                    {
                        minOffset = offset;
                        index = i;
                        continue;
                    }
                    if (minOffset > offset)
                    {
                        minOffset = offset;
                        index = i;
                    }
                }
                // index is at least 1 here because the loop always runs at least once, so index -
                // 1 is a valid point.
                prePoint = line[index - 1];
                curPoint = line[index];
                double lineAngle = AbsAngle(Azimuth(prePoint.dNorth, prePoint.dEast, curPoint.dNorth, curPoint.dEast) - heading);
                // Folds the angle so that the line's direction does not matter. For example, 200
                // becomes 20 and 350 becomes 170.
                if (lineAngle > 360)
                    lineAngle -= 360;
                if (lineAngle > 180)
                    lineAngle -= 180;
                // A ratio above 1 puts the foot of the perpendicular past the segment end, and
                // below 0 puts it before the start. In those cases the nearest point is clamped to
                // that end point.
                double ratio = PerpendicularFootRatio(shipPosition, prePoint, curPoint);
                if (ratio > 1)
                    nearPoint = curPoint;
                else if (ratio < 0)
                    nearPoint = prePoint;
                else
                    nearPoint = PerpendicularFoot(prePoint, curPoint, shipPosition);
                // Takes the bearing from the ship to its nearest point on the segment, relative to
                // the heading, and wraps negative values once into 0–360.
                double shipAngle = Azimuth(shipPosition.dNorth, shipPosition.dEast, nearPoint.dNorth, nearPoint.dEast) - heading;
                if (shipAngle < 0)
                    shipAngle += 360;
                // A relative bearing in [0, 180) means the nearest point lies to the right of the
                // heading; anything else makes the returned angle negative.
                bool onRight = shipAngle >= 0 && shipAngle < 180;
                distacne = minOffset;
                angle = lineAngle;
                if (!onRight)
                    angle *= -1;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 计算偏移信息
        /// </summary>
        /// <param name="line">计划线</param>
        /// <param name="shipPosition">船位</param>
        /// <param name="heading">航向</param>
        /// <param name="plHeading">计划线方位</param>
        /// <param name="distacne">偏移距离</param>
        /// <param name="angle">偏移角度</param>
        protected bool GetOffsetInfo(Line line, PointXY shipPosition, double heading, ref double plHeading, ref double distacne, ref double angle)
        {
            // Same segment search as the other overload, but it also returns the chosen segment's
            // azimuth in plHeading.
            if (line == null || line.Count < 2)
                return false;
            try
            {
                double minOffset = 0;
                PointXY prePoint, curPoint;
                int index = 0;
                double offset;
                for (int i = 1; i < line.Count; i++)
                {
                    offset = GetOffsetDistance(shipPosition, line[i - 1], line[i]);
                    if (i == 1)
                    {
                        minOffset = offset;
                        index = i;
                        continue;
                    }
                    if (minOffset > offset)
                    {
                        minOffset = offset;
                        index = i;
                    }
                }
                prePoint = line[index - 1];
                curPoint = line[index];
                // plHeading is set before the later steps, so it can change even when the method
                // ends up returning false.
                plHeading = Azimuth(prePoint.dNorth, prePoint.dEast, curPoint.dNorth, curPoint.dEast);
                double lineAngle = AbsAngle(plHeading - heading);
                if (lineAngle > 360)
                    lineAngle -= 360;
                if (lineAngle > 180)
                    lineAngle -= 180;
                double ratio = PerpendicularFootRatio(shipPosition, prePoint, curPoint);
                if (!(ratio > 1 || ratio < 0))
                    PerpendicularFoot(prePoint, curPoint, shipPosition);
                // The side is found by subtracting the bearing from the ship to the segment's end
                // point from the segment azimuth. For example, 0 - 330 = -330 wraps to 30, which
                // counts as right.
                double shipAngle = plHeading - Azimuth(shipPosition.dNorth, shipPosition.dEast, curPoint.dNorth, curPoint.dEast);
                if (shipAngle < 0)
                    shipAngle += 360;
                bool onRight = shipAngle >= 0 && shipAngle < 180;
                distacne = minOffset;
                angle = lineAngle;
                if (!onRight)
                    angle *= -1;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 计算偏离信息
        /// </summary>
        /// <param name="point">参数1</param>
        /// <param name="startPoint">参数2</param>
        /// <param name="endPoint">参数3</param>
        /// <returns>输出</returns>
        private double GetOffsetDistance(PointXY point,PointXY startPoint,PointXY endPoint)
        {
            // One converter, built from the ship's dEast value, projects all three points, so the
            // distance is measured in a single plane system.
            CoordConvert convert=new CoordConvert(point.dEast);
            var shipPoint=BlhToXy(convert, point.dNorth, point.dEast);
            var linePoint1=BlhToXy(convert, startPoint.dNorth, startPoint.dEast);
            var linePoint2=BlhToXy(convert, endPoint.dNorth, endPoint.dEast);
            // The result is a distance to the segment, not to the infinite line through it.
            return DistancePointToSegment(shipPoint.dNorth, shipPoint.dEast, linePoint1.dNorth, linePoint1.dEast, linePoint2.dNorth, linePoint2.dEast);
        }

        /// <summary>
        /// 计算点到线的距离
        /// </summary>
        /// <param name="point">参数1</param>
        /// <param name="startPoint">参数2</param>
        /// <param name="endPoint">参数3</param>
        /// <returns>输出</returns>
        private double GetPointToLineDistance(PointXY point, PointXY startPoint, PointXY endPoint)
        {
            // Does the same conversion and point-to-segment distance as GetOffsetDistance.
            CoordConvert convert = new CoordConvert(point.dEast);
            var shipPoint = BlhToXy(convert, point.dNorth, point.dEast);
            var linePoint1 = BlhToXy(convert, startPoint.dNorth, startPoint.dEast);
            var linePoint2 = BlhToXy(convert, endPoint.dNorth, endPoint.dEast);
            return DistancePointToSegment(shipPoint.dNorth, shipPoint.dEast, linePoint1.dNorth, linePoint1.dEast, linePoint2.dNorth, linePoint2.dEast);
        }

        /// <summary>
        /// 初始化工具栏
        /// </summary>
        protected virtual void InitToolStrip()
        {
            // A ChildType outside 1–3 skips the text and background settings entirely.
            if (ChildType == 1)
            {
                if (HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.ShowText == true)
                {
                    // Clicking the item in code runs its handler, so the display change follows
                    // the same path as a user click.
                    this.cmstsmiDisplayText.PerformClick();
                }
            }
            else if (ChildType == 2)
            {
                if (HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.ShowText == true)
                {
                    this.cmstsmiDisplayText.PerformClick();
                }
            }
            else if (ChildType == 3)
            {
                if (HiMaxSys.CurrentDisplayConfig.ToolStripResult.ShowText == true)
                {
                    this.cmstsmiDisplayText.PerformClick();
                }
            }

            if (ChildType == 1)
            {
                if (HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.Show3D)
                    this.cmstsmiDisplayBackground.PerformClick();
            }
            else if (ChildType == 2)
            {
                if (HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.Show3D)
                    this.cmstsmiDisplayBackground.PerformClick();
            }
            else if (ChildType == 3)
            {
                if (HiMaxSys.CurrentDisplayConfig.ToolStripResult.Show3D)
                    this.cmstsmiDisplayBackground.PerformClick();
            }

            // Starts from the survey icon size and replaces it only for types 2 and 3, so any
            // other ChildType uses the survey setting.
            string iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize;
            if (ChildType == 2)
                iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize;
            if (ChildType == 3)
                iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize;
            // The stored value must match one of the three size labels exactly. Any other value
            // falls back to a 20×20 toolstrip using the small item's checked state.
            if (iconSize.Equals("小图标"))
                this.cmstsmiSmallIcon.PerformClick();
            else if (iconSize.Equals("中图标"))
                this.cmstsmiMidIcon.PerformClick();
            else if (iconSize.Equals("大图标"))
                this.cmstsmiBigIcon.PerformClick();
            else
                setToolStrip(new Size(20, 20), this.cmstsmiSmallIcon.Checked);
        }

        /// <summary>
        /// 选择大图标
        /// </summary>
        /// <param name="sender">发布者</param>
        /// <param name="e">参数</param>
        private void OnBigIconClick(object sender, EventArgs e)
        {
            // Checked holds the state after the click. Checking stores the big label; unchecking
            // stores the small label for this ChildType's settings group.
            if (this.cmstsmiBigIcon.Checked)
            {
                if (ChildType == 1)
                    HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "大图标";
                if (ChildType == 2)
                    HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "大图标";
                if (ChildType == 3)
                    HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "大图标";
            }
            else
            {
                if (ChildType == 1)
                    HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "小图标";
                if (ChildType == 2)
                    HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "小图标";
                if (ChildType == 3)
                    HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "小图标";
            }
            // Clears the other size items so that at most the big item stays checked.
            cmstsmiSmallIcon.Checked = false;
            cmstsmiMidIcon.Checked = false;
            // If setToolStrip returns false, the big item is set back to checked.
            if (!setToolStrip(new Size(32, 32), this.cmstsmiBigIcon.Checked))
                this.cmstsmiBigIcon.Checked = true;
        }
        #endregion
    }
}
