/*
 * Sets up and tests two inputs for clock synchronisation: a ZDA time-message link (serial, TCP or
 * UDP) and an optional PPS serial port whose Ring pin marks each pulse. Load copies a cloned
 * config into the controls, and the change handlers write each choice back into that clone.
 * Connect parses the network fields, opens the PPS port and then the ZDA device, and locks the
 * settings. A Ring edge stamps the shared _info, and each decoded message is measured against that
 * stamp to show lock, timeout or no pulse, then clears it. Closing releases both links and saves
 * the clone into the project.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DeviceConnect.Properties;
using DeviceDriver.PPS;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace DeviceConnect
{
	/// <summary>
	/// Only UI-thread code writes the controls; the device events and PinChanged arrive on other
	/// threads and reach the controls through Invoke or BeginInvoke.
	/// </summary>
	public class SynchronousForm : Form
	{
		/// <summary>
		/// Because the constructor creates a device, _deviceZDA is never null when Disconnect or
		/// FormClosing reads its Comm before any connect has been made.
		/// </summary>
		public SynchronousForm()
		{
			// _info must exist before any PinChanged or decoded-message handler can run, since
			// both read and write its Valid and Flag.
			this._info = new PPSInfo();
			this.InitializeComponent();
			// This device is made without a link type and is only replaced when OpenZDADevice
			// runs.
			this._deviceZDA = (PPSZDADevice)PPSZDAFactory.CreatePPSDevice(PPSType.ZDA);
			// Edits go to a clone, and it is written back to the project only when the window
			// closes.
			this._config = (PPSDeviceConfig)HiMaxSys.ProjectTask.DevicePPS.Clone();
		}

		/// <summary>
		/// Runs once the controls exist. Each selection made here raises a change handler, so the
		/// clone is normalised to what the boxes can show.
		/// </summary>
		private void SynchronousForm_Load(object sender, EventArgs e)
		{
			// One snapshot of the present ports fills both boxes, so the same port can appear
			// under ZDA and PPS.
			string[] portNames = SerialPort.GetPortNames();
			// The "no port" entry is added first so that it always sits at index 0, which the port
			// handlers treat as the empty name.
			this.comboBoxZDAPort.Items.Add(Resources.NoZDAPort);
			this.comboBoxZDAPort.Items.AddRange(portNames);
			this.comboBoxPPSPort.Items.Add(Resources.NoPPSPort);
			this.comboBoxPPSPort.Items.AddRange(portNames);
			// A saved port that is no longer present falls back to index 0, the "no port" entry.
			if (this.comboBoxZDAPort.Items.Contains(this._config.ZDAPort))
			{
				this.comboBoxZDAPort.SelectedItem = this._config.ZDAPort;
			}
			else
			{
				// Setting the index raises comboBoxZDAPort_SelectedIndexChanged, which stores an
				// empty ZDAPort. For example, a saved COM7 that has been unplugged becomes "" in
				// the config and stays that way when the window closes.
				this.comboBoxZDAPort.SelectedIndex = 0;
			}
			if (this.comboBoxPPSPort.Items.Contains(this._config.PPSPort))
			{
				this.comboBoxPPSPort.SelectedItem = this._config.PPSPort;
			}
			else
			{
				this.comboBoxPPSPort.SelectedIndex = 0;
			}
			// The baud rates are boxed ints, so Contains and the (int) casts in the change
			// handlers match the int values in the config.
			object[] items = new object[]
			{
				4800,
				9600,
				19200,
				38400,
				57600,
				115200
			};
			// Both boxes share one array of the same six rates.
			this.comboBoxZDABaudRate.Items.AddRange(items);
			this.comboBoxPPSBaudRate.Items.AddRange(items);
			if (this.comboBoxZDABaudRate.Items.Contains(this._config.ZDABaudRate))
			{
				this.comboBoxZDABaudRate.SelectedItem = this._config.ZDABaudRate;
			}
			else
			{
				// Index 0 is 4800, and the change handler writes it back. A saved rate of 14400 is
				// therefore replaced by 4800 in the config.
				this.comboBoxZDABaudRate.SelectedIndex = 0;
			}
			if (this.comboBoxPPSBaudRate.Items.Contains(this._config.PPSBaudRate))
			{
				this.comboBoxPPSBaudRate.SelectedItem = this._config.PPSBaudRate;
			}
			else
			{
				this.comboBoxPPSBaudRate.SelectedIndex = 0;
			}
			// Any type other than TCP or UDP selects serial; setting Checked fires the
			// CheckedChanged handler, which enables the matching fields and writes the type back
			// to the config.
			switch (this._config.CommTypeZDA)
			{
			case QuadatiaCommunication.TCP:
				this.radioButtonZDATcp.Checked = true;
				break;
			case QuadatiaCommunication.UDP:
				this.radioButtonZDAUdp.Checked = true;
				break;
			default:
				this.radioButtonZDASerial.Checked = true;
				break;
			}
			switch (this._config.CommTypePPS)
			{
			case QuadatiaCommunication.TCP:
				this.radioButtonPPSTcp.Checked = true;
				break;
			case QuadatiaCommunication.UDP:
				this.radioButtonPPSUdp.Checked = true;
				break;
			default:
				this.radioButtonPPSSerial.Checked = true;
				break;
			}
			// The address lists are filled before the text is set, so the saved address stays
			// shown even if the host no longer has it.
			this.FillZDALocalAddresses();
			// This is the same fill as for ZDA, but it uses the PPS local address.
			this.FillPPSLocalAddresses();
			// These run after the fills because setting a combo box's Text after its items are in
			// place keeps the saved text.
			this.ShowZDANetworkSettings();
			this.ShowPPSNetworkSettings();
		}

		/// <summary>
		/// Rebuilds the ZDA local-address list from the addresses that the machine's own host name
		/// resolves to, which can include IPv6 as well as IPv4 entries.
		/// </summary>
		private void FillZDALocalAddresses()
		{
			// Any exception from the name lookup is not caught here and leaves Load.
			IPAddress[] addresses = Dns.GetHostAddresses(Dns.GetHostName());
			this.comboBoxZDALocalIP.Items.Clear();
			// The saved address goes first so that index 0 selects it; host addresses equal to it
			// are skipped to avoid a duplicate entry.
			this.comboBoxZDALocalIP.Items.Add(this._config.localIPAddressZDA.ToString());
			foreach (IPAddress ipaddress in addresses)
			{
				if (ipaddress.ToString() != this._config.localIPAddressZDA.ToString())
				{
					this.comboBoxZDALocalIP.Items.Add(ipaddress.ToString());
				}
			}
			// This selects the saved address placed at index 0.
			this.comboBoxZDALocalIP.SelectedIndex = 0;
		}

		/// <summary>
		/// Writes the four ZDA network values into the controls as text; buttonConnect_Click later
		/// parses that same text back into the config.
		/// </summary>
		private void ShowZDANetworkSettings()
		{
			// Text rather than SelectedItem is used, so a value that is not in the list can still
			// be shown and edited.
			this.comboBoxZDALocalIP.Text = this._config.localIPAddressZDA.ToString();
			this.textBoxZDALocalPort.Text = this._config.localPortZDA.ToString();
			this.textBoxZDARemoteIP.Text = this._config.remoteIPAddressZDA.ToString();
			this.textBoxZDARemotePort.Text = this._config.remotePortZDA.ToString();
		}

		/// <summary>
		/// This mirrors FillZDALocalAddresses, using the PPS local address and combo box.
		/// </summary>
		private void FillPPSLocalAddresses()
		{
			IPAddress[] addresses = Dns.GetHostAddresses(Dns.GetHostName());
			this.comboBoxPPSLocalIP.Items.Clear();
			this.comboBoxPPSLocalIP.Items.Add(this._config.localIPAddressPPS.ToString());
			foreach (IPAddress ipaddress in addresses)
			{
				if (ipaddress.ToString() != this._config.localIPAddressPPS.ToString())
				{
					this.comboBoxPPSLocalIP.Items.Add(ipaddress.ToString());
				}
			}
			this.comboBoxPPSLocalIP.SelectedIndex = 0;
		}

		/// <summary>
		/// This mirrors ShowZDANetworkSettings for the PPS fields.
		/// </summary>
		private void ShowPPSNetworkSettings()
		{
			this.comboBoxPPSLocalIP.Text = this._config.localIPAddressPPS.ToString();
			this.textBoxPPSLocalPort.Text = this._config.localPortPPS.ToString();
			this.textBoxPPSRemoteIP.Text = this._config.remoteIPAddressPPS.ToString();
			this.textBoxPPSRemotePort.Text = this._config.remotePortPPS.ToString();
		}

		/// <summary>
		/// Takes down the same state as buttonDisconnect_Click and then saves, so closing while
		/// connected needs no separate disconnect.
		/// </summary>
		private void SynchronousForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The test is on the link itself rather than on a flag, so a window closed without
			// connecting skips the teardown.
			if (this._deviceZDA.Comm.IsOpen)
			{
				this._deviceZDA.OnData -= this.HandleNewData;
				this._deviceZDA.DataAnalyzer.Msg.GetNewData -= this.HandleNewData;
				// The unsubscribe must match the subscribe made in OpenZDADevice, which also
				// depends on PPSPort being empty.
				if (this._config.PPSPort == "")
				{
					((SystemSerialPort)this._deviceZDA.Comm)._innerComm.PinChanged -= this.serialPortPPS_PinChanged;
				}
				// Handlers are removed before Close so that no late data event reaches a form that
				// is closing.
				this._deviceZDA.Close();
			}
			if (this.serialPortPPS.IsOpen)
			{
				this.serialPortPPS.Close();
			}
			// Settings are saved on every close, whether or not a connection was made.
			HiMaxSys.ProjectTask.DevicePPS = this._config;
			// The save goes to the current project path. Text that was typed into the network
			// fields but never parsed by Connect is not saved.
			HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
		}

		/// <summary>
		/// Raised both by the user and by the selections made in Load.
		/// </summary>
		private void comboBoxZDAPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is the "no port" entry added in Load, stored as an empty string that the
			// rest of the form tests for.
			if (this.comboBoxZDAPort.SelectedIndex != 0)
			{
				// Port names come from GetPortNames as strings, so the cast holds for every index
				// after 0.
				this._config.ZDAPort = (string)this.comboBoxZDAPort.SelectedItem;
				return;
			}
			this._config.ZDAPort = "";
		}

		private void comboBoxZDABaudRate_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The cast relies on the items being the boxed ints added in Load;
			// SelectedIndexChanged is not raised while nothing is selected.
			this._config.ZDABaudRate = (int)this.comboBoxZDABaudRate.SelectedItem;
		}

		private void comboBoxPPSPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This follows the same index-0 rule as the ZDA port box.
			if (this.comboBoxPPSPort.SelectedIndex != 0)
			{
				this._config.PPSPort = (string)this.comboBoxPPSPort.SelectedItem;
				return;
			}
			this._config.PPSPort = "";
		}

		private void comboBoxPPSBaudRate_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._config.PPSBaudRate = (int)this.comboBoxPPSBaudRate.SelectedItem;
		}

		/// <summary>
		/// Returns true when no PPS port is set or when it opens, and false after showing a
		/// message. buttonConnect_Click stops on false.
		/// </summary>
		private bool OpenPPSPort()
		{
			// An empty port name means no separate pulse port is in use, which is not an error.
			if (this._config.PPSPort == "")
			{
				return true;
			}
			try
			{
				// Name and rate must be set while the port is closed, so they come before Open.
				this.serialPortPPS.PortName = this._config.PPSPort;
				this.serialPortPPS.BaudRate = this._config.PPSBaudRate;
				// Open throws for a missing or busy port, and the catch below turns that into the
				// same message and false result.
				this.serialPortPPS.Open();
				if (this.serialPortPPS.IsOpen)
				{
					return true;
				}
				MessageBox.Show(Resources.SerialPorterror);
				return false;
			}
			catch
			{
				MessageBox.Show(Resources.SerialPorterror);
				return false;
			}
		}

		/// <summary>
		/// Returns true only when the device is open and its data handlers are attached. Every
		/// failure shows Resources.TCPerror, whichever link type is in use.
		/// </summary>
		private bool OpenZDADevice()
		{
			try
			{
				// A new device is created for the chosen link type on every connect, replacing the
				// one made in the constructor.
				this._deviceZDA = (PPSZDADevice)PPSZDAFactory.CreatePPSDevice(PPSType.ZDA, this._config.CommTypeZDA);
				if (this._config.CommTypeZDA == QuadatiaCommunication.SerialPort)
				{
					// The device setting is "port;baud" for serial, "remote IP;remote port" for
					// TCP and "local IP;local port" for UDP, since UDP listens locally and TCP
					// connects out.
					this._deviceZDA.DeviceSetting = this._config.ZDAPort + ";" + this._config.ZDABaudRate.ToString();
				}
				else if (this._config.CommTypeZDA == QuadatiaCommunication.TCP)
				{
					// With a null address, ?. gives an empty part, so port 4001 would become
					// ";4001". After buttonConnect_Click has parsed the fields, the address is
					// set.
					this._deviceZDA.DeviceSetting = this._config.remoteIPAddressZDA?.ToString() + ";" + this._config.remotePortZDA.ToString();
				}
				else
				{
					this._deviceZDA.DeviceSetting = this._config.localIPAddressZDA?.ToString() + ";" + this._config.localPortZDA.ToString();
				}
				// A false return from Open is reported without an exception, so nothing needs
				// undoing yet.
				if (!this._deviceZDA.Open())
				{
					MessageBox.Show(Resources.TCPerror);
					return false;
				}
				// Both events use the same method name, and the compiler picks the HandleNewData
				// overload whose parameters match each event's delegate type.
				this._deviceZDA.OnData += this.HandleNewData;
				this._deviceZDA.DataAnalyzer.Msg.GetNewData += this.HandleNewData;
				// With no separate pulse port, the pulse is read from the Ring pin of the
				// time-message port itself, which assumes that link is a serial port; the cast
				// throws on TCP or UDP and the catch then reports a failure.
				if (this._config.PPSPort == "")
				{
					((SystemSerialPort)this._deviceZDA.Comm)._innerComm.PinChanged += this.serialPortPPS_PinChanged;
				}
				return true;
			}
			catch
			{
				// Cleanup runs only if the link actually opened, since an exception may come from
				// the factory or Open before it is up.
				if (this._deviceZDA.Comm.IsOpen)
				{
					this._deviceZDA.OnData -= this.HandleNewData;
					this._deviceZDA.DataAnalyzer.Msg.GetNewData -= this.HandleNewData;
					this._deviceZDA.Close();
				}
				MessageBox.Show(Resources.TCPerror);
				return false;
			}
		}

		/// <summary>
		/// Order: parse the fields, open PPS, open ZDA, then disable the settings. Each step
		/// returns early on failure, and the settings stay editable.
		/// </summary>
		private void buttonConnect_Click(object sender, EventArgs e)
		{
			// All eight network fields are parsed, even for links that are not selected, so any
			// invalid text stops the connect before any port is opened.
			try
			{
			// Parsed values go straight into the clone, so the fields before a bad one are already
			// stored when the message appears.
			this._config.localIPAddressZDA = IPAddress.Parse(this.comboBoxZDALocalIP.Text);
			this._config.localPortZDA = int.Parse(this.textBoxZDALocalPort.Text);
			this._config.remoteIPAddressZDA = IPAddress.Parse(this.textBoxZDARemoteIP.Text);
			this._config.remotePortZDA = int.Parse(this.textBoxZDARemotePort.Text);
			this._config.localIPAddressPPS = IPAddress.Parse(this.comboBoxPPSLocalIP.Text);
			this._config.localPortPPS = int.Parse(this.textBoxPPSLocalPort.Text);
			this._config.remoteIPAddressPPS = IPAddress.Parse(this.textBoxPPSRemoteIP.Text);
			this._config.remotePortPPS = int.Parse(this.textBoxPPSRemotePort.Text);
			}
			catch (Exception ex) when (ex is FormatException || ex is OverflowException)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			// The pulse port opens first; if the time device then fails, the pulse port is closed
			// again so a failed connect leaves nothing open.
			if (!this.OpenPPSPort())
			{
				return;
			}
			// A PPS port opened by OpenPPSPort is closed again here when the ZDA device fails.
			if (!this.OpenZDADevice())
			{
				if (this.serialPortPPS.IsOpen)
				{
					this.serialPortPPS.Close();
				}
				return;
			}
			// Every child of the four group boxes is disabled, labels and radio buttons included,
			// so no setting can change while the links are open.
			foreach (object obj in this.groupBoxZDA.Controls)
			{
				((Control)obj).Enabled = false;
			}
			foreach (object obj2 in this.groupBoxZDAComm.Controls)
			{
				((Control)obj2).Enabled = false;
			}
			foreach (object obj3 in this.groupBoxPPS.Controls)
			{
				((Control)obj3).Enabled = false;
			}
			foreach (object obj4 in this.groupBoxPPSComm.Controls)
			{
				((Control)obj4).Enabled = false;
			}
			// Only one of Connect and Disconnect is enabled at a time, so a second connect cannot
			// open the ports twice.
			this.buttonConnect.Enabled = false;
			this.buttonDisconnect.Enabled = true;
		}

		/// <summary>
		/// Teardown follows the same order as in FormClosing, but nothing is saved here.
		/// </summary>
		private void buttonDisconnect_Click(object sender, EventArgs e)
		{
			if (this._deviceZDA.Comm.IsOpen)
			{
				this._deviceZDA.OnData -= this.HandleNewData;
				this._deviceZDA.DataAnalyzer.Msg.GetNewData -= this.HandleNewData;
				// Same condition as in OpenZDADevice, so the handler subscribed there is the one
				// removed here.
				if (this._config.PPSPort == "")
				{
					((SystemSerialPort)this._deviceZDA.Comm)._innerComm.PinChanged -= this.serialPortPPS_PinChanged;
				}
				// Close runs after the handlers are removed, so no callback arrives during
				// shutdown.
				this._deviceZDA.Close();
			}
			if (this.serialPortPPS.IsOpen)
			{
				this.serialPortPPS.Close();
			}
			// Only the port and baud boxes are re-enabled here, not the network fields or
			// link-type buttons disabled on connect.
			this.comboBoxPPSBaudRate.Enabled = true;
			this.comboBoxPPSPort.Enabled = true;
			this.comboBoxZDAPort.Enabled = true;
			this.comboBoxZDABaudRate.Enabled = true;
			// These two flags swap back to the state they had before connecting.
			this.buttonConnect.Enabled = true;
			this.buttonDisconnect.Enabled = false;
		}

		/// <summary>
		/// Receives the raw bytes of a message together with its parsed protocol object.
		/// </summary>
		private void HandleNewData(PPSZDAProtocol Info, byte[] data)
		{
			// Raw text is shown only in ASCII mode; the decoded view is written by the PPSInfo
			// overload.
			if (this._messageType != MessageType.AscII)
			{
				return;
			}
			// Data can arrive on a worker thread before the window handle exists or after it is
			// gone, and Invoke would throw then.
			if (!base.IsHandleCreated)
			{
				return;
			}
			// Invoke blocks the receiving thread until the UI has appended the text.
			base.Invoke(new EventHandler(delegate(object o, EventArgs e)
			{
				// Encoding.ASCII turns each byte above 127 into '?', so binary noise shows as
				// question marks.
				this.richTextBoxOutput.AppendText(Encoding.ASCII.GetString(data));
				this.richTextBoxOutput.SelectionStart = this.richTextBoxOutput.TextLength;
				this.richTextBoxOutput.ScrollToCaret();
				// An invalid message sets the red status, but a valid one leaves the label
				// unchanged; the PPSInfo overload sets the other states.
				if (!Info.Valid)
				{
					this.labelStatus.Text = Resources.ClockUnDisplay;
					this.labelStatus.ForeColor = Color.Red;
				}
			}));
		}

		/// <summary>
		/// Compares each decoded message with the latest pulse stamp in _info. It runs whichever
		/// display mode is chosen, because the status label is updated in both modes.
		/// </summary>
		private void HandleNewData(PPSInfo Info)
		{
			if (!base.IsHandleCreated)
			{
				return;
			}
			base.Invoke(new EventHandler(delegate(object sender, EventArgs e)
			{
				// The output line is written only in Result mode, but the status below is set in
				// every mode.
				if (this._messageType == MessageType.Result && this._info.Valid && Info.Valid)
				{
					// Delay in milliseconds from the last pulse edge to this message, both stamped
					// with Environment.TickCount, for example 1234650 - 1234500 gives 150.
					int delay = Info.Flag - this._info.Flag;
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append(Units.ToDateTime(Info.Time) + " " + Resources.TimeZone + " ");
					stringBuilder.AppendLine(delay.ToString() + Resources.Millisecond);
					this.richTextBoxOutput.AppendText(stringBuilder.ToString());
					this.richTextBoxOutput.SelectionStart = this.richTextBoxOutput.TextLength;
					this.richTextBoxOutput.ScrollToCaret();
				}
				// The three branches cover both valid, no pulse, and a pulse with an invalid
				// message, in that order of checking.
				if (this._info.Valid && Info.Valid)
				{
					int num = Info.Flag - this._info.Flag;
					// A message that arrives before its pulse (negative) or a full second or more
					// after it counts as a timeout rather than a lock, so only 0 to 999
					// milliseconds shows the lock status.
					if (num < 0 || num >= 1000)
					{
						this.labelStatus.Text = Resources.PulseTimeout;
						this.labelStatus.ForeColor = Color.Red;
					}
					else
					{
						this.labelStatus.Text = Resources.ClockDisplay;
						this.labelStatus.ForeColor = Color.Lime;
					}
				}
				else if (!this._info.Valid)
				{
					// "No pulse" takes priority over an invalid message, because _info is checked
					// before Info.
					this.labelStatus.Text = Resources.NoPulse;
					this.labelStatus.ForeColor = Color.Red;
				}
				else
				{
					// Reached when a pulse has been seen but the message itself is invalid.
					this.labelStatus.Text = Resources.ClockUnDisplay;
					this.labelStatus.ForeColor = Color.Red;
				}
				// Each pulse is used for one message only; clearing it here means a second message
				// without a new Ring edge reports no pulse.
				this._info.Valid = false;
			}));
		}

		/// <summary>
		/// Attached to serialPortPPS in InitializeComponent, and to the ZDA port's inner serial
		/// port when no PPS port is set. Either source writes to the same _info.
		/// </summary>
		private void serialPortPPS_PinChanged(object sender, SerialPinChangedEventArgs e)
		{
			// Only the Ring line carries the pulse; other pin changes such as CTS or DSR are
			// ignored.
			if (e.EventType != SerialPinChange.Ring)
			{
				return;
			}
			// The tick count is stamped on the serial event thread before marshalling, so the UI
			// thread's delay does not enter the measured delay.
			this._info.Flag = Environment.TickCount;
			// Valid is set after Flag, so a message handled in between never pairs a new Valid
			// with an old Flag.
			this._info.Valid = true;
			if (base.IsHandleCreated)
			{
				// BeginInvoke returns at once, so the serial event thread is not held up by the
				// UI.
				base.BeginInvoke(new EventHandler(this.ShowRing));
			}
		}

		/// <summary>
		/// Runs on the UI thread through BeginInvoke and marks each pulse in the output, whichever
		/// display mode is chosen.
		/// </summary>
		private void ShowRing(object sender, EventArgs e)
		{
			this.richTextBoxOutput.AppendText("Ring\r\n");
		}

		/// <summary>
		/// CheckedChanged fires for the button losing the check as well, so only the newly checked
		/// one sets the mode. Switching modes clears the output.
		/// </summary>
		private void radioButtonAscii_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButtonAscii.Checked)
			{
				this._messageType = MessageType.AscII;
				this.richTextBoxOutput.Clear();
			}
		}

		private void radioButtonResult_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButtonResult.Checked)
			{
				this._messageType = MessageType.Result;
				this.richTextBoxOutput.Clear();
			}
		}

		/// <summary>
		/// Raised by all three ZDA buttons, both for the one losing the check and the one gaining
		/// it. It reads the current state, so both calls leave the same result.
		/// </summary>
		private void radioButtonZDAComm_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButtonZDATcp.Checked)
			{
				this.textBoxZDALocalPort.Enabled = false;
				this.comboBoxZDALocalIP.Enabled = false;
				this.textBoxZDARemoteIP.Enabled = true;
				this.textBoxZDARemotePort.Enabled = true;
				this.comboBoxZDAPort.Enabled = false;
				this.comboBoxZDABaudRate.Enabled = false;
				// TCP enables only the remote fields, because OpenZDADevice builds a TCP setting
				// from the remote address and port.
				this._config.CommTypeZDA = QuadatiaCommunication.TCP;
				return;
			}
			if (this.radioButtonZDAUdp.Checked)
			{
				this.textBoxZDALocalPort.Enabled = true;
				this.comboBoxZDALocalIP.Enabled = true;
				this.textBoxZDARemoteIP.Enabled = false;
				this.textBoxZDARemotePort.Enabled = false;
				this.comboBoxZDAPort.Enabled = false;
				this.comboBoxZDABaudRate.Enabled = false;
				// UDP enables only the local fields, matching the local setting that OpenZDADevice
				// builds for UDP.
				this._config.CommTypeZDA = QuadatiaCommunication.UDP;
				return;
			}
			// With neither network button checked, serial is assumed, and only the port and baud
			// boxes are enabled.
			this.textBoxZDALocalPort.Enabled = false;
			this.comboBoxZDALocalIP.Enabled = false;
			this.textBoxZDARemoteIP.Enabled = false;
			this.textBoxZDARemotePort.Enabled = false;
			this.comboBoxZDAPort.Enabled = true;
			this.comboBoxZDABaudRate.Enabled = true;
			this._config.CommTypeZDA = QuadatiaCommunication.SerialPort;
		}

		/// <summary>
		/// This mirrors radioButtonZDAComm_CheckedChanged for the PPS fields and CommTypePPS.
		/// </summary>
		private void radioButtonPPSComm_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButtonPPSTcp.Checked)
			{
				this.textBoxPPSLocalPort.Enabled = false;
				this.comboBoxPPSLocalIP.Enabled = false;
				this.textBoxPPSRemoteIP.Enabled = true;
				this.textBoxPPSRemotePort.Enabled = true;
				this.comboBoxPPSPort.Enabled = false;
				this.comboBoxPPSBaudRate.Enabled = false;
				this._config.CommTypePPS = QuadatiaCommunication.TCP;
				return;
			}
			if (this.radioButtonPPSUdp.Checked)
			{
				this.textBoxPPSLocalPort.Enabled = true;
				this.comboBoxPPSLocalIP.Enabled = true;
				this.textBoxPPSRemoteIP.Enabled = false;
				this.textBoxPPSRemotePort.Enabled = false;
				this.comboBoxPPSPort.Enabled = false;
				this.comboBoxPPSBaudRate.Enabled = false;
				this._config.CommTypePPS = QuadatiaCommunication.UDP;
				return;
			}
			this.textBoxPPSLocalPort.Enabled = false;
			this.comboBoxPPSLocalIP.Enabled = false;
			this.textBoxPPSRemoteIP.Enabled = false;
			this.textBoxPPSRemotePort.Enabled = false;
			this.comboBoxPPSPort.Enabled = true;
			this.comboBoxPPSBaudRate.Enabled = true;
			this._config.CommTypePPS = QuadatiaCommunication.SerialPort;
		}

		/// <summary>
		/// serialPortPPS was created with the components container, so disposing the container also
		/// disposes that port.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires their events. Text, size and position come from the form's
		/// resources through ApplyResources rather than from code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SynchronousForm));
			this.panelMain = new Panel();
			this.groupBoxZDA = new GroupBox();
			this.comboBoxZDALocalIP = new ComboBox();
			this.textBoxZDARemoteIP = new TextBox();
			this.textBoxZDALocalPort = new TextBox();
			this.labelZDA1 = new Label();
			this.labelZDA2 = new Label();
			this.labelZDA3 = new Label();
			this.textBoxZDARemotePort = new TextBox();
			this.labelZDA4 = new Label();
			this.labelZDAPort = new Label();
			this.comboBoxZDAPort = new ComboBox();
			this.labelZDABaudRate = new Label();
			this.comboBoxZDABaudRate = new ComboBox();
			this.groupBoxZDAComm = new GroupBox();
			this.radioButtonZDAUdp = new RadioButton();
			this.radioButtonZDASerial = new RadioButton();
			this.radioButtonZDATcp = new RadioButton();
			this.radioButtonResult = new RadioButton();
			this.labelStatus = new Label();
			this.radioButtonAscii = new RadioButton();
			this.richTextBoxOutput = new RichTextBox();
			this.buttonDisconnect = new Button();
			this.buttonConnect = new Button();
			this.labelDisplay = new Label();
			this.comboBoxPPSBaudRate = new ComboBox();
			this.labelPPSBaudRate = new Label();
			this.comboBoxPPSPort = new ComboBox();
			this.labelPPSPort = new Label();
			this.serialPortPPS = new SerialPort(this.components);
			this.groupBoxPPS = new GroupBox();
			this.radioButtonPPSUdp = new RadioButton();
			this.radioButtonPPSTcp = new RadioButton();
			this.comboBoxPPSLocalIP = new ComboBox();
			this.textBoxPPSRemoteIP = new TextBox();
			this.textBoxPPSLocalPort = new TextBox();
			this.labelPPS1 = new Label();
			this.labelPPS2 = new Label();
			this.labelPPS3 = new Label();
			this.textBoxPPSRemotePort = new TextBox();
			this.labelPPS4 = new Label();
			this.groupBoxPPSComm = new GroupBox();
			this.radioButtonPPSSerial = new RadioButton();
			this.panelMain.SuspendLayout();
			this.groupBoxZDA.SuspendLayout();
			this.groupBoxZDAComm.SuspendLayout();
			this.groupBoxPPS.SuspendLayout();
			this.groupBoxPPSComm.SuspendLayout();
			base.SuspendLayout();
			this.panelMain.Controls.Add(this.groupBoxPPSComm);
			this.panelMain.Controls.Add(this.groupBoxPPS);
			this.panelMain.Controls.Add(this.groupBoxZDA);
			this.panelMain.Controls.Add(this.groupBoxZDAComm);
			this.panelMain.Controls.Add(this.radioButtonResult);
			this.panelMain.Controls.Add(this.labelStatus);
			this.panelMain.Controls.Add(this.radioButtonAscii);
			this.panelMain.Controls.Add(this.richTextBoxOutput);
			this.panelMain.Controls.Add(this.buttonDisconnect);
			this.panelMain.Controls.Add(this.buttonConnect);
			this.panelMain.Controls.Add(this.labelDisplay);
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Name = "panelMain";
			this.groupBoxZDA.Controls.Add(this.comboBoxZDALocalIP);
			this.groupBoxZDA.Controls.Add(this.textBoxZDARemoteIP);
			this.groupBoxZDA.Controls.Add(this.textBoxZDALocalPort);
			this.groupBoxZDA.Controls.Add(this.labelZDA1);
			this.groupBoxZDA.Controls.Add(this.labelZDA2);
			this.groupBoxZDA.Controls.Add(this.labelZDA3);
			this.groupBoxZDA.Controls.Add(this.textBoxZDARemotePort);
			this.groupBoxZDA.Controls.Add(this.labelZDA4);
			this.groupBoxZDA.Controls.Add(this.labelZDAPort);
			this.groupBoxZDA.Controls.Add(this.comboBoxZDAPort);
			this.groupBoxZDA.Controls.Add(this.labelZDABaudRate);
			this.groupBoxZDA.Controls.Add(this.comboBoxZDABaudRate);
			resources.ApplyResources(this.groupBoxZDA, "groupBoxZDA");
			this.groupBoxZDA.Name = "groupBoxZDA";
			this.groupBoxZDA.TabStop = false;
			resources.ApplyResources(this.comboBoxZDALocalIP, "comboBoxZDALocalIP");
			this.comboBoxZDALocalIP.FormattingEnabled = true;
			this.comboBoxZDALocalIP.Name = "comboBoxZDALocalIP";
			resources.ApplyResources(this.textBoxZDARemoteIP, "textBoxZDARemoteIP");
			this.textBoxZDARemoteIP.Name = "textBoxZDARemoteIP";
			resources.ApplyResources(this.textBoxZDALocalPort, "textBoxZDALocalPort");
			this.textBoxZDALocalPort.Name = "textBoxZDALocalPort";
			resources.ApplyResources(this.labelZDA1, "labelZDA1");
			this.labelZDA1.Name = "labelZDA1";
			resources.ApplyResources(this.labelZDA2, "labelZDA2");
			this.labelZDA2.Name = "labelZDA2";
			resources.ApplyResources(this.labelZDA3, "labelZDA3");
			this.labelZDA3.Name = "labelZDA3";
			resources.ApplyResources(this.textBoxZDARemotePort, "textBoxZDARemotePort");
			this.textBoxZDARemotePort.Name = "textBoxZDARemotePort";
			resources.ApplyResources(this.labelZDA4, "labelZDA4");
			this.labelZDA4.Name = "labelZDA4";
			resources.ApplyResources(this.labelZDAPort, "labelZDAPort");
			this.labelZDAPort.Name = "labelZDAPort";
			this.comboBoxZDAPort.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxZDAPort.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxZDAPort, "comboBoxZDAPort");
			this.comboBoxZDAPort.Name = "comboBoxZDAPort";
			this.comboBoxZDAPort.SelectedIndexChanged += this.comboBoxZDAPort_SelectedIndexChanged;
			resources.ApplyResources(this.labelZDABaudRate, "labelZDABaudRate");
			this.labelZDABaudRate.Name = "labelZDABaudRate";
			this.comboBoxZDABaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxZDABaudRate.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxZDABaudRate, "comboBoxZDABaudRate");
			this.comboBoxZDABaudRate.Name = "comboBoxZDABaudRate";
			this.comboBoxZDABaudRate.SelectedIndexChanged += this.comboBoxZDABaudRate_SelectedIndexChanged;
			this.groupBoxZDAComm.Controls.Add(this.radioButtonZDAUdp);
			this.groupBoxZDAComm.Controls.Add(this.radioButtonZDASerial);
			this.groupBoxZDAComm.Controls.Add(this.radioButtonZDATcp);
			resources.ApplyResources(this.groupBoxZDAComm, "groupBoxZDAComm");
			this.groupBoxZDAComm.Name = "groupBoxZDAComm";
			this.groupBoxZDAComm.TabStop = false;
			resources.ApplyResources(this.radioButtonZDAUdp, "radioButtonZDAUdp");
			this.radioButtonZDAUdp.Name = "radioButtonZDAUdp";
			this.radioButtonZDAUdp.UseVisualStyleBackColor = true;
			this.radioButtonZDAUdp.CheckedChanged += this.radioButtonZDAComm_CheckedChanged;
			resources.ApplyResources(this.radioButtonZDASerial, "radioButtonZDASerial");
			this.radioButtonZDASerial.Name = "radioButtonZDASerial";
			this.radioButtonZDASerial.TabStop = true;
			this.radioButtonZDASerial.UseVisualStyleBackColor = true;
			this.radioButtonZDASerial.CheckedChanged += this.radioButtonZDAComm_CheckedChanged;
			resources.ApplyResources(this.radioButtonZDATcp, "radioButtonZDATcp");
			this.radioButtonZDATcp.Checked = true;
			this.radioButtonZDATcp.Name = "radioButtonZDATcp";
			this.radioButtonZDATcp.TabStop = true;
			this.radioButtonZDATcp.UseVisualStyleBackColor = true;
			this.radioButtonZDATcp.CheckedChanged += this.radioButtonZDAComm_CheckedChanged;
			resources.ApplyResources(this.radioButtonResult, "radioButtonResult");
			this.radioButtonResult.Name = "radioButtonResult";
			this.radioButtonResult.UseVisualStyleBackColor = true;
			this.radioButtonResult.CheckedChanged += this.radioButtonResult_CheckedChanged;
			resources.ApplyResources(this.labelStatus, "labelStatus");
			this.labelStatus.ForeColor = SystemColors.ControlText;
			this.labelStatus.Name = "labelStatus";
			resources.ApplyResources(this.radioButtonAscii, "radioButtonAscii");
			this.radioButtonAscii.Checked = true;
			this.radioButtonAscii.Name = "radioButtonAscii";
			this.radioButtonAscii.TabStop = true;
			this.radioButtonAscii.UseVisualStyleBackColor = true;
			this.radioButtonAscii.CheckedChanged += this.radioButtonAscii_CheckedChanged;
			resources.ApplyResources(this.richTextBoxOutput, "richTextBoxOutput");
			this.richTextBoxOutput.Name = "richTextBoxOutput";
			this.richTextBoxOutput.ReadOnly = true;
			resources.ApplyResources(this.buttonDisconnect, "buttonDisconnect");
			this.buttonDisconnect.Name = "buttonDisconnect";
			this.buttonDisconnect.UseVisualStyleBackColor = true;
			this.buttonDisconnect.Click += this.buttonDisconnect_Click;
			resources.ApplyResources(this.buttonConnect, "buttonConnect");
			this.buttonConnect.Name = "buttonConnect";
			this.buttonConnect.UseVisualStyleBackColor = true;
			this.buttonConnect.Click += this.buttonConnect_Click;
			resources.ApplyResources(this.labelDisplay, "labelDisplay");
			this.labelDisplay.Name = "labelDisplay";
			this.comboBoxPPSBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxPPSBaudRate.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxPPSBaudRate, "comboBoxPPSBaudRate");
			this.comboBoxPPSBaudRate.Name = "comboBoxPPSBaudRate";
			this.comboBoxPPSBaudRate.SelectedIndexChanged += this.comboBoxPPSBaudRate_SelectedIndexChanged;
			resources.ApplyResources(this.labelPPSBaudRate, "labelPPSBaudRate");
			this.labelPPSBaudRate.Name = "labelPPSBaudRate";
			this.comboBoxPPSPort.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxPPSPort.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxPPSPort, "comboBoxPPSPort");
			this.comboBoxPPSPort.Name = "comboBoxPPSPort";
			this.comboBoxPPSPort.SelectedIndexChanged += this.comboBoxPPSPort_SelectedIndexChanged;
			resources.ApplyResources(this.labelPPSPort, "labelPPSPort");
			this.labelPPSPort.Name = "labelPPSPort";
			this.serialPortPPS.PinChanged += this.serialPortPPS_PinChanged;
			this.groupBoxPPS.Controls.Add(this.comboBoxPPSLocalIP);
			this.groupBoxPPS.Controls.Add(this.textBoxPPSRemoteIP);
			this.groupBoxPPS.Controls.Add(this.textBoxPPSLocalPort);
			this.groupBoxPPS.Controls.Add(this.labelPPS1);
			this.groupBoxPPS.Controls.Add(this.labelPPS2);
			this.groupBoxPPS.Controls.Add(this.labelPPS3);
			this.groupBoxPPS.Controls.Add(this.textBoxPPSRemotePort);
			this.groupBoxPPS.Controls.Add(this.labelPPS4);
			this.groupBoxPPS.Controls.Add(this.labelPPSPort);
			this.groupBoxPPS.Controls.Add(this.comboBoxPPSPort);
			this.groupBoxPPS.Controls.Add(this.labelPPSBaudRate);
			this.groupBoxPPS.Controls.Add(this.comboBoxPPSBaudRate);
			resources.ApplyResources(this.groupBoxPPS, "groupBoxPPS");
			this.groupBoxPPS.Name = "groupBoxPPS";
			this.groupBoxPPS.TabStop = false;
			resources.ApplyResources(this.radioButtonPPSUdp, "radioButtonPPSUdp");
			this.radioButtonPPSUdp.Name = "radioButtonPPSUdp";
			this.radioButtonPPSUdp.UseVisualStyleBackColor = true;
			this.radioButtonPPSUdp.CheckedChanged += this.radioButtonPPSComm_CheckedChanged;
			resources.ApplyResources(this.radioButtonPPSTcp, "radioButtonPPSTcp");
			this.radioButtonPPSTcp.Checked = true;
			this.radioButtonPPSTcp.Name = "radioButtonPPSTcp";
			this.radioButtonPPSTcp.TabStop = true;
			this.radioButtonPPSTcp.UseVisualStyleBackColor = true;
			this.radioButtonPPSTcp.CheckedChanged += this.radioButtonPPSComm_CheckedChanged;
			resources.ApplyResources(this.comboBoxPPSLocalIP, "comboBoxPPSLocalIP");
			this.comboBoxPPSLocalIP.FormattingEnabled = true;
			this.comboBoxPPSLocalIP.Name = "comboBoxPPSLocalIP";
			resources.ApplyResources(this.textBoxPPSRemoteIP, "textBoxPPSRemoteIP");
			this.textBoxPPSRemoteIP.Name = "textBoxPPSRemoteIP";
			resources.ApplyResources(this.textBoxPPSLocalPort, "textBoxPPSLocalPort");
			this.textBoxPPSLocalPort.Name = "textBoxPPSLocalPort";
			resources.ApplyResources(this.labelPPS1, "labelPPS1");
			this.labelPPS1.Name = "labelPPS1";
			resources.ApplyResources(this.labelPPS2, "labelPPS2");
			this.labelPPS2.Name = "labelPPS2";
			resources.ApplyResources(this.labelPPS3, "labelPPS3");
			this.labelPPS3.Name = "labelPPS3";
			resources.ApplyResources(this.textBoxPPSRemotePort, "textBoxPPSRemotePort");
			this.textBoxPPSRemotePort.Name = "textBoxPPSRemotePort";
			resources.ApplyResources(this.labelPPS4, "labelPPS4");
			this.labelPPS4.Name = "labelPPS4";
			this.groupBoxPPSComm.Controls.Add(this.radioButtonPPSUdp);
			this.groupBoxPPSComm.Controls.Add(this.radioButtonPPSSerial);
			this.groupBoxPPSComm.Controls.Add(this.radioButtonPPSTcp);
			resources.ApplyResources(this.groupBoxPPSComm, "groupBoxPPSComm");
			this.groupBoxPPSComm.Name = "groupBoxPPSComm";
			this.groupBoxPPSComm.TabStop = false;
			resources.ApplyResources(this.radioButtonPPSSerial, "radioButtonPPSSerial");
			this.radioButtonPPSSerial.Name = "radioButtonPPSSerial";
			this.radioButtonPPSSerial.TabStop = true;
			this.radioButtonPPSSerial.UseVisualStyleBackColor = true;
			this.radioButtonPPSSerial.CheckedChanged += this.radioButtonPPSComm_CheckedChanged;
			base.AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			base.Controls.Add(this.panelMain);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "SynchronousForm";
			base.FormClosing += this.SynchronousForm_FormClosing;
			base.Load += this.SynchronousForm_Load;
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			this.groupBoxZDA.ResumeLayout(false);
			this.groupBoxZDA.PerformLayout();
			this.groupBoxZDAComm.ResumeLayout(false);
			this.groupBoxZDAComm.PerformLayout();
			this.groupBoxPPS.ResumeLayout(false);
			this.groupBoxPPS.PerformLayout();
			this.groupBoxPPSComm.ResumeLayout(false);
			this.groupBoxPPSComm.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// A working copy of the project's PPS device settings. Every handler edits it, and
		/// FormClosing stores it back into the project.
		/// </summary>
		private PPSDeviceConfig _config;

		/// <summary>
		/// The current ZDA link. OpenZDADevice replaces it on each connect, so the handlers must be
		/// removed from the same instance before it changes.
		/// </summary>
		private PPSZDADevice _deviceZDA;

		/// <summary>
		/// The latest pulse, shared between threads: PinChanged sets Valid and Flag, and the
		/// decoded-message handler reads them and clears Valid.
		/// </summary>
		private PPSInfo _info;

		/// <summary>
		/// Chooses between raw text and the computed result line, and is set only by the two
		/// display radio buttons.
		/// </summary>
		private MessageType _messageType;

		/// <summary>
		/// Holds the components that need disposing with the form, and is released in Dispose.
		/// </summary>
		private IContainer components;

		private Panel panelMain;

		private Label labelPPSPort;

		private ComboBox comboBoxZDABaudRate;

		private Label labelZDABaudRate;

		private ComboBox comboBoxZDAPort;

		private Label labelZDAPort;

		private ComboBox comboBoxPPSBaudRate;

		private Label labelPPSBaudRate;

		private ComboBox comboBoxPPSPort;

		private Label labelStatus;

		private Button buttonDisconnect;

		private Button buttonConnect;

		private Label labelDisplay;

		private RichTextBox richTextBoxOutput;

		/// <summary>
		/// The separate PPS serial port. It is opened only when a PPS port name is set, and closed
		/// on disconnect, on a failed connect and on close.
		/// </summary>
		private SerialPort serialPortPPS;

		private RadioButton radioButtonResult;

		private RadioButton radioButtonAscii;

		private GroupBox groupBoxZDAComm;

		private RadioButton radioButtonZDASerial;

		/// <summary>
		/// Its controls, with the other three group boxes' controls, are disabled as a block on
		/// connect.
		/// </summary>
		private GroupBox groupBoxZDA;

		private ComboBox comboBoxZDALocalIP;

		private TextBox textBoxZDARemoteIP;

		private TextBox textBoxZDALocalPort;

		private Label labelZDA1;

		private Label labelZDA2;

		private Label labelZDA3;

		private TextBox textBoxZDARemotePort;

		private Label labelZDA4;

		private RadioButton radioButtonZDAUdp;

		private RadioButton radioButtonZDATcp;

		private GroupBox groupBoxPPS;

		private RadioButton radioButtonPPSUdp;

		private RadioButton radioButtonPPSTcp;

		private ComboBox comboBoxPPSLocalIP;

		private TextBox textBoxPPSRemoteIP;

		private TextBox textBoxPPSLocalPort;

		private Label labelPPS1;

		private Label labelPPS2;

		private Label labelPPS3;

		private TextBox textBoxPPSRemotePort;

		private Label labelPPS4;

		private GroupBox groupBoxPPSComm;

		private RadioButton radioButtonPPSSerial;
	}
}
