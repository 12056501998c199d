/*
 * Handles each new position fix for the survey main form. It takes the latest receiver message
 * from the standalone GPS or the integrated device, drops manual, stale or repeated fixes, and
 * builds a GPSInfo in degrees with display-zone time. From that it derives speed and a heading
 * (compass, dual-antenna, or course from consecutive fixes) and checks fix quality against the
 * task's record limit. While recording, it either marks and stores track-only records or merges
 * buffered sounding records between fixes. It then gathers alarms, raises TrackRecordChanged,
 * throttles display updates, and keeps the fix in lastPositionInfo, which the next call needs for
 * duplicates, speed, course and the merge window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Xml.XPath;
using QUADATIA;
using QUADATIA.CommunicationLibrary;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.DataSturct ;
using DeviceDriver.GpsDriver;
using DeviceDriver.IntegratedDriver;
using SingleSurveyLib;
using Survey;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// 定位器数据接收处理函数。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Position_GetNewData(GpsPoint m)
        {
            // The message source depends on the task: the GPS analyzer directly, or the integrated
            // device's message converted by IntegratedToGpsData.
            GpsDataEx gpsData = null;
            if (!HiMaxSys.ProjectTask.IsIntegratedDeviece)
                gpsData = gps.DataAnalyzer.Msg;
            else
                gpsData = IntegratedToGpsData(integratedDevice.DataAnalyzer.Msg);      //集成系统

            // Every early return here leaves lastPositionInfo and all other state untouched.
            if (gpsData == null)
                return;
            if (gpsData.Position.Data.PositionType == GpsPositionType.Manual)
                return;
            // Both position and time must be flagged fresh, so a message with a new position but
            // an old time is ignored.
            if (!gpsData.Position.GetNew || !gpsData.Time.GetNew)
                return;

            //记录显示的时间。
            DateTime time = gpsData.Time.Data.AddHours(HiMaxSys.CurrentDisplayConfig.TimeZone);
            // The date is taken after the time-zone shift, so a time shortly before or after
            // midnight can fall on the neighbouring day.
            DateTime date = time.Date;
            // Example: 1981-01-01 08:15:30 becomes today's date plus the 08:15:30 offset, giving
            // today at 08:15:30.
            if (date.Equals(new DateTime(1981, 1, 1)))   //定位器未输出日期，使用当天日期。
            {
                date = DateTime.Today;
                time = date.Add(time.Subtract(new DateTime(1981, 1, 1)));
            }

            // The comparison uses the converted local time stored from the previous call, so two
            // fixes stamped with the same second and fraction count as one.
            if (lastPositionInfo != null && lastPositionInfo.Time.Equals(time))   //重复的定位数据。
                return;

            // Until PPS is opened, each fix replaces SurveyInfo.PPS with one built from this fix
            // time and the tick count shifted by the configured PPS delay.
            if (!SurveyInfo.PPSOpened)
            {
                PPSInfo tempFirstPPS = new PPSInfo();
                tempFirstPPS.Time = time;
                tempFirstPPS.Flag = Math.Abs(Environment.TickCount - currentTask.RecordParam.PPSDelay);
                tempFirstPPS.Valid = true;
                SurveyInfo.PPS = tempFirstPPS;
            }

            // If RecordFirstPoint throws, the exception is swallowed and ppsFlag stays
            // true, so the next fix tries again.
            if (ppsFlag && !SurveyInfo.PPSOpened)
            {
                try
                {
                    // Called with the display-zone time, not the receiver's raw time.
                    SetLocalTime(time); //直接采集第一点.
                    ppsFlag = false;
                }
                catch (Exception)
                {
                }
            }

            // Runs only for fixes that passed the filters above, so dropped fixes do not count as
            // reception.
            ReceiveMonitor.Instance.Reset(positionMonitor);
            ReceiveMonitor.Instance.Restart(sounderMonitor);

            GPSInfo newGpsInfo = new GPSInfo();
            // Blh84 holds radians; for example 0.5236 rad times 180/π gives about 30.0 degrees.
            newGpsInfo.Latitude = gpsData.Position.Data.Blh84.B * 180.0 / Math.PI;
            newGpsInfo.Longitude = gpsData.Position.Data.Blh84.L * 180.0 / Math.PI;
            newGpsInfo.Heigh = gpsData.Position.Data.Blh84.H;
            newGpsInfo.Time = time;
            newGpsInfo.LOG = gpsData.Position.Data.log;
            // Without a fresh PDOP value, the horizontal RMS is stored in the PDOP field instead.
            if (gpsData.Pdop.GetNew)
                newGpsInfo.PDOP = gpsData.Pdop.Data;
            else
                newGpsInfo.PDOP = gpsData.Position.Data.HRms;
            newGpsInfo.Quality = ConvertQuality(gpsData.Position.Data.PositionType);
            newGpsInfo.Speed = gpsData.Velocity.Data.dVel;
            // Only the first entry of TrackNum is used as the satellite count.
            newGpsInfo.StarNum = gpsData.Position.Data.TrackNum[0];
            // Millisecond tick count used below for the 2000 ms freshness tests against heading
            // Flag values.
            newGpsInfo.Flag = Environment.TickCount;

            // The receiver's velocity is replaced by distance over time. For example, 5 distance
            // units over 1 s gives 5. Intervals of 0.01 s or less keep the receiver value and
            // avoid division by near zero. recordedDistance grows only while recording.
            if (lastPositionInfo != null)      //有过上一条记录，用两点距离计算速度。
            {
                double distance = GetDistance(lastPositionInfo.Latitude, lastPositionInfo.Longitude, newGpsInfo.Latitude, newGpsInfo.Longitude);
                TimeSpan interval = newGpsInfo.Time.Subtract(lastPositionInfo.Time);
                if (interval.TotalSeconds > 0.01)
                    newGpsInfo.Speed = distance / interval.TotalSeconds;
                if (SurveyInfo.Recording)
                    recordedDistance += distance;
            }
            lastSpeed = newGpsInfo.Speed;

            bool headingUpdated = false;

            // A compass heading less than 2 s old blocks both the dual-antenna and the course
            // heading for this fix.
            if (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.Compass &&
                Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) < 2000) //2s
            {
                headingUpdated = true;
            }

            //同一秒内两个天线的定位数据计算航向。
            if (!headingUpdated && lastHeadingInfo != null &&
                newGpsInfo.Quality != GPSInfo.GPSQuality.Invalid &&
                lastHeadingInfo.Quality != GPSInfo.GPSQuality.Invalid &&
                lastHeadingInfo.Time.Hour == newGpsInfo.Time.Hour &&
                lastHeadingInfo.Time.Minute == newGpsInfo.Time.Minute &&
                lastHeadingInfo.Time.Second == newGpsInfo.Time.Second)
            {
                // The fixes match on hour, minute and second only, so the date and sub-second part
                // are ignored. The azimuth runs from the new fix toward lastHeadingInfo.
                HeadingInfo h = new HeadingInfo();
                h.Quality = HeadingInfo.HeadingQuality.DualAntenna;
                h.Heading = GetAzimuth(newGpsInfo.Latitude, newGpsInfo.Longitude, lastHeadingInfo.Latitude, lastHeadingInfo.Longitude);
                h.Time = newGpsInfo.Time;
                h.Flag = newGpsInfo.Flag;
                SurveyInfo.AddBuffer(h);
                if (SurveyInfo.Recording)
                    surveyLineManager.AddRecord(h);
                // BeginInvoke needs a window handle, so UI updates are skipped before the form is
                // created. The lambda captures newGpsInfo for the later UI-thread call.
                if (IsHandleCreated)
                    BeginInvoke(new EventHandler(delegate { ShowAntennaHeading(newGpsInfo); }));
                headingUpdated = true;
            }

            // A dual-antenna heading under 2 s old likewise suppresses the course heading.
            if (!headingUpdated && SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.DualAntenna &&
                Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) < 2000) //2s
            {
                headingUpdated = true;
            }

            //没有有效航向时，用航迹计算航向。
            if (!headingUpdated && lastPositionInfo != null &&
                (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.Course ||
                 SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.None ||
                 Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) > 2000))
            {
                // A course heading is built from the previous fix to this one. A Compass or
                // DualAntenna heading exactly 2000 ms old meets none of the conditions, so no
                // heading is added on that fix.
                HeadingInfo th2 = new HeadingInfo();
                th2.Time = newGpsInfo.Time;
                th2.Flag = newGpsInfo.Flag;
                th2.Quality = HeadingInfo.HeadingQuality.Course;
                th2.Heading = GetAzimuth(lastPositionInfo.Latitude, lastPositionInfo.Longitude, newGpsInfo.Latitude, newGpsInfo.Longitude);
                SurveyInfo.AddBuffer(th2);
                if (SurveyInfo.Recording)
                    surveyLineManager.AddRecord(th2);
                if (IsHandleCreated)
                    BeginInvoke(new EventHandler(delegate { ShowCourseHeading(newGpsInfo); }));
            }

            // The raw fix is stored in the line before any depth merge. Only the Integrated
            // software type also buffers it in SurveyInfo for the later start-fix lookup.
            if (SurveyInfo.Recording)
            {
                surveyLineManager.AddRecord(newGpsInfo);
                if (HiMaxSys.SoftwareType == HiMaxType.Integrated)
                    SurveyInfo.AddBuffer(newGpsInfo);
            }

            string recordMessage = "";
            string qualityMessage = string.Empty;
            string[] alarmInfo = null;
            bool markEvent = false;
            SingleRecord lastRecord = null;
            // trackPos is built for every fix, recording or not, and later goes to
            // TrackRecordChanged and the display.
            TrackRecord trackPos = SurveyInfo.GetCTrackRecord(newGpsInfo);
            GetRecordData(trackPos);

            //精度判断。
            switch (currentTask.RecordParam.Limit)
            {
                // This first check sets only the alarm text and does not gate storage.
                case RecordLimit.None:
                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.Invalid)
                        qualityMessage = Properties.Resources.HeadingInfoNoFix;
                    break;
                case RecordLimit.Dgps:
                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.Invalid || newGpsInfo.Quality == GPSInfo.GPSQuality.NoDGPS)
                        qualityMessage = Properties.Resources.HeadingInfoNoDGPS;
                    break;
                case RecordLimit.Rtk:
                    // Under the Rtk limit, any quality other than RtkInt, including float,
                    // triggers the message.
                    if (newGpsInfo.Quality != GPSInfo.GPSQuality.RtkInt)
                        qualityMessage = Properties.Resources.HeadingInfoNoRTK;
                    break;
                case RecordLimit.Float:
                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.Invalid || newGpsInfo.Quality == GPSInfo.GPSQuality.NoDGPS)
                        qualityMessage = Properties.Resources.HeadingInfoNoFix;
                    break;
            }

            // When recording, this second check runs after the first switch and can overwrite
            // qualityMessage.
            if (lastPositionInfo != null && SurveyInfo.Recording)
            {
                // Fixes whose time is not after a fixed cutoff date store nothing and report a
                // GPS-time error instead.
                if (newGpsInfo.Time.Subtract(new DateTime(2013, 6, 30)).TotalDays > 0)
                {
                    // current_quality_right decides whether anything is stored. Any limit value
                    // not listed keeps the default test of "not Invalid".
                    bool current_quality_right = newGpsInfo.Quality != GPSInfo.GPSQuality.Invalid;
                    switch (currentTask.RecordParam.Limit)
                    {
                        case RecordLimit.None:
                            current_quality_right = newGpsInfo.Quality != GPSInfo.GPSQuality.Invalid;
                            if (!current_quality_right)
                                qualityMessage = Properties.Resources.HeadingInfoNoFix;
                            break;
                        case RecordLimit.Dgps:
                            current_quality_right = newGpsInfo.Quality != GPSInfo.GPSQuality.Invalid &&
                                                    newGpsInfo.Quality != GPSInfo.GPSQuality.NoDGPS;
                            if (!current_quality_right)
                                qualityMessage = Properties.Resources.HeadingInfoNoDGPS;
                            break;
                        case RecordLimit.Rtk:
                            // Storage under Rtk accepts any fix that is neither Invalid nor
                            // NoDGPS. A float fix is therefore stored while still carrying the
                            // NoRTK alarm.
                            current_quality_right = newGpsInfo.Quality != GPSInfo.GPSQuality.Invalid &&
                                                    newGpsInfo.Quality != GPSInfo.GPSQuality.NoDGPS;
                            if (newGpsInfo.Quality != GPSInfo.GPSQuality.RtkInt)
                                qualityMessage = Properties.Resources.HeadingInfoNoRTK;
                            break;
                        case RecordLimit.Float:
                            current_quality_right = newGpsInfo.Quality != GPSInfo.GPSQuality.Invalid &&
                                                    newGpsInfo.Quality != GPSInfo.GPSQuality.NoDGPS;
                            // For Float, this message replaces the NoFix text set by the first
                            // switch.
                            if (!current_quality_right)
                                qualityMessage = Properties.Resources.HeadingInfoNoFloat;
                            break;
                    }

                    if (current_quality_right)
                    {
                        SingleSurveyLineManager lineManager = (SingleSurveyLineManager)surveyLineManager;

                        // Track-only mode stores the fix-derived trackPos instead of merging
                        // sounder records.
                        if (trackRecordMode)   //只记录航迹
                        {
                            bool mark = false;
                            // A manual press marks exactly one record and is then consumed.
                            if (bPressManualMark) //按下手动采集按钮
                            {
                                mark = true;
                                bPressManualMark = false;
                            }
                            else
                            {
                                switch (currentTask.RecordParam.Interval)
                                {
                                    case MarkInterval.Distance:
                                        // trackRecord is the last marked track point. Example:
                                        // with DistanceInterval 10, a point 12 away marks and a
                                        // point 8 away does not. With TimeInterval 2, a gap of
                                        // 2000 ms or more is required. Any other Interval value
                                        // never auto-marks.
                                        mark = trackRecord == null ||
                                               GetDistance(trackPos.SampleB, trackPos.SampleL, trackRecord.SampleB, trackRecord.SampleL) >= currentTask.RecordParam.DistanceInterval;
                                        break;
                                    case MarkInterval.Time:
                                        mark = trackRecord == null ||
                                               trackPos.Time.Subtract(trackRecord.Time).TotalMilliseconds >= currentTask.RecordParam.TimeInterval * 1000.0;
                                        break;
                                }
                            }

                            if (mark)
                            {
                                // The newly marked point becomes the reference for the next
                                // spacing test.
                                trackPos.SampleQuality |= TrackRecord.TrackQuality.Mark;
                                trackRecord = trackPos;
                                markEvent = true;
                                // Invoke blocks this thread until the UI has handled the mark,
                                // unlike the BeginInvoke calls elsewhere.
                                if (IsHandleCreated)
                                    Invoke(new EventHandler(delegate { DataMarkEvent(trackPos); }));
                            }

                            // A false return from AddRecord sets the record-failed text, which is
                            // shown only if RecordErrorAlarm is enabled.
                            if (lineManager.AddRecord(trackPos))
                                GetRecordData(trackPos);
                            else
                                recordMessage = Properties.Resources.StringRecordFailed;

                            // Line name, record count and mark count are copied back into the
                            // survey info after each add.
                            SurveyInfo.SurveyLineName = surveyLineManager.CurrentLineName;
                            ((SingleSurveyInfo)SurveyInfo).RecordCount = lineManager.CurrentLineRecordCount;
                            ((SingleSurveyInfo)SurveyInfo).MarkNumber = lineManager.MarkNumber;
                        }
                        else   //定位数据和测深数据合并
                        {
                            // On the first merge, the window starts at the previous fix.
                            if (startGpsInfo == null)
                                startGpsInfo = lastPositionInfo;

                            SingleRecord[] records;
                            // Integrated software reads records from the carried-over
                            // startGpsInfo. The others read from the previous fix only.
                            if (HiMaxSys.SoftwareType == HiMaxType.Integrated)
                                records = ((SingleSurveyInfo)SurveyInfo).GetRecords(startGpsInfo, newGpsInfo);
                            else
                                records = ((SingleSurveyInfo)SurveyInfo).GetRecords(lastPositionInfo, newGpsInfo);

                            // With no soundings in the window, nothing is stored for this fix.
                            if (records.Length == 0)   //没有测深数据。
                            {
                                recordMessage = Properties.Resources.StringNoDepthData;
                            }
                            else
                            {
                                // Only gaps between 1.5 s and 3 s report a position delay; longer
                                // gaps raise no message here.
                                TimeSpan gap = newGpsInfo.Time.Subtract(lastPositionInfo.Time);
                                if (gap.TotalMilliseconds > 1500.0 && gap.TotalMilliseconds < 3000.0)
                                    recordMessage = Properties.Resources.StringPositionDelay;

                                // The batch's last record is tagged as the position record. The
                                // next window starts at the buffered fix nearest its time, or at
                                // the previous fix if the buffer is empty.
                                lastRecord = records[records.Length - 1];
                                if (SurveyInfo.GPSInfoBuffer.Length == 0)
                                    startGpsInfo = lastPositionInfo;
                                else
                                    startGpsInfo = GetgpsInfoFromTime(SurveyInfo.GPSInfoBuffer, lastRecord.Time);
                                lastRecord.SampleQuality |= SingleRecord.DepthQuality.PositionRecord;

                                // Each record is tested and stored in order. A manual press marks
                                // only the first record of the batch because the flag is cleared
                                // there.
                                for (int index = 0; index < records.Length; index++)
                                {
                                    SingleRecord record = records[index];
                                    bool mark = false;
                                    if (bPressManualMark) //按下手动采集按钮
                                    {
                                        mark = true;
                                        bPressManualMark = false;
                                    }
                                    else
                                    {
                                        switch (currentTask.RecordParam.Interval)
                                        {
                                            case MarkInterval.Distance:
                                                // singleRecord is the last marked sounding. It is
                                                // used for spacing, as in track mode, and later
                                                // copied into trackPos.
                                                mark = singleRecord == null ||
                                                       GetDistance(record.SampleB, record.SampleL, singleRecord.SampleB, singleRecord.SampleL) >= currentTask.RecordParam.DistanceInterval;
                                                break;
                                            case MarkInterval.Time:
                                                mark = singleRecord == null ||
                                                       record.Time.Subtract(singleRecord.Time).TotalMilliseconds >= currentTask.RecordParam.TimeInterval * 1000.0;
                                                break;
                                        }
                                    }

                                    if (mark)
                                    {
                                        record.SampleQuality |= SingleRecord.DepthQuality.Mark;
                                        singleRecord = record;
                                        markEvent = true;
                                        if (IsHandleCreated)
                                            Invoke(new EventHandler(delegate { DataMarkEvent(); }));
                                    }

                                    // On failure, the loop still continues with the remaining
                                    // records.
                                    if (lineManager.AddRecord(record))
                                        GetRecordData(record);
                                    else
                                        recordMessage = Properties.Resources.StringRecordFailed;

                                    SurveyInfo.SurveyLineName = surveyLineManager.CurrentLineName;
                                    ((SingleSurveyInfo)SurveyInfo).RecordCount = lineManager.CurrentLineRecordCount;
                                    ((SingleSurveyInfo)SurveyInfo).MarkNumber = lineManager.MarkNumber;
                                }
                            }
                        }
                    }
                }
                else
                {
                    recordMessage = Properties.Resources.StringMsgErrorGPStime;
                }
            }

            // While the stop button shows the StopRecord text, startGpsInfo is reset to the
            // previous fix, replacing the value chosen in the merge above.
            if (lastPositionInfo != null && toolStripButtonStop.Text == Properties.Resources.StopRecord)
                startGpsInfo = lastPositionInfo;

            List<String> alarmList = new List<String>();

            // Quality text is always alarmed. Record errors are alarmed only when RecordErrorAlarm
            // is enabled.
            if (qualityMessage != string.Empty)
                alarmList.Add(qualityMessage);

            if (alarms.RecordErrorAlarm && recordMessage != string.Empty)
                alarmList.Add(recordMessage);

            // Example with a limit of 10: speed 10.5 (rate 1.05) gives Speed1, 12 (1.2) gives
            // Speed2, and 14 (1.4) gives Speed3. Rates of exactly 1.1 or 1.3 give Speed2.
            if (alarms.SpeedAlarm && newGpsInfo.Speed > alarms.SpeedLimit) //GPS定位器报告的速度大于限制速度。
            {
                double speedRate = newGpsInfo.Speed / alarms.SpeedLimit;
                if (speedRate > 1.0 && speedRate < 1.1)
                    alarmList.Add(Properties.Resources.HeadingInfoSpeed1);
                else if (speedRate > 1.3)
                    alarmList.Add(Properties.Resources.HeadingInfoSpeed3);
                else
                    alarmList.Add(Properties.Resources.HeadingInfoSpeed2);
            }

            if (alarms.ShallowAlarm) //启用超浅水报警
            {
                SounderInfo sounder = ((SingleSurveyInfo)SurveyInfo).SingleSounder;
                // Depth is checked only if the sounder reported within the last second and has at
                // least one depth.
                if (Math.Abs(Environment.TickCount - sounder.Flag) < 1000 && sounder.Depth.Length != 0)
                {
                    if (alarms.ShallowLimit >= sounder.Depth[0])  //当前水深不大于限制水深。
                    {
                        alarmList.Add(Properties.Resources.ShallowWarn1);
                    }
                    else
                    {
                        // Example with a limit of 5: depth 5.3 (rate 1.06) gives Warn2, 5.8 (1.16)
                        // gives Warn3, and 6.5 (1.3) gives no alarm.
                        double depthRate = sounder.Depth[0] / alarms.ShallowLimit;
                        if (depthRate > 1.0 && depthRate < 1.1)
                            alarmList.Add(Properties.Resources.ShallowWarn2);
                        else if (depthRate < 1.2)
                            alarmList.Add(Properties.Resources.ShallowWarn3);
                    }
                }
            }

            // The array is captured by the display delegate below.
            alarmInfo = alarmList.ToArray();

            if (markEvent)
            {
                trackPos.SampleQuality |= TrackRecord.TrackQuality.Mark;
                // When soundings are merged, trackPos takes the last marked sounding's position,
                // time, numbers and height, so listeners see where the mark was placed.
                if (!trackRecordMode && (HiMaxSys.SoftwareType == HiMaxType.SingleBeam || HiMaxSys.SoftwareType == HiMaxType.Integrated))
                {
                    trackPos.SampleB = singleRecord.SampleB;
                    trackPos.SampleL = singleRecord.SampleL;
                    trackPos.Time = singleRecord.Time;
                    trackPos.MarkNumber = singleRecord.MarkNumber;
                    trackPos.RecordNumber = singleRecord.RecordNumber;
                    trackPos.Height = singleRecord.Height;
                }
            }

            // Raised on every accepted fix, on the receiving thread, before the display update.
            if (TrackRecordChanged != null)
                TrackRecordChanged(this, trackPos);

            // Display updates come at least 100 ms apart and are skipped while paused; skipped
            // fixes are dropped, not queued.
            if (Math.Abs(Environment.TickCount - lastDisplayTick) > 100 && !displayPaused)   //100ms
            {
                lastDisplayTick = Environment.TickCount;
                if (IsHandleCreated)
                    BeginInvoke(new EventHandler(delegate { ShowPosition(newGpsInfo, trackPos, lastRecord, alarmInfo, markEvent); }));
            }

            // Stored as the reference for the next call's duplicate check, speed, course heading
            // and merge window.
            lastPositionInfo = (GPSInfo)newGpsInfo.Copy(); //保存为上一次的定位信息.
        }
    }
}
