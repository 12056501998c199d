using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DeviceDriver.GpsDriver;
using HCollector.Controls;
using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
    /// <summary>
    /// The debugger's data panel: shows what the receiver sends (as text, or as hex for a user-defined
    /// receiver whose format is unknown) and sends it a typed command line.
    /// </summary>
    public class FrmDataDebug : SkinForm
    {
        private const int MaxShown = 20000;

        private readonly QuadatiaGps gps;
        private readonly TextBox txtReceived = new TextBox();
        private readonly TextBox txtCommand = new TextBox();
        private readonly CheckBox chkHex = new CheckBox();
        private readonly Button btnSend = new Button();
        private readonly Button btnClear = new Button();

        public FrmDataDebug(QuadatiaGps gps, int deviceType)
        {
            this.gps = gps;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(600, 430);
            this.txtReceived.Multiline = true;
            this.txtReceived.ReadOnly = true;
            this.txtReceived.ScrollBars = ScrollBars.Both;
            this.txtReceived.WordWrap = false;
            this.txtReceived.Font = new Font(FontFamily.GenericMonospace, 9f);
            this.txtReceived.SetBounds(6, 6, 588, 380);
            this.txtCommand.SetBounds(6, 398, 348, 21);
            this.btnSend.Text = "Send";
            this.btnSend.SetBounds(360, 396, 75, 25);
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnClear.Text = "Clear";
            this.btnClear.SetBounds(441, 396, 75, 25);
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.chkHex.Text = "Hex";
            this.chkHex.Checked = deviceType == 14;
            this.chkHex.SetBounds(524, 398, 70, 21);
            this.Controls.AddRange(new Control[] { this.txtReceived, this.txtCommand, this.btnSend, this.btnClear, this.chkHex });
            this.AcceptButton = this.btnSend;
        }

        protected override void OnLoad(EventArgs e)
        {
            this.gps.OnData += this.Gps_OnData;
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            this.gps.OnData -= this.Gps_OnData;
            base.OnFormClosing(e);
        }

        private void Gps_OnData(GpsDataEx data, byte[] commData)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            this.BeginInvoke(new MethodInvoker(delegate
            {
                string text = this.chkHex.Checked ? BitConverter.ToString(commData).Replace('-', ' ') + Environment.NewLine : Encoding.ASCII.GetString(commData);
                if (this.txtReceived.TextLength > MaxShown)
                {
                    this.txtReceived.Text = this.txtReceived.Text.Substring(this.txtReceived.TextLength - MaxShown / 2);
                }
                this.txtReceived.AppendText(text);
            }));
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (this.gps.IsConnected && this.txtCommand.Text.Length > 0)
            {
                this.gps.Comm.WriteLine(this.txtCommand.Text);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.txtReceived.Clear();
        }
    }
}
