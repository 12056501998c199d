/*
 * Keeps the form's automatic-control labels, configuration values, split layout and companion
 * windows in step. RefreshAutoStatus copies SounderConfig values into six channel labels, and the
 * SaveAuto methods write three of them back; during playback both directions are skipped.
 * UpdateSplitterLayout picks which panels show from the channel mode, then repositions ioForm.
 * WndProc turns WM_HOTKEY messages into forwards to SendPtrForm, a local auto toggle, or queued
 * play/stop clicks.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using SounderCollection._3.FunctionClass;
using QUADATIA.TalsaTec.SounderCollection;
using static SounderMain.SounderForm;

namespace SounderMain
{
    public partial class DFSounderForm : SkinForm
    {
        //自动控制
        protected void AutoControl()
        {
            // Toggle rule: if the four checked labels are all already auto, every label is
            // switched to manual. Otherwise, even if just one of the four is manual, all six are
            // forced to auto. The two middle/threshold labels are never checked; they just follow
            // the others.
            bool isMultiPlus = true;
            if (channel1TopLabel.IsAuto && autoGainLabel.IsAuto)
            {
                if (channel1BottomLabel.IsAuto && channel2BottomLabel.IsAuto)
                    isMultiPlus = false;
            }
            if (isMultiPlus)
            {
                channel1TopLabel.IsAuto = true;
                autoGainLabel.IsAuto = true;
                channel1BottomLabel.IsAuto = true;
                channel2BottomLabel.IsAuto = true;
                channel2MiddleLabel.IsAuto = true;
                channel2ThresholdLabel.IsAuto = true;
            }
            else
            {
                channel1TopLabel.IsAuto = false;
                autoGainLabel.IsAuto = false;
                channel1BottomLabel.IsAuto = false;
                channel2BottomLabel.IsAuto = false;
                channel2MiddleLabel.IsAuto = false;
                channel2ThresholdLabel.IsAuto = false;
            }
        }

        #region 帧的颜色
        /// <summary>
        /// Builds 12 colours evenly stepped from ColorSingal[0] to ColorSingal[11], always fully
        /// opaque.
        /// </summary>
        private Color[] BuildColorGradient()
        {
            Color[] colors = new Color[12];
            for (int i = 0; i < 12; i++)
            {
                // Integer division truncates each step toward zero, so the last entry can fall
                // short of ColorSingal[11]: with R going 0 to 255 the step is 23, and colors[11].R
                // is 253, not 255.
                int R = (SounderConfig.ColorSet.ColorSingal[11].R - SounderConfig.ColorSet.ColorSingal[0].R) / 11;
                int G = (SounderConfig.ColorSet.ColorSingal[11].G - SounderConfig.ColorSet.ColorSingal[0].G) / 11;
                int B = (SounderConfig.ColorSet.ColorSingal[11].B - SounderConfig.ColorSet.ColorSingal[0].B) / 11;
                colors[i] = Color.FromArgb(255, SounderConfig.ColorSet.ColorSingal[0].R + R * i, SounderConfig.ColorSet.ColorSingal[0].G + G * i, SounderConfig.ColorSet.ColorSingal[0].B + B * i);
            }
            return colors;
        }
        #endregion

        #region 刷新自动状态
        /// <summary>
        /// 刷新各通道的自动状态和参数显示
        /// </summary>
        private void RefreshAutoStatus()
        {
            // During playback the labels keep whatever they currently show and the configuration
            // is not read.
            if (CurrentSounderStatus == SounderStatus.PlayingBack)
                return;

            // Power labels display the stored value minus 185 (PowerH 200 shows as 15);
            // SaveAutoPowerHigh/Low add 185 back, so both sides must change together.
            channel1BottomLabel.IsAuto = SounderConfig.DFAutoControl.IsAutoPowerH;
            channel1BottomLabel.Value = (int)SounderConfig.DFControlCMD0.PowerH - 185;
            channel1TopLabel.IsAuto = SounderConfig.DFAutoControl.IsAutoGainTVGBH;
            channel1TopLabel.Value = SounderConfig.DFControlCMD0.GainTVGBH;
            channel2MiddleLabel.IsAuto = SounderConfig.DFAutoControl.IsAutoThresholdH;
            channel2MiddleLabel.Value = SounderConfig.DFAutoControl.ThresholdH;
            channel2BottomLabel.IsAuto = SounderConfig.DFAutoControl.IsAutoPowerL;
            channel2BottomLabel.Value = (int)SounderConfig.DFControlCMD0.PowerL - 185;
            autoGainLabel.IsAuto = SounderConfig.DFAutoControl.IsAutoGainTVGBL;
            autoGainLabel.Value = SounderConfig.DFControlCMD0.GainTVGBL;
            channel2ThresholdLabel.IsAuto = SounderConfig.DFAutoControl.IsAutoThresholdL;
            channel2ThresholdLabel.Value = SounderConfig.DFAutoControl.ThresholdL;
        }
        #endregion

        #region 更换数据输出窗口位置
        /// <summary>
        /// Only repositions when the data output window exists.
        /// </summary>
        void OnMoveIoForm(object sender, EventArgs e)
        {
            if (ioForm != null)
                SetIoFormLoc();
        }

        //同步数据输出窗口的显示
        private void ShowIoForm(object sender, EventArgs e)
        {
            // Mirrors this form's visibility onto ioForm, but only once ioForm has a window
            // handle.
            if (ioForm != null && ioForm.IsHandleCreated)
                ioForm.Visible = this.Visible;
        }
        #endregion

        //更改浮动工具栏的显示位置
        private void LayoutToolStrip()
        {
            // Halves the client area and then adds the tool strip back. Example: a clientHeight of
            // 600 with a 40-pixel strip gives zoom 280 and a client height of 320.
            int zoom = (clientHeight - toolStrip.Height) / 2;
            this.ClientSize = new Size(clientWidth / 2, zoom + toolStrip.Height);
            toolStrip.Location = new Point(0, 0);
        }

        //隐藏显示数据区域
        private void UpdateSplitterLayout()
        {
            // Runs only for the DF sounder software type and only after the handle exists. Resize
            // events can fire before that, and changing the splitter then is avoided.
            if (HiMaxSys.SoftwareType != HiMaxType.DFSounder)
                return;

            if (!this.IsHandleCreated)
                return;

            // Channel mode 3 shows both panels, mode 1 only Panel1, mode 2 only Panel2; any other
            // value leaves the collapse state as it was.
            if (SounderConfig.DFControlCMD0.SounderChannelModle == 3u)
            {
                this.mainSplitContainer.Panel1Collapsed = false;
                this.mainSplitContainer.Panel2Collapsed = false;

                if (SounderConfig.ShowSet.IsAcross)
                {
                    // The splitter is re-centred only when its current distance lies strictly
                    // inside the allowed range; otherwise the distance is left as is before the
                    // orientation changes.
                    if (mainSplitContainer.SplitterDistance > mainSplitContainer.Panel1MinSize
                        && mainSplitContainer.SplitterDistance < mainSplitContainer.Width - mainSplitContainer.Panel2MinSize)
                        this.mainSplitContainer.SplitterDistance = mainSplitContainer.Width / 2;

                    this.mainSplitContainer.Orientation = Orientation.Vertical;
                }
                else
                {
                    // A zero height (for example while minimized) would give a zero splitter
                    // distance, so centring is skipped then.
                    if (mainSplitContainer.Height > 0)
                        this.mainSplitContainer.SplitterDistance = mainSplitContainer.Height / 2;

                    this.mainSplitContainer.Orientation = Orientation.Horizontal;
                }
            }
            else if (SounderConfig.DFControlCMD0.SounderChannelModle == 1u)
            {
                this.mainSplitContainer.Panel1Collapsed = false;
                this.mainSplitContainer.Panel2Collapsed = true;
            }
            else if (SounderConfig.DFControlCMD0.SounderChannelModle == 2u)
            {
                this.mainSplitContainer.Panel1Collapsed = true;
                this.mainSplitContainer.Panel2Collapsed = false;
            }

            // ioForm is repositioned after the panels change so it tracks the new layout.
            if (ioForm == null)
                return;

            SetIoFormLoc();
        }

        void OnResizeLayout(object sender, EventArgs e)
        {
            UpdateSplitterLayout();
        }

        #region 通过消息处理通信和自动控制
        /// <summary>
        /// 处理程序通信和自动控制的消息
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // 0x0312 is WM_HOTKEY, and WParam carries the hotkey id. Ids not listed here, such as
            // 106, get no special handling.
            if (m.Msg == 0x0312)
            {
                switch (m.WParam.ToInt32())
                {
                    case 101:
                        // Each of these cases forwards the same hotkey id to SendPtrForm as a
                        // WM_HOTKEY message, so the receiving window handles it as if it had been
                        // pressed there. SendWindowMessage blocks until that window returns.
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 101, 0);
                        break;
                    case 102:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 102, 0);
                        break;
                    case 103:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 103, 0);
                        break;
                    case 104:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 104, 0);
                        break;
                    case 105:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 105, 0);
                        break;
                    case 107:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 107, 0);
                        break;
                    case 108:
                        // Runs AutoControl synchronously on the UI thread, and only when not
                        // playing back.
                        if (currentSounderStatus != SounderStatus.PlayingBack)
                            AutoControl();
                        break;
                    case 109:
                        // BeginInvoke posts the click handler so it runs after this message
                        // returns rather than inside WndProc.
                        if (this.IsHandleCreated)
                            this.BeginInvoke(new EventHandler(OnPlayClick));
                        break;
                    case 110:
                        if (this.IsHandleCreated)
                            this.BeginInvoke(new EventHandler(OnStopClick));
                        break;
                    case 111:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 111, 0);
                        break;
                    case 112:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 112, 0);
                        break;
                    case 113:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 113, 0);
                        break;
                    case 114:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 114, 0);
                        break;
                    case 115:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 115, 0);
                        break;
                    case 116:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 116, 0);
                        break;
                    case 117:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 117, 0);
                        break;
                    case 118:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 118, 0);
                        break;
                    case 119:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 119, 0);
                        break;
                    case 120:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 120, 0);
                        break;
                    case 121:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x0312u, 121, 0);
                        break;
                }
            }
            // Reached for every message, including handled hotkeys, so default processing always
            // follows.
            base.WndProc(ref m);
        }

        #endregion

        #region 拖拽窗体
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        //移动窗体
        private void OnCaptionDragStart(object sender, MouseEventArgs e)
        {
            // Mouse capture is released first so the system move command can take over the mouse.
            ReleaseCapture();
            // 0x0112 is WM_SYSCOMMAND; 0xF012 asks Windows to drag the form with the mouse as if
            // its caption bar were held.
            SendWindowMessage(this.Handle, 0x0112u, 0xF012, 0);
        }

        //点击浮动工具栏
        private void OnToolStripMouseDown(object sender, MouseEventArgs e)
        {
            // Gives the floating tool strip focus on click so its items respond.
            toolStrip.Focus();
        }

        //点击浮动工具栏
        private void OnToolStripRefresh(object sender, EventArgs e)
        {
            toolStrip.Focus();
        }
        #endregion

        #region 保存自动参数
        private void SaveAutoPowerHigh()
        {
            // The save methods mirror RefreshAutoStatus and, like it, skip playback, so replayed
            // values never overwrite the live configuration.
            if (CurrentSounderStatus == SounderStatus.PlayingBack)
                return;

            SounderConfig.DFAutoControl.IsAutoPowerH = channel1BottomLabel.IsAuto;
            // Reverses the display offset: a label value of 15 is stored as PowerH 200.
            SounderConfig.DFControlCMD0.PowerH = (uint)channel1BottomLabel.Value + 185u;
        }

        private void SaveAutoPowerLow()
        {
            if (CurrentSounderStatus == SounderStatus.PlayingBack)
                return;

            SounderConfig.DFAutoControl.IsAutoPowerL = channel2BottomLabel.IsAuto;
            SounderConfig.DFControlCMD0.PowerL = (uint)channel2BottomLabel.Value + 185u;
        }

        private void SaveAutoGainHigh()
        {
            if (CurrentSounderStatus == SounderStatus.PlayingBack)
                return;

            SounderConfig.DFAutoControl.IsAutoGainTVGBH = channel1TopLabel.IsAuto;
            // Gain is stored without any offset, matching how RefreshAutoStatus shows it.
            SounderConfig.DFControlCMD0.GainTVGBH = (uint)channel1TopLabel.Value;
        }
        #endregion
    }
}
