/*
 * Shows a dialog that loads the stored rover settings into radio buttons and a cutoff-angle
 * spinner, and lets the user pick a differential mode, an output format and per-mode details
 * through child dialogs. On OK it writes a series of lines and, in one case, a binary frame to the
 * receiver through Gps.Comm, then saves the settings. The GPS_ParamSetting instance is the shared
 * state: OnLoad loads it, the radio-channel dialog edits it in memory, and the OK handler saves it
 * as its last step. Hardware version 10 and the constructor's type argument decide which commands
 * are sent and in what order. Most sends are followed by a 100 ms sleep that blocks the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;
using System.Threading;

namespace ComDebug
{
    public class FrmRoverSetting_CSI : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Link to the receiver. Every command goes through its Comm, and its QuadatiaCmd.Setting
        /// supplies the hardware version and the device property.
        /// </summary>
        private QuadatiaGps Gps;
        /// <summary>
        /// Two SBAS satellite entries. They are replaced on load from the stored comma-joined
        /// string and again by the SBAS dialog, and are written back joined with a comma.
        /// </summary>
        private string[] satelliteNumbers = new string[] { "", "" };
        /// <summary>
        /// Maps an NMEA sentence type to its interval and is filled by the NMEA dialog. It stays
        /// empty until that dialog returns OK, and while it is empty no per-sentence rates are
        /// sent.
        /// </summary>
        private Dictionary<string, int> nmeaIntervals = new Dictionary<string, int>();
        private GPS_ParamSetting GpsParamSetting = new GPS_ParamSetting();
        private bool isNewK5;
        private int radioChannel = 1;
        private bool is8000xRadio;

        /// <summary>
        /// When this is true and the K5/K7 button is visible, btnOK_Click sends the longer beacon
        /// command sequence.
        /// </summary>
        public bool IsNewK5
        {
            get { return isNewK5; }
            set { isNewK5 = value; }
        }

        /// <summary>
        /// Write-only. Setting it to any value shows the radio-channel button, and that visibility
        /// is what makes btnOK_Click send the radio frame in RTD mode.
        /// </summary>
        public bool Is8000xRadio
        {
            set
            {
                is8000xRadio = value;
                btnChanSkyBaute.Visible = true;
            }
        }

        /// <summary>
        /// Type 0 shows the K5/K7 button and disables RTD. Type 1 hides the button and disables
        /// RTD. Any other value hides the button and enables RTD.
        /// </summary>
        public FrmRoverSetting_CSI(QuadatiaGps Gps, int type)
        {
            InitializeComponent();
            this.Gps = Gps;
            if (type == 0)
            {
                btnK5K7Setting.Visible = true;
                rbRTD.Enabled = false;
            }
            else if (type == 1)
            {
                rbRTD.Enabled = false;
                btnK5K7Setting.Visible = false;
            }
            else
            {
                rbRTD.Enabled = true;
                btnK5K7Setting.Visible = false;
            }
        }

        /// <summary>
        /// Settings are applied before base.OnLoad so that Load event handlers see the stored
        /// selection.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            LoadSettings();
            base.OnLoad(e);
        }

        /// <summary>
        /// Diff modes 0 to 3 each check one radio button; any other value leaves the designer
        /// default, Beacon, checked. OutPutType 0 selects the first output format and anything else
        /// the second. A cutoff value outside the spinner's Minimum to Maximum of 30 makes the
        /// assignment throw ArgumentOutOfRangeException.
        /// </summary>
        private void LoadSettings()
        {
            GpsParamSetting.Load();
            int diffMode = ConvertTools.StrToInt32(GpsParamSetting.DiffMode);
            if (diffMode == 0)
            {
                rbSbas.Checked = true;
            }
            if (diffMode == 1)
            {
                rbRTD.Checked = true;
            }
            if (diffMode == 2)
            {
                rbPPP.Checked = true;
            }
            if (diffMode == 3)
            {
                rbBeacon.Checked = true;
            }
            if (ConvertTools.StrToInt32(GpsParamSetting.OutPutType) == 0)
            {
                rbLmotrols.Checked = true;
            }
            else
            {
                rbSkyProject.Checked = true;
            }
            nup_CutoffAngle.Value = (decimal)ConvertTools.StrToInt32(GpsParamSetting.Ecutoff);
            // SaveSettings and the SBAS commands read entries 0 and 1; the comma added keeps two entries
            // when nothing was stored yet.
            satelliteNumbers = (GpsParamSetting.RoverSettingSatelliteNumber + ",").Split(new char[] { ',' });
        }

        /// <summary>
        /// Mirrors LoadSettings. If no diff-mode button is checked, DiffMode keeps its loaded
        /// value. Radio channel and SkyBaute changes from the channel dialog are saved here too,
        /// because that dialog already wrote them into GpsParamSetting.
        /// </summary>
        private void SaveSettings()
        {
            if (rbSbas.Checked)
                GpsParamSetting.DiffMode = "0";
            if (rbRTD.Checked)
                GpsParamSetting.DiffMode = "1";
            if (rbPPP.Checked)
                GpsParamSetting.DiffMode = "2";
            if (rbBeacon.Checked)
                GpsParamSetting.DiffMode = "3";

            if (rbLmotrols.Checked)
            {
                GpsParamSetting.OutPutType = "0";
            }
            else
            {
                GpsParamSetting.OutPutType = "1";
            }
            GpsParamSetting.Ecutoff = nup_CutoffAngle.Value.ToString();
            GpsParamSetting.RoverSettingSatelliteNumber = satelliteNumbers[0] + "," + satelliteNumbers[1];

            GpsParamSetting.Save();
        }

        /// <summary>
        /// Multiplies HardwareVersion by ten and truncates to an int. So 10.0 and 10.05 give 100
        /// and match, while 9.99 gives 99 and 10.1 gives 101 and do not.
        /// </summary>
        private bool IsHardwareVersion10()
        {
            return (int)(Gps.QuadatiaCmd.Setting.HardwareVersion * 10d) == 100;
        }

        /// <summary>
        /// Sends the spinner value as a whole number, then a second line, sleeping 100 ms after
        /// each.
        /// </summary>
        private void WriteCutoffAngle()
        {
            Gps.Comm.WriteLine("" + Convert.ToInt32(nup_CutoffAngle.Value).ToString());
            Thread.Sleep(100);
            Gps.Comm.WriteLine("");
            Thread.Sleep(100);
        }

        /// <summary>
        /// Sends in this order: the output-format lines, the cutoff angle here on version 10
        /// hardware, the diff-mode lines, the cutoff angle after them on other hardware, and one
        /// closing line. It then saves the settings and shows success, so the cutoff angle goes out
        /// exactly once either way. No reply is checked, so the message appears whenever no
        /// exception is thrown.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Never changes from 1, so both rate lines in the second output branch carry 1.
            float interval = 1f;

            if (rbLmotrols.Checked)
            {
                Gps.Comm.WriteLine("");
                if (0 != this.nmeaIntervals.Count)
                {
                    foreach (string key in this.nmeaIntervals.Keys)
                    {
                        // Turns an interval into a rate: 200 gives 5 and 1000 gives 1, while 0
                        // gives float Infinity instead of throwing. Invariant culture keeps a
                        // period as the decimal point, so 3 gives 333.3333.
                        float rate = 1000f / this.nmeaIntervals[key];
                        Gps.Comm.WriteLine("" + key + "," + rate.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            }
            else if (rbSkyProject.Checked)
            {
                Gps.Comm.WriteLine("");
                Gps.Comm.WriteLine("" + (1f / interval).ToString());
                Gps.Comm.WriteLine("" + (1f / interval).ToString());
            }

            if (IsHardwareVersion10())
            {
                WriteCutoffAngle();
            }

            if (rbRTD.Checked)
            {
                Gps.Comm.WriteLine("");
                for (int i = 0; i < 3; i++)
                {
                    Gps.Comm.WriteLine("");
                    Thread.Sleep(100);
                }
                // The frame is sent only when Is8000xRadio made the radio-channel button visible.
                if (btnChanSkyBaute.Visible)
                {
                    // Builds a sixteen-byte frame. Bytes 9 and 11 come from the stored radio
                    // channel and SkyBaute, byte 13 is the checksum, and bytes 14 and 15 end the
                    // frame. byte.Parse throws if either stored value is not a number from 0 to
                    // 255.
                    byte[] bSetting = new byte[16];
                    bSetting[0] = 36;
                    bSetting[1] = 36;
                    bSetting[2] = 83;
                    bSetting[3] = 73;
                    bSetting[4] = 7;
                    bSetting[5] = 0;
                    bSetting[6] = 1;
                    bSetting[7] = 0;
                    bSetting[8] = 0;
                    bSetting[9] = byte.Parse(GpsParamSetting.RadioChannel);
                    bSetting[10] = 4;
                    bSetting[11] = byte.Parse(GpsParamSetting.SkyBaute);
                    bSetting[12] = 255;

                    // The checksum covers the eleven bytes at indexes 2 through 12, leaving out
                    // the first two bytes and the checksum and ending bytes.
                    byte[] checkBytes = new byte[11];
                    for (int index = 0; index < checkBytes.Length; index++)
                    {
                        checkBytes[index] = bSetting[index + 2];
                    }
                    bSetting[13] = GetCheckSum(checkBytes);
                    bSetting[14] = 13;
                    bSetting[15] = 10;

                    Gps.Comm.Write(bSetting, 0, bSetting.Length);
                    Thread.Sleep(100);
                }
            }
            else if (rbPPP.Checked)
            {
                Gps.Comm.WriteLine("");
                for (int i = 0; i < 3; i++)
                {
                    Gps.Comm.WriteLine("");
                    Thread.Sleep(100);
                }
            }
            else if (rbBeacon.Checked)
            {
                // Non-version-10 hardware waits 2 s before its first beacon line, while version 10
                // waits 2 s before its last one.
                if (!IsHardwareVersion10())
                {
                    Thread.Sleep(2000);
                    Gps.Comm.WriteLine("");
                    Thread.Sleep(100);
                }

                // The button is visible only for constructor type 0, so this longer sequence needs
                // both type 0 and IsNewK5.
                if (btnK5K7Setting.Visible && isNewK5)
                {
                    if (IsHardwareVersion10())
                    {
                        Gps.Comm.WriteLine("");
                        Thread.Sleep(100);
                        Gps.Comm.WriteLine("");
                        Thread.Sleep(100);
                        Gps.Comm.WriteLine("");
                        Thread.Sleep(100);
                    }
                    else
                    {
                        Gps.Comm.WriteLine("");
                        Thread.Sleep(100);
                        Gps.Comm.WriteLine("");
                        Thread.Sleep(100);
                    }
                }
                else
                {
                    Gps.Comm.WriteLine("");
                    Thread.Sleep(100);
                }

                if (IsHardwareVersion10())
                {
                    Thread.Sleep(2000);
                    Gps.Comm.WriteLine("");
                    Thread.Sleep(100);
                }
            }
            else if (rbSbas.Checked)
            {
                // Both variants send the two satellite entries joined by a comma, which needs
                // index 1 to exist.
                if (IsHardwareVersion10())
                {
                    Gps.Comm.WriteLine("");
                    Thread.Sleep(100);
                    Gps.Comm.WriteLine("");
                    Thread.Sleep(100);
                    Gps.Comm.WriteLine("" + satelliteNumbers[0] + "," + satelliteNumbers[1]);
                    Gps.Comm.WriteLine("");
                    Thread.Sleep(100);
                }
                else
                {
                    Gps.Comm.WriteLine("");
                    for (int i = 0; i < 3; i++)
                    {
                        Gps.Comm.WriteLine("");
                        Thread.Sleep(100);
                    }
                    Gps.Comm.WriteLine("" + satelliteNumbers[0] + "," + satelliteNumbers[1]);
                }
            }

            if (!IsHardwareVersion10())
            {
                WriteCutoffAngle();
            }

            // This closing line is sent in every mode, even when no diff-mode button is checked.
            Gps.Comm.WriteLine("");
            Thread.Sleep(100);

            SaveSettings();
            MessageBox.Show(Properties.Resources.SetSuccess, Properties.Resources.Prompt);
        }

        /// <summary>
        /// IsK15Device can be true only on version 10 hardware. So version 10 always gets
        /// FrmK15Setting and any other hardware gets FrmK5K7Setting, and FrmK15Setting is
        /// assignable to the FrmK5K7Setting variable.
        /// </summary>
        private void btnK5K7Setting_Click(object sender, EventArgs e)
        {
            FrmK5K7Setting form;
            if (IsK15Device())
            {
                form = new FrmK15Setting(Gps);
            }
            else if (!IsHardwareVersion10())
            {
                form = new FrmK5K7Setting(Gps);
            }
            else
            {
                form = new FrmK15Setting(Gps);
            }
            form.Owner = this;
            form.ShowDialog();
        }

        /// <summary>
        /// The cast throws InvalidCastException if GpsProperty is not a GpsPropertyEx. Returns true
        /// only when Deveice is an empty string and the hardware version check passes.
        /// </summary>
        private bool IsK15Device()
        {
            if (((GpsPropertyEx)Gps.QuadatiaCmd.Setting.GpsProperty).Deveice == "" && IsHardwareVersion10())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// On OK the map is rebuilt from the dialog's list, and a cancel keeps the previous map. A
        /// type that appears twice in ListNMEA makes Dictionary.Add throw.
        /// </summary>
        private void btnNMEA_Click(object sender, EventArgs e)
        {
            FrmNMEASetting form = new FrmNMEASetting();
            form.Owner = this;
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.nmeaIntervals.Clear();
                for (int i = 0; i < form.ListNMEA.Length; i++)
                {
                    this.nmeaIntervals.Add(form.ListNMEA[i].Type, form.ListNMEA[i].Interval);
                }
            }
        }

        /// <summary>
        /// Each mode's child-settings button can be used only while that mode is checked.
        /// </summary>
        private void rbLmotrols_CheckedChanged(object sender, EventArgs e)
        {
            btnNMEA.Enabled = rbLmotrols.Checked;
        }

        private void btnSetBeacon_Click(object sender, EventArgs e)
        {
            FrmBeaconSetting form = new FrmBeaconSetting(Gps);
            form.Owner = this;
            form.ShowDialog();
        }

        /// <summary>
        /// The dialog gets the current array itself, and on OK its PRN array replaces it.
        /// </summary>
        private void btnSetSbas_Click(object sender, EventArgs e)
        {
            FrmSbasSetting form = new FrmSbasSetting();
            form.PRN = this.satelliteNumbers;
            form.Owner = this;
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.satelliteNumbers = form.PRN;
            }
        }

        private void rbSbas_CheckedChanged(object sender, EventArgs e)
        {
            btnSetSbas.Enabled = rbSbas.Checked;
        }

        private void rbBeacon_CheckedChanged(object sender, EventArgs e)
        {
            btnSetBeacon.Enabled = rbBeacon.Checked;
        }

        private void frmRoverSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// The chosen channel and SkyBaute go into GpsParamSetting in memory only. They reach the
        /// receiver and storage when OK is pressed.
        /// </summary>
        private void btnChanSkyBaute_Click(object sender, EventArgs e)
        {
            SkyBaute baute = (SkyBaute)ConvertTools.StrToInt32(GpsParamSetting.SkyBaute);
            FrmRadioChannel form = new FrmRadioChannel(ConvertTools.StrToInt32(GpsParamSetting.RadioChannel), baute);
            form.Owner = this;
            if (form.ShowDialog() == DialogResult.OK)
            {
                radioChannel = form.Channel;
                GpsParamSetting.SkyBaute = ((int)form.Baute).ToString();
                GpsParamSetting.RadioChannel = form.Channel.ToString();
            }
        }

        /// <summary>
        /// Acts only if Is8000xRadio was last set to true and the button is visible; otherwise the
        /// button keeps its current enabled state.
        /// </summary>
        private void rbRTD_CheckedChanged(object sender, EventArgs e)
        {
            if (is8000xRadio && btnChanSkyBaute.Visible)
            {
                btnChanSkyBaute.Enabled = rbRTD.Checked;
            }
        }

        /// <summary>
        /// 验证CMD的校验和
        /// </summary>
        public byte GetCheckSum(byte[] arrBytBesideHeaderAndTail)
        {
            // XORs every byte, with the first one as the starting value: {0x01, 0x03, 0x04} gives
            // 1 ^ 3 = 2, then 2 ^ 4 = 6. An empty array returns 0.
            int cChecksum = 0;
            for (int i = 0; i < arrBytBesideHeaderAndTail.Length; i++)
            {
                if (0 != i)
                {
                    cChecksum ^= arrBytBesideHeaderAndTail[i];
                }
                else
                {
                    cChecksum = arrBytBesideHeaderAndTail[i];
                }
            }
            return (byte)cChecksum;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not from a finalizer, then
        /// lets the base form release the rest.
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


        #region 代码生成器

        /// <summary>
        /// 必选项
        /// </summary>
        private IContainer components = null;

        private GroupBox gbxRTD;
        private RadioButton rbSbas;
        private RadioButton rbBeacon;
        private RadioButton rbPPP;
        private RadioButton rbRTD;
        private GroupBox groupBox11;
        private RadioButton rbSkyProject;
        private RadioButton rbLmotrols;
        private Button btnOK;
        private Button btnNMEA;
        private Button btnSetBeacon;
        private Panel panel4;
        private Button btnSetSbas;
        private GroupBox groupBox6;
        private Label label3;
        private Button btnK5K7Setting;
        private NumericUpDown nup_CutoffAngle;
        private Button btnChanSkyBaute;

        /// <summary>
        /// Designer layout. Its defaults (Beacon and the first output format checked, cutoff 10
        /// with a Maximum of 30) are overwritten by LoadSettings in OnLoad. The PPP and
        /// second-output buttons have no CheckedChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRoverSetting_CSI));
            this.gbxRTD = new System.Windows.Forms.GroupBox();
            this.btnChanSkyBaute = new System.Windows.Forms.Button();
            this.btnSetSbas = new System.Windows.Forms.Button();
            this.btnSetBeacon = new System.Windows.Forms.Button();
            this.rbSbas = new System.Windows.Forms.RadioButton();
            this.rbBeacon = new System.Windows.Forms.RadioButton();
            this.rbPPP = new System.Windows.Forms.RadioButton();
            this.rbRTD = new System.Windows.Forms.RadioButton();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.btnNMEA = new System.Windows.Forms.Button();
            this.rbSkyProject = new System.Windows.Forms.RadioButton();
            this.rbLmotrols = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnK5K7Setting = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.nup_CutoffAngle = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.gbxRTD.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_CutoffAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxRTD
            // 
            resources.ApplyResources(this.gbxRTD, "gbxRTD");
            this.gbxRTD.Controls.Add(this.btnChanSkyBaute);
            this.gbxRTD.Controls.Add(this.btnSetSbas);
            this.gbxRTD.Controls.Add(this.btnSetBeacon);
            this.gbxRTD.Controls.Add(this.rbSbas);
            this.gbxRTD.Controls.Add(this.rbBeacon);
            this.gbxRTD.Controls.Add(this.rbPPP);
            this.gbxRTD.Controls.Add(this.rbRTD);
            this.gbxRTD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbxRTD.Name = "gbxRTD";
            this.gbxRTD.TabStop = false;
            // 
            // btnChanSkyBaute
            // 
            resources.ApplyResources(this.btnChanSkyBaute, "btnChanSkyBaute");
            this.btnChanSkyBaute.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnChanSkyBaute.Name = "btnChanSkyBaute";
            this.btnChanSkyBaute.UseVisualStyleBackColor = true;
            this.btnChanSkyBaute.Click += new System.EventHandler(this.btnChanSkyBaute_Click);
            // 
            // btnSetSbas
            // 
            resources.ApplyResources(this.btnSetSbas, "btnSetSbas");
            this.btnSetSbas.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSetSbas.Name = "btnSetSbas";
            this.btnSetSbas.UseVisualStyleBackColor = true;
            this.btnSetSbas.Click += new System.EventHandler(this.btnSetSbas_Click);
            // 
            // btnSetBeacon
            // 
            resources.ApplyResources(this.btnSetBeacon, "btnSetBeacon");
            this.btnSetBeacon.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSetBeacon.Name = "btnSetBeacon";
            this.btnSetBeacon.UseVisualStyleBackColor = true;
            this.btnSetBeacon.Click += new System.EventHandler(this.btnSetBeacon_Click);
            // 
            // rbSbas
            // 
            resources.ApplyResources(this.rbSbas, "rbSbas");
            this.rbSbas.Name = "rbSbas";
            this.rbSbas.TabStop = true;
            this.rbSbas.UseVisualStyleBackColor = true;
            this.rbSbas.CheckedChanged += new System.EventHandler(this.rbSbas_CheckedChanged);
            // 
            // rbBeacon
            // 
            resources.ApplyResources(this.rbBeacon, "rbBeacon");
            this.rbBeacon.Checked = true;
            this.rbBeacon.Name = "rbBeacon";
            this.rbBeacon.TabStop = true;
            this.rbBeacon.UseVisualStyleBackColor = true;
            this.rbBeacon.CheckedChanged += new System.EventHandler(this.rbBeacon_CheckedChanged);
            // 
            // rbPPP
            // 
            resources.ApplyResources(this.rbPPP, "rbPPP");
            this.rbPPP.Name = "rbPPP";
            this.rbPPP.UseVisualStyleBackColor = true;
            // 
            // rbRTD
            // 
            resources.ApplyResources(this.rbRTD, "rbRTD");
            this.rbRTD.Name = "rbRTD";
            this.rbRTD.UseVisualStyleBackColor = true;
            this.rbRTD.CheckedChanged += new System.EventHandler(this.rbRTD_CheckedChanged);
            // 
            // groupBox11
            // 
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Controls.Add(this.btnNMEA);
            this.groupBox11.Controls.Add(this.rbSkyProject);
            this.groupBox11.Controls.Add(this.rbLmotrols);
            this.groupBox11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // btnNMEA
            // 
            resources.ApplyResources(this.btnNMEA, "btnNMEA");
            this.btnNMEA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNMEA.Name = "btnNMEA";
            this.btnNMEA.UseVisualStyleBackColor = true;
            this.btnNMEA.Click += new System.EventHandler(this.btnNMEA_Click);
            // 
            // rbSkyProject
            // 
            resources.ApplyResources(this.rbSkyProject, "rbSkyProject");
            this.rbSkyProject.Name = "rbSkyProject";
            this.rbSkyProject.UseVisualStyleBackColor = true;
            // 
            // rbLmotrols
            // 
            resources.ApplyResources(this.rbLmotrols, "rbLmotrols");
            this.rbLmotrols.Checked = true;
            this.rbLmotrols.Name = "rbLmotrols";
            this.rbLmotrols.TabStop = true;
            this.rbLmotrols.UseVisualStyleBackColor = true;
            this.rbLmotrols.CheckedChanged += new System.EventHandler(this.rbLmotrols_CheckedChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.btnK5K7Setting);
            this.panel4.Controls.Add(this.groupBox6);
            this.panel4.Controls.Add(this.gbxRTD);
            this.panel4.Controls.Add(this.btnOK);
            this.panel4.Controls.Add(this.groupBox11);
            this.panel4.Name = "panel4";
            // 
            // btnK5K7Setting
            // 
            resources.ApplyResources(this.btnK5K7Setting, "btnK5K7Setting");
            this.btnK5K7Setting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnK5K7Setting.Name = "btnK5K7Setting";
            this.btnK5K7Setting.UseVisualStyleBackColor = true;
            this.btnK5K7Setting.Click += new System.EventHandler(this.btnK5K7Setting_Click);
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.nup_CutoffAngle);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // nup_CutoffAngle
            // 
            resources.ApplyResources(this.nup_CutoffAngle, "nup_CutoffAngle");
            this.nup_CutoffAngle.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nup_CutoffAngle.Name = "nup_CutoffAngle";
            this.nup_CutoffAngle.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // FrmRoverSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel4);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRoverSetting";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRoverSetting_FormClosing);
            this.gbxRTD.ResumeLayout(false);
            this.gbxRTD.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_CutoffAngle)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
