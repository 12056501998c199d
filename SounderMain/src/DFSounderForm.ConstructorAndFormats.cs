/*
 * Builds the per-model depth output strings that the sounder form sends for each sounding, adds an
 * XOR checksum helper, and holds the print-status and sounder-status properties, the constructor
 * and a toolbar visibility helper. Each Set…Format method reads one SounderInfo and returns its
 * text in a string array. Slot 0 carries the high channel. Slot 1 carries the low channel and is
 * an empty string for single-channel data. The Echotrac and Elac4300 formats instead return a
 * single combined string. The constructor creates the shared fields before InitializeComponent,
 * then sets up painting, theme and printing, and opens the serial port last, only when its checks
 * pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using RendaTo;
using QUADATIA.TalsaTec.SounderCollection;
using SounderMain._3.SettingForm;
using SounderGraph._1.WaveImage;
using System.IO.Ports;
using NMEA0183Data;
using SounerDataIO._1.DataRecord;
using SounerDataIO._3.DFForms;
using System.Linq;
using HCollector.DataSturct;
using System.Runtime.CompilerServices;
using DFAutoControl;
using SounderCollection._3.FunctionClass;
using HCollector;
using Microsoft.Win32;
using Lookup;

namespace SounderMain
{
    public partial class DFSounderForm : HCollector.Controls.SkinForm
    {
        #region 回波量相关函数

        /// <summary>
        /// 500Format的测深格式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string[] SetPriravan500Format(SounderInfo info)
        {
            // Both slots are always assigned, so callers can index [1] without a null check; for
            // single-channel data it holds "".
            string[] outputInfo = new string[2];

            //高频
            StringBuilder priravanHigh = new StringBuilder();
            // Quality 1 maps to "A" and anything else to "V". With quality 1 and depth 5.27 this
            // channel yields "A,A5.3M", because "0.0" rounds to one decimal.
            priravanHigh.Append(info.Quality[0] == 1 ? "A" : "V");//数据有效性使用质量
            priravanHigh.Append(",");//D1
            priravanHigh.Append("A");//固定字符
            priravanHigh.Append(info.Depth[0].ToString("0.0"));
            priravanHigh.Append("M");//固定字符

            outputInfo[0] = priravanHigh.ToString();

            //低频
            StringBuilder priravanLow = new StringBuilder();
            // Only two-channel data fills the low string. Unlike the high string, it has no extra
            // "A" before the depth: quality 1 and depth 7.04 give "A,7.0M".
            if (info.Type == SounderInfo.SounderDataType.TwoChannelData)
            {
                priravanLow.Append(info.Quality[1] == 1 ? "A" : "V");//数据有效性使用质量
                priravanLow.Append(",");//D1
                priravanLow.Append(info.Depth[1].ToString("0.0"));
                priravanLow.Append("M");//固定字符
            }
            outputInfo[1] = priravanLow.ToString();

            return outputInfo;
        }

        /// <summary>
        /// 设置1500测深数据格式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string[] SetPriravan1500Format(SounderInfo info)
        {
            string[] outputInfo = new string[2];

            StringBuilder priravanHigh = new StringBuilder();
            priravanHigh.Append(info.Quality[0] == 1 ? "A" : "V");//数据有效性使用质量
            priravanHigh.Append(",");//D1
            priravanHigh.Append("A");//固定字符
            // Same layout as the 500 format, but with two decimals. A depth of 5.27 stays "5.27",
            // so the high string becomes "A,A5.27M".
            priravanHigh.Append(info.Depth[0].ToString("0.00"));
            priravanHigh.Append("M");//固定字符

            outputInfo[0] = priravanHigh.ToString();

            StringBuilder priravanLow = new StringBuilder();
            if (info.Type == SounderInfo.SounderDataType.TwoChannelData)
            {
                priravanLow.Append(info.Quality[1] == 1 ? "A" : "V");//数据有效性使用质量
                priravanLow.Append(",");//D1
                priravanLow.Append(info.Depth[1].ToString("0.00"));
                priravanLow.Append("M");//固定字符
            }

            outputInfo[1] = priravanLow.ToString();

            return outputInfo;
        }

        /// <summary>
        /// 设置EA500测深数据格式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string[] SetEA500Format(SounderInfo info)
        {
            string[] outputInfo = new string[2];

            StringBuilder priravanHigh = new StringBuilder();
            priravanHigh.Append(GetLocalizedText(620));
            // "HHmmss.ff" gives 24-hour time with hundredths; 13:05:09.47 becomes "130509.47".
            priravanHigh.Append(info.Time.ToString("HHmmss.ff"));//UTC时间
            priravanHigh.Append(",");
            priravanHigh.Append(info.Depth[0].ToString("0.00"));//单位米(仅为高频)
            priravanHigh.Append(",");
            priravanHigh.Append("M");//固定字符
            priravanHigh.Append(",");
            priravanHigh.Append(GetLocalizedText(2096));
            priravanHigh.Append(",");
            priravanHigh.Append("M");//固定字符
            // Each channel string is wrapped by text from GetLocalizedText, which supplies the
            // head, a middle field and the tail. Only the time and the depth come from the
            // SounderInfo.
            priravanHigh.Append(GetLocalizedText(0));

            outputInfo[0] = priravanHigh.ToString();

            StringBuilder priravanLow = new StringBuilder();
            // The low string repeats the high layout with Depth[1] and a different head text.
            // Single-channel data leaves it empty.
            if (info.Type == SounderInfo.SounderDataType.TwoChannelData)
            {
                priravanLow.Append(GetLocalizedText(674));
                priravanLow.Append(info.Time.ToString("HHmmss.ff"));//UTC时间
                priravanLow.Append(",");
                priravanLow.Append(info.Depth[1].ToString("0.00"));//单位米
                priravanLow.Append(",");
                priravanLow.Append("M");//固定字符
                priravanLow.Append(",");
                priravanLow.Append(GetLocalizedText(2096));
                priravanLow.Append(",");
                priravanLow.Append("M");//固定字符
                priravanLow.Append(GetLocalizedText(0));
            }

            outputInfo[1] = priravanLow.ToString();

            return outputInfo;
        }

        /// <summary>
        /// 设置echologger测深数据格式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string[] SetEchologgerFormat(SounderInfo info)
        {
            string[] outputInfo = new string[2];

            StringBuilder priravanHigh = new StringBuilder();
            // Depth with two decimals followed by the suffix text; 3.456 becomes "3.46".
            priravanHigh.Append(info.Depth[0].ToString("0.00"));//单位米(仅为高频)
            priravanHigh.Append(GetLocalizedText(2102));

            outputInfo[0] = priravanHigh.ToString();

            StringBuilder priravanLow = new StringBuilder();
            if (info.Type == SounderInfo.SounderDataType.TwoChannelData)
            {
                priravanLow.Append(info.Depth[1].ToString("0.00"));//单位米
                priravanLow.Append(GetLocalizedText(2102));
            }

            outputInfo[1] = priravanLow.ToString();

            return outputInfo;
        }

        /// <summary>
        /// 设置Echotrac测深数据格式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string[] SetEchotracFormat(SounderInfo info)
        {
            StringBuilder priravan = new StringBuilder();

            priravan.Append(GetLocalizedText(2112));
            priravan.Append(GetLocalizedText(68));
            // Multiplying by 100 turns meters into hundredths, so 12.5 gives "1250". Default
            // ToString is used, so any fractional remainder is printed as is rather than rounded.
            priravan.Append((info.Depth[0] * 100).ToString());//高频测深

            // The second field is always present. Single-channel data fills it with fixed text
            // instead of a low-frequency depth, so the field count stays the same.
            if (info.Type == SounderInfo.SounderDataType.TwoChannelData)
            {
                priravan.Append(GetLocalizedText(68));
                priravan.Append((info.Depth[1] * 100).ToString());//低频测深
            }
            else
            {
                priravan.Append(GetLocalizedText(68));
                priravan.Append(GetLocalizedText(850));
            }
            priravan.Append(GetLocalizedText(2102));

            // Unlike the two-channel formats, this returns a one-element array, so callers must
            // not read index 1.
            string[] outputInfo = new string[1];
            outputInfo[0] = priravan.ToString();
            return outputInfo;
        }

        /// <summary>
        /// 设置Echotrac E20测深数据格式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string[] SetEchotracE20Format(SounderInfo info)
        {
            string[] outputInfo = new string[2];

            return outputInfo;
        }

        /// <summary>
        /// 设置Elac4300测深数据格式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string[] SetElac4300Format(SounderInfo info)
        {
            StringBuilder priravan = new StringBuilder();

            priravan.Append(GetLocalizedText(788));
            // The low channel is sent only when the data has two channels and the output mode read
            // from SounderConfig.Outputprm is 1. Every other case sends the high depth, so
            // single-channel data never touches Depth[1].
            if (info.Type == SounderInfo.SounderDataType.TwoChannelData && GetOutputMode(SounderConfig.Outputprm) == 1)
            {
                priravan.Append(info.Depth[1].ToString("0.0"));//低频测深
            }
            else
            {
                priravan.Append(info.Depth[0].ToString("0.0"));//高频测深
            }
            // Four commas add four empty fields after the depth.
            priravan.Append(",");
            priravan.Append(",");
            priravan.Append(",");
            priravan.Append(",");
            // The checksum covers everything built so far, including the head text from
            // GetLocalizedText(788). It is appended as two uppercase hex digits before the tail
            // text.
            byte bytecheck = ComputeChecksum(priravan.ToString());
            priravan.Append(bytecheck.ToString("X2"));
            priravan.Append(GetLocalizedText(0));

            string[] outputInfo = new string[1];
            outputInfo[0] = priravan.ToString();
            return outputInfo;
        }

        /// <summary>
        /// 设置OdomCV3测深数据格式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string[] SetOdomCV3Format(SounderInfo info)
        {
            string[] outputInfo = new string[2];

            return outputInfo;
        }
        #endregion

        #region 校验和计算
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte ComputeChecksum(string text)
        {
            // An empty string yields 0, which avoids indexing text[0].
            if (text.Length <= 0) return 0;
            // Each char is cast to byte, so only its low 8 bits take part. The XOR runs across the
            // whole string, e.g. "AB" gives 0x41 ^ 0x42 = 0x03, printed as "03".
            byte checksum = (byte)text[0];
            for (int i = 1;i < text.Length;i++) checksum ^= (byte)text[i];
            return checksum;
        }
        #endregion

        #region IO窗体相关

        /// <summary>
        /// 当前打印机的打印状态
        /// </summary>
        public RendaTo.PrintStatus Printstaus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                //打印机的当前状态
                return highEchoDisplay.printDataFusion.printStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any change other than going from Printing to Stoping is stored directly. Only a
                // stop request during printing goes on to build an output name.
                if (highEchoDisplay.printDataFusion.printStatus != RendaTo.PrintStatus.Printing
                    || value != RendaTo.PrintStatus.Stoping)
                {
                    highEchoDisplay.printDataFusion.printStatus = value;
                    return;
                }

                // An open record takes priority over the IO form. Splitting on '\\' and '.' and
                // taking the second-to-last piece extracts the file's base name, e.g.
                // "C:\\data\\line01.dat" gives "line01". This branch does not itself assign
                // printStatus.
                if (sounderRecord != null)
                {
                    string[] pathList = sounderRecord.DataPath.Split(new char[] { '\\', '.' });//该记录的原始路径
                    string recordOutputPath = GetLineNamePrefix() + pathList[pathList.Length - 2];
                    SetOutputString(highEchoDisplay.printDataFusion, recordOutputPath);
                    return;
                }

                // Without a record or an IO form there is no name to build, so the status is just
                // stored.
                if (ioForm == null)
                {
                    highEchoDisplay.printDataFusion.printStatus = value;
                    return;
                }

                // This path takes the third-to-last piece, which skips two dotted suffixes. For
                // example, "C:\\out\\line02.raw.txt" gives "line02".
                string[] savePathList = ioForm.FilePath.Split(new char[] { '\\', '.' });
                string saveOutputPath = GetLineNamePrefix() + savePathList[savePathList.Length - 3];
                SetOutputString(highEchoDisplay.printDataFusion, saveOutputPath);
            }
        }
        #endregion

        #region 附加的Register参数

        /// <summary>
        /// 测深仪的当前状态
        /// </summary>
        public SounderStatus CurrentSounderStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return currentSounderStatus; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                //状态改变事件
                if (currentSounderStatus != value)
                {
                    if (SounderStatusChanged != null)
                        SounderStatusChanged.Invoke(currentSounderStatus, value);
                }
                currentSounderStatus = value;
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DFSounderForm(int height)
            : base()
        {
            // Fields used by other members are created before InitializeComponent, so
            // designer-wired handlers find them already allocated.
            lastLowWave = new WaveData();
            lastHighWave = new WaveData();
            this.serialOutput = new SerialPortEx();
            clientWidth = 500;
            // The port object is built here with its name from GetLocalizedText(2124), but it is
            // configured and opened only at the end of the constructor.
            serialPort = new SerialPort((string)GetLocalizedText(2124));
            velocityTest = new VelocityTest();

            this.ContainerHandle = IntPtr.Zero;

            //控制相关的变量
            syncLock = new object();
            dataFusionUnit = new MarkLineParser();
            baudRateDelayMs = 4000;

            this.updateFlag = true;

            //当前测量深度长度
            this.depthSamples = new List<int>
            {
                1000,2000,4000,8000,16000,32000,64000,128000,200000
            };

            waveHistory = new List<WaveData>();

            #region 自动测试相关
            autoControl = new DFAutoMain();
            #endregion

            connectionLock = new object();
            currentTrack = new TrackRecord();

            //数据临时记录
            trackInfoBuffeRecord = new List<TrackRecord>();

            InitializeComponent();
            // The height passed in is reduced by 10 to give the client height.
            clientHeight = height - 10;

            #region 数据回波面板初始化
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer together make the form paint itself
            // into an off-screen buffer, which reduces flicker when echo data redraws.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            #endregion

            #region 界面的一些基本设置
            SetTheme();
            #endregion

            InitializePrintForm();

            #region 传输串口相关
            // The returned keys and their values are used as they come. GetValue's result is
            // turned into a string without a null check, so a missing key or value stops the
            // constructor here.
            RegistryKey firstKey = Registry.LocalMachine.OpenSubKey((string)GetLocalizedText(2136));
            RegistryKey secondKey = Registry.LocalMachine.OpenSubKey((string)GetLocalizedText(2228));
            string firstValue = firstKey.GetValue((string)GetLocalizedText(2324)).ToString();
            string secondValue = secondKey.GetValue((string)GetLocalizedText(2350)).ToString();

            string[] serialports = SerialPort.GetPortNames();

            // The port is opened only if it is present on the machine, the first registry value
            // contains the expected text, and the second parses to an integer below 2500. These
            // returns come after all other setup, so failing a check skips only the serial
            // connection. int.Parse throws if the second value is not numeric.
            if (!serialports.ToList().Contains((string)GetLocalizedText(2124))) return;
            if (!firstValue.Contains((string)GetLocalizedText(2362))) return;
            if (int.Parse(secondValue) >= 2500) return;

            //设置串口属性
            serialPort.BaudRate = 115200;
            // The handler is attached before Open, so data arriving right after the port opens
            // still reaches OnSerialDataReceived.
            serialPort.DataReceived += new SerialDataReceivedEventHandler(OnSerialDataReceived);
            serialPort.Open();
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncToolStripChecks()
        {
            bool visible;
            // The chained assignment sets visible to true, and it is then reused. All five toolbar
            // controls end up visible.
            this.minRangeTextBox.Visible =
                            true;
            this.maxRangeTextBox.Visible =
                          visible = true;
            this.fileLabel.Visible =
                                                visible;
            this.positionLabel.Visible =
                                                                    visible;
            this.openButton.Visible =
                                                                    visible;



        }
    }
}
