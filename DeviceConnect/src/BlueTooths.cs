/*
 * A Windows Forms dialog drives a serial-attached radio module with text commands to find nearby
 * devices, read their names and connect to one. Button handlers start work on one background
 * thread held in SearchThread. Serial replies arrive through the DataReceived event and collect in
 * _RecStringBuilder, and ReadDeviceName hands the buffer to a parser chosen by m_SearchStatus. The
 * worker writes a command and blocks on m_AutoRevEvent until that parser sets it, so each parser
 * must clear the buffer and set the event once a reply is complete. Found address/name pairs
 * collect in portNamList and are saved to a text file beside the executable when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DeviceConnect.Properties;

namespace DeviceConnect
{
	public class BlueTooths : Form
	{
		/// <summary>
		/// The one port used for both commands and replies; its name and baud rate come from the
		/// port combo box.
		/// </summary>
		private SerialPort ReceiveDataSerialPort;

		/// <summary>
		/// Addresses matched during a search, with no duplicates; QueryDeviceNames walks them in
		/// the order they were found.
		/// </summary>
		private List<string> macAdress;

		/// <summary>
		/// Address/name pairs added as names are read; WriteDeviceAdress saves them as
		/// "address,name" lines, the format ReadDeviceAddress parses back.
		/// </summary>
		private List<BluetoothItems> portNamList;

		/// <summary>
		/// Chooses which parser ReadDeviceName applies; with none, incoming text only accumulates
		/// in the buffer.
		/// </summary>
		private SearchStatus m_SearchStatus;

		/// <summary>
		/// Raw serial text waits here until a parser sees a complete reply; parsers clear it after
		/// consuming one, so later replies are not matched against stale text.
		/// </summary>
		private StringBuilder _RecStringBuilder;

		private Thread SearchThread;

		/// <summary>
		/// Auto-reset, so each Set releases exactly one WaitOne in SearchBluetooth or
		/// QueryDeviceNames.
		/// </summary>
		private AutoResetEvent m_AutoRevEvent;

		/// <summary>
		/// Set true before each test command and cleared by HandleTestReply when the reply carries
		/// the error flag; TestCommand reads it after its wait.
		/// </summary>
		private bool IsConnecting;

		private string log_addr;

		/// <summary>
		/// Backs CurrentAdress. The worker writes this field directly while querying names, which
		/// skips the button update in the property setter.
		/// </summary>
		private string filePath;

		private bool isBoundSuccess;

		private string name;

		private int baudRate;

		public bool IsConnnect;

		private IContainer components;

		private Button btnExit;

		private Button btnStop;

		private Button btnConnect;

		private Button btnSearch;

		private Label label1;

		private ListView listView1;

		private Label lbPromptMsgTxt;

		private Button btnOpen;

		private ComboBox comboBox_PortSelect;

		private Label label2;

		public int BaudRate
		{
			get
			{
				return this.baudRate;
			}
			set
			{
				this.baudRate = value;
			}
		}

		public string PortName
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public string CurrentAdress
		{
			get
			{
				return this.filePath;
			}
			set
			{
				this.filePath = value;
				// Connect is enabled only for a non-empty address, so clearing the address on load
				// keeps it disabled until a device is chosen.
				if (this.filePath != string.Empty)
				{
					this.btnConnect.Enabled = true;
				}
				else
				{
					this.btnConnect.Enabled = false;
				}
			}
		}

		public bool IsOperable
		{
			get
			{
				return this.isBoundSuccess;
			}
			set
			{
				this.isBoundSuccess = value;
				// Stop is enabled only while the dialog is not operable, that is, while work is
				// running.
				this.btnStop.Enabled = !this.isBoundSuccess;
			}
		}

		public BlueTooths()
		{
			this.ReceiveDataSerialPort = new SerialPort();
			this.macAdress = new List<string>();
			this.portNamList = new List<BluetoothItems>();
			this._RecStringBuilder = new StringBuilder(2048);
			this.m_AutoRevEvent = new AutoResetEvent(false);
			this.IsConnecting = true;
			this.log_addr = string.Empty;
			this.filePath = string.Empty;
			this.isBoundSuccess = true;
			this.name = Resources.COM1;
			this.baudRate = 19200;
			this.InitializeComponent();
			// log_addr is set after InitializeComponent, so the save path always sits in the
			// startup folder.
			this.log_addr = Application.StartupPath + "\\macAdress.txt";
		}

		/// <summary>
		/// Offers the module's two ports and selects the one named (COM2, else COM1).
		/// </summary>
		public BlueTooths(string portName) : this()
		{
			// Adding the two port items before SelectPort matters: SelectPort only sets an index
			// when the combo has items.
			this.comboBox_PortSelect.Items.Add(Resources.COM1);
			this.comboBox_PortSelect.Items.Add(Resources.COM2);
			this.SelectPort(portName);
		}

		private void BlueTooths_Load(object sender, EventArgs e)
		{
			this.CurrentAdress = string.Empty;
			this.IsOperable = true;
		}

		private void BlueTooths_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Setting none first stops the parsers from acting on data that arrives while the
			// dialog shuts down.
			this.m_SearchStatus = SearchStatus.none;
			try
			{
				if (this.SearchThread != null)
				{
					this.SearchThread.Abort();
					this.SearchThread = null;
				}
			}
			catch
			{
			}
			this.ReceiveDataSerialPort.Close();
			this.ReceiveDataSerialPort.Dispose();
			// The address list is saved after the port is closed; WriteDeviceAdress skips the
			// write when no devices were found.
			this.WriteDeviceAdress(this.log_addr);
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			this.comboBox_PortSelect.Enabled = false;
			this.IsOperable = false;
			this.btnConnect.Enabled = false;
			this.listView1.Items.Clear();
			// Attaches the reply router to the port; the parsers below run only through this
			// handler.
			this.ReceiveDataSerialPort.DataReceived += new SerialDataReceivedEventHandler(this.ReadDeviceName);
			try
			{
				if (this.SearchThread != null)
				{
					this.SearchThread.Abort();
					this.SearchThread = null;
				}
			}
			catch
			{
			}
			this.SearchThread = new Thread(new ThreadStart(this.SearchBluetooth));
			this.SearchThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			// A background thread does not keep the process alive once the form is gone.
			this.SearchThread.IsBackground = true;
			this.SearchThread.Start();
		}

		private void btnConnect_Click(object sender, EventArgs e)
		{
			this.IsOperable = false;
			this.IsConnnect = true;
			this.btnConnect.Enabled = false;
			this.btnOpen.Enabled = true;
			try
			{
				if (this.SearchThread != null)
				{
					this.SearchThread.Abort();
					this.SearchThread = null;
				}
			}
			catch
			{
			}
			// ConnectDevice only sends the command; HandleBlueToothMsg follows the rest of the
			// connection on the port's event thread.
			this.SearchThread = new Thread(new ThreadStart(this.ConnectDevice));
			this.SearchThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture;
			this.SearchThread.IsBackground = true;
			this.SearchThread.Start();
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.SearchThread != null)
				{
					// The button is re-enabled and the stopped message shown only when a worker
					// existed; the status is reset either way.
					this.SearchThread.Abort();
					this.SearchThread = null;
					this.IsOperable = true;
					this.lbPromptMsgTxt.Text = Resources.SearchStopped;
				}
			}
			catch
			{
			}
			this.m_SearchStatus = SearchStatus.none;
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			this.m_SearchStatus = SearchStatus.none;
			this.Close();
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			this.IsOperable = false;
			this.IsConnnect = false;
			this.btnConnect.Enabled = false;
			this.listView1.Items.Clear();
			try
			{
				if (this.SearchThread != null)
				{
					this.SearchThread.Abort();
					this.SearchThread = null;
					this.lbPromptMsgTxt.Text = Resources.OpenPortPrompt;
				}
			}
			catch
			{
			}
			// The test runs here on the UI thread, so the dialog stays unresponsive for at least
			// one second per attempt.
			if (this.IsPortOpened())
			{
				this.lbPromptMsgTxt.Text = Resources.OpenPortPrompt;
				this.TestCommand();
				this.m_SearchStatus = SearchStatus.none;
			}
			else
			{
				this.Invoke(new EventHandler(this.ShowOpenPortFailed));
			}
		}

		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.listView1.SelectedItems.Count > 0)
			{
				this.CurrentAdress = this.listView1.SelectedItems[0].Tag.ToString();
			}
		}

		private void SelectPort(string portName)
		{
			int index = 0;
			// Index 1 is chosen only when the upper-cased name equals Resources.COM2; any other
			// name, including an unknown one, selects index 0. Setting SelectedIndex raises
			// comboBox_PortSelect_SelectedIndexChanged, which configures the port.
			if (portName.ToUpper() != Resources.COM1 && portName.ToUpper() == Resources.COM2)
			{
				index = 1;
			}
			if (this.comboBox_PortSelect.Items.Count > 0)
			{
				this.comboBox_PortSelect.SelectedIndex = index;
			}
			this.btnOpen.Enabled = true;
		}

		private bool IsPortOpened()
		{
			try
			{
				// An already open port counts as success; any exception from Open yields false.
				if (!this.ReceiveDataSerialPort.IsOpen)
				{
					this.ReceiveDataSerialPort.Open();
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		private void WriteDeviceAdress(string str_File)
		{
			if (this.portNamList.Count > 0)
			{
				// Overwrites the file on each save.
				StreamWriter streamWriter = new StreamWriter(str_File, false, Encoding.Default);
				for (int num = 0; num < this.portNamList.Count; num++)
				{
					streamWriter.WriteLine(this.portNamList[num].Adress + "," + this.portNamList[num].Name);
				}
				streamWriter.Close();
			}
		}

		private void ReadDeviceAddress(string str_File)
		{
			StreamReader streamReader = null;
			BluetoothItems bluetoothItems = null;
			if (File.Exists(str_File))
			{
				// The list is cleared only when the file exists, so a missing file keeps the
				// current entries.
				this.portNamList.Clear();
				streamReader = new StreamReader(str_File, Encoding.Default);
				string text;
				for (text = streamReader.ReadLine(); text != null; text = streamReader.ReadLine())
				{
					bluetoothItems = new BluetoothItems();
					// Splits each line on commas: a line with no comma throws on array[1], and for
					// a name containing a comma only the text before that comma is kept.
					string[] array = text.Split(new char[]
					{
						','
					});
					bluetoothItems.Adress = array[0];
					bluetoothItems.Name = array[1];
					this.portNamList.Add(bluetoothItems);
				}
				streamReader.Close();
			}
		}

		private bool TestCommand()
		{
			this.m_SearchStatus = SearchStatus.restart;
			// Up to seven attempts one second apart: it returns true after the first wait in which
			// no error reply was parsed, and false only if all seven waits saw the error flag.
			int num = 7;
			for (int i = 0; i < num; i++)
			{
				this.IsConnecting = true;
				this.ReceiveDataSerialPort.Write(Resources.SetZigbeeRecvFlag + Environment.NewLine);
				Thread.Sleep(1000);
				if (this.IsConnecting)
				{
					return true;
				}
			}
			return false;
		}

		private void SearchBluetooth()
		{
			if (!this.IsPortOpened())
			{
				this.Invoke(new EventHandler(this.ShowSearchPortFailed));
				return;
			}
			this.ShowPromptMessage(Resources.TestingDevice);
			if (!this.TestCommand())
			{
				this.ShowPromptMessage(Resources.TestFailed);
				return;
			}
			this.ShowPromptMessage(Resources.SearchingDevice);
			// Fresh lists per search; the old portNamList is replaced, not cleared, so earlier
			// results are dropped from the file saved on close.
			this.macAdress = new List<string>();
			this.portNamList = new List<BluetoothItems>();
			this.filePath = string.Empty;
			this.m_SearchStatus = SearchStatus.searching;
			this.ReceiveDataSerialPort.Write(Resources.MacAdreStart + Environment.NewLine);
			// Released by SearchCurrentBluetoothInfo once the address-list reply is complete; that
			// call also moves the status to searchingName.
			this.m_AutoRevEvent.WaitOne();
			this.ShowPromptMessage(Resources.SearchPrompt + Resources.FoundDevices + this.macAdress.Count.ToString() + Resources.DeviceUnit);
			Thread.Sleep(1000);
			this.QueryDeviceNames();
			this.ShowPromptMessage(Resources.SearchPrompt);
		}

		private void QueryDeviceNames()
		{
			if (this.macAdress.Count > 0)
			{
				// A copy is iterated so the loop is not affected if the list changes while the
				// worker waits.
				string[] array = this.macAdress.ToArray();
				for (int i = 0; i < array.Length; i++)
				{
					this.ShowPromptMessage(Resources.QueryingDevice + (i + 1).ToString() + Resources.DeviceUnit);
					// The address is stored before sending so QueryCurrentAdressName can tag the
					// list item with it when the reply arrives.
					this.filePath = array[i];
					this.ReceiveDataSerialPort.Write(Resources.SetDeviceAdress + this.filePath + Environment.NewLine);
					this.m_AutoRevEvent.WaitOne();
				}
			}
		}

		private void ConnectDevice()
		{
			this.ShowPromptMessage(Resources.ConnectingDevice);
			this.m_SearchStatus = SearchStatus.connecting;
			this.ReceiveDataSerialPort.Write(Resources.SetDeviceRole + this.CurrentAdress + Environment.NewLine);
		}

		private void ShowPromptMessage(string text)
		{
			// Without a window handle Invoke would fail, so messages are dropped before the form
			// is shown or after it is destroyed.
			if (this.IsHandleCreated)
			{
				this.Invoke(new EventHandler(delegate
				{
					this.lbPromptMsgTxt.Text = text;
				}));
			}
		}

		/// <summary>
		/// Runs on the serial port's event thread. Each parser receives the whole buffer so far,
		/// not only the latest chunk, because a reply can arrive split across several events.
		/// </summary>
		private void ReadDeviceName(object sender, SerialDataReceivedEventArgs e)
		{
			string existing = this.ReceiveDataSerialPort.ReadExisting();
			this._RecStringBuilder.Append(existing);
			switch (this.m_SearchStatus)
			{
			case SearchStatus.connecting:
				this.HandleBlueToothMsg(this._RecStringBuilder.ToString());
				break;
			case SearchStatus.restart:
				this.HandleTestReply(this._RecStringBuilder.ToString());
				break;
			case SearchStatus.searchingName:
				this.QueryCurrentAdressName(this._RecStringBuilder.ToString());
				break;
			case SearchStatus.searching:
				this.SearchCurrentBluetoothInfo(this._RecStringBuilder.ToString());
				break;
			}
		}

		private void SearchCurrentBluetoothInfo(string str)
		{
			// Waits until the echoed start command and a later LoadZigbee marker are both present.
			// For example, a buffer holding only the start marker returns here unchanged and is
			// parsed again after the next chunk.
			int num = str.IndexOf(Resources.MacAdreStart);
			if (num == -1)
			{
				return;
			}
			int num2 = str.IndexOf(Resources.LoadZigbee, num);
			if (num2 == -1)
			{
				return;
			}
			MatchCollection matchCollection = Regex.Matches(str.Substring(num, num2 - num), Resources.MacAdreRegString, RegexOptions.Compiled);
			if (matchCollection.Count != 0)
			{
				foreach (Match match in matchCollection)
				{
					if (!this.macAdress.Contains(match.Value))
					{
						this.macAdress.Add(match.Value);
					}
				}
			}
			// Clearing, switching to name queries and releasing the worker happen only after a
			// complete reply, even one with no addresses.
			this._RecStringBuilder.Remove(0, this._RecStringBuilder.Length);
			this.m_SearchStatus = SearchStatus.searchingName;
			this.m_AutoRevEvent.Set();
		}

		private void QueryCurrentAdressName(string str_Information)
		{
			int num = str_Information.IndexOf(Resources.DevicePortName);
			if (num == -1)
			{
				return;
			}
			// An error after the name marker skips this device: the buffer is cleared and the
			// worker moves on to the next address.
			if (str_Information.IndexOf(Resources.DeviceErrorFlag, num) != -1)
			{
				this._RecStringBuilder.Remove(0, this._RecStringBuilder.Length);
				this.m_AutoRevEvent.Set();
				return;
			}
			int num2 = str_Information.IndexOf(Resources.LoadZigbee, num);
			if (num2 == -1)
			{
				return;
			}
			Match matchName = Regex.Match(str_Information.Substring(num, num2 - num), Resources.NameWithQuotationMarks, RegexOptions.Compiled);
			if (matchName.Success && this.IsHandleCreated)
			{
				// Invoke is synchronous, so the list item and portNamList entry exist before the
				// worker is released below.
				this.Invoke(new EventHandler(delegate
				{
					ListViewItem listViewItem = new ListViewItem();
					string text = matchName.Value;
					if (text.Contains(Resources.InvalidNameFlag))
					{
						text = Resources.UnknownDeviceName;
					}
					listViewItem.Text = text;
					listViewItem.Tag = this.CurrentAdress;
					this.listView1.Items.Add(listViewItem);
					// Selecting the new item raises listView1_SelectedIndexChanged, which sets
					// CurrentAdress from its tag and so enables Connect.
					this.listView1.Items[this.listView1.Items.Count - 1].Selected = true;
					BluetoothItems bluetoothItems = new BluetoothItems();
					bluetoothItems.Adress = this.CurrentAdress;
					bluetoothItems.Name = text;
					this.portNamList.Add(bluetoothItems);
				}));
			}
			this._RecStringBuilder.Remove(0, this._RecStringBuilder.Length);
			if (this.IsHandleCreated)
			{
				this.Invoke(new EventHandler(delegate
				{
					if (this.listView1.SelectedItems.Count > 0)
					{
						this.CurrentAdress = this.listView1.SelectedItems[0].Tag.ToString();
					}
					this.IsOperable = true;
				}));
			}
			this.m_AutoRevEvent.Set();
		}

		private void HandleBlueToothMsg(string str)
		{
			int num = str.IndexOf(Resources.SetDeviceRole);
			if (num == -1)
			{
				return;
			}
			if (str.IndexOf(Resources.ConnectReplyFlag, num) != -1)
			{
				this.ShowPromptMessage(Resources.ConnectReplyPrompt);
				this._RecStringBuilder.Remove(0, this._RecStringBuilder.Length);
				// After the connect reply, the buffer is reset to just the command text so the
				// anchor search above still succeeds on later chunks.
				this._RecStringBuilder.Append(Resources.SetDeviceRole);
			}
			if (str.IndexOf(Resources.DeviceErrorFlag, num) != -1)
			{
				this.ShowPromptMessage(Resources.DeviceErrorPrompt);
				this._RecStringBuilder.Remove(0, this._RecStringBuilder.Length);
			}
			// The end flag completes the exchange: the buffer is cleared and the buttons are
			// restored on the UI thread.
			if (str.IndexOf(Resources.ConnectEndFlag, num) == -1)
			{
				return;
			}
			this.ShowPromptMessage(Resources.ConnectEndPrompt);
			this._RecStringBuilder.Remove(0, this._RecStringBuilder.Length);
			if (this.IsHandleCreated)
			{
				this.Invoke(new EventHandler(this.ResetOperable));
			}
		}

		private void HandleTestReply(string str)
		{
			int num = str.IndexOf(Resources.SetZigbeeRecvFlag);
			if (num == -1)
			{
				return;
			}
			// Only an error after the echoed test command changes state; a reply without it leaves
			// IsConnecting true, which TestCommand reads as success.
			if (str.IndexOf(Resources.CommandErrorFlag, num) != -1)
			{
				this.IsConnecting = false;
				this._RecStringBuilder.Remove(0, this._RecStringBuilder.Length);
			}
		}

		private void comboBox_PortSelect_SelectedIndexChanged(object sender, EventArgs e)
		{
			string name = "";
			// Index 0 maps to Resources.COM1 and any other index to Resources.COM2; the rate is
			// fixed at 19200 on both the port and the BaudRate property.
			if (this.comboBox_PortSelect.SelectedIndex == 0)
			{
				name = Resources.COM1;
			}
			else
			{
				name = Resources.COM2;
			}
			this.ReceiveDataSerialPort.PortName = name;
			this.PortName = name;
			this.ReceiveDataSerialPort.BaudRate = 19200;
			this.BaudRate = 19200;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Control text, size and position come from the form's resources; this method also
		/// attaches every event handler used above.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(BlueTooths));
			this.btnExit = new Button();
			this.btnStop = new Button();
			this.btnConnect = new Button();
			this.btnSearch = new Button();
			this.label1 = new Label();
			this.listView1 = new ListView();
			this.lbPromptMsgTxt = new Label();
			this.btnOpen = new Button();
			this.comboBox_PortSelect = new ComboBox();
			this.label2 = new Label();
			this.SuspendLayout();
			this.btnExit.DialogResult = DialogResult.Yes;
			resources.ApplyResources(this.btnExit, "btnExit");
			this.btnExit.Name = "btnExit";
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new EventHandler(this.btnExit_Click);
			resources.ApplyResources(this.btnStop, "btnStop");
			this.btnStop.Name = "btnStop";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new EventHandler(this.btnStop_Click);
			resources.ApplyResources(this.btnConnect, "btnConnect");
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Tag = Resources.ButtonTag;
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Click += new EventHandler(this.btnConnect_Click);
			resources.ApplyResources(this.btnSearch, "btnSearch");
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Tag = Resources.ButtonTag;
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = View.List;
			this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
			this.lbPromptMsgTxt.ForeColor = SystemColors.ActiveCaption;
			resources.ApplyResources(this.lbPromptMsgTxt, "lbPromptMsgTxt");
			this.lbPromptMsgTxt.Name = "lbPromptMsgTxt";
			resources.ApplyResources(this.btnOpen, "btnOpen");
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
			this.comboBox_PortSelect.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_PortSelect, "comboBox_PortSelect");
			this.comboBox_PortSelect.Name = "comboBox_PortSelect";
			this.comboBox_PortSelect.SelectedIndexChanged += new EventHandler(this.comboBox_PortSelect_SelectedIndexChanged);
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBox_PortSelect);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.lbPromptMsgTxt);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "BlueTooths";
			this.FormClosing += new FormClosingEventHandler(this.BlueTooths_FormClosing);
			this.Load += new EventHandler(this.BlueTooths_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void ShowOpenPortFailed(object sender, EventArgs e)
		{
			this.lbPromptMsgTxt.Text = Resources.OpenPortFailed;
		}

		private void ShowSearchPortFailed(object sender, EventArgs e)
		{
			this.lbPromptMsgTxt.Text = Resources.OpenPortFailed;
		}

		/// <summary>
		/// Runs on the UI thread after the connection end flag, enabling Connect again for the
		/// selected address.
		/// </summary>
		private void ResetOperable(object sender, EventArgs e)
		{
			this.btnConnect.Enabled = true;
			this.IsOperable = true;
		}
	}
}
