/*
 * Lets the user set up, open and watch a device connection whose settings live in one
 * HeadingDeviceNet object passed to the constructor. The constructor, Load and Shown copy that
 * object's mode, addresses, ports, serial port, baud rate and device type into the controls. Most
 * control handlers write any change straight back into the same object, and OnClosing parses the
 * address and port text into it before saving the project parameters. The open button parses the
 * fields, opens a QuadatiaCompass through DeviceManager and subscribes zhdx_OnHeadingData. That
 * handler moves each packet onto the UI thread and appends it as ASCII, hex or formatted text, as
 * the radios select. The close button and FormClosing dispose the open object.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using DeviceDriver;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using System.IO.Ports;
using DeviceDriver.GpsDriver;
using QUADATIA;
using DeviceConnect.Properties;

namespace DeviceConnect
{
    public partial class HeadingForm : Form
    {
        /// <summary>
        /// 罗差仪对象
        /// </summary>
        private QuadatiaCompass zhdx;

        /// <summary>
        /// 系统数据接收显示方式
        /// </summary>
        private MessageType messageType;

        /// <summary>
        /// Settings object shared with the caller; the handlers below write into it directly rather
        /// than into a copy.
        /// </summary>
        private HCollector.DataSturct.HeadingDeviceNet cpsController;

        /// <summary>
        /// Cleared before each open and set to true by every received packet.
        /// </summary>
        private bool refreshData = false;

        /// <summary>
        /// Display names whose index i is paired with deviceTypes[i] in ShowHeadingDevices, so both
        /// lists must keep the same order and length of 11.
        /// </summary>
        private string[] cpsDeviceInfo;

        public HeadingForm(HCollector.DataSturct.HeadingDeviceNet cpsNetSetting)
        {
            // Built from resource strings before InitializeComponent; some entries join two
            // resources, such as a device name plus a suffix.
            cpsDeviceInfo = new string[]
            {
                Resources.AnBoLaLiuJin_ + Resources.Setting,
                Resources.AnBoLaTongJi_ + Resources.Setting,
                Resources.IXSEGPS + Resources.系列,
                "TSS",
                Resources.XiuFuZhongXinGPS,
                Resources.EmpowerGPS,
                Resources.NMEA0183系列,
                Resources.Bemo,
                Resources.ZhuoShengDuBang,
                Resources.SanJiaOuLuo + Resources.Compass,
                "Seapilot 9 Axis Attitude and Heading Reference System"
            };
            InitializeComponent();
            this.cpsController = cpsNetSetting;
            // Starts in the closed state: only the open button is usable until a device is opened.
            btnCloseQuadatiaCps.Enabled = false;
            btnOpenQuadatiaCps.Enabled = true;
            // Setting rbBtnNetwork.Checked to true raises rbBtnCommMode_CheckedChanged, which
            // disables the serial group and writes CommType from the current protocol radio.
            if (cpsController.CommType == QuadatiaCommunication.Tcp)
            {
                rbBtnNetwork.Checked = true;
                radioTcp.Enabled = true;
                radioUDP.Enabled = true;
                // Then picks the protocol radio that matches the stored TCP mode.
                radioTcp.Checked = true;
            }
            else if (cpsController.CommType == QuadatiaCommunication.Udp)
            {
                rbBtnNetwork.Checked = true;
                radioTcp.Enabled = true;
                radioUDP.Enabled = true;
                // Same as the TCP branch, but the UDP radio ends up checked.
                radioUDP.Checked = true;
            }
            else
            {
                // Serial mode: the protocol radios are disabled here, and the serial radio itself
                // is checked later in HeadingForm_Load.
                rbBtnNetwork.Checked = false;
                radioTcp.Enabled = false;
                radioUDP.Enabled = false;
            }
        }

        /// <summary>
        /// 关闭时保存网络参数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The address fields are read only if both parse; if the local address parses but the
            // remote does not, only the local one is stored.
            try
            {
                this.cpsController.localIPAddress = IPAddress.Parse(cbBoxLocalIP.Text);
                this.cpsController.remoteIPAddress = IPAddress.Parse(txtRemoteIP.Text);
            }
            catch
            {
                // Neither catch sets e.Cancel, so the form still closes and the save below still
                // runs with whatever values were stored.
                MessageBox.Show(Resources.IP地址输入有误);
                cbBoxLocalIP.Focus();
            }//Setting Local IP and Remote IP
            // Ports are parsed separately, so a bad port does not undo addresses already stored
            // above.
            try
            {
                this.cpsController.localPort = int.Parse(txtLocalPort.Text);
                this.cpsController.remotePort = int.Parse(txtRemotePort.Text);
            }
            catch
            {
                MessageBox.Show(Resources.端口输入有误);
                txtLocalPort.Focus();
            }//Setting Local Port and Remote Port
            // Persists the project parameters after the controller fields have been updated.
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
            base.OnClosing(e);
        }

        #region 窗体内部事件
        private void HeadingForm_Load(object sender, EventArgs e)
        {
            // For a serial setting, this check raises the mode handler, which disables the network
            // fields and enables the serial group; in network modes the radio is already
            // unchecked, so no event fires.
            rbBtnSerial.Checked = cpsController.CommType == QuadatiaCommunication.Serial;
            // The address list is filled first so ShowSetting can then write the stored address
            // into the combo's text.
            ShowLocalIPAddresses();
            ShowSetting();
            ShowPortNames();
            ShowBaudRates();
            // Selecting an index here raises cbBoxHeadingDevices_SelectedIndexChanged, which
            // writes the selected type back to the controller.
            ShowHeadingDevices();
            btnOpenQuadatiaCps.Enabled = true;
            btnCloseQuadatiaCps.Enabled = false;
        }

        /// <summary>
        /// The list always starts with a placeholder at index 0, so a real port's index is its
        /// position in GetPortNames plus one.
        /// </summary>
        private void ShowPortNames()
        {
            string[] portNames = SerialPort.GetPortNames();
            cbBoxPortName.BeginUpdate();
            cbBoxPortName.Items.Clear();
            // UpdatePortName treats index 0 as no selection.
            cbBoxPortName.Items.Add(Resources.PleaseSelect);
            for (int i = 0; i < portNames.Length; i++)
            {
                cbBoxPortName.Items.Add(portNames[i]);
            }
            cbBoxPortName.EndUpdate();
        }

        /// <summary>
        /// Items are boxed ints, so HeadingForm_Shown can select the stored BaudRate by value, and
        /// UpdateBaudRate casts the selected item back to int.
        /// </summary>
        private void ShowBaudRates()
        {
            cbBoxBaudRate.BeginUpdate();
            cbBoxBaudRate.Items.Clear();
            cbBoxBaudRate.Items.Add(4800);
            cbBoxBaudRate.Items.Add(9600);
            cbBoxBaudRate.Items.Add(19200);
            cbBoxBaudRate.Items.Add(38400);
            cbBoxBaudRate.Items.Add(57600);
            cbBoxBaudRate.Items.Add(115200);
            cbBoxBaudRate.EndUpdate();
        }

        private void ShowHeadingDevices()
        {
            cbBoxHeadingDevices.BeginUpdate();
            cbBoxHeadingDevices.Items.Clear();
            // Entries 3 and 10 both use PRHMessageType.TSS, so for that stored type FindIndex
            // returns the first match, 3.
            DeviceTypeIndex[] deviceTypes = new DeviceTypeIndex[11];
            deviceTypes[0] = new DeviceTypeIndex(PRHMessageType.AnBoLaLiuJin, cpsDeviceInfo[0]);
            deviceTypes[1] = new DeviceTypeIndex(PRHMessageType.AnBoLaTongJi, cpsDeviceInfo[1]);
            deviceTypes[2] = new DeviceTypeIndex(PRHMessageType.IXSE, cpsDeviceInfo[2]);
            deviceTypes[3] = new DeviceTypeIndex(PRHMessageType.TSS, cpsDeviceInfo[3]);
            deviceTypes[4] = new DeviceTypeIndex(PRHMessageType.XiuFuZhongXin, cpsDeviceInfo[4]);
            deviceTypes[5] = new DeviceTypeIndex(PRHMessageType.Empower, cpsDeviceInfo[5]);
            deviceTypes[6] = new DeviceTypeIndex(PRHMessageType.NMEA0183, cpsDeviceInfo[6]);
            deviceTypes[7] = new DeviceTypeIndex(PRHMessageType.Bemo, cpsDeviceInfo[7]);
            deviceTypes[8] = new DeviceTypeIndex(PRHMessageType.ZhuoShengDuBang, cpsDeviceInfo[8]);
            deviceTypes[9] = new DeviceTypeIndex(PRHMessageType.SanJiaOuLuo, cpsDeviceInfo[9]);
            deviceTypes[10] = new DeviceTypeIndex(PRHMessageType.TSS, cpsDeviceInfo[10]);
            for (int i = 0; i < deviceTypes.Length; i++)
            {
                cbBoxHeadingDevices.Items.Add(deviceTypes[i]);
            }
            cbBoxHeadingDevices.EndUpdate();
            // Finds the entry whose value equals the controller's stored device type.
            int index = Array.FindIndex<DeviceTypeIndex>(deviceTypes, IsCurrentDeviceType);
            if (index != -1)
            {
                cbBoxHeadingDevices.SelectedIndex = index;
            }
            else
            {
                // With no match, the first entry is selected, and the selection handler then
                // stores that entry's type in the controller.
                cbBoxHeadingDevices.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Predicate for Array.FindIndex; it unboxes the entry's Obj as a HeadingMessageType and
        /// compares it with the controller's device type.
        /// </summary>
        private bool IsCurrentDeviceType(DeviceTypeIndex deviceType)
        {
            return (HeadingMessageType)deviceType.Obj == cpsController.HeadingDeviceType;
        }

        private void HeadingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposes the device opened by the open button, if any, when the form closes.
            if (zhdx != null)
            {
                ((ReceiveEx<ProtocolCompass, CompassInfo>)zhdx).Dispose();
            }
        }

        private void cbBoxLocalIP_Leave(object sender, EventArgs e)
        {
        }

        private void txtLocalPort_Leave(object sender, EventArgs e)
        {
        }

        private void txtRemoteIP_Leave(object sender, EventArgs e)
        {
        }

        private void txtRemotePort_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each format radio sets messageType only when it becomes checked, so the uncheck event of
        /// the previous radio does not overwrite it.
        /// </summary>
        private void rbBtnAscII_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBtnAscII.Checked) messageType = MessageType.AscII;
        }

        private void rbBtnHex_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBtnHex.Checked) messageType = MessageType.Hex;
        }

        private void rbBtnResult_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBtnResult.Checked) messageType = MessageType.Result;
        }

        /// <summary>
        /// Validates and stores the network fields, then opens the device with the controller's
        /// current CommType.
        /// </summary>
        private void btnOpenQuadatiaCps_Click(object sender, EventArgs e)
        {
            // Bad text shows a message and returns before anything is opened.
            try
            {
                this.cpsController.localIPAddress = IPAddress.Parse(cbBoxLocalIP.Text);
                this.cpsController.remoteIPAddress = IPAddress.Parse(txtRemoteIP.Text);
            }
            catch
            {
                MessageBox.Show(Resources.IP地址输入有误);
                cbBoxLocalIP.Focus();
                return;
            }
            try
            {
                this.cpsController.localPort = Int32.Parse(txtLocalPort.Text);
                this.cpsController.remotePort = Int32.Parse(txtRemotePort.Text);
            }
            catch
            {
                MessageBox.Show(Resources.端口输入有误);
                txtLocalPort.Focus();
                return;
            }
            try
            {
                // Reset so that refreshData becomes true again only after a packet from the new
                // device arrives.
                refreshData = false;
                // Any exception from opening or subscribing is shown and the buttons stay closed.
                // zhdx may then be null or hold an earlier object.
                zhdx = (QuadatiaCompass)DeviceManager.OpenQuadatiaHeading(cpsController, cpsController.CommType);//新建一个电子罗经对象
                ((ReceiveEx<ProtocolCompass, CompassInfo>)zhdx).OnData += new ReceiveEx<ProtocolCompass, CompassInfo>.DataDispatched(zhdx_OnHeadingData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // The buttons switch to the opened state only when the try above succeeded.
            cbBoxLocalIP.Enabled = false;
            // Local address and port stay locked while the device is open; the close button
            // unlocks them.
            txtLocalPort.Enabled = false;
            btnOpenQuadatiaCps.Enabled = false;
            btnCloseQuadatiaCps.Enabled = true;
        }

        /// <summary>
        /// Disposes the current device, if any, and returns the controls to the closed state;
        /// btnBaudRateTest_Click also calls this.
        /// </summary>
        private void btnCloseQuadatiaCps_Click(object sender, EventArgs e)
        {
            if (zhdx != null)
            {
                ((ReceiveEx<ProtocolCompass, CompassInfo>)zhdx).OnData += new ReceiveEx<ProtocolCompass, CompassInfo>.DataDispatched(zhdx_OnHeadingData);
                ((ReceiveEx<ProtocolCompass, CompassInfo>)zhdx).Dispose();
            }
            // Controls are reset even when zhdx is null.
            cbBoxLocalIP.Enabled = true;
            txtLocalPort.Enabled = true;
            btnCloseQuadatiaCps.Enabled = false;
            btnOpenQuadatiaCps.Enabled = true;
        }

        private void ShowLocalIPAddresses()
        {
            // Host addresses come from resolving the local machine's own name.
            IPAddress[] addresses = Dns.GetHostAddresses(Dns.GetHostName());
            cbBoxLocalIP.Items.Clear();
            // The stored address is always the first item, and the loop skips any host address
            // that has the same text, so it is not listed twice.
            cbBoxLocalIP.Items.Add(cpsController.localIPAddress.ToString());
            for (int i = 0; i < addresses.Length; i++)
            {
                if (addresses[i].ToString() == cpsController.localIPAddress.ToString())
                {
                    continue;
                }
                cbBoxLocalIP.Items.Add(addresses[i].ToString());
            }
            // Selects the stored address.
            cbBoxLocalIP.SelectedIndex = 0;
        }

        /// <summary>
        /// Copies the stored addresses and ports into the text fields; OnClosing and the open
        /// button parse them back.
        /// </summary>
        private void ShowSetting()
        {
            cbBoxLocalIP.Text = cpsController.localIPAddress.ToString();
            txtLocalPort.Text = cpsController.localPort.ToString();
            txtRemoteIP.Text = cpsController.remoteIPAddress.ToString();
            txtRemotePort.Text = cpsController.remotePort.ToString();
        }

        /// <summary>
        /// Does the same open and subscribe as the open button, but with the given setting, no
        /// field parsing and no change to button states.
        /// </summary>
        private void OpenHeading(HCollector.DataSturct.HeadingDeviceNet setting)
        {
            refreshData = false;
            zhdx = (QuadatiaCompass)DeviceManager.OpenQuadatiaHeading(setting, cpsController.CommType);
            ((ReceiveEx<ProtocolCompass, CompassInfo>)zhdx).OnData += new ReceiveEx<ProtocolCompass, CompassInfo>.DataDispatched(zhdx_OnHeadingData);
        }

        /// <summary>
        /// Radio event handler; it stores the TCP mode in the controller directly.
        /// </summary>
        private void SelectTcp(object sender, EventArgs e)
        {
            cpsController.CommType = QuadatiaCommunication.Tcp;
        }

        private void SelectUdp(object sender, EventArgs e)
        {
            cpsController.CommType = QuadatiaCommunication.Udp;
        }

        /// <summary>
        /// Wired to both SelectedIndexChanged and SelectedValueChanged; it only stores the selected
        /// entry's type, so running twice gives the same result.
        /// </summary>
        private void cbBoxHeadingDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            cpsController.HeadingDeviceType = (HeadingMessageType)((DeviceTypeIndex)cbBoxHeadingDevices.SelectedItem).Obj;
        }

        /// <summary>
        /// Both mode radios share this handler, and it runs on uncheck as well as check; it
        /// branches on rbBtnNetwork rather than on the sender, so either event leaves the same
        /// state.
        /// </summary>
        private void rbBtnCommMode_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBtnNetwork.Checked)
            {
                radioTcp.Enabled = true;
                radioUDP.Enabled = true;
                txtLocalPort.Enabled = true;
                cbBoxLocalIP.Enabled = true;
                txtRemoteIP.Enabled = true;
                txtRemotePort.Enabled = true;
                // Every control in the serial group, labels included, is disabled in network mode.
                foreach (Control obj in grpBoxSerialPort.Controls)
                {
                    obj.Enabled = false;
                }
                // Keeps the TCP or UDP choice from the protocol radios when switching back to
                // network mode.
                cpsController.CommType = radioTcp.Checked ? QuadatiaCommunication.Tcp : QuadatiaCommunication.Udp;
            }
            else
            {
                // Serial mode is the mirror case: network fields are disabled, CommType becomes
                // Serial and the serial group is enabled.
                radioTcp.Enabled = false;
                radioUDP.Enabled = false;
                txtLocalPort.Enabled = false;
                cbBoxLocalIP.Enabled = false;
                txtRemoteIP.Enabled = false;
                txtRemotePort.Enabled = false;
                cpsController.CommType = QuadatiaCommunication.Serial;
                foreach (Control obj in grpBoxSerialPort.Controls)
                {
                    obj.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Runs after Load has filled the port and baud lists, so selecting items here raises
        /// UpdatePortName and UpdateBaudRate against populated lists.
        /// </summary>
        private void HeadingForm_Shown(object sender, EventArgs e)
        {
            // The controller is cast to PRHDevice to reach its serial settings.
            if (cbBoxPortName.Items.Contains(((PRHDevice)cpsController).PortName))
            {
                cbBoxPortName.SelectedItem = ((PRHDevice)cpsController).PortName;
            }
            else
            {
                // A stored port that is no longer present falls back to the placeholder.
                cbBoxPortName.SelectedIndex = 0;
            }
            cbBoxBaudRate.SelectedItem = ((PRHDevice)cpsController).BaudRate;
        }

        private void btnBaudRateTest_Click(object sender, EventArgs e)
        {
            // The device is closed before the test dialog is shown modally with the same
            // controller.
            btnCloseQuadatiaCps_Click(sender, e);//Close the current Serial Port.
            (new BaundRateTestForm(null, null, null, cpsController, null)).ShowDialog();
        }

        private void btnSetPort_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current serial settings; they are copied back only when
            // it returns OK, so Cancel leaves them unchanged.
            var form = new HCollector.Controls.SetPortForm(((PRHDevice)cpsController).Settings);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ((PRHDevice)cpsController).Settings = form.Settings;
            }
        }

        private void UpdateBaudRate(object sender, EventArgs e)
        {
            ((PRHDevice)cpsController).BaudRate = (int)cbBoxBaudRate.SelectedItem;
        }

        private void UpdatePortName(object sender, EventArgs e)
        {
            // Index 0 is the placeholder, so its resource text is stored as the port name.
            if (cbBoxPortName.SelectedIndex == 0)
            {
                ((PRHDevice)cpsController).PortName = Resources.PleaseSelect;
                return;
            }
            ((PRHDevice)cpsController).PortName = (string)cbBoxPortName.SelectedItem;
        }

        private void timerWaveAtrophy_Tick(object sender, EventArgs e)
        {
        }

        /// <param name="refreshedData">刷新数据是否有效</param>
        private void refreshDevStatus(bool refreshedData)
        {
            // True shows the first resource text in lime; false shows the no-data text in red.
            if (refreshedData)
            {
                lblDeviceStatus.Text = Resources.运转正常;
                lblDeviceStatus.ForeColor = System.Drawing.Color.Lime;
            }
            else
            {
                lblDeviceStatus.Text = Resources.未接收到数据;
                lblDeviceStatus.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Chooses the text form of a packet: raw ASCII, hex bytes or the formatted result; any
        /// other value falls back to ASCII.
        /// </summary>
        private string SelectCommDataString(MessageType messageType, GpsDataEx h, byte[] commData)
        {
            switch (messageType)
            {
                case MessageType.AscII:
                    return commData2AscIIString(commData);
                case MessageType.Hex:
                    return commData2HexString(commData);
                case MessageType.Result:
                    return Value(h);
                default:
                    return commData2AscIIString(commData);
            }
        }

        /// <summary>
        /// Encoding.ASCII turns bytes above 0x7F into '?'.
        /// </summary>
        private string commData2AscIIString(byte[] commData)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(Encoding.ASCII.GetString(commData));
            return stringBuilder.ToString();
        }

        private string commData2HexString(byte[] commData)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < commData.Length; ++i)
            {
                // "X" gives no zero padding, and every byte gets a trailing space: bytes 0x0A and
                // 0xFF become "A FF ".
                stringBuilder.Append(commData[i].ToString("X") + " ");
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds a multi-line summary that starts with an empty line, so consecutive appended
        /// summaries stay separated.
        /// </summary>
        private string Value(GpsDataEx cpsInfo)
        {
            StringBuilder stringbuilder = new StringBuilder();
            stringbuilder.AppendLine();
            stringbuilder.AppendLine(Units.ToDateTime(cpsInfo.Time.Data));
            // B and L are treated as radians and shown in degrees with 9 decimals, for example π/6
            // becomes 30.000000000.
            stringbuilder.AppendLine(Resources.纬度 + ((cpsInfo.Position.Data.Blh84.B) * 180 / Math.PI).ToString(@"f9"));
            stringbuilder.AppendLine(Resources.经度 + ((cpsInfo.Position.Data.Blh84.L) * 180 / Math.PI).ToString(@"f9"));
            // Height has the boat's antenna height subtracted: H 12.5 with antenna height 2.0
            // shows 10.500.
            stringbuilder.AppendLine(Resources.高度 + ((cpsInfo.Position.Data.Blh84.H) - HiMaxSys.ProjectTask.BoatShape.AntennaHeight).ToString(@"f3"));
            stringbuilder.AppendLine(Resources.数据类型 + Value(cpsInfo.Position.Data.PositionType));
            // Only the first element of TrackNum is shown.
            stringbuilder.AppendLine(Resources.跟踪颗数 + cpsInfo.Position.Data.TrackNum[0].ToString());
            return stringbuilder.ToString();
        }

        /// <summary>
        /// Maps a position type to a resource text; several types share one text, and any unlisted
        /// type gets the same text as the two PPP cases.
        /// </summary>
        private string Value(GpsPositionType postype)
        {
            switch (postype)
            {
                case GpsPositionType.NotAvailable: return Resources.无效;
                case GpsPositionType.Fix3D:
                case GpsPositionType.FixDif:
                case GpsPositionType.FixRTKFix:
                    return Resources.捕获卫星;
                case GpsPositionType.withDirectionFix: return Resources.方向信息;
                case GpsPositionType.FixPos: return Resources.PPP解算;
                case GpsPositionType.FixIMfloat: return Resources.RTK浮点;
                case GpsPositionType.FixRTKFloat: return Resources.RTK固定;
                case GpsPositionType.FixPPPfloat:
                case GpsPositionType.FixPPPFix:
                    return Resources.PPP解算固定;
                default: return Resources.PPP解算固定;
            }

        }

        /// <summary>
        /// Receives each packet with its decoded CompassInfo and raw bytes.
        /// </summary>
        private void zhdx_OnHeadingData(CompassInfo h, byte[] commData)
        {
            refreshData = true;
            // Without a window handle, the packet is dropped, but refreshData has already been
            // set.
            if (this.IsHandleCreated)
            {
                // Invoke runs the block on the form's UI thread and blocks the caller until it
                // finishes, because the controls may only be changed on that thread.
                this.Invoke(new EventHandler(delegate
                {
                    // messageType is read at display time, so changing the format radio affects
                    // the next packets without reopening.
                    if (messageType == MessageType.AscII)
                    {
                        rtbOutputData.AppendText(ToAscIIText(commData));
                    }
                    else if (messageType == MessageType.Hex)
                    {
                        rtbOutputData.AppendText(ToHexText(commData));
                    }
                    else
                    {
                        // The Result format and any other value use the CompassInfo overload of
                        // Value.
                        rtbOutputData.AppendText(Value(h));
                    }
                    rtbOutputData.SelectionStart = rtbOutputData.Text.Length;//当RichTextBox中内容超过页面长度，则自动翻屏
                    // Keeps the newest output visible.
                    rtbOutputData.ScrollToCaret();
                    // A packet counts as good if its heading is valid or its Quality is nonzero;
                    // HeadingValid false with Quality 0 turns the status red.
                    refreshDevStatus(h.HeadingValid || h.Quality != 0);
                }));
            }
        }

        /// <summary>
        /// Formatting is delegated to CompassText.Format.
        /// </summary>
        private string Value(CompassInfo cpsInfo)
        {
            return CompassText.Format(cpsInfo);
        }

        /// <summary>
        /// Decodes the same way as commData2AscIIString; it is used for ASCII display of live
        /// packets.
        /// </summary>
        private string ToAscIIText(byte[] commData)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(Encoding.ASCII.GetString(commData));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Same byte format as commData2HexString: bytes 0x01 and 0x2B become "1 2B ".
        /// </summary>
        private string ToHexText(byte[] commData)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < commData.Length; i++)
            {
                stringBuilder.Append(commData[i].ToString("X") + " ");
            }
            return stringBuilder.ToString();
        }
        #endregion
    }
}
