/*
 * Moves the boat and the chart view as position and heading data arrive. UpdateBoatPos hands the
 * antenna position, heading and catch line to the chart layers, then picks a view angle: the
 * azimuth offset for north-up, the boat heading, or the bearing of the catch-line segment nearest
 * the boat. With LockBoat on, the view is rebuilt around the boat every time; otherwise it is only
 * rotated, or re-centred once the boat leaves the screen. GetHeadingData builds an INS-quality
 * heading from two fixes of the same second when no recent RTK heading exists.
 * integratedDevice_OnData feeds integrated-device records into the GPS path.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Crom.Controls.Docking;
using SingleSurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using Crom.Controls;

using Collector;
using Survey;
using SurveyLib;

using System.Drawing;
using System.Runtime.CompilerServices;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// 更新船体位置
        /// </summary>
        /// <param name="pos">船位置</param>
        /// <param name="heading">船艏向</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateBoatPos(PointXY pos, double heading, SurveyLib.Line catchLine)
        {
            // Set first because the angle choice below reads the line back from the layer; a null
            // line falls through to the heading or north-up case.
            planLineLayer.CatchPlanLine = catchLine;
            shipLayer.AntennaPos = pos;
            shipLayer.Heading = heading;
            Rectangle viewRange = new Rectangle(new Point(0, 0), chartLayersViewer.Size);
            // Insets the viewer by 50 pixels on each side: an 800x600 viewer gives (50,50) sized
            // 700x500, whose centre (400,300) is still the viewer's centre.
            Rectangle availableViewRange = new Rectangle(viewRange.Left + 50, viewRange.Top + 50, viewRange.Width - 100, viewRange.Height - 100);
            // Used only in the FollowBoat case to test whether the boat is still on screen.
            Point screenPos = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
            // Records that SetView and Refresh already redrew the whole viewer, so the separate
            // ship refresh at the end is skipped.
            bool splitLine = false;
            int iSelectPointIndex;
            double dDistanceFS;
            double sDistance;
            Collector.PointXY lL;
            Collector.PointXY fL;
            Collector.PointXY sL;
            // FollowMode mirrors LockBoat only for the surveyLineLayer.Refresh below; it is set
            // back to false when the method ends.
            surveyLineLayer.FollowMode = LockBoat;
            if (LockBoat)
            {
                if (IsNorthUp)
                {
                    // North-up takes azimuthOffset only for true north; otherwise viewAngle keeps
                    // whatever value the field already holds.
                    if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == HCollector.DataSturct.NorthType.TrueNorth)
                        viewAngle = azimuthOffset;
                }
                else if (planLineLayer.CatchPlanLine == null || planLineLayer.CatchPlanLine.Count < 2 || !IsLineUp)
                {
                    viewAngle = heading;
                }
                else
                {
                    iSelectPointIndex = 0;
                    dDistanceFS = 0.0;
                    // Finds the plan-line segment nearest the boat. Segment i runs from point i-1
                    // to point i; a line of fewer than two points has none and takes the heading
                    // above.
                    for (int i = 1; i < planLineLayer.CatchPlanLine.Count; i++)
                    {
                        // The boat and both segment ends go through one converter built from the
                        // boat's east value, so each segment's distance is measured in the same
                        // frame.
                        HCollector.FunctionClass.CoordConvert convert = new HCollector.FunctionClass.CoordConvert(pos.dEast);
                        lL = convert.Convert(pos.dNorth, pos.dEast);
                        fL = convert.Convert(planLineLayer.CatchPlanLine[i - 1].dNorth, planLineLayer.CatchPlanLine[i - 1].dEast);
                        sL = convert.Convert(planLineLayer.CatchPlanLine[i].dNorth, planLineLayer.CatchPlanLine[i].dEast);
                        sDistance = CalculateDistance(lL.dNorth, lL.dEast, fL.dNorth, fL.dEast, sL.dNorth, sL.dEast);
                        // The first segment seeds the minimum, and the strict comparison keeps the
                        // earlier segment on a tie: distances 5 then 3 select index 2, the segment
                        // from point 1 to point 2.
                        if (i == 1 || dDistanceFS > sDistance)
                        {
                            dDistanceFS = sDistance;
                            iSelectPointIndex = i;
                        }
                    }
                    // The bearing uses the layer's own points, not the converted ones, from the
                    // segment's start to its end.
                    fL = planLineLayer.CatchPlanLine[iSelectPointIndex - 1];
                    sL = planLineLayer.CatchPlanLine[iSelectPointIndex];
                    // The absolute value is taken and 360 removed once, so 370 becomes 10.
                    viewAngle = Math.Abs(GetAzimuth(fL.dNorth, fL.dEast, sL.dNorth, sL.dEast));
                    if (viewAngle > 360)
                        viewAngle -= 360;
                }
                // Converts degrees to the radians SetView expects: 90 becomes π/2.
                viewAngle = viewAngle / 180 * Math.PI;
                chartLayersViewer.RefreshScreen();
                chartLayersViewer.SetView(pos.dNorth, pos.dEast, chartLayersViewer.CoordinateLayer.CurrentScale, viewAngle);
                // SetView centres the boat at the current scale and rotation; MoveScreen then
                // shifts that centre to the centre of the inset range.
                chartLayersViewer.MoveScreen(chartLayersViewer.CenterDevicePoint, new Point((availableViewRange.Left + availableViewRange.Right) / 2, (availableViewRange.Top + availableViewRange.Bottom) / 2));
                chartLayersViewer.Refresh();
                splitLine = true;
            }
            else
            {
                Point targetPos = chartLayersViewer.CenterDevicePoint;
                if (IsNorthUp)
                {
                    if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == HCollector.DataSturct.NorthType.TrueNorth)
                        viewAngle = azimuthOffset;
                    // targetPos is filled by reference from the inset range, the screen centre and
                    // the heading plus 180 degrees.
                    Collector.AreaClip.GetRadialPoint(availableViewRange, chartLayersViewer.CenterDevicePoint, heading + 180, ref targetPos);
                }
                else if (planLineLayer.CatchPlanLine == null || planLineLayer.CatchPlanLine.Count < 2 || !IsLineUp)
                {
                    viewAngle = heading;
                    // Bottom centre of the inset range.
                    targetPos = new Point((availableViewRange.Left + availableViewRange.Right) / 2, availableViewRange.Bottom);
                }
                else
                {
                    iSelectPointIndex = 0;
                    dDistanceFS = 0.0;
                    for (int i = 1; i < planLineLayer.CatchPlanLine.Count; i++)
                    {
                        HCollector.FunctionClass.CoordConvert convert = new HCollector.FunctionClass.CoordConvert(pos.dEast);
                        lL = convert.Convert(pos.dNorth, pos.dEast);
                        fL = convert.Convert(planLineLayer.CatchPlanLine[i - 1].dNorth, planLineLayer.CatchPlanLine[i - 1].dEast);
                        sL = convert.Convert(planLineLayer.CatchPlanLine[i].dNorth, planLineLayer.CatchPlanLine[i].dEast);
                        sDistance = CalculateDistance(lL.dNorth, lL.dEast, fL.dNorth, fL.dEast, sL.dNorth, sL.dEast);
                        if (i == 1 || dDistanceFS > sDistance)
                        {
                            dDistanceFS = sDistance;
                            iSelectPointIndex = i;
                        }
                    }
                    fL = planLineLayer.CatchPlanLine[iSelectPointIndex - 1];
                    sL = planLineLayer.CatchPlanLine[iSelectPointIndex];
                    viewAngle = Math.Abs(GetAzimuth(fL.dNorth, fL.dEast, sL.dNorth, sL.dEast));
                    if (viewAngle > 360)
                        viewAngle -= 360;
                }
                // With FollowBoat off the view is left as it is and only the layers are refreshed.
                if (FollowBoat)
                {
                    // While the boat is anywhere on the full viewer the view is only rotated about
                    // its centre, with no panning.
                    if (viewRange.Contains(screenPos))
                    {
                        viewAngle = viewAngle / 180 * Math.PI;
                        chartLayersViewer.RotateScreen(viewAngle, chartLayersViewer.CenterDevicePoint);
                    }
                    else
                    {
                        // targetPos is recomputed here from the heading plus 180, replacing the
                        // value set above in every orientation mode.
                        Collector.AreaClip.GetRadialPoint(availableViewRange, chartLayersViewer.CenterDevicePoint, heading + 180, ref targetPos);
                        viewAngle = viewAngle / 180 * Math.PI;
                        chartLayersViewer.RefreshScreen();
                        chartLayersViewer.SetView(pos.dNorth, pos.dEast, chartLayersViewer.CoordinateLayer.CurrentScale, viewAngle);
                        chartLayersViewer.MoveScreen(chartLayersViewer.CenterDevicePoint, targetPos);
                        chartLayersViewer.Refresh();
                        splitLine = true;
                    }
                }
            }
            // Runs while FollowMode still carries the LockBoat state.
            surveyLineLayer.Refresh();
            // A redraw is needed only when the view was not rebuilt above.
            if (!splitLine)
            {
                shipLayer.Refresh();
                chartLayersViewer.Invalidate();
            }
            surveyLineLayer.FollowMode = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetHeadingData(HCollector.DataSturct.GPSInfo newData)
        {
            // A current RTK heading, with a Flag within 2000 of the new fix, wins, and nothing is
            // derived.
            bool hasData = false;
            if (SurveyInfo.Heading.Quality == HCollector.DataSturct.HeadingInfo.HeadingQuality.RTK
                && Math.Abs(newData.Flag - SurveyInfo.Heading.Flag) < 2000)
                hasData = true;
            if (hasData)
                return;
            // Both antennas must have a valid fix before a bearing can be formed.
            if (lastHeadingInfo == null)
                return;
            if (newData.Quality == HCollector.DataSturct.GPSInfo.GPSQuality.Invalid)
                return;
            if (lastHeadingInfo.Quality == HCollector.DataSturct.GPSInfo.GPSQuality.Invalid)
                return;
            // Only the hour, minute and second are compared; the date and fractions of a second
            // are not.
            if (lastHeadingInfo.Time.Hour != newData.Time.Hour)
                return;
            else if (lastHeadingInfo.Time.Minute != newData.Time.Minute)
                return;
            else if (lastHeadingInfo.Time.Second != newData.Time.Second)
                return;

            HCollector.DataSturct.HeadingInfo mainWorkFlow = new HCollector.DataSturct.HeadingInfo();
            // The derived heading is marked INS quality to set it apart from RTK headings.
            mainWorkFlow.Quality = HCollector.DataSturct.HeadingInfo.HeadingQuality.INS;
            // The bearing runs from the position antenna's fix to the heading antenna's fix of the
            // same second (lastHeadingInfo, kept by HeadingGPSMessage).
            mainWorkFlow.Heading = GetAzimuth(newData.Latitude, newData.Longitude, lastHeadingInfo.Latitude, lastHeadingInfo.Longitude);
            mainWorkFlow.Time = newData.Time;
            mainWorkFlow.Flag = newData.Flag;
            // Buffered before the plan-line check so both see the same heading record.
            SurveyInfo.AddBuffer(mainWorkFlow);
            if (SurveyInfo.Recording)
                surveyLineManager.PlanLineNearby(mainWorkFlow);
            // BeginInvoke needs a window handle, so before the form has one the heading is
            // buffered but not shown; the delegate runs later on the UI thread.
            if (this.IsHandleCreated)
                this.BeginInvoke(new EventHandler(delegate { compassDeviceMessage(mainWorkFlow); }));
        }

        /// <summary>
        /// 采集软件接收端开放数据数据处理
        /// </summary>
        /// <param name="m"></param>
        /// <param name="commData"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void integratedDevice_OnData(HCollector.DataSturct.IntegratedInfo m, byte[] commData)
        {
            // A null record is dropped without further work.
            if (m == null) return;
            // The record is converted to GPS data and passed with an empty byte array; commData is
            // not forwarded.
            MOnReceivedGpsDataBytes(IntegratedToGpsData(m), new byte[0]);
            // Position_GetNewData is called with a newly created, empty GpsPoint rather than with
            // data from m.
            Position_GetNewData(new QUADATIA.CommunicationLibrary.GpsPoint());
        }
    }
}
