using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;

namespace DeviceConnectE
{
    public class EConnectMainForm : BalloonWindow
    {
        private EConnectForm _connectWindow;

        private bool synchroVisible_;

        private IContainer components;

        public EConnectMainForm()
        {
            this.InitializeComponent();
            this._connectWindow = new EConnectForm();
            this.ClientSize = new Size(this._connectWindow.Size.Width + SystemInformation.FrameBorderSize.Width, this._connectWindow.Size.Height + SystemInformation.FrameBorderSize.Height);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this._connectWindow != null && this.synchroVisible_)
            {
                this._connectWindow.Visible = this.Visible;
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (this._connectWindow != null)
            {
                this._connectWindow.Close();
                if (!this._connectWindow.IsDisposed)
                {
                    e.Cancel = true;
                }
            }
            base.OnClosing(e);
        }

        private void EConnectMainForm_Shown(object sender, EventArgs e)
        {
            if (this._connectWindow == null)
            {
                return;
            }
            this.synchroVisible_ = true;
            this._connectWindow.Owner = this;
            this._connectWindow.Location = this.PointToScreen(new Point(0, 0));
            this._connectWindow.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(81, 81, 81);
            this.ClientSize = new Size(477, 496);
            this.Font = new Font("微软雅黑(WindowsXP系统可能显示不正常)", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.Name = "GfjETC9TmAqNx0vLvQ";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "GfjETC9TmAqNx0vLvQ";
            this.Shown += new EventHandler(this.EConnectMainForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
