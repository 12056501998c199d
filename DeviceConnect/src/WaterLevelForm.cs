/*
 * Measures a water-surface height with a GNSS receiver reached over a serial port or a network
 * link. Each constructor opens one receiver and subscribes Gps_GetNewData to its position updates.
 * Pressing Start arms sampling: each update's height is converted to plane coordinates, summed and
 * counted, and StopSampling takes the mean minus the offset box after ten updates or a second
 * press. Changing the offset recomputes the result from the stored sums. OK copies the text-box
 * value into m_height, which the caller reads through AntennaHeight, and closing the form
 * unsubscribes and releases whichever receiver was opened.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DeviceDriver;
using HCollector.DataSturct;
using DeviceDriver.GpsDriver;
using HCollector.FunctionClass;
using HCollector;
 
namespace DeviceConnect
{
    public class WaterLevelForm : HCollector.Controls.SkinForm
    { 
        /// <summary>
        /// Starts as the antenna height passed in, is reset to 0 when sampling starts, and ends as
        /// the water level shown in txtWaterLevel.
        /// </summary>
        private double m_height = 0;//仪器高度
        public double AntennaHeight { get { return m_height; } set { m_height = value; } }
        GpsDevice m_setting;//灵敏1号数传基准站接收机
        GNSSDeviceNet m_Netsetting;//GNSS数据传输端口
        QuadatiaGpsEx gpsReceiverBase;//灵敏1号数传基准站
        QuadatiaGpsEx gpsEx;
        bool m_gpsSampling = false;//采集开关状态
        /// <summary>
        /// Counts position updates whose heights have been added to m_heights, so the mean height
        /// is m_heights / m_countSecond.
        /// </summary>
        int m_countSecond = 0; //采集秒数
        double m_heights = 0;//采集高度值
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="setting">接收机串口配置信息</param>
        /// <param name="height">天线高</param>
        public WaterLevelForm(GpsDevice setting, double height)
        {
            InitializeComponent();
            m_height = height;
            m_setting = setting;//串口号
            // Only one of gpsReceiverBase and gpsEx is set per form, and FormClosing relies on
            // this to choose which receiver to release.
            gpsReceiverBase = (QuadatiaGpsEx)DeviceManager.OpenQuadatiaGps(m_setting, QuadatiaCommunication.Serial);//灵敏1号数传基准站
            // From here until FormClosing unsubscribes, every position update from this receiver
            // reaches Gps_GetNewData.
            gpsReceiverBase.DataAnalyzer.Msg.Position.GetNewData += Gps_GetNewData;
            this.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
            // Must run after InitializeComponent, because the controls only exist then; buttons
            // get the button colour and every other control gets the form background.
            foreach (Control control in this.Controls)
            {
                if (control is Button)
                {
                    control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    control.BackColor = HiMaxSys.themestyle.Button_backcolor;
                }
                else
                {
                    control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    control.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
                }
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Netsetting">接收机网口配置信息</param>
        /// <param name="height">天线高</param>
        public WaterLevelForm(GNSSDeviceNet Netsetting, double height)
        {
            InitializeComponent();
            m_height = height;
            m_Netsetting = Netsetting;
            gpsEx = (QuadatiaGpsEx)DeviceManager.OpenQuadatiaGps(m_Netsetting, m_Netsetting.CommType);
            gpsEx.DataAnalyzer.Msg.Position.GetNewData += Gps_GetNewData;
            this.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
            foreach (Control control in this.Controls)
            {
                if (control is Button)
                {
                    control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    control.BackColor = HiMaxSys.themestyle.Button_backcolor;
                }
                else
                {
                    control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    control.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
                }
            }
        }
        ///<summary>
        ///Gps数据接收
        ///</summary>
        private void Gps_GetNewData(QUADATIA.CommunicationLibrary.GpsPoint e)
        {
            if (m_gpsSampling)//判断是否进行高度采样工作
            {
                double lat = 0, lon = 0;
                double h = 0;
                //将坐标系由BLH转到XYH坐标系
                HiMaxSys.CurrentCoord.BLHtoxyh(e.Blh84.B * 180 / Math.PI, e.Blh84.L * 180 / Math.PI, e.Blh84.H, ref lon, ref lat, ref h);
                m_countSecond++;//每接收到一秒，就加1
                m_heights += h;//将每秒高度值累加
                // Control.Invoke throws if the form has no window handle yet, so UI updates are
                // skipped until the handle exists.
                if (this.IsHandleCreated)
                {
                    EventHandler handle = delegate
                    {
                        lblStatus.Text = Properties.Resources.nLqupph26c + m_countSecond.ToString();
                        txtCurrentHeight.Text = h.ToString("f3");
                    };
                    // Invoke runs the delegate on the form's UI thread and waits for it to finish.
                    this.Invoke(handle);
                }
                // On the tenth sample StopSampling clears m_gpsSampling, so later updates are
                // ignored until Start is pressed again.
                if (m_countSecond == 10 && this.IsHandleCreated)//采集满10秒自动停止
                {
                    EventHandler stop = delegate
                    {
                        StopSampling();
                    };
                    this.Invoke(stop);
                }
            }
        }

        /// <summary>
        /// 停止采样并计算水位高程
        /// </summary>
        private void StopSampling()
        {
            m_gpsSampling = false;
            if (m_countSecond != 0)
            {
                // Mean height minus the offset: ten samples summing to 125.430 give 12.543, and an
                // offset of 1.500 leaves 11.043.
                m_height = m_heights / m_countSecond - (double)numOffset.Value;
            }
            else
            {
                m_height = 0;//水位高程为0
            }
            lblStatus.Text = lblStatus.Text + Properties.Resources.NBwukdA8qU;
            btnStart.Text = Properties.Resources.w9AAiF83B2;
            // OK and the offset box are re-enabled only once a result exists; btnStart_Click
            // disables them while samples are being summed.
            btnOk.Enabled = true;
            numOffset.Enabled = true;
            txtWaterLevel.Text = m_height.ToString("f3"); //保留3位小数
        }
        /// <summary>
        /// 开始接收
        /// </summary>
        /// <remarks>
        /// 这里是开始和结束切换
        /// </remarks>
        private void btnStart_Click(object e, EventArgs h)
        {
            if (m_gpsSampling)
            {
                StopSampling();
            }
            else// 开始采集
            {
                m_gpsSampling = true;
                numOffset.Enabled = false;
                btnStart.Text = Properties.Resources.DDYuhyPIC7;
                lblStatus.Text = "";
                btnOk.Enabled = false;
                // The sums and the count are cleared so that each run averages only its own
                // samples.
                m_heights = 0;
                m_countSecond = 0;
                m_height = 0;
                txtWaterLevel.Text = m_height.ToString("f3");        //保留3位小数
                txtCurrentHeight.Text = m_height.ToString("f3");
            }
        }

        private void WaterLevelForm_Load(object e, EventArgs h)
        {
        }
        private void btnOk_Click(object e, EventArgs h)
        {
            // The caller gets the value as shown, rounded to three decimals; text that is not a
            // number keeps the dialog open on the box.
            double height;
            if (!double.TryParse(txtWaterLevel.Text, out height))
            {
                txtWaterLevel.Focus();
                return;
            }
            // The caller reads this value through AntennaHeight after the dialog returns OK, so a
            // hand-edited text box wins over the computed level.
            m_height = height;
            // Setting DialogResult on a form shown with ShowDialog closes it.
            DialogResult = DialogResult.OK;
        }

        private void WaterLevelForm_FormClosing(object e, FormClosingEventArgs h)
        {
            if (gpsEx != null)
            {
                // The handler is removed before the receiver is disposed or closed, so no position
                // update reaches a closing form.
                if (gpsReceiverBase == null && gpsEx.Comm.IsOpen == true)
                {
                    gpsEx.DataAnalyzer.Msg.Position.GetNewData -= Gps_GetNewData;
                    gpsEx.Dispose();
                }
            }
            else if (gpsReceiverBase != null)
            {
                gpsReceiverBase.DataAnalyzer.Msg.Position.GetNewData -= Gps_GetNewData;
                gpsReceiverBase.Close();
            }
        }

        private void numOffset_ValueChanged(object e, EventArgs h)
        {
            // Once samples exist, the level is rebuilt from the stored mean, so any offset can be
            // tried without sampling again.
            if (m_countSecond != 0)
            {
                m_height = m_heights / m_countSecond - (double)numOffset.Value;
            }
            else
            {
                // Without samples, each change subtracts the new offset from the current value, so
                // changes add up: from 2.000, setting 0.100 and then 0.200 gives 1.900 and then
                // 1.700.
                m_height -= (double)numOffset.Value;
            }
            // Negative results are shown as 0.
            if (m_height < 0)
            {
                m_height = 0;
            }
            txtWaterLevel.Text = m_height.ToString("f3"); //保留3位小数
        }

        /// <summary>
        /// Only the designer's component container is released here; the receivers are released in
        /// WaterLevelForm_FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 控件定义

        private System.ComponentModel.IContainer components = null;
        private Button btnStart;
        private Label lblCaption1;
        private Label lblCaption2;
        private Label lblStatus;
        private Button btnOk;
        private Label lblCaption3;
        /// <summary>
        /// Offset with three decimals, bounded to −1000…1000 in steps of 0.001 by
        /// InitializeComponent; it is subtracted from the mean sampled height.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numOffset;
        private TextBox txtWaterLevel;
        private TextBox txtCurrentHeight;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaterLevelForm));
            this.btnStart = new System.Windows.Forms.Button();
            this.lblCaption1 = new System.Windows.Forms.Label();
            this.lblCaption2 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblCaption3 = new System.Windows.Forms.Label();
            this.numOffset = new System.Windows.Forms.NumericUpDown();
            this.txtWaterLevel = new System.Windows.Forms.TextBox();
            this.txtCurrentHeight = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numOffset)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "fZYkU1GKvy");
            this.btnStart.Name = "fZYkU1GKvy";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lblCaption1
            // 
            resources.ApplyResources(this.lblCaption1, "vaRkQW6Ied");
            this.lblCaption1.Name = "vaRkQW6Ied";
            // 
            // lblCaption2
            // 
            resources.ApplyResources(this.lblCaption2, "EjBkmW3Rne");
            this.lblCaption2.Name = "EjBkmW3Rne";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "XD6kse6KlX");
            this.lblStatus.Name = "XD6kse6KlX";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "Wfpkkuja7d");
            this.btnOk.Name = "Wfpkkuja7d";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblCaption3
            // 
            resources.ApplyResources(this.lblCaption3, "dAkkuPptuc");
            this.lblCaption3.Name = "dAkkuPptuc";
            // 
            // numOffset
            // 
            resources.ApplyResources(this.numOffset, "as5kpJFd0D");
            this.numOffset.DecimalPlaces = 3;
            this.numOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numOffset.Name = "as5kpJFd0D";
            this.numOffset.ValueChanged += new System.EventHandler(this.numOffset_ValueChanged);
            // 
            // txtWaterLevel
            // 
            resources.ApplyResources(this.txtWaterLevel, "O8xkAcBRIr");
            this.txtWaterLevel.Name = "O8xkAcBRIr";
            // 
            // txtCurrentHeight
            // 
            resources.ApplyResources(this.txtCurrentHeight, "T9YkKxMKf7");
            this.txtCurrentHeight.Name = "T9YkKxMKf7";
            // 
            // WaterLevelForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.txtCurrentHeight);
            this.Controls.Add(this.numOffset);
            this.Controls.Add(this.txtWaterLevel);
            this.Controls.Add(this.lblCaption3);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblCaption2);
            this.Controls.Add(this.lblCaption1);
            this.Controls.Add(this.btnStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaterLevelForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaterLevelForm_FormClosing);
            this.Load += new System.EventHandler(this.WaterLevelForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numOffset)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
