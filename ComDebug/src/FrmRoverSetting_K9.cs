/*
 * Loads stored rover settings into the controls, lets the user choose a correction link,
 * correction format, elevation cutoff and heading, then sends them to the receiver and stores
 * them. ParaIni fills the controls from Param when the form loads. The radio, wireless, beacon and
 * NMEA dialogs collect extra values into _stRoverPro, NMEAInterval and Param. btnOk_Click builds a
 * RoverProperty, calls Gps.SetRover, writes the NMEA request and heading commands over Gps.Comm,
 * and only then calls SaveSetting to persist Param.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using HCollector.Controls;
using HCollector.FunctionClass;
using HCollector.FunctionClass.DataStruct;
using ComDebug.Properties;

namespace ComDebug
{
    public partial class FrmRoverSetting_K9 : SkinForm
    {
        /// <summary>
        /// The receiver object is kept for the sub-dialogs and for the commands written in
        /// btnOk_Click.
        /// </summary>
        public FrmRoverSetting_K9(QuadatiaGps Gps)
        {
            InitializeComponent();

            this.Gps = Gps;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Controls are filled before base.OnLoad raises the Load event, so handlers of that
            // event see the stored values.
            this.ParaIni();

            base.OnLoad(e);
        }

        private void ParaIni()
        {
            this.Param.Load();

            //差分模式
            int nDiffMode = ConvertTools.StrToInt32(Param.DiffMode);
            // A stored value other than 0 to 3 or 100 matches no branch, and the designer default
            // of UHF stays checked.
            if (nDiffMode == 0)
            {
                this.rBtnDiffUhf.Checked = true;
            }
            if (nDiffMode == 1)
            {
                this.rBtnDiffRadio.Checked = true;
            }
            if (nDiffMode == 2)
            {
                this.rBtnDiffNetwork.Checked = true;
            }
            // Both 3 and 100 select APC, but SaveSetting always writes 100 back.
            if (nDiffMode == 3 || nDiffMode == 100)
            {
                this.rBtnDiffAPC.Checked = true;
            }

            try
            {
                // The list holds seven formats (indexes 0 to 6); an index the setter rejects
                // throws, and format index 3 is used instead.
                cboRef.SelectedIndex = ConvertTools.StrToInt32(Param.RefType);
            }
            catch
            {
                cboRef.SelectedIndex = 3;
            }

            this.rbUhf.Checked = true;

            //卫星截至角
            this.numSatCutoff.Value = ConvertTools.StrToInt32(Param.Ecutoff);
            // The heading control keeps two decimals and accepts 0 to 359.99, so the stored value
            // has to fall in that range.
            this.numHeading.Value = Convert.ToDecimal(ConvertTools.StrToDouble(Param.HeadingSet));
        }

        /// <summary>
        /// If no link radio button is checked, the stored DiffMode keeps its previous value.
        /// </summary>
        private void SaveSetting()
        {
            this.Param.RefType = cboRef.SelectedIndex.ToString();
            this.Param.HeadingSet = numHeading.Value.ToString();
            if (this.rBtnDiffUhf.Checked) //UHF差分模式
            {
                this.Param.DiffMode = "0";
            }
            else if (this.rBtnDiffRadio.Checked) //电台差分模式
            {
                this.Param.DiffMode = "1";
            }
            else if (this.rBtnDiffNetwork.Checked) //网络-RTK
            {
                this.Param.DiffMode = "2";
            }
            else if (this.rBtnDiffAPC.Checked) //APC Beacon
            {
                this.Param.DiffMode = "100";
            }
            // ParaIni always checks rbUhf, so OutPutType is normally written as "0".
            if (this.rbUhf.Checked)
            {
                this.Param.OutPutType = "0";
            }
            this.Param.Ecutoff = numSatCutoff.Value.ToString();
            this.Param.Save();
        }

        private void rBtnDiffNetwork_CheckedChanged(object sender, EventArgs e)
        {
            // The wireless settings button is usable only while network RTK is chosen.
            btnWireless.Enabled = rBtnDiffNetwork.Checked;
        }

        private void btnNet_Click(object sender, EventArgs e)
        {
            FrmBeaconSetting frm = new FrmBeaconSetting(Gps);
            frm.Owner = this;
            frm.ShowDialog();
        }
        private void btnNMEASetting_Click(object sender, EventArgs e)
        {
            FrmNMEASetting frmNmeaSet = new FrmNMEASetting();
            frmNmeaSet.Owner = this;
            // Cancelling leaves the earlier NMEA selection untouched.
            if (frmNmeaSet.ShowDialog() != DialogResult.OK) return;

            // The previous selection is replaced wholesale, and each NMEA type may appear only
            // once, since Dictionary.Add rejects a duplicate key.
            this.NMEAInterval.Clear();
            foreach (NMEA nmeaSetItem in frmNmeaSet.ListNMEA)
            {
                NMEAInterval.Add(nmeaSetItem.Type, nmeaSetItem.Interval);
            }
        }
        //保存设置
        private void btnOk_Click(object sender, EventArgs e)
        {
            // A new RoverProperty is built on every click, while _stRoverPro keeps the channel and
            // wireless values that earlier dialogs stored.
            RoverProperty roverPro = new RoverProperty();

            if (this.rBtnDiffRadio.Checked)
            {
                this._stRoverPro.DataLinkMode = DataLinKMode.RadioDiffMode;
            }
            else if (this.rBtnDiffNetwork.Checked)
            {
                this._stRoverPro.DataLinkMode = DataLinKMode.NetWorkDiffMode;
            }
            else if (this.rBtnDiffAPC.Checked)
            {
                this._stRoverPro.DataLinkMode = DataLinKMode.ApcDiffMode;
            }
            else
            {
                this._stRoverPro.DataLinkMode = DataLinKMode.UhfDiffMode;
            }

            // With no selection (index -1) the default branch leaves RefType_Out at its initial
            // value.
            int ix = cboRef.SelectedIndex;
            switch (ix)
            {
                case 0:
                    //CMRP
                    roverPro.RefType_Out = QUADATIA.CommunicationLibrary.RefType.CMRp;
                    break;
                case 1:
                    //CMR
                    roverPro.RefType_Out = QUADATIA.CommunicationLibrary.RefType.CMR;
                    break;
                case 2:
                    //RTKLIB
                    roverPro.RefType_Out = QUADATIA.CommunicationLibrary.RefType.RTKLB;
                    break;
                case 3:
                    //RTCM 3.0
                    roverPro.RefType_Out = QUADATIA.CommunicationLibrary.RefType.RTCM30;
                    break;
                case 4:
                    //RTCM 3.1
                    roverPro.RefType_Out = QUADATIA.CommunicationLibrary.RefType.RTCM31;
                    break;
                case 5:
                    //RTCM 3.2
                    roverPro.RefType_Out = QUADATIA.CommunicationLibrary.RefType.RTCM32;
                    break;
                case 6:
                    //CMRx
                    roverPro.RefType_Out = QUADATIA.CommunicationLibrary.RefType.CMRx;
                    break;
                default:
                    break;
            }

            roverPro.ecutoff = Convert.ToInt32(numSatCutoff.Value);
            roverPro.IsUsingGlonass = true;
            roverPro.GgaNeed = true;
            roverPro.GgaInterval = 5;

            // The rover configuration is sent before the NMEA and heading commands that follow.
            this.Gps.SetRover(roverPro, this._stRoverPro);

            byte[] command = null;
            if (NMEAInterval.Count > 0)
            {
                foreach (string key in NMEAInterval.Keys)
                {
                    command = Command_Trimble.CreateCommand_RequestData(key, NMEAInterval[key], 1);
                    if (command[13] == 0xFF) continue;
                    ((ICommunication)Gps.Comm).Write(command, 0, command.Length);
                    //写数据时设置一个时间间隔为了保证能够正常的读写命令
                    System.Threading.Thread.Sleep(100);
                }
            }

            // The decimal heading, for example 123.45, is narrowed to float for the command.
            command = Command_Trimble.GetHeadingSetCommand((float)numHeading.Value);
            ((ICommunication)Gps.Comm).Write(command, 0, command.Length);
            System.Threading.Thread.Sleep(100);

            // Param is saved only after all commands are written, so the radio channel and baud
            // values from btnRadio_Click also persist only here.
            this.SaveSetting();
            MessageBox.Show(Resources.SetRoverSuccess, Resources.Prompt);
        }

        private void btnWireless_Click(object sender, EventArgs e)
        {
            FrmWirelessSetting frm=null;

            frm = new FrmWirelessSetting(Gps,false);
            frm.Owner = this;
            if (frm.ShowDialog() != DialogResult.OK) return;
            // Only the wireless settings are kept; they reach the receiver on the next OK click.
            this._stRoverPro.WirelessSetting = frm.WirelessSetting;
        }

        #region  数据
        private QuadatiaGps Gps;
        /// <summary>
        /// Maps each NMEA sentence type to its output interval; it is filled by the NMEA dialog and
        /// read in btnOk_Click.
        /// </summary>
        private Dictionary<string, int> NMEAInterval = new Dictionary<string, int>();
        /// <summary>
        /// Collects link mode, channel, baud and wireless values across dialogs for Gps.SetRover.
        /// </summary>
        private QuadatiaRoverProperty _stRoverPro = new QuadatiaRoverProperty();
        /// <summary>
        /// Persistent store read in ParaIni and written by SaveSetting.
        /// </summary>
        private GPS_ParamSetting Param = new GPS_ParamSetting();
        #endregion

        private void FrmRoverSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void rBtnRadio_CheckedChanged(object sender, EventArgs e)
        {
            btnRadio.Enabled = rBtnDiffRadio.Checked;
        }

        private void btnRadio_Click(object sender, EventArgs e)
        {
            // The stored baud setting is an integer converted to the SkyBaute enum.
            SkyBaute stBaute = (SkyBaute)ConvertTools.StrToInt32(Param.SkyBaute);

            FrmRadioChannel frmRadioChannel = new FrmRadioChannel(ConvertTools.StrToInt32(Param.RadioChannel), stBaute);
            frmRadioChannel.Owner = this;
            if (frmRadioChannel.ShowDialog() != DialogResult.OK) return;
            // The chosen values go to both _stRoverPro, for the next OK click, and Param, which is
            // written by SaveSetting.
            this._stRoverPro.Channel = frmRadioChannel.Channel;
            this._stRoverPro.SkyBaute = frmRadioChannel.Baute;
            Param.RadioChannel = frmRadioChannel.Channel.ToString();
            Param.SkyBaute = ((int)frmRadioChannel.Baute).ToString();
        }

        private void rBtnDiffAPC_CheckedChanged(object sender, EventArgs e)
        {
            // The beacon settings button is enabled only while APC mode is chosen.
            btnNet.Enabled = rBtnDiffAPC.Checked;
        }
    }
}
