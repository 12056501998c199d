/*
 * Refreshes the survey screen with each new fix and sounding: it publishes the sampled position,
 * throttles alarm and boat-position updates, sends an event-mark command to an open sounder, and
 * switches recording on or off by distance to a plan line. A single UpdateInfo method does this in
 * fixed order, using form fields shared across the partial class. These include the tick stamps,
 * the boat refresh interval, the captured plan line and the record button state. The isUpdating
 * flag is held true while it runs, and lastUpdateTick records when it last finished.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using System.Collections.Generic;

using HCollector.DataSturct;
using HCollector.FunctionClass;

using DeviceDriver;

using Collector;
using Survey;
using SingleSurveyLib;


namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        private void UpdateInfo(HCollector.DataSturct.TrackRecord trackPos, HCollector.DataSturct.GPSInfo newGpsInfo, string[] alarmInfo, bool bMarkEvent, HCollector.DataSturct.SingleRecord lastRecord)
        {
            HCollector.DataSturct.GPSInfo gps;
            int iTime;
            Font SaveFontz;
            int i;

            isUpdating = true;

            // The published position keeps the other fields of the incoming GPS info. Its
            // latitude, longitude and height come from the track record's sampling point rather
            // than from the raw fix.
            gps = (HCollector.DataSturct.GPSInfo)newGpsInfo.Clone();
            gps.Latitude = trackPos.SampleB;//采样点的纬度
            gps.Longitude = trackPos.SampleL;//采样点的经度
            gps.Heigh = trackPos.Height;//采样点的高度
            SurveyInfo.Position = gps;

            // Alarm texts are replaced at most once per 5000 ms, and alarms arriving inside that
            // window are dropped. The tick is restarted even when alarmInfo is null, so a null
            // call still opens a new window.
            if (Math.Abs(Environment.TickCount - this.lastAlarmTick) > 5000)
            {
                if (alarmInfo != null)
                {
                    SurveyInfo.AlarmTexts = alarmInfo;
                }
                this.lastAlarmTick = Environment.TickCount;
            }

            // When the boat is locked or the chart is north-up, the wait between redraws never
            // drops below 200 ms. Otherwise it never drops below the chart viewer's refresh time.
            if (this.LockBoat || this.IsNorthUp)
            {
                if (this.boatRefreshInterval < 200)
                {
                    this.boatRefreshInterval = 200;
                }
            }
            else if (this.boatRefreshInterval < this.chartLayersViewer.RefreshTime)
            {
                this.boatRefreshInterval = this.chartLayersViewer.RefreshTime;
            }

            if (Math.Abs(Environment.TickCount - this.lastBoatRefreshTick) > this.boatRefreshInterval)
            {
                iTime = Environment.TickCount;
                // With a zero offset between sampler and boat reference point, the plain overload
                // is used. Otherwise the offset is passed so the drawn boat is shifted by it.
                if (CenterDeviation.dNorth == 0 && CenterDeviation.dEast == 0)//采样点和船头吃水点位置完全相同
                {
                    UpdateBoatPos(new Collector.PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude), SurveyInfo.Heading.Heading);
                }
                else
                {
                    UpdateBoatPos(new Collector.PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude), SurveyInfo.Heading.Heading, CenterDeviation); //更新船位
                }
                // The next wait equals how long this redraw took, clamped again on the following
                // call. For example, a 350 ms redraw delays the next one past 350 ms, while a 50
                // ms redraw with the boat locked becomes 200 ms.
                this.boatRefreshInterval = Math.Abs(Environment.TickCount - iTime);
                this.lastBoatRefreshTick = Environment.TickCount;
            }

            if (((SingleSurveyInfo)SurveyInfo).SounderOpened && bMarkEvent && lastRecord != null)
            {
                try
                {
                    byte[] order = HCollector.FunctionClass.ConvertTools.HexStrToBytes(this.currentTask.DeviceSounder.MarkOrder);
                    if (order != null)
                    {
                        List<byte> cmd = new List<byte>();
                        cmd.AddRange(order);
                        // The first zero byte in the configured mark command is where the mark
                        // text goes. If the command holds no zero byte, it is kept and sent
                        // unchanged.
                        int n = cmd.FindIndex(c => c == 0x00);
                        if (n >= 0)
                        {
                            int LineNumber = ((SingleSurveyLineManager)surveyLineManager).MarkNumber;
                            // The mark text is the mark number, then the record time, then the
                            // sample depth with two decimals in parentheses and suffixed "m".
                            string s = LineNumber.ToString() + HCollector.DataSturct.Units.ToDateTime(lastRecord.Time) + string.Format("({0:.00}m)", lastRecord.SampleDepthH);
                            cmd.InsertRange(n, System.Text.Encoding.ASCII.GetBytes(s));
                        }
                        // The built command only reaches the sounder's port when the task asks for
                        // mark data to be returned.
                        if (this.currentTask.RecordParam.IsReturnMarkData)
                        {
                            ((ReceiveEx<DeviceDriver.ProtocolSounder, DepthInfo>)this.sounder).Comm.Write(cmd.ToArray(), 0, cmd.Count);
                        }
                    }
                }
                catch { } //屏蔽异常
            }

            //如果在线路上，则拦截采样;
            if (HiMaxSys.CurrentDisplayConfig.AutoOnline.IsAutoOnLine)
            {
                ToolStripButton button = this.toolStripButtonRecord;
                // CatchLine may set CatchPlanLine by reference when the fix lies within the gate
                // of a plan line.
                if (planLineLayer.CatchLine(new Collector.PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude), HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate, ref CatchPlanLine))
                {
                    //搭接了计划线
                    Collector.PointXY target = new Collector.PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude);
                    double minDis = 0;
                    if (CatchPlanLine != null)
                    {
                        double lineDis = 0;
                        // Each consecutive vertex pair is one segment. A captured line with fewer
                        // than two points leaves minDis at 0.
                        i = 1;
                        //遍历所有点
                        while (i < CatchPlanLine.Count)
                        {
                            // Points are projected to plane coordinates with a converter built
                            // from the fix's longitude, so distances are measured in the projected
                            // plane.
                            HCollector.FunctionClass.CoordConvert coordconvert = new HCollector.FunctionClass.CoordConvert(target.dEast);
                            Collector.PointXY local = coordconvert.BLtoxy(target.dNorth, target.dEast);
                            Collector.PointXY from = coordconvert.BLtoxy(CatchPlanLine[i - 1].dNorth, CatchPlanLine[i - 1].dEast);
                            Collector.PointXY to = coordconvert.BLtoxy(CatchPlanLine[i].dNorth, CatchPlanLine[i].dEast);
                            double dis;

                            dis = Collector.FunctionOfLine.msDistancePointToSegment(local.dNorth, local.dEast, from.dNorth, from.dEast, to.dNorth, to.dEast);
                            // The first segment seeds the minimum, and later ones only lower it.
                            // Segment distances of 12, 4 and 7 give 4.
                            if (i == 1 || lineDis > dis) lineDis = dis;
                            i++;
                        }
                        minDis = lineDis;
                    }

                    // Within the gate, recording starts and the button, status label and survey
                    // layer tag switch to the online state. The switch-line button is enabled.
                    if (Math.Abs(minDis) < HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate)
                    {
                        SurveyInfo.Recording = true;
                        button.Image = global::SingleSurvey.Properties.Resources.OnlineRecordImage;
                        button.Text = global::SingleSurvey.Properties.Resources.OnlineRecordText;
                        button.ForeColor = System.Drawing.Color.Lime;
                        this.tsslRecordStatus.Text = global::SingleSurvey.Properties.Resources.OnlineStatusText;
                        this.tsslRecordStatus.BackColor = System.Drawing.Color.Lime;
                        ((ChartLayer)surveyLineLayer).Tag = false;
                        // The old font is disposed only after the button holds the new one.
                        SaveFontz = button.Font;
                        button.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
                        SaveFontz.Dispose();
                        this.toolStripButtonSwitchLine.Enabled = true;
                    }
                    else
                    {
                        // A caught line whose nearest segment is outside the gate is dropped, both
                        // here and in the plan line layer.
                        CatchPlanLine = null;
                        planLineLayer.CatchPlanLine = CatchPlanLine;
                    }
                }
                else if (!isNormalOnlineRecord)
                {
                    //自动不记录，没有搭接计划线
                    SurveyInfo.Recording = false;
                    ((SingleSurveyLineManager)surveyLineManager).FlushBuffer();
                    // With no line caught and no normal online recording, recording stops and
                    // buffered survey data is flushed. The UI then reverts to offline, and the
                    // online line distance is reset to 0.
                    button.Image = global::SingleSurvey.Properties.Resources.OfflineRecordImage;
                    button.Text = global::SingleSurvey.Properties.Resources.OfflineRecordText;
                    button.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                    this.tsslRecordStatus.Text = global::SingleSurvey.Properties.Resources.OfflineStatusText;
                    this.tsslRecordStatus.BackColor = System.Drawing.Color.Red;
                    SaveFontz = button.Font;
                    ((ChartLayer)surveyLineLayer).Tag = true;
                    button.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular);
                    SaveFontz.Dispose();
                    this.onlineLineDistance = 0;
                    this.toolStripButtonSwitchLine.Enabled = false;
                }
            }

            // Set last, after all UI changes, so it marks a completed update.
            this.lastUpdateTick = Environment.TickCount;
            isUpdating = false;
        }
    }
}
