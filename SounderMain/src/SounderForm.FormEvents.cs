/*
 * Runs the sounder window's lifecycle and UI events. On load it reads the config from the project
 * directory, fills the status labels, sets up communication and clicks the connect and reset
 * buttons. Only for the HiMAXIII_H software type does it then show read-only range boxes. Four
 * handlers step both echo displays, copy the top display's ruler range into
 * SounderConfig.SounderSet and show it again in the two text boxes. On close it stops
 * communication, saves the config to the same directory and releases the displays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using SounderCollection._1.Controls.NewLabel;
using QUADATIA.TalsaTec.SounderCollection;
using static SounderMain.DFSounderForm;

namespace SounderMain
{
    public partial class SounderForm : SkinForm
    {
        private void OnFormLoad(object sender, EventArgs e)
        {
            LoadSounderConfig(GetDirectoryPath(GetCurrentProjectPath()));
            RefreshAutoControlLabels();
            InitializeSounder();
            SubscribeConfigEvents();
            InitCommunicate();
            // PerformClick runs each button's Click handler only after InitCommunicate has run. A
            // Button raises Click this way only when it can be selected.
            connectButton.PerformClick();
            resetButton.PerformClick();
            // For every other software type the load ends here, and the range controls keep their
            // designer state.
            if (HiMaxSys.SoftwareTypeDsg != HiMaxSysDsg.HiMAXIII_H)
            {
                return;
            }
            SetEnabledStates();
            // Both boxes are disabled, so they only display the ruler range.
            markTextBox.Enabled = false;
            countTextBox.Enabled = false;
            // Stored range values are divided by 100 and shown with one decimal, so a Min of 1250
            // shows as "12.5" in the current culture's format.
            countTextBox.Text = (GetSounderRulerRange(SounderConfig.SounderSet).Min / 100.0d).ToString("F1");
            markTextBox.Text = (GetSounderRulerRange(SounderConfig.SounderSet).Max / 100.0d).ToString("F1");
        }

        private void SetEnabledStates()
        {
            applyButton.Visible = markLabel.Visible = countLabel.Visible = markTextBox.Visible = countTextBox.Visible = true;
        }

        private void RefreshAutoControlLabels()
        {
            #region all
            // The top three labels read H_AutoControl and the bottom three read L_AutoControl.
            // Each label gets the caption, level and auto flag of one setting.
            ShowAutoState(autoPowerLabel, GetPowerCaption(),
                GetAutoControlPower(SounderConfig.H_AutoControl), SounderConfig.H_AutoControl.IsAutoPower);
            ShowAutoState(autoGainLabel, GetGainCaption(),
                GetAutoControlGain(SounderConfig.H_AutoControl), SounderConfig.H_AutoControl.IsAutoGain);
            ShowAutoState(autoThresholdLabel, GetThresholdCaption(),
                GetAutoControlThreshold(SounderConfig.H_AutoControl), SounderConfig.H_AutoControl.IsAutoThreshold);

            // The bottom labels run in reverse order: the third shows power and the first shows
            // threshold.
            ShowAutoState(bottomThirdLabel, GetPowerCaption(),
                GetAutoControlPower(SounderConfig.L_AutoControl), SounderConfig.L_AutoControl.IsAutoPower);
            ShowAutoState(bottomSecondLabel, GetGainCaption(),
                GetAutoControlGain(SounderConfig.L_AutoControl), SounderConfig.L_AutoControl.IsAutoGain);
            ShowAutoState(bottomFirstLabel, GetThresholdCaption(),
                GetAutoControlThreshold(SounderConfig.L_AutoControl), SounderConfig.L_AutoControl.IsAutoThreshold);
            #endregion
        }

        /// <summary>
        /// The caption is used as both the label text and its tooltip, and is followed by the
        /// numeric level and the auto flag.
        /// </summary>
        private void ShowAutoState(StautusLabel label, object caption, int level, bool isAuto)
        {
            SetStatusLabelCapText(label, caption);
            SetStatusLabelToolTip(label, caption);
            SetStatusLabelValue(label, level);
            SetStatusLabelIsAuto(label, isAuto);
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // The communication thread is aborted before recording ends and before the serial and
            // communication objects are disposed.
            if (communicationThread != null)
            {
                communicationThread.Abort();
            }
            EndRecord();
            DisposeOutputSerial();

            DisposeCommunicate();
            // The config is saved to the same directory path that OnFormLoad read from, so
            // settings carry over to the next load.
            SaveSounderConfig(GetDirectoryPath(GetCurrentProjectPath()));

            #region dispose GraphDisplay
            // The && short-circuits, so printDataFusion is read only when echoDisplay exists. The
            // printer is closed only if it is still open.
            if (echoDisplay != null && !GetPrinterIsClosed(echoDisplay.printDataFusion))
            {
                ClosePrinter(echoDisplay.printDataFusion);
            }
            if (echoDisplay != null)
            {
                echoDisplay.Dispose();
            }
            if (bottomEchoDisplay != null)
            {
                bottomEchoDisplay.Dispose();
            }
            #endregion

            // Releases the hot key tied to this window's handle as the last step.
            UnregisterHotKey(Handle);
        }

        /// <summary>
        /// The four range handlers differ only in the step applied to both displays: gear down,
        /// ruler up, gear up or ruler down.
        /// </summary>
        private void OnThresholdTextSync(object sender, EventArgs e)
        {
            InvokeGearDown(echoDisplay);
            InvokeGearDown(bottomEchoDisplay);
            // Only the top echo display's range is stored. The bottom display is stepped but its
            // range is not read.
            SetSounderRulerRange(SounderConfig.SounderSet, GetEchoRulerRange(echoDisplay));
            countTextBox.Text = (GetSounderRulerRange(SounderConfig.SounderSet).Min / 100.0d).ToString("F1");
            markTextBox.Text = (GetSounderRulerRange(SounderConfig.SounderSet).Max / 100.0d).ToString("F1");
        }

        private void OnEchoDisplayChanged(object sender, EventArgs e)
        {
            InvokeRulerUp(echoDisplay);
            InvokeRulerUp(bottomEchoDisplay);
            SetSounderRulerRange(SounderConfig.SounderSet, GetEchoRulerRange(echoDisplay));
            countTextBox.Text = (GetSounderRulerRange(SounderConfig.SounderSet).Min / 100.0d).ToString("F1");
            markTextBox.Text = (GetSounderRulerRange(SounderConfig.SounderSet).Max / 100.0d).ToString("F1");
        }

        private void OnSounderSetChanged(object sender, EventArgs e)
        {
            InvokeGearUp(echoDisplay);
            InvokeGearUp(bottomEchoDisplay);
            SetSounderRulerRange(SounderConfig.SounderSet, GetEchoRulerRange(echoDisplay));
            countTextBox.Text = (GetSounderRulerRange(SounderConfig.SounderSet).Min / 100.0d).ToString("F1");
            markTextBox.Text = (GetSounderRulerRange(SounderConfig.SounderSet).Max / 100.0d).ToString("F1");
        }

        private void OnEchoSettingsChanged(object sender, EventArgs e)
        {
            InvokeRulerDown(echoDisplay);
            InvokeRulerDown(bottomEchoDisplay);
            SetSounderRulerRange(SounderConfig.SounderSet, GetEchoRulerRange(echoDisplay));
            countTextBox.Text = (GetSounderRulerRange(SounderConfig.SounderSet).Min / 100.0d).ToString("F1");
            markTextBox.Text = (GetSounderRulerRange(SounderConfig.SounderSet).Max / 100.0d).ToString("F1");
        }

        public void SetTheme()
        {
            // All three colors are chosen from HiMaxSys.themestyle. The echo background color is
            // used for both the ruler and the wave area of each display.
            Color backColor = GetSurveyToolColor(HiMaxSys.themestyle);
            Color foreColor = GetTextForeColor(HiMaxSys.themestyle);
            Color echoBackColor = GetSurveyColor(HiMaxSys.themestyle);

            BackColor = backColor;
            ForeColor = foreColor;
            toolStrip.BackColor = backColor;
            #region 遍历菜单条的按钮
            foreach (ToolStripItem item in toolStrip.Items)
            {
                item.BackColor = backColor;
                item.ForeColor = foreColor;
            }
            #endregion
            statusGroupBox.ForeColor = foreColor;
            statusGroupBox.BackColor = backColor;
            bottomGroup.ForeColor = foreColor;
            bottomGroup.BackColor = backColor;

            SetEchoBackRulerColor(echoDisplay, echoBackColor);
            SetEchoRulerTextColor(echoDisplay, foreColor);
            SetEchoRulerScaleColor(echoDisplay, foreColor);
            SetEchoBackWaveColor(echoDisplay, echoBackColor);

            SetEchoBackRulerColor(bottomEchoDisplay, echoBackColor);
            SetEchoRulerTextColor(bottomEchoDisplay, foreColor);
            SetEchoRulerScaleColor(bottomEchoDisplay, foreColor);
            SetEchoBackWaveColor(bottomEchoDisplay, echoBackColor);

            // The overflow drop-down is colored separately because the loop over toolStrip.Items
            // does not reach it.
            toolStrip.OverflowButton.DropDown.BackColor = backColor;
        }
    }
}
