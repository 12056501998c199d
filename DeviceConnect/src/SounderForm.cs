/*
 * Lets the user choose a serial port, baud rate and sounder type, open a sounder, watch its raw
 * bytes and parsed depths live, and save the chosen settings back to the project. Edits go to
 * m_Sounder, which starts as a Clone() of the project's DeviceSounder; FormClosing assigns a
 * Clone() of it back and saves the project. Load fills the port, baud and type lists, and
 * selecting a type rebuilds the baud list and picks the type's MarkOrder. While open,
 * OnSounderData writes each received chunk to the UI. MarkOrder is stored in the form the checked
 * cbbFalg shows; unchecked, the text box shows its ASCII decoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using DeviceDriver;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace DeviceConnect
{
    public class SounderForm : Form
    {
        /// <summary>
        /// Display names for the twelve type entries, kept in the same order as the typeIndexes
        /// built in InitComboBox and as m_DataTypeArray.
        /// </summary>
        private string[] m_TypeNameArray = new string[] {
            DeviceConnect.Properties.Resources.InputDevice,
            DeviceConnect.Properties.Resources.Sounder,
            DeviceConnect.Properties.Resources.MS200X,
            DeviceConnect.Properties.Resources.V10Sounder,
            DeviceConnect.Properties.Resources.V10FreMulSounder,
            DeviceConnect.Properties.Resources.V100Sounder,
            DeviceConnect.Properties.Resources.V100FreMulSounder,
            DeviceConnect.Properties.Resources.MOS200X,
            DeviceConnect.Properties.Resources.MS210,
            DeviceConnect.Properties.Resources.HA100,
            DeviceConnect.Properties.Resources.HTAC100,
            DeviceConnect.Properties.Resources.LODString
        };

        /// <summary>
        /// Per-type default MarkOrder values, matched by index to m_TypeNameArray and reached
        /// through m_IndexToStrings.
        /// </summary>
        private string[] m_DataTypeArray = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };

        /// <summary>
        /// Maps a type's display name to its default MarkOrder; filled once in InitComboBox, where
        /// Add throws if two names are equal.
        /// </summary>
        private Dictionary<string, string> m_IndexToStrings = new Dictionary<string, string>();

        /// <summary>
        /// Working copy of the project's sounder settings; only copied back to the project in
        /// FormClosing.
        /// </summary>
        SounderDevice m_Sounder;
        QuadatiaSounder m_QuadatiaSounder;         //超声测深仪
        /// <summary>
        /// 数据显示类型，默认为AscII，原始数据
        /// </summary>
        MessageType m_MessageType;

        #region  构造
        public SounderForm()
        {
            InitializeComponent();
            // Gives m_QuadatiaSounder an instance before any open, which FormClosing relies on
            // because it calls Close without checking.
            m_QuadatiaSounder = QuadatiaSounderFactory.CreateQuadatiaSounder((SounderMessageType)1) as QuadatiaSounder;
            m_Sounder = HiMaxSys.ProjectTask.DeviceSounder.Clone() as SounderDevice;
            m_MessageType = MessageType.AscII;
        }
        #endregion

        #region    窗口加载、串口号、波特率、传感器类型
        /// <summary>
        /// 窗口加载事件
        /// </summary>
        private void SounderForm_Load(object sender, EventArgs e)
        {
            // The port list must be filled before a port can be selected below; each selection
            // runs cbbPortName_SelectedIndexChanged, which sets m_Sounder.PortName.
            LoadingView();
            LoadBaudRates();
            InitComboBox();

            if (cbbPortName.Items.Contains(HiMaxSys.ProjectTask.DeviceSounder.PortName))
            {
                cbbPortName.SelectedItem = HiMaxSys.ProjectTask.DeviceSounder.PortName;
            }
            else
            {
                // Falls back to the shared-communication entry, which leaves PortName empty so
                // opening is refused until a real port is chosen.
                cbbPortName.SelectedIndex = 0;
            }
            // Items are boxed ints, so the saved int rate matches by value.
            cbbBaudRate.SelectedItem = HiMaxSys.ProjectTask.DeviceSounder.BaudRate;

            bOpenDevice.Enabled = true;
            bCloseDevice.Enabled = false;
        }

        private void LoadingView()
        {
            // Index 0 is always the shared entry, so real ports start at index 1; the port handler
            // relies on this.
            string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
            cbbPortName.BeginUpdate();
            cbbPortName.Items.Clear();
            cbbPortName.Items.Add(DeviceConnect.Properties.Resources.ShareCommunication);
            foreach (string portName in portNames)
            {
                cbbPortName.Items.Add(portName);
            }
            cbbPortName.EndUpdate();
        }

        private void LoadBaudRates()
        {
            cbbBaudRate.BeginUpdate();
            cbbBaudRate.Items.Clear();
            // This list only covers the first display; when InitComboBox selects a type,
            // cbDeviceType_SelectedIndexChanged clears and rebuilds it.
            if (m_Sounder.DeviceType == (SounderMessageType)14)
            {
                cbbBaudRate.Items.Add(9600);
                cbbBaudRate.Items.Add(19200);
                cbbBaudRate.Items.Add(38400);
                cbbBaudRate.Items.Add(57600);
                cbbBaudRate.Items.Add(115200);
                cbbBaudRate.Items.Add(256000);
            }
            else
            {
                cbbBaudRate.Items.Add(4800);
                cbbBaudRate.Items.Add(9600);
                cbbBaudRate.Items.Add(19200);
                cbbBaudRate.Items.Add(38400);
                cbbBaudRate.Items.Add(57600);
                cbbBaudRate.Items.Add(115200);
            }
            cbbBaudRate.EndUpdate();
        }

        private void InitComboBox()
        {
            cbDeviceType.BeginUpdate();
            cbDeviceType.Items.Clear();

            // Pairs each type value with its display name; the last entry (index 11) is the one
            // that enables BSetMore and the 256000 rate.
            DeviceTypeIndex[] typeIndexes = new DeviceTypeIndex[12];
            typeIndexes[0] = new DeviceTypeIndex((SounderMessageType)2, m_TypeNameArray[0]);
            typeIndexes[1] = new DeviceTypeIndex((SounderMessageType)5, m_TypeNameArray[1]);
            typeIndexes[2] = new DeviceTypeIndex((SounderMessageType)6, m_TypeNameArray[2]);
            typeIndexes[3] = new DeviceTypeIndex((SounderMessageType)7, m_TypeNameArray[3]);
            typeIndexes[4] = new DeviceTypeIndex((SounderMessageType)8, m_TypeNameArray[4]);
            typeIndexes[5] = new DeviceTypeIndex((SounderMessageType)9, m_TypeNameArray[5]);
            typeIndexes[6] = new DeviceTypeIndex((SounderMessageType)10, m_TypeNameArray[6]);
            typeIndexes[7] = new DeviceTypeIndex((SounderMessageType)11, m_TypeNameArray[7]);
            typeIndexes[8] = new DeviceTypeIndex((SounderMessageType)12, m_TypeNameArray[8]);
            typeIndexes[9] = new DeviceTypeIndex((SounderMessageType)13, m_TypeNameArray[9]);
            typeIndexes[10] = new DeviceTypeIndex((SounderMessageType)0, m_TypeNameArray[10]);
            typeIndexes[11] = new DeviceTypeIndex((SounderMessageType)14, m_TypeNameArray[11]);

            for (int i = 0; i < typeIndexes.Length; i++)
            {
                cbDeviceType.Items.Add(typeIndexes[i]);
                // Keys are display names, and later lookups use SelectedItem.ToString(), so they
                // only hit if DeviceTypeIndex.ToString returns the name given here.
                m_IndexToStrings.Add(m_TypeNameArray[i], m_DataTypeArray[i]);
            }
            cbDeviceType.EndUpdate();

            // Preselects the project's saved type, or entry 0 if no entry matches; either way the
            // selection fires the type handler.
            int index = Array.FindIndex<DeviceTypeIndex>(typeIndexes,
                tp => (SounderMessageType)tp.Obj == HiMaxSys.ProjectTask.DeviceSounder.DeviceType);
            if (index != -1)
            {
                cbDeviceType.SelectedIndex = index;
            }
            else
            {
                cbDeviceType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 串口号
        /// </summary>
        private void cbbPortName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The shared entry maps to an empty port name, which bOpenDevice treats as "no port
            // chosen".
            if (cbbPortName.SelectedIndex == 0)
            {
                m_Sounder.PortName = "";
            }
            else
            {
                m_Sounder.PortName = (string)cbbPortName.SelectedItem;
            }
        }

        /// <summary>
        /// 波特率
        /// </summary>
        private void cbbBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The unboxing cast holds because every item was added as an int.
            m_Sounder.BaudRate = (int)cbbBaudRate.SelectedItem;
        }

        /// <summary>
        /// 传感器类型
        /// </summary>
        private void cbDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // More settings are only reachable for the last type entry.
                BSetMore.Enabled = cbDeviceType.SelectedIndex == cbDeviceType.Items.Count - 1;

                cbbBaudRate.BeginUpdate();
                cbbBaudRate.Items.Clear();
                cbbBaudRate.Items.Add(9600);
                cbbBaudRate.Items.Add(19200);
                cbbBaudRate.Items.Add(38400);
                cbbBaudRate.Items.Add(57600);
                cbbBaudRate.Items.Add(115200);
                // The last entry in the device list also gets the 256000 rate.
                if (cbDeviceType.SelectedIndex == cbDeviceType.Items.Count - 1)
                {
                    cbbBaudRate.Items.Add(256000);
                }
                cbbBaudRate.EndUpdate();
                // Restores the project's saved rate into the rebuilt list.
                cbbBaudRate.SelectedItem = HiMaxSys.ProjectTask.DeviceSounder.BaudRate;

                m_Sounder.DeviceType = (SounderMessageType)((DeviceTypeIndex)cbDeviceType.SelectedItem).Obj;
                // Only the project's saved type keeps its saved MarkOrder; switching to any other
                // type loads that type's default from m_IndexToStrings.
                if (m_Sounder.DeviceType == HiMaxSys.ProjectTask.DeviceSounder.DeviceType)
                {
                    m_Sounder.MarkOrder = HiMaxSys.ProjectTask.DeviceSounder.MarkOrder;
                    if (cbbFalg.Checked)
                    {
                        tbMarkOrder.Text = m_Sounder.MarkOrder;
                    }
                    else
                    {
                        // Unchecked mode shows the ASCII decoding of the stored MarkOrder.
                        tbMarkOrder.Text = BaundRateTextFatal(m_Sounder.MarkOrder);
                    }
                }
                else
                {
                    m_Sounder.MarkOrder = m_IndexToStrings[cbDeviceType.SelectedItem.ToString()];
                    if (cbbFalg.Checked)
                    {
                        tbMarkOrder.Text = m_IndexToStrings[cbDeviceType.SelectedItem.ToString()];
                    }
                    else
                    {
                        tbMarkOrder.Text = BaundRateTextFatal(m_IndexToStrings[cbDeviceType.SelectedItem.ToString()]);
                    }
                }
            }
            catch
            {
                // Fallback when the code above throws: an index past the dictionary gives a blank
                // box, otherwise the type's default is shown in the current mode.
                if (cbDeviceType.SelectedIndex >= m_IndexToStrings.Count)
                {
                    tbMarkOrder.Text = "";
                }
                else if (cbbFalg.Checked)
                {
                    tbMarkOrder.Text = m_IndexToStrings[cbDeviceType.SelectedItem.ToString()];
                }
                else
                {
                    tbMarkOrder.Text = BaundRateTextFatal(m_IndexToStrings[cbDeviceType.SelectedItem.ToString()]);
                }
            }
        }
        #endregion

        #region 打开、关闭连接
        /// <summary>
        /// 打开连接
        /// </summary>
        private void bOpenDevice_Click(object sender, EventArgs e)
        {
            // An empty name means the shared entry is selected.
            if (m_Sounder.PortName == "")
            {
                MessageBox.Show(DeviceConnect.Properties.Resources.SelectPortMessage, DeviceConnect.Properties.Resources.CaptionMessage, MessageBoxButtons.OK);
                return;
            }

            m_QuadatiaSounder = DeviceManager.OpenQuadatiaSounder(m_Sounder) as QuadatiaSounder;
            // If the port did not open, the controls stay enabled so the user can change settings
            // and retry.
            if (!m_QuadatiaSounder.Comm.IsOpen)
            {
                return;
            }

            // Subscribed only after a successful open, and removed in bCloseDevice_Click and
            // FormClosing, so each open adds exactly one handler.
            m_QuadatiaSounder.OnData += OnSounderData;
            // Port, rate and type are locked while open, because m_Sounder was already handed to
            // the device manager.
            cbbBaudRate.Enabled = false;
            cbbPortName.Enabled = false;
            cbDeviceType.Enabled = false;
            bOpenDevice.Enabled = false;
            bCloseDevice.Enabled = true;
            BSetMore.Enabled = false;
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        private void bCloseDevice_Click(object sender, EventArgs e)
        {
            cbbBaudRate.Enabled = true;
            cbbPortName.Enabled = true;
            cbDeviceType.Enabled = true;
            bOpenDevice.Enabled = true;
            bCloseDevice.Enabled = false;
            BSetMore.Enabled = true;
            // Unsubscribes before closing so no chunk arrives after the controls are re-enabled.
            m_QuadatiaSounder.OnData -= OnSounderData;
            m_QuadatiaSounder.Close();
        }
        #endregion

        #region 事件

        private void SounderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_QuadatiaSounder.OnData -= OnSounderData;
            m_QuadatiaSounder.Close();

            // Checked mode holds the stored form; the decode call only checks that the text
            // converts, and if it throws the type's default is stored instead.
            if (cbbFalg.Checked)
            {
                try
                {
                    BaundRateTextFatal(tbMarkOrder.Text);
                    m_Sounder.MarkOrder = tbMarkOrder.Text;
                }
                catch
                {
                    m_Sounder.MarkOrder = m_IndexToStrings[cbDeviceType.SelectedItem.ToString()];
                }
            }
            else
            {
                // Unchecked mode holds ASCII text, so it is encoded back to the stored form.
                m_Sounder.MarkOrder = BaundRateShowStatistic(tbMarkOrder.Text);
            }

            // The project only receives the edited settings here, when the form closes, and is
            // then saved to disk.
            HiMaxSys.ProjectTask.DeviceSounder = m_Sounder.Clone() as SounderDevice;
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
        }

        private void OnSounderData(SounderInfo info, byte[] commData)
        {
            // Invoke throws when the window handle does not exist, so chunks arriving before it is
            // created or after it is destroyed are dropped.
            if (!this.IsHandleCreated)
            {
                return;
            }

            // Invoke runs the update on the UI thread, so this handler also works when the data
            // event is raised from another thread.
            this.Invoke(new EventHandler((s, args) =>
            {
                if (m_MessageType == MessageType.AscII)
                {
                    rtbRawData.AppendText(BaundRateTextBinary(commData));
                }
                else
                {
                    rtbRawData.AppendText(BaundRateTextNotGrab(commData));
                }
                // Moving the caret to the end and scrolling keeps the latest data visible.
                rtbRawData.SelectionStart = rtbRawData.Text.Length;
                rtbRawData.ScrollToCaret();

                rtbDepth.AppendText(MessageShow(info));
                rtbDepth.SelectionStart = rtbDepth.Text.Length;
                rtbDepth.ScrollToCaret();

                // Null and empty Quality arrays are checked before indexing; the state only shows
                // normal when Quality[0] is 1 and Type is not the default value.
                if (info.Quality != null && info.Quality.Length != 0 && info.Quality[0] == 1)
                {
                    ShowDepthState(info.Type != default(SounderInfo.SounderDataType));
                }
                else
                {
                    ShowDepthState(false);
                }
            }));
        }

        private void ShowDepthState(bool valid)
        {
            if (valid)
            {
                lblState.Text = DeviceConnect.Properties.Resources.DepthNormal;
                lblState.ForeColor = Color.Lime;
            }
            else
            {
                lblState.Text = DeviceConnect.Properties.Resources.DepthAbnormal;
                lblState.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Converts the box between the two views: checking it encodes ASCII text to the stored
        /// form, unchecking decodes the stored form to ASCII.
        /// </summary>
        private void cbbFalg_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbbFalg.Checked)
                {
                    tbMarkOrder.Text = BaundRateShowStatistic(tbMarkOrder.Text);
                }
                else
                {
                    tbMarkOrder.Text = BaundRateTextFatal(tbMarkOrder.Text);
                }
            }
            catch
            {
                // If the text cannot be converted, the selected type's default MarkOrder is shown
                // in the new mode.
                if (cbbFalg.Checked)
                {
                    tbMarkOrder.Text = m_IndexToStrings[cbDeviceType.SelectedItem.ToString()];
                }
                else
                {
                    tbMarkOrder.Text = BaundRateTextFatal(m_IndexToStrings[cbDeviceType.SelectedItem.ToString()]);
                }
            }
        }

        private void cbEncodeType_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEncodeType.Checked)
            {
                m_MessageType = MessageType.Hex;
            }
            else
            {
                m_MessageType = MessageType.AscII;
            }
        }

        #endregion

        #region 编码类

        /// <summary>
        /// Returns the ASCII bytes of s; characters outside ASCII become '?' under Encoding.ASCII.
        /// </summary>
        byte[] HexStringToArray(string s)
        {
            return System.Text.Encoding.ASCII.GetBytes(s);
        }

        /// <summary>
        /// 16进制字符串转为ASCII显示
        /// </summary>
        string BaundRateTextFatal(string s)
        {
            // Goes through ConvertTools.HexStrToBytes, so text it cannot parse can throw; the
            // callers catch this and fall back to the type's default.
            return System.Text.Encoding.ASCII.GetString(ConvertTools.HexStrToBytes(s));
        }

        /// <summary>
        /// ASCII字符串转为16进制显示
        /// </summary>
        string BaundRateShowStatistic(string s)
        {
            return ConvertTools.BytesToHexStr(HexStringToArray(s));
        }

        /// <summary>
        /// 定义字符串ASCII输出
        /// </summary>
        /// <param name="encodeList"></param>
        /// <returns></returns>
        string BaundRateTextBinary(byte[] encodeList)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            // Bytes above 0x7F decode as '?' with Encoding.ASCII.
            myStringBuilder.Append(System.Text.Encoding.ASCII.GetString(encodeList));

            return myStringBuilder.ToString();
        }

        /// <summary>
        /// 定义字符串16进制输出
        /// </summary>
        /// <param name="encodeList"></param>
        /// <returns></returns>
        string BaundRateTextNotGrab(byte[] encodeList)
        {
            StringBuilder myStringBuilder = new StringBuilder();//定义变量myBuilder

            for (int i = 0; i < encodeList.Length; i++)
            {
                // Each byte becomes two uppercase hex digits and a space; for example, bytes 0x0A
                // and 0xFF give "0A FF ".
                myStringBuilder.Append(encodeList[i].ToString("X").PadLeft(2, '0') + " ");
            }

            return myStringBuilder.ToString();
        }

        /// <summary>
        /// Formats one reading as a line: types 1 and 2 use Depth[0] and Quality[0], type 3 also
        /// uses Depth[1] and Quality[1], so both arrays need two items; any other type gives an
        /// empty string.
        /// </summary>
        string MessageShow(SounderInfo yuan)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            if (yuan.Type == (SounderInfo.SounderDataType)1)
            {
                // F2 rounds to two decimals, so 3.456 shows as "3.46"; a Quality of 0 adds the
                // low-quality mark.
                myStringBuilder.AppendLine(DeviceConnect.Properties.Resources.JKSounderMessageLeft + yuan.Depth[0].ToString("F2") + DeviceConnect.Properties.Resources.DepthUnit + (yuan.Quality[0] == 0 ? DeviceConnect.Properties.Resources.LowQualityMark : "") + CHDResource.MKSounderMessageRight);
            }
            else if (yuan.Type == (SounderInfo.SounderDataType)2)
            {
                myStringBuilder.AppendLine(DeviceConnect.Properties.Resources.MKSounderMessageLeft + yuan.Depth[0].ToString("F2") + DeviceConnect.Properties.Resources.DepthUnit + (yuan.Quality[0] == 0 ? DeviceConnect.Properties.Resources.LowQualityMark : "") + CHDResource.MKSounderMessageRight);
            }
            else if (yuan.Type == (SounderInfo.SounderDataType)3)
            {
                myStringBuilder.AppendLine(DeviceConnect.Properties.Resources.JKSounderMessageLeft + yuan.Depth[0].ToString("F2") + DeviceConnect.Properties.Resources.DepthUnit + (yuan.Quality[0] == 0 ? DeviceConnect.Properties.Resources.LowQualityMark : "") + CHDResource.JKSounderMessageRight + DeviceConnect.Properties.Resources.MKSounderMessageLeft + yuan.Depth[1].ToString("F2") + DeviceConnect.Properties.Resources.DepthUnit + (yuan.Quality[1] == 0 ? DeviceConnect.Properties.Resources.LowQualityMark : "") + CHDResource.MKSounderMessageRight);
            }

            return myStringBuilder.ToString();
        }
        #endregion

        #region 详细信息、波特率测试、串口设置
        private void BSetMore_Click(object sender, EventArgs e)
        {
            // Parameters are read from and written back through the factory; a cancelled dialog
            // writes nothing.
            SounderMoreForm form = new SounderMoreForm(QuadatiaSounderFactory.ReadUserParams());
            if (form.ShowDialog() == DialogResult.OK)
            {
                QuadatiaSounderFactory.WriteUserParams(form.UserParams);
            }
        }

        private void bBaudRateTest_Click(object sender, EventArgs e)
        {
            // Closes the device first, which re-enables the controls, then runs the test modally
            // with only the sounder settings.
            bCloseDevice_Click(sender, e);
            new BaundRateTestForm((GNSSDeviceNet)null, m_Sounder, (AttitudeDeviceNet)null, (HeadingDeviceNet)null, (IntegratedDeviceConfig)null).ShowDialog();
        }

        private void bPortSetting_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves m_Sounder.Settings as it was.
            SetPortForm form = new SetPortForm(m_Sounder.Settings);
            if (form.ShowDialog() == DialogResult.OK)
            {
                m_Sounder.Settings = form.Settings;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components such as toolTip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls from resources and wires every handler; cbbFalg is set
        /// Checked before its CheckedChanged handler is attached, so no conversion runs here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SounderForm));
            this.lblState = new System.Windows.Forms.Label();
            this.bCloseDevice = new System.Windows.Forms.Button();
            this.bOpenDevice = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbDeviceType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbbBaudRate = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbbPortName = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbMarkOrder = new System.Windows.Forms.TextBox();
            this.cbbFalg = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.bPortSetting = new System.Windows.Forms.Button();
            this.bBaudRateTest = new System.Windows.Forms.Button();
            this.BSetMore = new System.Windows.Forms.Button();
            this.rtbDepth = new System.Windows.Forms.RichTextBox();
            this.cbEncodeType = new System.Windows.Forms.CheckBox();
            this.rtbRawData = new System.Windows.Forms.RichTextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblState
            // 
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.Name = "lblState";
            // 
            // bCloseDevice
            // 
            resources.ApplyResources(this.bCloseDevice, "bCloseDevice");
            this.bCloseDevice.Name = "bCloseDevice";
            this.bCloseDevice.UseVisualStyleBackColor = true;
            this.bCloseDevice.Click += new System.EventHandler(this.bCloseDevice_Click);
            // 
            // bOpenDevice
            // 
            resources.ApplyResources(this.bOpenDevice, "bOpenDevice");
            this.bOpenDevice.Name = "bOpenDevice";
            this.bOpenDevice.UseVisualStyleBackColor = true;
            this.bOpenDevice.Click += new System.EventHandler(this.bOpenDevice_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbDeviceType
            // 
            this.cbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDeviceType.FormattingEnabled = true;
            resources.ApplyResources(this.cbDeviceType, "cbDeviceType");
            this.cbDeviceType.Name = "cbDeviceType";
            this.cbDeviceType.SelectedIndexChanged += new System.EventHandler(this.cbDeviceType_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbbBaudRate
            // 
            this.cbbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbBaudRate.FormattingEnabled = true;
            resources.ApplyResources(this.cbbBaudRate, "cbbBaudRate");
            this.cbbBaudRate.Name = "cbbBaudRate";
            this.cbbBaudRate.SelectedIndexChanged += new System.EventHandler(this.cbbBaudRate_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbbPortName
            // 
            this.cbbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPortName.FormattingEnabled = true;
            resources.ApplyResources(this.cbbPortName, "cbbPortName");
            this.cbbPortName.Name = "cbbPortName";
            this.cbbPortName.SelectedIndexChanged += new System.EventHandler(this.cbbPortName_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbMarkOrder
            // 
            resources.ApplyResources(this.tbMarkOrder, "tbMarkOrder");
            this.tbMarkOrder.Name = "tbMarkOrder";
            // 
            // cbbFalg
            // 
            resources.ApplyResources(this.cbbFalg, "cbbFalg");
            this.cbbFalg.Checked = true;
            this.cbbFalg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbbFalg.Name = "cbbFalg";
            this.cbbFalg.UseVisualStyleBackColor = true;
            this.cbbFalg.CheckedChanged += new System.EventHandler(this.cbbFalg_CheckedChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.bPortSetting);
            this.panelMain.Controls.Add(this.bBaudRateTest);
            this.panelMain.Controls.Add(this.BSetMore);
            this.panelMain.Controls.Add(this.rtbDepth);
            this.panelMain.Controls.Add(this.cbEncodeType);
            this.panelMain.Controls.Add(this.rtbRawData);
            this.panelMain.Controls.Add(this.label7);
            this.panelMain.Controls.Add(this.label4);
            this.panelMain.Controls.Add(this.label6);
            this.panelMain.Controls.Add(this.cbbPortName);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.cbbFalg);
            this.panelMain.Controls.Add(this.cbbBaudRate);
            this.panelMain.Controls.Add(this.tbMarkOrder);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.label5);
            this.panelMain.Controls.Add(this.cbDeviceType);
            this.panelMain.Controls.Add(this.lblState);
            this.panelMain.Controls.Add(this.bCloseDevice);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.bOpenDevice);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // bPortSetting
            // 
            resources.ApplyResources(this.bPortSetting, "bPortSetting");
            this.bPortSetting.Name = "bPortSetting";
            this.bPortSetting.UseVisualStyleBackColor = true;
            this.bPortSetting.Click += new System.EventHandler(this.bPortSetting_Click);
            // 
            // bBaudRateTest
            // 
            resources.ApplyResources(this.bBaudRateTest, "bBaudRateTest");
            this.bBaudRateTest.Name = "bBaudRateTest";
            this.toolTip.SetToolTip(this.bBaudRateTest, resources.GetString("bBaudRateTest.ToolTip"));
            this.bBaudRateTest.UseVisualStyleBackColor = true;
            this.bBaudRateTest.Click += new System.EventHandler(this.bBaudRateTest_Click);
            // 
            // BSetMore
            // 
            resources.ApplyResources(this.BSetMore, "BSetMore");
            this.BSetMore.Name = "BSetMore";
            this.BSetMore.UseVisualStyleBackColor = true;
            this.BSetMore.Click += new System.EventHandler(this.BSetMore_Click);
            // 
            // rtbDepth
            // 
            resources.ApplyResources(this.rtbDepth, "rtbDepth");
            this.rtbDepth.Name = "rtbDepth";
            this.rtbDepth.ReadOnly = true;
            // 
            // cbEncodeType
            // 
            resources.ApplyResources(this.cbEncodeType, "cbEncodeType");
            this.cbEncodeType.Name = "cbEncodeType";
            this.cbEncodeType.UseVisualStyleBackColor = true;
            this.cbEncodeType.CheckedChanged += new System.EventHandler(this.cbEncodeType_CheckedChanged);
            // 
            // rtbRawData
            // 
            resources.ApplyResources(this.rtbRawData, "rtbRawData");
            this.rtbRawData.Name = "rtbRawData";
            this.rtbRawData.ReadOnly = true;
            // 
            // SounderForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SounderForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SounderForm_FormClosing);
            this.Load += new System.EventHandler(this.SounderForm_Load);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Owns the tooltip component and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Button bCloseDevice;
        private System.Windows.Forms.Button bOpenDevice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbDeviceType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbbBaudRate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbbPortName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbMarkOrder;
        private System.Windows.Forms.CheckBox cbbFalg;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.RichTextBox rtbRawData;
        private System.Windows.Forms.CheckBox cbEncodeType;
        private System.Windows.Forms.RichTextBox rtbDepth;
        private System.Windows.Forms.Button BSetMore;
        private System.Windows.Forms.Button bBaudRateTest;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button bPortSetting;
    }
}
