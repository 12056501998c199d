/*
 * Edits a cloned PPS configuration for a time-message link and a separate pulse serial port, and
 * lets the user connect both and watch their timing. The message link can be a serial port, TCP,
 * or the CommNet mode that the UDP button selects. On load the port, baud and address lists are
 * filled and the saved choices are selected, and every control handler writes its change straight
 * into the clone. Connecting opens the pulse port first, then builds the ZDA device through a
 * factory with a "host:port" setting string and subscribes to its raw-data and parsed-message
 * events. Pulses, either Ring pin changes or bytes on the pulse port, stamp a shared PPSInfo with
 * Environment.TickCount, and each parsed message compares its own stamp against it to show a
 * status before clearing it. Closing detaches the handlers, closes the ports, and copies the clone
 * back into the project before saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using DeviceDriver.PPS;
using System.Net;
using System.Net.NetworkInformation;
using DeviceConnect.Properties;
using QUADATIA.CommunicationLibrary;

namespace DeviceConnect
{
    /// <summary>
    /// Settings window for the time-message (ZDA) link and the pulse line. It edits a clone of the
    /// project's PPS config, which is written back to the project and saved when the window closes.
    /// </summary>
    public class PPSNetForm : Form
    {
        /// <summary>
        /// Working copy of the project's PPS config. Every control handler writes into it, and
        /// Window_Closing hands it back to the project.
        /// </summary>
        private PPSDeviceConfig DevCFG = null;
        /// <summary>
        /// Assigned in Open before the device is opened, so it can be non-null with a closed link
        /// after a failed attempt. The close paths therefore also test Comm.IsOpen.
        /// </summary>
        private PPSZDADevice ZDADevice = null;
        /// <summary>
        /// Holds the latest pulse. Flag is a TickCount stamp and Valid marks a pulse not yet paired
        /// with a message. Port-thread handlers write it, and GetPPSInfo reads and clears it on the
        /// UI thread.
        /// </summary>
        private PPSInfo OldPPSInfo = null;
        /// <summary>
        /// Display mode set by the two mode radio buttons. It decides whether GetData echoes raw
        /// bytes or GetPPSInfo prints delay lines.
        /// </summary>
        private MessageType type;
        /// <summary>
        /// Designer container. Serialcom is created inside it, so Dispose on this container also
        /// disposes the pulse port.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel HeaderPanel;
        private System.Windows.Forms.Label PortSelectLbl;
        private System.Windows.Forms.ComboBox ZDAbaudcomboBox;
        private System.Windows.Forms.Label ZDAPortLbl;
        private System.Windows.Forms.ComboBox ZDAPortcomboBox;
        private System.Windows.Forms.Label ZDAbaudLbl;
        private System.Windows.Forms.ComboBox PPSbaudcomboBox;
        private System.Windows.Forms.Label PPSbaudLbl;
        private System.Windows.Forms.ComboBox PPSPortcomboBox;
        private System.Windows.Forms.Label PPSTimeLbl;
        private System.Windows.Forms.Button CloseConnectPPSBtn;
        private System.Windows.Forms.Button StartConnectPPSBtn;
        private System.Windows.Forms.Label DevicePPSLbl;
        private System.Windows.Forms.RichTextBox ZDAMessageTextbox;
        /// <summary>
        /// Pulse serial port. Both its PinChanged and DataReceived events mark a pulse in
        /// OldPPSInfo.
        /// </summary>
        private System.IO.Ports.SerialPort Serialcom;
        private System.Windows.Forms.RadioButton ZDAResultRadioButton;
        private System.Windows.Forms.RadioButton ZDAAsciiRadioButton;
        private System.Windows.Forms.GroupBox CommTypeGbox;
        private System.Windows.Forms.RadioButton SerialRadioButton;
        private System.Windows.Forms.RadioButton NetRadioButton;
        /// <summary>
        /// Holds the message-link port and baud lists, which CommTypeRadioButton_CheckedChanged
        /// enables or disables as one group.
        /// </summary>
        private System.Windows.Forms.GroupBox ZDASetGbox;
        private System.Windows.Forms.GroupBox NetSettingGbox;
        private System.Windows.Forms.RadioButton UDPRadioButton;
        private System.Windows.Forms.RadioButton TCPRadioButton;
        /// <summary>
        /// Editable list of local addresses. Its Text is what gets parsed, so a typed address is
        /// accepted as well as a listed one.
        /// </summary>
        private System.Windows.Forms.ComboBox NetCombobox;
        private System.Windows.Forms.TextBox textBoxRemoteIPAddress;
        private System.Windows.Forms.TextBox textBoxLocalPort;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox textBoxRemotePort;
        private System.Windows.Forms.Label label34;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PPSNetForm()
        {
            // Created before any port can be opened, so the pulse handlers never find a null
            // stamp.
            OldPPSInfo = new PPSInfo();
            // Controls must exist before the radio buttons below are set. The clone is taken
            // afterwards, but it is in place before any handler that uses it can run.
            InitializeComponent();
            // A clone is edited so the project's live config stays untouched until the window
            // closes.
            DevCFG = (PPSDeviceConfig)HiMaxSys.ProjectTask.DevicePPS.Clone();
            // Nothing is connected yet, so only Connect is available.
            CloseConnectPPSBtn.Enabled = false;
            StartConnectPPSBtn.Enabled = true;
            // Checking these buttons raises their CheckedChanged handlers, which write CommTypeZDA
            // into the clone as well as changing the controls.
            if (DevCFG.CommTypeZDA == QuadatiaCommunication.TcpClient)
            {
                NetRadioButton.Checked = true;
                TCPRadioButton.Enabled = true;
                UDPRadioButton.Enabled = true;
                TCPRadioButton.Checked = true;
            }
            else if (DevCFG.CommTypeZDA == QuadatiaCommunication.CommNet)
            {
                NetRadioButton.Checked = true;
                TCPRadioButton.Enabled = true;
                UDPRadioButton.Enabled = true;
                UDPRadioButton.Checked = true;
            }
            else
            {
                // Serial link: TCP and UDP choices have no meaning, so they are greyed out.
                NetRadioButton.Checked = false;
                TCPRadioButton.Enabled = false;
                UDPRadioButton.Enabled = false;
            }
        }

        /// <summary>
        /// Each SelectedItem or SelectedIndex assignment below raises the matching
        /// SelectedIndexChanged handler, which writes the value back into DevCFG. For example, a
        /// saved baud of 14400 is not in the list, so index 0 is chosen and the clone's rate
        /// becomes 4800.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PPSNetForm_Load(object sender, EventArgs e)
        {
            String[] ss = null;
            Object[] bauds = null;
            // With no serial ports present the array is empty, and each port list then holds only
            // the network entry.
            ss = SerialPort.GetPortNames();
            // The network entry is added before the real ports so it sits at index 0 in both
            // lists, which the port handlers map to an empty name.
            ZDAPortcomboBox.Items.Add(Resources.NetCom);
            ZDAPortcomboBox.Items.AddRange(ss);
            PPSPortcomboBox.Items.Add(Resources.NetCom);
            PPSPortcomboBox.Items.AddRange(ss);
            // A saved port that is no longer present falls back to index 0, the Resources.NetCom
            // entry, which stores an empty port.
            if (ZDAPortcomboBox.Items.Contains(DevCFG.ZDAPort))
            {
                ZDAPortcomboBox.SelectedItem = DevCFG.ZDAPort;
            }
            else
            {
                ZDAPortcomboBox.SelectedIndex = 0;
            }
            if (PPSPortcomboBox.Items.Contains(DevCFG.PPSPort))
            {
                PPSPortcomboBox.SelectedItem = DevCFG.PPSPort;
            }
            else
            {
                PPSPortcomboBox.SelectedIndex = 0;
            }
            // The rates are boxed ints, so Contains matches the int values in the config and the
            // baud handlers can cast SelectedItem back to int.
            bauds = new Object[] { 4800, 9600, 19200, 38400, 57600, 115200 };
            ZDAbaudcomboBox.Items.AddRange(bauds);
            PPSbaudcomboBox.Items.AddRange(bauds);
            if (ZDAbaudcomboBox.Items.Contains(DevCFG.ZDABaudRate))
            {
                ZDAbaudcomboBox.SelectedItem = DevCFG.ZDABaudRate;
            }
            else
            {
                ZDAbaudcomboBox.SelectedIndex = 0;
            }
            if (PPSbaudcomboBox.Items.Contains(DevCFG.PPSBaudRate))
            {
                PPSbaudcomboBox.SelectedItem = DevCFG.PPSBaudRate;
            }
            else
            {
                PPSbaudcomboBox.SelectedIndex = 0;
            }
            // Setting this raises CommTypeRadioButton_CheckedChanged, which enables or disables
            // the serial and network groups to match the saved link type.
            SerialRadioButton.Checked = DevCFG.CommTypeZDA == QuadatiaCommunication.SerialPort;
            // UpdateParam fills the address list, then UpdateNetUI copies all four network values
            // into their text fields.
            UpdateParam();
            UpdateNetUI();
        }

        /// <summary>
        /// Rebuilds the local address list each time it is called, so entries never accumulate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateParam()
        {
            IPAddress[] ipList = null;
            IPAddress ip = null;
            // Lists the addresses of this machine by resolving its own host name.
            ipList = Dns.GetHostAddresses(Dns.GetHostName());
            NetCombobox.Items.Clear();
            // The configured address goes first and is the one selected at index 0. Host addresses
            // equal to it are skipped, so it never appears twice.
            NetCombobox.Items.Add(DevCFG.localIPAddressZDA.ToString());
            for (int i = 0; i < ipList.Length; i++)
            {
                ip = ipList[i];
                // Compared as text. For example, a configured address A with host addresses A and
                // B gives the list A, B.
                if (ip.ToString() == DevCFG.localIPAddressZDA.ToString())
                {
                    continue;
                }
                NetCombobox.Items.Add(ip.ToString());
            }
            NetCombobox.SelectedIndex = 0;
        }

        /// <summary>
        /// The text fields are read back into DevCFG only when connecting and when closing, not on
        /// each keystroke.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateNetUI()
        {
            NetCombobox.Text = DevCFG.localIPAddressZDA.ToString();
            textBoxLocalPort.Text = DevCFG.localPortZDA.ToString();
            textBoxRemoteIPAddress.Text = DevCFG.remoteIPAddressZDA.ToString();
            textBoxRemotePort.Text = DevCFG.remotePortZDA.ToString();
        }

        /// <summary>
        /// Runs on FormClosing. It tears down the connection in the same order as
        /// CloseConnectPPSBtn_Click, then hands the config back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Window_Closing(object sender, FormClosingEventArgs e)
        {
            // Null when the window closes without a connect ever having been attempted.
            if (ZDADevice != null)
            {
                if (ZDADevice.Comm.IsOpen)
                {
                    ZDADevice.OnData -= this.GetData;
                    ((Protocol<PPSZDAProtocol>)ZDADevice.DataAnalyzer).Msg.GetNewData -= this.GetPPSInfo;
                    // Handlers are removed before Close so that no late event reaches a form that
                    // is closing.
                    if (DevCFG.PPSPort != "" && ZDADevice.Comm is SystemSerialPort)
                    {
                        ((SystemSerialPort)ZDADevice.Comm)._innerComm.PinChanged -= new System.IO.Ports.SerialPinChangedEventHandler(m_Port_PinChanged);
                    }
                    ZDADevice.Close();
                }
            }
            // The pulse port is separate from the device link and may be open on its own, so it is
            // closed on its own.
            if (this.Serialcom.IsOpen)
            {
                this.Serialcom.Close();
            }
            // The edited clone replaces the project's PPS config only here, so changes made in the
            // window never reach the project while it is open.
            HiMaxSys.ProjectTask.DevicePPS = DevCFG;
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ZDAPortcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the Resources.NetCom entry added at load. Choosing it is stored as an
            // empty port name.
            if (ZDAPortcomboBox.SelectedIndex != 0)
            {
                DevCFG.ZDAPort = (string)ZDAPortcomboBox.SelectedItem;
            }
            else
            {
                DevCFG.ZDAPort = "";
            }
        }

        /// <summary>
        /// Items are boxed ints added in PPSNetForm_Load, and DropDownList style allows no typed
        /// text, so the cast matches the stored value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ZDAbaudcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevCFG.ZDABaudRate = (int)ZDAbaudcomboBox.SelectedItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PPSPortcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the Resources.NetCom entry. An empty PPSPort means no pulse serial port,
            // which OpenSerial and the pin-handler checks rely on.
            if (PPSPortcomboBox.SelectedIndex != 0)
            {
                DevCFG.PPSPort = (string)PPSPortcomboBox.SelectedItem;
            }
            else
            {
                DevCFG.PPSPort = "";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PPSbaudcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevCFG.PPSBaudRate = (int)PPSbaudcomboBox.SelectedItem;
        }

        /// <summary>
        /// Returns true when the pulse port is either not needed or now open, and false after
        /// showing an error. A SerialPort's name cannot be changed while it is open, which holds
        /// here because Connect is disabled while connected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool OpenSerial()
        {
            // With no pulse port configured there is nothing to open, and the connection proceeds
            // with the message link alone.
            if (DevCFG.PPSPort == "")
            {
                return true;
            }
            try
            {
                Serialcom.PortName = DevCFG.PPSPort;
                Serialcom.BaudRate = DevCFG.PPSBaudRate;
                Serialcom.Open();
                if (Serialcom.IsOpen)
                {
                    return true;
                }
                MessageBox.Show(Resources.SerialPortOpenErrorString);
                return false;
            }
            catch
            {
                MessageBox.Show(Resources.SerialPortOpenErrorString);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the device opened and its handlers are attached. Any exception
        /// from the factory or the device is reported and turns into false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Open()
        {
            try
            {
                //设置ZDA通信方式
                ZDADevice = (PPSZDADevice)PPSZDAFactory.CreatePPSDevice(PPSType.PPS_ZDA, DevCFG.CommTypeZDA);
                switch (DevCFG.CommTypeZDA)
                {
                    case QuadatiaCommunication.SerialPort:
                        {
                            // The device setting is "port:baud" for serial, such as "COM3:9600",
                            // and "address:port" for the network cases.
                            ZDADevice.DeviceSetting = DevCFG.ZDAPort + ":" + DevCFG.ZDABaudRate.ToString();
                        }
                        break;
                    case QuadatiaCommunication.TcpClient:
                        {
                            // TCP dials the remote endpoint, while the default (CommNet) case
                            // binds the local endpoint.
                            ZDADevice.DeviceSetting = DevCFG.remoteIPAddressZDA?.ToString() + ":" + DevCFG.remotePortZDA.ToString();
                        }
                        break;
                    default:
                        {
                            ZDADevice.DeviceSetting = DevCFG.localIPAddressZDA?.ToString() + ":" + DevCFG.localPortZDA.ToString();
                        }
                        break;
                }
                // Handlers are attached only after a successful open, so a failed open leaves
                // nothing to detach.
                if (!ZDADevice.Open())
                {
                    MessageBox.Show(Resources.PPSOpenErrorString);
                    return false;
                }
                ZDADevice.OnData += this.GetData;
                ((Protocol<PPSZDAProtocol>)ZDADevice.DataAnalyzer).Msg.GetNewData += this.GetPPSInfo;
                // The pin-change handler is attached only when a pulse port is configured. The
                // detach in the close paths tests the same condition, so changing one test means
                // changing the others.
                if (DevCFG.PPSPort != "" && ZDADevice.Comm is SystemSerialPort)
                {
                    ((SystemSerialPort)ZDADevice.Comm)._innerComm.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(m_Port_PinChanged);
                }
                return true;
            }
            catch
            {
                MessageBox.Show(Resources.PPSOpenErrorString);
                return false;
            }
        }

        /// <summary>
        /// Incoming bytes on the pulse port are treated as a pulse and stamped the same way as a
        /// Ring change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Serialcom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the port's thread. Only the stamp and flag change and no control is touched,
            // so no Invoke is needed.
            OldPPSInfo.Flag = Environment.TickCount;
            OldPPSInfo.Valid = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartConnectPPSBtn_Click(object sender, EventArgs e)
        {
            // The network fields are copied into the config before opening, so the device uses
            // what is currently typed. int.Parse and IPAddress.Parse throw on text they cannot
            // read.
            try
            {
                DevCFG.localIPAddressZDA = IPAddress.Parse(NetCombobox.Text);
                DevCFG.localPortZDA = int.Parse(textBoxLocalPort.Text);
                DevCFG.remoteIPAddressZDA = IPAddress.Parse(textBoxRemoteIPAddress.Text);
                DevCFG.remotePortZDA = int.Parse(textBoxRemotePort.Text);
            }
            catch
            {
                // In serial mode the network fields are not used, so a parse failure is ignored.
                // Values parsed before the failing field are already stored; a bad remote port,
                // for example, still keeps the new local address and port.
                if (NetRadioButton.Checked)
                {
                    MessageBox.Show(Resources.ParamErrorString);
                    return;
                }
            }
            // The pulse port is opened first. If the message device then fails, the pulse port is
            // closed again so a later attempt can reopen it.
            if (!OpenSerial())
            {
                return;
            }
            if (!Open())
            {
                if (Serialcom.IsOpen)
                {
                    Serialcom.Close();
                }
                return;
            }
            // Port and baud choices are locked while connected and unlocked again by
            // CloseConnectPPSBtn_Click.
            PPSbaudcomboBox.Enabled = false;
            PPSPortcomboBox.Enabled = false;
            ZDAPortcomboBox.Enabled = false;
            ZDAbaudcomboBox.Enabled = false;
            StartConnectPPSBtn.Enabled = false;
            CloseConnectPPSBtn.Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseConnectPPSBtn_Click(object sender, EventArgs e)
        {
            // If the message device was never opened, ZDADevice is still null when this runs.
            if (ZDADevice.Comm.IsOpen)
            {
                ZDADevice.OnData -= this.GetData;
                ((Protocol<PPSZDAProtocol>)ZDADevice.DataAnalyzer).Msg.GetNewData -= this.GetPPSInfo;
                if (DevCFG.PPSPort != "" && ZDADevice.Comm is SystemSerialPort)
                {
                    ((SystemSerialPort)ZDADevice.Comm)._innerComm.PinChanged -= new System.IO.Ports.SerialPinChangedEventHandler(m_Port_PinChanged);
                }
                ZDADevice.Close();
            }
            // The pulse port can be open even when the device link is not, so it is checked
            // separately.
            if (Serialcom.IsOpen)
            {
                Serialcom.Close();
            }
            // Restores the controls that StartConnectPPSBtn_Click locked.
            PPSbaudcomboBox.Enabled = true;
            PPSPortcomboBox.Enabled = true;
            ZDAPortcomboBox.Enabled = true;
            ZDAbaudcomboBox.Enabled = true;
            StartConnectPPSBtn.Enabled = true;
            CloseConnectPPSBtn.Enabled = false;
        }

        /// <summary>
        /// Raised by the device for raw bytes, with the protocol object as sender. Its Valid flag
        /// reports whether the current message parsed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetData(DeviceDriver.PPS.PPSZDAProtocol sender, byte[] buffer)
        {
            // Only ASCII mode echoes the raw bytes. Result mode prints computed delays in
            // GetPPSInfo instead.
            if (type != MessageType.AscII)
            {
                return;
            }
            // Without a window handle Invoke cannot run, so data arriving before the handle exists
            // or after it is destroyed is dropped. Invoke also holds the device thread until the
            // UI has handled the bytes.
            if (this.IsHandleCreated)
            {
                // Device events arrive off the UI thread, so all control updates go through
                // Invoke.
                this.Invoke(new EventHandler(delegate
                {
                    ZDAMessageTextbox.AppendText(Encoding.ASCII.GetString(buffer));
                    ZDAMessageTextbox.SelectionStart = ZDAMessageTextbox.TextLength;
                    ZDAMessageTextbox.ScrollToCaret();
                    // The raw text is echoed either way. An invalid message only changes the
                    // status label.
                    if (!sender.Valid)
                    {
                        PPSTimeLbl.Text = Resources.InvalidZDAString;
                        PPSTimeLbl.ForeColor = Color.Red;
                    }
                }));
            }
        }

        /// <summary>
        /// Raised for each parsed message. Info carries its own TickCount stamp in Flag, a Valid
        /// flag and the message Time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetPPSInfo(PPSInfo Info)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    StringBuilder sb = null;
                    int deltaT = 0;
                    // The delay line is written only in Result mode, and only when both the pulse
                    // and the message are valid.
                    if (type == MessageType.Result && OldPPSInfo.Valid && Info.Valid)
                    {
                        // Both Flag values come from Environment.TickCount, so this is the delay
                        // in milliseconds from the last pulse to this message. For example, a
                        // pulse stamped at 10000 and a message stamped at 10120 gives 120 ms.
                        int delay = Info.Flag - OldPPSInfo.Flag;
                        sb = new StringBuilder();
                        // Each line shows the converted message time, the delay text, then the
                        // millisecond count and a line break.
                        sb.Append(Units.ToDateTime(Info.Time) + "" + Resources.DelayString + "");
                        sb.AppendLine(delay.ToString() + Resources.MillisecondString);
                        ZDAMessageTextbox.AppendText(sb.ToString());
                        ZDAMessageTextbox.SelectionStart = ZDAMessageTextbox.TextLength;
                        ZDAMessageTextbox.ScrollToCaret();
                    }
                    if (OldPPSInfo.Valid && Info.Valid)
                    {
                        // Computed again outside the Result branch so the status label updates in
                        // both display modes. For example, 120 ms gives the normal label, while
                        // 1050 ms or -5 ms gives the abnormal one.
                        deltaT = Info.Flag - OldPPSInfo.Flag;
                        // A message must follow its pulse within the same second. A negative delta
                        // means the stored pulse stamp is newer than the message, and 1000 ms or
                        // more means a pulse was missed. Either case is flagged as abnormal.
                        if (deltaT < 0 || deltaT >= 1000)
                        {
                            PPSTimeLbl.Text = Resources.AbnormalStatus;
                            PPSTimeLbl.ForeColor = Color.Red;
                        }
                        else
                        {
                            PPSTimeLbl.Text = Resources.NormalStatus;
                            PPSTimeLbl.ForeColor = Color.Lime;
                        }
                    }
                    else if (!OldPPSInfo.Valid)
                    {
                        // Checked before message validity, so when neither is valid the label asks
                        // for a pulse.
                        PPSTimeLbl.Text = Resources.WaitPPSPulse;
                        PPSTimeLbl.ForeColor = Color.Red;
                    }
                    else
                    {
                        // Reached only with a valid pulse and an invalid message.
                        PPSTimeLbl.Text = Resources.InvalidZDAString;
                        PPSTimeLbl.ForeColor = Color.Red;
                    }
                    // Clearing the pulse flag makes each message pair with a fresh pulse. Without
                    // a new pulse before the next message, the label falls to the wait-for-pulse
                    // state.
                    OldPPSInfo.Valid = false;
                }));
            }
        }

        //管脚变化事件处理.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_Port_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            // Only a change on the Ring pin counts as a pulse. Every other pin change is ignored.
            if (e.EventType != SerialPinChange.Ring)
            {
                return;
            }
            // The pulse time is stamped here on the port's event thread, before the UI hop, so the
            // delay is not inflated by the wait for Invoke.
            OldPPSInfo.Flag = Environment.TickCount;
            OldPPSInfo.Valid = true;
            // BeginInvoke needs a window handle. Events that arrive before the handle exists, or after
            // it is destroyed, are dropped.
            if (this.IsHandleCreated)
            {
                // BeginInvoke queues the work without waiting, so the serial event thread is not
                // held by the UI.
                this.BeginInvoke(new EventHandler(AppendPulseMark));
            }
        }

        /// <summary>
        /// Runs on the UI thread once per Ring pulse and appends an empty string to the message
        /// box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendPulseMark(object sender, EventArgs e)
        {
            ZDAMessageTextbox.AppendText("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ZDAAsciiRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires for the button being unchecked, so only the newly checked
            // one sets the mode. Switching modes clears the text so the two formats never mix.
            if (ZDAAsciiRadioButton.Checked)
            {
                type = MessageType.AscII;
                ZDAMessageTextbox.Clear();
            }
        }

        /// <summary>
        /// Same rule as the ASCII handler: only the newly checked button sets the mode and clears
        /// the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ZDAResultRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (ZDAResultRadioButton.Checked)
            {
                type = MessageType.Result;
                ZDAMessageTextbox.Clear();
            }
        }

        /// <summary>
        /// Shared by the Serial and Net buttons, so one switch raises it twice, once for the
        /// unchecked button and once for the checked one. Both calls read the final Checked state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommTypeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (NetRadioButton.Checked)
            {
                TCPRadioButton.Enabled = true;
                UDPRadioButton.Enabled = true;
                textBoxLocalPort.Enabled = true;
                NetCombobox.Enabled = true;
                textBoxRemoteIPAddress.Enabled = true;
                textBoxRemotePort.Enabled = true;
                // In network mode the serial port controls for the message link are disabled, and
                // they are enabled again for serial.
                foreach (var item in ZDASetGbox.Controls)
                {
                    ((Control)item).Enabled = false;
                }
                // The network link type follows the TCP/UDP choice: TCP maps to TcpClient, and
                // anything else maps to CommNet.
                DevCFG.CommTypeZDA = TCPRadioButton.Checked ? QuadatiaCommunication.TcpClient : QuadatiaCommunication.CommNet;
            }
            else
            {
                TCPRadioButton.Enabled = false;
                UDPRadioButton.Enabled = false;
                textBoxLocalPort.Enabled = false;
                NetCombobox.Enabled = false;
                textBoxRemoteIPAddress.Enabled = false;
                textBoxRemotePort.Enabled = false;
                DevCFG.CommTypeZDA = QuadatiaCommunication.SerialPort;
                foreach (var item in ZDASetGbox.Controls)
                {
                    ((Control)item).Enabled = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TCPRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Maps TCP to TcpClient, the same mapping CommTypeRadioButton_CheckedChanged uses.
            DevCFG.CommTypeZDA = QuadatiaCommunication.TcpClient;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UDPRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Maps UDP to CommNet, the same mapping CommTypeRadioButton_CheckedChanged uses for a
            // non-TCP choice.
            DevCFG.CommTypeZDA = QuadatiaCommunication.CommNet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                // A parse failure shows a message and moves focus, but closing continues and the
                // config keeps its previous values.
                DevCFG.localIPAddressZDA = IPAddress.Parse(NetCombobox.Text);
                DevCFG.remoteIPAddressZDA = IPAddress.Parse(textBoxRemoteIPAddress.Text);
            }
            catch
            {
                MessageBox.Show(Resources.IPAddressErrorString);
                NetCombobox.Focus();
            }
            try
            {
                // Same order rule: a bad remote port still keeps a valid local port.
                DevCFG.localPortZDA = int.Parse(textBoxLocalPort.Text);
                DevCFG.remotePortZDA = int.Parse(textBoxRemotePort.Text);
            }
            catch
            {
                MessageBox.Show(Resources.ParamErrorString);
                textBoxLocalPort.Focus();
            }
            // The save runs here before FormClosing, where Window_Closing copies the config into
            // the project and saves again.
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
            base.OnClosing(e);
        }

        /// <summary>
        /// Disposing components also disposes Serialcom, which was created inside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //初始化设置.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPSNetForm));
            this.HeaderPanel = new System.Windows.Forms.Panel();
            this.NetSettingGbox = new System.Windows.Forms.GroupBox();
            this.UDPRadioButton = new System.Windows.Forms.RadioButton();
            this.TCPRadioButton = new System.Windows.Forms.RadioButton();
            this.NetCombobox = new System.Windows.Forms.ComboBox();
            this.textBoxRemoteIPAddress = new System.Windows.Forms.TextBox();
            this.textBoxLocalPort = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.textBoxRemotePort = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.CommTypeGbox = new System.Windows.Forms.GroupBox();
            this.SerialRadioButton = new System.Windows.Forms.RadioButton();
            this.NetRadioButton = new System.Windows.Forms.RadioButton();
            this.ZDAResultRadioButton = new System.Windows.Forms.RadioButton();
            this.PPSTimeLbl = new System.Windows.Forms.Label();
            this.ZDAAsciiRadioButton = new System.Windows.Forms.RadioButton();
            this.ZDAMessageTextbox = new System.Windows.Forms.RichTextBox();
            this.CloseConnectPPSBtn = new System.Windows.Forms.Button();
            this.StartConnectPPSBtn = new System.Windows.Forms.Button();
            this.DevicePPSLbl = new System.Windows.Forms.Label();
            this.PPSbaudcomboBox = new System.Windows.Forms.ComboBox();
            this.PPSbaudLbl = new System.Windows.Forms.Label();
            this.PPSPortcomboBox = new System.Windows.Forms.ComboBox();
            this.PortSelectLbl = new System.Windows.Forms.Label();
            this.ZDAPortLbl = new System.Windows.Forms.Label();
            this.ZDAbaudLbl = new System.Windows.Forms.Label();
            this.ZDASetGbox = new System.Windows.Forms.GroupBox();
            this.ZDAbaudcomboBox = new System.Windows.Forms.ComboBox();
            this.ZDAPortcomboBox = new System.Windows.Forms.ComboBox();
            this.Serialcom = new System.IO.Ports.SerialPort(this.components);
            this.HeaderPanel.SuspendLayout();
            this.NetSettingGbox.SuspendLayout();
            this.CommTypeGbox.SuspendLayout();
            this.ZDASetGbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.NetSettingGbox);
            this.HeaderPanel.Controls.Add(this.CommTypeGbox);
            this.HeaderPanel.Controls.Add(this.ZDAResultRadioButton);
            this.HeaderPanel.Controls.Add(this.PPSTimeLbl);
            this.HeaderPanel.Controls.Add(this.ZDAAsciiRadioButton);
            this.HeaderPanel.Controls.Add(this.ZDAMessageTextbox);
            this.HeaderPanel.Controls.Add(this.CloseConnectPPSBtn);
            this.HeaderPanel.Controls.Add(this.StartConnectPPSBtn);
            this.HeaderPanel.Controls.Add(this.DevicePPSLbl);
            this.HeaderPanel.Controls.Add(this.PPSbaudcomboBox);
            this.HeaderPanel.Controls.Add(this.PPSbaudLbl);
            this.HeaderPanel.Controls.Add(this.PPSPortcomboBox);
            this.HeaderPanel.Controls.Add(this.PortSelectLbl);
            this.HeaderPanel.Controls.Add(this.ZDAPortLbl);
            this.HeaderPanel.Controls.Add(this.ZDAbaudLbl);
            this.HeaderPanel.Controls.Add(this.ZDASetGbox);
            resources.ApplyResources(this.HeaderPanel, "HeaderPanel");
            this.HeaderPanel.Name = "HeaderPanel";
            // 
            // NetSettingGbox
            // 
            this.NetSettingGbox.Controls.Add(this.UDPRadioButton);
            this.NetSettingGbox.Controls.Add(this.TCPRadioButton);
            this.NetSettingGbox.Controls.Add(this.NetCombobox);
            this.NetSettingGbox.Controls.Add(this.textBoxRemoteIPAddress);
            this.NetSettingGbox.Controls.Add(this.textBoxLocalPort);
            this.NetSettingGbox.Controls.Add(this.label31);
            this.NetSettingGbox.Controls.Add(this.label32);
            this.NetSettingGbox.Controls.Add(this.label33);
            this.NetSettingGbox.Controls.Add(this.textBoxRemotePort);
            this.NetSettingGbox.Controls.Add(this.label34);
            resources.ApplyResources(this.NetSettingGbox, "NetSettingGbox");
            this.NetSettingGbox.Name = "NetSettingGbox";
            this.NetSettingGbox.TabStop = false;
            // 
            // UDPRadioButton
            // 
            resources.ApplyResources(this.UDPRadioButton, "UDPRadioButton");
            this.UDPRadioButton.Name = "UDPRadioButton";
            this.UDPRadioButton.UseVisualStyleBackColor = true;
            this.UDPRadioButton.CheckedChanged += new System.EventHandler(this.UDPRadioButton_CheckedChanged);
            // 
            // TCPRadioButton
            // 
            resources.ApplyResources(this.TCPRadioButton, "TCPRadioButton");
            this.TCPRadioButton.Checked = true;
            this.TCPRadioButton.Name = "TCPRadioButton";
            this.TCPRadioButton.TabStop = true;
            this.TCPRadioButton.UseVisualStyleBackColor = true;
            this.TCPRadioButton.CheckedChanged += new System.EventHandler(this.TCPRadioButton_CheckedChanged);
            // 
            // NetCombobox
            // 
            resources.ApplyResources(this.NetCombobox, "NetCombobox");
            this.NetCombobox.FormattingEnabled = true;
            this.NetCombobox.Name = "NetCombobox";
            // 
            // textBoxRemoteIPAddress
            // 
            resources.ApplyResources(this.textBoxRemoteIPAddress, "textBoxRemoteIPAddress");
            this.textBoxRemoteIPAddress.Name = "textBoxRemoteIPAddress";
            // 
            // textBoxLocalPort
            // 
            resources.ApplyResources(this.textBoxLocalPort, "textBoxLocalPort");
            this.textBoxLocalPort.Name = "textBoxLocalPort";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // textBoxRemotePort
            // 
            resources.ApplyResources(this.textBoxRemotePort, "textBoxRemotePort");
            this.textBoxRemotePort.Name = "textBoxRemotePort";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // CommTypeGbox
            // 
            this.CommTypeGbox.Controls.Add(this.SerialRadioButton);
            this.CommTypeGbox.Controls.Add(this.NetRadioButton);
            resources.ApplyResources(this.CommTypeGbox, "CommTypeGbox");
            this.CommTypeGbox.Name = "CommTypeGbox";
            this.CommTypeGbox.TabStop = false;
            // 
            // SerialRadioButton
            // 
            resources.ApplyResources(this.SerialRadioButton, "SerialRadioButton");
            this.SerialRadioButton.Name = "SerialRadioButton";
            this.SerialRadioButton.TabStop = true;
            this.SerialRadioButton.UseVisualStyleBackColor = true;
            this.SerialRadioButton.CheckedChanged += new System.EventHandler(this.CommTypeRadioButton_CheckedChanged);
            // 
            // NetRadioButton
            // 
            resources.ApplyResources(this.NetRadioButton, "NetRadioButton");
            this.NetRadioButton.Name = "NetRadioButton";
            this.NetRadioButton.TabStop = true;
            this.NetRadioButton.UseVisualStyleBackColor = true;
            this.NetRadioButton.CheckedChanged += new System.EventHandler(this.CommTypeRadioButton_CheckedChanged);
            // 
            // ZDAResultRadioButton
            // 
            resources.ApplyResources(this.ZDAResultRadioButton, "ZDAResultRadioButton");
            this.ZDAResultRadioButton.Name = "ZDAResultRadioButton";
            this.ZDAResultRadioButton.UseVisualStyleBackColor = true;
            this.ZDAResultRadioButton.CheckedChanged += new System.EventHandler(this.ZDAResultRadioButton_CheckedChanged);
            // 
            // PPSTimeLbl
            // 
            resources.ApplyResources(this.PPSTimeLbl, "PPSTimeLbl");
            this.PPSTimeLbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PPSTimeLbl.Name = "PPSTimeLbl";
            // 
            // ZDAAsciiRadioButton
            // 
            resources.ApplyResources(this.ZDAAsciiRadioButton, "ZDAAsciiRadioButton");
            this.ZDAAsciiRadioButton.Checked = true;
            this.ZDAAsciiRadioButton.Name = "ZDAAsciiRadioButton";
            this.ZDAAsciiRadioButton.TabStop = true;
            this.ZDAAsciiRadioButton.UseVisualStyleBackColor = true;
            this.ZDAAsciiRadioButton.CheckedChanged += new System.EventHandler(this.ZDAAsciiRadioButton_CheckedChanged);
            // 
            // ZDAMessageTextbox
            // 
            resources.ApplyResources(this.ZDAMessageTextbox, "ZDAMessageTextbox");
            this.ZDAMessageTextbox.Name = "ZDAMessageTextbox";
            this.ZDAMessageTextbox.ReadOnly = true;
            // 
            // CloseConnectPPSBtn
            // 
            resources.ApplyResources(this.CloseConnectPPSBtn, "CloseConnectPPSBtn");
            this.CloseConnectPPSBtn.Name = "CloseConnectPPSBtn";
            this.CloseConnectPPSBtn.UseVisualStyleBackColor = true;
            this.CloseConnectPPSBtn.Click += new System.EventHandler(this.CloseConnectPPSBtn_Click);
            // 
            // StartConnectPPSBtn
            // 
            resources.ApplyResources(this.StartConnectPPSBtn, "StartConnectPPSBtn");
            this.StartConnectPPSBtn.Name = "StartConnectPPSBtn";
            this.StartConnectPPSBtn.UseVisualStyleBackColor = true;
            this.StartConnectPPSBtn.Click += new System.EventHandler(this.StartConnectPPSBtn_Click);
            // 
            // DevicePPSLbl
            // 
            resources.ApplyResources(this.DevicePPSLbl, "DevicePPSLbl");
            this.DevicePPSLbl.Name = "DevicePPSLbl";
            // 
            // PPSbaudcomboBox
            // 
            this.PPSbaudcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PPSbaudcomboBox.FormattingEnabled = true;
            resources.ApplyResources(this.PPSbaudcomboBox, "PPSbaudcomboBox");
            this.PPSbaudcomboBox.Name = "PPSbaudcomboBox";
            this.PPSbaudcomboBox.SelectedIndexChanged += new System.EventHandler(this.PPSbaudcomboBox_SelectedIndexChanged);
            // 
            // PPSbaudLbl
            // 
            resources.ApplyResources(this.PPSbaudLbl, "PPSbaudLbl");
            this.PPSbaudLbl.Name = "PPSbaudLbl";
            // 
            // PPSPortcomboBox
            // 
            this.PPSPortcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PPSPortcomboBox.FormattingEnabled = true;
            resources.ApplyResources(this.PPSPortcomboBox, "PPSPortcomboBox");
            this.PPSPortcomboBox.Name = "PPSPortcomboBox";
            this.PPSPortcomboBox.SelectedIndexChanged += new System.EventHandler(this.PPSPortcomboBox_SelectedIndexChanged);
            // 
            // PortSelectLbl
            // 
            resources.ApplyResources(this.PortSelectLbl, "PortSelectLbl");
            this.PortSelectLbl.Name = "PortSelectLbl";
            // 
            // ZDAPortLbl
            // 
            resources.ApplyResources(this.ZDAPortLbl, "ZDAPortLbl");
            this.ZDAPortLbl.Name = "ZDAPortLbl";
            // 
            // ZDAbaudLbl
            // 
            resources.ApplyResources(this.ZDAbaudLbl, "ZDAbaudLbl");
            this.ZDAbaudLbl.Name = "ZDAbaudLbl";
            // 
            // ZDASetGbox
            // 
            this.ZDASetGbox.Controls.Add(this.ZDAbaudcomboBox);
            this.ZDASetGbox.Controls.Add(this.ZDAPortcomboBox);
            resources.ApplyResources(this.ZDASetGbox, "ZDASetGbox");
            this.ZDASetGbox.Name = "ZDASetGbox";
            this.ZDASetGbox.TabStop = false;
            // 
            // ZDAbaudcomboBox
            // 
            this.ZDAbaudcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ZDAbaudcomboBox.FormattingEnabled = true;
            resources.ApplyResources(this.ZDAbaudcomboBox, "ZDAbaudcomboBox");
            this.ZDAbaudcomboBox.Name = "ZDAbaudcomboBox";
            this.ZDAbaudcomboBox.SelectedIndexChanged += new System.EventHandler(this.ZDAbaudcomboBox_SelectedIndexChanged);
            // 
            // ZDAPortcomboBox
            // 
            this.ZDAPortcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ZDAPortcomboBox.FormattingEnabled = true;
            resources.ApplyResources(this.ZDAPortcomboBox, "ZDAPortcomboBox");
            this.ZDAPortcomboBox.Name = "ZDAPortcomboBox";
            this.ZDAPortcomboBox.SelectedIndexChanged += new System.EventHandler(this.ZDAPortcomboBox_SelectedIndexChanged);
            // 
            // Serialcom
            // 
            this.Serialcom.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(this.m_Port_PinChanged);
            this.Serialcom.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.Serialcom_DataReceived);
            // 
            // PPSNetForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.HeaderPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PPSNetForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Window_Closing);
            this.Load += new System.EventHandler(this.PPSNetForm_Load);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            this.NetSettingGbox.ResumeLayout(false);
            this.NetSettingGbox.PerformLayout();
            this.CommTypeGbox.ResumeLayout(false);
            this.CommTypeGbox.PerformLayout();
            this.ZDASetGbox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
