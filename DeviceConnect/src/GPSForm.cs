/*
 * Lets the user choose a serial port, baud rate and GPS device type, open a GPS driver, and watch
 * its data as ASCII, hex or a decoded position summary, while also setting the antenna height. All
 * edits go into the form's gpsDevice, taken from the project's DeviceGPS by Clone(); the combo box
 * handlers write into it, buttonOpen_Click passes it to DeviceManager to open a driver, and
 * GPSForm_FormClosing stores it back in the project task and saves the project. Driver callbacks
 * arrive through OnData and the position's GetNewData event and are run on the form's thread with
 * Invoke before they touch controls. The positionReceived flag links the two: until a position
 * event arrives, raw-data callbacks drive the status label. The antenna height is kept directly on
 * the project's BoatShape, either typed in or returned by the wire-line and water-level dialogs.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DeviceConnect.Properties;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA;

namespace DeviceConnect
{
    public class GPSForm : Form
    {
        #region 成员变量

        /// <summary>
        /// 是否隐藏GNSS Antenna高度输入界面
        /// </summary>
        private bool hideGNSSAntenna = false;

        /// <summary>
        /// 连接的GPS驱动
        /// </summary>
        private QuadatiaGpsEx gpsDriver;
        /// <summary>
        /// 当前的GPS设置
        /// </summary>
        private GpsDevice gpsDevice;
        /// <summary>
        /// 当前的数据显示类型
        /// </summary>
        private MessageType showType;
        /// <summary>
        /// 表示是否已经收到定位数据
        /// </summary>
        private bool positionReceived;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBoxPort;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.ComboBox comboBoxBaudRate;
        private System.Windows.Forms.Label labelBaudRate;
        private System.Windows.Forms.ComboBox comboBoxDeviceType;
        private System.Windows.Forms.Label labelDeviceType;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label labelData;
        private System.Windows.Forms.RichTextBox richTextBoxData;
        private System.Windows.Forms.GroupBox groupBoxAntenna;
        private System.Windows.Forms.Label labelAntennaHeight;
        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.RadioButton radioButtonWireLine;
        private System.Windows.Forms.RadioButton radioButtonInput;
        private System.Windows.Forms.RadioButton radioButtonWaterLevel;
        private System.Windows.Forms.RadioButton radioButtonResult;
        private System.Windows.Forms.RadioButton radioButtonHex;
        private System.Windows.Forms.RadioButton radioButtonAscii;
        private System.Windows.Forms.NumericUpDown numericAntennaHeight;
        private System.Windows.Forms.Button buttonBaudRateTest;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button buttonPortSettings;

        #endregion


        #region 构造函数

        /// <summary>
        /// The driver made here uses default message type and communication values.
        /// buttonClose_Click and GPSForm_FormClosing unsubscribe from it and call Close without any
        /// check, so gpsDriver has to be non-null even if Open is never clicked. gpsDevice is the
        /// Clone() result, so combo box edits are made on it and reach the project only in
        /// GPSForm_FormClosing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GPSForm()
        {
            // 加载设计的代码
            this.InitializeComponent();
            // 创建默认的GPS驱动
            this.gpsDriver = (QuadatiaGpsEx)QuadatiaGpsFactoryEx.CreateQuadatiaGps(default(GpsMessageType), default(QuadatiaCommunication));
            // 设置当前GPS设置
            this.gpsDevice = (GpsDevice)HiMaxSys.ProjectTask.DeviceGPS.Clone();
            // 默认的数据显示模式为ASCII码
            this.showType = MessageType.AscII;
        }

        #endregion


        #region 公共方法

        /// <summary>
        /// The designer's components container, which holds the tool tip, is disposed only on an
        /// explicit dispose and not when called from a finalizer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// 是否隐藏GNSS Antenna高度输入界面
        /// </summary>
        public bool HideGNSSAntenna
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return hideGNSSAntenna; }
            // Only a true value calls UpdateAntennaLayout. Setting false later leaves the group
            // box as it is. LoadPortNames reads this property during Load, so it must be set
            // before the form loads to change the port list.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.hideGNSSAntenna = value;
                if (this.hideGNSSAntenna)
                {
                    this.UpdateAntennaLayout(this.hideGNSSAntenna);
                }
            }
        }

        /// <summary>
        /// Hides the antenna group box and stretches the data box over the freed space. It starts
        /// 10 px below labelBaudRate and ends 5 px above radioButtonAscii, and its width runs from
        /// labelBaudRate's left edge to buttonPortSettings's right edge. Example: labelBaudRate at
        /// (10,40) with height 20, buttonPortSettings at X=300 with width 80, and radioButtonAscii
        /// at Y=400 give location (10,70) and size (370,335).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateAntennaLayout(bool hide)
        {
            this.groupBoxAntenna.Visible = !hide;
            this.richTextBoxData.Location = new Point(labelBaudRate.Location.X, labelBaudRate.Location.Y + labelBaudRate.Height + 10);
            this.richTextBoxData.Size =
                new Size(buttonPortSettings.Location.X - labelBaudRate.Location.X + buttonPortSettings.Width,
                    radioButtonAscii.Location.Y - labelBaudRate.Location.Y - labelBaudRate.Height - 5);
        }

        #region 保护函数

        /// <summary>
        /// The lists are filled before any selection is made, because setting SelectedIndex needs
        /// the items to be there already. Port and baud rate are selected later in GPSForm_Shown;
        /// only the device type is selected here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GPSForm_Load(object sender, EventArgs e)
        {
            this.LoadPortNames();
            this.LoadBaudRates();
            this.LoadDeviceTypes();
            this.ShowAntennaHeight();

            // Setting SelectedIndex raises comboBoxDeviceType_SelectedIndexChanged, which writes
            // the type back into gpsDevice. A saved type outside the list throws, and the catch
            // falls back to the first entry.
            try { this.comboBoxDeviceType.SelectedIndex = (int)HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPS.DeviceType; }
            catch { this.comboBoxDeviceType.SelectedIndex = 0; }
            // 激活GPS设置
            this.buttonOpen.Enabled = true;
            this.buttonClose.Enabled = false;
        }

        #endregion


        /// <summary>
        /// The order of the list is fixed because comboBoxPort_SelectedIndexChanged maps by index.
        /// In hidden mode there is one fixed entry at index 0; otherwise there are three fixed
        /// entries at indexes 0 to 2. The system's serial port names follow. Example: not hidden,
        /// with COM1 and COM3 present, COM1 is at index 3 and COM3 at index 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPortNames()
        {
            string[] names = SerialPort.GetPortNames();

            this.comboBoxPort.BeginUpdate();
            this.comboBoxPort.Items.Clear();

            if (this.HideGNSSAntenna)
            {
                this.comboBoxPort.Items.Add(Resources.hkuumXou4K);
            }
            if (!this.HideGNSSAntenna)
            {
                this.comboBoxPort.Items.Add(Resources.UHRACHhIdr);
                this.comboBoxPort.Items.Add(Resources.dy5ki8q38S);
                this.comboBoxPort.Items.Add(Resources.tP0kMo4FkZ);
            }

            foreach (string name in names)
            {
                this.comboBoxPort.Items.Add(name);
            }

            this.comboBoxPort.EndUpdate();
        }

        /// <summary>
        /// The items are boxed ints. comboBoxBaudRate_SelectedIndexChanged casts the selection back
        /// to int, and GPSForm_Shown matches the saved BaudRate against these values by equality.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadBaudRates()
        {
            this.comboBoxBaudRate.BeginUpdate();
            this.comboBoxBaudRate.Items.Clear();
            this.comboBoxBaudRate.Items.Add(4800);
            this.comboBoxBaudRate.Items.Add(9600);
            this.comboBoxBaudRate.Items.Add(19200);
            this.comboBoxBaudRate.Items.Add(38400);
            this.comboBoxBaudRate.Items.Add(57600);
            this.comboBoxBaudRate.Items.Add(115200);
            this.comboBoxBaudRate.EndUpdate();
        }

        /// <summary>
        /// Each entry's Obj is its own position in GpsDevice.GpsType, so the item index equals the
        /// stored DeviceType value; GPSForm_Load relies on this. One more entry is added with Obj
        /// equal to GpsType.Length. Example: with four types, the items carry Obj 0 to 3, plus a
        /// last item with Obj 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadDeviceTypes()
        {
            this.comboBoxDeviceType.BeginUpdate();
            this.comboBoxDeviceType.Items.Clear();
            for (int i = 0; i < GpsDevice.GpsType.Length; i++)
            {
                DeviceTypeIndex index = new DeviceTypeIndex();
                index.Type = (string)GpsDevice.GpsType[i];
                index.Obj = i;
                this.comboBoxDeviceType.Items.Add(index);
            }
            this.comboBoxDeviceType.Items.Add(new DeviceTypeIndex(GpsDevice.GpsType.Length, Resources.OrYpFEeCuw));
            this.comboBoxDeviceType.EndUpdate();
        }

        /// <summary>
        /// Writes the project's antenna height into the box's Text with two decimals, for example
        /// 1.5 becomes "1.50". Both dialog handlers call this after they change the height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAntennaHeight()
        {
            this.numericAntennaHeight.Text = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight.ToString("0.00");
        }

        #region 事件处理

        /// <summary>
        /// The Bluetooth address is cleared on every port change, so gpsDriver_OnData only handles
        /// Bluetooth replies when the Bluetooth dialog was just confirmed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboBoxPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            HCollector.DataSturct.HiMaxSys.BlutoothAdress = string.Empty;
            if (this.HideGNSSAntenna)
            {
                if (this.comboBoxPort.SelectedIndex == 0)
                {
                    this.gpsDevice.PortName = Resources.hkuumXou4K;
                }
                else
                {
                    this.gpsDevice.PortName = (string)this.comboBoxPort.SelectedItem;
                }
                return;
            }

            // In normal mode, indexes 0 and 1 set the fixed names that buttonOpen_Click refuses,
            // index 2 opens the Bluetooth picker, and any later index uses the system port name as
            // shown in the list.
            if (this.comboBoxPort.SelectedIndex == 0)
            {
                this.gpsDevice.PortName = Resources.UHRACHhIdr;
            }
            else if (this.comboBoxPort.SelectedIndex == 1)
            {
                this.gpsDevice.PortName = Resources.dy5ki8q38S;
            }
            else if (this.comboBoxPort.SelectedIndex == 2)
            {
                // The dialog receives the current port name. If it does not return Yes, PortName
                // keeps its old value and the address stays empty.
                BlueTooths blueToothsForm = new BlueTooths(gpsDevice.PortName);
                if (blueToothsForm.ShowDialog() == DialogResult.Yes)
                {
                    this.gpsDevice.PortName = blueToothsForm.PortName;
                    HCollector.DataSturct.HiMaxSys.BlutoothAdress = blueToothsForm.CurrentAdress;
                }
            }
            else
            {
                this.gpsDevice.PortName = (string)this.comboBoxPort.SelectedItem;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboBoxBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.gpsDevice.BaudRate = (int)this.comboBoxBaudRate.SelectedItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboBoxDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Obj holds the index given in LoadDeviceTypes, which is stored as the device type.
            this.gpsDevice.DeviceType = (int)((DeviceTypeIndex)this.comboBoxDeviceType.SelectedItem).Obj;
        }

        /// <summary>
        /// positionReceived is reset so that, until the first fix arrives, the status label follows
        /// the raw data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            this.positionReceived = false;
            if (this.gpsDevice.PortName == Resources.UHRACHhIdr || this.gpsDevice.PortName == Resources.dy5ki8q38S)
            {
                MessageBox.Show(Resources.z9BpSOtkGw, Resources.DA3Al51br6, MessageBoxButtons.OK);
                return;
            }
            // 创建GPS驱动
            this.gpsDriver = (QuadatiaGpsEx)DeviceManager.OpenQuadatiaGps(this.gpsDevice, default(QuadatiaCommunication));
            // Handlers are attached only when the port opened. Otherwise the method returns with
            // the settings controls still enabled, so the user can change them and try again.
            if (this.gpsDriver.Comm.IsOpen == true)
            {
                this.gpsDriver.OnData += this.gpsDriver_OnData;
                this.gpsDriver.DataAnalyzer.Msg.Position.GetNewData += this.Position_GetNewData;
            }
            else
            {
                return;
            }
            // 禁用GPS串口设置
            this.comboBoxBaudRate.Enabled = false;
            this.comboBoxPort.Enabled = false;
            this.comboBoxDeviceType.Enabled = false;
            this.buttonOpen.Enabled = false;
            // 激活关闭按钮
            this.buttonClose.Enabled = true;
        }

        /// <summary>
        /// Also called by radioButtonWaterLevel_Click and buttonBaudRateTest_Click, which release
        /// the port this way before opening their own dialogs. Removing a handler that was never
        /// added does nothing in C#, so this also runs against the default driver.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // 激活GPS设置
            this.comboBoxBaudRate.Enabled = true;
            this.comboBoxPort.Enabled = true;
            this.comboBoxDeviceType.Enabled = true;
            this.buttonOpen.Enabled = true;
            // 禁用关闭按钮
            this.buttonClose.Enabled = false;
            // 释放打开的GPS设备
            this.gpsDriver.OnData -= this.gpsDriver_OnData;
            this.gpsDriver.DataAnalyzer.Msg.Position.GetNewData -= this.Position_GetNewData;
            this.gpsDriver.Close();
        }

        /// <summary>
        /// Runs on every close, whether or not a port was opened. Detaching from the driver comes
        /// first, so no callback calls Invoke on a closing form. The working settings are then
        /// stored in the project and written to CurrentProjectPath.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GPSForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 关闭打开的GPS设备
            this.gpsDriver.OnData -= this.gpsDriver_OnData;
            this.gpsDriver.DataAnalyzer.Msg.Position.GetNewData -= this.Position_GetNewData;
            this.gpsDriver.Close();
            // 记录新的设置
            HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPS = (GpsDevice)this.gpsDevice.Clone();
            // 保存工程参数
            HCollector.DataSturct.HiMaxSys.ProjectTask.SaveParam(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radioButtonInput_CheckedChanged(object sender, EventArgs e)
        {
            this.numericAntennaHeight.Enabled = this.radioButtonInput.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radioButtonWireLine_CheckedChanged(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radioButtonWaterLevel_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Receives the decoded data together with the raw bytes of each chunk. While a Bluetooth
        /// address is set, every chunk is also checked as ASCII text for the module's replies. In
        /// Result mode the text box is left alone here, because Position_GetNewData writes it.
        /// IsHandleCreated is checked because Invoke needs a window handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gpsDriver_OnData(GpsDataEx data, byte[] commData)
        {
            if (HCollector.DataSturct.HiMaxSys.BlutoothAdress != string.Empty)
            {
                string text = this.ToAscii(commData);
                this.ConnectBluetooth(text, HCollector.DataSturct.HiMaxSys.BlutoothAdress);
            }
            if (this.showType != MessageType.Result && this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                    {
                        this.richTextBoxData.AppendText(this.FormatMessage(this.showType, data, commData));
                        // Moving the caret to the end and scrolling keeps the newest data in view.
                        this.richTextBoxData.SelectionStart = this.richTextBoxData.Text.Length;
                        this.richTextBoxData.ScrollToCaret();
                        // This runs only until Position_GetNewData sets positionReceived; after
                        // that, that handler owns the status label.
                        if (!this.positionReceived)
                        {
                            this.ShowPositionState(data.Position.GetNew);
                        }
                    }));
            }
        }

        /// <summary>
        /// Any nonzero state from CheckBluetoothReply, including "header not found", writes the
        /// address to the open port with a newline before and after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnectBluetooth(string text, string address)
        {
            int state = 0;
            this.CheckBluetoothReply(text, out state);
            if (state != 0)
            {
                this.gpsDriver.Comm.Write(Environment.NewLine + address + Environment.NewLine);
            }
        }

        /// <summary>
        /// Returns 1 when the header text is missing. Otherwise each reply is searched for from the
        /// header onward, and later checks overwrite earlier ones. secondReply and thirdReply come
        /// from the same resource, so a match there ends at 3. A resetReply after the header forces
        /// 0, which suppresses the write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckBluetoothReply(string text, out int state)
        {
            string header = Resources.OrYpFEeCuw, resetReply = Resources.zpSuTJOpV8, secondReply = Resources.qZOEA8WBE2, thirdReply = Resources.qZOEA8WBE2;
            state = 0;
            int index = text.IndexOf(header);
            if (index == -1)
            {
                state = 1;
                return;
            }
            if (text.IndexOf(secondReply, index) != -1)
            {
                state = 2;
            }
            if (text.IndexOf(thirdReply, index) != -1)
            {
                state = 3;
            }
            if (text.IndexOf(resetReply, index) != -1)
            {
                state = 0;
            }
        }

        /// <summary>
        /// Once this runs, raw-data callbacks stop updating the status label. The decoded message
        /// is read from the driver's analyzer; the point argument is not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Position_GetNewData(QUADATIA.CommunicationLibrary.GpsPoint point)
        {
            this.positionReceived = true;
            GpsDataEx data = this.gpsDriver.DataAnalyzer.Msg;
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                    {
                        // A fix time earlier than the fixed cutoff date turns the status red; any
                        // later time turns it lime.
                        bool invalidTime = data.Time.Data.CompareTo(new DateTime(2013, 1, 1)) < 0;
                        if (invalidTime)
                        {
                            this.labelStatus.Text = Resources.zpSuTJOpV8;
                            this.labelStatus.ForeColor = Color.Red;
                        }
                        else
                        {
                            this.labelStatus.Text = Resources.v84u2EUj8n;
                            this.labelStatus.ForeColor = Color.Lime;
                        }
                        // The status is updated in every mode, but the text box is filled only in
                        // Result mode.
                        if (this.showType != MessageType.Result)
                        {
                            return;
                        }
                        int start = this.richTextBoxData.Text.Length;
                        // commData is null here. That works only because FormatMessage ignores it
                        // for Result, and the line above returns for every other mode.
                        string s = this.FormatMessage(this.showType, data, null);
                        this.richTextBoxData.AppendText(s);
                        this.richTextBoxData.ScrollToCaret();
                        // For a valid time the caret is moved past the appended summary, and
                        // nothing is coloured.
                        if (!invalidTime)
                        {
                            this.richTextBoxData.SelectionStart = start + s.Length;
                            return;
                        }
                        // s opens with a line break, so searching for '\r' from index 1 finds the
                        // end of the time line. The selection starts one character into the
                        // appended text and is end - 1 long, so it spans that line. It is then
                        // painted red. If end is 2 or less there is no time text, and only the
                        // current selection colour changes.
                        int end = s.IndexOf('\r', 1);
                        if (end > 2)
                        {
                            this.richTextBoxData.Select(start + 1, end - 1);
                        }
                        this.richTextBoxData.SelectionColor = Color.Red;
                    }));
            }
        }

        /// <summary>
        /// Used only before the first position event. Lime means the driver reports new position
        /// data, and red means it does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowPositionState(bool hasNewData)
        {
            if (hasNewData)
            {
                this.labelStatus.Text = Resources.v84u2EUj8n;
                this.labelStatus.ForeColor = Color.Lime;
            }
            else
            {
                this.labelStatus.Text = Resources.j3AurSSQSr;
                this.labelStatus.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Result uses only the decoded data, while ASCII and Hex use only the raw bytes. Any other
        /// type falls back to ASCII.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatMessage(MessageType type, GpsDataEx data, byte[] commData)
        {
            switch (type)
            {
                case MessageType.Result:
                    {
                        return this.ToResult(data);
                    }
                case MessageType.AscII:
                    {
                        return this.ToAscii(commData);
                    }
                case MessageType.Hex:
                    {
                        return this.ToHex(commData);
                    }
                default:
                    return this.ToAscii(commData);
            }
        }

        /// <summary>
        /// Several position types share one text. DiffPos, the smoothed pseudo-range type and every
        /// unlisted value all return Resources.QxJphfyFoL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPositionTypeText(GpsPositionType positionType)
        {
            switch (positionType)
            {
                case GpsPositionType.NoPos:
                    {
                        return Resources.tVouykrPbh;
                    }
                case GpsPositionType.GpsPos:
                case GpsPositionType.SPP:
                case GpsPositionType.WAAS:
                    {
                        return Resources.h92u7bRvLS;
                    }
                case GpsPositionType.PPS:
                    {
                        return Resources.tErA1wF4XG;
                    }
                case GpsPositionType.PPP:
                    {
                        return Resources.nZKAwaSswP;
                    }
                case GpsPositionType.FloatHatch:
                    {
                        return Resources.lShARsapNk;
                    }
                case GpsPositionType.IntegerHatch:
                    {
                        return Resources.LkZAXZhW0o;
                    }
                case GpsPositionType.IonosphericModelSmoothPseudoRange:
                case GpsPositionType.DiffPos:
                    {
                        return Resources.QxJphfyFoL;
                    }
                default:
                    {
                        return Resources.QxJphfyFoL;
                    }
            }
        }

        /// <summary>
        /// ASCII decoding turns each byte above 127 into '?'.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ToAscii(byte[] commData)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(System.Text.Encoding.ASCII.GetString(commData));
            return builder.ToString();
        }

        /// <summary>
        /// Each byte becomes two upper-case hex digits and a space. For example, {0x24, 0x0A} gives
        /// "24 0A ", and an empty array gives an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ToHex(byte[] commData)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < commData.Length; i++)
            {
                builder.Append(commData[i].ToString("X2") + " ");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds a blank line, then the fix time, then latitude and longitude converted from
        /// radians by multiplying by 180/π, with seven decimals. The height is H minus the
        /// project's antenna height, with three decimals and "m"; for example, H 35.2 with antenna
        /// 2.0 gives "33.200m". The position type text and TrackNum[0] come last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ToResult(GpsDataEx data)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine();
            builder.AppendLine(HCollector.DataSturct.Units.ToDateTime(data.Time.Data).ToString());
            builder.Append(Resources.OePp1PpHCf);
            builder.AppendLine((data.Position.Data.Blh84.B * 180 / Math.PI).ToString("0.0000000"));
            builder.Append(Resources.Kv0pUrJ3cm);
            builder.AppendLine((data.Position.Data.Blh84.L * 180 / Math.PI).ToString("0.0000000"));
            builder.Append(Resources.hknuCNRyfw);
            builder.AppendLine((data.Position.Data.Blh84.H - HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight).ToString("0.000m"));
            builder.Append(Resources.pMqAWc7820);
            builder.AppendLine(this.GetPositionTypeText(data.Position.Data.PositionType));
            builder.Append(Resources.P3oAb8kehI);
            builder.AppendLine(data.Position.Data.TrackNum[0].ToString());
            return builder.ToString();
        }

        /// <summary>
        /// CheckedChanged fires both for the button that loses the check and for the one that gains
        /// it. Only the newly checked button sets showType, and this applies to the three display
        /// handlers alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radioButtonAscii_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonAscii.Checked)
            {
                this.showType = MessageType.AscII;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radioButtonHex_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonHex.Checked)
            {
                this.showType = MessageType.Hex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radioButtonResult_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonResult.Checked)
            {
                this.showType = MessageType.Result;
            }
        }

        /// <summary>
        /// Gives the same result as radioButtonInput_CheckedChanged, run again on the click itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radioButtonInput_Click(object sender, EventArgs e)
        {
            if (this.radioButtonInput.Checked)
            {
                this.numericAntennaHeight.Enabled = true;
            }
            else
            {
                this.numericAntennaHeight.Enabled = false;
            }
        }

        /// <summary>
        /// The GPS port stays open here. On OK, the dialog's height goes straight into the
        /// project's BoatShape, and the box is then refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radioButtonWireLine_Click(object sender, EventArgs e)
        {
            if (this.radioButtonWireLine.Checked)
            {
                WireLineForm wireLineForm = new WireLineForm(HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight);
                if (wireLineForm.ShowDialog() == DialogResult.OK)
                {
                    HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = wireLineForm.AntennaHeight;
                    this.ShowAntennaHeight();
                }
            }
        }

        /// <summary>
        /// The driver is closed before the dialog opens, because WaterLevelForm receives the
        /// working gpsDevice and the current height. After this the port stays closed, and Open
        /// must be clicked again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radioButtonWaterLevel_Click(object sender, EventArgs e)
        {
            if (this.radioButtonWaterLevel.Checked)
            {
                this.buttonClose_Click(sender, e);
                double antennaHeight = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
                WaterLevelForm waterLevelForm = new WaterLevelForm(this.gpsDevice, antennaHeight);
                if (waterLevelForm.ShowDialog() == DialogResult.OK)
                {
                    HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = waterLevelForm.AntennaHeight;
                    this.ShowAntennaHeight();
                }
            }
        }

        /// <summary>
        /// Parses Text, not Value, using the current culture's number format. Any parse failure
        /// sets the height to 0 and resets the text to "0.00".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void numericAntennaHeight_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight =
                    Double.Parse(this.numericAntennaHeight.Text);
            }
            catch
            {
                HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = 0;
                this.numericAntennaHeight.Text = "0.00";
            }
        }

        /// <summary>
        /// The port is released first, because the test form receives gpsDevice. The other device
        /// arguments are passed as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonBaudRateTest_Click(object sender, EventArgs e)
        {
            this.buttonClose_Click(sender, e);
            BaundRateTestForm frmBaundTimeTest = new BaundRateTestForm(gpsDevice, (SounderDevice)null, (PRHDevice)null, (IntegratedDeviceConfig)null);
            frmBaundTimeTest.ShowDialog();
        }

        /// <summary>
        /// The dialog edits a copy of the port settings. They are stored back only on OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonPortSettings_Click(object sender, EventArgs e)
        {
            SetPortForm DeviceConfig = new SetPortForm(this.gpsDevice.Settings);
            if (DeviceConfig.ShowDialog() == DialogResult.OK)
            {
                this.gpsDevice.Settings = (PortSettings)DeviceConfig.Settings;
            }
        }

        /// <summary>
        /// Runs after Load, when the port list exists. A saved name missing from the list falls
        /// back to index 0. Either choice raises comboBoxPort_SelectedIndexChanged, and in normal
        /// mode index 0 sets a fixed name that buttonOpen_Click refuses. The baud rate is matched
        /// by value against the int items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GPSForm_Shown(object sender, EventArgs e)
        {
            if (this.comboBoxPort.Items.Contains(HiMaxSys.ProjectTask.DeviceGPS.PortName))
            {
                this.comboBoxPort.SelectedItem = HiMaxSys.ProjectTask.DeviceGPS.PortName;
            }
            else
            {
                this.comboBoxPort.SelectedIndex = 0;
            }
            this.comboBoxBaudRate.SelectedItem = HiMaxSys.ProjectTask.DeviceGPS.BaudRate;
        }
        #endregion

        /// <summary>
        /// Builds the controls, applies layout and text from the form's resources, and wires the
        /// event handlers used above, including Load, Shown and FormClosing. radioButtonAscii
        /// starts checked, matching the AscII showType set in the constructor. radioButtonInput
        /// starts checked, so the height box starts editable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPSForm));
            this.comboBoxPort = new System.Windows.Forms.ComboBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.labelBaudRate = new System.Windows.Forms.Label();
            this.comboBoxDeviceType = new System.Windows.Forms.ComboBox();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.buttonPortSettings = new System.Windows.Forms.Button();
            this.buttonBaudRateTest = new System.Windows.Forms.Button();
            this.radioButtonResult = new System.Windows.Forms.RadioButton();
            this.radioButtonHex = new System.Windows.Forms.RadioButton();
            this.radioButtonAscii = new System.Windows.Forms.RadioButton();
            this.groupBoxAntenna = new System.Windows.Forms.GroupBox();
            this.numericAntennaHeight = new System.Windows.Forms.NumericUpDown();
            this.radioButtonWaterLevel = new System.Windows.Forms.RadioButton();
            this.radioButtonWireLine = new System.Windows.Forms.RadioButton();
            this.radioButtonInput = new System.Windows.Forms.RadioButton();
            this.labelAntennaHeight = new System.Windows.Forms.Label();
            this.labelUnit = new System.Windows.Forms.Label();
            this.richTextBoxData = new System.Windows.Forms.RichTextBox();
            this.labelData = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelMain.SuspendLayout();
            this.groupBoxAntenna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAntennaHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxPort
            // 
            resources.ApplyResources(this.comboBoxPort, "comboBoxPort");
            this.comboBoxPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPort.FormattingEnabled = true;
            this.comboBoxPort.Name = "comboBoxPort";
            this.toolTip.SetToolTip(this.comboBoxPort, resources.GetString("comboBoxPort.ToolTip"));
            this.comboBoxPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxPort_SelectedIndexChanged);
            // 
            // labelPort
            // 
            resources.ApplyResources(this.labelPort, "labelPort");
            this.labelPort.Name = "labelPort";
            this.toolTip.SetToolTip(this.labelPort, resources.GetString("labelPort.ToolTip"));
            // 
            // comboBoxBaudRate
            // 
            resources.ApplyResources(this.comboBoxBaudRate, "comboBoxBaudRate");
            this.comboBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudRate.FormattingEnabled = true;
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.toolTip.SetToolTip(this.comboBoxBaudRate, resources.GetString("comboBoxBaudRate.ToolTip"));
            this.comboBoxBaudRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaudRate_SelectedIndexChanged);
            // 
            // labelBaudRate
            // 
            resources.ApplyResources(this.labelBaudRate, "labelBaudRate");
            this.labelBaudRate.Name = "labelBaudRate";
            this.toolTip.SetToolTip(this.labelBaudRate, resources.GetString("labelBaudRate.ToolTip"));
            // 
            // comboBoxDeviceType
            // 
            resources.ApplyResources(this.comboBoxDeviceType, "comboBoxDeviceType");
            this.comboBoxDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeviceType.FormattingEnabled = true;
            this.comboBoxDeviceType.Name = "comboBoxDeviceType";
            this.toolTip.SetToolTip(this.comboBoxDeviceType, resources.GetString("comboBoxDeviceType.ToolTip"));
            this.comboBoxDeviceType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDeviceType_SelectedIndexChanged);
            // 
            // labelDeviceType
            // 
            resources.ApplyResources(this.labelDeviceType, "labelDeviceType");
            this.labelDeviceType.Name = "labelDeviceType";
            this.toolTip.SetToolTip(this.labelDeviceType, resources.GetString("labelDeviceType.ToolTip"));
            // 
            // buttonOpen
            // 
            resources.ApplyResources(this.buttonOpen, "buttonOpen");
            this.buttonOpen.Name = "buttonOpen";
            this.toolTip.SetToolTip(this.buttonOpen, resources.GetString("buttonOpen.ToolTip"));
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.toolTip.SetToolTip(this.buttonClose, resources.GetString("buttonClose.ToolTip"));
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelStatus.Name = "labelStatus";
            this.toolTip.SetToolTip(this.labelStatus, resources.GetString("labelStatus.ToolTip"));
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.BackColor = System.Drawing.SystemColors.Control;
            this.panelMain.Controls.Add(this.buttonPortSettings);
            this.panelMain.Controls.Add(this.buttonBaudRateTest);
            this.panelMain.Controls.Add(this.radioButtonResult);
            this.panelMain.Controls.Add(this.radioButtonHex);
            this.panelMain.Controls.Add(this.radioButtonAscii);
            this.panelMain.Controls.Add(this.groupBoxAntenna);
            this.panelMain.Controls.Add(this.richTextBoxData);
            this.panelMain.Controls.Add(this.labelStatus);
            this.panelMain.Controls.Add(this.comboBoxPort);
            this.panelMain.Controls.Add(this.buttonClose);
            this.panelMain.Controls.Add(this.buttonOpen);
            this.panelMain.Controls.Add(this.comboBoxBaudRate);
            this.panelMain.Controls.Add(this.labelDeviceType);
            this.panelMain.Controls.Add(this.comboBoxDeviceType);
            this.panelMain.Controls.Add(this.labelPort);
            this.panelMain.Controls.Add(this.labelBaudRate);
            this.panelMain.Controls.Add(this.labelData);
            this.panelMain.Name = "panelMain";
            this.toolTip.SetToolTip(this.panelMain, resources.GetString("panelMain.ToolTip"));
            // 
            // buttonPortSettings
            // 
            resources.ApplyResources(this.buttonPortSettings, "buttonPortSettings");
            this.buttonPortSettings.Name = "buttonPortSettings";
            this.toolTip.SetToolTip(this.buttonPortSettings, resources.GetString("buttonPortSettings.ToolTip"));
            this.buttonPortSettings.UseVisualStyleBackColor = true;
            this.buttonPortSettings.Click += new System.EventHandler(this.buttonPortSettings_Click);
            // 
            // buttonBaudRateTest
            // 
            resources.ApplyResources(this.buttonBaudRateTest, "buttonBaudRateTest");
            this.buttonBaudRateTest.Name = "buttonBaudRateTest";
            this.toolTip.SetToolTip(this.buttonBaudRateTest, resources.GetString("buttonBaudRateTest.ToolTip"));
            this.buttonBaudRateTest.UseVisualStyleBackColor = true;
            this.buttonBaudRateTest.Click += new System.EventHandler(this.buttonBaudRateTest_Click);
            // 
            // radioButtonResult
            // 
            resources.ApplyResources(this.radioButtonResult, "radioButtonResult");
            this.radioButtonResult.Name = "radioButtonResult";
            this.toolTip.SetToolTip(this.radioButtonResult, resources.GetString("radioButtonResult.ToolTip"));
            this.radioButtonResult.UseVisualStyleBackColor = true;
            this.radioButtonResult.CheckedChanged += new System.EventHandler(this.radioButtonResult_CheckedChanged);
            // 
            // radioButtonHex
            // 
            resources.ApplyResources(this.radioButtonHex, "radioButtonHex");
            this.radioButtonHex.Name = "radioButtonHex";
            this.toolTip.SetToolTip(this.radioButtonHex, resources.GetString("radioButtonHex.ToolTip"));
            this.radioButtonHex.UseVisualStyleBackColor = true;
            this.radioButtonHex.CheckedChanged += new System.EventHandler(this.radioButtonHex_CheckedChanged);
            // 
            // radioButtonAscii
            // 
            resources.ApplyResources(this.radioButtonAscii, "radioButtonAscii");
            this.radioButtonAscii.Checked = true;
            this.radioButtonAscii.Name = "radioButtonAscii";
            this.radioButtonAscii.TabStop = true;
            this.toolTip.SetToolTip(this.radioButtonAscii, resources.GetString("radioButtonAscii.ToolTip"));
            this.radioButtonAscii.UseVisualStyleBackColor = true;
            this.radioButtonAscii.CheckedChanged += new System.EventHandler(this.radioButtonAscii_CheckedChanged);
            // 
            // groupBoxAntenna
            // 
            resources.ApplyResources(this.groupBoxAntenna, "groupBoxAntenna");
            this.groupBoxAntenna.Controls.Add(this.numericAntennaHeight);
            this.groupBoxAntenna.Controls.Add(this.radioButtonWaterLevel);
            this.groupBoxAntenna.Controls.Add(this.radioButtonWireLine);
            this.groupBoxAntenna.Controls.Add(this.radioButtonInput);
            this.groupBoxAntenna.Controls.Add(this.labelAntennaHeight);
            this.groupBoxAntenna.Controls.Add(this.labelUnit);
            this.groupBoxAntenna.Name = "groupBoxAntenna";
            this.groupBoxAntenna.TabStop = false;
            this.toolTip.SetToolTip(this.groupBoxAntenna, resources.GetString("groupBoxAntenna.ToolTip"));
            // 
            // numericAntennaHeight
            // 
            resources.ApplyResources(this.numericAntennaHeight, "numericAntennaHeight");
            this.numericAntennaHeight.DecimalPlaces = 3;
            this.numericAntennaHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericAntennaHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericAntennaHeight.Name = "numericAntennaHeight";
            this.toolTip.SetToolTip(this.numericAntennaHeight, resources.GetString("numericAntennaHeight.ToolTip"));
            this.numericAntennaHeight.ValueChanged += new System.EventHandler(this.numericAntennaHeight_ValueChanged);
            // 
            // radioButtonWaterLevel
            // 
            resources.ApplyResources(this.radioButtonWaterLevel, "radioButtonWaterLevel");
            this.radioButtonWaterLevel.Name = "radioButtonWaterLevel";
            this.toolTip.SetToolTip(this.radioButtonWaterLevel, resources.GetString("radioButtonWaterLevel.ToolTip"));
            this.radioButtonWaterLevel.UseVisualStyleBackColor = true;
            this.radioButtonWaterLevel.CheckedChanged += new System.EventHandler(this.radioButtonWaterLevel_CheckedChanged);
            this.radioButtonWaterLevel.Click += new System.EventHandler(this.radioButtonWaterLevel_Click);
            // 
            // radioButtonWireLine
            // 
            resources.ApplyResources(this.radioButtonWireLine, "radioButtonWireLine");
            this.radioButtonWireLine.Name = "radioButtonWireLine";
            this.toolTip.SetToolTip(this.radioButtonWireLine, resources.GetString("radioButtonWireLine.ToolTip"));
            this.radioButtonWireLine.UseVisualStyleBackColor = true;
            this.radioButtonWireLine.CheckedChanged += new System.EventHandler(this.radioButtonWireLine_CheckedChanged);
            this.radioButtonWireLine.Click += new System.EventHandler(this.radioButtonWireLine_Click);
            // 
            // radioButtonInput
            // 
            resources.ApplyResources(this.radioButtonInput, "radioButtonInput");
            this.radioButtonInput.Checked = true;
            this.radioButtonInput.Name = "radioButtonInput";
            this.radioButtonInput.TabStop = true;
            this.toolTip.SetToolTip(this.radioButtonInput, resources.GetString("radioButtonInput.ToolTip"));
            this.radioButtonInput.UseVisualStyleBackColor = true;
            this.radioButtonInput.CheckedChanged += new System.EventHandler(this.radioButtonInput_CheckedChanged);
            this.radioButtonInput.Click += new System.EventHandler(this.radioButtonInput_Click);
            // 
            // labelAntennaHeight
            // 
            resources.ApplyResources(this.labelAntennaHeight, "labelAntennaHeight");
            this.labelAntennaHeight.Name = "labelAntennaHeight";
            this.toolTip.SetToolTip(this.labelAntennaHeight, resources.GetString("labelAntennaHeight.ToolTip"));
            // 
            // labelUnit
            // 
            resources.ApplyResources(this.labelUnit, "labelUnit");
            this.labelUnit.Name = "labelUnit";
            this.toolTip.SetToolTip(this.labelUnit, resources.GetString("labelUnit.ToolTip"));
            // 
            // richTextBoxData
            // 
            resources.ApplyResources(this.richTextBoxData, "richTextBoxData");
            this.richTextBoxData.Name = "richTextBoxData";
            this.richTextBoxData.ReadOnly = true;
            this.toolTip.SetToolTip(this.richTextBoxData, resources.GetString("richTextBoxData.ToolTip"));
            // 
            // labelData
            // 
            resources.ApplyResources(this.labelData, "labelData");
            this.labelData.Name = "labelData";
            this.toolTip.SetToolTip(this.labelData, resources.GetString("labelData.ToolTip"));
            // 
            // GPSForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GPSForm";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GPSForm_FormClosing);
            this.Load += new System.EventHandler(this.GPSForm_Load);
            this.Shown += new System.EventHandler(this.GPSForm_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.groupBoxAntenna.ResumeLayout(false);
            this.groupBoxAntenna.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAntennaHeight)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
