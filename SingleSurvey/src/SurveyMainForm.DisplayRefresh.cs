/*
 * Updates the survey display for one incoming fix. It publishes a copy of the GPS data that
 * carries the track record's position. It then throttles alarm-text and boat redraws using
 * tick-count timers, and may send the sounder a mark command with a text label inserted. When
 * auto-online is on, it starts or stops recording from the boat's distance to a caught plan line.
 * The timer fields, boatRefreshInterval, CatchPlanLine and isDisplayRefreshing persist in the form
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using HCollector.Controls;
using Survey;

using DeviceDriver;

using SurveyLib;
using SingleSurveyLib;
using QUADATIA.CommunicationLibrary;


namespace SingleSurvey
{
    /// <summary>
    /// 测量桌面
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        #region Method

        private void RefreshDisplay(TrackRecord trackPos, GPSInfo newGpsInfo, string[] alarmInfo,
            bool bMarkEvent, SingleRecord lastRecord)
        {
            // Set for the whole refresh and cleared only as the last step.
            this.isDisplayRefreshing = true;

            // The clone leaves the caller's fix untouched. Only latitude, longitude and height are
            // replaced by the track record's values, while the boat marker below still uses the
            // raw fix.
            GPSInfo position = (GPSInfo)newGpsInfo.Clone();
            position.Latitude = trackPos.SampleB;
            position.Longitude = trackPos.SampleL;
            position.Heigh = trackPos.Height;

            SurveyInfo.Position = position;

            // Math.Abs keeps the elapsed time positive if TickCount wraps. The timer restarts even
            // when alarmInfo is null, so that 5 s window passes without a text change.
            if (Math.Abs(Environment.TickCount - this.lastAlarmTime) > 5000)
            {
                if (alarmInfo != null)
                    SurveyInfo.AlarmTexts = alarmInfo;

                this.lastAlarmTime = Environment.TickCount;
            }

            #region Update Boat Position

            // Sets a floor on the redraw interval: 200 ms when the boat is locked or north-up,
            // otherwise the chart viewer's refresh time.
            if (LockBoat == true || IsNorthUp == true)
            {
                if (this.boatRefreshInterval < 200)
                    this.boatRefreshInterval = 200;
            }
            else
            {
                if (this.boatRefreshInterval < this.chartLayersViewer.RefreshTime)
                    this.boatRefreshInterval = this.chartLayersViewer.RefreshTime;
            }

            if (Math.Abs(Environment.TickCount - this.lastBoatRefreshTime) > this.boatRefreshInterval)
            {
                int startTime = Environment.TickCount;
                // A zero centre deviation uses the overload without an offset.
                if (CenterDeviation.dEast == 0 && CenterDeviation.dNorth == 0)
                    UpdateBoatPos(new PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude),
                        SurveyInfo.Heading.Heading);
                else
                    UpdateBoatPos(new PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude),
                        SurveyInfo.Heading.Heading, CenterDeviation);

                // The next wait equals how long this redraw took, so slow redraws space themselves
                // out. For example, a 350 ms redraw makes the next one wait over 350 ms, while a
                // 50 ms redraw is lifted back to the floor on the next call.
                this.boatRefreshInterval = Math.Abs(Environment.TickCount - startTime);
                this.lastBoatRefreshTime = Environment.TickCount;
            }

            #endregion

            #region Attach Mark Data

            if (((SingleSurveyInfo)SurveyInfo).SounderOpened && bMarkEvent == true && lastRecord != null)
            {
                try
                {
                    // The mark text is inserted before the first 0x90 byte of the configured
                    // command. For example, bytes 01 90 02 become 01, then the ASCII text, then 90
                    // 02. The label is the mark number, the time, and the depth to two decimals.
                    byte[] byteArray = HCollector.FunctionClass.ConvertTools.HexStrToBytes(
                        this.currentTask.DeviceSounder.MarkOrder);

                    if (byteArray != null)
                    {
                        List<byte> byteList = new List<byte>();

                        byteList.AddRange(byteArray);

                        int pos = byteList.FindIndex(c => c == 0x90);
                        if (pos >= 0)
                        {
                            int order = ((SingleSurveyLineManager)this.surveyLineManager).MarkNumber;

                            string info = order.ToString() +
                                Units.ToDateTime(lastRecord.Time) +
                                "   depth = " + lastRecord.SampleDepthH.ToString("f2");

                            byteList.InsertRange(pos, System.Text.Encoding.ASCII.GetBytes(info));
                        }

                        // The bytes are sent only when returning mark data is enabled. Any failure
                        // in building or writing them is swallowed so the refresh continues.
                        if (this.currentTask.RecordParam.IsReturnMarkData == true)
                            sounder.Comm.Write(byteList.ToArray(), 0, byteList.Count);
                    }
                }
                catch
                {
                }
            }

            #endregion

            #region Auto Switch Line

            if (HiMaxSys.CurrentDisplayConfig.AutoOnline.IsAutoOnLine)
            {
                // CatchLine may replace CatchPlanLine through the ref argument.
                if (this.planLineLayer.CatchLine(new PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude),
                    HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate, ref this.CatchPlanLine))
                {
                    PointXY p0 = new PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude);

                    double gateDis = 0.0;

                    if (this.CatchPlanLine != null)
                    {
                        // Keeps the smallest distance to any segment; the first segment
                        // initialises gateDis. With fewer than two points, gateDis stays 0.0.
                        for (int i = 1; i < CatchPlanLine.Count; i++)
                        {
                            // The projection is built from the boat's dEast and recreated for each
                            // segment. It turns the boat and both segment ends into plane
                            // coordinates before measuring.
                            HCollector.FunctionClass.CoordConvert trans = new HCollector.FunctionClass.CoordConvert(p0.dEast);
                            PointXY p0z = trans.BLtoxy(p0.dNorth, p0.dEast);
                            PointXY p1z = trans.BLtoxy(CatchPlanLine[i - 1].dNorth, CatchPlanLine[i - 1].dEast);
                            PointXY p2z = trans.BLtoxy(CatchPlanLine[i].dNorth, CatchPlanLine[i].dEast);

                            double dis = FunctionOfLine.msDistancePointToSegment(p0z.dNorth, p0z.dEast,
                                p1z.dNorth, p1z.dEast, p2z.dNorth, p2z.dEast);

                            if (i == 1 || dis < gateDis)
                                gateDis = dis;
                        }
                    }

                    // Inside the gate, recording is switched on and the record button shows its
                    // active state.
                    if (Math.Abs(gateDis) < HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate)
                    {
                        #region Update Display

                        //Online state.
                        this.SurveyInfo.Recording = true;
                        this.toolStripButtonRecord.Image = Properties.Resources.暂停;
                        this.toolStripButtonRecord.Text = Properties.Resources.停止录制;
                        this.toolStripButtonRecord.ForeColor = Color.Lime;
                        this.tsslRecordStatus.Text = Properties.Resources.LineMeasure;
                        this.tsslRecordStatus.BackColor = Color.Lime;
                        this.surveyLineLayer.Tag = false;
                        // The old font is disposed only after the button holds the new one.
                        Font font = this.toolStripButtonRecord.Font;
                        this.toolStripButtonRecord.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
                        font.Dispose();

                        this.toolStripButtonSwitchLine.Enabled = true;

                        #endregion
                    }
                    else
                    {
                        // Outside the gate, the caught line is dropped and the layer is cleared to
                        // match.
                        this.CatchPlanLine = null;
                        this.planLineLayer.CatchPlanLine = this.CatchPlanLine;
                    }
                }
                else if (isNormalOnlineRecord == false)
                {
                    #region 非设计线 在线

                    // Reached when no plan line is caught and isNormalOnlineRecord is false.
                    // Recording stops, buffered line data is flushed, planLineOffset resets to
                    // zero and line switching is disabled.
                    this.SurveyInfo.Recording = false;
                    ((SingleSurveyLineManager)this.surveyLineManager).FlushBuffer();
                    this.toolStripButtonRecord.Image = Properties.Resources.录制5;
                    this.toolStripButtonRecord.Text = Properties.Resources.开始录制;
                    this.toolStripButtonRecord.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    this.tsslRecordStatus.Text = Properties.Resources.NonLineMeasure;
                    this.tsslRecordStatus.BackColor = Color.Red;
                    Font font = this.toolStripButtonRecord.Font;
                    this.surveyLineLayer.Tag = true;
                    this.toolStripButtonRecord.Font = new Font("微软雅黑", 9f, FontStyle.Regular);
                    font.Dispose();
                    this.planLineOffset = 0.0;
                    this.toolStripButtonSwitchLine.Enabled = false;

                    #endregion
                }
            }

            #endregion

            // Marks when this refresh finished.
            this.lastDisplayTime = Environment.TickCount;
            this.isDisplayRefreshing = false;
        }

        #endregion

    }
}
