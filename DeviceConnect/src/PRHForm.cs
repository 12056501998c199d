/*
 * Lets the user pick a heading device type, serial port and baud rate for a PRHDevice record, then
 * opens either a compass driver or, for one device entry, a GPS driver through DeviceManager. The
 * combo box handlers write each choice straight into _info, and Connect opens a driver from those
 * values. Each driver's data event is marshalled onto the UI thread. There the raw bytes are shown
 * as ASCII or hex, the decoded values go to a second box and the status label is updated.
 * Disconnect, the baud-rate test and form closing all remove the handlers and close both drivers;
 * closing also saves the current project's parameters.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using DeviceConnect.Properties;
using HCollector.Controls;

namespace DeviceConnect
{
    public partial class PRHForm : Form
    {
        #region Field and Prop
        /// <summary>
        /// 罗经设备对象
        /// </summary>
        QuadatiaCompass _compass;
        /// <summary>
        /// Gps设备对象
        /// </summary>
        QuadatiaGpsEx _gps;
        /// <summary>
        /// 罗经信息
        /// </summary>
        PRHDevice _info;
        /// <summary>
        /// 显示数据类型
        /// </summary>
        MessageType _showData;
        /// <summary>
        /// 保存加载设备类型中下标名
        /// </summary>
        string[] _names;
        
        #endregion Field and Prop

        #region 构造
        /// <summary>
        /// The passed-in PRHDevice is stored in _info, and every selection handler below writes
        /// into _info, so the user's choices land in that object.
        /// </summary>
        public PRHForm(PRHDevice seting)
        {
            InitializeComponent();
            // Both drivers are created up front so Disconnect and FormClosing can always call
            // Close and remove handlers, even if Connect was never clicked.
            _compass = (QuadatiaCompass)QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.LandStar);
            _info = seting;
            _gps = (QuadatiaGpsEx)QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.Standard, QuadatiaCommunication.SerialPort);
            _showData = MessageType.AscII;
            // The order of these names must match the tys array in SetDevices. Entry 5
            // (CHCNAV_3002) is the one btnConnect_Click opens as a GPS instead of a compass.
            _names = new string[]
            {
                Resources.hd220 + Resources.HD220Pro,  //HD220P
                Resources.hd323 +Resources.HD220Pro, //HD323P
                Resources.hd220 + Resources.Compass, //HD220
                Resources._3DM_GX3,
                Resources.ATS_5000,
                Resources.CHCNAV_3002,
                Resources.EM2000 + Resources.Compass,
                Resources.LandStar,
                Resources.MBA_52,
                Resources.WJ_H200 + Resources.WJSuffix
            };
        }
        #endregion 构造

        private void FormMain_Load(object sender, EventArgs e)
        {
            // The lists must be filled before any selection is made. Setting SelectedIndex or
            // SelectedItem raises the SelectedIndexChanged handlers, which overwrite _info.
            SetSerialPorts();
            SetBaudRates();
            SetDevices();
            if (comboBoxPort.Items.Contains(_info.PortName))
            {
                comboBoxPort.SelectedItem = _info.PortName;
            }
            else
            {
                // Index 0 is the NoPort placeholder added by SetSerialPorts, so a saved port that
                // is no longer present ends up as an empty PortName.
                comboBoxPort.SelectedIndex = 0;
            }
            comboBoxBaud.SelectedItem = _info.BaudRate;
            btnConnect.Enabled = true;
            btnDisconnect.Enabled = false;
        }
        
        /// <summary>
        /// 加载设备类型
        /// </summary>
        private void SetDevices()
        {
            comboBoxDevice.BeginUpdate();
            DeviceTypeIndex[] tys = new DeviceTypeIndex[10];
            tys[0] = new DeviceTypeIndex(PRHMessageType.HD220P, _names[0]);
            tys[1] = new DeviceTypeIndex(PRHMessageType._HD323P, _names[1]);
            tys[2] = new DeviceTypeIndex(PRHMessageType.HD220, _names[2]);
            tys[3] = new DeviceTypeIndex(PRHMessageType._3DM_GX3, _names[3]);
            tys[4] = new DeviceTypeIndex(PRHMessageType.ATS_5000, _names[4]);
            tys[5] = new DeviceTypeIndex(PRHMessageType._3002, _names[5]);
            tys[6] = new DeviceTypeIndex(PRHMessageType.EM2000, _names[6]);
            tys[7] = new DeviceTypeIndex(PRHMessageType.LandStar, _names[7]);
            tys[8] = new DeviceTypeIndex(PRHMessageType.MBA_52, _names[8]);
            tys[9] = new DeviceTypeIndex(PRHMessageType.WJ_H200, _names[9]);
		    comboBoxDevice.Items.Clear();
		    for (int i = 0; i < tys.Length; i++)
		    {
			    comboBoxDevice.Items.Add(tys[i]);
		    }
            comboBoxDevice.EndUpdate();
		    // Each entry's Obj is cast back to PRHMessageType and compared with the saved type. If
		    // none matches, index 0 is selected, and the selection handler then overwrites
		    // _info.DeviceType with HD220P.
		    int index = Array.FindIndex(tys, z => (PRHMessageType)z.Obj == _info.DeviceType);
            if (index != -1)
            {
                comboBoxDevice.SelectedIndex = index;
            }
            else
            {
                comboBoxDevice.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 加载串口列表
        /// </summary>
        private void SetSerialPorts()
        {
            // GetPortNames lists only the ports present right now. The placeholder is inserted
            // first so it always sits at index 0, which the port handler and btnConnect_Click rely
            // on.
            string[] strs = System.IO.Ports.SerialPort.GetPortNames();
            comboBoxPort.BeginUpdate();//利于刷新显示性能
            comboBoxPort.Items.Clear();
            comboBoxPort.Items.Add(Resources.NoPort);
            foreach (var item in strs)
            {
                comboBoxPort.Items.Add(item);
            }
            comboBoxPort.EndUpdate();
        }

        /// <summary>
        /// 加载波特率列表
        /// </summary>
        private void SetBaudRates()
        {
            comboBoxBaud.BeginUpdate();
            comboBoxBaud.Items.Clear();
            comboBoxBaud.Items.Add(4800);
            comboBoxBaud.Items.Add(9600);
            comboBoxBaud.Items.Add(19200);
            comboBoxBaud.Items.Add(38400);
            comboBoxBaud.Items.Add(57600);
            comboBoxBaud.Items.Add(115200);
            comboBoxBaud.EndUpdate();
        }

        /// <summary>
        /// 选择串口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing the placeholder at index 0 stores an empty name, which makes
            // btnConnect_Click refuse to connect.
            if (comboBoxPort.SelectedIndex != 0)
            {
                _info.PortName = (string)comboBoxPort.SelectedItem;
            }
            else
            {
                _info.PortName = "";
            }
        }

        /// <summary>
        /// 选择波特率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items are boxed ints from SetBaudRates, so this cast unboxes the selected rate.
            _info.BaudRate = (int)comboBoxBaud.SelectedItem;
        }

        /// <summary>
        /// 选择设备类型值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each item is a DeviceTypeIndex wrapper whose Obj holds the PRHMessageType.
            _info.DeviceType = (PRHMessageType)((DeviceTypeIndex)comboBoxDevice.SelectedItem).Obj;
        }

        /// <summary>
        /// 点击操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // An empty name means the NoPort placeholder is selected.
            if (_info.PortName == "")
            {
                MessageBox.Show(Resources.NoPortMessage, Resources.Prompt, MessageBoxButtons.OK); return;
            }

            // Both drivers are closed first so the previously open one releases its port. If the
            // new port fails to open, the method returns early with no handler attached and the
            // inputs still enabled, so the user can change settings and retry.
            if (comboBoxDevice.SelectedIndex == 5)
            {
                _compass.Close();
                _gps.Close();
                _gps = (QuadatiaGpsEx)DeviceManager.OpenHeadingGps(HiMaxSys.ProjectTask.DeviceGPS, _info);
                if (!_gps.Comm.IsOpen)
                {
                    return;
                }
                _gps.OnData += _gps_OnData;
            }
            else
            {
                _compass.Close();
                _gps.Close();
                _compass = (QuadatiaCompass)DeviceManager.OpenQuadatiaCompass(_info);
                if (!_compass.Comm.IsOpen)
                {
                    return;
                }
                _compass.OnData += _compass_OnData;
            }

            // The inputs stay locked while connected so _info cannot change under an open port;
            // btnDisconnect_Click unlocks them.
            comboBoxDevice.Enabled = false;
            comboBoxBaud.Enabled = false;
            comboBoxPort.Enabled = false;
            btnConnect.Enabled = false;
            btnDisconnect.Enabled = true;
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            // Handlers are removed from both drivers because only one of them was subscribed. For
            // a C# event, removing a handler that was never added does nothing.
            _compass.OnData -= _compass_OnData;
            _gps.OnData -= _gps_OnData;
            _compass.Close();
            _gps.Close();
            comboBoxDevice.Enabled = true;
            comboBoxBaud.Enabled = true;
            comboBoxPort.Enabled = true;
            btnConnect.Enabled = true;
            btnDisconnect.Enabled = false;
        }


        /// <summary>
        /// 接收到数据
        /// </summary>
        /// <param name="m"></param>
        /// <param name="commData"></param>
        private void _compass_OnData(CompassInfo m, byte[] commData)
        {
            // The guard skips data arriving before the window handle exists. Invoke runs the
            // update on the UI thread, which owns the controls, and blocks the driver's caller
            // until the update finishes.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(
                delegate
                {
                    if (_showData == MessageType.AscII)
                    {
                        // Encoding.ASCII turns bytes above 127 into '?'.
                        richTxtShowData.AppendText(Encoding.ASCII.GetString(commData));
                    }
                    else
                    {
                        richTxtShowData.AppendText(DataByteToString(commData));
                    }
                    // Moving the caret to the end and scrolling keeps the newest data in view.
                    richTxtShowData.SelectionStart = richTxtShowData.Text.Length;
                    richTxtShowData.ScrollToCaret();
                    richTxtShowGPSData.AppendText(DataGpsToString(m));
                    richTxtShowGPSData.SelectionStart = richTxtShowGPSData.Text.Length;
                    richTxtShowGPSData.ScrollToCaret();
                    // The status shows normal if either the heading is valid or the quality is
                    // anything other than Invalide.
                    UpdateState(m.HeadingValid || m.Quality != RPHInfo.RPHQuality.Invalide);
                }));
            }
        }

        /// <summary>
        /// GpsData数据
        /// </summary>
        /// <param name="m"></param>
        /// <param name="commData"></param>
        private void _gps_OnData(GpsDataEx m, byte[] commData)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(
                delegate
                {
                    if (_showData == MessageType.AscII)
                    {
                        richTxtShowData.AppendText(Encoding.ASCII.GetString(commData));
                    }
                    else
                    {
                        richTxtShowData.AppendText(DataByteToString(commData));
                    }
                    richTxtShowData.SelectionStart = richTxtShowData.Text.Length;
                    richTxtShowData.ScrollToCaret();
                    richTxtShowGPSData.AppendText(DataGPSObjToString(m));
                    richTxtShowGPSData.SelectionStart = richTxtShowGPSData.Text.Length;
                    richTxtShowGPSData.ScrollToCaret();
                    // For the GPS path, the status follows only the position's GetNew flag.
                    UpdateState(m.Position.GetNew);
                }));
            }
        }

        /// <summary>
        /// 字节数组
        /// </summary>
        /// <param name="commData"></param>
        /// <returns></returns>
        private string DataByteToString(byte[] commData)
        {
            // Each byte is formatted with the Resources.X format string and followed by a space,
            // so n bytes give n tokens with a trailing space. An empty array gives an empty
            // string.
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < commData.Length; i++)
            {
                stringBuilder.Append(commData[i].ToString(Resources.X) + " ");
            }
            return stringBuilder.ToString();
        }

        private string DataGpsToString(CompassInfo m)
        {
            return CompassText.Format(m);
        }

        /// <summary>
        /// GPS数据
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private string DataGPSObjToString(GpsDataEx m)
        {
            StringBuilder stringBuilder = new StringBuilder();
            //1.添加时间
            stringBuilder.AppendLine(m.Time.Data.ToString());
            stringBuilder.Append(Resources.Separeter);
            // B and L are in radians and are converted to degrees with nine decimals. For example,
            // B = 0.5 becomes 0.5 × 180 / π = "28.647889757".
            stringBuilder.Append((m.Position.Data.Blh84.B * 180.0 / Math.PI).ToString("0.000000000"));
            stringBuilder.Append("/");
            stringBuilder.Append(Resources.a退数);
            stringBuilder.Append((m.Position.Data.Blh84.L * 180.0 / Math.PI).ToString("0.000000000"));
            stringBuilder.Append("/");
            stringBuilder.Append(Resources.位置类型提示);
            stringBuilder.AppendLine(GetPosTypeStr(m.Position.Data.PositionType));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 根据板子类型获取提示字体
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetPosTypeStr(QUADATIA.GpsPositionType type)
        {
            // Several position types share one text. The default branch shows the same text as PPP
            // for any type not listed.
            switch (type)
            {
                case QUADATIA.GpsPositionType.GH:
                   return Resources.RTK固定解;
                case QUADATIA.GpsPositionType.SPP:
                case QUADATIA.GpsPositionType.PPP_CONVERGING:
                case QUADATIA.GpsPositionType.PSRDIFF:
                    return Resources.单点定位结果;
                case QUADATIA.GpsPositionType.L1_FLOAT:
                    return Resources.RTK浮点解;
                case QUADATIA.GpsPositionType.FIXEDPOS:
                    return Resources.静态基线解;
                case QUADATIA.GpsPositionType.OMNISTAR:
                    return Resources.OMNISTAR差分解;
                case QUADATIA.GpsPositionType.WAAS:
                    return Resources.WAAS解;
                case QUADATIA.GpsPositionType.PPP:
                case QUADATIA.GpsPositionType.FLOAT_CONVERGING:
                    return Resources.PPP解算;
                default:
                    return Resources.PPP解算;
            }
        }

        /// <summary>
        /// 跳转波特率测试界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToBaudRate_Click(object sender, EventArgs e)
        {
            // 打开波特率测试前先断开连接
            btnDisconnect_Click(sender, e);
            // The disconnect above releases the port before the test dialog opens. The dialog gets
            // the same _info object, and ShowDialog blocks until it closes.
            new BaundRateTestForm(null, null, _info, null).ShowDialog();
        }

        /// <summary>
        /// 串口参数设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPortSetting_Click(object sender, EventArgs e)
        {
            // Settings are replaced only when the dialog returns OK; cancelling keeps the previous
            // ones.
            SetPortForm form = new SetPortForm(_info.Settings);
            if (form.ShowDialog() == DialogResult.OK)
            {
                _info.Settings = form.Settings;
            }
        }

        /// <summary>
        /// 数据显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkShowHex_CheckedChanged(object sender, EventArgs e)
        {
            // The mode is read by each data handler, so it applies from the next received chunk.
            // Text already shown is not re-rendered.
            if (chkShowHex.Checked)
            {
                _showData = MessageType.Hex;
            }
            else
            {
                _showData = MessageType.AscII;
            }
        }

        /// <summary>
        /// 显示按钮
        /// </summary>
        /// <param name="state">false圆圈变红</param>
        private void UpdateState(bool state)
        {
            if (state)
            {
                lbState.Text = Resources.设备连接正常;
                lbState.ForeColor = Color.Lime;
            }
            else
            {
                lbState.Text = Resources.设备连接异常;
                lbState.ForeColor = Color.Red;
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            _compass.OnData -= _compass_OnData;
            _gps.OnData -= _gps_OnData;
            _compass.Close();
            _gps.Close();
            // This runs after both drivers are closed and saves the current project's parameters
            // to HiMaxSys.CurrentProjectPath.
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
        }

    }
}
