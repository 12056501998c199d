using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using HCollector.DataSturct;
using SingleSurvey.Controls;
using SingleSurveyLib;

namespace SingleSurvey
{
    /// <summary>
    /// The steps the position handlers (SurveyMainForm.GpsPointData.cs for a receiver of the window's own, .PositionData.cs for
    /// positions through the sounder) hand each fix to: the display and the live output of the fix, the
    /// marks, the clock and the sounder's data.
    /// </summary>
    public partial class SurveyMainForm
    {
        private readonly object positionMonitor = "position";
        private readonly object sounderMonitor = "sounder";

        /// <summary>
        /// Shows a fix on the window's thread: the position, alarms and ship (UpdateInfo, ProcessAlarms), and
        /// sends it to the outputs (the deferred send the window's pieces keep, TrackSender.SendTrack).
        /// </summary>
        private void ShowPosition(GPSInfo newGpsInfo, TrackRecord trackPos, SingleRecord lastRecord, string[] alarmInfo, bool markEvent)
        {
            UpdateInfo(trackPos, newGpsInfo, alarmInfo, markEvent, lastRecord);
            // The device, fix-quality, attitude and memory alarms (SurveyMainForm.GpsProcessing.cs) join the depth and speed
            // alarms the fix brought.
            ProcessAlarms(newGpsInfo);
            TrackSender send = new TrackSender();
            send.form = this;
            send.trackPos = trackPos;
            send.newGpsInfo = newGpsInfo;
            send.alarmInfo = alarmInfo;
            send.bMarkEvent = markEvent;
            send.lastRecord = lastRecord;
            send.SendTrack(this, EventArgs.Empty);
        }

        /// <summary>A manual mark asked for through the survey information: the next sounding is marked, as with the Space key.</summary>
        private void SurveyInfo_Tagging(object sender, EventArgs e)
        {
            bPressManualMark = true;
        }

        /// <summary>Recording switched: the tool bar colours follow (the record button is red while recording).</summary>
        private void SurveyInfo_RecordingChanged(object sender, EventArgs e)
        {
            if (IsHandleCreated)
                BeginInvoke(new MyOwn(ApplyThemeColors));
        }

        /// <summary>A sounding was marked: the mark texts go to each output.</summary>
        private void DataMarkEvent()
        {
            foreach (OutPortFormat port in outPortFormats)
            {
                if (port.UdpClient != null)
                {
                    OnUdpOutput(port);
                }
                if (port.CurSerialPort != null && port.CurSerialPort.IsOpen)
                {
                    OnSerialOutput(port);
                }
            }
        }

        /// <summary>A track point was marked (as a marked sounding).</summary>
        private void DataMarkEvent(TrackRecord track)
        {
            DataMarkEvent();
        }

        /// <summary>The fix at a time, interpolated in the buffer of fixes (null when the buffer has none near it).</summary>
        private GPSInfo GetgpsInfoFromTime(GPSInfo[] buffer, DateTime time)
        {
            GPSInfo position = null;
            SurveyInfo.GetTargetPosition(buffer, time, ref position);
            return position;
        }

        /// <summary>Shows a heading that was derived, not measured.</summary>
        private void compassDeviceMessage(HeadingInfo info)
        {
            CompassHeadingUpdated(this, EventArgs.Empty);
        }

        private void ShowAntennaHeading(GPSInfo fix)
        {
            GpsHeadingUpdated(this, EventArgs.Empty);
        }

        private void ShowCourseHeading(GPSInfo fix)
        {
            CompassHeadingUpdated(this, EventArgs.Empty);
        }

        /// <summary>The sounder's latest depth is shown (its listeners are told).</summary>
        private void RefreshSounderView(object sender, EventArgs e)
        {
            ((SingleSurveyInfo)SurveyInfo).OnSingleSounderChanged();
        }

        private void ListWava(byte[] commData)
        {
            WaveUpdater updater = new WaveUpdater();
            updater.form = this;
            updater.commData = commData;
            updater.WaveChanged(this, EventArgs.Empty);
        }

        private void ListUsv(byte[] commData)
        {
            UsvUpdater updater = new UsvUpdater();
            updater.form = this;
            updater.commData = commData;
            updater.USVChanged(this, EventArgs.Empty);
        }

        /// <summary>Sets the computer's clock (local time) to a receiver's time; the system may refuse.</summary>
        private static void SetLocalTime(DateTime time)
        {
            SYSTEMTIME st = new SYSTEMTIME();
            st.wYear = (ushort)time.Year;
            st.wMonth = (ushort)time.Month;
            st.wDay = (ushort)time.Day;
            st.wDayOfWeek = (ushort)time.DayOfWeek;
            st.wHour = (ushort)time.Hour;
            st.wMinute = (ushort)time.Minute;
            st.wSecond = (ushort)time.Second;
            st.wMilliseconds = (ushort)time.Millisecond;
            SetLocalTime(ref st);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        [DllImport("kernel32.dll")]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);
    }

    /// <summary>When each kind of device data last arrived (Environment.TickCount), by device.</summary>
    internal sealed class ReceiveMonitor
    {
        public static readonly ReceiveMonitor Instance = new ReceiveMonitor();

        private readonly Dictionary<object, int> lastTicks = new Dictionary<object, int>();
        private readonly HashSet<object> waiting = new HashSet<object>();

        /// <summary>The device's data arrived now.</summary>
        public void Reset(object monitor)
        {
            lock (lastTicks)
            {
                lastTicks[monitor] = Environment.TickCount;
                waiting.Remove(monitor);
            }
        }

        /// <summary>The device's data is awaited from now on.</summary>
        public void Restart(object monitor)
        {
            lock (lastTicks)
            {
                if (waiting.Add(monitor))
                {
                    lastTicks[monitor] = Environment.TickCount;
                }
            }
        }
    }
}
