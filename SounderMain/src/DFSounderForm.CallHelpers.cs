/*
 * Static helpers that each take their inputs as object, cast them to one concrete type and forward
 * to a single property, method or event of that type, so callers can work with loosely typed
 * values. Reference results come back as object and must be cast again by the caller, while
 * numbers, flags, colors and dialog results keep their own types. The helpers keep no state and
 * need no call order among themselves, but paired ones act on the same instance: each Add handler
 * is undone by a matching Remove, and a port is opened before it is written to. A value of the
 * wrong runtime type raises InvalidCastException at the cast, and a null object usually passes the
 * cast and then fails at the member access with NullReferenceException.
 */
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
        /// Environment.TickCount counts milliseconds since system start as a signed int, so after
        /// about 24.9 days it wraps to int.MinValue. The difference between two readings stays
        /// correct under the default unchecked subtraction, but comparing raw values across the
        /// wrap does not.
        /// </summary>
        internal static int GetTickCount()
        {
            return Environment.TickCount;
        }

        internal static uint GetSounderChannelModel(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).SounderChannelModle;
        }

        internal static int GetWaveRecordNumber(object wave)
        {
            return ((WaveData)wave).RecordNumber;
        }

        internal static int GetWaveDepthOutput(object wave)
        {
            return ((WaveData)wave).DepthOutput;
        }

        internal static bool IsWaveDepthValid(object wave)
        {
            return ((WaveData)wave).DepthValid;
        }

        /// <summary>
        /// Math.Abs turns -3 into 3, but int.MinValue has no positive counterpart in int, so that
        /// one input throws OverflowException instead of returning.
        /// </summary>
        internal static int AbsoluteValue(int value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// BitConverter writes the four bytes of the int in the machine's byte order, so on a
        /// little-endian machine 1 becomes {1, 0, 0, 0}.
        /// </summary>
        internal static object IntToBytes(int value)
        {
            return BitConverter.GetBytes(value);
        }

        internal static double GetSounderVelocity(object param)
        {
            return ((SounderParam)param).SounderVelocity;
        }

        /// <summary>
        /// Double.Parse reads the text with the current culture, so whether "1.5" or "1,5" is
        /// accepted depends on system settings. A null string throws ArgumentNullException and
        /// unparsable text throws FormatException.
        /// </summary>
        internal static double ParseDouble(object text)
        {
            return Double.Parse((string)text);
        }

        /// <summary>
        /// Gives the eight bytes of the double in the machine's byte order, the same layout rule
        /// IntToBytes follows for ints.
        /// </summary>
        internal static object DoubleToBytes(double value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// ToArray copies the list into a new array, so later changes to the list do not reach the
        /// returned bytes.
        /// </summary>
        internal static object ListToByteArray(object bytes)
        {
            return ((List<byte>)bytes).ToArray();
        }

        internal static bool IsHD680Model(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).IsHD680;
        }

        /// <summary>
        /// Invokes the delegate directly, so a null handler throws NullReferenceException. The info
        /// object and byte array are passed on unchanged.
        /// </summary>
        internal static void RaiseDepthReceived(object handler, object info, object data)
        {
            ((DepthRecievedHandler)handler).Invoke((SounderInfo)info, (byte[])data);
        }

        internal static SounderModle GetSounderModel(object param)
        {
            return ((DFSounderParam)param).SounderM;
        }

        internal static bool IsOutputEnabled(object outputParam)
        {
            return ((OutputParam)outputParam).EnableOutput;
        }

        internal static bool IsPortOpen(object port)
        {
            return ((SerialPortEx)port).IsOpen;
        }

        internal static object GetPortName(object outputParam)
        {
            return ((OutputParam)outputParam).PortName;
        }

        internal static int GetBaudRate(object outputParam)
        {
            return ((OutputParam)outputParam).BaundRate;
        }

        /// <summary>
        /// Uses the SerialPortEx Open overload that takes the port name and baud rate together and
        /// hands back its bool result. GetPortName and GetBaudRate read those two values from an
        /// OutputParam.
        /// </summary>
        internal static bool OpenPort(object port, object portName, int baudRate)
        {
            return ((SerialPortEx)port).Open((string)portName, baudRate);
        }

        /// <summary>
        /// Subscribing the same handler twice adds it twice, so each MarkData raise would then call
        /// it twice. RemoveMarkDataHandler takes off one subscription per call.
        /// </summary>
        internal static void AddMarkDataHandler(object port, object handler)
        {
            ((SerialPortEx)port).MarkData += (SerialPortEx.MarkDataEventHandler)handler;
        }

        internal static object GetArtResource()
        {
            return Resources.LocalizedString18();
        }

        internal static object GetMessageCaption()
        {
            return Resources.MessageCaption();
        }

        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon, defaultButton, options);
        }

        internal static void SetOutputEnabled(object outputParam, bool value)
        {
            ((OutputParam)outputParam).EnableOutput = value;
        }

        /// <summary>
        /// Removing a handler that is not subscribed leaves the event unchanged and raises no
        /// error. Only a delegate equal to the one added, with the same target and method, is
        /// removed.
        /// </summary>
        internal static void RemoveMarkDataHandler(object port, object handler)
        {
            ((SerialPortEx)port).MarkData -= (SerialPortEx.MarkDataEventHandler)handler;
        }

        internal static void ClosePort(object port)
        {
            ((SerialPortEx)port).Close();
        }

        internal static int GetOutputFormat(object outputParam)
        {
            return ((OutputParam)outputParam).OutputFormat;
        }

        internal static bool WritePortString(object port, object text)
        {
            return ((SerialPortEx)port).Write((string)text);
        }

        internal static void DisposePort(object port)
        {
            ((SerialPortEx)port).Dispose();
        }

        internal static void RemoveOutputParamChangedHandler(object outputParam, object handler)
        {
            ((OutputParam)outputParam).OutputParamChanged -= (OutputParam.OutputParamChangedHandler)handler;
        }

        /// <summary>
        /// StringBuilder.Append returns the same builder it was called on, so the result can be
        /// used for chained appends, and a null string appends nothing.
        /// </summary>
        internal static object AppendText(object builder, object text)
        {
            return ((StringBuilder)builder).Append((string)text);
        }

        internal static double GetDraft(object param)
        {
            return ((SounderParam)param).Draft;
        }

        /// <summary>
        /// String.Concat treats a null argument as an empty string, so concatenating null and "x"
        /// gives "x".
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return String.Concat((string)first, (string)second);
        }

        internal static int GetOutputMode(object outputParam)
        {
            return ((OutputParam)outputParam).OutputMode;
        }

        internal static object StringToCharArray(object text)
        {
            return ((String)text).ToCharArray();
        }

        /// <summary>
        /// Splits on any of the given characters, and adjacent separators give empty entries:
        /// "a,,b" split on ',' yields {"a", "", "b"}. A null or empty separator array makes Split
        /// break on white space instead.
        /// </summary>
        internal static object SplitString(object text, object separators)
        {
            return ((String)text).Split((char[])separators);
        }

        /// <summary>
        /// Encoding.Default depends on the runtime. On .NET Framework it is the system's ANSI code
        /// page, and on .NET Core and later it is UTF-8, so bytes produced with it can differ
        /// between machines.
        /// </summary>
        internal static object GetDefaultEncoding()
        {
            return Encoding.Default;
        }

        internal static object EncodeToBytes(object encoding, object text)
        {
            return ((Encoding)encoding).GetBytes((string)text);
        }

        /// <summary>
        /// Convert.ToString accepts only bases 2, 8, 10 and 16 and throws ArgumentException for any
        /// other. The digits are not padded, so byte 5 in base 2 gives "101", not "00000101".
        /// </summary>
        internal static object ByteToRadixString(Byte value, int toBase)
        {
            return Convert.ToString(value, toBase);
        }

        internal static int GetStringLength(object text)
        {
            return ((String)text).Length;
        }

        /// <summary>
        /// An index outside 0 to Length - 1 throws IndexOutOfRangeException, and GetStringLength
        /// gives the upper bound.
        /// </summary>
        internal static char GetCharAt(object text, int index)
        {
            return ((String)text)[index];
        }

        internal static object GetDataPath(object record)
        {
            return ((SounderDataRecord)record).DataPath;
        }

        internal static object GetLineNamePrefix()
        {
            return Resources.LineNamePrefix();
        }

        internal static void SetOutputString(object printer, object text)
        {
            ((USBPrintControl)printer).OutputStr = (string)text;
        }

        internal static object GetFilePath(object ioForm)
        {
            return ((DFDataIOForm)ioForm).FilePath;
        }

        /// <summary>
        /// SetStyle is protected on Control, and this helper can call it because it is itself a
        /// member of DFSounderForm.
        /// </summary>
        internal static void SetControlStyle(object form, ControlStyles flag, bool value)
        {
            ((DFSounderForm)form).SetStyle(flag, value);
        }

        /// <summary>
        /// OpenSubKey opens the key read-only and returns null when the sub-key does not exist.
        /// Passing that null on to GetRegistryValue would then fail with NullReferenceException.
        /// </summary>
        internal static object OpenRegistrySubKey(object key, object name)
        {
            return ((RegistryKey)key).OpenSubKey((string)name);
        }

        /// <summary>
        /// GetValue returns null when no value with that name exists under the key.
        /// </summary>
        internal static object GetRegistryValue(object key, object name)
        {
            return ((RegistryKey)key).GetValue((string)name);
        }

        /// <summary>
        /// Lists the serial port names present on the system in no guaranteed order, and gives an
        /// empty array when there are none.
        /// </summary>
        internal static object GetPortNames()
        {
            return SerialPort.GetPortNames();
        }

        internal static bool StringContains(object text, object value)
        {
            return ((String)text).Contains((string)value);
        }

        /// <summary>
        /// int.Parse throws FormatException for non-numeric text and OverflowException for numbers
        /// outside the int range.
        /// </summary>
        internal static int ParseInt(object text)
        {
            return int.Parse((string)text);
        }

        /// <summary>
        /// This helper and the next three work on System.IO.Ports.SerialPort directly, not on
        /// SerialPortEx. BaudRate must be greater than zero, otherwise ArgumentOutOfRangeException
        /// is thrown.
        /// </summary>
        internal static void SetBaudRate(object port, int baudRate)
        {
            ((System.IO.Ports.SerialPort)port).BaudRate = baudRate;
        }

        /// <summary>
        /// SerialPort raises DataReceived on a thread-pool thread, not the UI thread, so a handler
        /// that updates controls has to marshal the call, for example through BeginInvokeDelegate.
        /// </summary>
        internal static void AddDataReceivedHandler(object port, object handler)
        {
            ((System.IO.Ports.SerialPort)port).DataReceived += (System.IO.Ports.SerialDataReceivedEventHandler)handler;
        }

        internal static void OpenSerialPort(object port)
        {
            ((System.IO.Ports.SerialPort)port).Open();
        }

        internal static void SetItemVisible(object item, bool value)
        {
            ((ToolStripItem)item).Visible = value;
        }

        /// <summary>
        /// ReadExisting returns whatever is in the buffers at that moment, decoded with the port's
        /// encoding, so one call can return only part of a message.
        /// </summary>
        internal static object ReadExistingData(object port)
        {
            return ((System.IO.Ports.SerialPort)port).ReadExisting();
        }

        /// <summary>
        /// Encoding.ASCII replaces every character above 127 with '?' when encoding.
        /// </summary>
        internal static object GetAsciiEncoding()
        {
            return Encoding.ASCII;
        }

        internal static object IntToString(int value)
        {
            return Convert.ToString(value);
        }

        /// <summary>
        /// Reading Handle creates the window handle if it does not exist yet, whereas
        /// IsControlHandleCreated only reports whether it exists.
        /// </summary>
        internal static IntPtr GetControlHandle2(object control)
        {
            return ((Control)control).Handle;
        }

        internal static int SendWindowMessage(IntPtr hWnd, UInt32 msg, Int32 wParam, Int32 lParam)
        {
            return WindowsAPI.WinAPI.SendMessage(hWnd, msg, wParam, lParam);
        }

        internal static bool IsControlHandleCreated(object control)
        {
            return ((Control)control).IsHandleCreated;
        }

        /// <summary>
        /// BeginInvoke queues the delegate onto the control's UI thread and returns at once with an
        /// IAsyncResult. It throws InvalidOperationException while the control has no handle, which
        /// IsControlHandleCreated can check beforehand.
        /// </summary>
        internal static object BeginInvokeDelegate(object control, object method)
        {
            return ((Control)control).BeginInvoke((Delegate)method);
        }

        internal static Color GetSurveyToolColor(object theme)
        {
            return ((ThemeStyle)theme).SurveryToolcolor;
        }

        internal static void SetBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        internal static Color GetTextForeColor(object theme)
        {
            return ((ThemeStyle)theme).Text_forecolor;
        }

        internal static void SetForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        internal static void SetToolStripBackColor(object toolStrip, Color color)
        {
            ((ToolStrip)toolStrip).BackColor = color;
        }

        /// <summary>
        /// Items is the strip's live collection, so items added or removed later show up through
        /// the returned object.
        /// </summary>
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        internal static void SetToolStripItemBackColor(object item, Color color)
        {
            ((ToolStripItem)item).BackColor = color;
        }

        internal static void SetToolStripItemForeColor(object item, Color color)
        {
            ((ToolStripItem)item).ForeColor = color;
        }

        internal static Color GetSurveyColor(object theme)
        {
            return ((ThemeStyle)theme).Suverycolor;
        }

        internal static void SetEchoBackRulerColor(object display, Color color)
        {
            ((EchoDisplay)display).BackMapColorRuler = color;
        }

        internal static void SetEchoRulerTextColor(object display, Color color)
        {
            ((EchoDisplay)display).RulerTextColor = color;
        }

        internal static void SetEchoRulerScaleColor(object display, Color color)
        {
            ((EchoDisplay)display).RulerScaleColor = color;
        }

        internal static void SetEchoBackWaveColor(object display, Color color)
        {
            ((EchoDisplay)display).BackMapColorWave = color;
        }

        /// <summary>
        /// The overflow button is not part of Items, so colors applied by walking Items leave it
        /// and its drop-down unchanged.
        /// </summary>
        internal static object GetOverflowButton(object toolStrip)
        {
            return ((ToolStrip)toolStrip).OverflowButton;
        }

        internal static object GetDropDown(object item)
        {
            return ((ToolStripDropDownItem)item).DropDown;
        }

        internal static object GetCurrentProjectPath()
        {
            return HiMaxSys.CurrentProjectPath;
        }

        internal static object GetDirectoryPath(object path)
        {
            // Path.GetDirectoryName drops the last path segment, so "data\line1.txt" becomes
            // "data". It returns null for a null path or a root directory.
            return System.IO.Path.GetDirectoryName((string)path);
        }

        internal static bool LoadParam(object path)
        {
            return SounderConfig.DFLoadParam((string)path);
        }

        internal static void AddTimerTickHandler(object timer, object handler)
        {
            ((Timer)timer).Tick += (EventHandler)handler;
        }

        /// <summary>
        /// Interval is in milliseconds and must be greater than zero, otherwise
        /// ArgumentOutOfRangeException is thrown. A Windows Forms Timer raises Tick on the UI
        /// thread, and only after StartTimer is called.
        /// </summary>
        internal static void SetTimerInterval(object timer, int interval)
        {
            ((Timer)timer).Interval = interval;
        }

        internal static void StartTimer(object timer)
        {
            ((Timer)timer).Start();
        }

        /// <summary>
        /// PerformClick raises the item's Click as a user click would, but does nothing while the
        /// item is disabled.
        /// </summary>
        internal static void PerformItemClick(object item)
        {
            ((ToolStripItem)item).PerformClick();
        }

        internal static void SetItemEnabled(object item, bool value)
        {
            ((ToolStripItem)item).Enabled = value;
        }

        internal static Range GetRulerRange(object param)
        {
            return ((DFSounderParam)param).RulerRange;
        }

        internal static void SetItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        internal static UInt32 GetPingRate(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).PingRate;
        }

        /// <summary>
        /// Setting Handled to true stops the control's default handling of the event, such as
        /// scrolling on a mouse wheel turn.
        /// </summary>
        internal static void SetMouseEventHandled(object args, bool value)
        {
            ((HandledMouseEventArgs)args).Handled = value;
        }

        internal static UInt32 GetPowerHigh(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).PowerH;
        }

        internal static object GetPowerCaption()
        {
            return Resources.PowerCaption();
        }

        internal static void SetStatusCapText(object label, object text)
        {
            ((DFStautusLabel)label).CapText = (string)text;
        }

        internal static void SetStatusToolTipText(object label, object text)
        {
            ((DFStautusLabel)label).ToolTipText = (string)text;
        }

        internal static void SetStatusValue(object label, double value)
        {
            ((DFStautusLabel)label).Value = value;
        }

        internal static void SetStatusIsAuto(object label, bool value)
        {
            ((DFStautusLabel)label).IsAuto = value;
        }

        internal static UInt32 GetGainTvHigh(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).GainTVGBH;
        }

        internal static object GetGainCaption()
        {
            return Resources.GainCaption();
        }

        internal static UInt32 GetPowerLow(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).PowerL;
        }

        internal static UInt32 GetGainTvLow(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).GainTVGBL;
        }

        internal static uint GetRange(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).Range;
        }

        internal static int GetThresholdHigh(object autoParam)
        {
            return ((DFAutoControlParam)autoParam).ThresholdH;
        }

        internal static object GetThresholdCaption()
        {
            return Resources.ThresholdCaption();
        }

        internal static int GetThresholdLow(object autoParam)
        {
            return ((DFAutoControlParam)autoParam).ThresholdL;
        }

        internal static bool IsAutoRange(object param)
        {
            return ((DFSounderParam)param).IsAutoRange;
        }

        internal static void SetControlCommand(object controlStruct, uint command)
        {
            ((DFControlStruct)controlStruct).ControlCommand = command;
        }

        /// <summary>
        /// Thread.Abort raises ThreadAbortException inside the target thread on .NET Framework, and
        /// throws PlatformNotSupportedException on .NET Core and later.
        /// </summary>
        internal static void AbortThread(object thread)
        {
            ((System.Threading.Thread)thread).Abort();
        }

        /// <summary>
        /// Count reads the list's current size, and a null list fails here with
        /// NullReferenceException rather than returning zero.
        /// </summary>
        internal static int GetTrackRecordCount(object records)
        {
            return ((List<TrackRecord>)records).Count;
        }
    }
}
