/*
 * Edits and applies the base-station settings of the receiver held in a QuadatiaGps. OnLoad seeds
 * a cached position, then InitGetSetting fills the controls from a GPS_ParamSetting store and from
 * the satellite systems the receiver reports. The user enters the base in geodetic B/L/H or
 * projected x/y/h, can average it with a smoothing dialog, and picks the data link with its radio
 * or wireless parameters. BtnSet_Click sends everything through the receiver and finally calls
 * SaveUserSetting, which writes the values back to the store and to the project's antenna height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComDebug.Properties;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
    public class FrmBaseSetting_QUADATIA : SkinForm
    {
        /// <summary>
        /// Name compared in IsSpecialDevice. Together with the hardware version it gates QZSS and
        /// Galileo, the restricted wireless dialog and the SetIB step after sending.
        /// </summary>
        private const string SpecialDeviceName = "SPECIAL_DEVICE";

        /// <summary>
        /// Cache of the same point in both forms, B/L/H and x/y/h. Conversions run only when the
        /// boxes differ from it by more than small thresholds, so switching the coordinate type
        /// without edits shows the cached pair instead of converting again.
        /// </summary>
        private HCollector.FunctionClass.DataStruct.Position postion = new HCollector.FunctionClass.DataStruct.Position();
        private QuadatiaGps gps;
        /// <summary>
        /// Backing field for IsStartByOnly, which also hides the coordinate-type radios.
        /// </summary>
        private bool _isStartByOnly;
        /// <summary>
        /// Height added to the box height in the non-MB2 geodetic branch of BtnSet_Click. It takes
        /// txtH whenever txtBaseH changes after load, and it is cleared when a smoothed position is
        /// loaded on a non-special device.
        /// </summary>
        private double _zhuijia;
        /// <summary>
        /// Radio type from the K18 radio dialog. It stays at the enum's zero value until that
        /// dialog returns OK, and it is packed into the $BASEA payload.
        /// </summary>
        VideoType _radioType;
        /// <summary>
        /// Link mode, radio and wireless values handed to gps.SetBase. The two parameter dialogs
        /// fill it.
        /// </summary>
        QuadatiaBaseProperty userSetting = new QuadatiaBaseProperty();
        /// <summary>
        /// Persistent parameter store. It is loaded in InitGetSetting, edited by btnRadioPara_Click
        /// and SaveUserSetting, and saved only by SaveUserSetting.
        /// </summary>
        GPS_ParamSetting getSetting = new GPS_ParamSetting();

        private IContainer components = null;
        private Panel panel1;
        private GroupBox groupBox1;
        private Label label2;
        private GroupBox groupBox2;
        private RadioButton rbXY;
        private RadioButton rbBLH;
        private Label lblH;
        private Label lblY;
        private Label lblX;
        private CoordTextBox txtBaseL;
        private CoordTextBox txtBaseB;
        private GroupBox groupBox3;
        private Button btnWireless;
        private RadioButton rbExternal;
        private RadioButton rbHuDong;
        private Button btnSet;
        private Label label10;
        private Label label21;
        private ComboBox cbStatus;
        private Label label19;
        private CheckBox chkUseGLONASS;
        private ComboBox cbBDType;
        private Button btnRadioPara;
        private RadioButton rbQiMa;
        private Button btnFilt;
        private Button btnZhuiJia;
        private NumericUpDown txtH;
        private NumericUpDown udcEbutOff;
        private NumericUpDown txtBaseH;
        private NumericUpDown txtBaseX;
        private NumericUpDown txtBaseY;
        private CheckBox chkUseBD2;
        private CheckBox chkGalileo;
        private CheckBox chkQZSS;
        private CheckBox chkEABLEGPS;

        /// <summary>
        /// Setting this hides both coordinate radios, so the one already checked stays in force. It
        /// also routes btnFilt to FrmSmoothIndependent.
        /// </summary>
        public bool IsStartByOnly
        {
            set
            {
                _isStartByOnly = value;
                this.rbXY.Visible = !_isStartByOnly;
                this.rbBLH.Visible = !_isStartByOnly;
            }
            get
            {
                return _isStartByOnly;
            }
        }

        /// <summary>
        /// The widening must follow InitializeComponent, which creates the boxes and sets bounds of
        /// ±100000000. Afterwards any decimal fits, so later Value assignments from converted
        /// coordinates cannot fall outside the range.
        /// </summary>
        public FrmBaseSetting_QUADATIA(QuadatiaGps Gps)
        {
            InitializeComponent();

            this.gps = Gps;

            this.txtBaseX.Maximum = decimal.MaxValue;
            this.txtBaseY.Maximum = decimal.MaxValue;
            this.txtBaseH.Maximum = decimal.MaxValue;
            this.txtBaseX.Minimum = decimal.MinValue;
            this.txtBaseY.Minimum = decimal.MinValue;
            this.txtBaseH.Minimum = decimal.MinValue;
        }

        /// <summary>
        /// The order matters here: the cache is seeded with 0,0,0 and its projected form, the
        /// stored settings are loaded, and only then is the txtBaseH handler attached. Loading the
        /// stored height therefore does not set _zhuijia.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            postion.B = 0;
            postion.L = 0;
            postion.H = 0;
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLHtoxyh(postion.B, postion.L, postion.H, ref postion.x, ref postion.y, ref postion.h);

            InitGetSetting();

            base.OnLoad(e);

            this.txtBaseH.ValueChanged += new EventHandler(this.comboxAntH_SelectedIndexChanged);
        }

        /// <summary>
        /// 读取仪器参数
        /// </summary>
        private void InitGetSetting()
        {
            getSetting.Load();

            this.txtBaseB.Value = ConvertTools.StrToDouble(getSetting.BasePositionLat);
            this.txtBaseL.Value = ConvertTools.StrToDouble(getSetting.BasePositionLong);
            // Numbers go to the boxes through Value: under Mono a NumericUpDown that has shown keeps its
            // Value when its Text is set in code.
            this.txtBaseH.Value = (decimal)ConvertTools.StrToDouble(getSetting.BasePositionH);
            // The antenna height comes from the project's boat shape, not from the stored
            // BasePositionAnH, although SaveUserSetting writes both. A double outside the decimal
            // range would make the cast throw.
            this.txtH.Value = (decimal)HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLHtoxyh(postion.B, postion.L, postion.H, ref postion.x, ref postion.y, ref postion.h);

            // Only the results 0, 1 and 2 select a link radio. Any other result checks nothing and
            // leaves the designer default, rbQiMa, together with its enabled radio-parameter
            // button.
            int dataLinkMode = ConvertTools.StrToInt32(getSetting.DateLinkMode);
            if (dataLinkMode == 0)
            {
                this.rbExternal.Checked = true;
            }
            if (dataLinkMode == 1)
            {
                this.rbHuDong.Checked = true;
            }
            if (dataLinkMode == 2)
            {
                this.rbQiMa.Checked = true;
            }

            // A stored index beyond the three items makes the assignment throw, and the catch
            // selects the first entry.
            try
            {
                this.cbStatus.SelectedIndex = ConvertTools.StrToInt32(getSetting.DiffStatus);
            }
            catch
            {
                this.cbStatus.SelectedIndex = 0;
            }
            try
            {
                this.cbBDType.SelectedIndex = ConvertTools.StrToInt32(getSetting.RefType);
            }
            catch
            {
                // Index 3 is the fallback, and BtnSet_Click's switch maps it to
                // RefType.Auto_Rover.
                this.cbBDType.SelectedIndex = 3;
            }

            // The NumericUpDown setter throws ArgumentOutOfRangeException if the parsed cutoff
            // lies outside the box's resource-defined Minimum..Maximum.
            this.udcEbutOff.Value = Convert.ToDecimal(ConvertTools.StrToInt32(getSetting.Ecutoff));

            // A system the receiver does not report is disabled and unchecked. A previously stored
            // "on" is then ignored, and BtnSet_Click sends false for it.
            if (this.gps.DataAnalyzer.Msg.GpsInformation.Data.Glonass)
            {
                this.chkUseGLONASS.Enabled = true;
                this.chkUseGLONASS.Checked = ConvertTools.StrToBool(getSetting.EnableGlonass);
            }
            else
            {
                this.chkUseGLONASS.Enabled = false;
                this.chkUseGLONASS.Checked = false;
            }

            if (this.gps.DataAnalyzer.Msg.GpsInformation.Data.Bd2)
            {
                this.chkUseBD2.Enabled = true;
                this.chkUseBD2.Checked = ConvertTools.StrToBool(getSetting.EnableBD2);
            }
            else
            {
                this.chkUseBD2.Enabled = false;
                this.chkUseBD2.Checked = false;
            }

            // QZSS and Galileo are offered only on a device that passes IsSpecialDevice. Elsewhere
            // they are forced off, just like the systems the receiver does not report.
            if (IsSpecialDevice())
            {
                this.chkQZSS.Enabled = true;
                this.chkQZSS.Checked = ConvertTools.StrToBool(getSetting.EnableQZSS);
                this.chkGalileo.Enabled = true;
                this.chkGalileo.Checked = ConvertTools.StrToBool(getSetting.EnableGalileo);
            }
            else
            {
                this.chkQZSS.Enabled = false;
                this.chkQZSS.Checked = false;
                this.chkGalileo.Enabled = false;
                this.chkGalileo.Checked = false;
            }
        }

        /// <summary>
        /// 校验并保存参数
        /// </summary>
        private void SaveUserSetting()
        {
            // The store always receives geodetic values. In BLH mode they are copied from the
            // boxes, and in x/y/h mode they come from the cache after any needed conversion.
            if (this.rbBLH.Checked)
            {
                getSetting.BasePositionH = this.txtBaseH.Value.ToString();
                getSetting.BasePositionLat = this.txtBaseB.Value.ToString();
                getSetting.BasePositionLong = this.txtBaseL.Value.ToString();
            }
            else
            {
                double x = Convert.ToDouble(this.txtBaseX.Value);
                double y = Convert.ToDouble(this.txtBaseY.Value);
                double h = Convert.ToDouble(this.txtBaseH.Value);

                // For example, a cache with x = 3500000.0 and a box showing 3500000.00004 differ
                // by 0.00004, which is under 0.00005. No conversion runs, and the cached B/L/H is
                // stored unchanged.
                if (Math.Abs(x - postion.x) >= 0.00005 || Math.Abs(y - postion.y) >= 0.00005 || Math.Abs(h - postion.h) >= 0.00005)
                {
                    postion.x = x;
                    postion.y = y;
                    postion.h = h;
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xyhtoBLH(postion.x, postion.y, postion.h, ref postion.B, ref postion.L, ref postion.H);
                }

                getSetting.BasePositionH = postion.H.ToString();
                getSetting.BasePositionLat = postion.B.ToString();
                getSetting.BasePositionLong = postion.L.ToString();
            }

            // Stores the antenna height alongside the position. The same txtH value is also pushed
            // into the project at the end.
            getSetting.BasePositionAnH = this.txtH.Value.ToString();

            // The link mode is written as the numbers 0/1/2 InitGetSetting reads back.
            if (this.rbExternal.Checked)
            {
                getSetting.DateLinkMode = "0";
            }
            if (this.rbHuDong.Checked)
            {
                getSetting.DateLinkMode = "1";
            }
            if (this.rbQiMa.Checked)
            {
                getSetting.DateLinkMode = "2";
            }

            // Indexes are stored so that InitGetSetting can restore them straight into
            // SelectedIndex.
            getSetting.DiffStatus = this.cbStatus.SelectedIndex.ToString();

            getSetting.RefType = this.cbBDType.SelectedIndex.ToString();

            getSetting.Ecutoff = this.udcEbutOff.Value.ToString();

            // Each satellite-system flag is stored as "1" when checked and "0" when not.
            getSetting.EnableGlonass = (string)(this.chkUseGLONASS.Checked ? "1" : "0");

            getSetting.EnableBD2 = (string)(this.chkUseBD2.Checked ? "1" : "0");

            getSetting.EnableGPS = (string)(this.chkEABLEGPS.Checked ? "1" : "0");

            getSetting.EnableQZSS = (string)(this.chkQZSS.Checked ? "1" : "0");

            getSetting.EnableGalileo = (string)(this.chkGalileo.Checked ? "1" : "0");

            // Everything above, plus any radio choices btnRadioPara_Click put into getSetting
            // earlier, is written here in one save.
            getSetting.Save();

            // The project's boat shape gets the same antenna height, and InitGetSetting reads it
            // back from there on the next load.
            HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = (double)this.txtH.Value;
        }

        /// <summary>
        /// Applies the form in a fixed order. It fills the protocol settings, sets the link mode
        /// and calls gps.SetBase, then runs SetIB on a special device or requests settings logs
        /// otherwise. Last, it persists with SaveUserSetting and shows the confirmation message.
        /// </summary>
        private void BtnSet_Click(object sender, EventArgs e)
        {
            QUADATIA.CommunicationLibrary.BaseProperty baseProperty = new QUADATIA.CommunicationLibrary.BaseProperty();
            QUADATIA.Data.BLH postion1 = new QUADATIA.Data.BLH();

            // For ProtocolMB2 the values are written into the receiver's shared GpsProperty
            // object, and the baseProperty given to SetBase stays as constructed. Other protocols
            // fill baseProperty instead.
            if (this.gps.DataAnalyzer is ProtocolMB2)
            {
                QUADATIA.CommunicationLibrary.GPSProperty property = this.gps.QuadatiaCmd.Setting.GpsProperty;

                property.IsBase = true;
                property.AntH = Convert.ToDouble(this.txtH.Value);

                if (this.rbBLH.Checked)////大地坐标系
                {
                    // Converts degrees to radians: L = 120° gives 120 × π / 180 ≈ 2.0944. The
                    // height sent is the box height plus the antenna height, for example 45.0 +
                    // 2.0 = 47.0.
                    postion1.B = this.txtBaseB.Value * Math.PI / 180.0;
                    postion1.L = this.txtBaseL.Value * Math.PI / 180.0;
                    postion1.H = Convert.ToDouble(this.txtBaseH.Value) + Convert.ToDouble(this.txtH.Value);
                    property.BasePosition = postion1;
                }
                else if (this.rbXY.Checked)
                {
                    double baseB = 0;
                    double baseL = 0;
                    double baseH = 0;
                    // Projected values are converted to geodetic degrees by the current coordinate
                    // system and then to radians. This direct call bypasses the cache.
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xyhtoBLH(Convert.ToDouble(this.txtBaseX.Value), Convert.ToDouble(this.txtBaseY.Value), Convert.ToDouble(this.txtBaseH.Value), ref baseB, ref baseL, ref baseH);
                    postion1.B = baseB * Math.PI / 180.0;
                    postion1.L = baseL * Math.PI / 180.0;
                    postion1.H = baseH + Convert.ToDouble(this.txtH.Value);
                    property.BasePosition = postion1;
                }

                // Cast straight from the index, so the order of the three cbStatus items must
                // match the BaseType enum order.
                property.RTKType = (QUADATIA.CommunicationLibrary.BaseType)this.cbStatus.SelectedIndex;

                // Maps each of the seven cbBDType items to a RefType. With no selection (-1), none
                // of the cases runs and GpsDataType keeps its previous value.
                switch (this.cbBDType.SelectedIndex)
                {
                    case 0:
                        property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.UNKNOW;
                        break;
                    case 1:
                        property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.BD;
                        break;
                    case 2:
                        property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.Auto_Base;
                        break;
                    case 3:
                        property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.Auto_Rover;
                        break;
                    case 4:
                        property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.Catch_BD;
                        break;
                    case 5:
                        property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.Catch_GPS;
                        break;
                    case 6:
                        property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.BASE_Rover;
                        break;
                }

                property.IsUseGLONASS = this.chkUseGLONASS.Checked;
                property.IsUseBD2 = this.chkUseBD2.Checked;
                property.IsUseGPS = this.chkEABLEGPS.Checked;
                ((GpsPropertyEx)property).IsUseQZSS = this.chkQZSS.Checked;
                ((GpsPropertyEx)property).IsUseGalileo = this.chkGalileo.Checked;
                property.EcutOff = Convert.ToInt32(this.udcEbutOff.Value);

                // On the rbQiMa link the radio values are also written at once as a $BASEA command
                // over gps.Comm. Slots 2, 4, 5 and 6 carry SkyBaute, _radioType, Channel and
                // RadioPower, and each byte cast keeps only the low 8 bits.
                if (this.rbQiMa.Checked)
                {
                    byte[] data = new byte[10];
                    data[0] = 0x04;
                    data[1] = 0;
                    data[2] = (byte)userSetting.SkyBaute;
                    data[3] = 0;
                    data[4] = (byte)_radioType;
                    data[5] = (byte)userSetting.Channel;
                    data[6] = (byte)userSetting.RadioPower;
                    data[7] = 0;
                    data[8] = 0;
                    data[9] = 0;

                    byte[] command = (byte[])ProtocolQuadatiaGps.ConstructCommand("$BASEA", data);

                    this.gps.Comm.Write(command, 0, command.Length);
                }
            }
            else
            {
                // The geodetic height here adds _zhuijia, while the projected branch below adds
                // txtH.
                if (this.rbBLH.Checked)////大地坐标系
                {
                    baseProperty.BLH84.B = this.txtBaseB.Value * Math.PI / 180.0;
                    baseProperty.BLH84.L = this.txtBaseL.Value * Math.PI / 180.0;
                    baseProperty.BLH84.H = Convert.ToDouble(this.txtBaseH.Value) + _zhuijia;
                }
                else if (this.rbXY.Checked)
                {
                    double baseB = 0;
                    double baseL = 0;
                    double baseH = 0;
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xyhtoBLH(Convert.ToDouble(this.txtBaseX.Value), Convert.ToDouble(this.txtBaseY.Value), Convert.ToDouble(this.txtBaseH.Value), ref baseB, ref baseL, ref baseH);
                    baseProperty.BLH84.B = baseB * Math.PI / 180.0;
                    baseProperty.BLH84.L = baseL * Math.PI / 180.0;
                    baseProperty.BLH84.H = baseH + Convert.ToDouble(this.txtH.Value);
                }

                // Like RTKType above, this cast relies on the cbStatus order matching BaseType.
                baseProperty.BaseType = (QUADATIA.CommunicationLibrary.BaseType)this.cbStatus.SelectedIndex;

                switch (this.cbBDType.SelectedIndex)
                {
                    case 0:
                        baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.UNKNOW;
                        break;
                    case 1:
                        baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.BD;
                        break;
                    case 2:
                        baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.Auto_Base;
                        break;
                    case 3:
                        baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.Auto_Rover;
                        break;
                    case 4:
                        baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.Catch_BD;
                        break;
                    case 5:
                        baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.Catch_GPS;
                        break;
                    case 6:
                        baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.BASE_Rover;
                        break;
                }

                // Only GLONASS, BD2 and the cutoff are carried in this branch. The GPS, QZSS and
                // Galileo boxes have no counterpart in baseProperty.
                baseProperty.IsUsingGlonassRef = this.chkUseGLONASS.Checked;
                baseProperty.IsUsingBD2Ref = this.chkUseBD2.Checked;
                baseProperty.ecutoff = Convert.ToInt32(this.udcEbutOff.Value);
            }

            // rbQiMa maps to Station and rbHuDong to Mouse. Every other state, including none
            // checked, becomes Extern.
            if (this.rbQiMa.Checked)
            {
                userSetting.DataLinkMode = DataLinKMode.Station;
            }
            else if (this.rbHuDong.Checked)
            {
                userSetting.DataLinkMode = DataLinKMode.Mouse;
            }
            else
            {
                userSetting.DataLinkMode = DataLinKMode.Extern;
            }

            string tipMsg = string.Empty;
            // SetBase receives the userSetting filled here and by the radio and wireless dialogs
            // earlier in the session.
            this.gps.SetBase(baseProperty, this.userSetting, ref tipMsg);

            // IsSpecialDevice is called twice, and its two uses are complementary, so exactly one
            // of the two blocks runs.
            if (IsSpecialDevice())
            {
                ((GpsPropertyEx)this.gps.QuadatiaCmd.Setting.GpsProperty).SetIB(this.gps.QuadatiaCmd);
            }

            if (!IsSpecialDevice())
            {
                // Requests the work, radio and GPRS settings logs, each once with
                // LogType.RecievedOnceAndClean.
                RequestLog[] mixType = new RequestLog[]{
                    new RequestLog(LogData.WorkSetting, LogType.RecievedOnceAndClean, 1, false),
                    new RequestLog(LogData.RadioSetting, LogType.RecievedOnceAndClean, 1, false),
                    new RequestLog(LogData.GPRSSetting, LogType.RecievedOnceAndClean, 1, false),
                };

                this.gps.DataAnalyzer.MixLog(mixType);
            }

            this.SaveUserSetting();

            MessageBox.Show(Resources.BaseSetMessage, Resources.BaseSetCaption);
        }

        /// <summary>
        /// Both coordinate radios fire on a switch, and the one being unchecked returns at once, so
        /// the conversion runs a single time. txtBaseH is shared, and it shows H or h depending on
        /// the mode.
        /// </summary>
        private void rbCoordType_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            if (!radioButton.Checked)
            {
                return;
            }

            if (radioButton == this.rbBLH)
            {
                this.lblX.Text = "B:";
                this.lblY.Text = "L:";
                this.lblH.Text = "H:";
                this.txtBaseB.Visible = true;
                this.txtBaseL.Visible = true;
                this.txtBaseX.Visible = false;
                this.txtBaseY.Visible = false;

                double x = Convert.ToDouble(this.txtBaseX.Value);
                double y = Convert.ToDouble(this.txtBaseY.Value);
                double h = Convert.ToDouble(this.txtBaseH.Value);

                // Box values within 0.00005 of the cached x/y/h count as unchanged, so the cached
                // B/L/H is shown instead of a new conversion.
                if (Math.Abs(x - postion.x) >= 0.00005 || Math.Abs(y - postion.y) >= 0.00005 || Math.Abs(h - postion.h) >= 0.00005)
                {
                    postion.x = x;
                    postion.y = y;
                    postion.h = h;
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xyhtoBLH(postion.x, postion.y, postion.h, ref postion.B, ref postion.L, ref postion.H);
                }

                this.txtBaseB.Value = postion.B;
                this.txtBaseL.Value = postion.L;
                this.txtBaseH.Value = (decimal)postion.H;
            }
            else
            {
                this.lblX.Text = "x:";
                this.lblY.Text = "y:";
                this.lblH.Text = "h:";
                this.txtBaseB.Visible = false;
                this.txtBaseL.Visible = false;
                this.txtBaseX.Visible = true;
                this.txtBaseY.Visible = true;

                double b = this.txtBaseB.Value;
                double l = this.txtBaseL.Value;
                double baseH = Convert.ToDouble(this.txtBaseH.Value);

                // Angle differences under 1.388888888888889E-09 and height differences under
                // 0.00005 count as unchanged, so the cached x/y/h is kept.
                if (Math.Abs(b - postion.B) >= 1.388888888888889e-9 || Math.Abs(l - postion.L) >= 1.388888888888889e-9 || Math.Abs(baseH - postion.H) >= 0.00005)
                {
                    postion.B = b;
                    postion.L = l;
                    postion.H = baseH;
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.BLHtoxyh(postion.B, postion.L, postion.H, ref postion.x, ref postion.y, ref postion.h);
                }

                // Because the constructor widened the bounds, any value that survives the decimal
                // cast is accepted by the box.
                this.txtBaseX.Value = (decimal)postion.x;
                this.txtBaseY.Value = (decimal)postion.y;
                this.txtBaseH.Value = (decimal)postion.h;
            }
        }

        /// <summary>
        /// The event fires on both check and uncheck, so switching to another link disables
        /// btnRadioPara again.
        /// </summary>
        private void rbQiMa_CheckedChanged(object sender, EventArgs e)
        {
            this.btnRadioPara.Enabled = this.rbQiMa.Checked;
        }

        /// <summary>
        /// The event fires on both check and uncheck, so btnWireless is enabled only while rbHuDong
        /// is checked.
        /// </summary>
        private void rbHuDong_CheckedChanged(object sender, EventArgs e)
        {
            this.btnWireless.Enabled = this.rbHuDong.Checked;
        }

        /// <summary>
        /// A special device limits the dialog to GPRS and QUADATIA. A cancel leaves
        /// userSetting.WirelessSetting untouched.
        /// </summary>
        private void btnWireless_Click(object sender, EventArgs e)
        {
            FrmWirelessSetting frm = new FrmWirelessSetting(this.gps, true);
            frm.Owner = this;
            if (IsSpecialDevice())
            {
                frm.IsOnlyGPRS = true;
                frm.IsOnlyQUADATIA = true;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                userSetting.WirelessSetting = (QUADATIA.CommunicationLibrary.WirelessSetting)frm.WirelessSetting;
            }
        }

        /// <summary>
        /// Returns true only when the name matches and the hardware version times ten, truncated to
        /// int, equals 100. For example, 10.0 and 10.09 pass (100 and 100.9 truncate to 100), while
        /// 10.1 gives 101 and 9.95 gives 99, so both fail. GpsProperty must be a GpsPropertyEx, or
        /// the cast throws.
        /// </summary>
        private bool IsSpecialDevice()
        {
            QuadatiaGpsSetting setting = this.gps.QuadatiaCmd.Setting;
            if (((GpsPropertyEx)setting.GpsProperty).Deveice == SpecialDeviceName && (int)(setting.HardwareVersion * 10d) == 100)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The txtBaseH handler is detached before the dialog opens and reattached after it closes,
        /// whether or not it returned OK. The loaded average therefore never sets _zhuijia.
        /// </summary>
        private void btnFilt_Click(object sender, EventArgs e)
        {
            if (IsStartByOnly)
            {
                FrmSmoothIndependent frmSmoothIndependent = new FrmSmoothIndependent(this.gps, Convert.ToDouble(this.txtH.Value));
                frmSmoothIndependent.Owner = this;
                this.txtBaseH.ValueChanged -= new EventHandler(this.comboxAntH_SelectedIndexChanged);
                if (frmSmoothIndependent.ShowDialog() == DialogResult.OK)
                {
                    LoadSmoothIndependentData(frmSmoothIndependent);
                }
            }
            else
            {
                FrmSmooth frmSmooth = new FrmSmooth(this.gps, Convert.ToDouble(this.txtH.Value));
                frmSmooth.Owner = this;
                this.txtBaseH.ValueChanged -= new EventHandler(this.comboxAntH_SelectedIndexChanged);
                if (frmSmooth.ShowDialog() == DialogResult.OK)
                {
                    LoadSmoothData(frmSmooth);
                }
            }
            this.txtBaseH.ValueChanged += new EventHandler(this.comboxAntH_SelectedIndexChanged);
        }

        /// <summary>
        /// 加载平滑定位采集完毕后的信息
        /// </summary>
        /// <param name="frmSmooth"></param>
        private void LoadSmoothData(FrmSmooth frmSmooth)
        {
            // On a special device the averaged height includes the antenna, so txtH is subtracted:
            // 30.25 − 1.75 = 28.5 goes into txtBaseH. Only the boxes for the current coordinate
            // mode are filled.
            if (IsSpecialDevice())
            {
                if (this.rbBLH.Checked)
                {
                    this.txtBaseB.Value = frmSmooth.Average.B;
                    this.txtBaseL.Value = frmSmooth.Average.L;
                    this.txtBaseH.Value = (decimal)(frmSmooth.Average.H - (double)this.txtH.Value);
                }
                else
                {
                    this.txtBaseX.Value = (decimal)frmSmooth.Average.x;
                    this.txtBaseY.Value = (decimal)frmSmooth.Average.y;
                    this.txtBaseH.Value = (decimal)(frmSmooth.Average.h - (double)this.txtH.Value);
                }
            }
            else
            {
                // On other devices the averaged height is used as it is, and _zhuijia is cleared
                // so BtnSet_Click's geodetic branch adds nothing to it.
                _zhuijia = 0;
                if (this.rbBLH.Checked)
                {
                    this.txtBaseB.Value = frmSmooth.Average.B;
                    this.txtBaseL.Value = frmSmooth.Average.L;
                    this.txtBaseH.Value = (decimal)frmSmooth.Average.H;
                }
                else
                {
                    this.txtBaseX.Value = (decimal)frmSmooth.Average.x;
                    this.txtBaseY.Value = (decimal)frmSmooth.Average.y;
                    this.txtBaseH.Value = (decimal)frmSmooth.Average.h;
                }
            }
        }

        /// <summary>
        /// 加载平滑定位采集完毕后的信息
        /// </summary>
        /// <param name="frmSmooth"></param>
        private void LoadSmoothIndependentData(FrmSmoothIndependent frmSmooth)
        {
            // Uses the same rules as LoadSmoothData, applied to the dialog btnFilt opens when
            // IsStartByOnly is set.
            if (IsSpecialDevice())
            {
                if (this.rbBLH.Checked)
                {
                    this.txtBaseB.Value = frmSmooth.Average.B;
                    this.txtBaseL.Value = frmSmooth.Average.L;
                    this.txtBaseH.Value = (decimal)(frmSmooth.Average.H - (double)this.txtH.Value);
                }
                else
                {
                    this.txtBaseX.Value = (decimal)frmSmooth.Average.x;
                    this.txtBaseY.Value = (decimal)frmSmooth.Average.y;
                    this.txtBaseH.Value = (decimal)(frmSmooth.Average.h - (double)this.txtH.Value);
                }
            }
            else
            {
                _zhuijia = 0;
                if (this.rbBLH.Checked)
                {
                    this.txtBaseB.Value = frmSmooth.Average.B;
                    this.txtBaseL.Value = frmSmooth.Average.L;
                    this.txtBaseH.Value = (decimal)frmSmooth.Average.H;
                }
                else
                {
                    this.txtBaseX.Value = (decimal)frmSmooth.Average.x;
                    this.txtBaseY.Value = (decimal)frmSmooth.Average.y;
                    this.txtBaseH.Value = (decimal)frmSmooth.Average.h;
                }
            }
        }

        /// <summary>
        /// Attached to txtBaseH.ValueChanged after load and around the smoothing dialogs. It copies
        /// the antenna height from txtH into _zhuijia.
        /// </summary>
        private void comboxAntH_SelectedIndexChanged(object sender, EventArgs e)
        {
            _zhuijia = (double)this.txtH.Value;
        }

        private void btnZhuiJia_Click(object sender, EventArgs e)
        {
            // Starts the wire-line dialog from 0 and, on OK, writes its antenna height into txtH.
            // txtH has no change handler, so _zhuijia keeps its old value until txtBaseH changes.
            WireLineForm frm = new WireLineForm(0d);
            frm.Owner = this;
            frm.StartPosition = FormStartPosition.CenterParent;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.txtH.Value = (decimal)frm.AntennaHeight;
            }
        }

        /// <summary>
        /// The dialog is seeded from the stored channel, SkyBaute, power and radio type. On OK the
        /// choices go into userSetting, used by the next BtnSet_Click, and into getSetting, which
        /// reaches storage only through SaveUserSetting.
        /// </summary>
        private void btnRadioPara_Click(object sender, EventArgs e)
        {
            SkyBaute baute = (SkyBaute)ConvertTools.StrToInt32(getSetting.SkyBaute);
            QUADATIA.CommunicationLibrary.V30Module.RadioPower power = (QUADATIA.CommunicationLibrary.V30Module.RadioPower)ConvertTools.StrToInt32(getSetting.Power);
            VideoType radioType = (VideoType)ConvertTools.StrToInt32(getSetting.RadioType);

            // ProtocolMB2 receivers use the K18 dialog, which also returns power and radio type.
            // The other dialog changes only the channel and SkyBaute.
            if (this.gps.DataAnalyzer is ProtocolMB2)
            {
                FrmRadioChannel_K18 frm = new FrmRadioChannel_K18(ConvertTools.StrToInt32(getSetting.RadioChannel), baute, power, radioType);
                frm.Owner = this;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    userSetting.Channel = frm.Channel;
                    userSetting.SkyBaute = frm.Baute;
                    userSetting.RadioPower = frm.Power;
                    _radioType = frm.RadioType;

                    getSetting.RadioChannel = frm.Channel.ToString();
                    getSetting.SkyBaute = ((int)frm.Baute).ToString();
                    getSetting.Power = ((int)frm.Power).ToString();
                    getSetting.RadioType = ((int)frm.RadioType).ToString();
                }
            }
            else
            {
                FrmRadioChannel frm1 = new FrmRadioChannel(ConvertTools.StrToInt32(getSetting.RadioChannel), baute);
                frm1.Owner = this;
                if (frm1.ShowDialog() == DialogResult.OK)
                {
                    userSetting.Channel = frm1.Channel;
                    userSetting.SkyBaute = frm1.Baute;

                    getSetting.RadioChannel = frm1.Channel.ToString();
                    getSetting.SkyBaute = ((int)frm1.Baute).ToString();
                }
            }
        }

        void FrmBaseSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #region Dispose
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
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The bounds of ±100000000 on the coordinate boxes are widened by the constructor. rbBLH
        /// and rbQiMa start checked until InitGetSetting may pick another link radio.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBaseSetting_QUADATIA));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkGalileo = new System.Windows.Forms.CheckBox();
            this.chkQZSS = new System.Windows.Forms.CheckBox();
            this.chkEABLEGPS = new System.Windows.Forms.CheckBox();
            this.chkUseBD2 = new System.Windows.Forms.CheckBox();
            this.udcEbutOff = new System.Windows.Forms.NumericUpDown();
            this.chkUseGLONASS = new System.Windows.Forms.CheckBox();
            this.cbBDType = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtBaseX = new System.Windows.Forms.NumericUpDown();
            this.txtBaseY = new System.Windows.Forms.NumericUpDown();
            this.txtBaseH = new System.Windows.Forms.NumericUpDown();
            this.txtH = new System.Windows.Forms.NumericUpDown();
            this.btnFilt = new System.Windows.Forms.Button();
            this.btnZhuiJia = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.rbXY = new System.Windows.Forms.RadioButton();
            this.rbBLH = new System.Windows.Forms.RadioButton();
            this.lblH = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.txtBaseL = new HCollector.Controls.CoordTextBox();
            this.txtBaseB = new HCollector.Controls.CoordTextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnRadioPara = new System.Windows.Forms.Button();
            this.rbQiMa = new System.Windows.Forms.RadioButton();
            this.btnWireless = new System.Windows.Forms.Button();
            this.rbExternal = new System.Windows.Forms.RadioButton();
            this.rbHuDong = new System.Windows.Forms.RadioButton();
            this.btnSet = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udcEbutOff)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtH)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.btnSet);
            this.panel1.Name = "panel1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chkGalileo);
            this.groupBox1.Controls.Add(this.chkQZSS);
            this.groupBox1.Controls.Add(this.chkEABLEGPS);
            this.groupBox1.Controls.Add(this.chkUseBD2);
            this.groupBox1.Controls.Add(this.udcEbutOff);
            this.groupBox1.Controls.Add(this.chkUseGLONASS);
            this.groupBox1.Controls.Add(this.cbBDType);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.cbStatus);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkGalileo
            // 
            resources.ApplyResources(this.chkGalileo, "chkGalileo");
            this.chkGalileo.Name = "chkGalileo";
            this.chkGalileo.UseVisualStyleBackColor = true;
            // 
            // chkQZSS
            // 
            resources.ApplyResources(this.chkQZSS, "chkQZSS");
            this.chkQZSS.Name = "chkQZSS";
            this.chkQZSS.UseVisualStyleBackColor = true;
            // 
            // chkEABLEGPS
            // 
            resources.ApplyResources(this.chkEABLEGPS, "chkEABLEGPS");
            this.chkEABLEGPS.Checked = true;
            this.chkEABLEGPS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEABLEGPS.Name = "chkEABLEGPS";
            this.chkEABLEGPS.UseVisualStyleBackColor = true;
            // 
            // chkUseBD2
            // 
            resources.ApplyResources(this.chkUseBD2, "chkUseBD2");
            this.chkUseBD2.Checked = true;
            this.chkUseBD2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseBD2.Name = "chkUseBD2";
            this.chkUseBD2.UseVisualStyleBackColor = true;
            // 
            // udcEbutOff
            // 
            resources.ApplyResources(this.udcEbutOff, "udcEbutOff");
            this.udcEbutOff.Name = "udcEbutOff";
            this.udcEbutOff.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // chkUseGLONASS
            // 
            resources.ApplyResources(this.chkUseGLONASS, "chkUseGLONASS");
            this.chkUseGLONASS.Checked = true;
            this.chkUseGLONASS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseGLONASS.Name = "chkUseGLONASS";
            this.chkUseGLONASS.UseVisualStyleBackColor = true;
            // 
            // cbBDType
            // 
            resources.ApplyResources(this.cbBDType, "cbBDType");
            this.cbBDType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBDType.FormattingEnabled = true;
            this.cbBDType.Items.AddRange(new object[] {
            resources.GetString("cbBDType.Items"),
            resources.GetString("cbBDType.Items1"),
            resources.GetString("cbBDType.Items2"),
            resources.GetString("cbBDType.Items3"),
            resources.GetString("cbBDType.Items4"),
            resources.GetString("cbBDType.Items5"),
            resources.GetString("cbBDType.Items6")});
            this.cbBDType.Name = "cbBDType";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // cbStatus
            // 
            resources.ApplyResources(this.cbStatus, "cbStatus");
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.Items.AddRange(new object[] {
            resources.GetString("cbStatus.Items"),
            resources.GetString("cbStatus.Items1"),
            resources.GetString("cbStatus.Items2")});
            this.cbStatus.Name = "cbStatus";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.txtBaseX);
            this.groupBox2.Controls.Add(this.txtBaseY);
            this.groupBox2.Controls.Add(this.txtBaseH);
            this.groupBox2.Controls.Add(this.txtH);
            this.groupBox2.Controls.Add(this.btnFilt);
            this.groupBox2.Controls.Add(this.btnZhuiJia);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.rbXY);
            this.groupBox2.Controls.Add(this.rbBLH);
            this.groupBox2.Controls.Add(this.lblH);
            this.groupBox2.Controls.Add(this.lblY);
            this.groupBox2.Controls.Add(this.lblX);
            this.groupBox2.Controls.Add(this.txtBaseL);
            this.groupBox2.Controls.Add(this.txtBaseB);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtBaseX
            // 
            resources.ApplyResources(this.txtBaseX, "txtBaseX");
            this.txtBaseX.DecimalPlaces = 4;
            this.txtBaseX.Increment = new decimal(new int[] {
            0,
            0,
            0,
            262144});
            this.txtBaseX.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.txtBaseX.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.txtBaseX.Name = "txtBaseX";
            // 
            // txtBaseY
            // 
            resources.ApplyResources(this.txtBaseY, "txtBaseY");
            this.txtBaseY.DecimalPlaces = 4;
            this.txtBaseY.Increment = new decimal(new int[] {
            0,
            0,
            0,
            262144});
            this.txtBaseY.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.txtBaseY.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.txtBaseY.Name = "txtBaseY";
            // 
            // txtBaseH
            // 
            resources.ApplyResources(this.txtBaseH, "txtBaseH");
            this.txtBaseH.DecimalPlaces = 4;
            this.txtBaseH.Increment = new decimal(new int[] {
            0,
            0,
            0,
            262144});
            this.txtBaseH.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.txtBaseH.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.txtBaseH.Name = "txtBaseH";
            // 
            // txtH
            // 
            resources.ApplyResources(this.txtH, "txtH");
            this.txtH.DecimalPlaces = 4;
            this.txtH.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.txtH.Name = "txtH";
            // 
            // btnFilt
            // 
            resources.ApplyResources(this.btnFilt, "btnFilt");
            this.btnFilt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFilt.Name = "btnFilt";
            this.btnFilt.UseVisualStyleBackColor = true;
            this.btnFilt.Click += new System.EventHandler(this.btnFilt_Click);
            // 
            // btnZhuiJia
            // 
            resources.ApplyResources(this.btnZhuiJia, "btnZhuiJia");
            this.btnZhuiJia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnZhuiJia.Name = "btnZhuiJia";
            this.btnZhuiJia.UseVisualStyleBackColor = true;
            this.btnZhuiJia.Click += new System.EventHandler(this.btnZhuiJia_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // rbXY
            // 
            resources.ApplyResources(this.rbXY, "rbXY");
            this.rbXY.Name = "rbXY";
            this.rbXY.UseVisualStyleBackColor = true;
            this.rbXY.CheckedChanged += new System.EventHandler(this.rbCoordType_CheckedChanged);
            // 
            // rbBLH
            // 
            resources.ApplyResources(this.rbBLH, "rbBLH");
            this.rbBLH.Checked = true;
            this.rbBLH.Name = "rbBLH";
            this.rbBLH.TabStop = true;
            this.rbBLH.UseVisualStyleBackColor = true;
            this.rbBLH.CheckedChanged += new System.EventHandler(this.rbCoordType_CheckedChanged);
            // 
            // lblH
            // 
            resources.ApplyResources(this.lblH, "lblH");
            this.lblH.Name = "lblH";
            // 
            // lblY
            // 
            resources.ApplyResources(this.lblY, "lblY");
            this.lblY.Name = "lblY";
            // 
            // lblX
            // 
            resources.ApplyResources(this.lblX, "lblX");
            this.lblX.Name = "lblX";
            // 
            // txtBaseL
            // 
            resources.ApplyResources(this.txtBaseL, "txtBaseL");
            this.txtBaseL.AngleType = HCollector.Controls.AngleFormat.Longitude;
            this.txtBaseL.DecimalPlaces = 5;
            this.txtBaseL.Name = "txtBaseL";
            this.txtBaseL.UnitType = HCollector.Controls.UnitFormat.DMS;
            this.txtBaseL.Value = ((double)(0));
            // 
            // txtBaseB
            // 
            resources.ApplyResources(this.txtBaseB, "txtBaseB");
            this.txtBaseB.AngleType = HCollector.Controls.AngleFormat.Latitude;
            this.txtBaseB.DecimalPlaces = 5;
            this.txtBaseB.Name = "txtBaseB";
            this.txtBaseB.UnitType = HCollector.Controls.UnitFormat.DMS;
            this.txtBaseB.Value = ((double)(0));
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.btnRadioPara);
            this.groupBox3.Controls.Add(this.rbQiMa);
            this.groupBox3.Controls.Add(this.btnWireless);
            this.groupBox3.Controls.Add(this.rbExternal);
            this.groupBox3.Controls.Add(this.rbHuDong);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnRadioPara
            // 
            resources.ApplyResources(this.btnRadioPara, "btnRadioPara");
            this.btnRadioPara.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRadioPara.Name = "btnRadioPara";
            this.btnRadioPara.UseVisualStyleBackColor = true;
            this.btnRadioPara.Click += new System.EventHandler(this.btnRadioPara_Click);
            // 
            // rbQiMa
            // 
            resources.ApplyResources(this.rbQiMa, "rbQiMa");
            this.rbQiMa.Checked = true;
            this.rbQiMa.Name = "rbQiMa";
            this.rbQiMa.TabStop = true;
            this.rbQiMa.UseVisualStyleBackColor = true;
            this.rbQiMa.CheckedChanged += new System.EventHandler(this.rbQiMa_CheckedChanged);
            // 
            // btnWireless
            // 
            resources.ApplyResources(this.btnWireless, "btnWireless");
            this.btnWireless.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnWireless.Name = "btnWireless";
            this.btnWireless.UseVisualStyleBackColor = true;
            this.btnWireless.Click += new System.EventHandler(this.btnWireless_Click);
            // 
            // rbExternal
            // 
            resources.ApplyResources(this.rbExternal, "rbExternal");
            this.rbExternal.Name = "rbExternal";
            this.rbExternal.UseVisualStyleBackColor = true;
            // 
            // rbHuDong
            // 
            resources.ApplyResources(this.rbHuDong, "rbHuDong");
            this.rbHuDong.Name = "rbHuDong";
            this.rbHuDong.UseVisualStyleBackColor = true;
            this.rbHuDong.CheckedChanged += new System.EventHandler(this.rbHuDong_CheckedChanged);
            // 
            // btnSet
            // 
            resources.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSet.Name = "btnSet";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.BtnSet_Click);
            // 
            // FrmBaseSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmBaseSetting";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBaseSetting_FormClosing);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udcEbutOff)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtH)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
