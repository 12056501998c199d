/*
 * Handles each decoded echo wave. UpdateGpsInfo refreshes the display and passes the wave to
 * SendDataToSurvey, handles event marks, and feeds positions to playback. SendDataToSurvey builds
 * a depth record for the survey handler and then calls DepthOutput, which formats the record for
 * the selected protocol and writes it to the output serial port. Outputprm_OutputParamChanged
 * opens or closes that port from the output settings, and DisposeOutputSerial tears it down. The
 * recording methods switch the form between Sounding and Recording, replace sounderRecord, and
 * number high and low frequency waves separately in AddRecord.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SounderCollection.DataStructs;
using QUADATIA.TalsaTec.SounderCollection;
using NMEA0183Data;
using HCollector;
using HCollector.FunctionClass;
using SounderCollection._3.FunctionClass;
using HCollector.DataSturct;
using SounderGraph;
using SounerDataIO._1.DataRecord;
using static SounderMain.DFSounderForm;
namespace SounderMain
{
    /// <summary>
    /// 测深仪Form
    /// </summary>
    public partial class SounderForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// 外部测线记录
        /// </summary>
        /// <param name="data"></param>
        protected void SendDataToSurvey(QUADATIA.TalsaTec.SounderCollection.WaveData data)
        {
            // With no survey handler attached, no record is built, but depthSampleLimit is still
            // incremented at the end, so the sample counter keeps running.
            if (depthReceivedHandler != null)
            {
                var info = new SounderInfo();
                // Flag stamps the record with the tick count at the moment it is built,
                // independent of the wave's own Time.
                info.Flag = System.Environment.TickCount;
                info.Time = data.Time;
                info.Number = (int)data.PingNumber;

                // Once more than 1000 ms have passed since the last window, the samples counted
                // since then are captured as the per-window rate. Math.Abs keeps this working
                // after Environment.TickCount wraps negative. Example: 100 more samples within
                // about a second gives depthSampleCount = 100.
                if (Math.Abs(System.Environment.TickCount - echoSampleCount) > 1000)
                {
                    depthSampleCount = depthSampleLimit - echoSampleLimit;
                    echoSampleLimit = depthSampleLimit;
                    echoSampleCount = System.Environment.TickCount;
                }

                // A low frequency wave is only kept for pairing with a later high frequency wave;
                // no record is sent or written for it.
                if (data.DataType == WaveDataType.Low)
                {
                    lastLowWave = data;
                }
                else
                {
                    // Any model other than EHST sends a two-element record: index 0 is high
                    // frequency and index 1 is the last low frequency. SetQUADATIAFormat reads
                    // index 1 only when Type is SBP, so the array length and Type must change
                    // together.
                    if (GetSounderModel(SounderConfig.SounderSet) != QUADATIA.TalsaTec.SounderCollection.SounderModle.Single)
                    {
                        // GetDepthOutput is divided by 100 to give metres, so 1234 becomes 12.34.
                        // Until a low wave arrives, lastLowWave is an empty wave (depth 0).
                        info.Depth = new double[] { GetDepthOutput(data) / 100d, GetDepthOutput(lastLowWave) / 100d };
                        // Each Quality entry is 1 for a valid depth and 0 otherwise, in the same
                        // order as the Depth entries.
                        info.Quality = new byte[] { IsDepthValid(data) ? (byte)1 : (byte)0, IsDepthValid(lastLowWave) ? (byte)1 : (byte)0 };
                        info.Type = SounderInfo.SounderDataType.SBP;  //浅剖数据类型
                    }
                    else
                    {
                        info.Depth = new double[] { GetDepthOutput(data) / 100d };
                        info.Quality = new byte[] { IsDepthValid(data) ? (byte)1 : (byte)0 };
                        info.Type = SounderInfo.SounderDataType.QUADATIA;
                    }

                    // The handler's byte payload is the bytes of the per-window sample count
                    // followed by the bytes of the sound velocity, concatenated in that order.
                    byte[] flag = BitConverter.GetBytes(depthSampleCount);
                    List<byte> temp = new List<byte>(flag);
                    // The velocity is formatted with a format string from resources and parsed
                    // back, so the value sent carries only the precision of that format.
                    temp.AddRange(BitConverter.GetBytes(ParseDouble(GetSounderVelocity(SounderConfig.SounderSet).ToString((string)GetResourceString(42)))));
                    flag = temp.ToArray();
                    // The survey handler receives the record before it is written to the serial
                    // output.
                    depthReceivedHandler(info, flag);
                    DepthOutput(info);
                }
            }

            // Every wave, high or low, is counted here; the one-second window above takes
            // differences of this counter.
            depthSampleLimit++;
        }

        /// <summary>
        /// 外部USV水深改正
        /// </summary>
        /// <param name="data"></param>
        protected void SendDataToUSV(QUADATIA.TalsaTec.SounderCollection.WaveData data)
        {
            // The raw wave is passed on unchanged; nothing happens when no USV handler is
            // attached.
            if (usvDepthReceivedHandler != null)
            {
                usvDepthReceivedHandler(data);
            }
        }
        /// <summary>
        /// 测深仪输出参数设定改变事件
        /// </summary>
        protected void Outputprm_OutputParamChanged()
        {
            if (SounderConfig.Outputprm.EnableOutput)
            {
                // A port that is already open is left alone, so changing the port name or baud
                // rate while output stays enabled does not reopen it here.
                if (!serialOutput.IsOpen)
                {
                    if (!serialOutput.Open(SounderConfig.Outputprm.PortName, SounderConfig.Outputprm.BaundRate))
                    {
                        MessageBox.Show(HCollector.Resource.Hint, HCollector.Resource.HintCanntOpen, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        // EnableOutput is switched back off so the settings match the port, which
                        // stayed closed.
                        SounderConfig.Outputprm.EnableOutput = false;
                        return;
                    }
                    // The mark handler is attached only after a successful open.
                    AddMarkDataHandler(serialOutput, new SerialPortEx.MarkDataEventHandler(ApplyMarkString));
                }
            }
            else
            {
                // The mark handler is detached before the port closes, the same order
                // DisposeOutputSerial uses.
                RemoveMarkDataHandler(serialOutput, new SerialPortEx.MarkDataEventHandler(ApplyMarkString));
                serialOutput.Close();
            }
        }
        /// <summary>
        /// 输出水深
        /// </summary>
        /// <param name="info"></param>
        protected void DepthOutput(SounderInfo info)
        {
            // A missing port, a closed port, or a record with no depths produces no output.
            if (serialOutput == null)
                return;
            if (!serialOutput.IsOpen)
                return;
            if (info.Depth.Length == 0)
                return;

            string[] output;
            // OutputFormat is stored as a number and cast to DataFormat; any value without a case
            // falls back to the NMEA DBT format.
            switch ((DataFormat)SounderConfig.Outputprm.OutputFormat)
            {
                case DataFormat.Elac4300:
                    output = SetElac4300Format(info);
                    break;
                case DataFormat.ESea_206:
                    output = SetESea_206Format(info);
                    break;
                case DataFormat.ENMEA_DBT:
                    output = SetENMEA_DBTFormat(info);
                    break;
                case DataFormat.Priravan500:
                    output = SetPriravan500Format(info);
                    break;
                case DataFormat.Priravan1500:
                    output = SetPriravan1500Format(info);
                    break;
                case DataFormat.EA500:
                    output = SetEA500Format(info);
                    break;
                case DataFormat.Priravan1500C:
                    output = SetPriravan1500CFormat(info);
                    break;
                case DataFormat.EKnudsen320M:
                    output = SetEKnudsen320MFormat(info);
                    break;
                case DataFormat.EchotracE20:
                    output = SetEchotracE20Format(info);
                    break;
                case DataFormat.Odem:
                    output = SetOdemFormat(info);
                    break;
                case DataFormat.Knudsen320MS:
                    output = SetKnudsen320MSFormat(info);
                    break;
                case DataFormat.OdomCV3:
                    output = SetOdomCV3Format(info);
                    break;
                case DataFormat.Echologger:
                    output = SetEchologgerFormat(info);
                    break;
                case DataFormat.Echotrac:
                    output = SetEchotracFormat(info);
                    break;
                case DataFormat.SouthV3:
                    output = SetSouthFormat(info);
                    break;
                case DataFormat.SDH_1600:
                    output = SetSDH_1600Format(info);
                    break;
                case DataFormat.DESO_25:
                    output = SetDeso25Format(info);
                    break;
                case DataFormat.QUADATIA:
                    output = SetQUADATIAFormat(info);
                    break;
                default:
                    output = SetENMEA_DBTFormat(info);
                    break;
            }

            // A formatter may return several strings, and they are written in array order.
            foreach (var item in output)
            {
                serialOutput.Write(item);
            }
        }
        /// <summary>
        /// 停止测深仪输出
        /// </summary>
        protected void DisposeOutputSerial()
        {
            RemoveMarkDataHandler(serialOutput, new SerialPortEx.MarkDataEventHandler(ApplyMarkString));
            DisposePort(serialOutput);
            // Unsubscribing keeps a later settings change from calling
            // Outputprm_OutputParamChanged on the disposed port.
            SounderConfig.Outputprm.OutputParamChanged -= Outputprm_OutputParamChanged;
        }

        /// <summary>
        /// 响应数据更新
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void UpdateGpsInfo(QUADATIA.TalsaTec.SounderCollection.WaveData e, Boolean m)
        {
            //数据主体
            UpdateForm(e);
            //输出
            SendDataToSurvey(e);

            if (HasMarkPoint(e))
            {
                // When ioForm holds 1, the local counter simply advances. Otherwise ioForm's value
                // is taken once, advanced, and ioForm is reset to 1. For example,
                // ioForm.MarkNumber 5 gives MarkNumber 6 and puts ioForm back to 1.
                if (ioForm.MarkNumber == 1)
                {
                    MarkNumber++;
                }
                else
                {
                    MarkNumber = ioForm.MarkNumber;
                    MarkNumber++;
                    ioForm.MarkNumber = 1;
                }
                SetEventMark(e, GetMarkString(e));
                // The mark is drawn on both the main and the bottom echo displays.
                AddEchoMark(echoDisplay, e);
                AddEchoMark(bottomEchoDisplay, e);
            }

            if (playBackHandler != null)
            {
                GPSInfo gpsInfo = new GPSInfo();
                gpsInfo.Time = e.Time;
                gpsInfo.Longitude = e.PositionBLH.Lon;
                gpsInfo.Latitude = e.PositionBLH.Lat;
                gpsInfo.Heigh = e.PositionBLH.H;
                //触发下一次回放事件
                if (lastGpsInfo != null && (lastGpsInfo.Latitude != gpsInfo.Latitude || lastGpsInfo.Longitude != gpsInfo.Longitude))
                    playBackHandler(gpsInfo, m);
                lastGpsInfo = gpsInfo;
            }
        }



        /// <summary>
        /// 响应键盘
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Every dialog key goes to ProcessCmd and its result is returned, and the base
            // implementation is never called.
            return ProcessCmd(keyData);
        }
        /// <summary>
        /// 重启记录（比如变换文件时回放状态确定）
        /// </summary>
        public void RestartRecord()
        {
            if (CurrentSounderStatus == SounderStatus.PlayingBack)
            {
                // Playback is ended first so that recording resumes from live data.
                EndPlayBack();
            }
            isRecording = true;
        }
        /// <summary>
        /// 停止记录
        /// </summary>
        public void StopRecord()
        {
            isRecording = false;
        }
        /// <summary>
        /// 开始记录
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Boolean StartNewRecord(string name)
        {
            // isRecording is set even if StartDataRecord fails later. In that case the status
            // becomes Sounding, and AddRecord, which also requires Recording status, numbers
            // nothing.
            this.isRecording = true;
            if (CurrentSounderStatus == SounderStatus.PlayingBack)
            {
                EndPlayBack();
            }
            if (this.sounderRecord != null)
            {
                // The previous record is snapshotted and ended before it is replaced.
                this.SaveWaveDataSnapshot();
                IsRecordEnded(this.sounderRecord);
            }
            this.sounderRecord = new SounerDataIO._1.DataRecord.SounderDataRecord(name, HCollector.FunctionClass.OpenMode.Add);

            // The counters are reset for each new record, so the first high and first low wave of
            // a record are both numbered 1.
            this.HighWaveCount = 0;
            this.LowWaveCount = 0;
            this.MarkNumber = 0;
            if (StartDataRecord(this.sounderRecord) == false)
            {
                this.CurrentSounderStatus = SounderStatus.Sounding;
                return false;
            }
            this.CurrentSounderStatus = SounderStatus.Recording;
            return true;
        }
        /// <summary>
        /// 停止记录
        /// </summary>
        /// <returns></returns>
        public Boolean EndRecord()
        {
            // EndRecord leaves isRecording unchanged and reports success even when no record was
            // open.
            if (this.sounderRecord != null)
            {
                this.SaveWaveDataSnapshot();
                IsRecordEnded(this.sounderRecord);
            }
            this.CurrentSounderStatus = SounderStatus.Sounding;
            this.sounderRecord = null;
            return true;
        }
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="waveData"></param>
        protected void AddRecord(QUADATIA.TalsaTec.SounderCollection.WaveData waveData)
        {
            // A wave is numbered only when the status is Recording, isRecording is true and a
            // record exists.
            if (this.CurrentSounderStatus != SounderStatus.Recording)
                return;
            if (this.isRecording == false)
                return;
            if (this.sounderRecord == null)
                return;
            // Any data type other than Low is counted as high frequency.
            if (waveData.DataType != WaveDataType.Low)
            {
                this.HighWaveCount++;
                SetRecordNumber(waveData, this.HighWaveCount);
            }
            else
            {
                LowWaveCount++;
                SetRecordNumber(waveData, LowWaveCount);
            }
        }

        /// <summary>
        /// 时间转换为字符串（***-**-**）
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        protected string TimeToFileName(DateTime time)
        {
            // The result is a four-digit year with two-digit month and day, a dash, then two-digit
            // 24-hour hour, minute and second, so the names sort chronologically.
            return string.Concat(time.Year.ToString("0000"), time.Month.ToString("00"), time.Day.ToString("00"), "-" + time.Hour.ToString("00") + time.Minute.ToString("00") + time.Second.ToString("00"));
        }

        /// <summary>
        /// 水深输出格式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected string[] SetQUADATIAFormat(SounderInfo info)
        {
            // The line is built from resource strings: a header, then a quality marker and the
            // depth for the first channel, then the same pair for the second channel only when
            // Type is SBP, then a terminator. It is returned as a single string.
            StringBuilder sb = new StringBuilder();
            sb.Append(GetResourceString(54));
            sb.Append(info.Quality[0] == 1 ? GetResourceString(68) : GetResourceString(62));
            // Multiplying by 100 undoes the division in SendDataToSurvey, so 12.34 m is formatted
            // from 1234.
            sb.Append((info.Depth[0] * 100d).ToString((string)GetResourceString(74)));
            if (info.Type == SounderInfo.SounderDataType.SBP)
            {
                sb.Append(info.Quality[1] == 1 ? GetResourceString(68) : GetResourceString(62));
                sb.Append((info.Depth[1] * 100d).ToString((string)GetResourceString(74)));
            }
            sb.Append(GetResourceString(0));
            return new string[] { sb.ToString() };
        }
    }
}
