/*
 * Runs the sounder form's live display and its link to the dual-frequency sounder. Paired high/low
 * frames go through the two-argument UpdateForm, which reads the channel model (1 high only, 2 low
 * only, 3 both) and updates the depth text, echo plots, auto status labels and, in auto range
 * mode, the range. Single frames go through the one-argument overload, which posts the work to the
 * UI thread. Both overloads share isFrozen, so a frame that arrives during an update is dropped,
 * not queued. InitializeConnections opens the UDP control link and sends the configured command,
 * and StartWorkers wires the TCP data receiver, the processing event and a connection-check
 * thread.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SounderAutoControl.DFControlCMD;
using SounderCollection._3.FunctionClass;
using QUADATIA.TalsaTec.SounderCollection;
using QUADATIA.TalsaTec.SounderCommunicate;
using static SounderMain.SounderForm;


namespace SounderMain
{
    /// <summary>
    /// 测深主窗体，包括高低频通道界面绘制
    /// </summary>
    public partial class DFSounderForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// 更新水深值显示
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void UpdateForm(WaveData highData, WaveData lowData)
        {
            // isFrozen is a re-entry guard: a call made while it is set skips the frame entirely,
            // and the flag is cleared again only after both channels have been handled.
            if (isFrozen)
            {
                return;
            }
            isFrozen = true;
            // The echo displays receive every frame but are repainted at most once per 120 ms
            // each, which bounds repaint cost when frames arrive faster than that.
            int refreshInterval = 120;

            // Depth text is throttled to one refresh per 500 ms through lastSampleTick, while the
            // echo range follows every frame; model 2 shows only the low-frequency channel.
            if (GetSounderChannelModel(SounderConfig.DFControlCMD0) == 2)
            {
                if (Math.Abs(System.Environment.TickCount - lastSampleTick) > 500)
                {
                    UpdateDepthText(lowData);
                    lastSampleTick = System.Environment.TickCount;
                }
                UpdateEchoRange(lowData);
            }
            else if (GetSounderChannelModel(SounderConfig.DFControlCMD0) == 1)
            {
                if (Math.Abs(System.Environment.TickCount - lastSampleTick) > 500)
                {
                    UpdateDepthText(highData);
                    lastSampleTick = System.Environment.TickCount;
                }
                UpdateEchoRange(highData);
            }
            else if (GetSounderChannelModel(SounderConfig.DFControlCMD0) == 3)
            {
                // In dual mode both depth labels are refreshed in the same tick, but the echo
                // range follows the high-frequency data only.
                if (Math.Abs(System.Environment.TickCount - lastSampleTick) > 500)
                {
                    UpdateDepthText(highData);
                    UpdateDepthText(lowData);
                    lastSampleTick = System.Environment.TickCount;
                }
                UpdateEchoRange(highData);
            }

            // Any model other than 2 feeds the high display, and any model other than 1 feeds the
            // low one, so in model 3 both blocks run.
            if (GetSounderChannelModel(SounderConfig.DFControlCMD0) != 2)
            {
                AddWaveFrame(highEchoDisplay, highData);
                // gpsSequence holds the tick of the last high-display repaint, playing the role
                // that lastLowTick plays for the low display.
                if (Math.Abs(System.Environment.TickCount - gpsSequence) >= refreshInterval)
                {
                    highEchoDisplay.Invalidate();
                    gpsSequence = System.Environment.TickCount;
                }

                // Status labels are overwritten only while in their auto state, so values the user
                // set manually stay as they are.
                if (GetStatusLabelIsAuto(channel1TopLabel))
                {
                    SetStatusValue(channel1TopLabel, GetWaveGain(highData));
                }

                if (GetStatusLabelIsAuto(channel1BottomLabel))
                {
                    SetStatusValue(channel1BottomLabel, GetWavePower(highData));
                }

                if (GetStatusLabelIsAuto(channel2MiddleLabel))
                {
                    SetStatusValue(channel2MiddleLabel, GetWaveThreshold(highData));
                }

                if (IsAutoRange(SounderConfig.DFSounderSet))
                {
                    // The range is chosen from the depth and the current range. Example: depth
                    // 3000 selects the first sample above 3600; if that sample is 4000, the combo
                    // box shows "40" and 40 is sent as the range. Integer division truncates, so
                    // 3650 would give 36.
                    baudRateDelayMs = this.FindSampleAboveThreshold(GetWaveDepthOutput(highData), baudRateDelayMs);
                    commandComboBox.Text = (baudRateDelayMs / 100).ToString();
                    SetControlRange(SounderConfig.DFControlCMD0, (uint)baudRateDelayMs / 100u);
                }
            }

            if (GetSounderChannelModel(SounderConfig.DFControlCMD0) != 1)
            {
                AddWaveFrame(lowEchoDisplay, lowData);
                if (Math.Abs(System.Environment.TickCount - lastLowTick) >= refreshInterval)
                {
                    lowEchoDisplay.Invalidate();
                    lastLowTick = System.Environment.TickCount;
                }

                if (GetStatusLabelIsAuto(autoGainLabel))
                {
                    SetStatusValue(autoGainLabel, GetWaveGain(lowData));
                }

                if (GetStatusLabelIsAuto(channel2BottomLabel))
                {
                    SetStatusValue(channel2BottomLabel, GetWavePower(lowData));
                }

                if (GetStatusLabelIsAuto(channel2ThresholdLabel))
                {
                    SetStatusValue(channel2ThresholdLabel, GetWaveThreshold(lowData));
                }

                if (IsAutoRange(SounderConfig.DFSounderSet))
                {
                    // In model 3 this runs after the high-channel block, so the low channel's
                    // choice overwrites the high one's, with the high result passed in as the
                    // current range.
                    baudRateDelayMs = this.FindSampleAboveThreshold(GetWaveDepthOutput(lowData), baudRateDelayMs);
                    commandComboBox.Text = (baudRateDelayMs / 100).ToString();
                    SetControlRange(SounderConfig.DFControlCMD0, (uint)baudRateDelayMs / 100u);
                }
            }

            isFrozen = false;
            // lastDepth comes from the low channel in model 2 and from the high channel in every
            // other model.
            lastDepth = GetSounderChannelModel(SounderConfig.DFControlCMD0) == 2 ? GetWaveDepthOutput(lowData) : GetWaveDepthOutput(highData);
        }

        /// <summary>
        /// 根据水深选择量程
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int FindSampleAboveThreshold(int e, int m)
        {
            // Picks the first entry of depthSamples that exceeds the measured depth plus a margin
            // (20% below 4000, 10% from 4000 up). Example: depth 3000 gives limit 3600, so the
            // first sample above 3600 is chosen. If none exceeds it, the candidate is the last one.
            int o = this.depthSamples[this.depthSamples.Count - 1];
            foreach (int num3 in this.depthSamples)
            {
                double limit;
                if (e < 4000)
                {
                    limit = e * 1.2;
                }
                else
                {
                    limit = e * 1.1;
                }
                if ((int)limit < num3)
                {
                    o = num3;
                    break;
                }
            }
            // A range at least as large as the current one takes effect at once and resets the
            // counter. A smaller one is adopted only after more than 100 consecutive smaller
            // candidates. Example: with m 5000 and candidate 3000, calls 1 to 100 return 5000 and
            // call 101 returns 3000.
            if (o >= m)
            {
                this.recordEndIndex = 0;
                return o;
            }
            this.recordEndIndex++;
            if (this.recordEndIndex > 100)
            {
                return o;
            }
            else
            {
                return m;
            }
        }

        /// <summary>
        /// 更新UDP波形图
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void UpdateForm(WaveData data)
        {
            // The context carries the form and the frame to HandleTick, which runs later on the UI
            // thread.
            DataUpdateContext context = new DataUpdateContext();
            context.Owner = this;
            context.data = data;
            if (this.isFrozen)
            {
                return;
            }
            // BeginInvoke needs a window handle, so frames arriving before the handle exists are
            // dropped, not posted.
            if (!this.IsHandleCreated)
            {
                return;
            }
            // The post is asynchronous: the receiving thread does not wait for the display work to
            // run.
            this.BeginInvoke(new EventHandler(context.HandleTick));
        }

        /// <summary>
        /// 更新面显示信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void UpdateDepthText(WaveData data)
        {
            // Depth output is in hundredths of a unit. Example: 1234 shows "12.34" plus the meter
            // suffix, or 1234 × 3.281 / 100 = "40.49" plus the foot suffix.
            var sb = new StringBuilder();
            sb.Append(GetDepthPrefix());
            if (GetParamRulerUnit(SounderConfig.DFSounderSet) == Unit.Meter)
            {
                sb.Append((GetWaveDepthOutput(data) / 100d).ToString("f2"));
                sb.Append(GetMeterSuffix());
            }
            else
            {
                sb.Append((GetWaveDepthOutput(data) * 3.281 / 100d).ToString("f2"));
                sb.Append(GetFootSuffix());
            }
            // Invalid depths still show their number, with the localized text for key 2022
            // appended.
            if (!IsWaveDepthValid(data))
            {
                sb.Append(GetLocalizedText(2022));
            }
            string text = sb.ToString();
            // High-frequency data goes to coordinateLabel in the high channel's box and
            // low-frequency data to depthUnitLabel in the low channel's, so dual mode fills both.
            if (GetWaveDataType(data) == WaveDataType.High)
            {
                coordinateLabel.Text = text;
            }
            else
            {
                depthUnitLabel.Text = text;
            }
        }

        /// <summary>
        /// 发送测深仪控制命令
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SendDFCmdToSounder(bool isSendTime = false)
        {
            DFSounderCMD data = new DFSounderCMD();
            // The command is built in three groups read from DFControlCMD0: shared control
            // settings, then the high-frequency parameters, then the low-frequency ones.
            CallSetControlParam(data,
                GetControlCommand(SounderConfig.DFControlCMD0),
                GetSounderChannelModel(SounderConfig.DFControlCMD0),
                GetPingRate(SounderConfig.DFControlCMD0),
                GetSoundSpeed(SounderConfig.DFControlCMD0),
                GetRange(SounderConfig.DFControlCMD0),
                GetValidRange(SounderConfig.DFControlCMD0),
                GetTrackGateRatio(SounderConfig.DFControlCMD0),
                GetShallowWaterAlarm(SounderConfig.DFControlCMD0),
                GetCalibratePlateDepth(SounderConfig.DFControlCMD0),
                GetCalibrateWidth(SounderConfig.DFControlCMD0),
                GetUpDataControlSwitch(SounderConfig.DFControlCMD0),
                GetParasResetSwitch(SounderConfig.DFControlCMD0));
            CallSetHParam(data,
                GetFrequencyH(SounderConfig.DFControlCMD0),
                GetPulseWidthH(SounderConfig.DFControlCMD0),
                GetPowerHigh(SounderConfig.DFControlCMD0),
                GetGainManualH(SounderConfig.DFControlCMD0),
                GetGainTvgH(SounderConfig.DFControlCMD0),
                GetGainTvHigh(SounderConfig.DFControlCMD0),
                GetPowerAbsorbSwitchH(SounderConfig.DFControlCMD0),
                GetElectricDetectSwitchH(SounderConfig.DFControlCMD0));
            CallSetLParam(data,
                GetFrequencyL(SounderConfig.DFControlCMD0),
                GetPulseWidthL(SounderConfig.DFControlCMD0),
                GetPowerLow(SounderConfig.DFControlCMD0),
                GetGainManualL(SounderConfig.DFControlCMD0),
                GetGainTvgL(SounderConfig.DFControlCMD0),
                GetGainTvLow(SounderConfig.DFControlCMD0),
                GetPowerAbsorbSwitchL(SounderConfig.DFControlCMD0),
                GetElectricDetectSwitchL(SounderConfig.DFControlCMD0));
            // The command is sent only when the ping rate is no greater than ten times
            // ComputeSampleInterval(). Otherwise the method returns and nothing is sent.
            if (GetPingRate(SounderConfig.DFControlCMD0) <= ComputeSampleInterval() * 10d)
            {
                // The trigger settings are set on the command after the three parameter groups and
                // just before it is encoded with isSendTime and sent over UDP.
                data.trigIn = GetTrigIn(SounderConfig.DFControlCMD0);
                data.trigOut = GetTrigOut(SounderConfig.DFControlCMD0);
                SendUdpCommand(dfUdpServer, CreateCmdDf(data, isSendTime));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeConnections()
        {
            dfUdpServer = new DFSounderUDP();
            // The same control port is used for both the local and the remote endpoint; only the
            // addresses differ.
            InitUdp(dfUdpServer, SounderConfig.DFPorts.DFLocalIPAdress.ToString(), SounderConfig.DFPorts.DFControlPort, SounderConfig.DFPorts.DFRemoteIPAdress.ToString(), SounderConfig.DFPorts.DFControlPort);

            // If the UDP link fails to start, the user is told and everything below is skipped: no
            // parameter handler, no refresh timer, no status change and no command.
            if (!StartUdp(dfUdpServer))
            {
                ShowMessageBox(GetResourceFour(), GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                return;
            }

            this.DFControlCMD0 = SounderConfig.DFControlCMD0;
            // PollDfControl is registered on the shared control parameters, so later changes to
            // them trigger it.
            AddParamChangeHandler(this.DFControlCMD0, new Action(PollDfControl));
            // Startup always forces channel model 1, the high-frequency-only mode, before the
            // refresh timer starts.
            SetSounderChannelModel(SounderConfig.DFControlCMD0, 1u);
            refreshTimer.Start();

            this.CurrentSounderStatus = SounderStatus.Sounding;

            // An initial command is sent only when a nonzero ping rate is configured.
            if (GetPingRate(SounderConfig.DFControlCMD0) != 0)
            {
                SendDFCmdToSounder(false);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StartWorkers()
        {
            // Processed frames from autoControl reach the form through RouteNewWaveData, while raw
            // data from the TCP server arrives through ReceiveDFData.
            this.autoControl.DataProcessComplete += this.RouteNewWaveData;

            dfTCPServer = new DFSounderTCP(SounderConfig.DFPorts.DFLocalIPAdress.ToString(), SounderConfig.DFPorts.DFDataPort);
            dfTCPServer.SocketArrive += this.ReceiveDFData;

            // The connection checker runs as a background thread, so it does not keep the process
            // alive. It copies the caller's culture settings so that formatting and resources
            // match the UI thread.
            dataThread = new Thread(this.CheckServerConnection);
            dataThread.IsBackground = true;
            dataThread.SetApartmentState(ApartmentState.STA);
            dataThread.Priority = ThreadPriority.Highest;
            dataThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            dataThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            dataThread.Start();
        }
    }
}
