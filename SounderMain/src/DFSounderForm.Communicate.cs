/*
 * Gathers track positions, wave data and connection handling for the sounder form. Positions
 * assigned to TrackInfo are kept, under connectionLock, in a history capped at 300 records.
 * SetOtherParamsFromDataDF looks up each wave's position in that history. It then stamps the
 * wave's time, applies any pending mark, stores the present depth in both config sets and, while
 * recording, adds the wave to waveHistory. Three events use compare-and-swap accessors so handlers
 * can be added or removed from any thread, and DisposeCommunicate detaches handlers before
 * disposing the TCP and UDP servers.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCommunicate;
using QUADATIA.TalsaTec.SounderCollection;
using System.Threading;
using HCollector.DataSturct;
using HCollector;
using DFAutoControl;
using static SounderMain.SounderForm;

namespace SounderMain
{
    public partial class DFSounderForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// The getter reads currentTrack without the lock, while the setter both replaces it and
        /// appends it to the history.
        /// </summary>
        public TrackRecord TrackInfo
        {
            get
            {
                return currentTrack;
            }
            set {
                // The lock keeps currentTrack and the history in step with readers that take
                // snapshots through TrackInfoBuffeRecord.
                lock (connectionLock)
                {
                    currentTrack = value;
                    trackInfoBuffeRecord.Add(currentTrack);

                    // Adding the 301st record drops index 0, so the history holds at most the 300
                    // newest tracks.
                    if (trackInfoBuffeRecord.Count > 300)
                        trackInfoBuffeRecord.RemoveAt(0);
                }
            }
        }

        public TrackRecord[] TrackInfoBuffeRecord
        {
            get
            {
                lock (connectionLock)
                {
                    // ToArray returns a separate array, so callers can walk it after the lock is
                    // released while new tracks keep arriving.
                    return trackInfoBuffeRecord.ToArray();
                }
            }
        }

        public event DepthRecievedHandler DepthRecieved
        {
            add
            {
                // Lock-free add: the handler is combined with a snapshot of the field, and the
                // result is stored only if the field still holds that snapshot. If another thread
                // changed the field first, CompareExchange returns the newer value, which differs
                // from comparand, so the loop retries.
                DepthRecievedHandler origin, comparand;
                do
                {
                    origin = depthReceivedHandler;
                    comparand = origin;
                    origin = System.Threading.Interlocked.CompareExchange(ref depthReceivedHandler, comparand + value, comparand);
                }
                while (origin != comparand);
            }
            remove
            {
                // Same loop for removal; removing a handler that is not attached leaves the
                // delegate unchanged, and removing the last one sets the field to null.
                DepthRecievedHandler origin, comparand;
                do
                {
                    origin = depthReceivedHandler;
                    comparand = origin;
                    origin = System.Threading.Interlocked.CompareExchange(ref depthReceivedHandler, comparand - value, comparand);
                } while (origin != comparand);
            }
        }

        /// <summary>
        /// Same compare-and-swap add and remove pattern as DepthRecieved, applied to
        /// usvDepthReceivedHandler.
        /// </summary>
        public event USVDepthRecievedHandler USVDepthRecieved
        {
            add
            {
                USVDepthRecievedHandler origin, comparand;
                do
                {
                    origin = usvDepthReceivedHandler;
                    comparand = origin;
                    origin = System.Threading.Interlocked.CompareExchange(ref usvDepthReceivedHandler, comparand + value, comparand);
                }
                while (origin != comparand);
            }
            remove
            {
                USVDepthRecievedHandler origin, comparand;
                do
                {
                    origin = usvDepthReceivedHandler;
                    comparand = origin;
                    origin = System.Threading.Interlocked.CompareExchange(ref usvDepthReceivedHandler, comparand - value, comparand);
                } while (origin != comparand);
            }
        }

        /// <summary>
        /// Same compare-and-swap add and remove pattern, applied to usvCommandSendHandler.
        /// </summary>
        public event USVCommamdSendHandler USVCommamdSend
        {
            add
            {
                USVCommamdSendHandler origin, comparand;
                do
                {
                    origin = usvCommandSendHandler;
                    comparand = origin;
                    origin = System.Threading.Interlocked.CompareExchange(ref usvCommandSendHandler, comparand + value, comparand);
                }
                while (origin != comparand);
            }
            remove
            {
                USVCommamdSendHandler origin, comparand;
                do
                {
                    origin = usvCommandSendHandler;
                    comparand = origin;
                    origin = System.Threading.Interlocked.CompareExchange(ref usvCommandSendHandler, comparand - value, comparand);
                } while (origin != comparand);
            }
        }
    

        /// <summary>
        /// Connections are set up before the workers are started.
        /// </summary>
        protected void InitCommunicate()
        {
            InitializeConnections();
            StartWorkers();
        }

        protected void DisposeCommunicate()
        {
            // Detaching with a fresh delegate works because delegate equality compares target and
            // method, not instance.
            if (DFControlCMD0 != null)
                RemoveParamChangeHandler(DFControlCMD0, new Action(PollDfControl));

            if (autoControl != null)
                autoControl.DataProcessComplete -= new Action<WaveData, WaveData, byte[], byte[]>(RouteNewWaveData);

            if (dfTCPServer != null)
                dfTCPServer.SocketArrive -= new Action<byte[]>(ReceiveDFData);

            if (dfUdpServer != null)
                dfUdpServer.Dispose();

            if (dfTCPServer != null)
                dfTCPServer.Dispose();
        }

        protected void SetOtherParamsFromDataDF(ref WaveData waveData)
        {
            PointBLH position = default(PointBLH);

            // When GetTargetPosition succeeds for the wave's time against a snapshot of the track
            // history, its position is used. Otherwise the newest track's SampleB, SampleL and
            // Height are used.
            if (GetTargetPosition(TrackInfoBuffeRecord, GetTime(waveData), ref position))
            {
                SetWavePositionBlh(waveData, position);
            }
            else
            {
                SetWavePositionBlh(waveData, new PointBLH(TrackInfo.SampleB, TrackInfo.SampleL, TrackInfo.Height));
            }

            // The time is shifted by zoneCorrect hours; with zoneCorrect 8, a wave at 00:30
            // becomes 08:30.
            SetWaveTime(waveData, GetTime(waveData).AddHours(zoneCorrect));
            SetWaveIsMarkPoint(waveData, false);
            SetEventMark(waveData, null);

            // Only one wave takes a pending mark, because both fields are cleared afterwards. The
            // mark's own time replaces the zone-shifted time, and the event text is number, time
            // and depth in hundredths, so depth 1234 reads "12.34".
            if (hasPendingUpdate && currentMark != null)
            {
                SetWaveMarkNumber(waveData, currentMark.Number);
                SetWaveTime(waveData, ParseDateTime(currentMark.Time));
                SetWaveIsMarkPoint(waveData, true);

                SetEventMark(waveData, GetWaveMarkNumber(waveData).ToString() + @" " + GetTime(waveData).ToLongTimeString() + @" " + (GetWaveDepthOutput(waveData) / 100.0).ToString(@"F2"));
                AddEchoMark(highEchoDisplay, waveData);
                AddEchoMark(lowEchoDisplay, waveData);

                hasPendingUpdate = false;
                currentMark = null;
            }

            // High waves update the high present depth in both config sets; every other type is
            // treated as low.
            if (GetWaveDataType(waveData) == WaveDataType.High)
            {
                SetParamPresentDepthH(SounderConfig.DFSounderSet, GetWaveDepthOutput(waveData));
                SetPresentDepthH(SounderConfig.SounderSet, GetWaveDepthOutput(waveData));
            }
            else
            {
                SetDFPresentDepthL(SounderConfig.DFSounderSet, GetWaveDepthOutput(waveData));
                SetPresentDepthL(SounderConfig.SounderSet, GetWaveDepthOutput(waveData));
            }

            if (isRecording)
            {
                waveHistory.Add(waveData);
            }
        }

        /// <summary>
        /// Returns null when marks are hidden. Otherwise each enabled part is followed by a space,
        /// so for example head "M", number 5 and depth 1234 give "M 5 12.34 ".
        /// </summary>
        protected string GetMarkString(WaveData data)
        {
            StringBuilder stringBuilder;
            if (GetIsShowMark(SounderConfig.MarkSet))
            {
                stringBuilder = new StringBuilder();

                if (GetShowMarkHead(SounderConfig.MarkSet))
                {
                    stringBuilder.Append(GetMarkHeadText(SounderConfig.MarkSet) + @" ");
                }

                if (GetShowMarkCode(SounderConfig.MarkSet))
                {
                    // A wave mark number of 0 falls back to the form's MarkNumber.
                    if (GetWaveMarkNumber(data) != 0)
                        stringBuilder.Append(GetWaveMarkNumber(data).ToString() + @" ");
                    else
                        stringBuilder.Append(MarkNumber.ToString() + @" ");
                }

                if (GetShowMarkTime(SounderConfig.MarkSet))
                {
                    stringBuilder.Append(GetTime(data).ToLongTimeString() + @" ");
                }

                if (GetShowMarkCoordinate(SounderConfig.MarkSet))
                {
                    // Latitude and longitude are written with seven decimals, separated by a
                    // space.
                    stringBuilder.Append(GetPositionBlh(data).Lat.ToString(@"F7") + @" " + GetPositionBlh(data).Lon.ToString(@"F7") + @" ");
                }

                if (GetShowMarkDepth(SounderConfig.MarkSet))
                {
                    stringBuilder.Append((GetWaveDepthOutput(data) / 100.0).ToString(@"F2") + @" ");
                }

                return stringBuilder.ToString();
            }

            return null;
        }

        private void UpdateEchoRange(WaveData e)
        {
            // Valid depths are only acted on when they are within 20% of lastDepth. With lastDepth
            // 1000, a depth of 1100 passes because 100 < 220, while 1500 fails because 500 is not
            // below 300. lastDepth is not updated here.
            if (GetAutoTrackRuler(SounderConfig.DFSounderSet))
            {
                if (IsWaveDepthValid(e))
                {
                    if (Math.Abs(lastDepth - GetWaveDepthOutput(e)) < GetWaveDepthOutput(e) * 0.2)
                    {
                        // The depth below the draft is compared with the high display's ruler
                        // limits using a 100-unit margin, for example a range of 0 to 2000
                        // triggers at 1900 or more, or at 100 or less.
                        var depthBais = GetWaveDepthOutput(e) - GetWaveDraft(e);
                        if (depthBais >= GetEchoRulerRange(highEchoDisplay).Max - 100)
                        {
                            InvokeRulerDown(highEchoDisplay);
                            InvokeRulerDown(lowEchoDisplay);
                            // Both displays move together, and the high display's resulting range
                            // is written back to the settings.
                            SetParamRulerRange(SounderConfig.DFSounderSet, GetEchoRulerRange(highEchoDisplay));
                        }
                        else if (depthBais <= GetEchoRulerRange(highEchoDisplay).Min + 100)
                        {
                            InvokeRulerUp(highEchoDisplay);
                            InvokeRulerUp(lowEchoDisplay);
                            SetParamRulerRange(SounderConfig.DFSounderSet, GetEchoRulerRange(highEchoDisplay));
                        }
                    }
                }
            }
        }

    }
}
