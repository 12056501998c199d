/*
 * Shows the stored rover parameters for a receiver, lets the user choose data link, correction
 * format, elevation cutoff, satellite systems and GGA upload, and on OK sends them to the receiver
 * and saves them. OnLoad calls GetInformation, which loads the shared setting object into the
 * controls. The radio and wireless dialogs write link details into _RString, and the NMEA dialog
 * fills _dicNMEA. btOk_Click builds a RoverProperty from the controls, passes it with _RString to
 * SetRover, writes any NMEA requests to the port, and only then calls SaveSetting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using HCollector.Controls;
using ComDebug.Properties;
using HCollector.FunctionClass.DataStruct;
using HCollector.FunctionClass;

namespace ComDebug
{
    public class FrmRoverSetting_Trimble : SkinForm
    {
        /// <summary>
        /// Receiver connection supplied by the caller, used for the satellite flags, SetRover, the
        /// board type and raw port writes.
        /// </summary>
        private QuadatiaGps _gps;
        /// <summary>
        /// Link details built up by the radio and wireless dialogs and by btOk_Click, then passed
        /// as the second argument of SetRover.
        /// </summary>
        QuadatiaRoverProperty _RString;

        /// <summary>
        /// Message type key to interval, which the Novatel/Unicore branch treats as milliseconds;
        /// empty until the NMEA dialog is confirmed, and empty means btOk_Click sends no NMEA
        /// requests.
        /// </summary>
        Dictionary<string, int> _dicNMEA;

        /// <summary>
        /// Persisted parameters held as strings: flags as "1"/"0", combo boxes as item indices;
        /// loaded in GetInformation and written back by SaveSetting.
        /// </summary>
        GPS_ParamSetting setting;

        private IContainer components = null;
        private Panel panel1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button button_NMEA;
        private RadioButton radioBox_GPS;
        private GroupBox groupBox4;
        private Button button_radio;
        private Button button_GPRS;
        private RadioButton radioButton_Int;
        private RadioButton textBoxUDP;
        private RadioButton radioButton_Elec;
        private Button btOk;
        private GroupBox groupBox3;
        private CheckBox checkBoxSendGGA;
        private CheckBox checkBoxTimeGlonass;
        private ComboBox comboBox_SendGGA;
        private Label label1;
        private NumericUpDown numupdE_Elevation;
        private CheckBox checkBoxTimeBD;
        private ComboBox comboBox_RefType;

        /// <summary>
        /// Gps must not be null. GetInformation reads its satellite flags on load, and btOk_Click
        /// sends commands through it.
        /// </summary>
        public FrmRoverSetting_Trimble(QuadatiaGps Gps)
        {
            _RString = new QuadatiaRoverProperty();
            _dicNMEA = new Dictionary<string,int>();
            setting = new GPS_ParamSetting();
            InitializeComponent();
            _gps = Gps;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so the controls hold the saved values before any Load
            // handler sees them.
            GetInformation();
            base.OnLoad(e);
        }

        /// <summary>
        /// Checking a radio button here raises the CheckedChanged handlers, so the enabled state of
        /// button_radio, button_GPRS and checkBoxSendGGA follows the loaded link mode. With mode 2
        /// the designer default is already checked, so no handler runs.
        /// </summary>
        private void GetInformation()
        {
            setting.Load();

            // A value other than 0, 1 or 2 checks nothing, so the designer default
            // (radioButton_Elec) stays selected.
            int dataLink = ConvertTools.StrToInt32(setting.DateLinkMode);
            {
                if (dataLink == 0)
                    radioButton_Int.Checked = true;
                if (dataLink == 1)
                    textBoxUDP.Checked = true;
                if (dataLink == 2)
                    radioButton_Elec.Checked = true;
            }
            try
            {
                comboBox_RefType.SelectedIndex = ConvertTools.StrToInt32(setting.RefType);
            }
            catch (Exception)
            {
                // A stored index outside the seven items throws here, and index 3 is used instead.
                comboBox_RefType.SelectedIndex = 3;
            }

            // A system the receiver does not report is forced off and disabled, so SaveSetting
            // writes "0" for it whatever was stored before.
            if (_gps.DataAnalyzer.Msg.GpsInformation.Data.Glonass)
            {
                checkBoxTimeGlonass.Enabled = true;
                checkBoxTimeGlonass.Checked = ConvertTools.StrToBool(setting.EnableGlonass);
            }
            else
            {
                checkBoxTimeGlonass.Enabled = false;
                checkBoxTimeGlonass.Checked = false;
            }
            if (_gps.DataAnalyzer.Msg.GpsInformation.Data.Bd2)
            {
                checkBoxTimeBD.Enabled = true;
                checkBoxTimeBD.Checked = ConvertTools.StrToBool(setting.EnableBD2);
            }
            else
            {
                checkBoxTimeBD.Enabled = false;
                checkBoxTimeBD.Checked = false;
            }

            checkBoxSendGGA.Checked = ConvertTools.StrToBool(setting.EnadleSendGGA);

            try
            {
                comboBox_SendGGA.SelectedIndex = ConvertTools.StrToInt32(setting.SendGGAIntelval);
            }
            catch (Exception)
            {
                // A stored index outside the three items falls back to the first one.
                comboBox_SendGGA.SelectedIndex = 0;
            }
            // Always forced on, whatever OutPutType holds in storage.
            radioBox_GPS.Checked = true;
            // The control's range is 0..30. A stored value outside it makes the Value setter throw
            // ArgumentOutOfRangeException, and the catch blocks above do not cover this line.
            numupdE_Elevation.Value = (decimal)ConvertTools.StrToInt32(setting.Ecutoff);
        }

        /// <summary>
        /// Writes back in the same encoding GetInformation reads: indices for the combo boxes,
        /// "1"/"0" for check boxes. If no link radio is checked, DateLinkMode keeps its loaded
        /// value.
        /// </summary>
        private void SaveSetting()
        {
            if (radioButton_Int.Checked)
                setting.DateLinkMode = "0";
            if (textBoxUDP.Checked)
                setting.DateLinkMode = "1";
            if (radioButton_Elec.Checked)
                setting.DateLinkMode = "2";
            // This is the only output type offered, so OutPutType is always "0".
            if (radioBox_GPS.Checked)
                setting.OutPutType = "0";

            setting.Ecutoff = numupdE_Elevation.Value.ToString();
            setting.RefType = comboBox_RefType.SelectedIndex.ToString();
            setting.EnableGlonass = checkBoxTimeGlonass.Checked ? "1" : "0";
            setting.EnableBD2 = checkBoxTimeBD.Checked ? "1" : "0";
            setting.EnadleSendGGA = checkBoxSendGGA.Checked ? "1" : "0";
            setting.SendGGAIntelval = comboBox_SendGGA.SelectedIndex.ToString();

            // Only reached from btOk_Click after the receiver has been set up. Closing without OK
            // keeps none of the changes, including a new radio channel.
            setting.Save();
        }

        /// <summary>
        /// Runs on both check and uncheck, so button_radio is enabled only while radio mode is
        /// selected; the GGA box is unlocked in either case.
        /// </summary>
        private void radioElec_CheckedChanged(object sender, EventArgs e)
        {
            button_radio.Enabled = radioButton_Elec.Checked;
            checkBoxSendGGA.Enabled = true;
        }

        /// <summary>
        /// Only unlocks the GGA box; it leaves both dialog buttons as they are.
        /// </summary>
        private void radioInt_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxSendGGA.Enabled = true;
        }

        /// <summary>
        /// The local named setting hides the GPS_ParamSetting field, so this handler neither reads
        /// nor changes the form's stored parameters. It also runs when textBoxUDP is unchecked, so
        /// the server-type check applies on leaving wireless mode as well as on entering it.
        /// </summary>
        private void textBoxUDP_CheckedChanged(object sender, EventArgs e)
        {
            GPS_WirelessSetting setting = new GPS_WirelessSetting();
            setting.Load();

            // Server type 1 forces GGA upload on and locks the box. Other types leave it as it is.
            if (ConvertTools.StrToInt32(setting.WirelessServerType) == 1)
            {
                checkBoxSendGGA.Checked = true;
                checkBoxSendGGA.Enabled = false;
            }

            button_GPRS.Enabled = textBoxUDP.Checked;
        }

        /// <summary>
        /// The GGA box is unlocked before the dialog opens, so it stays unlocked even if the dialog
        /// is cancelled. The dialog starts from the stored channel and rate.
        /// </summary>
        private void btRadioChannel_Click(object sender, EventArgs e)
        {
            FrmRadioChannel frm;

            checkBoxSendGGA.Enabled = true;

            frm = new FrmRadioChannel(ConvertTools.StrToInt32(setting.RadioChannel), (SkyBaute)ConvertTools.StrToInt32(setting.SkyBaute));
            frm.Owner = this;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                _RString.Channel = frm.Channel;

                _RString.SkyBaute = frm.Baute;

                // Kept only in the loaded settings object until SaveSetting writes it.
                setting.RadioChannel = frm.Channel.ToString();

                setting.SkyBaute = ((int)(frm.Baute)).ToString();
            }
        }

        /// <summary>
        /// A cancelled dialog leaves _RString.WirelessSetting unchanged. This lock rule tests
        /// ServerType.None, while textBoxUDP_CheckedChanged tests a stored server type of 1.
        /// </summary>
        private void btGprsSetting_Click(object sender, EventArgs e)
        {
            FrmWirelessSetting frm;

            frm = new FrmWirelessSetting(_gps, false);
            frm.Owner = this;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                _RString.WirelessSetting = (WirelessSetting)frm.WirelessSetting;
                // With no server, GGA upload is forced on and locked. Any other server unlocks it.
                if (_RString.WirelessSetting.Server == WirelessSetting.ServerType.None)
                {
                    checkBoxSendGGA.Checked = true;
                    checkBoxSendGGA.Enabled = false;
                }
                else
                {
                    checkBoxSendGGA.Enabled = true;
                }
            }
        }

        private void btNMEASetting_Click(object sender, EventArgs e)
        {
            FrmNMEASetting frm;
            int i;

            frm = new FrmNMEASetting();
            frm.Owner = this;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Clearing first keeps keys from the previous selection out of the dictionary. A
                // repeated Type in ListNMEA would make Add throw.
                _dicNMEA.Clear();

                // Each entry's Type becomes the key and its Interval the value. An empty ListNMEA
                // leaves the dictionary empty, and then no requests are sent.
                for (i = 0; i < frm.ListNMEA.Length; i++)
                {
                    _dicNMEA.Add(frm.ListNMEA[i].Type, frm.ListNMEA[i].Interval);
                }
            }
        }

        /// <summary>
        /// Steps run in this order: build the link and rover properties, call SetRover, send NMEA
        /// requests, save, then show the message. An exception at any step before SaveSetting
        /// leaves the stored parameters unchanged.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            RoverProperty rp;

            rp = new RoverProperty();

            // Wired is the fallback whenever neither radio nor wireless is checked.
            if (radioButton_Elec.Checked)
            {
                _RString.DataLinkMode = DataLinKMode.Radio;
                // Channel and rate are read back from setting, not from _RString. Stored values
                // therefore apply even when the channel dialog was not opened in this session.
                _RString.Channel = ConvertTools.StrToInt32(setting.RadioChannel);
                _RString.SkyBaute = (SkyBaute)ConvertTools.StrToInt32(setting.SkyBaute);
            }
            else if (textBoxUDP.Checked)
            {
                _RString.DataLinkMode = DataLinKMode.Wireless;
            }
            else
            {
                _RString.DataLinkMode = DataLinKMode.Wired;
            }

            // The index order must match GetInformation and SaveSetting, which store only the
            // index. An index outside 0..6 leaves RefType_Out at its default.
            switch (comboBox_RefType.SelectedIndex)
            {
                case 0:
                    rp.RefType_Out = RefType.RTCA;
                    break;
                case 1:
                    rp.RefType_Out = RefType.RTCM;
                    break;
                case 2:
                    rp.RefType_Out = RefType.CMR;
                    break;
                case 3:
                    rp.RefType_Out = RefType.RTCM32;
                    break;
                case 4:
                    rp.RefType_Out = RefType.RTCM3;
                    break;
                case 5:
                    rp.RefType_Out = RefType.CMRPlus;
                    break;
                case 6:
                    rp.RefType_Out = RefType.SCMRX;
                    break;
            }

            // The control's range is 0..30, so the conversion cannot overflow.
            rp.ecutoff = Convert.ToInt32(numupdE_Elevation.Value);
            rp.GgaNeed = checkBoxSendGGA.Checked;
            // Reads the interval from the item text, not its index, so every item in
            // comboBox_SendGGA must parse as an integer or Convert.ToInt32 throws before anything
            // is sent.
            rp.GgaInterval = Convert.ToInt32(comboBox_SendGGA.Text);
            rp.IsUsingGlonass = checkBoxTimeGlonass.Checked;
            rp.IsUsingBD2 = checkBoxTimeBD.Checked;

            // rp carries the correction format, cutoff, GGA and satellite choices, and _RString
            // carries the link mode and the channel or wireless details.
            _gps.SetRover(rp, _RString);

            // NMEA requests are sent only if the NMEA dialog was confirmed in this session. Board
            // types other than the ones handled get none.
            if (_dicNMEA.Count > 0)
            {
                GPSBordType bordType = _gps.QuadatiaCmd.Setting.GpsBordType;

                if (bordType == GPSBordType.Trimble)
                {
                    foreach (string key in _dicNMEA.Keys)
                    {
                        // Builds one request from the message key and its interval.
                        byte[] data = Command_Trimble.CreateCommand_RequestData(key, _dicNMEA[key], 1);

                        // A request whose byte at offset 13 is 0xff is skipped rather than written
                        // to the port.
                        if (data[13] == 0xff)
                        {
                            continue;
                        }
                        _gps.Comm.Write(data, 0, data.Length);
                        // Waits 100 ms between requests, so the Trimble path blocks the UI thread
                        // for 100 ms per selected message type.
                        Thread.Sleep(100);
                    }
                }
                else if (bordType == GPSBordType.Novatel || bordType == GPSBordType.Unicore)
                {
                    foreach (string key in _dicNMEA.Keys)
                    {
                        // Intervals are held in milliseconds and sent in seconds: 500 becomes
                        // "0.5", 1000 becomes "1".
                        _gps.Comm.WriteLine("" + key + "" + (_dicNMEA[key] / 1000d).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            }

            // Saved only after the commands above have been issued without an exception.
            SaveSetting();
            // The form stays open after this message; nothing here closes it.
            MessageBox.Show(Resources.MsgSetSuccess, Resources.MsgTitle);
        }

        /// <summary>
        /// Empty, so closing the form runs no save or cleanup of its own.
        /// </summary>
        private void FrmRoverSetting_Trimble_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer component container. Child controls are released by the base Form
        /// through its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The texts for both combo boxes come from resources, so the
        /// reference-format order must match the switch in btOk_Click, and the GGA item texts must
        /// be integers. radioButton_Elec is checked before its handler is attached, so this default
        /// raises no event. The elevation control allows 0..30 and starts at 10.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRoverSetting_Trimble));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox_RefType = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_NMEA = new System.Windows.Forms.Button();
            this.radioBox_GPS = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button_radio = new System.Windows.Forms.Button();
            this.button_GPRS = new System.Windows.Forms.Button();
            this.radioButton_Int = new System.Windows.Forms.RadioButton();
            this.textBoxUDP = new System.Windows.Forms.RadioButton();
            this.radioButton_Elec = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxTimeBD = new System.Windows.Forms.CheckBox();
            this.numupdE_Elevation = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSendGGA = new System.Windows.Forms.CheckBox();
            this.checkBoxTimeGlonass = new System.Windows.Forms.CheckBox();
            this.comboBox_SendGGA = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btOk = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numupdE_Elevation)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.btOk);
            this.panel1.Name = "panel1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.comboBox_RefType);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBox_RefType
            // 
            resources.ApplyResources(this.comboBox_RefType, "comboBox_RefType");
            this.comboBox_RefType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RefType.FormattingEnabled = true;
            this.comboBox_RefType.Items.AddRange(new object[] {
            resources.GetString("comboBox_RefType.Items"),
            resources.GetString("comboBox_RefType.Items1"),
            resources.GetString("comboBox_RefType.Items2"),
            resources.GetString("comboBox_RefType.Items3"),
            resources.GetString("comboBox_RefType.Items4"),
            resources.GetString("comboBox_RefType.Items5"),
            resources.GetString("comboBox_RefType.Items6")});
            this.comboBox_RefType.Name = "comboBox_RefType";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.button_NMEA);
            this.groupBox2.Controls.Add(this.radioBox_GPS);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // button_NMEA
            // 
            resources.ApplyResources(this.button_NMEA, "button_NMEA");
            this.button_NMEA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_NMEA.Name = "button_NMEA";
            this.button_NMEA.UseVisualStyleBackColor = true;
            this.button_NMEA.Click += new System.EventHandler(this.btNMEASetting_Click);
            // 
            // radioBox_GPS
            // 
            resources.ApplyResources(this.radioBox_GPS, "radioBox_GPS");
            this.radioBox_GPS.Checked = true;
            this.radioBox_GPS.Name = "radioBox_GPS";
            this.radioBox_GPS.TabStop = true;
            this.radioBox_GPS.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.button_radio);
            this.groupBox4.Controls.Add(this.button_GPRS);
            this.groupBox4.Controls.Add(this.radioButton_Int);
            this.groupBox4.Controls.Add(this.textBoxUDP);
            this.groupBox4.Controls.Add(this.radioButton_Elec);
            this.groupBox4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // button_radio
            // 
            resources.ApplyResources(this.button_radio, "button_radio");
            this.button_radio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_radio.Name = "button_radio";
            this.button_radio.UseVisualStyleBackColor = true;
            this.button_radio.Click += new System.EventHandler(this.btRadioChannel_Click);
            // 
            // button_GPRS
            // 
            resources.ApplyResources(this.button_GPRS, "button_GPRS");
            this.button_GPRS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_GPRS.Name = "button_GPRS";
            this.button_GPRS.UseVisualStyleBackColor = true;
            this.button_GPRS.Click += new System.EventHandler(this.btGprsSetting_Click);
            // 
            // radioButton_Int
            // 
            resources.ApplyResources(this.radioButton_Int, "radioButton_Int");
            this.radioButton_Int.Name = "radioButton_Int";
            this.radioButton_Int.UseVisualStyleBackColor = true;
            this.radioButton_Int.CheckedChanged += new System.EventHandler(this.radioInt_CheckedChanged);
            // 
            // textBoxUDP
            // 
            resources.ApplyResources(this.textBoxUDP, "textBoxUDP");
            this.textBoxUDP.Name = "textBoxUDP";
            this.textBoxUDP.UseVisualStyleBackColor = true;
            this.textBoxUDP.CheckedChanged += new System.EventHandler(this.textBoxUDP_CheckedChanged);
            // 
            // radioButton_Elec
            // 
            resources.ApplyResources(this.radioButton_Elec, "radioButton_Elec");
            this.radioButton_Elec.Checked = true;
            this.radioButton_Elec.Name = "radioButton_Elec";
            this.radioButton_Elec.TabStop = true;
            this.radioButton_Elec.UseVisualStyleBackColor = true;
            this.radioButton_Elec.CheckedChanged += new System.EventHandler(this.radioElec_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.checkBoxTimeBD);
            this.groupBox3.Controls.Add(this.numupdE_Elevation);
            this.groupBox3.Controls.Add(this.checkBoxSendGGA);
            this.groupBox3.Controls.Add(this.checkBoxTimeGlonass);
            this.groupBox3.Controls.Add(this.comboBox_SendGGA);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // checkBoxTimeBD
            // 
            resources.ApplyResources(this.checkBoxTimeBD, "checkBoxTimeBD");
            this.checkBoxTimeBD.Checked = true;
            this.checkBoxTimeBD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTimeBD.Name = "checkBoxTimeBD";
            this.checkBoxTimeBD.UseVisualStyleBackColor = true;
            // 
            // numupdE_Elevation
            // 
            resources.ApplyResources(this.numupdE_Elevation, "numupdE_Elevation");
            this.numupdE_Elevation.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numupdE_Elevation.Name = "numupdE_Elevation";
            this.numupdE_Elevation.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // checkBoxSendGGA
            // 
            resources.ApplyResources(this.checkBoxSendGGA, "checkBoxSendGGA");
            this.checkBoxSendGGA.Name = "checkBoxSendGGA";
            this.checkBoxSendGGA.UseVisualStyleBackColor = true;
            // 
            // checkBoxTimeGlonass
            // 
            resources.ApplyResources(this.checkBoxTimeGlonass, "checkBoxTimeGlonass");
            this.checkBoxTimeGlonass.Checked = true;
            this.checkBoxTimeGlonass.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTimeGlonass.Name = "checkBoxTimeGlonass";
            this.checkBoxTimeGlonass.UseVisualStyleBackColor = true;
            // 
            // comboBox_SendGGA
            // 
            resources.ApplyResources(this.comboBox_SendGGA, "comboBox_SendGGA");
            this.comboBox_SendGGA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SendGGA.FormattingEnabled = true;
            this.comboBox_SendGGA.Items.AddRange(new object[] {
            resources.GetString("comboBox_SendGGA.Items"),
            resources.GetString("comboBox_SendGGA.Items1"),
            resources.GetString("comboBox_SendGGA.Items2")});
            this.comboBox_SendGGA.Name = "comboBox_SendGGA";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btOk
            // 
            resources.ApplyResources(this.btOk, "btOk");
            this.btOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btOk.Name = "btOk";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // FrmRoverSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(81, 81, 81);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.SystemColors.Window;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRoverSetting";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRoverSetting_Trimble_FormClosing);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numupdE_Elevation)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
