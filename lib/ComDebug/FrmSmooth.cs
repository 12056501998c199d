using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass.DataStruct;
using QUADATIA;
using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
    /// <summary>
    /// Averages the receiver's fixes for a base position: B, L (degrees) and H of every fix that comes while
    /// the dialog is open, and their grid x, y, h in the project's coordinate system (Average after OK).
    /// </summary>
    public class FrmSmooth : SkinForm
    {
        private readonly QuadatiaGps gps;
        private readonly object sync = new object();
        private readonly Label lblCount = new Label();
        private readonly Label lblAverage = new Label();
        private readonly Button btnOK = new Button();
        private double sumB;
        private double sumL;
        private double sumH;
        private int count;
        private Position average = new Position();

        public FrmSmooth(QuadatiaGps gps, double antH)
        {
            this.gps = gps;
            this.Text = "Average";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(330, 132);
            this.Controls.Add(new Label { Text = "Antenna height: " + antH.ToString(CultureInfo.CurrentCulture) + " m", Location = new Point(12, 12), Size = new Size(306, 20) });
            this.lblCount.SetBounds(12, 36, 306, 20);
            this.lblAverage.SetBounds(12, 60, 306, 20);
            this.btnOK.Text = "OK";
            this.btnOK.Enabled = false;
            this.btnOK.SetBounds(162, 96, 75, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(243, 96, 75, 25) };
            this.Controls.AddRange(new Control[] { this.lblCount, this.lblAverage, this.btnOK, cancel });
            this.CancelButton = cancel;
            ShowCount();
        }

        public Position Average
        {
            get { return this.average; }
        }

        protected override void OnLoad(EventArgs e)
        {
            this.gps.DataAnalyzer.Msg.Position.GetNewData += this.Position_GetNewData;
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            this.gps.DataAnalyzer.Msg.Position.GetNewData -= this.Position_GetNewData;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Takes a fix (none when the reading only expired).
        /// </summary>
        private void Position_GetNewData(GpsPoint point)
        {
            if (point.PositionType == GpsPositionType.Init)
            {
                return;
            }
            lock (this.sync)
            {
                this.sumB += point.Blh84.B * 180 / Math.PI;
                this.sumL += point.Blh84.L * 180 / Math.PI;
                this.sumH += point.Blh84.H;
                this.count++;
            }
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(this.ShowCount));
            }
        }

        private void ShowCount()
        {
            Position now = Mean();
            this.lblCount.Text = "Fixes: " + this.count.ToString(CultureInfo.CurrentCulture);
            this.lblAverage.Text = this.count == 0 ? string.Empty : string.Format(CultureInfo.CurrentCulture, "B {0:0.00000000}  L {1:0.00000000}  H {2:0.000}", now.B, now.L, now.H);
            this.btnOK.Enabled = this.count > 0;
        }

        /// <summary>
        /// The mean B, L, H so far.
        /// </summary>
        private Position Mean()
        {
            lock (this.sync)
            {
                int n = Math.Max(1, this.count);
                return new Position { B = this.sumB / n, L = this.sumL / n, H = this.sumH / n };
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.average = Mean();
            Project(this.average);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Fills the point's grid x, y, h from its B, L, H.
        /// </summary>
        protected virtual void Project(Position point)
        {
            HiMaxSys.CurrentCoord.BLHtoxyh(point.B, point.L, point.H, ref point.x, ref point.y, ref point.h);
        }
    }
}
