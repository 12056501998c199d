/*
 * Takes each new track record and GPS packet and queues two delegates onto the form's UI thread
 * with BeginInvoke, so the caller returns at once and the delegates run there in the order queued.
 * The first writes the track record to the default output port and the RMC port. The second uses
 * throttled updates of alarm text and the boat's chart position, may send a mark command to the
 * sounder, and switches recording on or off automatically against a caught plan line. Both read
 * and update form fields such as lastAlarmTick, lastBoatUpdateTick, boatRefreshInterval and
 * CatchPlanLine, and isUpdatingTrack is true while the second delegate runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

using Crom.Controls.Docking;

using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SingleSurvey.Controls;

using SurveyLib;
using SingleSurveyLib;
using Survey;
using System.Text;
namespace SingleSurvey
{
    /// <summary>
    /// 单波束采集主界面
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        #region 数据处理 -> void ShowTrackGPSToUI(HCollector.DataSturct.TrackRecord trackPos, HCollector.DataSturct.GPSInfo newGpsInfo, string[] alarmInfo, bool bMarkEvent)

        /// <summary>
        /// 把航迹记录及GPS数据包送到MAPX相应控件
        /// </summary>
        /// <param name="trackPos">航迹记录</param>
        /// <param name="newGpsInfo">GPS数据包</param>
        /// <param name="alarmInfo">告警记录数组</param>
        void ShowTrackGPSToUI(HCollector.DataSturct.TrackRecord trackPos, HCollector.DataSturct.GPSInfo newGpsInfo, string[] alarmInfo, bool bMarkEvent)
        {
            // Read once here, before the delegates are queued; the mark step below needs it to be
            // non-null and takes its time and depth from it.
            SingleRecord lastRecord = currentTask.DeviceSounder;

            #region 对外通讯端口输出

            this.BeginInvoke(new EventHandler(delegate(object sender, EventArgs e)
            {
                if (DefaultOutPort != null)
                {
                    // MarkNumber is read when the delegate runs, not when this method is called,
                    // and is sent plus one, e.g. 7 goes out as 8.
                    SendMessage(DefaultOutPort, ((SingleSurveyLineManager)surveyLineManager).MarkNumber + 1, trackPos);
                }

                foreach (OutPortFormat current in OutPortFormats)
                {
                    // The test and the send are both on RmcOutPort. The RMC port
                    // is written once for each format that has IsUseRMC set.
                    if (current.IsUseRMC && RmcOutPort != null)
                    {
                        SendMessage(RmcOutPort, ((SingleSurveyLineManager)surveyLineManager).MarkNumber + 1, trackPos);
                    }
                }
            }));

            #endregion

            this.BeginInvoke(new EventHandler(delegate(object sender, EventArgs e)
            {
                isUpdatingTrack = true;

                #region GPS 数据处理

                // The clone keeps the caller's packet unchanged while its latitude, longitude and
                // height are replaced by the track sample values; the boat drawing and line
                // catching further down still use newGpsInfo's own coordinates.
                GPSInfo _gps = (GPSInfo)newGpsInfo.Clone();
                _gps.Latitude = trackPos.SampleB;
                _gps.Longitude = trackPos.SampleL;
                _gps.Heigh = trackPos.Height;

                //更新船用gps数据
                SurveyInfo.Position = _gps;

                #endregion

                #region 五秒更新一次告警信息

                // Alarm texts change at most once every 5000 ms, e.g. last at 10000 and now 14000
                // skips, now 15500 updates; the tick is reset even when alarmInfo is null, so a
                // null packet still starts a new five-second wait.
                if (System.Math.Abs(System.Environment.TickCount - lastAlarmTick) > 5000)
                {
                    if (alarmInfo != null)
                    {
                        SurveyInfo.AlarmTexts = alarmInfo;
                    }

                    lastAlarmTick = Environment.TickCount;
                }

                #endregion

                #region 更新船在在线图上的位置

                // Sets the lowest redraw gap: 200 ms when the boat is locked or the chart is
                // north-up, otherwise the chart viewer's RefreshTime.
                if (LockBoat || IsNorthUp)
                {
                    if (boatRefreshInterval < 200)
                    {
                        boatRefreshInterval = 200;
                    }
                }
                else if (boatRefreshInterval < chartLayersViewer.RefreshTime)
                {
                    boatRefreshInterval = chartLayersViewer.RefreshTime;
                }

                if (Math.Abs(Environment.TickCount - lastBoatUpdateTick) > boatRefreshInterval)
                {
                    int startTick = Environment.TickCount;

                    // The overload taking CenterDeviation is used only when a non-zero east or
                    // north offset is set.
                    if (CenterDeviation.dEast != 0 || CenterDeviation.dNorth != 0)
                    {
                        UpdateBoatPos(new PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude), ((HeadingInfo)SurveyInfo.Heading).Heading, CenterDeviation);
                    }
                    else
                    {
                        UpdateBoatPos(new PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude), ((HeadingInfo)SurveyInfo.Heading).Heading);
                    }

                    // The next redraw waits at least as long as this one took, e.g. a 350 ms draw
                    // gives a 350 ms gap, and a 50 ms draw is raised back to the floor on the next
                    // packet.
                    boatRefreshInterval = Math.Abs(Environment.TickCount - startTick);
                    lastBoatUpdateTick = Environment.TickCount;
                }

                #endregion

                #region 发送标记指令

                // A mark goes out only when the caller flagged a mark event, the sounder is open
                // and a sounder record exists.
                if (bMarkEvent && ((SingleSurveyInfo)SurveyInfo).SounderOpened && lastRecord != null)
                {
                    try
                    {
                        // The empty catch below swallows any error in this block, so a MarkOrder
                        // string that fails to convert just sends nothing.
                        byte[] markOrder = (byte[])HCollector.FunctionClass.ConvertTools.HexStrToBytes(currentTask.DeviceSounder.MarkOrder);

                        if (markOrder != null)
                        {
                            List<byte> orderByte = new List<byte>();
                            orderByte.AddRange(markOrder);

                            // The mark text is inserted before the first byte equal to 42; if
                            // there is none, the command is kept as it is.
                            int index = orderByte.FindIndex(delegate(byte Item)
                            {
                                return Item == 42;
                            });

                            if (index >= 0)
                            {
                                int number = ((SingleSurveyLineManager)surveyLineManager).MarkNumber;

                                // Joins the current mark number (not plus one), the record's date
                                // and time, "(" and the depth with two decimals, e.g. 12, then the
                                // time, then "(3.46" for a depth of 3.456.
                                string markText = number.ToString() + HCollector.DataSturct.Units.ToDateTime(lastRecord.Time) + "("
                                              + lastRecord.SampleDepthH.ToString("#0.00");

                                orderByte.InsertRange(index, System.Text.Encoding.ASCII.GetBytes(markText));
                            }

                            // When IsReturnMarkData is false, the built command is dropped and
                            // nothing is sent.
                            if (currentTask.RecordParam.IsReturnMarkData)
                            {
                                //发送标记指令,记录回波数据
                                sounder.WorkingDevice.MarkAcqData(orderByte.ToArray(), 0, orderByte.Count);
                            }
                        }
                    }
                    catch
                    { }
                }

                #endregion

                #region 自动上线处理

                if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.AutoOnline.IsAutoOnLine)
                {
                    ToolStripButton tsButton = this.toolStripButtonRecord;

                    // CatchLine may replace CatchPlanLine through the ref argument, using the
                    // configured gate as the catch distance.
                    if (planLineLayer.CatchLine(new PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude), HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate, ref CatchPlanLine))
                    {
                        PointXY current = new PointXY(newGpsInfo.Latitude, newGpsInfo.Longitude);

                        double dDistance = 0;

                        if (CatchPlanLine != null)
                        {
                            double dMinDis = 0;

                            // Turns the position and each pair of neighbouring vertices into Gauss
                            // plane coordinates and keeps the shortest point-to-segment distance;
                            // with fewer than two vertices, or a null line, dDistance stays 0 and
                            // passes the gate.
                            for (int i = 1; i < CatchPlanLine.ptNorthEast.Count; i++)
                            {
                                //当前所在的GPS点
                                HCollector.FunctionClass.CoordConvert coordConvert = new HCollector.FunctionClass.CoordConvert(current.dEast);

                                PointXY gps = coordConvert.RAD_To_Gaukss(current.dNorth, current.dEast);
                                //起点
                                PointXY GPSStart = coordConvert.RAD_To_Gaukss(CatchPlanLine.ptNorthEast[i - 1].dNorth, CatchPlanLine.ptNorthEast[i - 1].dEast);
                                //终点
                                PointXY GPSEnd = coordConvert.RAD_To_Gaukss(CatchPlanLine.ptNorthEast[i].dNorth, CatchPlanLine.ptNorthEast[i].dEast);
                                //点到线段的距离
                                double dLineDis = MathClass.DistanceOfPonitToLine(gps.dNorth, gps.dEast, GPSStart.dNorth, GPSStart.dEast, GPSEnd.dNorth, GPSEnd.dEast);

                                // The i == 1 test seeds the minimum from the first segment,
                                // because dMinDis starts at 0 and would otherwise never be
                                // replaced.
                                if (i == 1 || dMinDis > dLineDis)
                                {
                                    dMinDis = dLineDis;
                                }
                            }

                            dDistance = dMinDis;
                        }

                        // Inside the gate recording starts and the button shows the on-line state;
                        // outside it, the caught line is dropped from both the form and the plan
                        // layer.
                        if (Math.Abs(dDistance) < HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate)
                        {
                            this.SurveyInfo.Recording = true;

                            tsButton.Image = Properties.Resources.RecordOn;
                            tsButton.Text = HiMaxDisplay.RecordOnLine;
                            tsButton.BackColor = Color.Red;

                            this.tsslRecordStatus.Text = HiMaxDisplay.RecordStatusOnLine;
                            this.tsslRecordStatus.ForeColor = Color.Red;

                            ((ChartLayer)surveyLineLayer).Tag = false;

                            // Each state change gives the button a new Font, and the old one is
                            // disposed only after it has been replaced.
                            Font oldFont = tsButton.Font;
                            tsButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
                            oldFont.Dispose();

                            this.toolStripButtonSwitchLine.Enabled = true;
                        }
                        else
                        {
                            CatchPlanLine = null;
                            planLineLayer.CatchPlanLine = CatchPlanLine;
                        }
                    }
                    else if (!isNormalOnlineRecord)
                    {
                        #region 离线处理

                        // Runs on every packet that catches no line while recording was not
                        // started by hand: it stops recording, ends the line, resets the button
                        // and status bar, clears lineDeviation and disables line switching.
                        this.SurveyInfo.Recording = false;
                        ((SingleSurveyLineManager)surveyLineManager).EndLine();

                        tsButton.Image = Properties.Resources.RecordOff;
                        tsButton.Text = HiMaxDisplay.Record;
                        tsButton.BackColor = HCollector.DataSturct.HiMaxSys.GetThemeBackColor(HCollector.DataSturct.HiMaxSys.themestyle);

                        this.tsslRecordStatus.Text = HiMaxDisplay.RecordStatus;
                        this.tsslRecordStatus.ForeColor = Color.Black;

                        Font oldFont = tsButton.Font;
                        ((ChartLayer)surveyLineLayer).Tag = true;
                        tsButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular);
                        oldFont.Dispose();

                        lineDeviation = 0;
                        this.toolStripButtonSwitchLine.Enabled = false;

                        #endregion
                    }
                }

                #endregion

                // Marks the time of this check and clears the flag that was set at the start of
                // this delegate.
                lastOnlineCheckTick = System.Environment.TickCount;
                isUpdatingTrack = false;
            }));
        }

        #endregion
    }
}
