/*
 * Wires the sounder form's runtime events: serial-port commands, theme colours, loading, periodic
 * command resends and shutdown. Loading reads parameters from the project directory, shows them in
 * the status labels, starts communication and sends the first command to the sounder. A one-minute
 * timer and the PingTimeIsZero event both resend that command while the ping rate in DFControlCMD0
 * is nonzero. Incoming serial bytes are either passed on to SendPtrForm as a message or turned
 * into play, stop or auto-control actions on this form. Closing stops the sounder, finishes
 * recording, releases ports and displays, and saves the parameters back to the project directory
 * that loading read from.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using HCollector.DataSturct;
using System.Threading;
using System.IO.Ports;
using QUADATIA.TalsaTec.SounderCollection;
using SounderGraph._1.WaveImage;
using static SounderMain.SounderForm;
namespace SounderMain
{
    public partial class DFSounderForm:HCollector.Controls.SkinForm
    {
        /// <summary>
        /// 接收设备数据事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSerialDataReceived(Object sender, SerialDataReceivedEventArgs e)
        {
            // Message id passed to SendPtrForm together with the command code.
            const uint wmHotKey = 0x0312;
            // ReadExisting drains everything buffered, but only the first byte below is used as
            // the command.
            receivedData = serialPort.ReadExisting();
            try
            {
                // The command is the numeric value of the first byte, so a byte of 108 selects the
                // auto-control branch. An empty read makes the indexing throw, and the empty catch
                // below drops that input.
                int command = int.Parse(Encoding.ASCII.GetBytes(receivedData)[0].ToString());
                switch (command)
                {
                    // Each of these codes goes to SendPtrForm's window unchanged rather than being
                    // handled here.
                    case 101:
                    case 102:
                    case 103:
                    case 104:
                    case 105:
                    case 107:
                    case 111:
                    case 112:
                    case 113:
                    case 114:
                    case 115:
                    case 116:
                    case 117:
                    case 118:
                    case 119:
                    case 120:
                    case 121:
                        SendWindowMessage(SendPtrForm.Handle, wmHotKey, command, 0);
                        break;

                    case 108:
                        // Auto control is skipped while a recording is being played back.
                        if (currentSounderStatus != SounderCollection._3.FunctionClass.SounderStatus.PlayingBack)
                        {
                            AutoControl();
                        }
                        break;

                    case 109:
                        // SerialPort raises DataReceived on a worker thread, so play and stop are
                        // marshalled to the UI thread. BeginInvoke needs a window handle and is
                        // only called once one exists.
                        if (IsHandleCreated)
                        {
                            BeginInvoke(new EventHandler(OnPlayClick));
                        }
                        break;

                    case 110:
                        if (IsHandleCreated)
                        {
                            BeginInvoke(new EventHandler(OnStopClick));
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 设置皮肤
        /// </summary>
        public void SetTheme()
        {
            // Three colours drive the theme: background for the form, toolbar and group boxes,
            // text colour for labels and ruler text, and survey colour for the echo displays.
            Color TBackgroundcolor = GetSurveyToolColor(HCollector.DataSturct.HiMaxSys.themestyle);
            Color TFontColor = GetTextForeColor(HCollector.DataSturct.HiMaxSys.themestyle);
            Color TSurveyColor = GetSurveyColor(HCollector.DataSturct.HiMaxSys.themestyle);
            this.BackColor = TBackgroundcolor;
            this.ForeColor = TFontColor;
            toolStrip.BackColor = TBackgroundcolor;
            foreach (ToolStripItem controlObject in toolStrip.Items)
            {
                controlObject.BackColor = TBackgroundcolor;
                controlObject.ForeColor = TFontColor;
            }
            channel1GroupBox.ForeColor = TFontColor;
            channel1GroupBox.BackColor = TBackgroundcolor;
            channel2GroupBox.ForeColor = TFontColor;
            channel2GroupBox.BackColor = TBackgroundcolor;
            // Both echo displays are given the same ruler and wave colours.
            SetEchoBackRulerColor(highEchoDisplay, TSurveyColor);
            SetEchoRulerTextColor(highEchoDisplay, TFontColor);
            SetEchoRulerScaleColor(highEchoDisplay, TFontColor);
            SetEchoBackWaveColor(highEchoDisplay, TSurveyColor);
            SetEchoBackRulerColor(lowEchoDisplay, TSurveyColor);
            SetEchoRulerTextColor(lowEchoDisplay, TFontColor);
            SetEchoRulerScaleColor(lowEchoDisplay, TFontColor);
            SetEchoBackWaveColor(lowEchoDisplay, TSurveyColor);
            // The overflow drop-down is a separate control and does not inherit the toolbar's
            // background.
            toolStrip.OverflowButton.DropDown.BackColor = TBackgroundcolor;
        }

        private void OnFormLoad(object e, EventArgs m)
        {
            // Parameters must be loaded before UpdateDisplayValues, which reads the loaded
            // configuration into the labels.
            LoadParam(GetDirectoryPath(GetCurrentProjectPath()));
            UpdateDisplayValues();
            LayoutToolStrip();
            InitializeEventHandlers();
            InitCommunicate();
            QUADATIA.TalsaTec.SounderCollection.DFDataStruct.PingTimeIsZero += new Action(OnPingTimeIsZero);
            // The timer is only a local variable, but it keeps firing every 60000 ms, which is one
            // minute.
            System.Windows.Forms.Timer labelUpDataTimer = new System.Windows.Forms.Timer();
            labelUpDataTimer.Tick += new EventHandler(OnPollTimerTick);
            labelUpDataTimer.Interval = 60000;
            labelUpDataTimer.Start();
            // The first command is sent after communication has been initialised on the line
            // above.
            SendDFCmdToSounder(true);
            autoCatchButton.PerformClick();
            if (HCollector.DataSturct.HiMaxSys.SoftwareTypeDsg == HCollector.DataSturct.HiMaxSysDsg.H11)
            {
                SyncToolStripChecks();
                maxRangeTextBox.Enabled = false;
                minRangeTextBox.Enabled = false;
                // The ruler range is divided by 100 for display, so a Max of 2550 shows as
                // "25.50". The boxes are read-only in this software type.
                maxRangeTextBox.Text = (GetRulerRange(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFSounderSet).Max / 100d).ToString("0.00");
                minRangeTextBox.Text = (GetRulerRange(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFSounderSet).Min / 100d).ToString("0.00");
            }
        }

        private void OnPingTimeIsZero()
        {
            // A nonzero ping rate means the sounder should keep pinging, so the command is resent.
            // Any exception is swallowed.
            try { if (GetPingRate(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0) != 0u) SendDFCmdToSounder(true); } catch { }
        }

        private void OnPollTimerTick(Object sender, EventArgs e)
        {
            // The one-minute resend happens only while the ping rate is nonzero.
            if (GetPingRate(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0) != 0u)
            {
                SendDFCmdToSounder(true);
            }
        }

        /// <summary>
        /// Marking the wheel event handled stops the control from acting on the wheel. The cast
        /// expects the HandledMouseEventArgs that WinForms supplies for wheel events.
        /// </summary>
        private void SuppressMouseWheel(object e, MouseEventArgs m)
        {
            (m as HandledMouseEventArgs).Handled = true;
        }

        /// <summary>
        /// 界面数据实时更新
        /// </summary>
        private void UpdateDisplayValues()
        {
            int value;

            // Power is shown offset by 185, so a stored value of 200 appears as 15.
            value = (int)GetPowerHigh(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0) - 185;
            SetStatusCapText(channel1BottomLabel, GetPowerCaption());
            SetStatusToolTipText(channel1BottomLabel, GetPowerCaption());
            SetStatusValue(channel1BottomLabel, value);
            SetStatusIsAuto(channel1BottomLabel, true);

            value = (int)GetGainTvHigh(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0);
            SetStatusCapText(channel1TopLabel, GetGainCaption());
            SetStatusToolTipText(channel1TopLabel, GetGainCaption());
            SetStatusValue(channel1TopLabel, value);
            SetStatusIsAuto(channel1TopLabel, true);

            value = (int)GetPowerLow(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0) - 185;
            SetStatusCapText(channel2BottomLabel, GetPowerCaption());
            SetStatusToolTipText(channel2BottomLabel, GetPowerCaption());
            SetStatusValue(channel2BottomLabel, value);
            SetStatusIsAuto(channel2BottomLabel, true);

            // The low-channel gain is shown in autoGainLabel.
            value = (int)GetGainTvLow(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0);
            SetStatusCapText(autoGainLabel, GetGainCaption());
            SetStatusToolTipText(autoGainLabel, GetGainCaption());
            SetStatusValue(autoGainLabel, value);
            SetStatusIsAuto(autoGainLabel, true);

            commandComboBox.Text = GetRange(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0).ToString();

            // Threshold values come from DFAutoControl, not from DFControlCMD0.
            value = GetThresholdHigh(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl);
            SetStatusValue(channel2MiddleLabel, value);
            SetStatusCapText(channel2MiddleLabel, GetThresholdCaption());
            SetStatusToolTipText(channel2MiddleLabel, GetThresholdCaption());
            SetStatusIsAuto(channel2MiddleLabel, true);

            value = GetThresholdLow(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl);
            SetStatusValue(channel2ThresholdLabel, value);
            SetStatusCapText(channel2ThresholdLabel, GetThresholdCaption());
            SetStatusToolTipText(channel2ThresholdLabel, GetThresholdCaption());
            SetStatusIsAuto(channel2ThresholdLabel, true);

            // With auto range set, clicking ioFormButton brings the form into the same state as a
            // manual click would.
            if (IsAutoRange(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFSounderSet))
            {
                ioFormButton.PerformClick();
            }
        }
        private void OnFormClosed(object e, FormClosedEventArgs m)
        {
            // Control command 4 is stored before the final send, so the last message to the
            // sounder carries it.
            SetControlCommand(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0, 4u);
            if (GetPingRate(QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0) != 0u) SendDFCmdToSounder(false);
            if (workerThread != null) workerThread.Abort();
            // Recorded data is written before the track buffer is cleared on the next line.
            EndRecord();//写入数据
            if (trackInfoBuffeRecord.Count > 0) trackInfoBuffeRecord.Clear();
            DisposeOutputSerial();//关闭串口
            DisposeCommunicate();
            // Parameters are saved to the same project directory that OnFormLoad read from.
            SaveParamFile(GetDirectoryPath(GetCurrentProjectPath()));
            if (highEchoDisplay != null && !GetPrinterIsClosed(highEchoDisplay.printDataFusion)) ClosePrinter(highEchoDisplay.printDataFusion);
            if (highEchoDisplay != null) DisposeEchoDisplay(highEchoDisplay);
            if (lowEchoDisplay != null) DisposeEchoDisplay(lowEchoDisplay);
            UnregisterHotKey(Handle);
            // The device serial port is closed last, after the hot key is unregistered.
            serialPort.Close();
        }
    }
}
