/*
 * Builds sounder control commands from SounderConfig and sends them over UDP, stamps buffered wave
 * records with track fixes and writes them to the record store, and sets up the main form's
 * network links and worker threads. SendCmdToSounder and SendDFCmdToSounder each fill a fresh
 * command object in stages and hand it to a UDP send. ProcessTrackRecords and ProcessWaveRecords
 * read the shared TrackInfo fix and the pendingWaves buffer, then persist the oldest record once
 * the buffer spans more than two seconds. SaveWaveDataSnapshot drains the whole buffer.
 * InitializeNetwork must run before the UDP send, because it creates udpServer and sets
 * idleTimeoutMs.
 */
using SounderCollection._3.FunctionClass;
using SounderGraph._1.WaveImage;
using SounerDataIO._1.DataRecord;
using System;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;
using QUADATIA.TalsaTec.SounderCommunicate;
using HCollector.Controls;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Net;
using static SounderMain.DFSounderForm;

namespace SounderMain
{
    /// <summary>
    /// Sounder主窗体
    /// </summary>
    public partial class SounderForm : SkinForm
    {
        /// <summary>
        /// 发送换能器控制指令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SendCmdToSounder()
        {
            // In auto ruler-range mode the range argument is idleTimeoutMs; otherwise it is the
            // configured ruler maximum. All other high-frequency arguments are the same in both
            // branches.
            SounderAutoControl.ControlCMD.SounderCMD cmd = new SounderAutoControl.ControlCMD.SounderCMD();
            if (GetIsAutoRulerRange(SounderConfig.SounderSet))
                SetHParameters(cmd, idleTimeoutMs, GetHTvg(SounderConfig.SounderSet), GetAutoControlGain(SounderConfig.H_AutoControl), GetHShallowGain(SounderConfig.SounderSet), GetAutoControlPower(SounderConfig.H_AutoControl), (int)SounderConfig.SounderSet.PulseWidth, GetHFrequency(SounderConfig.SounderSet), GetAutoControlThreshold(SounderConfig.H_AutoControl), 0);
            else
                SetHParameters(cmd, (int)GetSounderRulerRange(SounderConfig.SounderSet).Max, GetHTvg(SounderConfig.SounderSet), GetAutoControlGain(SounderConfig.H_AutoControl), GetHShallowGain(SounderConfig.SounderSet), GetAutoControlPower(SounderConfig.H_AutoControl), (int)SounderConfig.SounderSet.PulseWidth, GetHFrequency(SounderConfig.SounderSet), GetAutoControlThreshold(SounderConfig.H_AutoControl), 0);
            // The low-frequency channel takes its gain, power and threshold from L_AutoControl,
            // and it gets no range or pulse width.
            SetLParameters(cmd, GetLTvg(SounderConfig.SounderSet), GetAutoControlGain(SounderConfig.L_AutoControl), GetLShallowGain(SounderConfig.SounderSet), GetAutoControlPower(SounderConfig.L_AutoControl), GetLFrequency(SounderConfig.SounderSet), GetAutoControlThreshold(SounderConfig.L_AutoControl));
            // The command is serialized by CreateCmdHd and sent through udpServer, so
            // InitializeNetwork must already have created that server.
            SendUdpCommand(udpServer, CreateCmdHd(cmd));
        }


        /// <summary>
        /// 发送浅地层控制指令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SendDFCmdToSounder()
        {
            // The command is filled in three steps from DFControlCMD0: shared control settings,
            // then the high channel, then the low channel. It is then serialized with the flag
            // false and sent on dfUdpServer.
            SounderAutoControl.DFControlCMD.DFSounderCMD cmd = new SounderAutoControl.DFControlCMD.DFSounderCMD();
            SetDfControlParameters(cmd, GetControlCommand(SounderConfig.DFControlCMD0), GetSounderChannelModel(SounderConfig.DFControlCMD0), GetPingRate(SounderConfig.DFControlCMD0), GetSoundSpeed(SounderConfig.DFControlCMD0), GetRange(SounderConfig.DFControlCMD0), GetValidRange(SounderConfig.DFControlCMD0), GetTrackGateRatio(SounderConfig.DFControlCMD0), GetShallowWaterAlarm(SounderConfig.DFControlCMD0), GetCalibratePlateDepth(SounderConfig.DFControlCMD0), GetCalibrateWidth(SounderConfig.DFControlCMD0), GetUpDataControlSwitch(SounderConfig.DFControlCMD0), GetParasResetSwitch(SounderConfig.DFControlCMD0));
            SetDfHParameters(cmd, GetFrequencyH(SounderConfig.DFControlCMD0), GetPulseWidthH(SounderConfig.DFControlCMD0), GetPowerH(SounderConfig.DFControlCMD0), GetGainManualH(SounderConfig.DFControlCMD0), GetGainTvgKh(SounderConfig.DFControlCMD0), GetGainTvgBh(SounderConfig.DFControlCMD0), GetPowerAbsorbSwitchH(SounderConfig.DFControlCMD0), GetElectricDetectSwitchH(SounderConfig.DFControlCMD0));
            CallSetLParam(cmd, GetFrequencyL(SounderConfig.DFControlCMD0), GetPulseWidthL(SounderConfig.DFControlCMD0), GetPowerLow(SounderConfig.DFControlCMD0), GetGainManualL(SounderConfig.DFControlCMD0), GetGainTvgL(SounderConfig.DFControlCMD0), GetGainTvLow(SounderConfig.DFControlCMD0), GetPowerAbsorbSwitchL(SounderConfig.DFControlCMD0), GetElectricDetectSwitchL(SounderConfig.DFControlCMD0));
            SendUdpCmd(dfUdpServer, CreateCmdDf(cmd, false));
        }

        #region 把Echo数据保存到数据库和文件

        /// <summary>
        /// 处理航迹记录：把船行数据的位置、时间和标记写入对应的波形数据并显示
        /// 首尾波形数据时间差超过2秒时，保存最早的一条数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessTrackRecords()
        {
            // This finds the first buffered record whose record number equals
            // TrackInfo.RecordNumber. The quality test sits inside the loop, so when the fix is
            // not By, every record is skipped and nothing is stamped.
            for (int ValidIndex = 0; ValidIndex < pendingWaves.Count; ValidIndex++)
            {// 在保存的数据中，进行查找，是否存在与TrackInfo.RecordNumber相同的条记录
                QUADATIA.TalsaTec.SounderCollection.WaveData currentWaveData = pendingWaves[ValidIndex];
                if (TrackInfo.SampleQuality != HCollector.DataSturct.TrackRecord.TrackQuality.By)
                    continue;
                if (GetRecordNumber(currentWaveData) != TrackInfo.RecordNumber)
                    continue;

                // Records that follow the match and share its exact Lon and Lat receive the same
                // fix and time; the scan stops at the first record whose coordinates differ.
                // Example: if records 3, 4 and 5 share coordinates and record 6 does not, a match
                // at 3 updates 4 and 5.
                for (int i = ValidIndex + 1; i < pendingWaves.Count; i++)  // 后面坐标相同的数据使用同一位置和时间
                {
                    // This comparison needs the matched record's original coordinates. That is why
                    // the inner loop runs before the matched record's own position is overwritten
                    // below.
                    if (GetPositionBlh(pendingWaves[ValidIndex]).Lon != GetPositionBlh(pendingWaves[i]).Lon)
                        break;
                    if (GetPositionBlh(pendingWaves[ValidIndex]).Lat != GetPositionBlh(pendingWaves[i]).Lat)
                        break;
                    SetWavePositionBlh(pendingWaves[i], new QUADATIA.TalsaTec.SounderCollection.PointBLH(TrackInfo.SampleB, TrackInfo.SampleL, TrackInfo.Height));
                    SetWaveTime(pendingWaves[i], TrackInfo.Time);
                }

                SetWaveMarkNumber(currentWaveData, TrackInfo.MarkNumber);
                SetWavePositionBlh(currentWaveData, new QUADATIA.TalsaTec.SounderCollection.PointBLH(TrackInfo.SampleB, TrackInfo.SampleL, TrackInfo.Height));
                SetWaveTime(currentWaveData, TrackInfo.Time);
                SetWaveIsMarkPoint(currentWaveData, true);       //标记点
                SetEventMark(currentWaveData, GetMarkString(currentWaveData));
                // Setting the quality to Attention uses up the fix, so later calls match nothing
                // until TrackInfo is set to By again.
                TrackInfo.SampleQuality = HCollector.DataSturct.TrackRecord.TrackQuality.Attention;
                AddEchoMark(echoDisplay, currentWaveData);
                AddEchoMark(bottomEchoDisplay, currentWaveData);
                // Only the first matching record is marked and shown on both displays.
                break;
            }

            // At least two records are needed to measure a time span.
            if (pendingWaves.Count <= 1)
                return;

            System.DateTime dateTime = GetTime(pendingWaves[pendingWaves.Count - 1]);
            TimeSpan timeSpan = dateTime.Subtract(GetTime(pendingWaves[0]));
            // Example: with the first record at 10:00:00.0 and the last at 10:00:02.5, the span is
            // 2500 ms, so the oldest record is saved and removed. Only one record leaves per call,
            // so a backlog drains one call at a time.
            if (timeSpan.TotalMilliseconds > 2000)
            {
                AddDataRecord(sounderRecord, pendingWaves[0]);
                // Only the removal is under eventLock; the reads and the save above run without
                // it.
                lock (eventLock)
                {
                    pendingWaves.RemoveAt(0);
                }
            }
        }


        /// <summary>
        /// 多频Echo图形显示函数
        /// 分别显示多频Echo及浅地层数据的标记点
        /// 首尾波形数据时间差超过2秒时，保存最早的一条数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessWaveRecords()
        {
            // These flags limit display marks to one per display per call.
            bool flag1 = false;   //主Echo已显示标记点
            bool flag2 = false;   //浅地层已显示标记点
            // Unlike ProcessTrackRecords, the scan continues after a match, so both a High and a
            // Low record with the same record number can be stamped. Every matching record gets
            // position, time and mark data, but only the first High and the first Low get a
            // display mark.
            for (int tempIndex = 0; tempIndex < pendingWaves.Count; tempIndex++)
            {
                QUADATIA.TalsaTec.SounderCollection.WaveData wav = pendingWaves[tempIndex];
                if (TrackInfo.SampleQuality != HCollector.DataSturct.TrackRecord.TrackQuality.By)
                    continue;
                if (GetRecordNumber(wav) != TrackInfo.RecordNumber)
                    continue;

                for (int k = tempIndex + 1; k < pendingWaves.Count; k++)  // 后面坐标相同的数据使用同一位置和时间
                {
                    if (GetPositionBlh(pendingWaves[tempIndex]).Lon != GetPositionBlh(pendingWaves[k]).Lon)
                        break;
                    if (GetPositionBlh(pendingWaves[tempIndex]).Lat != GetPositionBlh(pendingWaves[k]).Lat)
                        break;
                    SetWavePositionBlh(pendingWaves[k], new QUADATIA.TalsaTec.SounderCollection.PointBLH(TrackInfo.SampleB, TrackInfo.SampleL, TrackInfo.Height));
                    SetWaveTime(pendingWaves[k], TrackInfo.Time);
                }

                SetWaveMarkNumber(wav, TrackInfo.MarkNumber);
                SetWavePositionBlh(wav, new QUADATIA.TalsaTec.SounderCollection.PointBLH(TrackInfo.SampleB, TrackInfo.SampleL, TrackInfo.Height));
                SetWaveTime(wav, TrackInfo.Time);
                SetWaveIsMarkPoint(wav, true);
                SetEventMark(wav, GetMarkString(wav));

                if (GetWaveDataType(wav) == QUADATIA.TalsaTec.SounderCollection.WaveDataType.High && !flag1)
                {
                    AddEchoMark(echoDisplay, wav);
                    flag1 = true;
                }
                if (GetWaveDataType(wav) == QUADATIA.TalsaTec.SounderCollection.WaveDataType.Low && !flag2)
                {
                    AddEchoMark(bottomEchoDisplay, wav);
                    flag2 = true;
                }
                if (flag1 & flag2)  //主浅地层都已显示
                    break;
            }
            // The fix is consumed on every call, even when no record matched or the quality was
            // not By.
            TrackInfo.SampleQuality = HCollector.DataSturct.TrackRecord.TrackQuality.Attention;

            if (pendingWaves.Count <= 1)
                return;

            System.DateTime dateTime = GetTime(pendingWaves[pendingWaves.Count - 1]);
            TimeSpan timeSpan = dateTime.Subtract(GetTime(pendingWaves[0]));
            // This applies the same two-second rule as ProcessTrackRecords: at most the oldest
            // record is saved and removed per call.
            if (timeSpan.TotalMilliseconds > 2000)
            {
                AddDataRecord(sounderRecord, pendingWaves[0]);
                lock (eventLock)
                {
                    pendingWaves.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// 将波形数据保存到数据库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveWaveDataSnapshot()
        {
            // An empty buffer returns before any lock is taken.
            if (pendingWaves.Count == 0)
                return;
            try
            {
                // listLock is held across the copy, the clear and the writes. eventLock is nested
                // only around the clear, matching the single-record removals elsewhere.
                lock (listLock)
                {
                    // The snapshot is taken first so the buffer can be emptied before the slower
                    // writes run.
                    QUADATIA.TalsaTec.SounderCollection.WaveData[] wavdataArray = (QUADATIA.TalsaTec.SounderCollection.WaveData[])pendingWaves.ToArray();

                    lock (eventLock)
                    {
                        pendingWaves.Clear();
                    }

                    // Records are written in buffer order, oldest first.
                    foreach (var wav in wavdataArray)
                    {
                        AddDataRecord(sounderRecord, wav);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 发送TCP数据
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendTcpData(byte[] e)
        {
            // TCPServer is created in StartWorkerThreads; until then there is no server to send
            // through.
            SendTcp(TCPServer, e);
        }

        #endregion

        /// <summary>
        /// UDP通讯初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeNetwork()
        {
            // The server is built from the configured local and remote addresses and ports.
            autoMain = new SounderAutoControl.AutoControl.AutoMain();
            udpServer = new SounderUDP();
            InitUdp(udpServer, SounderConfig.Ports.LocalIPAdress.ToString(), SounderConfig.Ports.LocalPort, SounderConfig.Ports.RemoteIPAdress.ToString(), SounderConfig.Ports.RemotePort);
            // The arrival handler is attached before the socket is started.
            AddSocketArriveHandler(udpServer, new SounderUDP.SocketDelegateArrive(udpServer_SocketEventArrive));
            // On success the refresh timer starts and the status becomes Sounding. On failure a
            // message box is shown and the status is left unchanged.
            if (StartSocket(udpServer))
            {
                refreshTimer.Start();
                CurrentSounderStatus = SounderStatus.Sounding;
            }
            else
            {
                ShowMessageBox(GetResourceFour(), GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
            // This is set whether or not the socket started; SendCmdToSounder uses it as the range
            // in auto ruler-range mode.
            idleTimeoutMs = (int)GetSounderRulerRange(SounderConfig.SounderSet).Max;
        }



        /// <summary>
        /// 启动TCP数据接收及处理线程
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartWorkerThreads()
        {
            // When no local data-port address is configured, one is parsed from resource string
            // 2028 and stored back into the configuration.
            if (SounderConfig.Ports.DFLocalIPAdress == null)
            {
                SounderConfig.Ports.DFLocalIPAdress = IPAddress.Parse((string)GetResourceString(2028));
            }
            TCPServer = new DFSounderTCP(SounderConfig.Ports.DFLocalIPAdress.ToString(), SounderConfig.Ports.DFDataPort);
            // Incoming TCP bytes are routed to HandleRawBytes.
            TCPServer.SocketArrive += HandleRawBytes;

            // The control thread is a background thread, so it does not keep the process alive
            // after the form closes.
            Thread tempLast = new Thread(ResetSounderStatus);
            tempLast.IsBackground = true;
            controlThread = tempLast;
            // The apartment state must be set before Start. The UI thread's cultures are copied so
            // formatting on this thread matches the UI.
            controlThread.SetApartmentState(ApartmentState.STA);  //线程启动后就不能改线程的apartment状态了
            controlThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            controlThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            controlThread.Start();

            // The data-processing thread runs autoController.DataProcess as a background thread,
            // with the default apartment state and culture.
            Thread tempBack = new Thread(autoController.DataProcess);
            tempBack.IsBackground = true;
            dataProcessThread = tempBack;
            dataProcessThread.Start();
        }
    }
}
