/*
 * Merges direction-finding sounder data from the lower unit into the form's wave buffer, track
 * marks, display and recording files. ReceiveDFData takes each raw frame, optionally saves
 * unparsed frames through StripFrameTrailer and Save2OriFile, and then hands GPS, compass and
 * heading results to SurveyMainForm.GetNewData. RouteNewWaveData splits each sample into high and
 * low channels, appends raw data through AppendDataFile and refreshes the form on the UI thread.
 * The two mark methods stamp the pending TrackInfo mark onto the buffered wave with the same
 * record number and flush the oldest wave once the buffer spans more than 2000 ms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SounderGraph._1.WaveImage;
using QUADATIA.TalsaTec.SounderCollection;
using System.Runtime.InteropServices;
using SounderCollection._3.FunctionClass;
using System.IO;
using DeviceDriver.GpsDriver;
using HCollector.DataSturct;
using SingleSurvey;


using HCollector.Controls;
using static SounderMain.SounderForm;
namespace SounderMain
{
    /// <summary>
    /// 带有对DF数据处理的SounderForm
    /// </summary>
    public partial class DFSounderForm : SkinForm
    {
        /// <summary>
        /// 轨迹标记点与波形数据匹配，并记录超过2秒的旧数据
        /// </summary>
        private void MatchTrackWaves()
        {
            for (int i = 0; i < waveHistory.Count; i++)
            {
                WaveData wave = waveHistory[i];
                // The pending-mark test is repeated on every pass, so when no marked sample is
                // waiting the loop matches nothing and only the trimming step below has any
                // effect.
                if (TrackInfo.SampleQuality != TrackRecord.TrackQuality.Marked)
                    continue;
                if (GetWaveRecordNumber(wave) != TrackInfo.RecordNumber)
                    continue;

                SetWaveMarkNumber(wave, TrackInfo.MarkNumber);
                SetWavePositionBlh(wave, new PointBLH(TrackInfo.SampleB, TrackInfo.SampleL, TrackInfo.Height));
                SetWaveTime(wave, TrackInfo.Time);
                SetWaveIsMarkPoint(wave, true);
                SetEventMark(wave, GetMarkString(wave));
                // Clearing the quality here consumes the mark, so a later call cannot attach it to
                // a second wave.
                TrackInfo.SampleQuality = TrackRecord.TrackQuality.None;
                AddEchoMark(highEchoDisplay, wave);
                AddEchoMark(lowEchoDisplay, wave);
                break;
            }

            // Only one wave is flushed per call. With waves at 0, 1200 and 2300 ms the span is
            // 2300 ms, so the 0 ms wave is recorded and removed.
            if (waveHistory.Count > 1)
            {
                DateTime lastTime = GetTime(waveHistory[waveHistory.Count - 1]);
                TimeSpan span = lastTime.Subtract(GetTime(waveHistory[0]));
                if (span.TotalMilliseconds > 2000)
                {
                    AddDataRecord(sounderRecord, waveHistory[0]);
                    waveHistory.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// 按轨迹标记点更新波形数据的位置、时间和标记，并记录超过2秒的旧数据
        /// </summary>
        private void UpdateWaveMarks()
        {
            bool highMarked = false;
            bool lowMarked = false;
            for (int i = 0; i < waveHistory.Count; i++)
            {
                WaveData wave = waveHistory[i];
                if (TrackInfo.SampleQuality != TrackRecord.TrackQuality.Marked)
                    continue;
                if (GetWaveRecordNumber(wave) != TrackInfo.RecordNumber)
                    continue;

                // Stops at the first later wave whose position differs, or whose time has a year
                // of 2000 or later. Only the run of following waves that share the marked wave's
                // old position and carry an earlier-year time receive the mark's position and
                // time.
                for (int j = i + 1; j < waveHistory.Count; j++)
                {
                    if (GetPositionBlh(waveHistory[i]).Lon != GetPositionBlh(waveHistory[j]).Lon)
                        break;
                    if (GetPositionBlh(waveHistory[i]).Lat != GetPositionBlh(waveHistory[j]).Lat)
                        break;
                    if (GetTime(waveHistory[j]).Year >= 2000)
                        break;
                    SetWavePositionBlh(waveHistory[j], new PointBLH(TrackInfo.SampleB, TrackInfo.SampleL, TrackInfo.Height));
                    SetWaveTime(waveHistory[j], TrackInfo.Time);
                }

                SetWaveMarkNumber(wave, TrackInfo.MarkNumber);
                SetWavePositionBlh(wave, new PointBLH(TrackInfo.SampleB, TrackInfo.SampleL, TrackInfo.Height));
                SetWaveTime(wave, TrackInfo.Time);
                SetWaveIsMarkPoint(wave, true);
                SetEventMark(wave, GetMarkString(wave));

                // Each channel receives at most one echo mark per call. The mark is consumed early
                // only when both a high and a low wave have matched.
                if (GetWaveDataType(wave) == WaveDataType.High && !highMarked)
                {
                    AddEchoMark(highEchoDisplay, wave);
                    highMarked = true;
                }
                if (GetWaveDataType(wave) == WaveDataType.Low && !lowMarked)
                {
                    AddEchoMark(lowEchoDisplay, wave);
                    lowMarked = true;
                }
                if (highMarked && lowMarked)
                {
                    TrackInfo.SampleQuality = TrackRecord.TrackQuality.None;
                    break;
                }
            }
            // The mark is cleared even when nothing matched, so a mark whose record number is not
            // in the buffer is dropped.
            TrackInfo.SampleQuality = TrackRecord.TrackQuality.None;

            // The trimming block runs twice, so one call can flush up to the two oldest waves when
            // the buffer still spans more than 2000 ms after the first removal.
            if (waveHistory.Count > 1)
            {
                DateTime lastTime = GetTime(waveHistory[waveHistory.Count - 1]);
                TimeSpan span = lastTime.Subtract(GetTime(waveHistory[0]));
                if (span.TotalMilliseconds > 2000)
                {
                    AddDataRecord(sounderRecord, waveHistory[0]);
                    waveHistory.RemoveAt(0);
                }
            }
            if (waveHistory.Count > 1)
            {
                DateTime lastTime = GetTime(waveHistory[waveHistory.Count - 1]);
                TimeSpan span = lastTime.Subtract(GetTime(waveHistory[0]));
                if (span.TotalMilliseconds > 2000)
                {
                    AddDataRecord(sounderRecord, waveHistory[0]);
                    waveHistory.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// 将缓存的波形数据全部写入记录
        /// </summary>
        private void RecordWavesUnderLock()
        {
            if (waveHistory.Count == 0)
                return;
            try
            {
                lock (syncLock)
                {
                    // The buffer is copied and cleared before writing, so waves are recorded in
                    // buffer order and the list is empty even if a write fails part way. The empty
                    // catch swallows such failures.
                    WaveData[] waves = waveHistory.ToArray();
                    waveHistory.Clear();
                    for (int i = 0; i < waves.Length; i++)
                    {
                        WaveData wd = waves[i];
                        AddDataRecord(sounderRecord, wd);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 向DF仪器发送数据
        /// </summary>
        private void PollDfControl()
        {
            try
            {
                // A nonzero ping rate makes every poll resend the DF command, whether or not auto
                // range is on.
                if (GetPingRate(SounderConfig.DFControlCMD0) != 0)
                {
                    SendDFCmdToSounder(false);
                }

                if (!IsAutoRange(SounderConfig.DFSounderSet))
                    return;

                // The delay is range times 100, so a range of 5 gives 500. OnGainChanged runs on
                // the UI thread only when this value changes.
                if (baudRateDelayMs == GetRange(SounderConfig.DFControlCMD0) * 100)
                    return;

                baudRateDelayMs = (int)GetRange(SounderConfig.DFControlCMD0) * 100;
                if (this.IsHandleCreated)
                {
                    this.Invoke(new EventHandler(OnGainChanged));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 处理测位新旧数据的方法
        /// </summary>
        private void RouteNewWaveData(WaveData data090, WaveData data270, byte[] dfdata, byte[] tempdata)
        {
            if (!BeginReceive)
                return;

            if (CurrentSounderStatus == SounderStatus.PlayingBack)
                return;

            WaveData highNewData = data090;
            WaveData lowNewData = data270;
            // A channel model of 2 skips the high channel and 1 skips the low channel. Any other
            // value processes both.
            if (GetSounderChannelModel(SounderConfig.DFControlCMD0) != 2)
            {
                SetOtherParamsFromDataDF(ref highNewData);
                // When the form has no handle, the method returns before recording or updating the
                // UI for this sample.
                if (!this.IsHandleCreated)
                    return;
                AddRecord(highNewData);
            }
            if (GetSounderChannelModel(SounderConfig.DFControlCMD0) != 1)
            {
                SetOtherParamsFromDataDF(ref lowNewData);
                if (!this.IsHandleCreated)
                    return;
                AddRecord(lowNewData);
            }

            //如果处于正常数据录取状态，则把所有测位数据记录
            if (CurrentSounderStatus == SounderStatus.Recording && isRecording && sounderRecord != null
                && GetRawDataUpload(SounderConfig.DFControlCMD0) == 1)
            {
                int recordId;
                // Raw data is tagged with the low wave count in low-only mode and with the high
                // wave count otherwise.
                if (GetSounderChannelModel(SounderConfig.DFControlCMD0) == 2)
                    recordId = LowWaveCount;
                else
                    recordId = HighWaveCount;
                AppendDataFile(dfdata, recordId);
            }

            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    UpdateForm(highNewData, lowNewData);
                }));
            }
        }

        /// <summary>
        /// 接收到下位机测位数据
        /// </summary>
        /// <param name="Temp"></param>
        private void ReceiveDFData(byte[] Temp)
        {
            try
            {
                if (GetRawDataUpload(SounderConfig.DFControlCMD0) == 1)
                {
                    // Any exception from saving the frame is swallowed, so autoControl still
                    // receives the frame. This includes RemoveRange on a frame shorter than 13
                    // bytes.
                    StripFrameTrailer(Temp);
                }
            }
            catch(Exception)
            { }
            autoControl.DataProcess(Temp);

            // Subscribers are notified only when the frame processing has produced at least one
            // GPS entry.
            if (autoControl.GpsData.Count == 0)
            {
                return;
            }
            var getNewData = SurveyMainForm.GetNewData;
            if (getNewData != null)
            {
                getNewData(autoControl.GpsData, autoControl.CompassInfo, autoControl.HeadingInfo);
            }
        }

        /// <summary>
        /// 按照数据上行协议填充备份数据
        /// </summary>
        /// <param name="data"></param>
        private void StripFrameTrailer(byte[] data)
        {
            DFUpStateStruct dfUpState = new DFUpStateStruct();
            // Only frames that neither parseDFData nor FromByte accepts fall through to be trimmed
            // and saved.
            if (new DFDataStruct().parseDFData(data))
                return;

            if (dfUpState.FromByte(data))
                return;

            var tmplist = new List<byte>(data);
            // Drops the last 13 bytes. Reassigning data affects only the copy that is saved; the
            // caller's array is not changed.
            tmplist.RemoveRange(data.Length - 13, 13);
            data = tmplist.ToArray();

            // Frames saved here are written as upstream data under a fixed device id.
            Save2OriFile(data, true, 111111111);
        }

        /// <summary>
        /// 保存到原始数据
        /// </summary>
        void Save2OriFile(byte[] oridata, bool updown, uint devid)
        {
            string spath = Path.GetDirectoryName((string)GetCurrentProjectPath());
            string spath2 = null;

            if (!Directory.Exists(spath + GetLocalizedText(3690)))
            {
                Directory.CreateDirectory(spath + GetLocalizedText(3690));
            }

            if (updown)
            {
                // The file name joins a localized prefix, the current date in yyyy-MM-dd form, an
                // underscore and the device id, so each day and device gets its own .sod file.
                spath2 = spath + GetLocalizedText(3712) + DateTime.Now.ToString("yyyy-MM-dd") + "_" + devid.ToString() + ".sod";
            }
            else
            {
                spath2 = spath + GetLocalizedText(3798) + DateTime.Now.ToString("yyyy-MM-dd") + "_" + devid.ToString() + ".sod";
            }

            // FileMode.Append keeps the contents, so each day's file for a device id holds every
            // frame written that day.
            using (FileStream fs = new FileStream(spath2, FileMode.Append, FileAccess.Write))
            {
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(oridata);
                fs.Close();
            }
        }

        /// <summary>
        /// 保存2000条为一个文件
        /// </summary>
        /// <param name="oridata"></param>
        /// <param name="devid"></param>
        void AppendDataFile(byte[] oridata, int devid)
        {
            string spath = Path.GetDirectoryName((string)GetCurrentProjectPath());
            // bytesWritten counts writes rather than bytes, so every 2000 writes start a new file.
            // For example, a count of 4150 gives 4150 / 2000 = 2, so the name ends in "2.sod".
            string spath2 = spath + GetLocalizedText(3824) + (bytesWritten / 2000).ToString() + ".sod";
            using (FileStream fs = new FileStream(spath2, FileMode.Append, FileAccess.Write))
            {
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(oridata);
                // The count advances only after a successful write, so a failed write does not
                // shift the file index.
                bytesWritten++;
                fs.Close();
            }
        }
    }
}
