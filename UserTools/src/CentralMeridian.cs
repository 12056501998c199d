/*
 * A Windows Forms dialog that works out the central meridian of a projection zone from a longitude
 * and applies it to the current coordinate system. The longitude is typed, or taken from the
 * latest GPS fix, into txtB. The compute button writes the meridian for the chosen zone kind into
 * txtL, and the apply button passes txtL to SetMeridian. The first constructor opens its own GPS
 * connection and the second borrows the caller's. Both subscribe OnNewPosition, which only caches
 * the newest fix, and OnClosing unsubscribes it and shuts the connection only when the dialog
 * opened it.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using QUADATIA.CoordLib;
using QUADATIA.CommunicationLibrary;
using HCollector;
using HCollector.Controls;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using UserTools.Properties;

namespace UserTools
{
    /// <summary>
    /// 投影带选择对话框类
    /// </summary>
    public class CentralMeridian : Form
    {
        /// <summary>
        /// Maps the display strings from Resources to zone kinds. The keys must be distinct, or Add
        /// in InitializeMeridianKinds throws ArgumentException while the form is being constructed.
        /// </summary>
        private Dictionary<string, CentralMeridian.MeridianKind> meridianKinds = new Dictionary<string, CentralMeridian.MeridianKind>();
        private bool gpsConnected;
        private DeviceDriver.GpsDriver.QuadatiaGpsEx currentGps;
        /// <summary>
        /// True only when the parameterless constructor opened the connection; OnClosing reads it
        /// to decide whether to close and dispose the GPS.
        /// </summary>
        private bool ownsGps = true;
        /// <summary>
        /// Null until the first position arrives, and pctbGPSState_Click checks for that.
        /// </summary>
        private QUADATIA.CommunicationLibrary.GpsPoint lastPosition;
        private IContainer components;
        private ComboBox cboDomain;
        private Label lblDomain;
        private Label label1;
        private Label label2;
        private Button btnGetLonLat;
        private PictureBox pctbGPSState;
        private CoordTextBox txtB;
        private CoordTextBox txtL;
        private GroupBox group1;
        private Button btnRatify;
        private GroupBox group2;

        public CentralMeridian()
        {
            this.InitializeComponent();
            this.InitializeMeridianKinds();
            HCollector.DataSturct.GpsDevice gpsDevice = (HCollector.DataSturct.GpsDevice)HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPS.Clone();
            this.currentGps = (DeviceDriver.GpsDriver.QuadatiaGpsEx)DeviceDriver.DeviceManager.OpenQuadatiaGps(gpsDevice, HCollector.FunctionClass.QuadatiaCommunication.COM);
            this.currentGps.DataAnalyzer.Msg.Position.GetNewData += new DeviceDriver.GpsDriver.RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.OnNewPosition);
            // The port state is read once here, so a connection that opens or drops later does not
            // change gpsConnected.
            this.gpsConnected = this.currentGps.Comm.IsOpen;
        }

        public CentralMeridian(DeviceDriver.GpsDriver.QuadatiaGpsEx currentGPS)
        {
            this.InitializeComponent();
            this.InitializeMeridianKinds();
            this.currentGps = currentGPS;
            this.currentGps.DataAnalyzer.Msg.Position.GetNewData += new DeviceDriver.GpsDriver.RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.OnNewPosition);
            this.gpsConnected = this.currentGps.Comm.IsOpen;
            this.ownsGps = false;
        }

        private void InitializeMeridianKinds()
        {
            this.meridianKinds.Add(Resources.MeridianKindGK3, CentralMeridian.MeridianKind.G_K带投影坐标系3度分带);
            this.meridianKinds.Add(Resources.MeridianKindGK6, CentralMeridian.MeridianKind.G_K带投影坐标系6度分带);
            this.meridianKinds.Add(Resources.MeridianKindCustom, CentralMeridian.MeridianKind.自定义);
            this.meridianKinds.Add(Resources.MeridianKindUtm, CentralMeridian.MeridianKind.UTM投影坐标系);
        }

        protected override void OnLoad(EventArgs e)
        {
            this.cboDomain.BeginUpdate();
            this.cboDomain.Items.Clear();
            foreach (string key in this.meridianKinds.Keys)
            {
                this.cboDomain.Items.Add(key);
            }
            this.cboDomain.EndUpdate();
            // Setting the index raises SelectedIndexChanged, which leaves btnRatify disabled. This
            // would throw if meridianKinds were empty.
            this.cboDomain.SelectedIndex = 0;
            base.OnLoad(e);
        }

        private void btnGetLonLat_Click(object e, EventArgs h)
        {
            double value = this.txtB.Value;
            // With the DropDownList style, Text is one of the dictionary keys once an item is
            // selected.
            CentralMeridian.MeridianKind item = this.meridianKinds[this.cboDomain.Text];
            switch (item)
            {
                case CentralMeridian.MeridianKind.G_K带投影坐标系3度分带:
                {
                    // The nearest multiple of 3 is used. For example, 116.4 / 3 = 38.8 rounds to
                    // 39, giving 117. Math.Round rounds halves to even, so 115.5 / 3 = 38.5
                    // becomes 38, giving 114.
                    this.txtL.Value = Math.Round(value / 3) * 3;
                    this.btnRatify.Enabled = true;
                    return;
                }
                case CentralMeridian.MeridianKind.UTM投影坐标系:
                {
                    // The UTM zone is floor(L/6)+31, and its meridian is 6*zone−183. For 116.4:
                    // floor(19.4) = 19, so the zone is 50 and the meridian is 117. For −75.5:
                    // floor(−12.58) = −13, so the zone is 18 and the meridian is −75.
                    this.txtL.Value = 6 * (Math.Floor(value / 6) + (double)31) - 3 - (double)180;
                    this.btnRatify.Enabled = true;
                    return;
                }
                case CentralMeridian.MeridianKind.G_K带投影坐标系6度分带:
                {
                    // For 116.4: ceiling(19.4) = 20, giving 117. A longitude on a boundary, such
                    // as 114, gives 19*6−3 = 111 here, while the UTM branch gives 117.
                    this.txtL.Value = Math.Ceiling(value / 6) * 6 - 3;
                    this.btnRatify.Enabled = true;
                    return;
                }
                // The custom kind leaves txtL and the state of btnRatify unchanged.
                default:
                {
                    return;
                }
            }
        }

        private void btnRatify_Click(object e, EventArgs h)
        {
            CentralMeridian.MeridianKind item = this.meridianKinds[this.cboDomain.Text];
            switch (item)
            {
                case CentralMeridian.MeridianKind.G_K带投影坐标系3度分带:
                {
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.SetMeridian(QUADATIA.CoordLib.Coord.ProjectionEnum.G_K带投影坐标系3度分带, this.txtL.Value);
                    break;
                }
                case CentralMeridian.MeridianKind.G_K带投影坐标系6度分带:
                {
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.SetMeridian(QUADATIA.CoordLib.Coord.ProjectionEnum.G_K带投影坐标系6度分带, this.txtL.Value);
                    break;
                }
                case CentralMeridian.MeridianKind.UTM投影坐标系:
                {
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.SetMeridian(QUADATIA.CoordLib.Coord.ProjectionEnum.UTM投影坐标系, this.txtL.Value);
                    break;
                }
                default:
                {
                    // Any other kind sets nothing and shows no message.
                    return;
                }
            }
            // The message is reached only after SetMeridian has returned.
            MessageBox.Show(Resources.MeridianSetMessage, Resources.MeridianSetCaption);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.currentGps != null)
            {
                // Removing the handler drops the driver's delegate reference to this form, so
                // OnNewPosition is no longer called. This matters most for a borrowed connection
                // that stays open.
                this.currentGps.DataAnalyzer.Msg.Position.GetNewData -= new DeviceDriver.GpsDriver.RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.OnNewPosition);
                // A borrowed connection is left open for the caller.
                if (this.ownsGps)
                {
                    this.currentGps.Close();
                    this.currentGps.Dispose();
                    this.currentGps = null;
                }
            }
            base.OnClosing(e);
        }

        private void pctbGPSState_Click(object e, EventArgs h)
        {
            this.pctbGPSState.BorderStyle = BorderStyle.Fixed3D;
            // A fix is used only if the port was open at construction and at least one position
            // has arrived.
            if (this.gpsConnected && this.lastPosition != null)
            {
                // L is treated as radians and converted to degrees. For example, 2.0316 rad ×
                // 180/π ≈ 116.40°.
                this.txtB.Value = this.lastPosition.Blh84.L * 180 / 3.1415926535897931;
            }
            else
            {
                MessageBox.Show(Resources.NoGpsPositionMessage);
            }
            this.pctbGPSState.BorderStyle = BorderStyle.FixedSingle;
            // The compute button is enabled after any click on the picture, even when no fix was
            // available.
            this.btnGetLonLat.Enabled = true;
        }

        private void CentralMeridian_Load(object e, EventArgs h)
        {
            // base.OnLoad raises Load after the combo is filled, so both buttons start disabled
            // and compute waits for a click on the GPS picture.
            this.btnGetLonLat.Enabled = false;
            this.btnRatify.Enabled = false;
        }

        private void cboDomain_SelectedIndexChanged(object e, EventArgs h)
        {
            // A meridian computed for another kind must be computed again before it is applied.
            this.btnRatify.Enabled = false;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CentralMeridian));
            this.cboDomain = new ComboBox();
            this.lblDomain = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.btnGetLonLat = new Button();
            this.pctbGPSState = new PictureBox();
            this.txtB = new CoordTextBox();
            this.txtL = new CoordTextBox();
            this.group1 = new GroupBox();
            this.btnRatify = new Button();
            this.group2 = new GroupBox();
            ((ISupportInitialize)this.pctbGPSState).BeginInit();
            this.group1.SuspendLayout();
            this.group2.SuspendLayout();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.cboDomain, "cboDomain");
            this.cboDomain.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDomain.FormattingEnabled = true;
            this.cboDomain.Name = "cboDomain";
            this.cboDomain.SelectedIndexChanged += new EventHandler(this.cboDomain_SelectedIndexChanged);
            componentResourceManager.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            componentResourceManager.ApplyResources(this.label1, "Label1");
            this.label1.Name = "Label1";
            componentResourceManager.ApplyResources(this.label2, "Label2");
            this.label2.Name = "Label2";
            componentResourceManager.ApplyResources(this.btnGetLonLat, "btnGetLonLat");
            this.btnGetLonLat.ForeColor = SystemColors.ControlText;
            this.btnGetLonLat.Name = "btnGetLonLat";
            this.btnGetLonLat.UseVisualStyleBackColor = true;
            this.btnGetLonLat.Click += new EventHandler(this.btnGetLonLat_Click);
            componentResourceManager.ApplyResources(this.pctbGPSState, "pctbGPSState");
            this.pctbGPSState.BackColor = SystemColors.Window;
            this.pctbGPSState.BorderStyle = BorderStyle.FixedSingle;
            this.pctbGPSState.Image = Resources.GpsStateImage;
            this.pctbGPSState.Name = "pctbGPSState";
            this.pctbGPSState.TabStop = false;
            this.pctbGPSState.Click += new EventHandler(this.pctbGPSState_Click);
            componentResourceManager.ApplyResources(this.txtB, "txtB");
            this.txtB.AngleType = HCollector.Controls.AngleFormat.度分秒;
            this.txtB.DecimalPlaces = 5;
            this.txtB.Name = "txtB";
            this.txtB.UnitType = HCollector.Controls.UnitFormat.度;
            this.txtB.Value = 0;
            componentResourceManager.ApplyResources(this.txtL, "txtL");
            this.txtL.AngleType = HCollector.Controls.AngleFormat.度分秒;
            this.txtL.DecimalPlaces = 5;
            this.txtL.Name = "txtL";
            this.txtL.UnitType = HCollector.Controls.UnitFormat.度;
            this.txtL.Value = 0;
            componentResourceManager.ApplyResources(this.group1, "group1");
            this.group1.Controls.Add(this.pctbGPSState);
            this.group1.Controls.Add(this.cboDomain);
            this.group1.Controls.Add(this.txtB);
            this.group1.Controls.Add(this.lblDomain);
            this.group1.Controls.Add(this.label1);
            this.group1.ForeColor = SystemColors.ControlText;
            this.group1.Name = "group1";
            this.group1.TabStop = false;
            componentResourceManager.ApplyResources(this.btnRatify, "btnRatify");
            this.btnRatify.ForeColor = SystemColors.ControlText;
            this.btnRatify.Name = "btnRatify";
            this.btnRatify.UseVisualStyleBackColor = true;
            this.btnRatify.Click += new EventHandler(this.btnRatify_Click);
            componentResourceManager.ApplyResources(this.group2, "group2");
            this.group2.Controls.Add(this.label2);
            this.group2.Controls.Add(this.btnGetLonLat);
            this.group2.Controls.Add(this.txtL);
            this.group2.Controls.Add(this.btnRatify);
            this.group2.ForeColor = SystemColors.ControlText;
            this.group2.Name = "group2";
            this.group2.TabStop = false;
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            base.Controls.Add(this.group2);
            base.Controls.Add(this.group1);
            this.ForeColor = SystemColors.ControlText;
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "InfoCentralMeridianDialog";
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.CentralMeridian_Load);
            ((ISupportInitialize)this.pctbGPSState).EndInit();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OnNewPosition(QUADATIA.CommunicationLibrary.GpsPoint e)
        {
            // The point passed in is what remains stored, so pctbGPSState_Click reads whichever
            // fix arrived last.
            this.lastPosition = new QUADATIA.CommunicationLibrary.GpsPoint();
            this.lastPosition = e;
        }

        /// <summary>
        /// Only four of these kinds are added to meridianKinds, so the 1.5-degree kind never
        /// appears in cboDomain.
        /// </summary>
        private enum MeridianKind
        {
            G_K带投影坐标系3度分带 = 0,
            G_K带投影坐标系6度分带 = 1,
            G_K带投影坐标系1_5度分带 = 2,
            自定义 = 3,
            UTM投影坐标系 = 4
        }
    }
}
