/*
 * Handles the main measurement form's reaction to resizing and moving, the high- and low-frequency
 * auto power, gain and threshold settings, forced printing, and the fixed-depth marking and
 * auto-range buttons. Resizing sizes the two echo group boxes according to the sounder model and
 * display orientation, then repaints both echo displays. Each auto-setting method copies a label's
 * auto flag into the shared configuration and then sends that configuration to the instrument.
 * Printing runs on a single background thread, and Printstaus connects the start, resume, ready
 * and stop methods. CreatePrintForm must run before any method that uses printForm.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RendaTo;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;
using static SounderMain.DFSounderForm;

namespace SounderMain
{

    /// <summary>
    /// 主测量窗体
    /// </summary>
    public partial class SounderForm : HCollector.Controls.SkinForm
    {
        #region 主窗体
        /// <summary>
        /// 窗体的尺寸发生改变时，布局的主测量窗体
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void ArrangeLayout(object e, EventArgs m)
        {
            #region 调整位置
            // The layout depends on the sounder model, and in Double mode also on whether the two
            // panels sit side by side or one above the other.
            switch (GetSounderModel(QUADATIA.TalsaTec.SounderCollection.SounderConfig.SounderSet))
            {
                case SounderModle.Double:
                    {
                        if (GetIsAcross(QUADATIA.TalsaTec.SounderCollection.SounderConfig.ShowSet))
                        {
                            // Side by side, each box is half the client width and the full height
                            // below the toolbar, each less 3. For example, a 1000x700 client with
                            // a 30-pixel toolbar gives 497x667 boxes, with the bottom group placed
                            // at (497, 30).
                            statusGroupBox.Size = new System.Drawing.Size(this.ClientSize.Width / 2 - 3, this.ClientSize.Height - this.toolStrip.Height - 3);
                            bottomGroup.Size = statusGroupBox.Size;
                            bottomGroup.Location = new System.Drawing.Point(statusGroupBox.Width, this.toolStrip.Height);
                            panelHeight = this.Width;
                            // The body height is the toolbar plus twice the box height.
                            bodyHeight = this.toolStrip.Height + statusGroupBox.Height * 2;
                        }
                        else
                        {
                            // Stacked, each box takes the full width and half of the height below
                            // the toolbar, each less 3. For example, a 1000x700 client with a
                            // 30-pixel toolbar gives 997x332 boxes, with the bottom group placed
                            // at y = 30 + 332 = 362.
                            statusGroupBox.Size = new System.Drawing.Size(this.ClientSize.Width - 3, (this.ClientSize.Height - this.toolStrip.Height) / 2 - 3);
                            bottomGroup.Size = statusGroupBox.Size;
                            bottomGroup.Location = new System.Drawing.Point(0, this.toolStrip.Height + statusGroupBox.Height);
                            panelHeight = this.Width * 2;
                            bodyHeight = this.Height;
                        }
                        break;
                    }
                case SounderModle.Single:
                    {
                        // In Single mode the status box fills the whole area below the toolbar.
                        // The bottom group gets the same size, but its location is not changed
                        // here.
                        statusGroupBox.Size = new System.Drawing.Size(this.ClientSize.Width - 3, this.ClientSize.Height - this.toolStrip.Height - 3);
                        bottomGroup.Size = statusGroupBox.Size;
                        panelHeight = this.Width * 2;
                        // Doubles the height below the toolbar and adds the toolbar height back.
                        bodyHeight = (this.Height - this.toolStrip.Height) * 2 + this.toolStrip.Height;
                        break;
                    }
            }
            #endregion

            // The IO form is repositioned only when it exists, so resizing before it is created
            // does nothing here.
            if (ioForm != null)
            {
                SetIoFormLoc();
            }

            // Both displays are invalidated so they repaint at the new size.
            echoDisplay.Invalidate();
            bottomEchoDisplay.Invalidate();
        }

        /// <summary>
        /// 窗体的位置发生改变时，减少Io的窗体的闪烁
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void HandleLocationChanged(object e, EventArgs m)
        {
            //通过重设参数窗体的位置，减少窗体移动重绘导致的Io窗体闪烁
            if (ioForm != null)
            {
                SetIoFormLoc();
            }
        }

        /// <summary>
        /// 高频自动功率
        /// </summary>
        private void ApplyAutoPowerState()
        {
            //回放时不设置仪器
            if (CurrentSounderStatus == SounderCollection._3.FunctionClass.SounderStatus.PlayingBack)
            {
                return;
            }

            // The flag is stored in the high-frequency control object before SetAutoPower is
            // called with it, so the call sees the new flag. The label value is cast to int, which
            // drops any fraction.
            QUADATIA.TalsaTec.SounderCollection.SounderConfig.H_AutoControl.IsAutoPower = IsLabelAuto(autoPowerLabel);
            SetAutoPower(QUADATIA.TalsaTec.SounderCollection.SounderConfig.H_AutoControl, (int)GetLabelValue(autoPowerLabel));
        }

        /// <summary>
        /// 高频自动增益
        /// </summary>
        private void ApplyAutoGainState()
        {
            //自动增益
            if (CurrentSounderStatus == SounderCollection._3.FunctionClass.SounderStatus.PlayingBack)
            {
                return;
            }

            QUADATIA.TalsaTec.SounderCollection.SounderConfig.H_AutoControl.IsAutoGain = IsLabelAuto(autoGainLabel);
            SetAutoGain(QUADATIA.TalsaTec.SounderCollection.SounderConfig.H_AutoControl, (int)GetLabelValue(autoGainLabel));
        }

        /// <summary>
        /// 高频自动阈值
        /// </summary>
        private void ApplyAutoThresholdState()
        {
            //自动阈值
            if (CurrentSounderStatus == SounderCollection._3.FunctionClass.SounderStatus.PlayingBack)
            {
                return;
            }

            QUADATIA.TalsaTec.SounderCollection.SounderConfig.H_AutoControl.IsAutoThreshold = IsLabelAuto(autoThresholdLabel);
            SetAutoThreshold(QUADATIA.TalsaTec.SounderCollection.SounderConfig.H_AutoControl, (int)GetLabelValue(autoThresholdLabel));
        }

        /// <summary>
        /// 低频自动功率
        /// </summary>
        private void ApplyLeftAutoPowerState()
        {
            //自动功率
            if (CurrentSounderStatus == SounderCollection._3.FunctionClass.SounderStatus.PlayingBack)
            {
                return;
            }

            // The low-frequency methods read the bottom labels: the third gives power, the second
            // gives gain and the first gives threshold.
            QUADATIA.TalsaTec.SounderCollection.SounderConfig.L_AutoControl.IsAutoPower = IsLabelAuto(bottomThirdLabel);
            SetAutoPower(QUADATIA.TalsaTec.SounderCollection.SounderConfig.L_AutoControl, (int)GetLabelValue(bottomThirdLabel));
        }

        /// <summary>
        /// 低频自动增益
        /// </summary>
        private void ApplyLeftAutoGainState()
        {
            //自动增益
            if (CurrentSounderStatus == SounderCollection._3.FunctionClass.SounderStatus.PlayingBack)
            {
                return;
            }

            QUADATIA.TalsaTec.SounderCollection.SounderConfig.L_AutoControl.IsAutoGain = IsLabelAuto(bottomSecondLabel);
            SetAutoGain(QUADATIA.TalsaTec.SounderCollection.SounderConfig.L_AutoControl, (int)GetLabelValue(bottomSecondLabel));
        }

        /// <summary>
        /// 低频自动阈值
        /// </summary>
        private void ApplyLeftAutoThresholdState()
        {
            //自动阈值
            if (CurrentSounderStatus == SounderCollection._3.FunctionClass.SounderStatus.PlayingBack)
            {
                return;
            }

            QUADATIA.TalsaTec.SounderCollection.SounderConfig.L_AutoControl.IsAutoThreshold = IsLabelAuto(bottomFirstLabel);
            SetAutoThreshold(QUADATIA.TalsaTec.SounderCollection.SounderConfig.L_AutoControl, (int)GetLabelValue(bottomFirstLabel));
        }
        #endregion

        #region 强制打印
        /// <summary>
        /// 打印窗体显示在容器中
        /// </summary>
        private void ShowPrintFormInContainer(object e, EventArgs m)
        {
            // TopLevel must be false before SetParent places the form inside the container window.
            // The form is shown at a fixed point (400, 400).
            printForm.Location = new Point(400, 400);
            printForm.TopLevel = false;
            SetParent(printForm.Handle, ContainerHandle);
            printForm.Show();
        }

        /// <summary>
        /// 启动强制打印
        /// </summary>
        public void StartPrintThread()
        {
            // The status becomes Printing even when a thread is already running, which is how
            // ResumePrinting restarts printing without starting a second thread.
            Printstaus = PrintStatus.Printing;

            // At most one print thread runs at a time; a new one is made only when none exists or
            // the last has finished. As a background thread, it does not keep the process alive on
            // exit.
            if (communicationThread == null || !communicationThread.IsAlive)
            {
                communicationThread = new Thread(PrintFusionData);
                communicationThread.IsBackground = true;
                communicationThread.Start();
            }
        }

        /// <summary>
        /// 初始化打印窗体
        /// </summary>
        private void CreatePrintForm()
        {
            printForm = new PrintForm();
            // Registers UpdatePrinterConnection as the handler for changes to the print form's
            // command.
            AddPrintFormCmdChangedHandler(printForm, new Action(UpdatePrinterConnection));
        }

        /// <summary>
        /// 打印动作完成
        /// </summary>
        private void SetPrintStatusReady()
        {
            // Stoping is sticky: neither this method nor ResumePrinting leaves it. Only
            // StartPrintThread overwrites it.
            if (Printstaus != PrintStatus.Stoping)
            {
                Printstaus = PrintStatus.Ready;
            }
        }

        /// <summary>
        /// 继续打印
        /// </summary>
        private void ResumePrinting()
        {
            if (Printstaus != PrintStatus.Stoping)
            {
                StartPrintThread();
            }
        }

        /// <summary>
        /// 停止打印
        /// </summary>
        private void StopPrinting()
        {
            // The printer is closed before the status changes, so ResumePrinting and
            // SetPrintStatusReady ignore later calls.
            ClosePrinter(echoDisplay.printDataFusion);
            Printstaus = PrintStatus.Stoping;
        }

        /// <summary>
        /// 打印线程节拍
        /// </summary>
        private void RunPrintJob()
        {
            // If the printer fails to open, a message box is shown on the default desktop and the
            // print form is not marked as connected.
            if (!OpenPrinter(echoDisplay.printDataFusion))
            {
                System.Windows.Forms.MessageBox.Show(GetPrimaryResource(), (string)GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                return;
            }

            // An active Printing status is kept; any other status, including Stoping, becomes
            // Ready.
            if (Printstaus != PrintStatus.Printing)
            {
                Printstaus = PrintStatus.Ready;
            }

            SetPrintFormIsConnect(printForm, true);
        }
        #endregion

        #region 分深度
        /// <summary>
        /// 标记按钮点击,主界面
        /// </summary>
        private void OnSounderDataChanged(object e, EventArgs m)
        {
            if (markButton.Checked)
            {
                // Checking the mark button arms depth marking, which shows a cross cursor on the
                // echo display. The synced flag follows the pending flag.
                isDepthPending = true;
                markButton.ForeColor = Color.Orange;
                echoDisplay.Cursor = Cursors.Cross;
                isDepthSynced = isDepthPending;
            }
            else
            {
                isDepthPending = false;
                // Unchecking also clears the chosen depth to 0.
                fixedDepth = 0d;
                markButton.ForeColor = GetTextForeColor(HiMaxSys.themestyle);
                echoDisplay.Cursor = Cursors.Default;
                isDepthSynced = isDepthPending;
            }
        }

        /// <summary>
        /// 更新定深范围
        /// </summary>
        /// <param name="_isbb"></param>
        /// <param name="_fixdepth"></param>
        /// <param name="_precent"></param>
        private void UpdateDepthRange(bool _isbb, double _fixdepth, double _precent)
        {
            // The draft is divided by 100 before it is subtracted, so it is in hundredths of the
            // depth unit.
            _fixdepth -= GetDraft(QUADATIA.TalsaTec.SounderCollection.SounderConfig.SounderSet) / 100d;

            // _precent is added and subtracted as an absolute offset, and the bounds are scaled by
            // 100. For example, a depth of 5.0 with a draft of 50 gives 4.5, and a _precent of 0.2
            // then gives Range(430, 470).
            double range_min = (_fixdepth - _precent);
            double range_max = (_fixdepth + _precent);
            depthRange = new Range(range_min * 100, range_max * 100);

            isDepthSynced = _isbb;
        }

        /// <summary>
        /// 图像上点击确定定深的深度
        /// </summary>
        private void OnDepthMouseAdjust(object e, System.Windows.Forms.MouseEventArgs m)
        {
            Point point = m.Location;

            double _pos = point.Y;
            int height = echoDisplay.Height;
            // Maps the click's Y position linearly from 0 up to the display height onto the ruler
            // Min..Max, then divides by 100. For example, with Min 0, Max 2000, a height of 400
            // and Y = 100, the result is 500 / 100 = 5.0.
            fixedDepth = (GetSounderRulerRange(QUADATIA.TalsaTec.SounderCollection.SounderConfig.SounderSet).Min + _pos / height * (GetSounderRulerRange(QUADATIA.TalsaTec.SounderCollection.SounderConfig.SounderSet).Max - GetSounderRulerRange(QUADATIA.TalsaTec.SounderCollection.SounderConfig.SounderSet).Min)) / 100d;
            // Subtracts the draft in the same way as UpdateDepthRange, so a draft of 50 turns 5.0
            // into 4.5.
            fixedDepth -= GetDraft(QUADATIA.TalsaTec.SounderCollection.SounderConfig.SounderSet) / 100d;
        }

        /// <summary>
        /// 自动量程按钮状态
        /// </summary>
        private void UpdateToolbarButtons(object e, EventArgs m)
        {
            // Checked turns on the automatic ruler range and shows the button in orange with the
            // secondary text. Unchecked turns it off and restores the theme color and the tertiary
            // text.
            if (resetButton.Checked)
            {
                SetAutoRulerRange(QUADATIA.TalsaTec.SounderCollection.SounderConfig.SounderSet, true);
                resetButton.ForeColor = Color.Orange;
                resetButton.Text = GetSecondaryResource();
            }
            else
            {
                SetAutoRulerRange(QUADATIA.TalsaTec.SounderCollection.SounderConfig.SounderSet, false);
                resetButton.ForeColor = GetTextForeColor(HiMaxSys.themestyle);
                resetButton.Text = GetTertiaryResource();
            }
        }
        #endregion
    }
}
