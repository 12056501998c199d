/*
 * Shows a borderless dialog where the user picks a serial port, baud rate and GPS device type,
 * then opens and probes the device. The dialog edits a clone of the caller's GpsDevice; each combo
 * box's SelectedIndexChanged handler writes its choice straight into that clone. OnLoad must fill
 * the lists before selecting the saved values, and those selections fire the same handlers.
 * Pressing OK runs InitComm, which builds a QuadatiaGps from the clone, opens the port, identifies
 * the board and sends first data requests. On success the caller reads the connected Gps and the
 * edited GpsSetting.
 */
using System;
using System.Linq;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using HCollector.Controls;
using ComDebug.Properties;
namespace ComDebug
{
    public partial class FrmConnect : SkinForm
    {
        /// <summary>
        /// Working copy of the settings, edited live by the combo handlers and returned unchanged
        /// in identity through GpsSetting.
        /// </summary>
        GpsDevice m_GpsSetting;
        public GpsDevice GpsSetting
        {
            get
            {
                return m_GpsSetting;
            }
        }

        /// <summary>
        /// Set by InitComm; stays null until OK is pressed, and is disposed and reset to null again
        /// when connecting fails.
        /// </summary>
        QuadatiaGps m_Gps;
        public QuadatiaGps Gps
        {
            get
            {
                return m_Gps;
            }
        }

        public FrmConnect(GpsDevice gpsDevice)
        {
            InitializeComponent();
            // Cloning keeps the caller's object untouched if the dialog is cancelled.
            m_GpsSetting = (GpsDevice)gpsDevice.Clone();
        }
        protected override void OnLoad(EventArgs e)
        {
            // The three lists must be filled before anything is selected below, since selecting
            // from an empty list throws.
            Init_Port();
            Init_Device();
            Init_Setting();
            try
            {
                // Device type 11 has no list entry (Init_Device skips it), so types above 10 sit
                // one slot lower: type 12 maps to index 11, type 14 to index 13. Type 11 lands on
                // index 10, the entry for type 10.
                if (m_GpsSetting.DeviceType < 11)
                {
                    cmb_Device.SelectedIndex = m_GpsSetting.DeviceType;
                }
                else
                {
                    cmb_Device.SelectedIndex = m_GpsSetting.DeviceType - 1;
                }

            }
            catch
            {
                // A type beyond the list makes SelectedIndex throw ArgumentOutOfRangeException;
                // the first device is used instead.
                cmb_Device.SelectedIndex = 0;
            }
            cmb_Baud.SelectedItem = m_GpsSetting.BaudRate;
            // If the saved port is no longer present, index 0 (the refresh entry) is chosen, and
            // its handler clears PortName.
            if (cmb_Port.Items.Contains(m_GpsSetting.PortName))
                cmb_Port.SelectedItem = m_GpsSetting.PortName;
            else
                cmb_Port.SelectedIndex = 0;
            base.OnLoad(e);
        }

        /// <summary>
        /// Index 0 is always the refresh entry, so real port names start at index 1.
        /// </summary>
        private void Init_Port()
        {
            string[] strNames = SerialPort.GetPortNames();
            cmb_Port.BeginUpdate();
            cmb_Port.Items.Clear();
            cmb_Port.Items.Add(Resources.Port_Refresh);
            for (int i = 0; i < strNames.Length; i++)
            {
                cmb_Port.Items.Add(strNames[i]);
            }
            cmb_Port.EndUpdate();
        }

        /// <summary>
        /// Each entry keeps its position in GpsDevice.GpsType as DeviceIndex, so skipping 11 does
        /// not shift the stored types. The custom entry is added last and is recognised by position
        /// in cmb_Device_SelectedIndexChanged.
        /// </summary>
        private void Init_Device()
        {
            cmb_Device.BeginUpdate();
            cmb_Device.Items.Clear();
            for (int i = 0; i < GpsDevice.GpsType.Length; i++)
            {
                ComConnect item = new ComConnect();
                item.DeviceName = (string)GpsDevice.GpsType[i];
                item.DeviceIndex = i;
                if (i == 11)
                    continue;
                cmb_Device.Items.Add(item);
            }
            cmb_Device.Items.Add(Resources.Device_Custom);
            cmb_Device.EndUpdate();
        }

        private void Init_Setting()
        {
            // These six values are the only rates the user can pick.
            cmb_Baud.BeginUpdate();
            cmb_Baud.Items.Clear();
            cmb_Baud.Items.Add(4800);
            cmb_Baud.Items.Add(9600);
            cmb_Baud.Items.Add(19200);
            cmb_Baud.Items.Add(38400);
            cmb_Baud.Items.Add(57600);
            cmb_Baud.Items.Add(115200);
            cmb_Baud.EndUpdate();
        }

        /// <summary>
        /// Returns false on an empty port or a failed probe, otherwise the final open state of the
        /// port.
        /// </summary>
        private bool InitComm()
        {
            if (m_GpsSetting.PortName == "")
                return false;

            int ty = m_GpsSetting.DeviceType;
            GpsCfg.OEM_Type oem;
            // Example: type 4 gives QUADATIA, type 7 Unicore, and any unlisted type such as 1, 10,
            // 12 or the custom 14 falls to Novatel.
            switch (ty)
            {
                case 0:
                case 3:
                case 4:
                case 5:
                case 6:
                case 8:
                case 9:
                case 13:
                    oem = GpsCfg.OEM_Type.QUADATIA;
                    break;
                case 2:
                case 7:
                    oem = GpsCfg.OEM_Type.Unicore;
                    break;

                default:
                    oem = GpsCfg.OEM_Type.Novatel;
                    break;

            }

            m_Gps = QuadatiaGpsFactory.CreateQuadatiaGps(GpsCfg.QUADATIA_Type.Common, GpsCfg.CommType.SerialPort, oem);
            m_Gps.CommunicationBy = GpsCfg.CommType.SerialPort;
            m_Gps.DeviceSetting = string.Concat(m_GpsSetting.PortName, ",", m_GpsSetting.BaudRate.ToString());

            // The port's framing comes from the clone, including values edited in SetPortForm, and
            // is set before Open.
            SerialPort com = ((SystemSerialPort)m_Gps.Comm)._innerComm;
            com.PortName = m_GpsSetting.PortName;
            com.BaudRate = m_GpsSetting.BaudRate;
            com.DataBits = m_GpsSetting.Settings.DataBits;
            com.StopBits = m_GpsSetting.Settings.StopBits;
            com.Parity = m_GpsSetting.Settings.Parity;
            com.Handshake = m_GpsSetting.Settings.Handshake;
            com.DtrEnable = m_GpsSetting.Settings.DtrEnable;
            com.RtsEnable = m_GpsSetting.Settings.RtsEnable;

            m_Gps.IsMessageMode = false;
            if (!m_Gps.Open())
            {
                // Open failed, so this is normally false and the probing below is skipped.
                return m_Gps.Comm.IsOpen;
            }

            ty = m_GpsSetting.DeviceType;
            // Types 0 to 10 are tested with the flag true, all others, including the custom 14,
            // with false.
            if (ty >= 0 && ty <= 10)
            {
                if (!m_Gps.TestQUADATIAGps(null, true))
                {
                    return false;
                }
            }
            else
            {
                if (!m_Gps.TestQUADATIAGps(null, false))
                {
                    return false;
                }
            }

            m_Gps.QuadatiaCmd.Setting.GpsProperty = new GpsPropertyEx(m_Gps.QuadatiaCmd);
            // Custom devices stop here: no board detection and no data requests.
            if (m_GpsSetting.DeviceType == 14)
            {
                return m_Gps.Comm.IsOpen;
            }

            // Only types 0 to 9 check the board, and only the two listed board types swap in a
            // matching protocol analyzer; other boards keep the current one.
            if (m_GpsSetting.DeviceType <= 9)
            {
                if (m_Gps.QuadatiaCmd.Setting.GpsBordType == GPSBordType.FIBORLINK_NOV)
                {
                    ProtocolNovatel pn = new ProtocolNovatel(m_Gps.Comm);
                    pn.CTS = m_Gps.CTS;
                    m_Gps.ChangeAnalyzer(pn);

                    GpsInformation gpsInfo = new GpsInformation();
                    // From hardware version 8.0 the settings are queried first and board details
                    // are read from the result; older units are asked through the analyzer.
                    if (m_Gps.QuadatiaCmd.Setting.HardwareVersion >= 8.0)
                    {
                        m_Gps.QuadatiaCmd.GetGPSSetting();
                        m_Gps.QuadatiaCmd.GetIRTKSetting();
                        m_Gps.DataAnalyzer.GetBordInformationNoCmd(m_Gps.QuadatiaCmd.Setting.GpsProperty, m_Gps.QuadatiaCmd.Setting.GpsFirmWare);
                    }
                    else
                    {
                        m_Gps.DataAnalyzer.GetBoardInformation(ref gpsInfo);
                    }
                }
                else if (m_Gps.QuadatiaCmd.Setting.GpsBordType == GPSBordType.FIBORLINK_HD9310)
                {
                    ProtocolMB2 pm = new ProtocolMB2(m_Gps.Comm);
                    pm.CTS = m_Gps.CTS;
                    m_Gps.ChangeAnalyzer(pm);

                    GpsInformation infor = new GpsInformation();
                    if (m_Gps.QuadatiaCmd.Setting.HardwareVersion >= 8.0)
                    {
                        m_Gps.QuadatiaCmd.GetGPSSetting();
                        m_Gps.QuadatiaCmd.GetIRTKSetting();
                        m_Gps.DataAnalyzer.GetBordInformationNoCmd(m_Gps.QuadatiaCmd.Setting.GpsProperty, m_Gps.QuadatiaCmd.Setting.GpsFirmWare);
                    }
                    else
                    {
                        m_Gps.DataAnalyzer.GetBoardInformation(ref infor);
                    }
                }
            }

            // Requests are spaced 100 ms apart; heading is requested only for types 4, 5 and 13.
            Command.RequstGpsTime(oem, m_Gps);
            Thread.Sleep(100);
            Command.RequstGpsPosition(oem, m_Gps);
            Thread.Sleep(100);
            if (m_GpsSetting.DeviceType == 5 || m_GpsSetting.DeviceType == 4 || m_GpsSetting.DeviceType == 13)
            {
                Command.RequstHeadingData(oem, m_Gps);
                Thread.Sleep(100);
            }
            return m_Gps.Comm.IsOpen;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Empty means the refresh entry is selected or no port exists.
            if (m_GpsSetting.PortName == "")
            {
                MessageBox.Show(Resources.Port_Empty);
                return;
            }
            if (InitComm())
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(Resources.Connect_Failed);
                // A failed attempt leaves no open GPS object behind, so a retry starts fresh.
                if (m_Gps != null)
                {
                    m_Gps.Close();
                    m_Gps.Dispose();
                    m_Gps = null;
                }
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Index 0 is the refresh entry, stored as an empty name that OK rejects.
        /// </summary>
        private void cmb_Port_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_Port.SelectedIndex != 0)
                m_GpsSetting.PortName = (string)(cmb_Port.SelectedItem);
            else
                m_GpsSetting.PortName = "";
        }

        private void cmb_Baud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items were added as boxed ints, so the cast unboxes them.
            m_GpsSetting.BaudRate = (int)(cmb_Baud.SelectedItem);
        }

        private void cmb_Device_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The last item is the custom entry, stored as type 14; the others are ComConnect
            // values giving their GpsType index.
            if (cmb_Device.SelectedIndex != cmb_Device.Items.Count - 1)
            {
                m_GpsSetting.DeviceType = ((ComConnect)cmb_Device.SelectedItem).DeviceIndex;
            }
            else
            {
                m_GpsSetting.DeviceType = 14;
            }
        }

        private void btn_SetPort_Click(object sender, EventArgs e)
        {
            // The port settings are replaced only when the dialog returns OK.
            SetPortForm frm = new SetPortForm(m_GpsSetting.Settings);
            if (frm.ShowDialog() == DialogResult.OK)
                m_GpsSetting.Settings = frm.Settings;

        }

        /// <summary>
        /// ComboBox shows items through ToString, so the list displays DeviceName while DeviceIndex
        /// carries the type.
        /// </summary>
        private struct ComConnect
        {
            public int DeviceIndex;
            public string DeviceName;

            public ComConnect(int index, string name)
            {
                DeviceIndex = index;
                DeviceName = name;
            }

            public override string ToString()
            {
                return DeviceName;
            }
        }
    }
}
