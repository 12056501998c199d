/*
 * Configures a beacon receiver through a board reached over Gps.Comm, and shows the board's $GNGGA
 * position sentences. On load the form fills the station list from a text file, restores the saved
 * mode and combo indexes through Beacon_ParamSetting, and subscribes to Gps.OnData. Incoming bytes
 * are gathered into newline-terminated lines, and GGA fields replace rows of a two-row list view.
 * Confirming sends commands chosen by the checked mode radio button, then saves combo indexes
 * rather than values. Closing sends shutdown commands before unsubscribing.
 */
using HCollector.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;
using ComDebug.Properties;
using DeviceDriver.GpsDriver;

namespace ComDebug
{
    public class FrmBeaconSetting : SkinForm
    {
        /// <summary>
        /// 通信接口
        /// </summary>
        private QuadatiaGps Gps;

        /// <summary>
        /// 创建一个参数配置类的实例
        /// </summary>
        private Beacon_ParamSetting ps = new Beacon_ParamSetting();

        /// <summary>
        /// 电台站点对应的数值列表
        /// </summary>
        private Dictionary<string, float> PowerDict = new Dictionary<string, float>();

        /// <summary>
        /// RTCM数据
        /// </summary>
        private StringBuilder sbRTCMData = new StringBuilder();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPower;
        private System.Windows.Forms.Button Refresh;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox gbCom;
        private System.Windows.Forms.ComboBox cbxStation;
        private System.Windows.Forms.ComboBox cbxRate;
        private System.Windows.Forms.ComboBox cbxFrequency;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.Label lblStation;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.ListView lvRTCM;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.GroupBox gbMode;
        private System.Windows.Forms.RadioButton rbtModeYY;
        private System.Windows.Forms.RadioButton rbtModeCR;
        private System.Windows.Forms.RadioButton rbtModeKX;

        /// <summary>
        /// 信标机设置窗体的构造函数
        /// </summary>
        /// <param name="Gps">通信接口</param>
        public FrmBeaconSetting(QuadatiaGps Gps)
        {
            // InitializeComponent checks rbtModeKX, so KX is the mode shown until InitPara
            // restores a saved one.
            InitializeComponent();
            this.Gps = Gps;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // LoadStations must run before InitPara, which selects a station by index and needs
            // the items to exist.
            this.LoadStations();
            this.InitPara();   //加载当前参数
            // Subscribing last means no sentence updates the list before the saved settings are
            // shown.
            Gps.OnData += DataGpsOnData;
        }

        /// <summary>
        /// Fills the station list and PowerDict from BeaconStations.txt beside the program: one station a
        /// line, its name and its frequency (kHz) separated by a tab.
        /// </summary>
        private void LoadStations()
        {
            foreach (string line in System.IO.File.ReadAllLines(System.IO.Path.Combine(Application.StartupPath, "BeaconStations.txt")))
            {
                string[] fields = line.Split('\t');
                // Lines that do not split into exactly two tab-separated fields are skipped, and a
                // repeated station name keeps its first frequency. A missing file makes
                // ReadAllLines throw, and a bad number makes float.Parse throw.
                if (fields.Length == 2 && !PowerDict.ContainsKey(fields[0]))
                {
                    // Invariant culture parses "291.5" with a dot whatever the system locale is.
                    PowerDict.Add(fields[0], float.Parse(fields[1], System.Globalization.CultureInfo.InvariantCulture));
                    cbxStation.Items.Add(fields[0]);
                }
            }
        }

        /// <summary>
        /// Stops the output of the board's third port, where the beacon receiver is.
        /// </summary>
        private void CloseCom3()
        {
            Gps.Comm.WriteLine(Command_CSI.CloseAllOutPut(3));
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The pauses space the three commands out on the port. Together they block the UI
            // thread for about 1.2 s. The commands are sent before base.OnClosing, so they go out
            // even if a Closing handler cancels.
            Gps.Comm.WriteLine(Resources.FrmBeaconSetting_Form_Closed);
            System.Threading.Thread.Sleep(100);
            //禁用RTCM
            Gps.Comm.WriteLine(Resources.FrmBeaconSetting_RTCM_Disable);
            System.Threading.Thread.Sleep(100);
            this.CloseCom3();
            System.Threading.Thread.Sleep(1000);
            // Unsubscribing last keeps sentences flowing into the list until the shutdown commands
            // have been written.
            Gps.OnData -= DataGpsOnData;
            base.OnClosing(e);
        }
        void DataGpsOnData(GpsDataEx e, byte[] bBuffer)
        {
            // Bytes are decoded with the system default code page and appended to whatever partial
            // line the previous call left.
            string b = Encoding.Default.GetString(bBuffer);

            sbRTCMData.Append(b);
            string[] RTCMData = sbRTCMData.ToString().Split('\n');
            int count;
            //启用字符串解码方式
            if (sbRTCMData.ToString().EndsWith("\n"))
            {
                count = RTCMData.Length;
                sbRTCMData.Remove(0, sbRTCMData.Length);
            }
            else
            {
                count = RTCMData.Length - 1;
                sbRTCMData.Remove(0, sbRTCMData.Length);
                sbRTCMData.Append(RTCMData[count]);
            }
            for (int i = 0; i < count; i++)
            {
                if (RTCMData[i].StartsWith("$GNGGA"))
                {
                    string[] str = RTCMData[i].Split(',');
                    // GGA text is split on commas with no checksum check. Lines with fewer than 15
                    // fields are dropped.
                    if (str.Length >= 15)
                    {
                        ListViewItem item = new ListViewItem();
                        // A new ListViewItem already has one subitem, the item text. After adding
                        // ten, SubItems[0] is the item text and fields 1 and 4 to 12 fill it and
                        // the next nine subitems.
                        item.SubItems.AddRange(new string[] { "", "", "", "", "", "", "", "", "", "" });
                        item.SubItems[0].Text = str[1];
                        item.SubItems[1].Text = str[4];
                        item.SubItems[2].Text = str[5];
                        item.SubItems[3].Text = str[6];
                        item.SubItems[4].Text = str[7];
                        item.SubItems[5].Text = str[8];
                        item.SubItems[6].Text = str[9];
                        item.SubItems[7].Text = str[10];
                        item.SubItems[8].Text = str[11];
                        item.SubItems[9].Text = str[12];
                        // BeginInvoke needs a window handle and queues the update onto the form's
                        // UI thread. Without the check, data arriving before the handle exists or
                        // after it is gone would throw.
                        if (this.IsHandleCreated)
                        {
                            this.BeginInvoke(new EventHandler(delegate
                            {
                                // Only row 0 or row 1 of lvRTCM is replaced, chosen by the first
                                // shown field. Any other value leaves the list unchanged.
                                if (item.SubItems[0].Text == "ROW0")
                                {
                                    lvRTCM.Items[0] = item;
                                }
                                else if (item.SubItems[0].Text == "ROW1")
                                {
                                    lvRTCM.Items[1] = item;
                                }
                            }));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 提交设置
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)//点击"确认"子程序
        {
            int Rate;
            float Power;
            if (rbtModeKX.Checked)
            {
                // KX mode sends one fixed command and ignores the combo values.
                Gps.Comm.WriteLine(Resources.FrmBeaconSetting_RTCM_Output_Frequency);
            }
            else if (rbtModeYY.Checked)
            {
                try
                {
                    // A rate or frequency that does not parse shows the failure message and
                    // returns before anything is sent or saved.
                    Rate = Convert.ToInt32(cbxRate.Text);
                }
                catch
                {
                    MessageBox.Show(Resources.FrmBeaconSetting_Set_failed);
                    return;
                }
                try
                {
                    Power = Convert.ToSingle(cbxFrequency.Text);
                }
                catch
                {
                    MessageBox.Show(Resources.FrmBeaconSetting_Set_failed);
                    return;
                }
                // The command is built as resource text, then frequency, then text, then rate,
                // then text. Power is formatted with the current culture.
                Gps.Comm.WriteLine(Resources.FrmBeaconSetting_0062 + Power + Resources.FrmBeaconSetting_0063 + Rate + Resources.FrmBeaconSetting_0066);
            }
            else if (rbtModeCR.Checked)
            {
                // CR mode always sends rate 200 with the selected station's frequency. A station
                // name missing from PowerDict throws KeyNotFoundException.
                Rate = 200;
                Power = PowerDict[(string)cbxStation.Text];
                Gps.Comm.WriteLine(Resources.FrmBeaconSetting_0062 + Power + Resources.FrmBeaconSetting_0063 + Rate + Resources.FrmBeaconSetting_0066);
            }
            // This baud-rate command and SavePara run in every mode, including when no radio
            // button is checked.
            Gps.Comm.WriteLine(Resources.FrmBeaconSetting_S_RTCM_Output_Baudrate);
            this.SavePara();
        }
        /// <summary>
        /// Wired to the Refresh button in InitializeComponent. Closing the form runs OnClosing and
        /// its shutdown commands.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)//点击退出调用的程序
        {
            this.Close();
        }
        private void rbtModeYY_CheckedChanged(object sender, System.EventArgs e)
        {
            // Frequency and rate can only be edited in YY mode. CheckedChanged fires on both
            // checking and unchecking, so leaving YY disables them.
            cbxFrequency.Enabled = rbtModeYY.Checked;
            cbxRate.Enabled = rbtModeYY.Checked;
        }
        private void rbtModeCR_CheckedChanged(object sender, System.EventArgs e)//当电台站点时调用的程序
        {
            cbxStation.Enabled = rbtModeCR.Checked;
            // This runs on both checking and unchecking CR, so leaving CR also resets the rate to
            // index 1.
            cbxRate.SelectedIndex = 1;
        }
        private void cbxStation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string StationIndex;
            if (PowerDict.ContainsKey(StationIndex = (string)cbxStation.Text))
            {
                // Picking a station overwrites the frequency combo's text with that station's
                // value from the file.
                cbxFrequency.Text = Convert.ToString(PowerDict[StationIndex]);
            }
        }
        override protected void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region
        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBeaconSetting));

            this.lblPower = new System.Windows.Forms.Label();
            this.gbMode = new System.Windows.Forms.GroupBox();
            this.rbtModeCR = new System.Windows.Forms.RadioButton();
            this.rbtModeYY = new System.Windows.Forms.RadioButton();
            this.rbtModeKX = new System.Windows.Forms.RadioButton();
            this.Refresh = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbCom = new System.Windows.Forms.GroupBox();
            this.cbxStation = new System.Windows.Forms.ComboBox();
            this.cbxRate = new System.Windows.Forms.ComboBox();
            this.cbxFrequency = new System.Windows.Forms.ComboBox();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.lblStation = new System.Windows.Forms.Label();
            this.lblRate = new System.Windows.Forms.Label();
            this.lvRTCM = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.gbMode.SuspendLayout();
            this.gbCom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPower
            // 
            resources.ApplyResources(this.lblPower, "lblPower");
            this.lblPower.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPower.Name = "lblPower";
            // 
            // gbMode
            // 
            resources.ApplyResources(this.gbMode, "gbMode");
            this.gbMode.Controls.Add(this.rbtModeCR);
            this.gbMode.Controls.Add(this.rbtModeYY);
            this.gbMode.Controls.Add(this.rbtModeKX);
            this.gbMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbMode.Name = "gbMode";
            this.gbMode.TabStop = false;
            // 
            // rbtModeCR
            // 
            resources.ApplyResources(this.rbtModeCR, "rbtModeCR");
            this.rbtModeCR.Name = "rbtModeCR";
            this.rbtModeCR.TabStop = true;
            this.rbtModeCR.UseVisualStyleBackColor = true;
            this.rbtModeCR.CheckedChanged += new System.EventHandler(this.rbtModeCR_CheckedChanged);
            // 
            // rbtModeYY
            // 
            resources.ApplyResources(this.rbtModeYY, "rbtModeYY");
            this.rbtModeYY.Name = "rbtModeYY";
            this.rbtModeYY.TabStop = true;
            this.rbtModeYY.UseVisualStyleBackColor = true;
            this.rbtModeYY.CheckedChanged += new System.EventHandler(this.rbtModeYY_CheckedChanged);
            // 
            // rbtModeKX
            // 
            resources.ApplyResources(this.rbtModeKX, "rbtModeKX");
            this.rbtModeKX.Checked = true;
            this.rbtModeKX.Name = "rbtModeKX";
            this.rbtModeKX.TabStop = true;
            this.rbtModeKX.UseVisualStyleBackColor = true;
            // 
            // Refresh
            // 
            resources.ApplyResources(this.Refresh, "Refresh");
            this.Refresh.Name = "Refresh";
            this.Refresh.UseVisualStyleBackColor = true;
            this.Refresh.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbCom
            // 
            resources.ApplyResources(this.gbCom, "gbCom");
            this.gbCom.Controls.Add(this.cbxStation);
            this.gbCom.Controls.Add(this.cbxRate);
            this.gbCom.Controls.Add(this.cbxFrequency);
            this.gbCom.Controls.Add(this.lblFrequency);
            this.gbCom.Controls.Add(this.lblStation);
            this.gbCom.Controls.Add(this.lblRate);
            this.gbCom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbCom.Name = "gbCom";
            this.gbCom.TabStop = false;
            // 
            // cbxStation
            // 
            resources.ApplyResources(this.cbxStation, "cbxStation");
            this.cbxStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStation.FormattingEnabled = true;
            this.cbxStation.Name = "cbxStation";
            this.cbxStation.SelectedIndexChanged += new System.EventHandler(this.cbxStation_SelectedIndexChanged);
            // 
            // cbxRate
            // 
            resources.ApplyResources(this.cbxRate, "cbxRate");
            this.cbxRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRate.FormattingEnabled = true;
            this.cbxRate.Items.AddRange(new object[] {
            resources.GetString("cbxRate.Items"),
            resources.GetString("cbxRate.Items1")});
            this.cbxRate.Name = "cbxRate";
            // 
            // cbxFrequency
            // 
            resources.ApplyResources(this.cbxFrequency, "cbxFrequency");
            this.cbxFrequency.FormattingEnabled = true;
            this.cbxFrequency.Items.AddRange(new object[] {
            resources.GetString("cbxFrequency.Items"),
            resources.GetString("cbxFrequency.Items1"),
            resources.GetString("cbxFrequency.Items2"),
            resources.GetString("cbxFrequency.Items3"),
            resources.GetString("cbxFrequency.Items4"),
            resources.GetString("cbxFrequency.Items5"),
            resources.GetString("cbxFrequency.Items6"),
            resources.GetString("cbxFrequency.Items7"),
            resources.GetString("cbxFrequency.Items8"),
            resources.GetString("cbxFrequency.Items9"),
            resources.GetString("cbxFrequency.Items10"),
            resources.GetString("cbxFrequency.Items11"),
            resources.GetString("cbxFrequency.Items12"),
            resources.GetString("cbxFrequency.Items13")});
            this.cbxFrequency.Name = "cbxFrequency";
            // 
            // lblFrequency
            // 
            resources.ApplyResources(this.lblFrequency, "lblFrequency");
            this.lblFrequency.Name = "lblFrequency";
            // 
            // lblStation
            // 
            resources.ApplyResources(this.lblStation, "lblStation");
            this.lblStation.Name = "lblStation";
            // 
            // lblRate
            // 
            resources.ApplyResources(this.lblRate, "lblRate");
            this.lblRate.Name = "lblRate";
            // 
            // lvRTCM
            // 
            resources.ApplyResources(this.lvRTCM, "lvRTCM");
            this.lvRTCM.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader10,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9});
            this.lvRTCM.GridLines = true;
            this.lvRTCM.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvRTCM.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvRTCM.Items1")))});
            this.lvRTCM.Name = "lvRTCM";
            this.lvRTCM.Scrollable = false;
            this.lvRTCM.ShowGroups = false;
            this.lvRTCM.ShowItemToolTips = true;
            this.lvRTCM.UseCompatibleStateImageBehavior = false;
            this.lvRTCM.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // FrmBeaconSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ControlBox = false;
            this.Controls.Add(this.lvRTCM);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblPower);
            this.Controls.Add(this.Refresh);
            this.Controls.Add(this.gbMode);
            this.Controls.Add(this.gbCom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBeaconSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.gbMode.ResumeLayout(false);
            this.gbMode.PerformLayout();
            this.gbCom.ResumeLayout(false);
            this.gbCom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 函数和事件
        /// <summary>
        /// 初始化当前参数
        /// </summary>
        private void InitPara()
        {
            //加载类的实例
            ps.Load();

            // An unknown mode value leaves the designer default of KX checked. Checking CR here
            // fires rbtModeCR_CheckedChanged, which resets the rate. The rate is therefore
            // restored afterwards.
            switch (ConvertTools.StrToInt32((string)ps.BeaconMode))
            {
                case 0:
                    this.rbtModeKX.Checked = true;
                    break;
                case 1:
                    this.rbtModeYY.Checked = true;
                    break;
                case 2:
                    this.rbtModeCR.Checked = true;
                    break;
            }
            try
            {
                // An index outside the items makes the SelectedIndex setter throw, and the catch
                // falls back to a default.
                this.cbxFrequency.SelectedIndex = ConvertTools.StrToInt32((string)this.ps.Frequency);
            }
            catch
            {
                this.cbxFrequency.SelectedIndex = 0;
            }
            try
            {
                this.cbxRate.SelectedIndex = ConvertTools.StrToInt32((string)this.ps.Rate);
            }
            catch
            {
                this.cbxRate.SelectedIndex = 1;
            }
            try
            {
                // The station is set last, and its SelectedIndexChanged handler overwrites the
                // frequency text just restored with the station's own frequency.
                this.cbxStation.SelectedIndex = ConvertTools.StrToInt32((string)this.ps.Station);
            }
            catch
            {
                // The fallback selects the fifteenth station from the file.
                this.cbxStation.SelectedIndex = 14;
            }
        }
        /// <summary>
        /// 保存参数
        /// </summary>
        private void SavePara()
        {
            if (rbtModeKX.Checked)
            {
                // The saved mode is the number 0, 1 or 2 InitPara reads back.
                ps.BeaconMode = "0";
            }
            if (rbtModeYY.Checked)
            {
                ps.BeaconMode = "1";
            }
            if (rbtModeCR.Checked)
            {
                ps.BeaconMode = "2";
            }
            // Indexes, not the displayed values, are stored. A frequency typed rather than picked
            // saves as -1, and InitPara later falls back to index 0 for it.
            ps.Frequency = this.cbxFrequency.SelectedIndex.ToString();
            ps.Rate = this.cbxRate.SelectedIndex.ToString();
            ps.Station = this.cbxStation.SelectedIndex.ToString();
            // Save runs even when no mode radio button is checked, keeping the last BeaconMode.
            this.ps.Save();
        }

        #endregion

    }

}
