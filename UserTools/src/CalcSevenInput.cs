/*
 * Edits one control point for the seven-parameter calculation. The constructor opens a GPS driver
 * on a clone of the project's device settings and subscribes OnNewPosition, which keeps the latest
 * fix in currentPoint. Clicking the position picture copies that fix into the B, L and height
 * fields. OK requires a name, converts degrees to radians and writes every field into calcSeven,
 * which callers read through CalcSeven; the editing constructor does the reverse conversion.
 * Closing the form by any path unsubscribes, closes and disposes the driver.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using static UserTools.DataStruct;

#region A2-CalcSevenInput
namespace UserTools
{
    /// <summary>
    /// Dialog that collects one control point for the seven-parameter calculation: a name, geodetic
    /// B/L/H and local x/y/h. OK stores the values in CalcSeven. Cancel leaves them untouched.
    /// </summary>
    public class CalcSevenInput : HCollector.Controls.SkinForm
    {
        #region DataStruct & Members

        /// <summary>
        /// Written only in OkButton_Click, so a caller should read CalcSeven only after ShowDialog
        /// returns DialogResult.OK.
        /// </summary>
        private CalcSevenPoint calcSeven;
        /// <summary>
        /// 获取七参数参数
        /// </summary>
        public CalcSevenPoint CalcSeven
        {
            get { return calcSeven; }
        }

        /// <summary>
        /// Opened in the constructor, released in OnClosing and then set to null.
        /// </summary>
        private DeviceDriver.GpsDriver.QuadatiaGpsEx gps;
        private bool isCommOpen = false;
        /// <summary>
        /// Stays null until the first fix arrives, which GetPositionPictureBox_Click checks before
        /// copying.
        /// </summary>
        private GpsPoint currentPoint = null;

        #endregion

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private HCollector.Controls.CoordTextBox latitudeTextBox;
        private HCollector.Controls.CoordTextBox longitudeTextBox;
        private System.Windows.Forms.PictureBox getPositionPictureBox;
        /// <summary>
        /// The four numeric fields accept -100000000 to 100000000 in steps of 0.001. The scale
        /// 196608 is 3 &lt;&lt; 16, which gives three decimal places.
        /// </summary>
        private System.Windows.Forms.NumericUpDown heightNumericUpDown;
        private System.Windows.Forms.NumericUpDown xNumericUpDown;
        private System.Windows.Forms.NumericUpDown yNumericUpDown;
        private System.Windows.Forms.NumericUpDown hNumericUpDown;

        /// <summary>
        /// When disposing, releases the designer container if one exists, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls inside BeginInit/EndInit and SuspendLayout/ResumeLayout. Text, size
        /// and position come from the form's resources, and the OK, Cancel and picture click
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcSevenInput));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.getPositionPictureBox = new System.Windows.Forms.PictureBox();
            this.longitudeTextBox = new HCollector.Controls.CoordTextBox();
            this.latitudeTextBox = new HCollector.Controls.CoordTextBox();
            this.heightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.xNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.yNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.hNumericUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.getPositionPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "egj09Tf0x");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "egj09Tf0x";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "cT2JAIsqV");
            this.label2.Name = "cT2JAIsqV";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "r8VhQUEfP");
            this.label3.Name = "r8VhQUEfP";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "lhj8fKPv9");
            this.label4.Name = "lhj8fKPv9";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "s8KqLvZTf");
            this.nameTextBox.Name = "s8KqLvZTf";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "bR8swARYm");
            this.label5.Name = "bR8swARYm";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "bbT72vhqt");
            this.label6.Name = "bbT72vhqt";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "k1Rbc7j5r");
            this.label7.Name = "k1Rbc7j5r";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "TFrnaTxmK");
            this.label8.Name = "TFrnaTxmK";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "ogxKMgCsU");
            this.okButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.okButton.Name = "ogxKMgCsU";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "PoR4nq3NR");
            this.cancelButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cancelButton.Name = "PoR4nq3NR";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // getPositionPictureBox
            // 
            resources.ApplyResources(this.getPositionPictureBox, "ickfTrTSv");
            this.getPositionPictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.getPositionPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.getPositionPictureBox.Image = global::UserTools.Properties.Resources.GpsStateImage;
            this.getPositionPictureBox.Name = "ickfTrTSv";
            this.getPositionPictureBox.TabStop = false;
            this.getPositionPictureBox.Click += new System.EventHandler(this.GetPositionPictureBox_Click);
            // 
            // longitudeTextBox
            // 
            resources.ApplyResources(this.longitudeTextBox, "IOXDHhw65");
            this.longitudeTextBox.AngleType = HCollector.Controls.AngleFormat.DegMinSec;
            this.longitudeTextBox.DecimalPlaces = 5;
            this.longitudeTextBox.Name = "IOXDHhw65";
            this.longitudeTextBox.UnitType = HCollector.Controls.UnitFormat.Degree;
            this.longitudeTextBox.Value = 0;
            // 
            // latitudeTextBox
            // 
            resources.ApplyResources(this.latitudeTextBox, "RQvca5CIM");
            this.latitudeTextBox.AngleType = HCollector.Controls.AngleFormat.DegMin;
            this.latitudeTextBox.DecimalPlaces = 5;
            this.latitudeTextBox.Name = "RQvca5CIM";
            this.latitudeTextBox.UnitType = HCollector.Controls.UnitFormat.Degree;
            this.latitudeTextBox.Value = 0;
            // 
            // heightNumericUpDown
            // 
            resources.ApplyResources(this.heightNumericUpDown, "VSu2h8MKp");
            this.heightNumericUpDown.DecimalPlaces = 3;
            this.heightNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.heightNumericUpDown.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.heightNumericUpDown.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.heightNumericUpDown.Name = "VSu2h8MKp";
            // 
            // xNumericUpDown
            // 
            resources.ApplyResources(this.xNumericUpDown, "JGnzI60DS");
            this.xNumericUpDown.DecimalPlaces = 3;
            this.xNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.xNumericUpDown.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.xNumericUpDown.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.xNumericUpDown.Name = "JGnzI60DS";
            // 
            // yNumericUpDown
            // 
            resources.ApplyResources(this.yNumericUpDown, "at0HAChVNh");
            this.yNumericUpDown.DecimalPlaces = 3;
            this.yNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.yNumericUpDown.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.yNumericUpDown.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.yNumericUpDown.Name = "at0HAChVNh";
            // 
            // hNumericUpDown
            // 
            resources.ApplyResources(this.hNumericUpDown, "oDTHHvYFhA");
            this.hNumericUpDown.DecimalPlaces = 3;
            this.hNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.hNumericUpDown.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.hNumericUpDown.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.hNumericUpDown.Name = "oDTHHvYFhA";
            // 
            // CalcSevenInput
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.hNumericUpDown);
            this.Controls.Add(this.yNumericUpDown);
            this.Controls.Add(this.xNumericUpDown);
            this.Controls.Add(this.heightNumericUpDown);
            this.Controls.Add(this.getPositionPictureBox);
            this.Controls.Add(this.longitudeTextBox);
            this.Controls.Add(this.latitudeTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CalcSevenInput";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.getPositionPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region A1-构造或析构
        #region -10 创建类实例
        public CalcSevenInput()
        {
            // Runs first because the editing constructor chains to this one and then assigns
            // values to these controls.
            InitializeComponent();

            //设备初始化
            HCollector.DataSturct.GpsDevice device = ((HCollector.DataSturct.GpsDevice)(HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPS).Clone());
            // Works on a clone of the project's GPS device settings, so the driver does not share
            // the project's device object.
            gps = (DeviceDriver.GpsDriver.QuadatiaGpsEx)DeviceDriver.DeviceManager.OpenQuadatiaGps(device, HCollector.FunctionClass.QuadatiaCommunication.ByFile);
            // Each new fix from the receiver is delivered to OnNewPosition.
            gps.DataAnalyzer.Msg.Position.GetNewData += new DeviceDriver.GpsDriver.RealTimeDataEx<GpsPoint>.GetNewDataHandler(this.OnNewPosition);
            // The port state is read only once here. If the port opens later, the position button
            // still refuses to fill the fields.
            isCommOpen = gps.Comm.IsOpen;
        }

        /// <summary>
        /// Opens the dialog on an existing point to edit it; B and L are in radians.
        /// </summary>
        public CalcSevenInput(string name, QUADATIA.CoordLib.QUADATIACalusSeven calusSeven)
            : this()
        {
            nameTextBox.Text = name;
            // Stored radians are shown in degrees, e.g. 0.7854 × 180 / π ≈ 45.
            latitudeTextBox.Value = calusSeven.B * 180.0 / Math.PI;
            longitudeTextBox.Value = calusSeven.L * 180.0 / Math.PI;
            // The double is cast to decimal. A value outside the control's range of ±100000000
            // makes the Value setter throw ArgumentOutOfRangeException.
            heightNumericUpDown.Value = (decimal)calusSeven.H;
            xNumericUpDown.Value = (decimal)calusSeven.x;
            yNumericUpDown.Value = (decimal)calusSeven.y;
            hNumericUpDown.Value = (decimal)calusSeven.h;
        }
        #endregion

        #region -20 窗体关闭时设备释放
        /// <summary>
        /// 窗体关闭时设备释放
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (gps != null)
            {
                // Unsubscribe before closing so no position callback reaches this form after the
                // driver is gone.
                gps.DataAnalyzer.Msg.Position.GetNewData -= new DeviceDriver.GpsDriver.RealTimeDataEx<GpsPoint>.GetNewDataHandler(this.OnNewPosition);
                // The driver is closed before it is disposed, after the handler is removed above.
                gps.Close();
                gps.Dispose();
            }

            // Clearing the field makes a repeated close skip the release block.
            gps = null;
            // The base call raises the Closing event for any other subscribers after the driver is
            // released.
            base.OnClosing(e);
        }
        #endregion
        #endregion

        #region A2-界面事件
        #region -10 确定
        /// <summary>
        /// 确定
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // An empty name shows a message and keeps the dialog open, so nothing is stored.
            if (nameTextBox.Text != string.Empty)
            {
                // The name is stored as typed. A name of only spaces passes the check above.
                calcSeven.Name = nameTextBox.Text;

                // Entry is in degrees but the point is stored in radians, e.g. 30° × π / 180 ≈
                // 0.5236.
                calcSeven.CalusSeven.B = latitudeTextBox.Value * Math.PI / 180.0;

                // Same conversion as B, e.g. 120° × π / 180 ≈ 2.0944.
                calcSeven.CalusSeven.L = longitudeTextBox.Value * Math.PI / 180.0;

                // Heights and plane coordinates are converted from decimal to double as entered,
                // with no unit change.
                calcSeven.CalusSeven.H = Convert.ToDouble(heightNumericUpDown.Value);

                calcSeven.CalusSeven.x = Convert.ToDouble(xNumericUpDown.Value);

                calcSeven.CalusSeven.y = Convert.ToDouble(yNumericUpDown.Value);

                calcSeven.CalusSeven.h = Convert.ToDouble(hNumericUpDown.Value);
                // The OK result tells a ShowDialog caller that CalcSeven holds new values. Close
                // then runs OnClosing, which releases the driver.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show(UserTools.Properties.Resources.EmptyNameMessage());
            }
        }
        #endregion

        #region -20 取消
        /// <summary>
        /// 取消
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Cancel also goes through Close, so OnClosing releases the driver on this path too.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region -30 获取坐标
        /// <summary>
        /// 获取坐标
        /// </summary>
        private void GetPositionPictureBox_Click(object sender, EventArgs e)
        {
            // The 3D border gives a pressed look while the position is copied. It is restored
            // below on both paths.
            getPositionPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // Needs an open port and at least one received fix. Otherwise the fields keep their
            // current values.
            if (isCommOpen && currentPoint != null)
            {
                // The receiver reports radians, so they are turned back into degrees for display.
                latitudeTextBox.Value = currentPoint.Blh84.B * 180.0 / Math.PI;
                longitudeTextBox.Value = currentPoint.Blh84.L * 180.0 / Math.PI;
                // The ground height is the antenna height subtracted from the WGS84 height, e.g.
                // 25.430 − 1.800 = 23.630. It is set through Text, so the control parses the
                // string.
                heightNumericUpDown.Text = (currentPoint.Blh84.H - HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight).ToString();
            }
            else
            {
                // Shown when the port was closed at construction or no fix has arrived since the
                // dialog opened.
                MessageBox.Show(UserTools.Properties.Resources.NoGpsPositionMessage);
            }
            // Reached on both paths, so the picture always returns to its normal border.
            getPositionPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        #endregion
        #endregion

        #region A4-内部函数
        #region -10 获取GPS坐标实时数据
        /// <summary>
        /// 获取GPS坐标实时数据
        /// </summary>
        /// <param name="point"></param>
        private void OnNewPosition(GpsPoint point)
        {
            // Keeps only the most recent fix. Each event replaces the previous one.
            currentPoint = new GpsPoint();
            currentPoint = point;
        }
        #endregion
        #endregion
    }
}
#endregion
