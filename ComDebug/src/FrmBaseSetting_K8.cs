/*
 * Edits a receiver's base-station settings and sends them to it. On load, stored settings fill the
 * controls, and the base position is cached in both geodetic (B, L, H) and projected (x, y, h)
 * form. The two radio buttons swap which form is shown, converting through the current coordinate
 * system only when the shown values have moved past a small tolerance from the cache. OK builds
 * the base command from the shown values plus antenna height and sends it through the receiver. If
 * the receiver reports no error, the settings are written back to storage and to the project's
 * antenna height; the smoothing and antenna-height dialogs only fill the boxes.
 */
using System;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
    public partial class FrmBaseSetting_K8 : SkinForm
    {
        /// <summary>
        /// Receiver passed in by the caller. Its reported capabilities gate the constellation
        /// boxes, and it receives the base command and the log requests.
        /// </summary>
        private QuadatiaGps m_Receive;
        /// <summary>
        /// Created once per form and reused by every OK click; only its data-link mode is set in
        /// this class.
        /// </summary>
        private QuadatiaBaseProperty m_BaseProperty;
        /// <summary>
        /// Cache of the base position in both forms. A conversion runs only when the shown values
        /// differ from it, so switching forms back and forth without edits shows the same numbers
        /// again instead of adding round-trip error.
        /// </summary>
        private HCollector.FunctionClass.DataStruct.Position m_BasePos;
        /// <summary>
        /// Stored settings; read on every load and written only by SaveSetting.
        /// </summary>
        private GPS_ParamSetting m_ParamSetting;
        private double m_AntennaH;
        
        /// <summary>
        /// The designer limits nudX, nudY and nudH to ±100000000; the limits are widened here,
        /// after InitializeComponent has created those controls.
        /// </summary>
        public FrmBaseSetting_K8(QuadatiaGps Gps)
            : base()
        {
            m_BaseProperty = new QuadatiaBaseProperty();
            m_ParamSetting = new GPS_ParamSetting();
            InitializeComponent();
            m_Receive = Gps;
            nudX.Maximum = decimal.MaxValue;
            nudY.Maximum = decimal.MaxValue;
            nudH.Maximum = decimal.MaxValue;
            nudX.Minimum = decimal.MinValue;
            nudY.Minimum = decimal.MinValue;
            nudH.Minimum = decimal.MinValue;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Controls are filled before base.OnLoad, so Load event handlers already see the
            // stored values.
            LoadSetting();
            base.OnLoad(e);
        }
        private void LoadSetting()
        {
            m_ParamSetting.Load();
            // Builds the cache from the stored strings, then derives x, y, h from it, so the first
            // switch to x/y/h finds cache and boxes in step.
            this.m_BasePos = new HCollector.FunctionClass.DataStruct.Position();
            this.m_BasePos.B = ConvertTools.StrToDouble(m_ParamSetting.BasePositionLat);
            this.m_BasePos.L = ConvertTools.StrToDouble(m_ParamSetting.BasePositionLong);
            this.m_BasePos.H = ConvertTools.StrToDouble(m_ParamSetting.BasePositionH);
            this.nudB.Value = ConvertTools.StrToDouble(m_ParamSetting.BasePositionLat);
            this.nudL.Value = ConvertTools.StrToDouble(m_ParamSetting.BasePositionLong);
            this.nudH.Text = m_ParamSetting.BasePositionH;
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLHtoxyh(this.m_BasePos.B, this.m_BasePos.L, this.m_BasePos.H, ref this.m_BasePos.x, ref this.m_BasePos.y, ref this.m_BasePos.h);
            // The antenna height comes from the project's boat shape, not from the stored
            // BasePositionAnH.
            this.nudAnH.Text = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight.ToString();

            // Values other than 0 or 1 leave the designer default, rdoAuto.
            int dataLinkMode = ConvertTools.StrToInt32(m_ParamSetting.DateLinkMode);
            if (dataLinkMode == 0)
            {
                this.rdoAuto.Checked = true;
            }
            if (dataLinkMode == 1)
            {
                this.rdoBaseStation.Checked = true;
            }

            // SelectedIndex throws ArgumentOutOfRangeException past the item count, so the catch
            // falls back. For example, a stored DiffStatus of "7" with three items gives index 0;
            // a bad RefType gives item 3 of six.
            try { this.cbxDiff.SelectedIndex = ConvertTools.StrToInt32(m_ParamSetting.DiffStatus); }
            catch { this.cbxDiff.SelectedIndex = 0; }
            try { this.cbxBaseStatus.SelectedIndex = ConvertTools.StrToInt32(m_ParamSetting.RefType); }
            catch { this.cbxBaseStatus.SelectedIndex = 3; }
            this.nudEcutoff.Value = (decimal)ConvertTools.StrToInt32(m_ParamSetting.Ecutoff);

            // A constellation box is enabled only when the receiver reports that system. Otherwise
            // it is cleared, so the saved flag is "0" and OK sends false.
            if (m_Receive.DataAnalyzer.Msg.GpsInformation.Data.Glonass)
            {
                this.ckbxGLONAS.Enabled = true;
                this.ckbxGLONAS.Checked = ConvertTools.StrToBool(this.m_ParamSetting.EnableGlonass);
            }
            else
            {
                this.ckbxGLONAS.Enabled = false;
                this.ckbxGLONAS.Checked = false;
            }
            if (m_Receive.DataAnalyzer.Msg.GpsInformation.Data.Bd2)
            {
                this.ckbxBD2.Enabled = true;
                this.ckbxBD2.Checked = ConvertTools.StrToBool(this.m_ParamSetting.EnableBD2);
            }
            else
            {
                this.ckbxBD2.Enabled = false;
                this.ckbxBD2.Checked = false;
            }
        }

        /// <summary>
        /// In x/y/h mode the stored values are still B, L, H. They come from the cache, which is
        /// reconverted only when a box moved at least 0.00005 from it. For example, a cached x of
        /// 1000.0000 and a box value of 1000.00003 differ by 0.00003, so the cached B, L, H are
        /// kept; 1000.0001 triggers a conversion.
        /// </summary>
        private void SaveSetting()
        {
            if (this.rdoBLH.Checked)
            {
                m_ParamSetting.BasePositionH = this.nudH.Value.ToString();
                m_ParamSetting.BasePositionLat = this.nudB.Value.ToString();
                m_ParamSetting.BasePositionLong = this.nudL.Value.ToString();
            }
            else
            {
                double lastX = Convert.ToDouble(this.nudX.Value);
                double lastY = Convert.ToDouble(this.nudY.Value);
                double lastHeight = Convert.ToDouble(this.nudH.Value);
                if (Math.Abs(lastX - m_BasePos.x) >= 0.00005
                    || Math.Abs(lastY - m_BasePos.y) >= 0.00005
                    || Math.Abs(lastHeight - m_BasePos.h) >= 0.00005)
                {
                    m_BasePos.x = lastX;
                    m_BasePos.y = lastY;
                    m_BasePos.h = lastHeight;
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xyhtoBLH(m_BasePos.x, m_BasePos.y, m_BasePos.h, ref m_BasePos.B, ref m_BasePos.L, ref m_BasePos.H);
                }
                m_ParamSetting.BasePositionH = m_BasePos.H.ToString();
                m_ParamSetting.BasePositionLat = m_BasePos.B.ToString();
                m_ParamSetting.BasePositionLong = m_BasePos.L.ToString();
            }
            if (this.rdoAuto.Checked)
            {
                m_ParamSetting.DateLinkMode = "0";
            }
            if (this.rdoBaseStation.Checked)
            {
                m_ParamSetting.DateLinkMode = "1";
            }
            // The antenna height is stored in the settings and, after saving, also copied into the
            // project's boat shape.
            m_ParamSetting.BasePositionAnH = this.nudAnH.Value.ToString();
            m_ParamSetting.DiffStatus = this.cbxDiff.SelectedIndex.ToString();
            m_ParamSetting.RefType = this.cbxBaseStatus.SelectedIndex.ToString();
            m_ParamSetting.Ecutoff = this.nudEcutoff.Value.ToString();
            m_ParamSetting.EnableGlonass = this.ckbxGLONAS.Checked ? "1" : "0";
            m_ParamSetting.EnableBD2 = this.ckbxBD2.Checked ? "1" : "0";
            m_ParamSetting.Save();
            HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = (double)this.nudAnH.Value;
        }

        //事件
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Builds the command from what is shown. The B/L box values are multiplied by π/180,
            // for example 30 becomes 0.5236. The sent height is the box height plus the antenna
            // height, for example 12.5 + 1.8 = 14.3.
            BaseProperty baseProperty = new BaseProperty();
            if (this.rdoBLH.Checked)
            {
                baseProperty.BLH84.B = this.nudB.Value * Math.PI / 180.0;
                baseProperty.BLH84.L = this.nudL.Value * Math.PI / 180.0;
                baseProperty.BLH84.H = Convert.ToDouble(this.nudH.Value) + Convert.ToDouble(this.nudAnH.Value);
            }
            else if (this.rdoXYH.Checked)
            {
                // The x/y/h path converts the current box values afresh rather than using the
                // cache.
                double B = 0.0, L = 0.0, H = 0.0;
                double x = Convert.ToDouble(this.nudX.Value);
                double y = Convert.ToDouble(this.nudY.Value);
                double h = Convert.ToDouble(this.nudH.Value);
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xyhtoBLH(x, y, h, ref B, ref L, ref H);
                baseProperty.BLH84.B = B * Math.PI / 180.0;
                baseProperty.BLH84.L = L * Math.PI / 180.0;
                baseProperty.BLH84.H = H + Convert.ToDouble(this.nudAnH.Value);
            }
            // The enum value is the list index, so list order must match BaseType.
            baseProperty.BaseType = (BaseType)this.cbxDiff.SelectedIndex;
            int refType = this.cbxBaseStatus.SelectedIndex;
            // The 0 to 5 range matches the six list items. An index of -1, meaning nothing
            // selected, leaves RefType_Out unchanged.
            if (refType >= 0 && refType <= 5)
            {
                baseProperty.RefType_Out = (RefType)refType;
            }
            baseProperty.IsUsingGlonassRef = this.ckbxGLONAS.Checked;
            baseProperty.IsUsingBD2Ref = this.ckbxBD2.Checked;
            baseProperty.ecutoff = Convert.ToInt32(this.nudEcutoff.Value);
            if (this.rdoAuto.Checked)
            {
                // The data-link mode goes on the separate QuadatiaBaseProperty object, which SetBase
                // takes alongside the BaseProperty.
                m_BaseProperty.DataLinkMode = DataLinKMode.Auto;
            }
            else if (this.rdoBaseStation.Checked)
            {
                m_BaseProperty.DataLinkMode = DataLinKMode.BaseStation;
            }
            string msg = string.Empty;
            // A non-empty msg after SetBase means the receiver reported an error.
            m_Receive.SetBase(baseProperty, m_BaseProperty, ref msg);
            // The three log requests are sent whether or not SetBase reported an error, because
            // they come before the msg check.
            RequestLog[] logs = new RequestLog[]
            {
                new RequestLog(LogData.GpsInformation, LogType.OnTime, 1, false),
                new RequestLog(LogData.Position, LogType.OnTime, 1, false),
                new RequestLog(LogData.Satellites, LogType.OnTime, 1, false)
            };
            m_Receive.DataAnalyzer.MixLog(logs);
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg, Properties.Resources.Tips);
                return;
            }
            // The settings are written only after the command has been accepted.
            SaveSetting();
            MessageBox.Show(Properties.Resources.SetBaseSuccess, Properties.Resources.Tips);
        }

        //事件
        private void nudX_ValueChanged(object sender, EventArgs e)
        {
            // Both radios' CheckedChanged events land here. A switch also raises the event for the
            // button being unchecked, which returns at once, so the body runs once per switch.
            if (!((RadioButton)sender).Checked)
            {
                return;
            }

            // Going to B/L/H: nudH is shared by both forms and is rewritten with H below.
            if ((RadioButton)sender == this.rdoBLH)
            {
                this.lbCoord1.Text = "B:";
                this.lbCoord2.Text = "L:";
                this.lbCoord3.Text = "H:";
                this.nudB.Visible = true;
                this.nudL.Visible = true;
                this.nudX.Visible = false;
                this.nudY.Visible = false;

                double lastXA = Convert.ToDouble(this.nudX.Value);
                double lastYA = Convert.ToDouble(this.nudY.Value);
                double lastHeightA = Convert.ToDouble(this.nudH.Value);
                // The same 0.00005 tolerance as SaveSetting: the cached B, L, H are reconverted
                // only when x, y or h was really edited.
                if (Math.Abs(lastXA - m_BasePos.x) >= 0.00005
                    || Math.Abs(lastYA - m_BasePos.y) >= 0.00005
                    || Math.Abs(lastHeightA - m_BasePos.h) >= 0.00005)
                {
                    m_BasePos.x = lastXA;
                    m_BasePos.y = lastYA;
                    m_BasePos.h = lastHeightA;
                    //同时更新大地坐标系
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xyhtoBLH(m_BasePos.x, m_BasePos.y, m_BasePos.h, ref m_BasePos.B, ref m_BasePos.L, ref m_BasePos.H);
                }
                this.nudB.Value = m_BasePos.B;
                this.nudL.Value = m_BasePos.L;
                this.nudH.Text = m_BasePos.H.ToString();
            }
            else
            {
                this.lbCoord1.Text = "x:";
                this.lbCoord2.Text = "y:";
                this.lbCoord3.Text = "h:";
                this.nudB.Visible = false;
                this.nudL.Visible = false;
                this.nudX.Visible = true;
                this.nudY.Visible = true;

                // Going to x/y/h: B and L use an angle tolerance of 1.388888888888889E-09, and the
                // height uses 0.00005.
                double lastLat = this.nudB.Value;
                double lastLon = this.nudL.Value;
                double lastHeight = Convert.ToDouble(this.nudH.Value);
                if (Math.Abs(lastLat - m_BasePos.B) >= 1.388888888888889E-09
                    || Math.Abs(lastLon - m_BasePos.L) >= 1.388888888888889E-09
                    || Math.Abs(lastHeight - m_BasePos.H) >= 0.00005)
                {
                    m_BasePos.B = lastLat;
                    m_BasePos.L = lastLon;
                    m_BasePos.H = lastHeight;
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.BLHtoxyh(m_BasePos.B, m_BasePos.L, m_BasePos.H, ref m_BasePos.x, ref m_BasePos.y, ref m_BasePos.h);
                }
                // The values are written through Text, so each NumericUpDown parses them and shows
                // them at its four decimal places.
                this.nudX.Text = m_BasePos.x.ToString();
                this.nudY.Text = m_BasePos.y.ToString();
                this.nudH.Text = m_BasePos.h.ToString();
            }
        }

        //事件
        private void btnAntennaH_Click(object sender, EventArgs e)
        {
            // The wire-line dialog opens modal, centred on this form, and on OK replaces the
            // antenna-height box.
            WireLineForm t = new WireLineForm(0.0);
            t.Owner = this;
            t.StartPosition = FormStartPosition.CenterParent;
            DialogResult drWire = t.ShowDialog();
            if (drWire == DialogResult.OK)
            {
                this.nudAnH.Text = t.AntennaHeight.ToString();
            }
        }

        //事件
        private void btnSmooth_Click(object sender, EventArgs e)
        {
            // The smoothing dialog gets the receiver and the current antenna height.
            FrmSmooth h = new FrmSmooth(m_Receive, Convert.ToDouble(this.nudAnH.Value));
            h.Owner = this;
            // The nudH handler is detached while the averaged values are written and reattached
            // afterwards, whatever the dialog returns.
            nudH.ValueChanged -= new EventHandler(nudAntennaH_ValueChanged);
            if (h.ShowDialog() == DialogResult.OK)
            {
                m_AntennaH = 0.0;
                // Only the boxes change, not the cache. The next switch or save therefore sees a
                // difference and converts from the averaged values.
                if (this.rdoBLH.Checked)
                {
                    this.nudB.Value = h.Average.B;
                    this.nudL.Value = h.Average.L;
                    this.nudH.Text = h.Average.H.ToString();
                }
                else
                {
                    this.nudX.Text = h.Average.x.ToString();
                    this.nudY.Text = h.Average.y.ToString();
                    this.nudH.Text = h.Average.h.ToString();
                }
            }
            nudH.ValueChanged += new EventHandler(nudAntennaH_ValueChanged);
        }

        private void nudAntennaH_ValueChanged(object sender, EventArgs e)
        {
            this.m_AntennaH = (double)this.nudAnH.Value;
        }

        //事件
        private void FrmBaseSetting_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, then the base form
            // cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
