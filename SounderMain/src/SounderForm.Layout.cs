/*
 * Lays out the sounder main window. In the double model it places the status and bottom group
 * boxes side by side or stacked, and embeds two parameter forms filling their panels. In the
 * single model it shows only the status box and drops those forms. ArrangeControls drives
 * LayoutSettingForms and ReleaseSettingForms, then repositions ioForm if there is one and raises
 * panelSizeChanged. WndProc catches message 0x312: it sends most ids on to SendPtrForm and handles
 * ids 108 to 110 itself, by toggling the auto state or queueing the start and stop handlers.
 */
namespace SounderMain
{
    using HCollector.Controls;
    using SounderCollection._1.Controls.NewLabel;
    using SounderCollection._3.FunctionClass;
    using SounerDataIO._3.Forms;
    using SounderMain._3.SettingForm;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;
    using QUADATIA.TalsaTec.SounderCollection;
    using static SounderMain.DFSounderForm;

    public partial class SounderForm : SkinForm
    {
        /// <summary>
        /// 自动设置工作状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AutoControl()
        {
            // The six labels act as one group. True means switch every label to auto; it stays
            // true unless every label already reports auto.
            bool flag = true;
            if (IsLabelAuto(this.autoGainLabel)
                && IsLabelAuto(this.bottomSecondLabel)
                && IsLabelAuto(this.autoPowerLabel)
                && IsLabelAuto(this.bottomThirdLabel)
                && IsLabelAuto(this.autoThresholdLabel)
                && IsLabelAuto(this.bottomFirstLabel))
            {
                // All six are already auto, so the toggle turns them all off. If even one label is
                // manual, for example five auto and one manual, the flag stays true and all six
                // become auto.
                flag = false;
            }
            // All six labels get the same value, so after this call they always agree, whatever
            // mix they started from.
            SetStatusLabelIsAuto(this.autoGainLabel, flag);
            SetStatusLabelIsAuto(this.bottomSecondLabel, flag);
            SetStatusLabelIsAuto(this.autoPowerLabel, flag);
            SetStatusLabelIsAuto(this.bottomThirdLabel, flag);
            SetStatusLabelIsAuto(this.autoThresholdLabel, flag);
            SetStatusLabelIsAuto(this.bottomFirstLabel, flag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTitleBarMouseDown(object sender, MouseEventArgs e)
        {
            // Capture is released before the message is sent, so the mouse is no longer held by
            // the control that took the click when the window handles message 274.
            ReleaseMouseCapture();
            SendWindowMessage(this.Handle, 274u, 61458, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToolStripMouseDown(object sender, MouseEventArgs e)
        {
            // Moves focus to the tool strip when it is pressed, so its buttons respond even when
            // another control had focus.
            this.toolStrip.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayoutSettingForms()
        {
            // The null check makes the method safe to call again: a form that is already embedded
            // is not created twice or added to the panel a second time.
            if (this.dfParamHigh == null)
            {
                this.dfParamHigh = new DFParamHigh(SounderConfig.DF_AutoControl);
                // A Form must be non-top-level before WinForms lets it be added to another
                // control's Controls collection. The border is removed and Fill docking lets it
                // take up the whole status panel.
                this.dfParamHigh.TopLevel = false;
                this.dfParamHigh.FormBorderStyle = FormBorderStyle.None;
                this.dfParamHigh.Dock = DockStyle.Fill;
                this.statusPanel.Controls.Add(this.dfParamHigh);
                this.dfParamHigh.BringToFront();
                this.dfParamHigh.Visible = true;
            }
            // The same embedding as above, for the low parameter form, which fills the bottom
            // panel instead.
            if (this.dfParamLow == null)
            {
                this.dfParamLow = new DFParamLow(SounderConfig.DF_AutoControl);
                this.dfParamLow.TopLevel = false;
                this.dfParamLow.FormBorderStyle = FormBorderStyle.None;
                this.dfParamLow.Dock = DockStyle.Fill;
                this.bottomPanel.Controls.Add(this.dfParamLow);
                this.dfParamLow.BringToFront();
                this.dfParamLow.Visible = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseSettingForms()
        {
            // Each form is removed from its panel before it is closed. The field is then nulled,
            // which lets LayoutSettingForms build a new instance the next time the double model is
            // chosen.
            if (this.dfParamHigh != null)
            {
                this.statusPanel.Controls.Remove(this.dfParamHigh);
                this.dfParamHigh.Close();
                this.dfParamHigh = null;
            }
            if (this.dfParamLow != null)
            {
                this.bottomPanel.Controls.Remove(this.dfParamLow);
                this.dfParamLow.Close();
                this.dfParamLow = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ArrangeControls()
        {
            // Only the double model needs the embedded parameter forms. They are created here,
            // before the group boxes are sized and shown.
            if (GetSounderModel(SounderConfig.SounderSet) == SounderModle.Double)
            {
                this.LayoutSettingForms();
                if (GetIsAcross(SounderConfig.ShowSet))
                {
                    // The across layout places the boxes side by side. For example, two 300x200
                    // boxes under a 25-high tool strip give a client area of 606x228, with the
                    // bottom box starting at x=300.
                    this.MinimumSize = new Size(500, 250);
                    this.ClientSize = new Size((this.statusGroupBox.Width + this.bottomGroup.Width) + 6, (this.statusGroupBox.Height + this.toolStrip.Height) + 3);
                    this.statusGroupBox.Location = new Point(0, this.toolStrip.Height);
                    this.bottomGroup.Location = new Point(this.statusGroupBox.Width, this.toolStrip.Height);
                    this.statusGroupBox.Visible = true;
                    this.bottomGroup.Visible = true;
                }
                else
                {
                    // The stacked layout places the boxes one above the other. With the same
                    // 300x200 boxes and a 25-high strip, the client area is 303x431 and the bottom
                    // box starts at y=225.
                    this.MinimumSize = new Size(250, 465);
                    this.ClientSize = new Size(this.statusGroupBox.Width + 3, ((this.statusGroupBox.Height + this.bottomGroup.Height) + this.toolStrip.Height) + 6);
                    this.statusGroupBox.Location = new Point(0, this.toolStrip.Height);
                    this.bottomGroup.Location = new Point(0, this.toolStrip.Height + this.statusGroupBox.Height);
                    this.statusGroupBox.Visible = true;
                    this.bottomGroup.Visible = true;
                }
            }
            else if (GetSounderModel(SounderConfig.SounderSet) == SounderModle.Single)
            {
                // The single model frees both embedded forms and hides the bottom box, so the
                // window height covers only the tool strip and the status box.
                this.ReleaseSettingForms();
                this.MinimumSize = new Size(250, 250);
                this.bottomGroup.Visible = false;
                this.ClientSize = new Size(this.statusGroupBox.Width + 3, (this.statusGroupBox.Height + this.toolStrip.Height) + 3);
            }
            // These steps run for every model, including one that is neither single nor double. In
            // that case only ioForm is repositioned and listeners are told that the size changed.
            if (this.ioForm != null)
            {
                this.SetIoFormLoc();
            }
            RaisePanelSizeChanged(this.panelSizeChanged, this, new EventArgs());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResizeToHalf()
        {
            // Half of the body height below the tool strip is used for each group box. For
            // example, bodyHeight 425 with a 25-high strip gives 200, a client height of 225, and
            // boxes 197 high.
            int num = (this.bodyHeight - this.toolStrip.Height) / 2;
            this.ClientSize = new Size(this.panelHeight / 2, num + this.toolStrip.Height);
            this.toolStrip.Location = new Point(0, 0);
            // Both boxes get the same size from the form's outer Width. Their locations are not
            // changed here; only the tool strip is pinned to the origin.
            this.statusGroupBox.Size = new Size(this.Width - 3, num - 3);
            this.bottomGroup.Size = new Size(this.Width - 3, num - 3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToolStripActivated(object sender, System.EventArgs e)
        {
            // Activating the window also moves focus to the tool strip, the same way the
            // mouse-down handler does.
            this.toolStrip.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            // Only message 0x312 is examined. For it, WParam selects the action; ids 101 to 105,
            // 107 and 111 to 121 are passed on unchanged to SendPtrForm's window.
            if (m.Msg == 0x312)
            {
                IntPtr wParam = m.WParam;
                switch (wParam.ToInt32())
                {
                    case 101:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 101, 0);
                        break;

                    case 102:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 102, 0);
                        break;

                    case 103:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 103, 0);
                        break;

                    case 104:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 104, 0);
                        break;

                    case 105:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 105, 0);
                        break;

                    case 107:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 107, 0);
                        break;

                    case 108:
                        // Id 108 toggles the auto labels, but it is ignored while the sounder is
                        // playing back.
                        if (this.sounderStatus != SounderStatus.PlayingBack)
                        {
                            this.AutoControl();
                        }
                        break;

                    case 109:
                        // Ids 109 and 110 queue the start or stop handler with BeginInvoke instead
                        // of running it inside WndProc. BeginInvoke needs a window handle, so the
                        // call is skipped until the handle exists.
                        if (this.IsHandleCreated)
                        {
                            this.BeginInvoke(new EventHandler(this.OnStartClick));
                        }
                        break;

                    case 110:
                        if (this.IsHandleCreated)
                        {
                            this.BeginInvoke(new EventHandler(this.OnStopClick));
                        }
                        break;

                    case 111:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 111, 0);
                        break;

                    case 112:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 112, 0);
                        break;

                    case 113:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 113, 0);
                        break;

                    case 114:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 114, 0);
                        break;

                    case 115:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 115, 0);
                        break;

                    case 116:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 116, 0);
                        break;

                    case 117:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 117, 0);
                        break;

                    case 118:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 118, 0);
                        break;

                    case 119:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 119, 0);
                        break;

                    case 120:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 120, 0);
                        break;

                    case 121:
                        SendWindowMessage(this.SendPtrForm.Handle, 0x312, 121, 0);
                        break;
                }
            }
            // Every message, including the ones handled above and id 106, which no case matches,
            // still reaches the base WndProc for default processing.
            base.WndProc(ref m);
        }
    }
}
