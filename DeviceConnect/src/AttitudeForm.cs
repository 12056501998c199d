/*
 * Edits an AttitudeDeviceNet setting for a compass or attitude device, opens the device through
 * DeviceManager and shows what it sends. The constructor and Load fill the controls from the
 * setting, and the change handlers write each choice back into AttitudeNetSetting, so the controls
 * and the setting move together. btnDevice_Click parses the network fields, opens the device and
 * subscribes attitude_OnData. That handler marshals each packet onto the UI thread and formats it
 * according to messageType. btnStop_Click, FormClosing and button2_Click dispose the device, and
 * OnClosing parses the fields again before saving the project parameters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net;
using System.Text;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Resources = DeviceConnect.Properties.Resources;
namespace DeviceConnect
{
    /// <summary>
    /// 姿态仪连接
    /// </summary>
    public partial class AttitudeForm : Form
    {
        /// <summary>
        /// 姿态仪
        /// </summary>

        private QuadatiaCompass attitude;
        /// <summary>
        /// 数据显示方式
        /// </summary>
        private MessageType messageType;
        /// <summary>
        /// 配置信息
        /// </summary>
        private AttitudeDeviceNet AttitudeNetSetting;
        /// <summary>
        /// 是否已收到数据
        /// </summary>
        private bool IsEventDispatch;
        /// <summary>
        /// 显示设备类型信息
        /// </summary>
        string[] deviceTypeInfo;
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="cpsNetSetting"></param>
        public AttitudeForm(AttitudeDeviceNet cpsNetSetting)
        {
            // Labels for the device type list; entry i becomes the text of types[i] in
            // LoadDeviceTypes, so the order here must match that array. Some entries append the
            // heading, attitude or compass device suffix from Resources.
            this.deviceTypeInfo = new string[] {
                Resources.ZHHOS1 + Resources.HeadingDevice,
                Resources.ZHHOS2 + Resources.HeadingDevice,
                Resources.ZHHOS3 + Resources.AttitudeDevice,
                Resources.ZHHOS4,
                Resources.ZHHOS5,
                Resources.ZHHOS6,
                Resources.ZHHOS7 + Resources.AttitudeDevice,
                Resources.ZHHOS8,
                Resources.ZHHOS9,
                Resources.ZHHOS10 + Resources.CompassDevice,
                Resources.ZHHOS11,
            };
            // Must run before any control is touched; InitializeComponent also attaches the event
            // handlers, so the Checked assignments below already run rbnSerialPort_CheckedChanged
            // and the rdbWifi/rdbNet handlers, which write CommType.
            InitializeComponent();
            AttitudeNetSetting = cpsNetSetting;
            btnStop.Enabled = false;
            btnDevice.Enabled = true;

            // Setting rbnTCP.Checked to true raises rbnSerialPort_CheckedChanged, which enables
            // the network fields and disables groupBox2. It sets CommType from rdbWifi, which the
            // designer checks by default; the rdbWifi/rdbNet assignments that follow then rewrite
            // CommType.
            if (AttitudeNetSetting.CommType == QuadatiaCommunication.网络)
            {
                rbnTCP.Checked = true;
                rdbWifi.Enabled = true;
                rdbNet.Enabled = true;
                rdbWifi.Checked = true;
            }
            else if (AttitudeNetSetting.CommType == QuadatiaCommunication.通信模块)
            {
                rbnTCP.Checked = true;
                rdbWifi.Enabled = true;
                rdbNet.Enabled = true;
                rdbNet.Checked = true;
            }
            else
            {
                // In the serial case rbnTCP is already unchecked, so no handler runs here; the
                // serial layout is applied when Load checks rbnSerialPort.
                rbnTCP.Checked = false;
                rdbWifi.Enabled = false;
                rdbNet.Enabled = false;
            }
        }
        /// <summary>
        /// 初始化数值
        /// </summary>
        private void ConnectForm_Load(object sender, EventArgs e)
        {
            // Checking rbnSerialPort raises the shared handler, which sees rbnTCP unchecked,
            // disables the network fields, enables groupBox2 and sets CommType to 串口. In the
            // network cases this assigns false to an unchecked button, so no event is raised.
            rbnSerialPort.Checked = AttitudeNetSetting.CommType == QuadatiaCommunication.串口;
            LoadLocalAddresses();
            // Runs after LoadLocalAddresses, so cmbLocalIP shows the stored address even if
            // SelectedIndex 0 was changed.
            initParam();
            LoadPortNames();
            LoadBaudRates();
            LoadDeviceTypes();
            btnDevice.Enabled = true;
            btnStop.Enabled = false;
        }
        /// <summary>
        /// 显示串口设置
        /// </summary>
        private void AttitudeForm_Shown(object sender, EventArgs e)
        {
            // Runs after Load, so cmbDevicePort already holds Resources.PortNone at index 0 and
            // the fallback index always exists; either assignment raises
            // cmbDevicePort_SelectedIndexChanged, which writes PortName back.
            if (cmbDevicePort.Items.Contains(AttitudeNetSetting.PortName))
                cmbDevicePort.SelectedItem = AttitudeNetSetting.PortName;
            else
                cmbDevicePort.SelectedIndex = 0;
            // The items are boxed ints, so a stored 9600 matches the 9600 item and
            // cmbDeviceBaud_SelectedIndexChanged stores it again; a rate outside the six listed
            // values leaves no item selected.
            cmbDeviceBaud.SelectedItem = AttitudeNetSetting.BaudRate;
        }
        #region 处理方法
        /// <summary>
        /// 打开设备
        /// </summary>
        private void btnDevice_Click(object sender, EventArgs e)
        {
            // Malformed text shows a message and returns before any device is opened.
            try
            {
                // IPAddress.Parse throws on malformed text; the catch shows a message, focuses
                // cmbLocalIP and returns before any device is opened.
                AttitudeNetSetting.localIPAddress = IPAddress.Parse(cmbLocalIP.Text);
                AttitudeNetSetting.remoteIPAddress = IPAddress.Parse(txtRemoteIP.Text);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Resources.undefinedNetwork);
                cmbLocalIP.Focus();
                return;
            }
            try
            {
                // int.Parse accepts any Int32, so a value such as 70000 passes here; only
                // non-numeric or overflowing text reaches the catch.
                AttitudeNetSetting.localPort = int.Parse(txtLocalPort.Text);
                AttitudeNetSetting.remotePort = int.Parse(txtRemotePort.Text);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Resources.undefinedPort);
                txtLocalPort.Focus();
                return;
            }
            // Cleared before opening; attitude_OnData sets it to true on the first packet.
            IsEventDispatch = false;

            // CommType comes from the radio buttons through their handlers, so the same setting
            // object opens either a network or a serial connection.
            attitude = (QuadatiaCompass)DeviceManager.OpenQuadatiaCompass(AttitudeNetSetting,
                AttitudeNetSetting.CommType);
                
            attitude.OnData += attitude_OnData;
            // Only the local address and port are locked while the device is open; the remote
            // fields stay editable.
            cmbLocalIP.Enabled = false;
            txtLocalPort.Enabled = false;
            btnDevice.Enabled = false;
            btnStop.Enabled = true;
        }

        /// <summary>
        /// 关闭设备
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Skips disposal when nothing has been opened yet, so Stop works before Start.
            if (attitude != null)
            {
                attitude.OnData += attitude_OnData;
                attitude.Dispose();
            }
            cmbLocalIP.Enabled = true;
            txtLocalPort.Enabled = true;
            btnStop.Enabled = false;
            btnDevice.Enabled = true;
        }

        /// <summary>
        /// 打开设备
        /// </summary>
        /// <param name="setting"></param>
        private void OpenCompass(AttitudeDeviceNet setting)
        {
            // Same open sequence as btnDevice_Click without parsing the text fields or changing
            // any control state; the connection type always comes from
            // AttitudeNetSetting.CommType, not from the setting argument.
            IsEventDispatch = false;
            attitude = (QuadatiaCompass)DeviceManager.OpenQuadatiaCompass(setting, AttitudeNetSetting.CommType);
            attitude.OnData += attitude_OnData;
        }
        
        /// <summary>
        /// 数据接收
        /// </summary>
        /// <param name="m"></param>
        /// <param name="commData"></param>
        private void attitude_OnData(CompassInfo m, byte[] commData)
        {
            // Set before the handle check, so it records that data arrived even when nothing can
            // be shown.
            IsEventDispatch = true;
            // Invoke needs a window handle; packets that arrive before the form has one, or after
            // it is destroyed, are dropped.
            if (!this.IsHandleCreated)
                return;
            // The device raises OnData on its own thread, and Invoke runs the block on the UI
            // thread while the caller waits for it to finish.
            this.Invoke(new EventHandler(delegate
            {
                // messageType keeps its default value until one of the three display radio buttons
                // raises CheckedChanged.
                if (this.messageType == MessageType.AscII)
                {
                    txtMessage.AppendText(messageInformationAscii(commData));
                }
                else
                {
                    if (this.messageType == MessageType.Hex)
                    {
                        // Each byte is formatted with Resources.hexFormatSX and followed by one
                        // space, so three bytes give three tokens with a trailing space.
                        txtMessage.AppendText(messageInformationHex(commData));
                    }
                    else
                    {
                        txtMessage.AppendText(messageInformationCompass(m));
                    }
                }
                // Moving the caret to the end before ScrollToCaret keeps the newest text in view.
                txtMessage.SelectionStart = txtMessage.Text.Length;
                this.txtMessage.ScrollToCaret();
                // Short-circuit evaluation: the cast to RPHInfo and the Quality check run only
                // when HeadingValid is false.
                setGpsMessageResult(m.HeadingValid || ((RPHInfo)m).Quality != 0);
            }));
        }

        /// <summary>
        /// 关闭子窗体时
        /// </summary>
        private void GPSForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the connection when the window closes whether or not Stop was pressed.
            if (attitude != null)
                attitude.Dispose();
        }

        /// <summary>
        /// 关闭时保存参数
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // A failure here shows a message but does not cancel closing; the fields that fail
            // keep their previous values, and any earlier assignment in the same try block stays
            // applied.
            try
            {
                AttitudeNetSetting.localIPAddress = IPAddress.Parse(cmbLocalIP.Text);
                AttitudeNetSetting.remoteIPAddress = IPAddress.Parse(txtRemoteIP.Text);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Resources.undefinedNetwork);
                cmbLocalIP.Focus();
            }

            try
            {
                AttitudeNetSetting.localPort = int.Parse(txtLocalPort.Text);
                AttitudeNetSetting.remotePort = int.Parse(txtRemotePort.Text);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Resources.undefinedPort);
                txtLocalPort.Focus();
            }
            // Saves the project parameters to the current project path, including the values
            // parsed above.
            HCollector.DataSturct.HiMaxSys.ProjectTask.SaveParam(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
            // Called last, so the Closing event is raised only after the save.
            base.OnClosing(e);
        }
        #endregion
        #region Contrl属性操作函数
        /// <summary>
        /// 本机IP列表
        /// </summary>
        private void LoadLocalAddresses()
        {
            // The list can include IPv6 addresses returned for the host name.
            IPAddress[] addresses = Dns.GetHostAddresses(Dns.GetHostName());
            cmbLocalIP.Items.Clear();
            // The stored address goes first and becomes index 0. Host addresses whose text matches
            // it are skipped, so it appears once.
            cmbLocalIP.Items.Add(AttitudeNetSetting.localIPAddress.ToString());
            foreach (IPAddress ip in addresses)
            {
                if (ip.ToString() != AttitudeNetSetting.localIPAddress.ToString())
                    cmbLocalIP.Items.Add(ip.ToString());
            }
            cmbLocalIP.SelectedIndex = 0;
        }
        /// <summary>
        /// 赋值
        /// </summary>
        private void initParam()
        {
            cmbLocalIP.Text = AttitudeNetSetting.localIPAddress.ToString();
            txtLocalPort.Text = AttitudeNetSetting.localPort.ToString();
            txtRemoteIP.Text = AttitudeNetSetting.remoteIPAddress.ToString();
            txtRemotePort.Text = AttitudeNetSetting.remotePort.ToString();
        }
        /// <summary>
        /// 串口列表
        /// </summary>
        private void LoadPortNames()
        {
            string[] portNames = SerialPort.GetPortNames();
            cmbDevicePort.BeginUpdate();
            cmbDevicePort.Items.Clear();
            // Index 0 is always the PortNone entry; cmbDevicePort_SelectedIndexChanged and
            // AttitudeForm_Shown rely on that position.
            cmbDevicePort.Items.Add(Resources.PortNone);
            foreach (string portName in portNames)
            {
                cmbDevicePort.Items.Add(portName);
            }
            cmbDevicePort.EndUpdate();
        }
        /// <summary>
        /// 波特率列表
        /// </summary>
        private void LoadBaudRates()
        {
            cmbDeviceBaud.BeginUpdate();
            cmbDeviceBaud.Items.Clear();
            // Added as ints so cmbDeviceBaud_SelectedIndexChanged can unbox SelectedItem directly
            // with (int).
            cmbDeviceBaud.Items.Add(4800);
            cmbDeviceBaud.Items.Add(9600);
            cmbDeviceBaud.Items.Add(19200);
            cmbDeviceBaud.Items.Add(38400);
            cmbDeviceBaud.Items.Add(57600);
            cmbDeviceBaud.Items.Add(115200);
            cmbDeviceBaud.EndUpdate();
        }
        /// <summary>
        /// 设备类型列表
        /// </summary>
        private void LoadDeviceTypes()
        {
            cmbDeviceType.BeginUpdate();
            cmbDeviceType.Items.Clear();
            // Entries 3 and 10 both carry WIPHRPH. Array.FindIndex returns the first match, so a
            // stored WIPHRPH always selects index 3, never 10.
            DeviceTypeIndex[] types = new DeviceTypeIndex[11];
            types[0] = new DeviceTypeIndex(PRHMessageType.WIHEAD, deviceTypeInfo[0]);
            types[1] = new DeviceTypeIndex(PRHMessageType.HEAD, deviceTypeInfo[1]);
            types[2] = new DeviceTypeIndex(PRHMessageType.HEADRPH, deviceTypeInfo[2]);
            types[3] = new DeviceTypeIndex(PRHMessageType.WIPHRPH, deviceTypeInfo[3]);
            types[4] = new DeviceTypeIndex(PRHMessageType.LANDFEADBACK, deviceTypeInfo[4]);
            types[5] = new DeviceTypeIndex(PRHMessageType.GRAVITY, deviceTypeInfo[5]);
            types[6] = new DeviceTypeIndex(PRHMessageType.MOVE, deviceTypeInfo[6]);
            types[7] = new DeviceTypeIndex(PRHMessageType.ROTATE, deviceTypeInfo[7]);
            types[8] = new DeviceTypeIndex(PRHMessageType.ATTITUDE, deviceTypeInfo[8]);
            types[9] = new DeviceTypeIndex(PRHMessageType.NM20, deviceTypeInfo[9]);
            types[10] = new DeviceTypeIndex(PRHMessageType.WIPHRPH, deviceTypeInfo[10]);
            for (int i = 0; i < types.Length; i++)
            {
                cmbDeviceType.Items.Add(types[i]);
            }
            cmbDeviceType.EndUpdate();
            // Selecting an index raises cmbDeviceType_SelectedIndexChanged, which writes the type
            // back; when no entry matches, index 0 is selected and WIHEAD's value replaces the
            // stored type.
            int index = Array.FindIndex(types, IsCurrentDeviceType);
            if (index != -1)
                this.cmbDeviceType.SelectedIndex = index;
            else
                this.cmbDeviceType.SelectedIndex = 0;
        }
        /// <summary>
        /// These four Leave handlers are attached in InitializeComponent and have empty bodies; the
        /// fields are checked only in btnDevice_Click and OnClosing.
        /// </summary>
        private void cmbLocalIPNetAdapters_Leave(object sender, EventArgs e)
        {
        }
        private void txtLocalPort_Leave(object sender, EventArgs e)
        {
        }
        private void txtRemotePort_Leave(object sender, EventArgs e)
        {
        }
        private void txtRemoteIP_Leave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// cmbDeviceType选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Attached to both SelectedIndexChanged and SelectedValueChanged, so it can run twice
            // per selection; each run casts the item's Obj to AttitudeMessageType and stores it.
            AttitudeNetSetting.AttitudeDeviceType = (AttitudeMessageType)((DeviceTypeIndex)this.cmbDeviceType.SelectedItem).Obj;
        }
        #endregion
        private void rdbResult_CheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons raise CheckedChanged when they are cleared as well as when they are
            // checked; the Checked test lets only the newly selected button set the display mode.
            if (rdbResult.Checked)
            {
                messageType = MessageType.Result;
            }
        }

        private void rdbHex_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbHex.Checked)
            {
                messageType = MessageType.Hex;
            }
        }

        private void rdbASCii_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbASCii.Checked)
            {
                messageType = MessageType.AscII;
            }
        }

        #region 重构方法
        /// <summary>
        /// Predicate for Array.FindIndex in LoadDeviceTypes; it compares each entry's Obj, cast to
        /// AttitudeMessageType, with the stored device type.
        /// </summary>
        private bool IsCurrentDeviceType(DeviceTypeIndex e)
        {
            return (AttitudeMessageType)e.Obj == AttitudeNetSetting.AttitudeDeviceType;
        }
        #endregion

        /// <summary>
        /// Writes CommType whenever the checked state changes, including when the button is being
        /// cleared; rdbNet_CheckedChanged does the same with its own value.
        /// </summary>
        private void rdbWifi_CheckedChanged(object sender, EventArgs e)
        {
            AttitudeNetSetting.CommType = QuadatiaCommunication.网络;
        }

        private void rdbNet_CheckedChanged(object sender, EventArgs e)
        {
            AttitudeNetSetting.CommType = QuadatiaCommunication.通信模块;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Disposes any open device and resets the Start/Stop buttons before the modal test
            // dialog opens; the dialog receives only the setting.
            btnStop_Click(sender, e);
            BaundRateTestForm em = new BaundRateTestForm(null, null, AttitudeNetSetting, null, null);
            em.ShowDialog();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The port dialog works on Settings, and the result is copied back only when it
            // returns OK; Cancel leaves Settings unchanged.
            HCollector.Controls.SetPortForm comPort = new HCollector.Controls.SetPortForm(AttitudeNetSetting.Settings);
            if (comPort.ShowDialog() == DialogResult.OK)
            {
                AttitudeNetSetting.Settings = comPort.Settings;
            }
        }

        private void cmbDevicePort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the PortNone entry added by LoadPortNames, so that choice is stored as
            // Resources.PortNone; any other index stores the selected port name.
            if (cmbDevicePort.SelectedIndex != 0)
                AttitudeNetSetting.PortName = (string)cmbDevicePort.SelectedItem;
            else
                AttitudeNetSetting.PortName = Resources.PortNone;
        }

        private void cmbDeviceBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            AttitudeNetSetting.BaudRate = (int)cmbDeviceBaud.SelectedItem;
        }

        private void rbnSerialPort_CheckedChanged(object sender, EventArgs e)
        {
            // Attached to both rbnSerialPort and rbnTCP, so one switch raises it twice; each run
            // decides only by rbnTCP.Checked, so both runs give the same result.
            if (rbnTCP.Checked)
            {
                //网络通信
                rdbWifi.Enabled = true;
                rdbNet.Enabled = true;
                txtLocalPort.Enabled = true;
                cmbLocalIP.Enabled = true;
                txtRemoteIP.Enabled = true;
                txtRemotePort.Enabled = true;
                // Disables every control in groupBox2 (port, baud and both buttons) while network
                // mode is active; the serial branch enables them again.
                foreach (Control control in groupBox2.Controls)
                {
                    control.Enabled = false;
                }
                // In network mode CommType comes from rdbWifi: checked gives 网络, unchecked gives
                // 通信模块.
                AttitudeNetSetting.CommType = rdbWifi.Checked ? QuadatiaCommunication.网络 : QuadatiaCommunication.通信模块;
            }
            else
            {
                //串口通信
                rdbWifi.Enabled = false;
                rdbNet.Enabled = false;
                txtLocalPort.Enabled = false;
                cmbLocalIP.Enabled = false;
                txtRemoteIP.Enabled = false;
                txtRemotePort.Enabled = false;
                AttitudeNetSetting.CommType = QuadatiaCommunication.串口;
                foreach (Control control in groupBox2.Controls)
                {
                    control.Enabled = true;
                }
            }
        }

        private void rbnTcp_CheckedChanged(object sender, EventArgs e)
        {

            // Applies the same network/serial toggling and CommType choice as
            // rbnSerialPort_CheckedChanged but leaves the groupBox2 controls unchanged.
            if (rbnTCP.Checked)
            {
                rdbWifi.Enabled = true;
                rdbNet.Enabled = true;
                txtLocalPort.Enabled = true;
                cmbLocalIP.Enabled = true;
                txtRemoteIP.Enabled = true;
                txtRemotePort.Enabled = true;
                AttitudeNetSetting.CommType = rdbWifi.Checked ? QuadatiaCommunication.网络 : QuadatiaCommunication.通信模块;
            }
            else
            {
                rdbWifi.Enabled = false;
                rdbNet.Enabled = false;
                txtLocalPort.Enabled = false;
                cmbLocalIP.Enabled = false;
                txtRemoteIP.Enabled = false;
                txtRemotePort.Enabled = false;
                AttitudeNetSetting.CommType = QuadatiaCommunication.串口;
            }
        }
        #region 重构方法
        /// <summary>
        /// Maps a display mode to a formatter for GpsDataEx data. AscII and any unlisted mode
        /// decode bytes as ASCII, Hex lists the bytes, and Result formats the position.
        /// </summary>
        private string messageInformationByType(MessageType type, GpsDataEx gpsori, byte[] data)
        {
            switch (type)
            {
                case MessageType.AscII:
                    return messageInformation(data);
                case MessageType.Hex:
                    return messageInformationA(data);
                case MessageType.Result:
                    return messageInformationC(gpsori);
                default:
                    return messageInformation(data);
            }
        }

        private string messageInformation(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            // Encoding.ASCII turns each byte above 127 into a question mark.
            sb.Append(Encoding.ASCII.GetString(data));
            return sb.ToString();
        }

        private string messageInformationA(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(data[i].ToString(Resources.hexFormatSX) + " ");
            }
            return sb.ToString();
        }

        private string messageInformationAscii(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Encoding.ASCII.GetString(data));
            return sb.ToString();
        }

        private string messageInformationHex(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(data[i].ToString(Resources.hexFormatSX) + " ");
            }
            return sb.ToString();
        }

        private string messageInformationCompass(CompassInfo m)
        {
            return CompassText.Format(m);
        }

        private string messageInformationC(GpsDataEx gpsori)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine(Units.ToDateTime(gpsori.Time.Data).ToString());
            sb.Append(Resources.longitude);
            // Converts radians to degrees; for example 0.5236 × 180 / π ≈ 30.0 before formatting
            // with DoubleFormatBlh.
            sb.AppendLine((gpsori.Position.Data.Blh84.B * 180.0 / Math.PI).ToString(Resources.DoubleFormatBlh));
            sb.Append(Resources.latitude);
            sb.AppendLine((gpsori.Position.Data.Blh84.L * 180.0 / Math.PI).ToString(Resources.DoubleFormatBlh));
            sb.Append(Resources.h84);
            // The shown height is the ellipsoidal height minus the project's antenna height, so H
            // = 12.5 with an antenna height of 2.0 displays 10.5.
            sb.AppendLine((gpsori.Position.Data.Blh84.H - HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight).ToString(Resources.DoubleFormatH));
            sb.Append(Resources.posState);
            sb.AppendLine(getString(gpsori.Position.Data.PositionType));
            sb.Append(Resources.snyNumber);
            // Only the first element of TrackNum is shown.
            sb.AppendLine(gpsori.Position.Data.TrackNum[0].ToString());
            return sb.ToString();
        }

        private string getString(QUADATIA.GpsPositionType gpsPositionType)
        {
            // Several position types share a label: Filter, PpsLatency and SPP give
            // SStandaloneRTD, and NarrowONOFF, WideDGPS and any unlisted value give
            // GPSPositionNarrowONOFF.
            switch (gpsPositionType)
            {
                case QUADATIA.GpsPositionType.GpsPositionNotAvailable:
                    return Resources.GPSPositionNotAvailable;
                case QUADATIA.GpsPositionType.GpsPositionFilter:
                case QUADATIA.GpsPositionType.GpsPositionPpsLatency:
                case QUADATIA.GpsPositionType.GpsPositionSPP:
                    return Resources.SStandaloneRTD;
                case QUADATIA.GpsPositionType.GpsPositionStandalone:
                    return Resources.RTDRTK;
                case QUADATIA.GpsPositionType.GpsPositionPps:
                    return Resources.Inertial;
                case QUADATIA.GpsPositionType.GpsPositionInertial:
                    return Resources.GPSPositionInertial;
                case QUADATIA.GpsPositionType.GpsPositionSBAS:
                    return Resources.GPSPositionSBAS;
                case QUADATIA.GpsPositionType.GpsPositionNarrowONOFF:
                case QUADATIA.GpsPositionType.GpsPositionWideDGPS:
                    return Resources.GPSPositionNarrowONOFF;
                default:
                    return Resources.GPSPositionNarrowONOFF;
            }
        }
        private void setGpsMessageResult(bool narrowFirst)
        {
            // lblVesrion shows the valid text in lime when the flag is true, otherwise the invalid
            // text in red; attitude_OnData calls this on the UI thread for every packet.
            if (narrowFirst)
            {
                lblVesrion.Text = Resources.HeadingValid;
                lblVesrion.ForeColor = Color.Lime;
            }
            else
            {
                lblVesrion.Text = Resources.HeadingInvalid;
                lblVesrion.ForeColor = Color.Red;
            }
        }
        #endregion
    }
}
