/*
 * Hosts a dockable window that fills its login fields from up to five camera entries in
 * Config.ini, starts and stops a CHCNetSDK live view drawn into ScreenBox, and writes the entries
 * back when the form closes. The constructor initializes the SDK once. StartRealPlay needs a
 * non-negative userId and stores the handle the SDK returns in realPlayHandle, which StopRealPlay
 * releases and resets to -1. The cameraConfigs list is the state shared between LoadCameraConfig
 * and SaveConfigOnClose. The closing handler stops the live view before it rewrites the file, and
 * RealDataCallBack writes each non-empty stream block to preview.mp4.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace HCameraFuction
{
    
    public partial class Preview : DockContent
    {
        /// <summary>
        /// Holds the code from NET_DVR_GetLastError after a failed start or stop, and is used to
        /// build errorMessage.
        /// </summary>
        private uint LastErrorCode;
        /// <summary>
        /// A value of -1 means no login session: StartRealPlay refuses to start and StopRealPlay
        /// does nothing while this is negative.
        /// </summary>
        private int userId = -1;
        private bool sdkInitialized;
        private bool isPreviewing;
        //预览句柄
        private int realPlayHandle = -1;
        private string errorMessage;
        private bool isConfigLoaded;
        private bool IsPlaying;
        private bool IsPaused;
        private int retryCount;
        private int deviceCount;
        private string logFilePath;
        private string deviceName;
        private string deviceAddress;
        private string deviceIpAddress;
        private long ChannelIndex;
        private int[] ChannelIds;
        private uint previewFlags;
        private uint bufferSize;
        private int currentDeviceIndex = -1;
        private int PlayHandle = -1;
        private int DownloadHandle = -1;

        //所有摄像机
        private List<CamcraConfig> cameraConfigs;

        //海康所使用参数相关
        private CHCNetSDK.REALDATACALLBACK realDataCallback;

        public CHCNetSDK.NET_DVR_PTZPOS m_struPtzCfg;
        public CHCNetSDK.NET_DVR_PTZSCOPE m_struPtzCfg1;
        /// <summary>
        /// Fixed array of 300 preset-name structs, allocated with the form.
        /// </summary>
        public CHCNetSDK.NET_DVR_PRESET_NAME[] m_struPreSetCfg = new CHCNetSDK.NET_DVR_PRESET_NAME[300];
        public CHCNetSDK.NET_DVR_DEVICEINFO_V30 DeviceInfo;
        public CHCNetSDK.NET_DVR_IPPARACFG_V40 m_struIpParaCfgV40;
        public CHCNetSDK.NET_DVR_GET_STREAM_UNION m_unionGetStream;
        public CHCNetSDK.NET_DVR_IPCHANINFO m_struChanInfo;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox deviceGroupBox;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.TextBox portTextBox;
        private System.Windows.Forms.Label ipAddressLabel;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.PictureBox ScreenBox;
        private System.Windows.Forms.GroupBox channelGroupBox;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Label channelLabel;
        private System.Windows.Forms.TextBox channelTextBox;
        private System.Windows.Forms.Label channelTextLabel;
        private System.Windows.Forms.TextBox streamIdTextBox;
        private System.Windows.Forms.GroupBox streamGroupBox;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.GroupBox controlGroupBox;
        private System.Windows.Forms.Button upButton;
        private System.Windows.Forms.Button controlButton;
        private System.Windows.Forms.Button downButton;
        private System.Windows.Forms.Button zoomInButton;
        private System.Windows.Forms.Button zoomOutButton;
        private System.Windows.Forms.Label presetLabel;
        private System.Windows.Forms.ComboBox comboBoxDevices;
        private System.Windows.Forms.ProgressBar PlayProgress;
        private System.Windows.Forms.ListView deviceListView;
        private System.Windows.Forms.ColumnHeader ipColumnHeader;
        private System.Windows.Forms.ColumnHeader portColumnHeader;
        private System.Windows.Forms.ColumnHeader userColumnHeader;
        private System.Windows.Forms.Button PlayButton;
        private System.Windows.Forms.Button focusNearButton;
        private System.Windows.Forms.Button irisOpenButton;
        private System.Windows.Forms.Button irisCloseButton;
        private System.Windows.Forms.Button presetSetButton;
        private System.Windows.Forms.GroupBox timeGroupBox;
        private System.Windows.Forms.Label startTimeLabel;
        private System.Windows.Forms.Label endTimeLabel;
        private System.Windows.Forms.DateTimePicker StopTimePicker;
        private System.Windows.Forms.DateTimePicker StartTimePicker;
        private System.Windows.Forms.GroupBox playbackGroupBox;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.Button pauseButton;
        private System.Windows.Forms.Button fastForwardButton;
        private System.Windows.Forms.Button rewindButton;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Timer playbackTimer;
        private System.Windows.Forms.Timer ProgressTimer;
        private System.Windows.Forms.ProgressBar downloadProgressBar;
        private System.Windows.Forms.Panel toolbarPanel;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage devicesTabPage;
        private System.Windows.Forms.TabPage previewTabPage;
        private System.Windows.Forms.Panel displayPanel;
        private System.Windows.Forms.ComboBox deviceIpComboBox;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Panel videoPanel;



        /// <summary>
        /// InitializeComponent must run before InitializeSdk, which sets comboBoxDevices and both
        /// time pickers.
        /// </summary>
        public Preview()
        {
            InitializeComponent();
            cameraConfigs = new List<CamcraConfig>();

            InitializeSdk();

            // Setting Parent to null removes the preview tab from its TabControl, so it stays
            // hidden until it is given a parent again.
            previewTabPage.Parent = null;
        }
        /// <summary>
        /// 初始化SDK
        /// </summary>
        private void InitializeSdk()
        {
            // The result is kept in sdkInitialized, and a false result ends setup early.
            sdkInitialized = CHCNetSDK.NET_DVR_Init();

            // On failure the channel array, the combo selection and the picker values below are
            // left unset.
            if (sdkInitialized == false)
            {
                MessageBox.Show("SDK初始化失败");
                return;
            }

            //保存SDK日志 To save the SDK log
            CHCNetSDK.NET_DVR_SetLogToFile(3, @"\SdkLog\", true);

            // Room for 96 channel IDs.
            ChannelIds = new int[96];
            // comboBoxDevices must already hold at least four items, otherwise setting index 3
            // throws ArgumentOutOfRangeException.
            comboBoxDevices.SelectedIndex = 3;

            // The start picker gets today's date only, and the stop picker gets the current date
            // and time.
            // Set as values: Mono's DateTimePicker parses Text with the custom format only.
            StartTimePicker.Value = DateTime.Now.Date;
            StopTimePicker.Value = DateTime.Now;
        }
        /// <summary>
        /// 关闭时保存配置
        /// </summary>
        private void SaveConfigOnClose(object sender, FormClosingEventArgs e)
        {
            // Stops the live view before the file is rewritten, so a running preview is released
            // on close.
            StopRealPlay();

            // Truncates the file first, so sections left over from earlier saves beyond the
            // current list are dropped.
            File.WriteAllText(Application.StartupPath + "\\Config.ini", "");
            INIClass IniCfgSwitch = new INIClass(Application.StartupPath + "\\Config.ini");

            int count = cameraConfigs.Count;
            // At most five entries are written, matching the five sections LoadCameraConfig reads,
            // so with seven configs only DVRIPADD1 to DVRIPADD5 are saved.
            if (count > 5)
            {
                count = 5;
            }

            for (int i = 0; i < count; i++)
            {
                IniCfgSwitch.IniWriteValue("DVRIPADD" + (i + 1), "DVRIPAddress" , cameraConfigs[i].DVRIPAddress);
                IniCfgSwitch.IniWriteValue("DVRIPADD" + (i + 1), "DVRPort", cameraConfigs[i].DVRPortNumber.ToString());
                IniCfgSwitch.IniWriteValue("DVRIPADD" + (i + 1), "DVRUserName", cameraConfigs[i].DVRUserName);
                IniCfgSwitch.IniWriteValue("DVRIPADD" + (i + 1), "DVRPassword", cameraConfigs[i].DVRPassword);
            }
            HCollector.DataSturct.HiMaxSys.ProjectTask.IsUpdateDetailInfo();
        }
        /// <summary>
        /// 预览实时界面加载
        /// </summary>
        private void LoadCameraConfig(object sender, EventArgs e)
        {
            string fileName= Application.StartupPath + "\\Config.ini";
            INIClass IniCfgSwitch = new INIClass(fileName);

            // A missing file is created with one empty DVRIPADD1 section. Its empty address ends
            // the loop below on the first pass, so no camera is added.
            if (!File.Exists(fileName))
            {
                File.WriteAllText(fileName, "");
                IniCfgSwitch.IniWriteValue("DVRIPADD1", "DVRIPAddress", "");
                IniCfgSwitch.IniWriteValue("DVRIPADD1", "DVRPort", "");
                IniCfgSwitch.IniWriteValue("DVRIPADD1", "DVRUserName", "");
                IniCfgSwitch.IniWriteValue("DVRIPADD1", "DVRPassword", "");
            }

            // Reads sections DVRIPADD1 to DVRIPADD5 in order and stops at the first one whose
            // address is empty. If sections 1 and 2 are filled and 3 is empty, two cameras load
            // and sections 4 and 5 are never read.
            for(int i = 0; i < 5; i++)
            {
                CamcraConfig camcraConfig = new CamcraConfig();

                //海康设备
                camcraConfig.DVRIPAddress = IniCfgSwitch.IniReadValue("DVRIPADD" + (i+1), "DVRIPAddress");
                if (camcraConfig.DVRIPAddress == string.Empty)
                {
                    break;
                }
                // short.TryParse sets the port to 0 on empty text, non-numeric text, or a value
                // above 32767 such as 40000.
                short.TryParse(IniCfgSwitch.IniReadValue("DVRIPADD" + (i + 1), "DVRPort"), out camcraConfig.DVRPortNumber);
                camcraConfig.DVRUserName = IniCfgSwitch.IniReadValue("DVRIPADD" + (i + 1), "DVRUserName");
                camcraConfig.DVRPassword = IniCfgSwitch.IniReadValue("DVRIPADD" + (i + 1), "DVRPassword");

                cameraConfigs.Add(camcraConfig);
                deviceIpComboBox.Items.Add(camcraConfig.DVRIPAddress);

                // Only the first entry is copied into the login fields. Later entries only appear
                // as choices in deviceIpComboBox.
                if (i == 0)
                {
                    deviceIpComboBox.Text = camcraConfig.DVRIPAddress;
                    portTextBox.Text = camcraConfig.DVRPortNumber.ToString();
                    userNameTextBox.Text = camcraConfig.DVRUserName;
                    passwordTextBox.Text = camcraConfig.DVRPassword;
                }
            }

            // Hides the device list and lets ScreenBox fill its container as the live-view
            // surface.
            deviceListView.Visible = false;
            ScreenBox.Dock = DockStyle.Fill;
        }

        private void StartRealPlay()
        {
            // A live view needs a login session. userId stays -1 until one exists.
            if (userId < 0)
            {
                MessageBox.Show("请先登录设备");
                return;
            }

            // A non-negative handle means a live view is already open, so a second start does
            // nothing.
            if (realPlayHandle >= 0)
            {
                return;
            }

            CHCNetSDK.NET_DVR_PREVIEWINFO lpPreviewInfo = new CHCNetSDK.NET_DVR_PREVIEWINFO();
            // The SDK draws decoded video directly into this window handle.
            lpPreviewInfo.hPlayWnd = this.ScreenBox.Handle;//预览窗口
            // Empty or non-numeric text, or a value outside -32768..32767, stops here before any
            // SDK call is made, unless a stream ID is given.
            short channel;
            // A stream ID takes precedence over the channel, so a bad channel number is only
            // rejected when the stream ID box is empty.
            if (!short.TryParse(channelTextBox.Text, out channel) && streamIdTextBox.Text == "")
            {
                MessageBox.Show("通道号无效");
                return;
            }
            // If parsing failed but a stream ID is given, channel is 0 here and is replaced with
            // -1 below.
            lpPreviewInfo.lChannel = channel;//预览的设备通道
            lpPreviewInfo.dwStreamType = 0;
            lpPreviewInfo.dwLinkMode = 0;
            lpPreviewInfo.bBlocked = true;
            lpPreviewInfo.dwDisplayBufNum = 1;
            lpPreviewInfo.byProtoType = 0;
            lpPreviewInfo.byPreviewMode = 0;

            if (streamIdTextBox.Text != "")
            {
                // Channel -1 tells the call to use the stream ID instead of a channel number.
                lpPreviewInfo.lChannel = -1;
                // The UTF-8 bytes are copied into a zeroed 32-byte field. For example, "cam01"
                // fills 5 bytes and leaves 27 zeros. Text longer than 32 bytes makes CopyTo throw
                // ArgumentException.
                byte[] byStreamID = Encoding.UTF8.GetBytes(streamIdTextBox.Text);
                lpPreviewInfo.byStreamID = new byte[32];
                byStreamID.CopyTo(lpPreviewInfo.byStreamID, 0);
            }

            // The delegate is created only once and kept in a field, so repeated starts reuse it.
            if (realDataCallback == null)
            {
                realDataCallback = new CHCNetSDK.REALDATACALLBACK(RealDataCallBack);//预览实时流回调函数 real-time stream callback function of preview 
            }

            IntPtr pUser = IntPtr.Zero;//用户数据 user data 

            //打开预览 Start live view 
            this.realPlayHandle = CHCNetSDK.NET_DVR_RealPlay_V40(this.userId, ref lpPreviewInfo, null, pUser);
            // On failure realPlayHandle stays negative, so a later call can try again.
            if (realPlayHandle < 0)
            {
                this.LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                errorMessage = "NET_DVR_RealPlay_V40 failed, error code= " + this.LastErrorCode;
                //预览失败，输出错误号 if failed, output the error code
                MessageBox.Show(errorMessage);
                return;
            }
        }

        /// <summary>
        /// 终止海康预览
        /// </summary>
        private void StopRealPlay()
        {
            // Without a login session nothing is stopped, even if realPlayHandle holds a value.
            if (userId < 0)
            {
                return;
            }

            //如果有预览则关闭预览
            if (realPlayHandle >= 0)
            {
                //停止预览 Stop live view 
                if (!CHCNetSDK.NET_DVR_StopRealPlay(realPlayHandle))
                {
                    this.LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                    errorMessage = "NET_DVR_StopRealPlay failed, error code= " + LastErrorCode;
                    MessageBox.Show(errorMessage);
                    return;
                }

                // Resetting the handle only after a successful stop keeps a failed handle in
                // place, so the next call tries to stop it again. It also lets StartRealPlay open
                // a new view.
                realPlayHandle = -1;
            }
        }
        

        /// <summary>
        /// 海康 预览实时数据流回调函数
        /// </summary>
        public void RealDataCallBack(Int32 lRealHandle, UInt32 dwDataType, IntPtr pBuffer, UInt32 dwBufSize, IntPtr pUser)
        {
            
            // Calls with an empty buffer are ignored.
            if (dwBufSize > 0)
            {
                byte[] sData = new byte[dwBufSize];
                // Copies the native buffer into managed memory before the SDK can reuse it. The
                // size is cast to int, which holds for blocks up to 2147483647 bytes.
                Marshal.Copy(pBuffer, sData, 0, (Int32)dwBufSize);

                string str = Application.StartupPath + "\\preview.mp4";//存储url路径及文件名
                // FileMode.Create truncates the file on every call, so preview.mp4 only ever holds
                // the most recent block, not the whole stream.
                FileStream fs = new FileStream(str, FileMode.Create);

                int iLen = (int)dwBufSize;
                fs.Write(sData, 0, iLen);//通过文件流写入数据
                fs.Close();
            }
           
        }
    }
}
