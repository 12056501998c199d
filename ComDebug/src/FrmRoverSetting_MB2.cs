/*
 * Shows a settings dialog for a GNSS rover receiver and sends the chosen settings to it. On load
 * it restores the controls from parameterSetting and from the receiver's GpsProperty. The NMEA,
 * wireless, radio and SBAS sub-dialogs fill form fields (Dict_NMEA, RoverProperty, RoverRadioType,
 * RoverTransPower, _SBASOffList), and btnSet_Click reads those fields later. On Set, btnSet_Click
 * sends, in this order, the SBAS frame, the JtReg radio frame, SetRover, SetIB, the heading line
 * and the NMEA lines, then writes the controls back through SaveSettings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using HCollector.Controls;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;
using QUADATIA.CommunicationLibrary.V30Module;

namespace ComDebug
{
    /// <summary>
    /// Loading and applying the settings is split between OnLoad and btnSet_Click. The sub-dialog
    /// handlers only change this form's fields, and btnSet_Click reads those fields later.
    /// </summary>
    public class FrmRoverSetting_MB2 : SkinForm
    {
        #region Private Fields

        /// <summary>
        /// Receiver connection shared with every sub-dialog. Each frame and text line sent by this
        /// form goes through its Comm.
        /// </summary>
        private QuadatiaGps _gps;
        /// <summary>
        /// Collects the data link mode and the wireless and radio dialog results across clicks. It
        /// is passed to SetRover as the second argument.
        /// </summary>
        private QuadatiaRoverProperty RoverProperty;
        /// <summary>
        /// Maps an NMEA message type to its interval in milliseconds. Filled only by the NMEA
        /// dialog and read by SendNMEA.
        /// </summary>
        private Dictionary<string, int> Dict_NMEA;
        /// <summary>
        /// Stored settings held as strings, with flags stored as "1"/"0". Changes made here stay in
        /// memory until SaveSettings calls Save.
        /// </summary>
        private GPS_ParamSetting parameterSetting;
        /// <summary>
        /// SBAS disable entries such as "0x0001". The same list instance is passed to FrmMB2Sbase,
        /// so that dialog's edits are what SetSBAS later encodes.
        /// </summary>
        private List<string> _SBASOffList;
        /// <summary>
        /// Set only when the radio dialog returns OK. It supplies byte 4 of the JtReg frame.
        /// </summary>
        private VideoType RoverRadioType;
        /// <summary>
        /// Set only when the radio dialog returns OK. It supplies byte 6 of the JtReg frame.
        /// </summary>
        private RadioPower RoverTransPower;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gbOutput;
        private System.Windows.Forms.Button btnSetNMEA;
        private System.Windows.Forms.RadioButton rbNMEA;
        private System.Windows.Forms.GroupBox gbDataLink;
        private System.Windows.Forms.Button btnRegisterRTX;
        private System.Windows.Forms.Button btnWireless;
        private System.Windows.Forms.RadioButton rbGSM;
        private System.Windows.Forms.RadioButton rbRTX;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.GroupBox gbSatellite;
        private System.Windows.Forms.CheckBox chk_ContainGlonass;
        private System.Windows.Forms.Label lblEcutOff;
        private System.Windows.Forms.NumericUpDown gpsEcutOff;
        private System.Windows.Forms.CheckBox chk_ContainBeidou;
        private System.Windows.Forms.RadioButton rbSBAS;
        private System.Windows.Forms.Button btnSBAS;
        private System.Windows.Forms.RadioButton rbBuilt_in;
        private System.Windows.Forms.Button btnSetRadio;
        private System.Windows.Forms.NumericUpDown numHeading;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.RadioButton rbUHF;
        private System.Windows.Forms.CheckBox chk_ContainQZSS;
        private System.Windows.Forms.CheckBox chk_ContainGalileo;
        private System.Windows.Forms.CheckBox chk_ContainGPS;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Gps is stored without a check. LoadSettings dereferences it when the form loads, so a
        /// null receiver fails there and not here.
        /// </summary>
        public FrmRoverSetting_MB2(QuadatiaGps Gps)
        {
            InitializeComponent();
            parameterSetting = new GPS_ParamSetting();
            RoverProperty = new QuadatiaRoverProperty();
            Dict_NMEA = new Dictionary<string, int>();
            _gps = Gps;
            _SBASOffList = new List<string>();
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Settings are loaded before base.OnLoad, so Load event handlers already see the restored
        /// control values.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            LoadSettings();
            base.OnLoad(e);
        }

        #endregion Protected Methods

        #region Private Methods

        private void LoadSettings()
        {
            // Must come first, because every later branch reads values from parameterSetting.
            parameterSetting.Load();
            // Nothing in this method disables the heading controls, so on other devices they keep
            // their designer-resource state.
            if (IsHeadingDevice())
            {
                rbBuilt_in.Enabled = true;
                rbUHF.Enabled = true;
                lblHeading.Enabled = true;
                numHeading.Enabled = true;
            }

            // 数据链
            int dataLinkMode = ConvertTools.StrToInt32(parameterSetting.DateLinkMode);
            // A stored mode that matches no branch leaves the designer default (rbRTX checked).
            // Modes 3 and 4 are applied only on a heading device, because only there are those
            // buttons enabled.
            if (dataLinkMode == 0)
            {
                // Setting Checked on a button wired to rbDataLink_CheckedChanged runs that
                // handler, which syncs the four settings buttons. For mode 2, or an unmatched
                // mode, rbRTX is already checked and unwired, so no handler runs.
                this.rbSBAS.Checked = true;
            }
            if (dataLinkMode == 1)
            {
                this.rbGSM.Checked = true;
            }
            if (dataLinkMode == 2)
            {
                this.rbRTX.Checked = true;
            }
            if (IsHeadingDevice() && dataLinkMode == 3)
            {
                this.rbBuilt_in.Checked = true;
            }
            if (IsHeadingDevice() && dataLinkMode == 4)
            {
                this.rbUHF.Checked = true;
            }

            // 启用卫星类型设置
            if (_gps.QuadatiaCmd.Setting.GpsProperty.SupportGLONASS)
            {
                // A system the receiver does not support is forced off. SaveSettings then stores
                // "0" for it and btnSet_Click sends false.
                chk_ContainGlonass.Enabled = true;
                chk_ContainGlonass.Checked = ConvertTools.StrToBool(parameterSetting.EnableRGlonass);
            }
            else
            {
                chk_ContainGlonass.Enabled = false;
                chk_ContainGlonass.Checked = false;
            }

            if (_gps.QuadatiaCmd.Setting.GpsProperty.SupportBD2)
            {
                chk_ContainBeidou.Enabled = true;
                chk_ContainBeidou.Checked = ConvertTools.StrToBool(parameterSetting.EnableRBD2);
            }
            else
            {
                chk_ContainBeidou.Enabled = false;
                chk_ContainBeidou.Checked = false;
            }

            // QZSS and Galileo depend on the protocol analyzer type, not on a support flag in
            // GpsProperty.
            if (_gps.DataAnalyzer is ProtocolMB2)
            {
                chk_ContainQZSS.Enabled = true;
                chk_ContainQZSS.Checked = ConvertTools.StrToBool(parameterSetting.EnableRQZSS);
                chk_ContainGalileo.Enabled = true;
                chk_ContainGalileo.Checked = ConvertTools.StrToBool(parameterSetting.EnableRGalileo);
            }
            else
            {
                chk_ContainQZSS.Enabled = false;
                chk_ContainQZSS.Checked = false;
                chk_ContainGalileo.Enabled = false;
                chk_ContainGalileo.Checked = false;
            }

            // The output type is reset on every load, so OutPutType is always saved as "0".
            rbNMEA.Checked = true;
            // The elevation cutoff comes from the receiver property, not from parameterSetting. A
            // value outside 0..30 makes the NumericUpDown throw.
            gpsEcutOff.Value = (decimal)_gps.QuadatiaCmd.Setting.GpsProperty.EcutOff;
            if (IsHeadingDevice())
            {
                // HeadingSet must parse into -180..180, or assigning Value throws.
                numHeading.Value = (decimal)ConvertTools.StrToDouble(parameterSetting.HeadingSet);
            }
        }

        /// <summary>
        /// Writes the flags back in the same "1"/"0" form that LoadSettings reads. It runs only
        /// from btnSet_Click, after everything has been sent.
        /// </summary>
        private void SaveSettings()
        {
            // The radio buttons share one group, so at most one of these branches applies.
            if (rbSBAS.Checked)
            {
                parameterSetting.DateLinkMode = "0";
            }
            if (rbGSM.Checked)
            {
                parameterSetting.DateLinkMode = "1";
            }
            if (rbRTX.Checked)
            {
                parameterSetting.DateLinkMode = "2";
            }
            if (rbBuilt_in.Checked)
            {
                parameterSetting.DateLinkMode = "3";
            }
            if (rbUHF.Checked)
            {
                parameterSetting.DateLinkMode = "4";
            }
            if (rbNMEA.Checked)
            {
                // rbNMEA is the only output option, and LoadSettings checks it, so this branch
                // always applies.
                parameterSetting.OutPutType = "0";
            }
            // Heading is saved even on devices where the control stays disabled.
            parameterSetting.HeadingSet = numHeading.Value.ToString();
            parameterSetting.EnableRGlonass = chk_ContainGlonass.Checked ? "1" : "0";
            parameterSetting.EnableRBD2 = chk_ContainBeidou.Checked ? "1" : "0";
            parameterSetting.EnableRGPS = chk_ContainGPS.Checked ? "1" : "0";
            parameterSetting.EnableRQZSS = chk_ContainQZSS.Checked ? "1" : "0";
            parameterSetting.EnableRGalileo = chk_ContainGalileo.Checked ? "1" : "0";
            // Persists every change made in memory, including the radio values from
            // BtnSetRadio_Click.
            parameterSetting.Save();
        }

        /// <summary>
        /// This fires for both the button being unchecked and the one being checked, and rbRTX is
        /// not wired to it. Each button's Enabled state therefore follows the current selection.
        /// </summary>
        private void rbDataLink_CheckedChanged(object sender, EventArgs e)
        {
            new GPS_WirelessSetting().Load();
            btnWireless.Enabled = rbGSM.Checked;
            btnSetRadio.Enabled = rbBuilt_in.Checked;
            btnRegisterRTX.Enabled = rbRTX.Checked;
            btnSBAS.Enabled = rbSBAS.Checked;
        }

        private void btnRegisterRTX_Click(object sender, EventArgs e)
        {
            // The using block disposes the modal dialog once it closes.
            using (FrmRTXRegister frmRTXRegister = new FrmRTXRegister(_gps))
            {
                frmRTXRegister.ShowDialog();
            }
        }

        private void btnWireless_Click(object sender, EventArgs e)
        {
            // The result is kept only in RoverProperty and reaches the receiver on the next Set.
            FrmWirelessSetting frmWireless = new FrmWirelessSetting(_gps, false);
            frmWireless.IsOnlyGPRS = true;
            frmWireless.Owner = this;
            if (frmWireless.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // If the dialog is cancelled, the previous WirelessSetting stays in RoverProperty.
                RoverProperty.WirelessSetting = frmWireless.WirelessSetting;
            }
        }

        private void btnSetNMEA_Click(object sender, EventArgs e)
        {
            FrmNMEASetting frmNMEA = new FrmNMEASetting();
            frmNMEA.Owner = this;

            if (frmNMEA.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The list from the dialog replaces the previous one completely. A Type that
                // appears twice in the list makes Add throw ArgumentException.
                Dict_NMEA.Clear();
                // An empty array leaves the dictionary empty, so SendNMEA then sends no lines.
                for (int i = 0; i < frmNMEA.ListNMEA.Length; i++)
                {
                    Dict_NMEA.Add(frmNMEA.ListNMEA[i].Type, frmNMEA.ListNMEA[i].Interval);
                }
            }
        }

        /// <summary>
        /// Maps an interval in milliseconds to a code: 1000→1, 500→2, 200→3, 100→4, 5000→5. Any
        /// other value also gives 1.
        /// </summary>
        private byte CheckSumType(int typeValue)
        {
            byte _type;
            switch (typeValue)
            {
                case 200:
                    {
                        _type = 3;
                        break;
                    }
                case 100:
                    {
                        _type = 4;
                        break;
                    }
                case 500:
                    {
                        _type = 2;
                        break;
                    }
                case 1000:
                    {
                        _type = 1;
                        break;
                    }
                case 5000:
                    {
                        _type = 5;
                        break;
                    }
                default:
                    {
                        _type = 1;
                        break;
                    }
            }
            return _type;
        }

        /// <summary>
        /// Errors are not caught here. If any write throws, the later steps, the save and the
        /// message box are all skipped.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            // The SBAS frame is sent before SetRover, using whatever list the SBAS dialog last
            // edited. The list starts empty for each form instance.
            if (rbSBAS.Checked == true)
            {
                SetSBAS(_SBASOffList);
            }
            // A new object is created on every click. On hardware version 8 or later it goes to
            // SetRover with its default values, because only the older-hardware branch fills it.
            RoverProperty rp = new RoverProperty();

            // 数据链
            if (rbGSM.Checked == true)//GSM
            {
                // The else-if chain takes the first checked button in this order.
                RoverProperty.DataLinkMode = DataLinKMode.GSM;
            }
            else if (rbSBAS.Checked == true)//SBAS
            {
                RoverProperty.DataLinkMode = DataLinKMode.SBAS;
            }
            else if (rbRTX.Checked == true)//RTX
            {
                RoverProperty.DataLinkMode = DataLinKMode.RTX;
            }
            else if (rbBuilt_in.Checked == true)//内置电台
            {
                RoverProperty.DataLinkMode = DataLinKMode.InnerUHF;
                // Receiver register frame for the built-in radio. Bytes 2, 4, 5 and 6 come from
                // the last OK of the radio dialog. If that dialog was never confirmed, the fields
                // keep their zero/default enum values. Each cast to byte keeps only the low 8
                // bits.
                byte[] fixeMask = new byte[10];
                fixeMask[0] = 0x04;
                fixeMask[1] = 00;
                fixeMask[2] = (byte)RoverProperty.SkyBaute;
                fixeMask[3] = 00;
                fixeMask[4] = (byte)RoverRadioType;
                fixeMask[5] = (byte)RoverProperty.Channel;
                fixeMask[6] = (byte)RoverTransPower;
                fixeMask[7] = 0x00;
                fixeMask[8] = 0x00;
                fixeMask[9] = 0x00;
                // The frame is written directly to the port before SetRover runs, so the receiver
                // sees the radio register first.
                byte[] command = ProtocolQuadatiaGps.ConstructCommand("JtReg", fixeMask);
                _gps.Comm.Write(command, 0, command.Length);
            }
            else//外置电台
            {
                // Reached for rbUHF, and also when no data-link button is checked.
                RoverProperty.DataLinkMode = DataLinKMode.ExtUHF;
            }

            //卫星对应高度角设置
            GPSProperty gpsProperty = _gps.QuadatiaCmd.Setting.GpsProperty;
            // From hardware version 8 on, the satellite and cutoff settings go on the shared
            // GpsProperty, which must then be a GpsPropertyEx. Older hardware uses rp, and in that
            // case the QZSS, Galileo and GPS checkboxes are not sent.
            if (_gps.QuadatiaCmd.Setting.HardwareVersion >= 8d)
            {
                // Convert.ToInt32 rounds the decimal to the nearest integer, with ties to even.
                // The control's range keeps the result within 0..30.
                gpsProperty.EcutOff = System.Convert.ToInt32(gpsEcutOff.Value);
                // Marks the receiver as a rover before SetRover and SetIB apply the properties.
                gpsProperty.IsBase = false;
                gpsProperty.IsUseGLONASS = this.chk_ContainGlonass.Checked;
                gpsProperty.IsUseBD2 = this.chk_ContainBeidou.Checked;
                ((GpsPropertyEx)gpsProperty).IsUseGPS = this.chk_ContainGPS.Checked;
                ((GpsPropertyEx)gpsProperty).IsUseQZSS = this.chk_ContainQZSS.Checked;
                ((GpsPropertyEx)gpsProperty).IsUseGalileo = this.chk_ContainGalileo.Checked;
            }
            else
            {
                // Uses the same rounding and range as the newer-hardware branch.
                rp.ecutoff = System.Convert.ToInt32(gpsEcutOff.Value);
                rp.GgaNeed = false;
                rp.IsUsingGps = true;
                rp.IsUsingGlonass = this.chk_ContainGlonass.Checked;
                rp.IsUsingBD2 = this.chk_ContainBeidou.Checked;
            }

            //保存并设置
            _gps.SetRover(rp, RoverProperty);
            ((GpsPropertyEx)gpsProperty).SetIB(_gps.QuadatiaCmd);

            // The heading is sent after SetRover and SetIB, and only on a heading device.
            if (IsHeadingDevice())
            {
                // numHeading is limited to -180.00..180.00 with two decimals. The "0.00" format
                // keeps that precision, for example "$HEADING,-12.50".
                _gps.Comm.WriteLine(string.Format("$HEADING,{0}", numHeading.Value.ToString("0.00", CultureInfo.InvariantCulture)));
            }
            // The NMEA commands go out after the rover settings, and local settings are saved
            // last. If an earlier write throws, nothing is saved.
            SendNMEA();
            SaveSettings();
            // Shown only when every write and the save have completed without throwing.
            MessageBox.Show(Properties.Resources.a7S6qCxZ0D, Properties.Resources.z2eVD03BWn);
        }

        /// <summary>
        /// Sends one WriteLine per dictionary entry, in the dictionary's enumeration order.
        /// </summary>
        private void SendNMEA()
        {
            foreach (string type in Dict_NMEA.Keys)
            {
                // Intervals are held in milliseconds and sent in seconds, for example 200 becomes
                // "0.2". An empty dictionary sends nothing.
                _gps.Comm.WriteLine(string.Format("$NMEA,{0},{1}", type, (Dict_NMEA[type] / 1000d).ToString(CultureInfo.InvariantCulture)));
            }
        }

        private void btnSBAS_Click(object sender, EventArgs e)
        {
            // Passes the field itself, not a copy, so changes made in the dialog stay for later
            // Set clicks on this form.
            using (FrmMB2Sbase frmSbase = new FrmMB2Sbase(_SBASOffList))
            {
                frmSbase.ShowDialog();
            }
        }

        /// <summary>
        /// Builds the fixed 10-byte SBAS frame: header bytes, port 0, one disable mask, checksum,
        /// CR LF. An empty list sends a mask of 0.
        /// </summary>
        public void SetSBAS(List<string> sbasOFF)
        {
            // Slot layout: indexes 0-4 hold the header, 5 the port, 6 the mask, 7 the checksum,
            // and 8-9 CR LF.
            byte[] data = new byte[10];
            data[0] = 0x24; //HEADER
            data[1] = 0x24;
            data[2] = 0x46;
            data[3] = 0x55;
            data[4] = 0x01;
            data[5] = 0x00; //指定端口号，此处固定为0

            // CR LF fill the last two slots, and the checksum takes the slot just before them.
            data[data.Length - 2] = 0x0D;
            data[data.Length - 1] = 0x0A;

            // Each recognised entry sets one bit of data[6]. OR makes duplicates harmless, and
            // unrecognised strings are ignored.
            foreach (var item in sbasOFF)
            {
                if (item == "0x0001")
                {
                    //WAAS禁用
                    data[6] |= 0x01;
                }
                else if (item == "0x0002")
                {
                    //EGNOS禁用
                    data[6] |= 0x02;
                }
                else if (item == "0x0004")
                {
                    //MSAS禁用
                    data[6] |= 0x04;
                }
                else if (item == "0x0008")
                {
                    //GAGAN禁用
                    data[6] |= 0x08;
                }
                else if (item == "0x0010")
                {
                    //QZSS禁用
                    data[6] |= 0x10;
                }
                else if (item == "0x0020")
                {
                    //BDSBAS禁用
                    data[6] |= 0x20;
                }
            }
            // The checksum must be written after the mask is complete, because GetCheckSum reads
            // data[6].
            data[data.Length - 3] = GetCheckSum(data);

            // The whole frame goes out in one Write call, before the rover settings in
            // btnSet_Click.
            _gps.Comm.Write(data, 0, data.Length);

        }

        /// <summary>
        /// XOR checksum over the bytes from index 2 up to, but not including, the last three slots
        /// (checksum, CR, LF). For the 10-byte SBAS frame this covers indexes 2 to 6, so the
        /// checksum includes the mask in data[6].
        /// </summary>
        public Byte GetCheckSum(Byte[] message)
        {
            // Index of the checksum slot and the exclusive end of the XOR range. It assumes the
            // frame ends with checksum, CR, LF.
            int num = message.Length - 3;

            // Example for SetSBAS with {"0x0001","0x0008"}: the mask is 0x09, and 0x46^0x55=0x13,
            // ^0x01=0x12, ^0x00=0x12, ^0x09=0x1B. An array shorter than 3 bytes throws here. With
            // exactly 3 bytes the loop does not run and message[2] is returned.
            UInt32 result = message[2];

            Int32 i = 3;
            while (i < num)
            {
                result ^= message[i];
                i++;
            }
            // Each operand is a byte, so the XOR never exceeds 0xFF and this cast loses nothing.
            Byte t = (Byte)result;
            return t; ;
        }

        /// <summary>
        /// 设置电台通道时隙
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSetRadio_Click(object sender, EventArgs e)
        {
            // The dialog opens with the stored radio values. Only OK copies the results into
            // RoverProperty, the fields used for the register frame, and parameterSetting. Cancel
            // changes nothing.
            SkyBaute head = (SkyBaute)ConvertTools.StrToInt32(parameterSetting.SkyBaute);
            // Stored integers are cast straight to the enums, so the dialog opens with the values
            // that were last saved.
            RadioPower power = (RadioPower)ConvertTools.StrToInt32(parameterSetting.Power);
            VideoType radioType = (VideoType)ConvertTools.StrToInt32(parameterSetting.RadioType);
            FrmRadioChannel_K18 ziguang18 = new FrmRadioChannel_K18(ConvertTools.StrToInt32(parameterSetting.RadioChannel),
                head,
                power,
                radioType);
            ziguang18.Owner = this;
            if (ziguang18.ShowDialog() == DialogResult.OK)
            {
                // RoverRadioType and RoverTransPower are kept in separate fields, because
                // RoverProperty holds only Channel and SkyBaute.
                RoverRadioType = ziguang18.RadioType;
                parameterSetting.RadioType = ((int)ziguang18.RadioType).ToString();
                RoverProperty.Channel = ziguang18.Channel;
                RoverProperty.SkyBaute = ziguang18.Baute;
                parameterSetting.SkyBaute = ((int)ziguang18.Baute).ToString();
                RoverTransPower = ziguang18.Power;
                parameterSetting.Power = ((int)ziguang18.Power).ToString();
                // These values reach disk only when SaveSettings runs on the next Set. If the form
                // closes without Set, they are lost.
                parameterSetting.RadioChannel = ziguang18.Channel.ToString();
            }
        }

        /// <summary>
        /// Heading-related controls and commands depend on this exact, case-sensitive device
        /// string. The cast requires GpsPropertyEx.
        /// </summary>
        private bool IsHeadingDevice()
        {
            // The property is re-read on every call. LoadSettings calls this method several times
            // and btnSet_Click calls it again.
            if (((GpsPropertyEx)_gps.QuadatiaCmd.Setting.GpsProperty).Deveice == "GPS123")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only base.Dispose
        /// does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Private Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout and text come from the resource file. Only rbUHF, rbBuilt_in, rbSBAS and rbGSM
        /// are wired to rbDataLink_CheckedChanged. The defaults check rbRTX, rbNMEA, GPS, GLONASS
        /// and BeiDou. In the decimal arrays, 131072 sets scale 2 and -2147352576 adds the sign
        /// bit, so numHeading runs from -180.00 to 180.00 in steps of 0.01. gpsEcutOff runs from 0
        /// to 30 and starts at 10.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRoverSetting_MB2));
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbOutput = new System.Windows.Forms.GroupBox();
            this.btnSetNMEA = new System.Windows.Forms.Button();
            this.rbNMEA = new System.Windows.Forms.RadioButton();
            this.gbDataLink = new System.Windows.Forms.GroupBox();
            this.rbUHF = new System.Windows.Forms.RadioButton();
            this.btnSetRadio = new System.Windows.Forms.Button();
            this.rbBuilt_in = new System.Windows.Forms.RadioButton();
            this.btnRegisterRTX = new System.Windows.Forms.Button();
            this.btnSBAS = new System.Windows.Forms.Button();
            this.btnWireless = new System.Windows.Forms.Button();
            this.rbSBAS = new System.Windows.Forms.RadioButton();
            this.rbGSM = new System.Windows.Forms.RadioButton();
            this.rbRTX = new System.Windows.Forms.RadioButton();
            this.gbSatellite = new System.Windows.Forms.GroupBox();
            this.chk_ContainQZSS = new System.Windows.Forms.CheckBox();
            this.chk_ContainGalileo = new System.Windows.Forms.CheckBox();
            this.chk_ContainGPS = new System.Windows.Forms.CheckBox();
            this.lblHeading = new System.Windows.Forms.Label();
            this.numHeading = new System.Windows.Forms.NumericUpDown();
            this.chk_ContainBeidou = new System.Windows.Forms.CheckBox();
            this.gpsEcutOff = new System.Windows.Forms.NumericUpDown();
            this.chk_ContainGlonass = new System.Windows.Forms.CheckBox();
            this.lblEcutOff = new System.Windows.Forms.Label();
            this.btnSet = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.gbOutput.SuspendLayout();
            this.gbDataLink.SuspendLayout();
            this.gbSatellite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpsEcutOff)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.gbOutput);
            this.panel1.Controls.Add(this.gbDataLink);
            this.panel1.Controls.Add(this.gbSatellite);
            this.panel1.Controls.Add(this.btnSet);
            this.panel1.Name = "panel1";
            // 
            // gbOutput
            // 
            resources.ApplyResources(this.gbOutput, "gbOutput");
            this.gbOutput.Controls.Add(this.btnSetNMEA);
            this.gbOutput.Controls.Add(this.rbNMEA);
            this.gbOutput.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbOutput.Name = "gbOutput";
            this.gbOutput.TabStop = false;
            // 
            // btnSetNMEA
            // 
            resources.ApplyResources(this.btnSetNMEA, "btnSetNMEA");
            this.btnSetNMEA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSetNMEA.Name = "btnSetNMEA";
            this.btnSetNMEA.UseVisualStyleBackColor = true;
            this.btnSetNMEA.Click += new System.EventHandler(this.btnSetNMEA_Click);
            // 
            // rbNMEA
            // 
            resources.ApplyResources(this.rbNMEA, "rbNMEA");
            this.rbNMEA.Checked = true;
            this.rbNMEA.Name = "rbNMEA";
            this.rbNMEA.TabStop = true;
            this.rbNMEA.UseVisualStyleBackColor = true;
            // 
            // gbDataLink
            // 
            resources.ApplyResources(this.gbDataLink, "gbDataLink");
            this.gbDataLink.Controls.Add(this.rbUHF);
            this.gbDataLink.Controls.Add(this.btnSetRadio);
            this.gbDataLink.Controls.Add(this.rbBuilt_in);
            this.gbDataLink.Controls.Add(this.btnRegisterRTX);
            this.gbDataLink.Controls.Add(this.btnSBAS);
            this.gbDataLink.Controls.Add(this.btnWireless);
            this.gbDataLink.Controls.Add(this.rbSBAS);
            this.gbDataLink.Controls.Add(this.rbGSM);
            this.gbDataLink.Controls.Add(this.rbRTX);
            this.gbDataLink.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbDataLink.Name = "gbDataLink";
            this.gbDataLink.TabStop = false;
            // 
            // rbUHF
            // 
            resources.ApplyResources(this.rbUHF, "rbUHF");
            this.rbUHF.Name = "rbUHF";
            this.rbUHF.TabStop = true;
            this.rbUHF.UseVisualStyleBackColor = true;
            this.rbUHF.CheckedChanged += new System.EventHandler(this.rbDataLink_CheckedChanged);
            // 
            // btnSetRadio
            // 
            resources.ApplyResources(this.btnSetRadio, "btnSetRadio");
            this.btnSetRadio.Name = "btnSetRadio";
            this.btnSetRadio.UseVisualStyleBackColor = true;
            this.btnSetRadio.Click += new System.EventHandler(this.BtnSetRadio_Click);
            // 
            // rbBuilt_in
            // 
            resources.ApplyResources(this.rbBuilt_in, "rbBuilt_in");
            this.rbBuilt_in.Name = "rbBuilt_in";
            this.rbBuilt_in.UseVisualStyleBackColor = true;
            this.rbBuilt_in.CheckedChanged += new System.EventHandler(this.rbDataLink_CheckedChanged);
            // 
            // btnRegisterRTX
            // 
            resources.ApplyResources(this.btnRegisterRTX, "btnRegisterRTX");
            this.btnRegisterRTX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRegisterRTX.Name = "btnRegisterRTX";
            this.btnRegisterRTX.UseVisualStyleBackColor = true;
            this.btnRegisterRTX.Click += new System.EventHandler(this.btnRegisterRTX_Click);
            // 
            // btnSBAS
            // 
            resources.ApplyResources(this.btnSBAS, "btnSBAS");
            this.btnSBAS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSBAS.Name = "btnSBAS";
            this.btnSBAS.UseVisualStyleBackColor = true;
            this.btnSBAS.Click += new System.EventHandler(this.btnSBAS_Click);
            // 
            // btnWireless
            // 
            resources.ApplyResources(this.btnWireless, "btnWireless");
            this.btnWireless.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnWireless.Name = "btnWireless";
            this.btnWireless.UseVisualStyleBackColor = true;
            this.btnWireless.Click += new System.EventHandler(this.btnWireless_Click);
            // 
            // rbSBAS
            // 
            resources.ApplyResources(this.rbSBAS, "rbSBAS");
            this.rbSBAS.Name = "rbSBAS";
            this.rbSBAS.UseVisualStyleBackColor = true;
            this.rbSBAS.CheckedChanged += new System.EventHandler(this.rbDataLink_CheckedChanged);
            // 
            // rbGSM
            // 
            resources.ApplyResources(this.rbGSM, "rbGSM");
            this.rbGSM.Name = "rbGSM";
            this.rbGSM.UseVisualStyleBackColor = true;
            this.rbGSM.CheckedChanged += new System.EventHandler(this.rbDataLink_CheckedChanged);
            // 
            // rbRTX
            // 
            resources.ApplyResources(this.rbRTX, "rbRTX");
            this.rbRTX.Checked = true;
            this.rbRTX.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.rbRTX.Name = "rbRTX";
            this.rbRTX.TabStop = true;
            this.rbRTX.UseVisualStyleBackColor = true;
            // 
            // gbSatellite
            // 
            resources.ApplyResources(this.gbSatellite, "gbSatellite");
            this.gbSatellite.Controls.Add(this.chk_ContainQZSS);
            this.gbSatellite.Controls.Add(this.chk_ContainGalileo);
            this.gbSatellite.Controls.Add(this.chk_ContainGPS);
            this.gbSatellite.Controls.Add(this.lblHeading);
            this.gbSatellite.Controls.Add(this.numHeading);
            this.gbSatellite.Controls.Add(this.chk_ContainBeidou);
            this.gbSatellite.Controls.Add(this.gpsEcutOff);
            this.gbSatellite.Controls.Add(this.chk_ContainGlonass);
            this.gbSatellite.Controls.Add(this.lblEcutOff);
            this.gbSatellite.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbSatellite.Name = "gbSatellite";
            this.gbSatellite.TabStop = false;
            // 
            // chk_ContainQZSS
            // 
            resources.ApplyResources(this.chk_ContainQZSS, "chk_ContainQZSS");
            this.chk_ContainQZSS.Name = "chk_ContainQZSS";
            this.chk_ContainQZSS.UseVisualStyleBackColor = true;
            // 
            // chk_ContainGalileo
            // 
            resources.ApplyResources(this.chk_ContainGalileo, "chk_ContainGalileo");
            this.chk_ContainGalileo.Name = "chk_ContainGalileo";
            this.chk_ContainGalileo.UseVisualStyleBackColor = true;
            // 
            // chk_ContainGPS
            // 
            resources.ApplyResources(this.chk_ContainGPS, "chk_ContainGPS");
            this.chk_ContainGPS.Checked = true;
            this.chk_ContainGPS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_ContainGPS.Name = "chk_ContainGPS";
            this.chk_ContainGPS.UseVisualStyleBackColor = true;
            // 
            // lblHeading
            // 
            resources.ApplyResources(this.lblHeading, "lblHeading");
            this.lblHeading.Name = "lblHeading";
            // 
            // numHeading
            // 
            resources.ApplyResources(this.numHeading, "numHeading");
            this.numHeading.DecimalPlaces = 2;
            this.numHeading.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numHeading.Maximum = new decimal(new int[] {
            18000,
            0,
            0,
            131072});
            this.numHeading.Minimum = new decimal(new int[] {
            18000,
            0,
            0,
            -2147352576});
            this.numHeading.Name = "numHeading";
            // 
            // chk_ContainBeidou
            // 
            resources.ApplyResources(this.chk_ContainBeidou, "chk_ContainBeidou");
            this.chk_ContainBeidou.Checked = true;
            this.chk_ContainBeidou.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_ContainBeidou.Name = "chk_ContainBeidou";
            this.chk_ContainBeidou.UseVisualStyleBackColor = true;
            // 
            // gpsEcutOff
            // 
            resources.ApplyResources(this.gpsEcutOff, "gpsEcutOff");
            this.gpsEcutOff.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.gpsEcutOff.Name = "gpsEcutOff";
            this.gpsEcutOff.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // chk_ContainGlonass
            // 
            resources.ApplyResources(this.chk_ContainGlonass, "chk_ContainGlonass");
            this.chk_ContainGlonass.Checked = true;
            this.chk_ContainGlonass.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_ContainGlonass.Name = "chk_ContainGlonass";
            this.chk_ContainGlonass.UseVisualStyleBackColor = true;
            // 
            // lblEcutOff
            // 
            resources.ApplyResources(this.lblEcutOff, "lblEcutOff");
            this.lblEcutOff.Name = "lblEcutOff";
            // 
            // btnSet
            // 
            resources.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSet.Name = "btnSet";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // FrmRoverSetting_MB2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(81, 81, 81);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.SystemColors.Window;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRoverSetting_MB2";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.gbOutput.ResumeLayout(false);
            this.gbOutput.PerformLayout();
            this.gbDataLink.ResumeLayout(false);
            this.gbDataLink.PerformLayout();
            this.gbSatellite.ResumeLayout(false);
            this.gbSatellite.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpsEcutOff)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
