using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RendaTo;
using HCollector;
using HCollector.Controls;
using HCollector.DataSturct;
using Microsoft.Win32;
using NMEA0183Data;
using SounderCollection;
using SounderCollection.DataStructs;
using SounderCollection._1.Controls.NewLabel;
using SounderGraph._1.WaveImage;
using SounderMain.Properties;
using SounerDataIO._1.DataRecord;
using SounerDataIO._3.DFForms;

using QUADATIA.TalsaTec.SounderCollection;
using Timer = System.Windows.Forms.Timer;
using SerialPort = System.IO.Ports.SerialPort;
using System.Threading;
using System.Text;
using static SounderMain.SounderForm;


namespace SounderMain
{
    /// <summary>
    /// 数字回声测深仪的主窗体
    /// </summary>
    public partial class DFSounderForm : SkinForm
    {
        /// <summary>
        /// Returns milliseconds since system start as a signed 32-bit count; it wraps to negative
        /// after about 24.9 days, so elapsed times should be taken as a difference of two readings
        /// rather than compared directly.
        /// </summary>
        internal static int GetTickCount()
        {
            return Environment.TickCount;
        }

        internal static uint GetSounderChannelModel(object object_0)
        {
            return ((DFControlStruct)object_0).SounderChannelModle;
        }

        internal static int GetWaveRecordNumber(object object_0)
        {
            return ((WaveData)object_0).RecordNumber;
        }

        internal static int GetWaveDepthOutput(object object_0)
        {
            return ((WaveData)object_0).DepthOutput;
        }

        internal static bool IsWaveDepthValid(object object_0)
        {
            return ((WaveData)object_0).DepthValid;
        }

        /// <summary>
        /// Math.Abs throws OverflowException for Int32.MinValue, because +2147483648 does not fit
        /// in an int.
        /// </summary>
        internal static int AbsoluteValue(int int_0)
        {
            return Math.Abs(int_0);
        }

        /// <summary>
        /// BitConverter emits bytes in the machine's byte order, little-endian on x86, so 1 becomes
        /// 01 00 00 00.
        /// </summary>
        internal static object IntToBytes(int int_0)
        {
            return BitConverter.GetBytes(int_0);
        }

        internal static double GetSounderVelocity(object object_0)
        {
            return ((SounderParam)object_0).SounderVelocity;
        }

        /// <summary>
        /// Double.Parse uses the current culture, so "1.5" fails or changes value where the comma
        /// is the decimal separator; it throws on null, empty or malformed text.
        /// </summary>
        internal static double ParseDouble(object object_0)
        {
            return Double.Parse((string)object_0);
        }

        /// <summary>
        /// Produces 8 bytes in IEEE 754 layout, in the same machine byte order as IntToBytes.
        /// </summary>
        internal static object DoubleToBytes(double double_0)
        {
            return BitConverter.GetBytes(double_0);
        }

        internal static object ListToByteArray(object object_0)
        {
            return ((List<byte>)object_0).ToArray();
        }

        internal static bool IsHD680Model(object object_0)
        {
            return ((DFControlStruct)object_0).IsHD680;
        }

        /// <summary>
        /// Runs the handler synchronously on the calling thread; a null delegate throws
        /// NullReferenceException.
        /// </summary>
        internal static void RaiseDepthReceived(object object_0, object object_1, object object_2)
        {
            ((DepthRecievedHandler)object_0).Invoke((SounderInfo)object_1, (byte[])object_2);
        }

        internal static SounderModle GetSounderModel(object object_0)
        {
            return ((DFSounderParam)object_0).SounderM;
        }

        internal static bool IsOutputEnabled(object object_0)
        {
            return ((OutputParam)object_0).EnableOutput;
        }

        internal static bool IsPortOpen(object object_0)
        {
            return ((SerialPortEx)object_0).IsOpen;
        }

        internal static object GetPortName(object object_0)
        {
            return ((OutputParam)object_0).PortName;
        }

        internal static int GetBaudRate(object object_0)
        {
            return ((OutputParam)object_0).BaundRate;
        }

        /// <summary>
        /// Returns whether the open succeeded rather than throwing, so the result must be checked
        /// before attaching handlers or writing.
        /// </summary>
        internal static bool OpenPort(object object_0, object object_1, int int_0)
        {
            return ((SerialPortEx)object_0).Open((string)object_1, int_0);
        }

        /// <summary>
        /// Attach only after a successful open and detach with RemoveMarkDataHandler before
        /// closing, otherwise a closed port keeps the handler alive.
        /// </summary>
        internal static void AddMarkDataHandler(object object_0, object object_1)
        {
            ((SerialPortEx)object_0).MarkData += (SerialPortEx.MarkDataEventHandler)object_1;
        }

        internal static object GetArtResource()
        {
            return Resources.LocalizedString18();
        }

        internal static object GetSecondResource()
        {
            return Resources.LocalizedString26();
        }

        internal static DialogResult ShowMessageBox(object object_0, object object_1, MessageBoxButtons messageBoxButtons_0, MessageBoxIcon messageBoxIcon_0, MessageBoxDefaultButton messageBoxDefaultButton_0, MessageBoxOptions messageBoxOptions_0)
        {
            return MessageBox.Show((string)object_0, (string)object_1, messageBoxButtons_0, messageBoxIcon_0, messageBoxDefaultButton_0, messageBoxOptions_0);
        }

        internal static void SetOutputEnabled(object object_0, bool bool_0)
        {
            ((OutputParam)object_0).EnableOutput = bool_0;
        }

        internal static void RemoveMarkDataHandler(object object_0, object object_1)
        {
            ((SerialPortEx)object_0).MarkData -= (SerialPortEx.MarkDataEventHandler)object_1;
        }

        internal static void ClosePort(object object_0)
        {
            ((SerialPortEx)object_0).Close();
        }

        internal static int GetOutputFormat(object object_0)
        {
            return ((OutputParam)object_0).OutputFormat;
        }

        internal static bool WritePortString(object object_0, object object_1)
        {
            return ((SerialPortEx)object_0).Write((string)object_1);
        }

        /// <summary>
        /// Dispose should follow Close and the handler removals; the instance cannot be reopened
        /// afterwards.
        /// </summary>
        internal static void DisposePort(object object_0)
        {
            ((SerialPortEx)object_0).Dispose();
        }

        /// <summary>
        /// Removing a handler that was never added does nothing, so this is safe to repeat.
        /// </summary>
        internal static void RemoveOutputParamChangedHandler(object object_0, object object_1)
        {
            ((OutputParam)object_0).OutputParamChanged -= (OutputParam.OutputParamChangedHandler)object_1;
        }

        internal static object AppendText(object object_0, object object_1)
        {
            return ((StringBuilder)object_0).Append((string)object_1);
        }

        internal static double GetDraft(object object_0)
        {
            return ((SounderParam)object_0).Draft;
        }

        internal static object ConcatStrings(object object_0, object object_1)
        {
            return String.Concat((string)object_0, (string)object_1);
        }

        internal static int GetOutputMode(object object_0)
        {
            return ((OutputParam)object_0).OutputMode;
        }

        internal static object StringToCharArray(object object_0)
        {
            return ((String)object_0).ToCharArray();
        }

        /// <summary>
        /// Empty entries are kept, so "a,,b" split on ',' gives three items with an empty middle
        /// one.
        /// </summary>
        internal static object SplitString(object object_0, object object_1)
        {
            return ((String)object_0).Split((char[])object_1);
        }

        /// <summary>
        /// Encoding.Default is the system ANSI code page, so the bytes produced for non-ASCII text
        /// depend on the Windows locale.
        /// </summary>
        internal static object GetDefaultEncoding()
        {
            return Encoding.Default;
        }

        internal static object EncodeToBytes(object object_0, object object_1)
        {
            return ((Encoding)object_0).GetBytes((string)object_1);
        }

        /// <summary>
        /// The radix must be 2, 8, 10 or 16, otherwise ArgumentException; e.g. byte 10 with radix 2
        /// gives "1010", with no leading zeros.
        /// </summary>
        internal static object ByteToRadixString(Byte byte_0, int int_0)
        {
            return Convert.ToString(byte_0, int_0);
        }

        internal static int GetStringLength(object object_0)
        {
            return ((String)object_0).Length;
        }

        /// <summary>
        /// Throws IndexOutOfRangeException when the index is negative or not below GetStringLength.
        /// </summary>
        internal static char GetCharAt(object object_0, int int_0)
        {
            return ((String)object_0)[int_0];
        }

        internal static object GetDataPath(object object_0)
        {
            return ((SounderDataRecord)object_0).DataPath;
        }

        internal static object GetThirdResource()
        {
            return Resources.LocalizedString25();
        }

        internal static void SetOutputString(object object_0, object object_1)
        {
            ((USBPrintControl)object_0).OutputStr = (string)object_1;
        }

        internal static object GetFilePath(object object_0)
        {
            return ((DFDataIOForm)object_0).FilePath;
        }

        /// <summary>
        /// SetStyle is protected, so it can only be reached through this class.
        /// </summary>
        internal static void SetControlStyle(object object_0, ControlStyles controlStyles_0, bool bool_0)
        {
            ((DFSounderForm)object_0).SetStyle(controlStyles_0, bool_0);
        }

        /// <summary>
        /// OpenSubKey returns null when the key is absent, and opens it read-only.
        /// </summary>
        internal static object OpenRegistrySubKey(object object_0, object object_1)
        {
            return ((RegistryKey)object_0).OpenSubKey((string)object_1);
        }

        /// <summary>
        /// GetValue returns null for a missing value name, and otherwise the stored object, which
        /// the caller must cast to its actual type.
        /// </summary>
        internal static object GetRegistryValue(object object_0, object object_1)
        {
            return ((RegistryKey)object_0).GetValue((string)object_1);
        }

        /// <summary>
        /// Names come from the registry and may list ports that are no longer present; the order is
        /// not guaranteed.
        /// </summary>
        internal static object GetPortNames()
        {
            return SerialPort.GetPortNames();
        }

        internal static bool StringContains(object object_0, object object_1)
        {
            return ((String)object_0).Contains((string)object_1);
        }

        /// <summary>
        /// Throws FormatException on non-numeric text and OverflowException outside Int32 range,
        /// e.g. "3000000000".
        /// </summary>
        internal static int ParseInt(object object_0)
        {
            return int.Parse((string)object_0);
        }

        /// <summary>
        /// The baud rate may be set before or after opening; on an open port the driver applies it
        /// immediately.
        /// </summary>
        internal static void SetBaudRate(object object_0, int int_0)
        {
            ((System.IO.Ports.SerialPort)object_0).BaudRate = int_0;
        }

        /// <summary>
        /// DataReceived is raised on a thread-pool thread, not the UI thread; handlers must marshal
        /// to the form before touching controls.
        /// </summary>
        internal static void AddDataReceivedHandler(object object_0, object object_1)
        {
            ((System.IO.Ports.SerialPort)object_0).DataReceived += (System.IO.Ports.SerialDataReceivedEventHandler)object_1;
        }

        /// <summary>
        /// Throws UnauthorizedAccessException when another process holds the port and IOException
        /// when the port does not exist.
        /// </summary>
        internal static void OpenSerialPort(object object_0)
        {
            ((System.IO.Ports.SerialPort)object_0).Open();
        }

        internal static void SetItemVisible(object object_0, bool bool_0)
        {
            ((ToolStripItem)object_0).Visible = bool_0;
        }

        /// <summary>
        /// Returns whatever is buffered at the moment, which may be a partial line; the rest
        /// arrives in later DataReceived events, so callers must reassemble sentences.
        /// </summary>
        internal static object ReadExistingData(object object_0)
        {
            return ((System.IO.Ports.SerialPort)object_0).ReadExisting();
        }

        /// <summary>
        /// ASCII encoding replaces every character above 0x7F with '?'.
        /// </summary>
        internal static object GetAsciiEncoding()
        {
            return Encoding.ASCII;
        }

        internal static object IntToString(int int_0)
        {
            return Convert.ToString(int_0);
        }

        /// <summary>
        /// Reading Handle forces the window handle to be created if it does not yet exist, and must
        /// be done on the thread that owns the control.
        /// </summary>
        internal static IntPtr GetControlHandle2(object object_0)
        {
            return ((Control)object_0).Handle;
        }

        /// <summary>
        /// Sends the message synchronously and blocks until the target window's thread has
        /// processed it; calling this from a non-UI thread while the UI thread waits on that thread
        /// can deadlock.
        /// </summary>
        internal static int SendWindowMessage(IntPtr intptr_0, UInt32 uint_0, Int32 int_0, Int32 int_1)
        {
            return WindowsAPI.WinAPI.SendMessage(intptr_0, uint_0, int_0, int_1);
        }

        /// <summary>
        /// Handle creation is lazy; a form that is still loading or is being disposed reports false
        /// here.
        /// </summary>
        internal static bool IsControlHandleCreated(object object_0)
        {
            return ((Control)object_0).IsHandleCreated;
        }

        /// <summary>
        /// Queues the delegate on the control's UI thread and returns at once; it throws if the
        /// control's handle has not been created, so callers should check IsControlHandleCreated
        /// first.
        /// </summary>
        internal static object BeginInvokeDelegate(object object_0, object object_1)
        {
            return ((Control)object_0).BeginInvoke((Delegate)object_1);
        }

        internal static Color GetSurveyToolColor(object object_0)
        {
            return ((ThemeStyle)object_0).SurveryToolcolor;
        }

        internal static void SetBackColor(object object_0, Color color_0)
        {
            ((Control)object_0).BackColor = color_0;
        }

        internal static Color GetTextForeColor(object object_0)
        {
            return ((ThemeStyle)object_0).Text_forecolor;
        }

        internal static void SetForeColor(object object_0, Color color_0)
        {
            ((Control)object_0).ForeColor = color_0;
        }

        internal static void SetToolStripBackColor(object object_0, Color color_0)
        {
            ((ToolStrip)object_0).BackColor = color_0;
        }

        internal static object GetToolStripItems(object object_0)
        {
            return ((ToolStrip)object_0).Items;
        }

        internal static void SetToolStripItemBackColor(object object_0, Color color_0)
        {
            ((ToolStripItem)object_0).BackColor = color_0;
        }

        internal static void SetToolStripItemForeColor(object object_0, Color color_0)
        {
            ((ToolStripItem)object_0).ForeColor = color_0;
        }

        internal static Color GetSurveyColor(object object_0)
        {
            return ((ThemeStyle)object_0).Suverycolor;
        }

        internal static void SetEchoBackRulerColor(object object_0, Color color_0)
        {
            ((EchoDisplay)object_0).BackMapColorRuler = color_0;
        }

        internal static void SetEchoRulerTextColor(object object_0, Color color_0)
        {
            ((EchoDisplay)object_0).RulerTextColor = color_0;
        }

        internal static void SetEchoRulerScaleColor(object object_0, Color color_0)
        {
            ((EchoDisplay)object_0).RulerScaleColor = color_0;
        }

        internal static void SetEchoBackWaveColor(object object_0, Color color_0)
        {
            ((EchoDisplay)object_0).BackMapColorWave = color_0;
        }

        internal static object GetOverflowButton(object object_0)
        {
            return ((ToolStrip)object_0).OverflowButton;
        }

        internal static object GetDropDown(object object_0)
        {
            return ((ToolStripDropDownItem)object_0).DropDown;
        }

        internal static object GetCurrentProjectPath()
        {
            return HiMaxSys.CurrentProjectPath;
        }

        internal static object GetDirectoryPath(object object_0)
        {
            // Returns null for a root path and throws on an empty string.
            return System.IO.Path.GetDirectoryName((string)object_0);
        }

        /// <summary>
        /// Loads the sounder settings from the given file path; the return value tells whether
        /// loading succeeded.
        /// </summary>
        internal static bool LoadParam(object object_0)
        {
            return SounderConfig.DFLoadParam((string)object_0);
        }

        /// <summary>
        /// Tick runs on the UI thread; adding the same handler twice makes it run twice per tick.
        /// </summary>
        internal static void AddTimerTickHandler(object object_0, object object_1)
        {
            ((Timer)object_0).Tick += (EventHandler)object_1;
        }

        /// <summary>
        /// The interval must be greater than zero, otherwise ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetTimerInterval(object object_0, int int_0)
        {
            ((Timer)object_0).Interval = int_0;
        }

        internal static void StartTimer(object object_0)
        {
            ((Timer)object_0).Start();
        }

        /// <summary>
        /// PerformClick does nothing when the item is disabled.
        /// </summary>
        internal static void PerformItemClick(object object_0)
        {
            ((ToolStripItem)object_0).PerformClick();
        }

        internal static void SetItemEnabled(object object_0, bool bool_0)
        {
            ((ToolStripItem)object_0).Enabled = bool_0;
        }

        internal static Range GetRulerRange(object object_0)
        {
            return ((DFSounderParam)object_0).RulerRange;
        }

        internal static void SetItemText(object object_0, object object_1)
        {
            ((ToolStripItem)object_0).Text = (string)object_1;
        }

        internal static UInt32 GetPingRate(object object_0)
        {
            return ((DFControlStruct)object_0).PingRate;
        }

        /// <summary>
        /// Setting Handled to true stops the mouse-wheel event from passing on to the parent
        /// control.
        /// </summary>
        internal static void SetMouseEventHandled(object object_0, bool bool_0)
        {
            ((HandledMouseEventArgs)object_0).Handled = bool_0;
        }

        internal static UInt32 GetPowerHigh(object object_0)
        {
            return ((DFControlStruct)object_0).PowerH;
        }

        internal static object GetFourthResource()
        {
            return Resources.LocalizedString11();
        }

        internal static void SetStatusCapText(object object_0, object object_1)
        {
            ((DFStautusLabel)object_0).CapText = (string)object_1;
        }

        internal static void SetStatusToolTipText(object object_0, object object_1)
        {
            ((DFStautusLabel)object_0).ToolTipText = (string)object_1;
        }

        internal static void SetStatusValue(object object_0, double double_0)
        {
            ((DFStautusLabel)object_0).Value = double_0;
        }

        internal static void SetStatusIsAuto(object object_0, bool bool_0)
        {
            ((DFStautusLabel)object_0).IsAuto = bool_0;
        }

        internal static UInt32 GetGainTvHigh(object object_0)
        {
            return ((DFControlStruct)object_0).GainTVGBH;
        }

        internal static object GetFifthResource()
        {
            return Resources.LocalizedString10();
        }

        internal static UInt32 GetPowerLow(object object_0)
        {
            return ((DFControlStruct)object_0).PowerL;
        }

        internal static UInt32 GetGainTvLow(object object_0)
        {
            return ((DFControlStruct)object_0).GainTVGBL;
        }

        internal static uint GetRange(object object_0)
        {
            return ((DFControlStruct)object_0).Range;
        }

        internal static int GetThresholdHigh(object object_0)
        {
            return ((DFAutoControlParam)object_0).ThresholdH;
        }

        internal static object GetSixthResource()
        {
            return Resources.LocalizedString12();
        }

        internal static int GetThresholdLow(object object_0)
        {
            return ((DFAutoControlParam)object_0).ThresholdL;
        }

        internal static bool IsAutoRange(object object_0)
        {
            return ((DFSounderParam)object_0).IsAutoRange;
        }

        internal static void SetControlCommand(object object_0, uint uint_0)
        {
            ((DFControlStruct)object_0).ControlCommand = uint_0;
        }

        /// <summary>
        /// Thread.Abort raises ThreadAbortException inside the target thread at an arbitrary point;
        /// any finally blocks there still run.
        /// </summary>
        internal static void AbortThread(object object_0)
        {
            ((System.Threading.Thread)object_0).Abort();
        }

        internal static int GetTrackRecordCount(object object_0)
        {
            return ((List<TrackRecord>)object_0).Count;
        }
    }
}
