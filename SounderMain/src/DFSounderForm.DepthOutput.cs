/*
 * Partial class of the sounder form that controls the recording lifecycle and sends each depth
 * result to survey subscribers and to an output serial port. StartNewRecord and EndRecord open and
 * close a SounderDataRecord. Those two methods, and AddRecord, share sounderRecord, isRecording,
 * CurrentSounderStatus and the per-channel wave counters; while recording, AddRecord stamps each
 * wave with its channel's next sequence number. Both SendDataToSurvey overloads build a
 * SounderInfo from the waves according to the channel mode, raise the depth event, and then pass
 * the info to DepthOutput. DepthOutput formats the info in the configured output format and writes
 * it to serialOutput, which Outputprm_OutputParamChanged opens or closes as the output setting
 * changes.
 */
using System;
using QUADATIA.TalsaTec.SounderCollection;
using SounerDataIO._1.DataRecord;
using HCollector.FunctionClass;
using System.Windows.Forms;
using NMEA0183Data;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using HCollector.DataSturct;
using SounderCollection.DataStructs;
using static SounderCollection.DataStructs.OutputParam;
using SounderCollection;
using SounderCollection._3.FunctionClass;
using HCollector.Controls;
using static SounderMain.SounderForm;




namespace SounderMain
{
    /// <summary>
    /// 测深主窗体，继承自用户控件基类
    /// </summary>
    public partial class DFSounderForm : SkinForm
    {

        #region ------------------公共成员方法声明区段-----------

        #region -------回放
        /// <summary>
        /// 开始测深
        /// </summary>
        /// <param name="name">文件名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool StartNewRecord(string name)
        {
            // The flag is set before anything else and is not cleared if StartDataRecord fails. In
            // that case only the status falling back to Sounding stops AddRecord from numbering
            // waves.
            isRecording = true;
            // Playback is stopped first because recording and playback are both states of the
            // single CurrentSounderStatus field.
            if (this.CurrentSounderStatus == SounderStatus.PlayingBack)
            {
                this.EndPlayBack();
            }
            // A record that is still open is not dropped. It goes through RecordWavesUnderLock and
            // IsRecordEnded before the field is replaced, so calling StartNewRecord twice closes
            // the first file.
            if (sounderRecord != null)
            {
                RecordWavesUnderLock();
                // The field is read again after RecordWavesUnderLock, so IsRecordEnded is skipped
                // if that call left it null.
                if (sounderRecord != null)
                {
                    IsRecordEnded(sounderRecord);
                }
            }
            sounderRecord = new SounderDataRecord(name, OpenMode.Write);

            // Resetting the counters restarts numbering in each new file. The first high wave and
            // the first low wave are both numbered 1.
            HighWaveCount = 0;
            LowWaveCount = 0;
            this.MarkNumber = 0;

            // On failure the status falls back to Sounding and false is returned, but
            // sounderRecord still refers to the newly created record.
            if (!StartDataRecord(sounderRecord))
            {
                this.CurrentSounderStatus = SounderStatus.Sounding;
                return false;
            }
            this.CurrentSounderStatus = SounderStatus.Recording;
            return true;
        }

        /// <summary>
        /// 结束记录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool EndRecord()
        {
            // The null check means repeated calls do nothing more than set the status. The method
            // always returns true.
            if (sounderRecord != null)
            {
                RecordWavesUnderLock();
                IsRecordEnded(sounderRecord);
                sounderRecord = null;
            }
            CurrentSounderStatus = SounderStatus.Sounding;
            return true;
        }
        #endregion

        #region ---- 外部调用的Form函数

        /// <summary>
        /// 添加一组数据
        /// </summary>
        /// <param name="waveData"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddRecord(WaveData waveData)
        {
            // A wave is numbered only when the status is Recording, isRecording is set and a
            // record object exists.
            if (CurrentSounderStatus == SounderStatus.Recording)
            {
                if (isRecording)
                {
                    if (sounderRecord != null)
                    {
                        // Any wave type other than Low is counted on the high channel. For
                        // example, waves arriving as high, low, high get numbers 1, 1, 2.
                        if (GetWaveDataType(waveData) != WaveDataType.Low)
                        {
                            this.HighWaveCount++;
                            SetRecordNumber(waveData, HighWaveCount);
                        }
                        else
                        {
                            this.LowWaveCount++;
                            SetRecordNumber(waveData, LowWaveCount);
                        }
                    }
                }
            }
        }

        #endregion

        #region ------数据存储文件名程序


        /// <summary>
        /// Builds a sortable name of the form yyyyMMddTHHmmss with zero-padded fields; an hour of
        /// 9, minute 5 and second 7 give "090507" after the T.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string TimeToFileName(DateTime time)
        {
            return (time.Year.ToString("0000") + time.Month.ToString("00") + time.Day.ToString("00") + "T" + time.Hour.ToString("00") + time.Minute.ToString("00") + time.Second.ToString("00"));
        }

        #endregion




        /// <summary>
        /// 外部直接调用，产生的数据
        /// </summary>
        /// <param name="highData"></param>
        /// <param name="lowWave"></param>
        /// <param name="temp"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SendDataToSurvey(WaveData highData, WaveData lowWave, byte[] temp)
        {
            // When no handler is attached, nothing is built or written, but depthCounter2 is still
            // incremented at the end.
            if (depthReceivedHandler != null)
            {
                SounderInfo data = new SounderInfo();
                data.Flag = GetTickCount();

                // Channel model 1 reports only the high wave and model 2 only the low wave. Any
                // other value reports both, using the high wave's time and number. Depths are
                // divided by 100, so a raw 1234 becomes 12.34.
                if (GetSounderChannelModel(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0) == 1u)
                {
                    data.Time = GetTime(highData);
                    data.Number = GetWaveRecordNumber(highData);
                    data.Depth = new double[] { GetWaveDepthOutput(highData) / 100d };
                    data.Quality = new byte[] { (byte)((IsWaveDepthValid(highData)) ? 1 : 0) };
                    data.Type = SounderInfo.SounderDataType.High;
                }
                else if (GetSounderChannelModel(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0) == 2u)
                {
                    data.Time = GetTime(lowWave);
                    data.Number = GetWaveRecordNumber(lowWave);
                    data.Depth = new double[] { GetWaveDepthOutput(lowWave) / 100d };
                    data.Quality = new byte[] { (byte)((IsWaveDepthValid(lowWave)) ? 1 : 0) };
                    data.Type = SounderInfo.SounderDataType.Low;
                }
                else
                {
                    data.Time = GetTime(highData);
                    data.Number = GetWaveRecordNumber(highData);
                    data.Depth = new double[] { GetWaveDepthOutput(highData) / 100d, GetWaveDepthOutput(lowWave) / 100d };
                    data.Quality = new byte[] { (byte)((IsWaveDepthValid(highData)) ? 1 : 0), (byte)((IsWaveDepthValid(lowWave)) ? 1 : 0) };
                    data.Type = SounderInfo.SounderDataType.DF;
                }

                // Roughly once per second of tick count, depthCounter becomes the number of calls
                // since the previous sample. For example, if previousDepthCount was 500 and
                // depthCounter2 is now 520, it becomes 20. The absolute value also triggers a
                // sample if the tick count goes backwards.
                if (AbsoluteValue(GetTickCount() - lastSendTick) > 1000)
                {
                    depthCounter = depthCounter2 - previousDepthCount;
                    previousDepthCount = depthCounter2;
                    lastSendTick = GetTickCount();
                }
                // The caller's bytes are extended with the depthCounter bytes followed by the
                // sound velocity. The velocity is formatted with localized text 42 and parsed
                // back, so it carries only the precision of that format. temp must not be null
                // here.
                var inter = temp.ToList();
                inter.AddRange((byte[])IntToBytes(depthCounter));
                inter.AddRange((byte[])DoubleToBytes(ParseDouble(GetSounderVelocity(QUADATIA.TalsaTec.SounderCollection.SounderConfig.SounderSet).ToString((string)GetLocalizedText(42)))));
                temp = (byte[])ListToByteArray(inter);

                // Only the HD680 model receives the extended byte block; every other model gets an
                // empty array.
                if (IsHD680Model(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0))
                {
                    if (data != null)
                    {
                        RaiseDepthReceived(depthReceivedHandler, data, temp);
                    }
                }
                else if (data != null)
                {
                    RaiseDepthReceived(depthReceivedHandler, data, new byte[0]);
                }
                // Serial output happens for every model, after the event has been raised.
                DepthOutput(data);
            }
            // Counts every call, with or without a handler, which makes the per-second rate above
            // a call rate.
            depthCounter2++;
        }

        /// <summary>
        /// Single-wave overload. It never appends extra bytes and always raises the event with an
        /// empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SendDataToSurvey(WaveData data)
        {
            if (depthReceivedHandler == null)
                return;

            SounderInfo info = new SounderInfo();
            info.Flag = GetTickCount();
            info.Time = GetTime(data);
            info.Number = GetWaveRecordNumber(data);

            // For the SwathPriravan software type, every wave is reported as a single High depth
            // whatever its own type.
            if (HiMaxSys.SoftwareType == HiMaxType.SwathPriravan)
            {
                info.Depth = new double[] { GetWaveDepthOutput(data) / 100.0 };
                info.Quality = new byte[] { (byte)((IsWaveDepthValid(data)) ? 1 : 0) };
                info.Type = SounderInfo.SounderDataType.High;
            }
            else
            {
                // The latest wave of each channel is kept so that Double mode can pair the
                // incoming wave with the most recent wave from the other channel.
                if (GetWaveDataType(data) == WaveDataType.High)
                {
                    this.lastHighWave = data;
                }
                else if (GetWaveDataType(data) == WaveDataType.Low)
                {
                    this.lastLowWave = data;
                }

                // A wave from a channel the single-channel model does not use matches no branch.
                // Depth, Quality and Type then stay as SounderInfo initialises them, yet the event
                // is still raised and DepthOutput is still called.
                if ((GetSounderModel(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFSounderSet) == SounderModle.SingleHigh) && (GetWaveDataType(data) == WaveDataType.High))
                {
                    info.Depth = new double[] { GetWaveDepthOutput(data) / 100.0 };
                    info.Quality = new byte[] { (byte)((IsWaveDepthValid(data)) ? 1 : 0) };
                    info.Type = SounderInfo.SounderDataType.High;
                }
                else if ((GetSounderModel(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFSounderSet) == SounderModle.SingleLow) && (GetWaveDataType(data) == WaveDataType.Low))
                {
                    info.Depth = new double[] { GetWaveDepthOutput(data) / 100.0 };
                    info.Quality = new byte[] { (byte)((IsWaveDepthValid(data)) ? 1 : 0) };
                    info.Type = SounderInfo.SounderDataType.Low;
                }
                else if ((GetSounderModel(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFSounderSet) == SounderModle.Double) || (GetSounderModel(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFSounderSet) == SounderModle.Double))
                {
                    // Each call in Double mode reports the latest wave of both channels. If two
                    // high waves arrive before a low one, the same low depth is sent twice.
                    info.Depth = new double[] { GetWaveDepthOutput(this.lastHighWave) / 100d, GetWaveDepthOutput(this.lastLowWave) / 100d };
                    info.Quality = new byte[] { (byte)((IsWaveDepthValid(this.lastHighWave)) ? 1 : 0), (byte)((IsWaveDepthValid(this.lastLowWave)) ? 1 : 0) };
                    info.Type = SounderInfo.SounderDataType.DF;
                }
            }

            RaiseDepthReceived(depthReceivedHandler, info, new byte[0]);
            DepthOutput(info);
        }

        #endregion

        #region ------------------比较重要的程序片段-------

        #region ----输出相关程序片段-------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Outputprm_OutputParamChanged()
        {//输出端口设置更改
            // When output is enabled and the port is already open, nothing changes. Otherwise the
            // port is opened with the configured name and baud rate, and mark data from it is
            // routed to ApplyMarkString.
            if (IsOutputEnabled(QUADATIA.TalsaTec.SounderCollection.SounderConfig.Outputprm))
            {
                if (IsPortOpen(serialOutput))
                    return;
                if (OpenPort(serialOutput, GetPortName(QUADATIA.TalsaTec.SounderCollection.SounderConfig.Outputprm), GetBaudRate(QUADATIA.TalsaTec.SounderCollection.SounderConfig.Outputprm)))
                {
                    AddMarkDataHandler(serialOutput, new SerialPortEx.MarkDataEventHandler(ApplyMarkString));
                }
                else
                {
                    // If the port cannot be opened, the user is told and the output setting is
                    // switched off, so the configuration does not claim an output that is not
                    // running.
                    ShowMessageBox(GetArtResource(), GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    SetOutputEnabled(QUADATIA.TalsaTec.SounderCollection.SounderConfig.Outputprm, false);
                }
            }
            else
            {
                // Disabling output detaches the mark handler before closing the port.
                RemoveMarkDataHandler(serialOutput, new SerialPortEx.MarkDataEventHandler(ApplyMarkString));
                ClosePort(serialOutput);
            }
        }

        /// <summary>
        /// 输出数据
        /// </summary>
        /// <param name="info"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DepthOutput(SounderInfo info)
        {
            // Returns silently when there is no port, the port is closed, or the info carries no
            // depths.
            if (serialOutput == null)
                return;
            if (!IsPortOpen(serialOutput))
                return;
            if (info.Depth.Length == 0)
                return;

            string[] dblNMEA0183 = new string[] { };
            // Codes 0 to 17 each select one formatter that returns the lines to send. Any other
            // code falls back to the NMEA DBT format, the same as code 8.
            switch (GetOutputFormat(QUADATIA.TalsaTec.SounderCollection.SounderConfig.Outputprm))
            {
                case 0:
                    dblNMEA0183 = SetQUADATIAFormat(info);
                    break;
                case 1:
                    dblNMEA0183 = SetDeso25Format(info);
                    break;
                case 2:
                    dblNMEA0183 = SetOdemFormat(info);
                    break;
                case 3:
                    dblNMEA0183 = SetPriravan1500CFormat(info);
                    break;
                case 4:
                    dblNMEA0183 = SetSDH_1600Format(info);
                    break;
                case 5:
                    dblNMEA0183 = SetSouthFormat(info);
                    break;
                case 6:
                    dblNMEA0183 = SetESea_206Format(info);
                    break;
                case 7:
                    dblNMEA0183 = SetEKnudsen320MFormat(info);
                    break;
                case 8:
                    dblNMEA0183 = SetENMEA_DBTFormat(info);
                    break;
                case 9:
                    dblNMEA0183 = SetKnudsen320MSFormat(info);
                    break;
                case 10:
                    dblNMEA0183 = SetOdomCV3Format(info);
                    break;
                case 11:
                    dblNMEA0183 = SetPriravan500Format(info);
                    break;
                case 12:
                    dblNMEA0183 = SetPriravan1500Format(info);
                    break;
                case 13:
                    dblNMEA0183 = SetEA500Format(info);
                    break;
                case 14:
                    dblNMEA0183 = SetEchologgerFormat(info);
                    break;
                case 15:
                    dblNMEA0183 = SetEchotracFormat(info);
                    break;
                case 16:
                    dblNMEA0183 = SetEchotracE20Format(info);
                    break;
                case 17:
                    dblNMEA0183 = SetElac4300Format(info);
                    break;
                default:
                    dblNMEA0183 = SetENMEA_DBTFormat(info);
                    break;
            }

            string portString;
            int I;
            // Lines are written in the order the formatter returned them; an empty array writes
            // nothing.
            for (I = 0; I <= dblNMEA0183.Length - 1; I++)
            {

                portString = dblNMEA0183[I];
                WritePortString(serialOutput, portString);
            }
        }
        /// <summary>
        /// 释放深度数据输出串口
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DisposeOutputSerial()
        {
            // The mark handler is detached and the port disposed. The form is then unsubscribed
            // from Outputprm changes, so a later setting change cannot try to reopen the disposed
            // port.
            RemoveMarkDataHandler(serialOutput, new SerialPortEx.MarkDataEventHandler(this.ApplyMarkString));
            DisposePort(serialOutput);
            QUADATIA.TalsaTec.SounderCollection.SounderConfig.Outputprm.OutputParamChanged -= new OutputParamChangedHandler(this.Outputprm_OutputParamChanged);
        }


        #endregion

        #endregion
    }

}
