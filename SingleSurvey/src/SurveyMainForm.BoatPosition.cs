/*
 * Moves the ship symbol to each new position fix, turns it to the chosen heading source, and then
 * adjusts the chart viewer so the boat stays in view. When the boat is locked, every update
 * rebuilds the view around the boat. The view is rotated to north, to the nearest plan-line
 * segment, or to the heading. When the boat is not locked, the view is only rotated while the boat
 * is on screen, and is rebuilt only after the boat leaves it. The ship and survey-line layers
 * share the chart viewer, and they are redrawn one by one only when no full rebuild happened in
 * that call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using Survey;
using SurveyLib;
using HCollector.DataSturct;
using Collector;
using HCollector.FunctionClass;
using ControlLib;
using SingleSurveyLib;
namespace SingleSurvey
{
    /// <summary>
    /// 单船测量主窗口类(编码版的)
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        protected ShipLayer shipLayer = null;//测船层
        protected  SurveyLineLayer surveyLineLayer = null;//测线层
        protected bool IsNorthUp = false;//航行向上
        protected bool IsLineUp = false;//测线放在正北方向上
        /// <summary>
        /// When true, each position update re-centres the view on the boat, whatever FollowBoat
        /// holds.
        /// </summary>
        protected bool LockBoat = true;//是否将船始终锁定在图中心
        /// <summary>
        /// Only read when LockBoat is false; if this is false too, the view is neither rotated nor
        /// moved, and only the layers are redrawn.
        /// </summary>
        protected bool FollowBoat = true;//是否跟随定位状态而动
        protected double HeadingCorrect = 0;//方位修正值
        protected double HeadingInput = 0;//输入航向值
        /// <summary>
        /// headingOther uses the measured heading plus HeadingCorrect, headingInput uses the fixed
        /// HeadingInput and ignores the measured value, and any other type uses the measured
        /// heading unchanged.
        /// </summary>
        protected HeadingType headingType = HeadingType.headingOther;//新增的航向类型
        /// <summary>
        /// 当前捕获的测量计划线
        /// </summary>
        public Line CatchPlanLine=null;

        /// <summary>
        /// 显示测船和绘制航迹
        /// </summary>
        /// <param name="pos">船的位置</param>
        /// <param name="heading">船的航向</param>
        protected void UpdateBoatPos(PointXY pos, double heading)
        {
            Rectangle displayRect;//窗口图像区域
            Rectangle drawRect;//图像绘制区域
            Point boatPt;//测船在屏幕上的位置
            Point centerPt;//测船图形的旋转中心
            // Set true only by the paths that reset, reposition, move and refresh the whole view;
            // those paths skip the layer-by-layer redraw at the end.
            bool DrawTracked;//是否已经完成图形刷新
            double navAngle;//导航角度(相对于北方向的角度)
            double drawAngle;//绘制时的角度(相对于屏幕方向的角度)
            int nearestLineInd;//离测船最近的测线索引
            double minDist;//离计划线的最小距离
            double offDist;//偏离计划线的距离
            PointXY planPtEnd;//计划线的终点
            PointXY planPtStart;//计划线的起点

            //将位置绘制到地图上
            SetShipPosition(shipLayer, pos);
            //根据航向类型设置测船图形的方向
            if (headingType == HeadingType.headingOther)
            {
                SetShipHeading(shipLayer, heading + HeadingCorrect);
            }
            else if (headingType == HeadingType.headingInput)
            {
                SetShipHeading(shipLayer, HeadingInput);
            }
            else
            {
                SetShipHeading(shipLayer, heading);
            }

            displayRect = new Rectangle(new Point(), GetViewerSize(chartLayersViewer));
            // Inset by 50 pixels on each side; an 800x600 viewer gives (50,50,700,500), whose
            // centre (400,300) is where a locked boat is placed.
            drawRect = new Rectangle(displayRect.Left + 50, displayRect.Top + 50, displayRect.Width - 100,
                displayRect.Height - 100);
            // Taken from the transform before any view change in this call, so the on-screen check
            // below uses the previous view.
            boatPt = WorldToScreen(GetViewTransform(chartLayersViewer), pos);
            GetViewCenter(chartLayersViewer);
            DrawTracked = false;

            if (LockBoat == true)
            {//锁定船的位置，显示船的运动
                navAngle = 0;
                // In north-up mode the view angle is azimuthOffset for true north and stays 0 for
                // any other north type.
                if (IsNorthUp == true)
                {
                    if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
                    {//以正北为方向的话
                        navAngle = azimuthOffset;
                    }
                }
                else if (CatchPlanLine != null && CatchPlanLine.Count > 1 && IsLineUp == true)
                {
                    //以计划线方向为上的模式，查找离测船最近的测线段
                    nearestLineInd = 0;
                    minDist = 0;
                    // Segments are scanned as point pairs (i-1, i); a line with fewer than two
                    // points has none and takes the heading below.
                    for (int i = 1; i < CatchPlanLine.Count; i++)
                    {
                        // All three points pass through one converter built from the boat's dEast,
                        // so the distance is measured in a single plane.
                        CoordConvert convert = new CoordConvert(pos.dEast);
                        PointXY boatXY = ConvertToPlane(convert, pos.dNorth, pos.dEast);
                        PointXY startXY = ConvertToPlane(convert, CatchPlanLine[i - 1].dNorth, CatchPlanLine[i - 1].dEast);
                        PointXY endXY = ConvertToPlane(convert, CatchPlanLine[i].dNorth, CatchPlanLine[i].dEast);
                        offDist = PointToLineDistance(boatXY.dNorth, boatXY.dEast, startXY.dNorth, startXY.dEast, endXY.dNorth, endXY.dEast);
                        // The first segment is always taken; a later segment replaces it only when
                        // strictly closer, so on a tie the earlier segment is kept.
                        if (i == 1 || minDist > offDist)
                        {
                            minDist = offDist;
                            nearestLineInd = i;
                        }
                    }
                    // nearestLineInd is at least 1 here, because the loop ran at least once, so
                    // index minus one stays in range.
                    planPtStart = CatchPlanLine[nearestLineInd - 1];
                    planPtEnd = CatchPlanLine[nearestLineInd];
                    navAngle = RadianToDegree(GetAzimuth(planPtStart.dNorth, planPtStart.dEast, planPtEnd.dNorth, planPtEnd.dEast));
                    // Only one 360 is removed: 365 becomes 5, while 360 itself is kept.
                    if (navAngle > 360)
                    {
                        navAngle -= 360;
                    }
                }
                else
                {
                    navAngle = heading;
                }
                // Degrees are turned into radians before they reach the viewer; 90 becomes about
                // 1.5708.
                navAngle = navAngle / 180 * Math.PI;
                //强制使图形重置到参考点位置，产生类似于船行的效果
                ResetView(chartLayersViewer);
                SetViewPosition(chartLayersViewer, pos.dNorth, pos.dEast, GetViewScale(GetViewTransform(chartLayersViewer)), navAngle);
                // Shifts the view so that its current centre lands on the centre of drawRect,
                // which puts the boat there.
                MoveView(chartLayersViewer, GetViewCenter(chartLayersViewer), new Point((drawRect.Left + drawRect.Right) / 2, (drawRect.Top + drawRect.Bottom) / 2));//重置中心
                RefreshView(chartLayersViewer);
                DrawTracked = true;
            }
            else
            {//船的位置相对不变
                drawAngle = 0;
                // Starts as the view centre and stays so in plan-line mode; in north-up mode it is
                // passed by reference to GetRadialPoint, and in heading-up mode it is replaced.
                centerPt = GetViewCenter(chartLayersViewer);
                if (IsNorthUp == true)
                {
                    if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
                    {//以正北为方向的话
                        drawAngle = azimuthOffset;
                    }
                    //绘制的朝向 等于 地图绘制的角度 与 船的方向角相反
                    Collector.AreaClip.GetRadialPoint(drawRect, GetViewCenter(chartLayersViewer), heading + 180,
                        ref centerPt);
                }
                else if (CatchPlanLine != null && CatchPlanLine.Count > 1 && IsLineUp == true)
                {
                    //以计划线方向为上的模式，查找离测船最近的测线段
                    nearestLineInd = 0;
                    minDist = 0;
                    for (int i = 1; i < CatchPlanLine.Count; i++)
                    {
                        CoordConvert convert = new CoordConvert(pos.dEast);
                        PointXY boatXY = ConvertToPlane(convert, pos.dNorth, pos.dEast);
                        PointXY startXY = ConvertToPlane(convert, CatchPlanLine[i - 1].dNorth, CatchPlanLine[i - 1].dEast);
                        PointXY endXY = ConvertToPlane(convert, CatchPlanLine[i].dNorth, CatchPlanLine[i].dEast);
                        offDist = PointToLineDistance(boatXY.dNorth, boatXY.dEast, startXY.dNorth, startXY.dEast, endXY.dNorth, endXY.dEast);
                        if (i == 1 || minDist > offDist)
                        {
                            minDist = offDist;
                            nearestLineInd = i;
                        }
                    }
                    planPtStart = CatchPlanLine[nearestLineInd - 1];
                    planPtEnd = CatchPlanLine[nearestLineInd];
                    drawAngle = RadianToDegree(GetAzimuth(planPtStart.dNorth, planPtStart.dEast, planPtEnd.dNorth, planPtEnd.dEast));
                    if (drawAngle > 360)
                    {
                        drawAngle -= 360;
                    }
                }
                else
                {
                    drawAngle = heading;
                    // In heading-up mode the boat is anchored at the bottom centre of drawRect,
                    // leaving the area ahead of it visible.
                    centerPt = new Point((drawRect.Left + drawRect.Right) / 2, drawRect.Bottom);
                }

                if (FollowBoat == true)
                {
                    //判断测船是否在显示范围之内，如果在范围之外的话，则需要做一次平移
                    if (displayRect.Contains(boatPt))
                    {
                        //如果船本身已经在屏幕中显示，则只旋转图形
                        drawAngle = drawAngle / 180 * Math.PI;
                        // While the boat is on screen, only rotation about the view centre is
                        // applied, so the boat can drift across the view between fixes.
                        RotateView(chartLayersViewer, drawAngle, GetViewCenter(chartLayersViewer));
                    }
                    else
                    {
                        drawAngle = drawAngle / 180 * Math.PI;
                        // Once the boat leaves displayRect, the view is rebuilt at the boat's
                        // position and moved so that the view centre lands on centerPt.
                        ResetView(chartLayersViewer);
                        SetViewPosition(chartLayersViewer, pos.dNorth, pos.dEast, GetViewScale(GetViewTransform(chartLayersViewer)), drawAngle);
                        MoveView(chartLayersViewer, GetViewCenter(chartLayersViewer), centerPt);//逐次移动
                        RefreshView(chartLayersViewer);
                        DrawTracked = true;
                    }
                }
            }

            // Without a full rebuild, the plan lines are refreshed and both layers are updated
            // before a single redraw of the viewer.
            if (DrawTracked == false)
            {
                UpdatePlanLines(surveyLineLayer);
                UpdateLayer(shipLayer);
                UpdateLayer(surveyLineLayer);
                RedrawView(chartLayersViewer);//刷新一张图
            }
        }
    }
}
