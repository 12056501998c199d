/*
 * Processes one GPS fix per call: it drops unusable or repeated fixes, converts the fix to a
 * GPSInfo in degrees and local time, and derives speed from the previous fix. It then adds heading
 * entries (device, estimated or track-calculated), and while recording writes either the track
 * record itself or interpolated sounding records, marking them by manual press, distance or time.
 * Afterwards it collects quality, record, speed and shallow-water alarms and refreshes the labels
 * on the UI thread at most every 100 ms. State carried between calls includes lastPositionInfo,
 * startGpsInfo, trackRecord, singleRecord, bPressManualMark, totalDistance and lastDisplayTick.
 * lastPositionInfo is replaced only at the very end, so every comparison inside a call is against
 * the prior fix.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using DeviceDriver.GpsDriver;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;
using SingleSurveyLib;
using Survey;
using DeviceDriver;

namespace SingleSurvey
{
    public partial class SurveyMainForm
    {
        /// <summary>
        /// GPS System get new data
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Position_GetNewData(GpsDataEx GpsInfo,   CompassInfo compassInfo ,HeadingInfo headingInfo)
        {
            // When gps is set, the handlers built from this method and MOnReceivedGpsDataBytes are
            // detached and the device is closed, but the fix passed in is still processed below.
            if (gps != null)
            {
                ((Protocol<GpsDataEx>)gps.DataAnalyzer).Msg.Position.GetNewData -=
                    new RealTimeDataEx<GpsPoint>.GetNewDataHandler(Position_GetNewData);
                gps.OnData -= new ReceiveEx<ProtocolGpsEx, GpsDataEx>.DataDispatched(MOnReceivedGpsDataBytes);
                gps.Close();
            }
            // Runs on every call, before any of the filtering returns.
            HiMaxSys.ProjectTask.DeviceSounder.IsGGAOpen = true;

            GpsDataEx GpsData = GpsInfo;

            if (GpsData == null)
                return;

            // Unsolved fixes return here, so they produce no PPS entry, no alarms, no record and
            // no display update.
            if (GpsData.Position.Data.PositionType == QUADATIA.GpsPositionType.NAV_UNSOLVED)
            {   // 无效数据不显示，
                return;
            }
            // Both the position part and the time part must be flagged new, otherwise the call
            // does nothing more.
            if (!GpsData.Position.GetNew)
                return;
            if (!GpsData.Time.GetNew)
                return;

            // The configured TimeZone hours are added to the receiver time, which can roll the
            // date: with TimeZone 8, a time of 20:00 becomes 04:00 the next day.
            DateTime GPSTime = GpsData.Time.Data.AddHours(HiMaxSys.CurrentDisplayConfig.TimeZone);
            DateTime gpsDate = GPSTime.Date;
            // The receiver reports this fixed date when it has no date, so only the time-of-day
            // offset from it is kept and added to today: that date at 10:30 becomes today at
            // 10:30.
            if (gpsDate.Equals(new DateTime(1981, 1, 1)))
            {       // GPS没有日期时，采用本机日期
                gpsDate = DateTime.Today;
                GPSTime = gpsDate.Add(GPSTime.Subtract(new DateTime(1981, 1, 1)));
            }
            // A fix with the same time as the previous one is dropped, since lastPositionInfo is
            // only set at the end of a completed call.
            if (lastPositionInfo != null && lastPositionInfo.Time.Equals(GPSTime))
                return;

            if (!SurveyInfo.PPSOpened)
            {
                // Without a hardware PPS, a software PPS entry is made from this fix; Flag is the
                // absolute difference between the current tick count and PPSDelay.
                PPSInfo ppsInfo = new PPSInfo();
                ppsInfo.Time = GPSTime;
                ppsInfo.Flag = Math.Abs(Environment.TickCount - currentTask.RecordParam.PPSDelay);
                ppsInfo.PPS = true;
                SurveyInfo.UpdatePPSInfo(ppsInfo);
            }

            // The system clock is set once, and only from a time whose year is after 2000; a
            // thrown exception is ignored and leaves needSetSystemTime true, so the next fix tries
            // again.
            if (needSetSystemTime && GPSTime.Year > 2000)
            {
                try
                {
                    SetSystemTime(GPSTime);
                    needSetSystemTime = false;
                }
                catch (Exception) { }
            }

            // Any valid fix clears the lost-GPS alarm and shows the ready status.
            StatusMonitor.Instance.Remove(gpsLostAlarm);
            StatusMonitor.Instance.Add(gpsReadyStatus);

            GPSInfo newGpsInfo = new GPSInfo();
            // Blh84 holds B and L in radians, so they are converted to degrees: π/4 becomes 45.
            // The height is taken as it is.
            newGpsInfo.Latitude = GpsData.Position.Data.Blh84.B * 180 / Math.PI;
            newGpsInfo.Longitude = GpsData.Position.Data.Blh84.L * 180 / Math.PI;
            newGpsInfo.Heigh = GpsData.Position.Data.Blh84.H;
            newGpsInfo.Time = GPSTime;
            newGpsInfo.LOG = GpsData.Position.Data.log;
            // A valid PDOP from its own message takes priority over the PDOP carried in the
            // position data.
            if (GpsData.Pdop.IsValid)
                newGpsInfo.PDOP = GpsData.Pdop.Data;
            else
                newGpsInfo.PDOP = GpsData.Position.Data.PDOP;
            newGpsInfo.Quality = GpsQuality(GpsData.Position.Data.PositionType);
            newGpsInfo.Speed = GpsData.Velocity.Data.dVel;
            // The satellite count is the first entry of TrackNum.
            newGpsInfo.StarNum = GpsData.Position.Data.TrackNum[0];
            // Flag holds the tick count in milliseconds; the heading branches below compare it
            // with SurveyInfo.Heading.Flag to judge whether a heading is less than 2000 ms old.
            newGpsInfo.Flag = Environment.TickCount;

            if (lastPositionInfo != null)
            {
                // GetDistance is given the previous fix first and the new fix second.
                double dist = GetDistance(lastPositionInfo.Latitude, lastPositionInfo.Longitude,
                    newGpsInfo.Latitude, newGpsInfo.Longitude);
                TimeSpan timeSpan = newGpsInfo.Time.Subtract(lastPositionInfo.Time);

                // The receiver speed is replaced by distance over elapsed time when the gap is
                // over 0.01 s: 5 units of GetDistance over 2 s gives a speed of 2.5.
                if (timeSpan.TotalSeconds > 0.01)   //两点时间间隔太短，怀疑不可能
                {
                    newGpsInfo.Speed = dist / timeSpan.TotalSeconds;
                }
                // The running total grows only while recording, although lastPositionInfo is still
                // updated at the end when not recording.
                if (SurveyInfo.Recording)
                    totalDistance += dist;
            }
            lastSpeed = newGpsInfo.Speed;

            #region Heading
            // Each heading branch below runs only while no earlier source has covered this fix; a
            // device heading leaves the flag false, and the estimated and calculated branches are
            // each guarded by headingInfo == null.
            bool IsHeadingOk = false;

            // A device heading passed in is buffered, added to the line while recording, and shown
            // on the UI thread.
            if (headingInfo != null)
            {
                SurveyInfo.AddBuffer(headingInfo);
                if (SurveyInfo.Recording)
                    surveyLineManager.AddRecord(headingInfo);
                if (IsHandleCreated)
                    this.Invoke(new EventHandler(ShowHeadingInfo));
            }
            else if (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.Measured
                && Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) < 2000)
            {
                // A measured heading less than 2000 ms old is enough, so nothing new is generated.
                IsHeadingOk = true;
            }

            // The estimated heading needs lastHeadingInfo to fall in the same hour, minute and
            // second as the new fix; the date is not compared.
            if (!IsHeadingOk && lastHeadingInfo != null && headingInfo == null
                && newGpsInfo.Quality != GPSInfo.GPSQuality.NONE
                && lastHeadingInfo.Quality != GPSInfo.GPSQuality.NONE
                && lastHeadingInfo.Time.Hour == newGpsInfo.Time.Hour
                && lastHeadingInfo.Time.Minute == newGpsInfo.Time.Minute
                && lastHeadingInfo.Time.Second == newGpsInfo.Time.Second)
            {
                HeadingInfo extraInfo = new HeadingInfo();
                extraInfo.Quality = HeadingInfo.HeadingQuality.Estimated;
                // The bearing runs from the new fix toward the lastHeadingInfo point, the opposite
                // argument order to the track heading below.
                extraInfo.Heading = CalculateHeading(newGpsInfo.Latitude, newGpsInfo.Longitude,
                    lastHeadingInfo.Latitude, lastHeadingInfo.Longitude);
                extraInfo.Time = newGpsInfo.Time;
                extraInfo.Flag = newGpsInfo.Flag;
                SurveyInfo.AddBuffer(extraInfo);
                if (SurveyInfo.Recording)
                    surveyLineManager.AddRecord(extraInfo);
                if (IsHandleCreated)
                    this.Invoke(new EventHandler(ShowHeadingInfo));
                IsHeadingOk = true;
            }

            // A recent estimated heading, less than 2000 ms old, also counts as covering this fix.
            if (!IsHeadingOk && SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.Estimated
                && Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) < 2000)
            {
                IsHeadingOk = true;
            }

            // Falls back to the bearing from the previous fix to the new one when the current
            // heading is Calculated, None, or more than 2000 ms old.
            if (!IsHeadingOk && lastPositionInfo != null && headingInfo == null
                && (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.Calculated
                    || SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.None
                    || Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) > 2000))
            {   // 没有方向数据，使用前后两点计算方向
                HeadingInfo trackHeading = new HeadingInfo();
                trackHeading.Time = newGpsInfo.Time;
                trackHeading.Flag = newGpsInfo.Flag;
                trackHeading.Quality = HeadingInfo.HeadingQuality.Calculated;
                trackHeading.Heading = CalculateHeading(lastPositionInfo.Latitude, lastPositionInfo.Longitude,
                    newGpsInfo.Latitude, newGpsInfo.Longitude);
                SurveyInfo.AddBuffer(trackHeading);
                if (SurveyInfo.Recording)
                    surveyLineManager.AddRecord(trackHeading);
                if (IsHandleCreated)
                    this.Invoke(new EventHandler(ShowHeadingInfo));
            }
            #endregion // Heading

            // The fix is added to the line after any heading record for it; CableSurvey also
            // pushes the position into SurveyInfo.
            if (SurveyInfo.Recording)
            {
                surveyLineManager.AddRecord(newGpsInfo);
                if (HiMaxSys.SoftwareType == HiMaxType.CableSurvey)
                    SurveyInfo.UpdatePosition(newGpsInfo);
            }

            // recordError and qualityAlarm stay empty unless a check below sets them; an empty
            // string means no alarm when the list is built.
            string recordError = "";
            string qualityAlarm = string.Empty;
            string[] alarmInfo = null;
            bool bMarkEvent = false;
            SingleRecord lastRecord = null;
            // A track record is built for every fix, even when not recording. It is always handed
            // to HandleRecord and TrackRecordChanged further down.
            TrackRecord trackPos = new TrackRecord(SurveyInfo, newGpsInfo);
            // HandleRecord sees every fix here; in track mode a record that is added successfully
            // is passed to HandleRecord a second time further down.
            HandleRecord(trackPos);

            // This first quality check runs whether or not recording is active and only picks
            // alarm text. DgpsOrFloat uses StrNoPosition here but StrNotFloat in the recording
            // check.
            switch (currentTask.RecordParam.Limit)
            {
                case RecordLimit.AnyFix:
                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.NONE)
                        qualityAlarm = Properties.Resources.StrNoPosition;
                    break;
                case RecordLimit.DgpsOnly:
                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.NONE
                        || newGpsInfo.Quality == GPSInfo.GPSQuality.SINGLE)
                        qualityAlarm = Properties.Resources.StrNotDgps;
                    break;
                case RecordLimit.DgpsOrBetter:
                    if (newGpsInfo.Quality != GPSInfo.GPSQuality.RTK_FIXED)
                        qualityAlarm = Properties.Resources.StrNotFixed;
                    break;
                case RecordLimit.DgpsOrFloat:
                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.NONE
                        || newGpsInfo.Quality == GPSInfo.GPSQuality.SINGLE)
                        qualityAlarm = Properties.Resources.StrNoPosition;
                    break;
            }

            // Recording needs a previous fix, and the fix time must be after a fixed cutoff date
            // in the code; otherwise the record error is StrGpsTimeError and nothing is written.
            if (lastPositionInfo != null && SurveyInfo.Recording)
            {
                TimeSpan duration = newGpsInfo.Time.Subtract(new DateTime(2013, 6, 30));
                if (duration.TotalDays > 0)
                {
                    // This default applies to AnyFix and to any Limit value the switch does not
                    // list.
                    bool IsDataOk = newGpsInfo.Quality != GPSInfo.GPSQuality.NONE;

                    // This second check decides whether the fix may be recorded, and it can
                    // replace the alarm text picked above.
                    switch (currentTask.RecordParam.Limit)
                    {
                        case RecordLimit.AnyFix:
                            if (newGpsInfo.Quality == GPSInfo.GPSQuality.NONE)
                                qualityAlarm = Properties.Resources.StrNoPosition;
                            break;
                        case RecordLimit.DgpsOnly:
                            IsDataOk = newGpsInfo.Quality != GPSInfo.GPSQuality.NONE
                                && newGpsInfo.Quality != GPSInfo.GPSQuality.SINGLE;
                            if (!IsDataOk)
                                qualityAlarm = Properties.Resources.StrNotDgps;
                            break;
                        // DgpsOrBetter lets any fix other than NONE and SINGLE be recorded, while
                        // the alarm text is set for anything that is not RTK_FIXED.
                        case RecordLimit.DgpsOrBetter:
                            IsDataOk = newGpsInfo.Quality != GPSInfo.GPSQuality.NONE
                                && newGpsInfo.Quality != GPSInfo.GPSQuality.SINGLE;
                            if (newGpsInfo.Quality != GPSInfo.GPSQuality.RTK_FIXED)
                                qualityAlarm = Properties.Resources.StrNotFixed;
                            break;
                        case RecordLimit.DgpsOrFloat:
                            IsDataOk = newGpsInfo.Quality != GPSInfo.GPSQuality.NONE
                                && newGpsInfo.Quality != GPSInfo.GPSQuality.SINGLE;
                            if (!IsDataOk)
                                qualityAlarm = Properties.Resources.StrNotFloat;
                            break;
                    }

                    if (IsDataOk)
                    {
                        // trackRecordMode writes the TrackRecord itself; otherwise the
                        // SingleSurveyInfo interpolates sounding records between two fixes.
                        if (trackRecordMode)
                        {
                            bool isMark = false;
                            // A manual mark press is used up by one record and then cleared.
                            if (bPressManualMark)
                            {
                                isMark = true;
                                bPressManualMark = false;
                            }
                            else
                            {
                                switch (currentTask.RecordParam.Interval)
                                {
                                    case MarkInterval.ByDistance:
                                        // The first record is always marked because trackRecord is
                                        // still null. After that, ByDistance marks once the
                                        // distance from the last marked record reaches
                                        // DistanceInterval.
                                        isMark = trackRecord == null
                                            || GetDistance(trackPos.SampleB, trackPos.SampleL,
                                                trackRecord.SampleB, trackRecord.SampleL) >= currentTask.RecordParam.DistanceInterval;
                                        break;
                                    case MarkInterval.ByTimer:
                                        // TimeInterval is in seconds: a value of 5 marks once 5000
                                        // ms have passed since the last marked record.
                                        isMark = trackRecord == null
                                            || trackPos.Time.Subtract(trackRecord.Time).TotalMilliseconds >= currentTask.RecordParam.TimeInterval * 1000d;
                                        break;
                                }
                            }

                            if (isMark)
                            {
                                trackPos.SampleQuality |= TrackRecord.TrackQuality.Marked;
                                // The marked record becomes the reference for the next distance or
                                // time test.
                                trackRecord = trackPos;
                                bMarkEvent = true;
                                if (IsHandleCreated)
                                    this.BeginInvoke(new EventHandler(ShowMarkInfo));
                            }

                            // HandleRecord runs again only when the line manager accepts the
                            // record; a rejection sets StrRecordFailed.
                            if (((SingleSurveyLineManager)surveyLineManager).AddRecord(trackPos))
                                HandleRecord(trackPos);
                            else
                                recordError = Properties.Resources.StrRecordFailed;
                            // Line name, record count and mark number are refreshed after every
                            // add, whether or not it succeeded.
                            SurveyInfo.SurveyLineName = surveyLineManager.CurrentLineName;
                            ((SingleSurveyInfo)SurveyInfo).RecordCount = ((SingleSurveyLineManager)surveyLineManager).CurrentLineRecordCount;
                            ((SingleSurveyInfo)SurveyInfo).MarkNumber = ((SingleSurveyLineManager)surveyLineManager).MarkNumber;
                        }
                        else
                        {
                            // With no start fix yet, the previous fix serves as the start.
                            if (startGpsInfo == null)
                                startGpsInfo = lastPositionInfo;

                            SingleRecord[] records = new SingleRecord[0];
                            // CableSurvey interpolates from startGpsInfo, which can lie further
                            // back than one fix, and other types interpolate from the previous fix
                            // to the new one.
                            if (HiMaxSys.SoftwareType == HiMaxType.CableSurvey)
                                records = ((SingleSurveyInfo)SurveyInfo).CalculateRecord(startGpsInfo, newGpsInfo);
                            else
                                records = ((SingleSurveyInfo)SurveyInfo).CalculateRecord(lastPositionInfo, newGpsInfo);

                            if (records.Length == 0)
                            {
                                recordError = Properties.Resources.StrNoRecord;
                            }
                            else
                            {
                                // Only a gap between 1500 and 3000 ms is reported as data lost;
                                // gaps of 3000 ms or more are not flagged here.
                                TimeSpan timeSpan = newGpsInfo.Time.Subtract(lastPositionInfo.Time);
                                if (timeSpan.TotalMilliseconds > 1500 && timeSpan.TotalMilliseconds < 3000)
                                    recordError = Properties.Resources.StrDataLost;

                                // The last interpolated record is marked as positioned, and
                                // startGpsInfo moves to the history fix whose time matches it,
                                // where the next CableSurvey interpolation starts.
                                lastRecord = records[records.Length - 1];
                                if (SurveyInfo.PositionHistory.Length == 0)
                                    startGpsInfo = lastPositionInfo;
                                else
                                    startGpsInfo = GetgpsInfoFromTime(SurveyInfo.PositionHistory, lastRecord.Time);
                                lastRecord.SampleQuality |= SingleRecord.DepthQuality.Positioned;

                                // Each interpolated record runs through the same mark rule,
                                // against singleRecord. A single manual press marks only the
                                // first record of the batch.
                                for (int index = 0; index < records.Length; index++)
                                {
                                    SingleRecord record = records[index];
                                    bool isMark = false;
                                    if (bPressManualMark)
                                    {
                                        isMark = true;
                                        bPressManualMark = false;
                                    }
                                    else
                                    {
                                        switch (currentTask.RecordParam.Interval)
                                        {
                                            case MarkInterval.ByDistance:
                                                isMark = singleRecord == null
                                                    || GetDistance(record.SampleB, record.SampleL,
                                                        singleRecord.SampleB, singleRecord.SampleL) >= currentTask.RecordParam.DistanceInterval;
                                                break;
                                            case MarkInterval.ByTimer:
                                                isMark = singleRecord == null
                                                    || record.Time.Subtract(singleRecord.Time).TotalMilliseconds >= currentTask.RecordParam.TimeInterval * 1000d;
                                                break;
                                        }
                                    }

                                    if (isMark)
                                    {
                                        record.SampleQuality |= SingleRecord.DepthQuality.Marked;
                                        singleRecord = record;
                                        bMarkEvent = true;
                                        if (IsHandleCreated)
                                            this.BeginInvoke(new EventHandler(ShowMarkInfo));
                                    }

                                    if (((SingleSurveyLineManager)surveyLineManager).AddRecord(record))
                                        HandleRecord(record);
                                    else
                                        recordError = Properties.Resources.StrRecordFailed;
                                    SurveyInfo.SurveyLineName = surveyLineManager.CurrentLineName;
                                    ((SingleSurveyInfo)SurveyInfo).RecordCount = ((SingleSurveyLineManager)surveyLineManager).CurrentLineRecordCount;
                                    ((SingleSurveyInfo)SurveyInfo).MarkNumber = ((SingleSurveyLineManager)surveyLineManager).MarkNumber;
                                }
                            }
                        }
                    }
                }
                else
                {
                    recordError = Properties.Resources.StrGpsTimeError;
                }
            }

            // While the stop button shows StrStopSurvey, startGpsInfo is reset to the previous fix
            // on every call, which replaces any value set during recording above.
            if (lastPositionInfo != null && toolStripButtonStop.Text == Properties.Resources.StrStopSurvey)
                startGpsInfo = lastPositionInfo;

            List<string> info = new List<string>();
            if (qualityAlarm != string.Empty)
                info.Add(qualityAlarm);
            // The record error is shown only when its alarm is enabled; the quality alarm is
            // always added.
            if (alarms.RecordErrorAlarm && recordError != string.Empty)
                info.Add(recordError);

            if (alarms.SpeedAlarm && newGpsInfo.Speed > alarms.SpeedLimit)
            {
                // The ratio picks the level: with a limit of 4, a speed of 4.2 (1.05) gives level
                // 1, 5 (1.25) gives level 2 and 6 (1.5) gives level 3.
                double speedRate = newGpsInfo.Speed / alarms.SpeedLimit;
                if (speedRate > 1 && speedRate < 1.1)
                    info.Add(Properties.Resources.StrSpeedAlarm1);
                else if (speedRate > 1.3)
                    info.Add(Properties.Resources.StrSpeedAlarm3);
                else
                    info.Add(Properties.Resources.StrSpeedAlarm2);
            }

            if (alarms.ShallowAlarm)
            {
                SounderInfo si = (SounderInfo)((SingleSurveyInfo)SurveyInfo).SingleSounder;
                // Only a sounder reading less than 1000 ms old with at least one depth is used,
                // and only its first depth.
                if (Math.Abs(Environment.TickCount - si.Flag) < 1000 && si.Depth.Length != 0)
                {
                    // A depth at or below the limit is an alarm. Above it, with a limit of 2, a
                    // depth of 2.1 (1.05) gives warning 1, 2.3 (1.15) gives warning 2, and 3 (1.5)
                    // gives nothing.
                    if (alarms.ShallowLimit >= si.Depth[0])
                    {   //浅水警示
                        info.Add(Properties.Resources.StrShallowAlarm);
                    }
                    else
                    {
                        double depthRate = si.Depth[0] / alarms.ShallowLimit;
                        if (depthRate > 1 && depthRate < 1.1)
                            info.Add(Properties.Resources.StrShallowWarning1);
                        else if (depthRate < 1.2)
                            info.Add(Properties.Resources.StrShallowWarning2);
                    }
                }
            }

            if (compassInfo != null)
                ShowCompassInfo(compassInfo);

            // The list order is quality, record error, speed, then shallow; the label shows only
            // the last entry, so the later kinds take precedence.
            alarmInfo = info.ToArray();

            // When any mark happened, the track record sent to listeners is flagged marked; for
            // HydroSurvey and CableSurvey it takes its position, time, numbers and height from
            // singleRecord, the last marked sounding.
            if (bMarkEvent)
            {
                trackPos.SampleQuality |= TrackRecord.TrackQuality.Marked;
                if (HiMaxSys.SoftwareType == HiMaxType.HydroSurvey
                    || HiMaxSys.SoftwareType == HiMaxType.CableSurvey)
                {
                    trackPos.SampleB = singleRecord.SampleB;
                    trackPos.SampleL = singleRecord.SampleL;
                    trackPos.Time = singleRecord.Time;
                    trackPos.MarkNumber = singleRecord.MarkNumber;
                    trackPos.RecordNumber = singleRecord.RecordNumber;
                    trackPos.Height = singleRecord.Height;
                }
            }

            if (TrackRecordChanged != null)
                TrackRecordChanged(this, trackPos);

            // Labels refresh at most once every 100 ms of tick count, and not while the display is
            // paused.
            if (Math.Abs(Environment.TickCount - lastDisplayTick) > 100 && !displayPaused)
            {
                lastDisplayTick = Environment.TickCount;
                if (IsHandleCreated)
                {
                    // Invoke waits for the UI thread, so the labels show this fix before the
                    // method stores it; the alarm label keeps its old text when there is no alarm.
                    this.Invoke(new EventHandler(delegate
                    {
                        lbGPSStatus.Text = HCollector.ConstHelper.GpsQualityPort.GetName(newGpsInfo.Quality);
                        lbFmtLatitude.Text = this.m_LatitudFormat.NumToLgdmm(newGpsInfo.Latitude);
                        lbFmtLongitude.Text = this.m_LongitudeFormat.NumToLgdmm(newGpsInfo.Longitude);
                        lbSpeed.Text = String.Format("{0:0.0000}",newGpsInfo.Speed);
                        lbPDOP.Text = newGpsInfo.PDOP.ToString();
                        this.lbIllnessValue.Text =
                            TaskOperation.getInstance().curTask.DisplayAlarmCondition.DeepAlarm.ToString();
                        this.lbSpeedValue.Text =
                            TaskOperation.getInstance().curTask.DisplayAlarmCondition.SpeedAlarm.ToString();
                        if (alarmInfo != null && alarmInfo.Length > 0)
                        {
                            lbAlarm.Text = alarmInfo.Last();  
                        }
                    }));
                }
            }

            // Stored last, so the next call's duplicate test, speed, distance and interpolation
            // all compare against this fix.
            lastPositionInfo = newGpsInfo.Clone() as GPSInfo;
        }
    }
}
