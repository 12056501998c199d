/*
 * Drives a Bluetooth module attached to a serial port from a WinForms dialog. On load it reads the
 * port name and baud rate from a settings file, loads remembered devices from a list file, and
 * opens the port on a one-shot timer. Search and Connect write command lines to the port and set a
 * LinkState. serialPort_DataReceived then parses the accumulated receiveBuffer as a state machine:
 * it collects new addresses, reads each one's name in turn, and retries a connect until it
 * succeeds or fails. UI changes from that thread go through Invoke, and status text reaches
 * messageLabel through short-lived threads that read the shared message field.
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
namespace DeviceConnect
{
 public class BlueTooth : Form
 {
 private delegate void SetTextHandler(string s);

 /// <summary>
 /// Only Searching, ReadingName and Connecting are parsed by serialPort_DataReceived; in Idle and
 /// Connected it returns without reading the port.
 /// </summary>
 private enum LinkState
 {
  Idle,
  Searching,
  ReadingName,
  Connecting,
  Connected
 }
 
 /// <summary>
 /// New addresses from the current search that are not in devices, in the order found; the name
 /// query always targets index 0.
 /// </summary>
 private List<string> foundAddresses;
 
 private List<BluetoothItem> devices;
 
 /// <summary>
 /// Holds raw port text across DataReceived events until a complete reply can be found; it is
 /// cleared or trimmed once a section is consumed.
 /// </summary>
 private StringBuilder receiveBuffer;
 
 private BluetoothItem currentDevice;
 
 private string reply;
 
 private LinkState state;
 
 /// <summary>
 /// Counts connect attempts that ended on the retry marker; one initial attempt plus up to 8
 /// resends are made, and the ninth failure gives up.
 /// </summary>
 private int retryCount;
 
 private Thread messageThread;
 
 /// <summary>
 /// Assigned only in openTimer_Tick, so ShowMessage depends on that tick having run first.
 /// </summary>
 private SetTextHandler showMessage;
 
 /// <summary>
 /// Text the next ShowMessage thread displays; the thread reads it when it runs, not when it is
 /// created.
 /// </summary>
 private string message;
 
 /// <summary>
 /// Once 30000 ms have passed since this tick without a search reply, a timeout message is shown.
 /// </summary>
 private int searchStartTick;
 
 /// <summary>
 /// Shared by the one-second drain loops and by the per-second search counter in DataReceived.
 /// </summary>
 private int lastTick;
 
 private int searchSeconds;
 
 /// <summary>
 /// Total new addresses at the start of name reading, used for "n of m" progress text.
 /// </summary>
 private int foundCount;
 
 private string comName;

 private IContainer components;

 private ListBox deviceListBox;

 private Label portLabel;

 private Button searchButton;

 private Button connectButton;

 private Button stopButton;

 private Button exitButton;

 private Label messageLabel;

 private SerialPort serialPort;

 private System.Windows.Forms.Timer connectTimer;

 private System.Windows.Forms.Timer openTimer;

 public string ComName => comName;

 public BlueTooth()
 {
  foundAddresses = new List<string>();
  devices = new List<BluetoothItem>();
  receiveBuffer = new StringBuilder(2048);
  reply = string.Empty;
  message = "";
  comName = LoadString(378);
  InitializeComponent();
  StartPosition = FormStartPosition.CenterScreen;
 }

 private static string LoadString(int id)
 {
  return (string)DeviceConnect.BlueToothStrings.Get(id);
 }

 /// <summary>
 /// The port settings must be applied before openTimer fires, because openTimer_Tick opens
 /// serialPort with them. List items are added in devices order, so a SelectedIndex is also an
 /// index into devices.
 /// </summary>
 private void BlueTooth_Load(object sender, EventArgs e)
 {
  messageLabel.Text = "";
  // Stays 19200 when the settings file is missing or has no lines.
  int baudRate = 19200;
  ReadPortSettings(Application.StartupPath + LoadString(390), ref comName, ref baudRate);
  serialPort.PortName = comName;
  serialPort.BaudRate = baudRate;
  portLabel.Text = Properties.Resources.iq6koxffqa() + LoadString(422) + comName + LoadString(450) + baudRate.ToString();
  LoadDevices(Application.StartupPath + LoadString(456), devices);
  for (int i = 0; i < devices.Count; i++)
  {
   deviceListBox.Items.Add(devices[i].Alias);
  }
  if (devices.Count <= 0)
  {
   connectButton.Enabled = false;
  }
  openTimer.Start();
 }

 /// <summary>
 /// Runs on the UI thread. It sends one command and discards every reply for about a second, then
 /// sends the search command and leaves parsing to DataReceived in the Searching state.
 /// </summary>
 private void searchButton_Click(object sender, EventArgs e)
 {
  deviceListBox.Items.Clear();
  devices.Clear();
  receiveBuffer.Remove(0, receiveBuffer.Length);
  Cursor.Current = Cursors.WaitCursor;
  searchButton.Enabled = false;
  connectButton.Enabled = false;
  stopButton.Enabled = false;
  serialPort.Write(LoadString(508) + Environment.NewLine);
  lastTick = Environment.TickCount;
  // Busy-waits about 1000 ms, pumping messages with DoEvents so the form stays responsive, and
  // throws away whatever arrives.
  do
  {
   Application.DoEvents();
   if (serialPort.BytesToRead >= 1)
   {
    serialPort.ReadExisting();
   }
  }
  while (Math.Abs(Environment.TickCount - lastTick) <= 1000);
  foundAddresses.Clear();
  // Set after the drain, so while draining DataReceived still sees the earlier state and does not
  // treat drained replies as search output.
  state = LinkState.Searching;
  serialPort.Write(LoadString(524) + Environment.NewLine);
  searchStartTick = Environment.TickCount;
  lastTick = Environment.TickCount;
  searchSeconds = 0;
  message = Properties.Resources.y0RAksWwEo();
  messageThread = new Thread(ShowMessage);
  messageThread.Start();
  stopButton.Enabled = true;
 }

 /// <summary>
 /// Runs on a worker thread and marshals the current message to the label through the showMessage
 /// delegate.
 /// </summary>
 private void ShowMessage()
 {
  messageLabel.Invoke(showMessage, new object[1]
  {
   message
  });
 }

 /// <summary>
 /// Drains replies for a second, clears every connected flag and list marker, then sends the
 /// connect command with the selected address; DataReceived in Connecting decides the outcome.
 /// </summary>
 private void connectButton_Click(object sender, EventArgs e)
 {
  try
  {
   if (deviceListBox.Items.Count == 0)
   {
    return;
   }
   if (deviceListBox.SelectedIndex == -1)
   {
    return;
   }
   serialPort.Write(LoadString(508) + Environment.NewLine);
   lastTick = Environment.TickCount;
   do
   {
    Application.DoEvents();
    if (serialPort.BytesToRead >= 1)
    {
     serialPort.ReadExisting();
    }
   }
   while (Math.Abs(Environment.TickCount - lastTick) <= 1000);
   currentDevice = devices[deviceListBox.SelectedIndex];
   for (int i = 0; i < devices.Count; i++)
   {
    devices[i].IsConnectedNow = false;
   }
   for (int i = 0; i < deviceListBox.Items.Count; i++)
   {
    // An item counts as marked when the marker text appears after its first character; its last 5
    // characters are then cut off.
    int markerIndex = deviceListBox.Items[i].ToString().IndexOf(LoadString(542) + Properties.Resources.J3rualKiQX() + LoadString(548));
    string item = deviceListBox.Items[i].ToString();
    if (markerIndex >= 1)
    {
     deviceListBox.Items[i] = item.Substring(0, item.Length - 5);
    }
   }
   Cursor.Current = Cursors.WaitCursor;
   searchButton.Enabled = false;
   connectButton.Enabled = false;
   stopButton.Enabled = true;
   foundAddresses.Clear();
   state = LinkState.Connecting;
   receiveBuffer.Remove(0, receiveBuffer.Length);
   retryCount = 0;
   message = Properties.Resources.RMDuRO0J4B();
   messageThread = new Thread(ShowMessage);
   messageThread.Start();
   serialPort.Write(LoadString(554) + currentDevice.Address + Environment.NewLine);
   connectTimer.Start();
  }
  catch (Exception ex)
  {
   // Any failure, such as writing to a port that is not open, is reported only by its stack trace.
   MessageBox.Show(ex.StackTrace);
  }
 }

 /// <summary>
 /// Setting Idle makes DataReceived ignore later replies, which ends a search, name read or
 /// connect; a background thread clears the label.
 /// </summary>
 private void stopButton_Click(object sender, EventArgs e)
 {
  message = "";
  messageThread = new Thread(ShowMessage);
  messageThread.IsBackground = true;
  messageThread.Start();
  state = LinkState.Idle;
  Cursor.Current = Cursors.Default;
  connectButton.Enabled = (deviceListBox.SelectedIndex != -1);
  searchButton.Enabled = true;
  stopButton.Enabled = false;
  FlashSearchButton();
 }

 /// <summary>
 /// Blinks the search button three times, about 20 ms each, blocking the caller; Update forces the
 /// green paint because no messages are pumped between sleeps.
 /// </summary>
 private void FlashSearchButton()
 {
  Color backColor = searchButton.BackColor;
  for (int i = 0; i < 3; i++)
  {
   searchButton.BackColor = Color.LightGreen;
   searchButton.Update();
   Thread.Sleep(10);
   searchButton.BackColor = backColor;
   Thread.Sleep(10);
  }
 }

 /// <summary>
 /// FormClosing runs after Close and saves the device list.
 /// </summary>
 private void exitButton_Click(object sender, EventArgs e)
 {
  state = LinkState.Idle;
  stopButton_Click(new object(), new EventArgs());
  serialPort.Close();
  Close();
 }

 /// <summary>
 /// Each line is "port,baud", and each line overwrites both values, so the last line wins; a line
 /// without a comma or with a non-numeric baud rate throws.
 /// </summary>
 private void ReadPortSettings(string fileName, ref string portName, ref int baudRate)
 {
  if (!File.Exists(fileName))
  {
   portName = LoadString(378);
   baudRate = 19200;
   return;
  }
  StreamReader streamReader = new StreamReader(fileName, Encoding.Default);
  string text = streamReader.ReadLine();
  while (text != null)
  {
   string[] array = text.Split(',');
   portName = array[0];
   baudRate = int.Parse(array[1]);
   text = streamReader.ReadLine();
  }
  streamReader.Close();
 }

 private void BlueTooth_FormClosing(object sender, FormClosingEventArgs e)
 {
  string path = Application.StartupPath + LoadString(456);
  SaveDevices(path, devices);
  serialPort.Close();
 }

 /// <summary>
 /// An empty list writes nothing, so any earlier file is left as it was. Connected entries get an
 /// extra suffix.
 /// </summary>
 private void SaveDevices(string fileName, List<BluetoothItem> recordList)
 {
  if (recordList.Count <= 0)
  {
   return;
  }
  StreamWriter streamWriter = new StreamWriter(fileName, false, Encoding.Default);
  for (int i = 0; i < recordList.Count; i++)
  {
   if (recordList[i].IsConnectedNow)
   {
    streamWriter.WriteLine(recordList[i].Address + LoadString(564) + recordList[i].Alias + LoadString(570));
   }
   else
   {
    streamWriter.WriteLine(recordList[i].Address + LoadString(564) + recordList[i].Alias);
   }
  }
  streamWriter.Close();
 }

 /// <summary>
 /// Fields split on commas: 0 is the address, 1 the alias, and exactly three fields mark the device
 /// as connected. A missing file leaves the list untouched, and a line with fewer than two fields
 /// throws.
 /// </summary>
 private void LoadDevices(string fileName, List<BluetoothItem> recordList)
 {
  if (!File.Exists(fileName))
  {
   return;
  }
  recordList.Clear();
  StreamReader streamReader = new StreamReader(fileName, Encoding.Default);
  string text = streamReader.ReadLine();
  while (text != null)
  {
   BluetoothItem bluetoothItem = new BluetoothItem();
   string[] array = text.Split(',');
   bluetoothItem.Address = array[0];
   bluetoothItem.Alias = array[1];
   if (array.Length == 3)
   {
    bluetoothItem.IsConnectedNow = true;
   }
   recordList.Add(bluetoothItem);
   text = streamReader.ReadLine();
  }
  streamReader.Close();
 }

 /// <summary>
 /// Connect is enabled only in Idle or Connected with a valid index. In Connected, an item already
 /// showing the marker after its first character keeps Connect disabled; any other item enables it.
 /// </summary>
 private void deviceListBox_SelectedIndexChanged(object sender, EventArgs e)
 {
  int index = deviceListBox.SelectedIndex;
  if ((state == LinkState.Idle || state == LinkState.Connected) && index >= 0 && index <= deviceListBox.Items.Count - 1)
  {
   if (state != LinkState.Connected || deviceListBox.Items[index].ToString().IndexOf(Properties.Resources.J3rualKiQX()) < 1)
   {
    connectButton.Enabled = true;
    return;
   }
  }
  connectButton.Enabled = false;
 }

 /// <summary>
 /// Runs once, about 10 ms after load. Any non-empty line within about 105 ms is taken as a live
 /// link: the remembered connected device is selected and marked, and the state becomes Connected.
 /// Otherwise a command is sent and replies are drained for about 60 ms. The port is then reopened
 /// with the DataReceived handler.
 /// </summary>
 private void openTimer_Tick(object sender, EventArgs e)
 {
  // Stopped first so the open-and-probe sequence runs only once.
  openTimer.Stop();
  if (serialPort.IsOpen)
  {
   return;
  }
  try
  {
   serialPort.Open();
  }
  catch
  {
   // If the port cannot be opened, all three action buttons are disabled, leaving only Exit.
   MessageBox.Show(Properties.Resources.RVbpOCI9JX());
   searchButton.Enabled = false;
   connectButton.Enabled = false;
   stopButton.Enabled = false;
   return;
  }
  int startTick = Environment.TickCount;
  string response = "";
  do
  {
   if (serialPort.BytesToRead >= 1)
   {
    response += serialPort.ReadLine();
   }
  }
  while (response.Trim().Length < 1 && Math.Abs(Environment.TickCount - startTick) <= 105);
  if (response.Trim().Length >= 1)
  {
   for (int i = 0; i < devices.Count; i++)
   {
    if (devices[i].IsConnectedNow)
    {
     deviceListBox.SelectedIndex = i;
     deviceListBox.Items[i] = deviceListBox.Items[i]?.ToString() + Properties.Resources.J3rualKiQX();
     connectButton.Enabled = false;
     break;
    }
   }
   messageLabel.Text = Properties.Resources.H0CkjAB3xc();
   state = LinkState.Connected;
  }
  else
  {
   serialPort.Write(LoadString(578) + Environment.NewLine);
   lastTick = Environment.TickCount;
   do
   {
    Application.DoEvents();
    if (serialPort.BytesToRead >= 1)
    {
     serialPort.ReadExisting();
    }
   }
   while (Math.Abs(Environment.TickCount - lastTick) <= 60);
  }
  serialPort.Close();
  // Removing before adding keeps a single subscription even if this code runs again.
  serialPort.DataReceived -= serialPort_DataReceived;
  serialPort.DataReceived += serialPort_DataReceived;
  serialPort.Open();
  showMessage = SetMessage;
  // When no link was detected, the status depends on whether any devices were remembered.
  if (messageLabel.Text != Properties.Resources.H0CkjAB3xc())
  {
   if (devices.Count < 1)
   {
    message = Properties.Resources.wxJpXUaJRh();
   }
   else
   {
    message = Properties.Resources.jGCpMGmO1m();
   }
  }
  messageThread = new Thread(ShowMessage);
  messageThread.Start();
  searchButton.Enabled = true;
 }

 private void SetMessage(string s)
 {
  messageLabel.Text = s;
 }

 /// <summary>
 /// Runs on the SerialPort event thread, so UI work goes through Invoke. Each call appends all
 /// pending text and rescans the whole buffer, so a reply split across events is handled once its
 /// end marker arrives.
 /// </summary>
 private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
 {
  if (state == LinkState.Idle)
  {
   return;
  }
  if (state == LinkState.Connected)
  {
   return;
  }
  int start;
  int end;
  receiveBuffer.Append(serialPort.ReadExisting());
  string text = receiveBuffer.ToString();
  string section = string.Empty;
  switch (state)
  {
  case LinkState.Searching:
   // The seconds counter only advances when data arrives, and at most once per 1000 ms.
   if (Math.Abs(Environment.TickCount - lastTick) >= 1000)
   {
    lastTick = Environment.TickCount;
    searchSeconds++;
    Invoke(new EventHandler(delegate
    {
     message = Properties.Resources.Gx4ApZRaD2() + searchSeconds.ToString();
    }));
    messageThread = new Thread(ShowMessage);
    messageThread.Start();
   }
   // A section runs from the search command text to the terminator string; until both are present
   // the call returns and waits for more data.
   start = text.IndexOf(LoadString(524));
   if (start == -1)
   {
    if (Math.Abs(Environment.TickCount - searchStartTick) >= 30000)
    {
     Invoke(new EventHandler(delegate
     {
      message = Properties.Resources.wthAm79M4y();
     }));
     messageThread = new Thread(ShowMessage);
     messageThread.Start();
    }
    return;
   }
   end = text.IndexOf(LoadString(598), start);
   if (end == -1)
   {
    return;
   }
   section = text.Substring(start, end - start);
   // Each regex match is a candidate address; known devices are skipped and duplicates are
   // dropped.
   MatchCollection matches = Regex.Matches(section, LoadString(606), RegexOptions.Compiled);
   if (matches.Count == 0)
   {
    state = LinkState.Idle;
    Cursor.Current = Cursors.Default;
    try
    {
     Invoke(new EventHandler(delegate
     {
      connectButton.Enabled = false;
      searchButton.Enabled = true;
      stopButton.Enabled = false;
      FlashSearchButton();
     }));
    }
    catch
    {
    }
    return;
   }
   foreach (Match match in matches)
   {
    if (IsKnownDevice(match.Value))
    {
     continue;
    }
    if (!foundAddresses.Contains(match.Value))
    {
     foundAddresses.Add(match.Value);
    }
   }
   receiveBuffer.Remove(0, receiveBuffer.Length);
   if (foundAddresses.Count == 0)
   {
    state = LinkState.Idle;
    try
    {
     Invoke(new EventHandler(delegate
     {
      connectButton.Enabled = false;
      searchButton.Enabled = true;
      stopButton.Enabled = false;
      FlashSearchButton();
      Cursor.Current = Cursors.Default;
     }));
    }
    catch
    {
    }
    return;
   }
   // Example: three new addresses give foundCount 3, and the first name query is sent for
   // foundAddresses[0].
   state = LinkState.ReadingName;
   foundCount = foundAddresses.Count;
   Invoke(new EventHandler(delegate
   {
    message = Properties.Resources.D2kuX1Pgnd() + foundCount.ToString() + Properties.Resources.BuxpCT64gb();
   }));
   messageThread = new Thread(ShowMessage);
   messageThread.Start();
   try
   {
    Invoke(new EventHandler(delegate
    {
     stopButton.Enabled = true;
    }));
   }
   catch
   {
   }
   serialPort.Write(LoadString(634) + foundAddresses[0] + Environment.NewLine);
   return;
  case LinkState.ReadingName:
   start = text.IndexOf(LoadString(634) + foundAddresses[0]);
   if (start == -1)
   {
    return;
   }
   // Waits for the terminator for up to 7000 ms, or returns at once if Stop sets Idle.
   int waitStart = Environment.TickCount;
   end = text.IndexOf(LoadString(598), start);
   while (end < 1)
   {
    if (Math.Abs(Environment.TickCount - waitStart) >= 7000)
    {
     break;
    }
    if (state == LinkState.Idle)
    {
     return;
    }
    end = text.IndexOf(LoadString(598), start);
   }
   if (end != -1)
   {
    section = text.Substring(start, end - start);
    // A failed name match falls back to a fixed alias, so every address still gets a list entry.
    Match nameMatch = Regex.Match(section, LoadString(754), RegexOptions.Compiled);
    if (nameMatch.Success)
    {
     section = nameMatch.Value;
    }
    else
    {
     section = LoadString(828);
    }
    receiveBuffer.Remove(0, receiveBuffer.Length);
    try
    {
     // Adding to devices and the list box in one Invoke keeps their indices aligned; RemoveAt(0)
     // moves the query to the next address.
     Invoke(new EventHandler(delegate
     {
      BluetoothItem item = new BluetoothItem();
      item.Address = foundAddresses[0];
      item.Alias = section;
      devices.Add(item);
      deviceListBox.Items.Add(section);
      foundAddresses.RemoveAt(0);
     }));
    }
    catch
    {
    }
    if (foundAddresses.Count != 0)
    {
     Invoke(new EventHandler(delegate
     {
      Invoke(new EventHandler(delegate
      {
       // Example: foundCount 3 with 2 addresses left gives 3 − 2 + 1 = 2, the position of the
       // address now being queried.
       message = Properties.Resources.D2kuX1Pgnd() + foundCount.ToString() + Properties.Resources.ELiAhvXCmF() + (foundCount - foundAddresses.Count + 1).ToString() + Properties.Resources.XfNAD0Dyni();
      }));
     }));
     messageThread = new Thread(ShowMessage);
     messageThread.Start();
     serialPort.Write(LoadString(634) + foundAddresses[0] + Environment.NewLine);
     return;
    }
    try
    {
     Invoke(new EventHandler(delegate
     {
      // After the last name, the first item is selected if nothing is, so Connect can be enabled.
      if (deviceListBox.SelectedIndex == -1 && deviceListBox.Items.Count > 0)
      {
       deviceListBox.SelectedIndex = 0;
      }
      connectButton.Enabled = (deviceListBox.SelectedIndex != -1);
      searchButton.Enabled = true;
      stopButton.Enabled = false;
      FlashSearchButton();
      Invoke(new EventHandler(delegate
      {
       message = Properties.Resources.HTGk7dLqBe();
      }));
      messageThread = new Thread(ShowMessage);
      messageThread.Start();
     }));
    }
    catch
    {
    }
    state = LinkState.Idle;
    Cursor.Current = Cursors.Default;
    return;
   }
   // With no terminator, the other marker ends this address: the buffer is trimmed through it and
   // either the next address is queried or the search finishes.
   end = text.IndexOf(LoadString(654), start);
   if (end < 0)
   {
    return;
   }
   receiveBuffer.Remove(0, end + 10);
   if (foundAddresses.Count <= 1)
   {
    state = LinkState.Idle;
    Cursor.Current = Cursors.Default;
    try
    {
     Invoke(new EventHandler(delegate
     {
      connectButton.Enabled = (deviceListBox.SelectedIndex != -1);
      searchButton.Enabled = true;
      stopButton.Enabled = false;
      FlashSearchButton();
      Invoke(new EventHandler(delegate
      {
       message = Properties.Resources.HTGk7dLqBe();
      }));
      messageThread = new Thread(ShowMessage);
      messageThread.Start();
     }));
    }
    catch
    {
    }
    return;
   }
   foundAddresses.RemoveAt(0);
   serialPort.Write(LoadString(634) + foundAddresses[0] + Environment.NewLine);
   return;
  // Checked in order: two failure texts anywhere in the buffer, each ending as Idle with its own
  // message; then the success text after the connect command; then the retry marker.
  case LinkState.Connecting:
   start = text.IndexOf(LoadString(554) + currentDevice.Address);
   if (start == -1)
   {
    return;
   }
   end = text.IndexOf(LoadString(860), start);
   if (text.IndexOf(LoadString(878)) >= 0)
   {
    try
    {
     Invoke(new EventHandler(delegate
     {
      connectButton.Enabled = (deviceListBox.SelectedIndex != -1);
      searchButton.Enabled = true;
      stopButton.Enabled = false;
      FlashSearchButton();
     }));
    }
    catch
    {
    }
    state = LinkState.Idle;
    Invoke(new EventHandler(delegate
    {
     message = Properties.Resources.aD6uITApiC();
    }));
    messageThread = new Thread(ShowMessage);
    messageThread.Start();
    return;
   }
   if (text.IndexOf(LoadString(900)) >= 0)
   {
    try
    {
     Invoke(new EventHandler(delegate
     {
      connectButton.Enabled = (deviceListBox.SelectedIndex != -1);
      searchButton.Enabled = true;
      stopButton.Enabled = false;
      FlashSearchButton();
     }));
    }
    catch
    {
    }
    state = LinkState.Idle;
    Invoke(new EventHandler(delegate
    {
     message = Properties.Resources.YYupmZn6HO();
    }));
    messageThread = new Thread(ShowMessage);
    messageThread.Start();
    return;
   }
   if (end != -1)
   {
    retryCount = 0;
    try
    {
     Invoke(new EventHandler(delegate
     {
      stopButton.Enabled = false;
      searchButton.Enabled = true;
      // Connected is set on the UI thread, together with the device flag and the list marker that
      // SelectedIndexChanged and connectButton_Click look for.
      state = LinkState.Connected;
      devices[deviceListBox.SelectedIndex].IsConnectedNow = true;
      deviceListBox.Items[deviceListBox.SelectedIndex] = deviceListBox.Items[deviceListBox.SelectedIndex]?.ToString() + LoadString(542) + Properties.Resources.J3rualKiQX() + LoadString(548);
      Invoke(new EventHandler(delegate
      {
       message = Properties.Resources.XEZpyKNOth();
      }));
      messageThread = new Thread(ShowMessage);
      messageThread.Start();
     }));
    }
    catch
    {
    }
    return;
   }
   end = text.IndexOf(LoadString(654), start);
   if (end == -1)
   {
    return;
   }
   receiveBuffer.Remove(0, end + 10);
   // Example: the ninth retry marker makes retryCount 9, which exceeds 8, so no command is resent
   // and the state returns to Idle.
   retryCount++;
   if (retryCount <= 8)
   {
    serialPort.Write(LoadString(554) + currentDevice.Address + Environment.NewLine);
    return;
   }
   Cursor.Current = Cursors.Default;
   try
   {
    Invoke(new EventHandler(delegate
    {
     connectButton.Enabled = (deviceListBox.SelectedIndex != -1);
     searchButton.Enabled = true;
     stopButton.Enabled = false;
     FlashSearchButton();
    }));
   }
   catch
   {
   }
   state = LinkState.Idle;
   return;
  }
 }

 /// <summary>
 /// Exact, case-sensitive comparison against stored addresses.
 /// </summary>
 private bool IsKnownDevice(string Str)
 {
  foreach (BluetoothItem item in devices)
  {
   if (item.Address == Str)
   {
    return true;
   }
  }
  return false;
 }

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

 /// <summary>
 /// ReceivedBytesThreshold 2 raises DataReceived only once at least two bytes are waiting;
 /// openTimer fires 10 ms after Start, and ReadTimeout bounds ReadLine at 2000 ms.
 /// </summary>
 private void InitializeComponent()
 {
  components = new Container();
  ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(BlueTooth));
  deviceListBox = new ListBox();
  portLabel = new Label();
  searchButton = new Button();
  connectButton = new Button();
  stopButton = new Button();
  exitButton = new Button();
  messageLabel = new Label();
  serialPort = new SerialPort(components);
  connectTimer = new System.Windows.Forms.Timer(components);
  openTimer = new System.Windows.Forms.Timer(components);
  SuspendLayout();
  componentResourceManager.ApplyResources(deviceListBox, LoadString(914));
  deviceListBox.FormattingEnabled = true;
  deviceListBox.Name = LoadString(914);
  deviceListBox.SelectedIndexChanged += deviceListBox_SelectedIndexChanged;
  componentResourceManager.ApplyResources(portLabel, LoadString(940));
  portLabel.Name = LoadString(940);
  componentResourceManager.ApplyResources(searchButton, LoadString(966));
  searchButton.Name = LoadString(966);
  searchButton.UseVisualStyleBackColor = true;
  searchButton.Click += searchButton_Click;
  componentResourceManager.ApplyResources(connectButton, LoadString(988));
  connectButton.Name = LoadString(988);
  connectButton.UseVisualStyleBackColor = true;
  connectButton.Click += connectButton_Click;
  componentResourceManager.ApplyResources(stopButton, LoadString(1012));
  stopButton.Name = LoadString(1012);
  stopButton.UseVisualStyleBackColor = true;
  stopButton.Click += stopButton_Click;
  componentResourceManager.ApplyResources(exitButton, LoadString(1030));
  exitButton.Name = LoadString(1030);
  exitButton.UseVisualStyleBackColor = true;
  exitButton.Click += exitButton_Click;
  componentResourceManager.ApplyResources(messageLabel, LoadString(1048));
  messageLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
  messageLabel.Name = LoadString(1048);
  serialPort.BaudRate = 19200;
  serialPort.ReadTimeout = 2000;
  serialPort.ReceivedBytesThreshold = 2;
  connectTimer.Interval = 50;
  openTimer.Interval = 10;
  openTimer.Tick += openTimer_Tick;
  componentResourceManager.ApplyResources(this, LoadString(248));
  base.AutoScaleMode = AutoScaleMode.Font;
  base.Controls.Add(messageLabel);
  base.Controls.Add(exitButton);
  base.Controls.Add(stopButton);
  base.Controls.Add(connectButton);
  base.Controls.Add(searchButton);
  base.Controls.Add(portLabel);
  base.Controls.Add(deviceListBox);
  base.FormBorderStyle = FormBorderStyle.FixedSingle;
  base.MaximizeBox = false;
  base.MinimizeBox = false;
  base.Name = LoadString(1070);
  base.FormClosing += BlueTooth_FormClosing;
  base.Load += BlueTooth_Load;
  ResumeLayout(false);
 }
}
}
