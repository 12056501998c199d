/*
 * Turns each batch of GPS fixes from the position driver into survey output: every fix is
 * filtered, converted to a local-time GPSInfo in degrees, given a speed and possibly a derived
 * heading, then turned into sounding or track records while recording, checked against quality,
 * speed and shallow-water alarm limits, and posted to the UI. Fields such as lastPositionInfo,
 * startGpsInfo, singleRecord, trackRecord, bPressManualMark and ppsFlag carry state from one fix
 * and one call to the next. The order matters, because lastPositionInfo is replaced only at the
 * end of each fix. Compass and heading data that come with the batch, or from the two compass
 * handlers, are passed to compassDeviceMessage and stamped into SurveyInfo.
 */
using System;
using System.Collections.Generic;
using Survey;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.FunctionClass;
using DeviceDriver.GpsDriver;
using DeviceDriver;
using HCollector;
using HCollector.DataSturct;
using System.Windows.Forms;
using SingleSurveyLib;
using SingleSurvey.Properties;
using System.Threading;
namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// Runs on the calling driver thread; UI work is marshalled with BeginInvoke or Invoke.
        /// compassInfo and headingInfo are handled once, after the whole list, and a non-null
        /// headingInfo also suppresses every heading derivation inside the loop.
        /// </summary>
        public void Position_GetNewData(List<GpsDataEx> GpsInfo, CompassInfo compassInfo, HeadingInfo headingInfo)
        {
            // If a gps object is present, this handler and the byte handler are detached from it
            // and it is closed before the list is processed.
            if (gps != null)
            {

                gps.DataAnalyzer.Msg.Position.GetNewData -= new RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(Position_GetNewData);
                gps.OnData -= new ReceiveEx<ProtocolGpsEx, GpsDataEx>.DataDispatched(MOnReceivedGpsDataBytes);
                gps.Close();
            }
            HiMaxSys.ProjectTask.DeviceSounder.IsGGAOpen = true;
            // Any entry that is null, in DR mode, lacks a fresh position or time, or repeats the
            // last fix time is skipped with continue, so the rest of the list and the compass and
            // heading handling at the end of the method still run.
            for (int i = 0; i < GpsInfo.Count; i++)
            {
                // An empty GpsInfo list skips the loop entirely, so only the compass and heading
                // branches at the end run.
                var gpsData = GpsInfo[i];
                if (gpsData == null)
                {
                    continue;
                }
                if (gpsData.Position.Data.PositionType == QUADATIA.GpsPositionType.DRMode)
                {
                    continue;
                }
                if (!gpsData.Position.GetNew || !gpsData.Time.GetNew)
                {
                    continue;
                }


                // The fix time is shifted by the display time zone in hours, e.g. 02:00 with
                // TimeZone 8 becomes 10:00.
                DateTime theTime = gpsData.Time.Data.AddHours(HiMaxSys.CurrentDisplayConfig.TimeZone);
                // A fix dated 1981-01-01 keeps its time of day but is moved onto today's date,
                // e.g. 1981-01-01 10:00 becomes today at 10:00.
                if (theTime.Date.Equals(new DateTime(1981, 1, 1)))
                    theTime = DateTime.Today.Add(theTime.Subtract(new DateTime(1981, 1, 1)));

                // A fix with the same time as the last one is treated as a duplicate and is
                // skipped.
                if (lastPositionInfo != null)
                    if (lastPositionInfo.Time.Equals(theTime))
                        continue;
                // Fields not set below, such as Speed when there is no previous fix, keep the
                // GPSInfo defaults.
                var newGpsInfo = new GPSInfo();

                // Without a PPS source, a PPS entry is built from this fix's time.
                if (!SurveyInfo.PPSOpened)
                {
                    PPSInfo pps = new PPSInfo();
                    pps.Time = theTime;
                    // The flag is the tick count less the configured position delay, taken as an
                    // absolute value, e.g. 50000 - 200 = 49800.
                    pps.Flag = Math.Abs(Environment.TickCount - currentTask.RecordParam.PositionDelay);
                    pps.Valid = true;
                    SurveyInfo.PPS = pps;
                }
            

                // The system clock is set from the first fix with a year after 2000. ppsFlag is
                // cleared only when SetLocalTime succeeds; an exception is swallowed and leaves
                // the flag set, so the next fix tries again.
                if (ppsFlag && theTime.Year > 2000)
                {
                    try
                    {
                        SetLocalTime(theTime);
                        ppsFlag = false;
                    }
                    catch (Exception)
                    {
                    }
                }


                // The thread culture and UI culture are reset to the stored values on every fix,
                // before the Resources strings below are read, since those lookups follow
                // CurrentUICulture.
                Thread.CurrentThread.CurrentCulture = threadCulture;
                Thread.CurrentThread.CurrentUICulture = threadUICulture;
                // Blh84 latitude and longitude are in radians and are converted to degrees, e.g.
                // 0.5236 rad becomes about 30.0.
                newGpsInfo.Latitude = gpsData.Position.Data.Blh84.B * 180 / Math.PI;
                newGpsInfo.Longitude = gpsData.Position.Data.Blh84.L * 180 / Math.PI;
                newGpsInfo.Heigh = gpsData.Position.Data.Blh84.H;
                newGpsInfo.Time = theTime;

                newGpsInfo.LOG = gpsData.Position.Data.log;

                // If no new PDOP arrived, the position's HRms is stored in the PDOP field instead.
                if (gpsData.Pdop.GetNew)
                    newGpsInfo.PDOP = gpsData.Pdop.Data;
                else
                    newGpsInfo.PDOP = gpsData.Position.Data.HRms;
                newGpsInfo.Quality = ConvertQuality(gpsData.Position.Data.PositionType);
                // The satellite count is the first element of TrackNum.
                newGpsInfo.StarNum = gpsData.Position.Data.TrackNum[0];                
                // Flag holds the tick count at arrival; the heading checks below compare it with
                // heading flags, using a 2000 ms window.
                newGpsInfo.Flag = Environment.TickCount;
                if (lastPositionInfo != null)
                {
                    // Speed is the distance since the last fix divided by the elapsed seconds,
                    // e.g. 5 over 1 s gives 5 per second in Distance's units. Gaps of 0.01 s or
                    // less leave Speed unset. recordedDistance grows only while recording.
                    double dist = Distance(lastPositionInfo.Latitude, lastPositionInfo.Longitude, newGpsInfo.Latitude, newGpsInfo.Longitude);
                    TimeSpan span = newGpsInfo.Time.Subtract(lastPositionInfo.Time);
                    if (span.TotalSeconds > 0.01)
                        newGpsInfo.Speed = dist / span.TotalSeconds;
                    if (SurveyInfo.Recording)
                        recordedDistance += dist;
                }
                // lastSpeed is updated even when no speed could be computed.
                lastSpeed = newGpsInfo.Speed;


                #region

                // check becomes true once a current heading source is found, which stops the later
                // branches from deriving another heading.
                bool check = false;
                // A fixed compass heading counts as current when its flag is within 2000 ms of
                // this fix and the batch carries no heading of its own.
                if (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.Fix && Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) < 2000 && headingInfo == null)//用罗经
                {
                    check = true;
                }



                // When lastHeadingInfo falls in the same hour, minute and second as this fix and
                // neither has NT quality, a GpsHeading is made from the azimuth from the new
                // position toward lastHeadingInfo's position.
                if (!check && lastHeadingInfo != null && headingInfo == null && newGpsInfo.Quality != GPSInfo.GPSQuality.NT && lastHeadingInfo.Quality != GPSInfo.GPSQuality.NT &&
                    lastHeadingInfo.Time.Hour == newGpsInfo.Time.Hour && lastHeadingInfo.Time.Minute == newGpsInfo.Time.Minute && lastHeadingInfo.Time.Second == newGpsInfo.Time.Second)//利用GPS航向
                {
                    HeadingInfo info = new HeadingInfo();
                    info.Quality = HeadingInfo.HeadingQuality.GpsHeading;
                    info.Heading = Azimuth(newGpsInfo.Latitude, newGpsInfo.Longitude, lastHeadingInfo.Latitude, lastHeadingInfo.Longitude);
                    info.Time = newGpsInfo.Time;                    
                    info.Flag = newGpsInfo.Flag;
                    SurveyInfo.AddBuffer(info);

                    if (SurveyInfo.Recording)
                        surveyLineManager.AddRecord(info);

                    // BeginInvoke needs a window handle, so the UI update is posted only after the
                    // handle exists; otherwise it is dropped.
                    if (base.IsHandleCreated)
                        base.BeginInvoke(new EventHandler(delegate { compassDeviceMessage(info); }));
                    check = true;
                }
                // A GpsHeading already in SurveyInfo within the 2000 ms window is also accepted as
                // current.
                if (!check && SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.GpsHeading && Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) < 2000 && headingInfo == null)//兼容shipmate
                {
                    check = true;
                }

                // Fallback: a CNHeading is derived from the azimuth from the last to the new
                // position when the current heading is CNHeading, NT or stale, e.g. flags 10000
                // and 7500 differ by 2500 > 2000. It needs a previous fix.
                if (!check && headingInfo == null && lastPositionInfo != null)
                {
                    if (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.CNHeading || SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.NT || Math.Abs(newGpsInfo.Flag - SurveyInfo.Heading.Flag) > 2000)
                    {
                        HeadingInfo info = new HeadingInfo();
                        info.Time = newGpsInfo.Time;
                        info.Flag = newGpsInfo.Flag;
                        info.Quality = HeadingInfo.HeadingQuality.CNHeading;
                        info.Heading = Azimuth(lastPositionInfo.Latitude, lastPositionInfo.Longitude, newGpsInfo.Latitude, newGpsInfo.Longitude);
                        SurveyInfo.AddBuffer(info);
                        if (SurveyInfo.Recording)
                            surveyLineManager.AddRecord(info);
                        if (base.IsHandleCreated)
                            this.BeginInvoke(new EventHandler(delegate { compassDeviceMessage(info); }));
                    }
                }

                #endregion

                // While recording, the raw fix is stored in the line manager; MiniHiMax also puts
                // it into SurveyInfo's buffer.
                if (SurveyInfo.Recording)
                {
                    surveyLineManager.AddRecord(newGpsInfo);
                    if (HiMaxSys.SoftwareType == HiMaxType.MiniHiMax)
                    {
                        SurveyInfo.AddBuffer(newGpsInfo);
                    }
                }
                #region
                string warn = "";

                string qualityWarn = string.Empty;
                string[] alarmInfo = null;
                bool bMarkEvent = false;
                SingleRecord lastRecord = null;
                #endregion

                // trackPos is built for every accepted fix, recording or not, and goes to the
                // GetRecordData hook before any limit checks.
                var trackPos = SurveyInfo.GetCTrackRecord(newGpsInfo);
                GetRecordData(trackPos);

                // A first quality warning is chosen from the record limit; the recording branch
                // below may replace it.
                switch (currentTask.RecordParam.Limit)
                {
                    case RecordLimit.DGPS:
                        if (newGpsInfo.Quality == GPSInfo.GPSQuality.NT || newGpsInfo.Quality == GPSInfo.GPSQuality.PS)
                        {
                            qualityWarn = Resources.KilledDgpsSignal;
                        }

                        break;
                    case RecordLimit.RTK:
                        if (newGpsInfo.Quality == GPSInfo.GPSQuality.NT || newGpsInfo.Quality == GPSInfo.GPSQuality.PS)
                        {
                            qualityWarn = Resources.LowPrecision;
                        }

                        break;
                    case RecordLimit.Fix:
                        if (newGpsInfo.Quality == GPSInfo.GPSQuality.NT)
                        {
                            qualityWarn = Resources.PositionDoesNotAvailable;
                        }

                        break;
                    case RecordLimit.OnlyFix:
                        if (newGpsInfo.Quality == GPSInfo.GPSQuality.NT || newGpsInfo.Quality == GPSInfo.GPSQuality.PS)
                        {
                            qualityWarn = Resources.PositionDoesNotAvailable;
                        }

                        break;
                }

                if (lastPositionInfo != null)
                {
                    if (SurveyInfo.Recording)
                    {



                        // Fixes timed on or before the fixed cutoff date get the NoRecord warning,
                        // and nothing is recorded for them.
                        if (newGpsInfo.Time.Subtract(new DateTime(2013, 6, 30)).TotalDays <= 0)
                        {
                            warn = Resources.NoRecord;
                        }
                        else
                        {
                            // Acceptance by limit: Fix rejects only NT, DGPS rejects NT and PS,
                            // OnlyFix also rejects DGPS, and RTK also rejects PPS. Any other limit
                            // keeps the default, which rejects only NT.
                            bool recorded = newGpsInfo.Quality != GPSInfo.GPSQuality.NT;
                            switch (currentTask.RecordParam.Limit)
                            {
                                case RecordLimit.Fix:
                                    recorded = newGpsInfo.Quality != GPSInfo.GPSQuality.NT;

                                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.NT)
                                    {
                                        qualityWarn = Resources.PositionDoesNotAvailable;
                                    }

                                    break;
                                case RecordLimit.DGPS:
                                    recorded = newGpsInfo.Quality != GPSInfo.GPSQuality.NT && newGpsInfo.Quality != GPSInfo.GPSQuality.PS;
                                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.NT || newGpsInfo.Quality == GPSInfo.GPSQuality.PS)
                                    {
                                        qualityWarn = Resources.KilledDgpsSignal;
                                    }

                                    break;
                                case RecordLimit.OnlyFix:
                                    recorded = newGpsInfo.Quality != GPSInfo.GPSQuality.NT && newGpsInfo.Quality != GPSInfo.GPSQuality.PS && newGpsInfo.Quality != GPSInfo.GPSQuality.DGPS;
                                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.NT || newGpsInfo.Quality == GPSInfo.GPSQuality.PS || newGpsInfo.Quality == GPSInfo.GPSQuality.DGPS)
                                    {
                                        // Under OnlyFix the recording warning is UnlockSignal,
                                        // replacing the PositionDoesNotAvailable set above.
                                        qualityWarn = Resources.UnlockSignal;
                                    }

                                    break;
                                case RecordLimit.RTK:
                                    recorded = newGpsInfo.Quality != GPSInfo.GPSQuality.NT && newGpsInfo.Quality != GPSInfo.GPSQuality.PS && newGpsInfo.Quality != GPSInfo.GPSQuality.DGPS && newGpsInfo.Quality != GPSInfo.GPSQuality.PPS;
                                    if (newGpsInfo.Quality == GPSInfo.GPSQuality.NT || newGpsInfo.Quality == GPSInfo.GPSQuality.PS || newGpsInfo.Quality == GPSInfo.GPSQuality.DGPS || newGpsInfo.Quality == GPSInfo.GPSQuality.PPS)
                                    {
                                        qualityWarn = Resources.LowPrecision;
                                    }

                                    break;
                            }

                            if (recorded)
                            {
                                // Without trackRecordMode, sounding records are produced between
                                // two positions; with it, the single trackPos is recorded instead.
                                if (!trackRecordMode)
                                {
                                    // The start of the record span is taken from the previous fix
                                    // the first time it is needed.
                                    if (startGpsInfo == null)
                                    {
                                        startGpsInfo = lastPositionInfo;
                                    }

                                    // MiniHiMax asks for records from the stored span start to the
                                    // new fix, while other types use only the last-to-new span.
                                    SingleRecord[] records = new SingleRecord[] { };
                                    if (HiMaxSys.SoftwareType == HiMaxType.MiniHiMax)
                                    {
                                        records = ((SingleSurveyInfo)SurveyInfo).GetRecords(startGpsInfo, newGpsInfo);
                                    }
                                    else
                                    {
                                        records = ((SingleSurveyInfo)SurveyInfo).GetRecords(lastPositionInfo, newGpsInfo);
                                    }

                                    if (records.Length > 0)
                                    {
                                        // A gap of more than 1500 and less than 3000 ms between
                                        // fixes warns of lost data, e.g. 2000 ms warns but 3500 ms
                                        // does not.
                                        if (newGpsInfo.Time.Subtract(lastPositionInfo.Time).TotalMilliseconds > 1500)
                                        {
                                            if (newGpsInfo.Time.Subtract(lastPositionInfo.Time).TotalMilliseconds < 3000)
                                            {
                                                warn = Resources.GPSIntervalToBigAndLost;
                                            }
                                        }

                                        // The next span starts at the buffered GPS position
                                        // matching the time of the batch's last record, or at the
                                        // last fix when the buffer is empty.
                                        lastRecord = records[records.Length - 1];
                                        if (SurveyInfo.GPSInfoBuffer.Length > 0)
                                        {
                                            startGpsInfo = GetgpsInfoFromTime(SurveyInfo.GPSInfoBuffer, lastRecord.Time);
                                        }
                                        else
                                        {
                                            startGpsInfo = lastPositionInfo;
                                        }

                                        // Only the last record of each batch is flagged as a
                                        // smooth point.
                                        lastRecord.SampleQuality |= SingleRecord.DepthQuality.SmoothPoint;

                                        // Each record is tested for marking, added to the line,
                                        // and the line name, record count and mark number are
                                        // copied into SurveyInfo.
                                        foreach (var temp in records)
                                        {
                                            bool shouldMark = false;
                                            // A manual mark press is used once, on the first
                                            // record that sees it, and is then cleared.
                                            if (bPressManualMark)
                                            {
                                                shouldMark = true;
                                                bPressManualMark = false;
                                            }
                                            else
                                            {
                                                switch (currentTask.RecordParam.Interval)
                                                {
                                                    case MarkInterval.Time:
                                                        // The first record with no previous mark is always
                                                        // marked. After that, a time mark needs TimeInterval
                                                        // seconds to have passed, e.g. an interval of 5 with
                                                        // the last mark at 10:00:00 marks at 10:00:05.
                                                        if (singleRecord == null)
                                                        {
                                                            shouldMark = true;
                                                        }
                                                        else
                                                        {
                                                            shouldMark = temp.Time.Subtract(singleRecord.Time).TotalMilliseconds >= currentTask.RecordParam.TimeInterval * 1000;
                                                        }

                                                        break;
                                                    case MarkInterval.Distance:
                                                        if (singleRecord == null)
                                                        {
                                                            shouldMark = true;
                                                        }
                                                        else
                                                        {
                                                            // A distance mark needs the distance from the last
                                                            // marked record to reach DistanceInterval. Interval
                                                            // values other than Time and Distance never mark
                                                            // automatically.
                                                            shouldMark = Distance(temp.SampleB, temp.SampleL, singleRecord.SampleB, singleRecord.SampleL) >= currentTask.RecordParam.DistanceInterval;
                                                        }

                                                        break;
                                                }
                                            }

                                            if (shouldMark)
                                            {
                                                temp.SampleQuality |= SingleRecord.DepthQuality.HardwarePrepared;
                                                singleRecord = temp;
                                                bMarkEvent = true;
                                                if (base.IsHandleCreated)
                                                    base.Invoke(new EventHandler(delegate { DataMarkEvent(); }));
                                            }

                                            // A record that the line manager refuses gives
                                            // EditLineFail and is not passed to GetRecordData.
                                            if (!((SingleSurveyLineManager)surveyLineManager).AddRecord(temp))
                                            {
                                                warn = Resources.EditLineFail;
                                            }
                                            else
                                            {
                                                GetRecordData(temp);
                                            }
                                            SurveyInfo.SurveyLineName = surveyLineManager.CurrentLineName;
                                            ((SingleSurveyInfo)SurveyInfo).RecordCount = ((SingleSurveyLineManager)surveyLineManager).CurrentLineRecordCount;
                                            ((SingleSurveyInfo)SurveyInfo).MarkNumber = ((SingleSurveyLineManager)surveyLineManager).MarkNumber;
                                        }
                                    }
                                    else
                                    {
                                        // An empty record set gives SoundingDataOutOfRange, and
                                        // startGpsInfo is left unchanged.
                                        warn = Resources.SoundingDataOutOfRange;
                                    }
                                }
                                else
                                {
                                    // Track mode uses the same manual, time and distance rules,
                                    // with trackRecord as the last marked point.
                                    bool shouldMark = false;
                                    if (bPressManualMark)
                                    {
                                        shouldMark = true;
                                        bPressManualMark = false;
                                    }
                                    else
                                    {
                                        switch (currentTask.RecordParam.Interval)
                                        {
                                            case MarkInterval.Time:
                                                if (trackRecord == null)
                                                {
                                                    shouldMark = true;
                                                }
                                                else
                                                {
                                                    shouldMark = trackPos.Time.Subtract(trackRecord.Time).TotalMilliseconds >= currentTask.RecordParam.TimeInterval * 1000;
                                                }

                                                break;
                                            case MarkInterval.Distance:
                                                if (trackRecord == null)
                                                {
                                                    shouldMark = true;
                                                }
                                                else
                                                {
                                                    shouldMark = Distance(trackPos.SampleB, trackPos.SampleL, trackRecord.SampleB, trackRecord.SampleL) >= currentTask.RecordParam.DistanceInterval;
                                                }

                                                break;
                                        }
                                    }

                                    if (shouldMark)
                                    {
                                        trackPos.SampleQuality |= TrackRecord.TrackQuality.Marked;
                                        trackRecord = trackPos;
                                        bMarkEvent = true;
                                        if (base.IsHandleCreated)
                                            base.Invoke(new EventHandler(delegate { DataMarkEvent(trackPos); }));
                                    }

                                    // The sounding-line manager cast accepts the track record as
                                    // well; on failure the warning is EditLineFail.
                                    if (!((SingleSurveyLineManager)surveyLineManager).AddRecord(trackPos))
                                    {
                                        warn = Resources.EditLineFail;
                                    }
                                    else
                                    {
                                        GetRecordData(trackPos);
                                    }
                                    SurveyInfo.SurveyLineName = surveyLineManager.CurrentLineName;
                                    ((SingleSurveyInfo)SurveyInfo).RecordCount = ((SingleSurveyLineManager)surveyLineManager).CurrentLineRecordCount;
                                    ((SingleSurveyInfo)SurveyInfo).MarkNumber = ((SingleSurveyLineManager)surveyLineManager).MarkNumber;
                                }
                            }
                        }
                    }
                }

                // While the stop button shows the Recording text, the span start is reset to the
                // previous fix after recording.
                if (lastPositionInfo != null)
                {
                    if (toolStripButtonStop.Text == Resources.Recording)
                    {
                        startGpsInfo = lastPositionInfo;
                    }
                }

                // The quality warning is always shown, but record errors appear only when
                // RecordErrorAlarm is on.
                List<string> alarms = new List<string>();
                if (qualityWarn != string.Empty)
                {
                    alarms.Add(qualityWarn);
                }

                if (this.alarms.RecordErrorAlarm && warn != string.Empty)
                {
                    alarms.Add(warn);
                }

                // Speed alarm levels by ratio to the limit: above 1 and below 1.1 gives Mini,
                // above 1.3 gives Red, and otherwise Yellow, e.g. limit 10 and speed 12 gives 1.2,
                // so Yellow.
                if (this.alarms.SpeedAlarm && newGpsInfo.Speed > this.alarms.SpeedLimit)
                {
                    double ratio = newGpsInfo.Speed / this.alarms.SpeedLimit;
                    if (ratio > 1 && ratio < 1.1)
                    {
                        alarms.Add(Resources.SpeedWarnningMini);
                    }
                    else if (ratio > 1.3)
                    {
                        alarms.Add(Resources.SpeedWarnningRed);
                    }
                    else
                    {
                        alarms.Add(Resources.SpeedWarnningYellow);
                    }

                }

                // The shallow alarm uses the sounder only if its data is less than 1000 ms old,
                // and reads only the first depth.
                if (this.alarms.ShallowAlarm && Math.Abs(Environment.TickCount - ((SingleSurveyInfo)SurveyInfo).SingleSounder.Flag) < 1000)
                {
                    if (((SingleSurveyInfo)SurveyInfo).SingleSounder.Depth.Length > 0)
                    {
                        // Depth at or below the limit means shallow now. Above it, a ratio below
                        // 1.1 gives Mini, below 1.2 gives Near, and 1.2 or more gives no alarm,
                        // e.g. limit 5 and depth 5.8 give 1.16, so Near.
                        if (this.alarms.ShallowLimit >= ((SingleSurveyInfo)SurveyInfo).SingleSounder.Depth[0])
                        {
                            alarms.Add(Resources.ShallowNow); //浅
                        }
                        else
                        {
                            double ratio = ((SingleSurveyInfo)SurveyInfo).SingleSounder.Depth[0] / this.alarms.ShallowLimit;
                            if (ratio > 1 && ratio < 1.1)
                            {
                                alarms.Add(Resources.ShallowMini);
                            }
                            else if (ratio < 1.2)
                            {
                                alarms.Add(Resources.ShallowNear);
                            }
                        }
                    }
                }

                alarmInfo = alarms.ToArray();

                // When a sounding record was marked for Hidraft or MiniHiMax, the track point sent
                // out takes the position, time, numbers and height of the last marked sounding record.
                if (bMarkEvent)
                {
                    // trackPos is flagged as marked whenever any record of this fix was marked.
                    trackPos.SampleQuality |= TrackRecord.TrackQuality.Marked;
                    if (!trackRecordMode && (HiMaxSys.SoftwareType == HiMaxType.Hidraft || HiMaxSys.SoftwareType == HiMaxType.MiniHiMax))
                    {
                        trackPos.SampleB = singleRecord.SampleB;
                        trackPos.SampleL = singleRecord.SampleL;
                        trackPos.Time = singleRecord.Time;
                        trackPos.MarkNumber = singleRecord.MarkNumber;
                        trackPos.RecordNumber = singleRecord.RecordNumber;
                        trackPos.Height = singleRecord.Height;
                    }
                }

                // Subscribers run synchronously on this thread, before the display update.
                if (this.TrackRecordChanged != null)
                {
                    this.TrackRecordChanged(this, trackPos);
                }

                // Display updates are throttled to one per 100 ms and skipped while paused, e.g.
                // last 1000 and now 1050 is skipped but 1150 is shown. A skipped fix is never
                // shown later.
                if (Math.Abs(Environment.TickCount - lastDisplayTick) > 100 && !displayPaused)
                {
                    lastDisplayTick = Environment.TickCount;
                    if (base.IsHandleCreated)
                        base.BeginInvoke(new EventHandler(delegate { ShowPosition(newGpsInfo, trackPos, lastRecord, alarmInfo, bMarkEvent); }));
                }

                // A clone of this fix becomes the reference for the next fix's duplicate test,
                // speed, heading and record span.
                lastPositionInfo = (GPSInfo)newGpsInfo.Clone();
            }

            // Compass data from the batch is passed on directly on this thread, not posted to the
            // UI.
            if (compassInfo != null)
            {
                this.compassDeviceMessage(compassInfo);
            }

            // Heading data from the batch is buffered, recorded while recording, and then posted
            // to the UI.
            if (headingInfo != null)
            {
                SurveyInfo.AddBuffer(headingInfo);
                if (SurveyInfo.Recording)
                {
                    surveyLineManager.AddRecord(headingInfo);
                }

                if (base.IsHandleCreated)
                    this.BeginInvoke(new EventHandler(delegate { compassDeviceMessage(headingInfo); }));
            }
        }

        /// <summary>
        /// Builds a GPSInfo holding only the record's latitude, longitude, height and time; all
        /// other fields keep their defaults.
        /// </summary>
        GPSInfo GetgpsInfoFromTime(SingleRecord e)
        {
            GPSInfo T = new GPSInfo();
            T.Latitude = e.SampleB;
            T.Longitude = e.SampleL;
            T.Heigh = e.Height;
            T.Time = e.Time;
            return T;
        }

        /// <summary>
        /// 子类重写，用以获取实时记录的每一条数据
        /// </summary>
        /// <param name="data"></param>
        protected virtual void GetRecordData(object data)
        {
            //子类重写
        }
        /// <summary>
        /// 罗经信息
        /// </summary>
        /// <param name="m"></param>
        /// <param name="commData"></param>
        protected virtual void compassDevice_OnData(CompassInfo m, byte[] commData)
        {
            // Null input is ignored.
            if (m == null)
            {
                return;
            }

            // The checks and updates below use the clone returned by Clone, not the incoming
            // object.
            CompassInfo temp = (CompassInfo)m.Clone();

            // Data is dropped only when the heading is invalid and the quality is NT; an invalid
            // heading with any other quality still goes on.
            if (!temp.HeadingValid)
            {
                if (temp.Quality == RPHInfo.RPHQuality.NT)
                {
                    return;
                }
            }

            compassDeviceMessage(temp);
            // The clone's flag is stored as AssistFlag, after the message has been handled.
            SurveyInfo.AssistFlag = temp.Flag;
        }
        /// <summary>
        /// Same filtering as compassDevice_OnData for the second compass, but it cannot be
        /// overridden and it stores its flag in Assist2Flag.
        /// </summary>
        protected void compassDevice2_OnData(CompassInfo m, byte[] commData)
        {
            if (m == null)
            {
                return;
            }

            CompassInfo temp = (CompassInfo)m.Clone();

            if (!temp.HeadingValid)
            {
                if (temp.Quality == RPHInfo.RPHQuality.NT)
                {
                    return;
                }
            }

            compassDeviceMessage(temp);
            // The second compass's flag is kept apart from the first in Assist2Flag.
            SurveyInfo.Assist2Flag = temp.Flag;
        }
    }
}
