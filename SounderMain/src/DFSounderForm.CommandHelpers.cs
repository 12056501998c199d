/*
 * Static bridge methods that let other code in the form work with sounder, display, communication,
 * file and threading objects through plain object references. Each method casts its object
 * arguments to one concrete type and forwards to a single member, property or library call, adding
 * no logic of its own. A wrong argument type throws InvalidCastException at the cast. A null
 * target throws NullReferenceException once its member is used, because casting null to a
 * reference type succeeds. The uint getters read one field of DFControlStruct each, and their
 * values are passed positionally into the CallSet*Param forwarders that configure DFSounderCMD.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.FunctionClass;
using QUADATIA.TalsaTec.SounderCommunicate;
using DeviceDriver.GpsDriver;
using SounderAutoControl.DFControlCMD;
using SounerDataIO._1.DataRecord;
using DFAutoControl;
using Lookup;

using SounderGraph._1.WaveImage;

namespace SounderMain
{
    public partial class DFSounderForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Writes the low-frequency present depth on a DFSounderParam, while the next two setters
        /// target SounderParam. Passing the other parameter type makes the cast fail.
        /// </summary>
        internal static void SetDFPresentDepthL(object param, double depth)
        {
            ((DFSounderParam)param).PresentDepthL = depth;
        }

        internal static void SetPresentDepthH(object param, double depth)
        {
            ((SounderParam)param).PresentDepthH = depth;
        }

        internal static void SetPresentDepthL(object param, double depth)
        {
            ((SounderParam)param).PresentDepthL = depth;
        }

        /// <summary>
        /// The mark getters read one display flag or text from MarkParam. Each runs its own cast,
        /// so a caller checking several flags casts the same object several times.
        /// </summary>
        internal static bool GetShowMarkHead(object mark)
        {
            return ((MarkParam)mark).IsShowMarkHead;
        }

        internal static object GetMarkHeadText(object mark)
        {
            return ((MarkParam)mark).MarkHeadText;
        }

        internal static bool GetShowMarkCode(object mark)
        {
            return ((MarkParam)mark).IsShowMarkCode;
        }

        internal static bool GetShowMarkTime(object mark)
        {
            return ((MarkParam)mark).IsShowMarkTime;
        }

        internal static bool GetShowMarkCoordinate(object mark)
        {
            return ((MarkParam)mark).IsShowMarkCoordinate;
        }

        /// <summary>
        /// string.Concat treats a null part as empty, so nulls yield the remaining text. A
        /// non-string argument throws at the cast, since no ToString conversion happens.
        /// </summary>
        internal static object ConcatStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static bool GetShowMarkDepth(object mark)
        {
            return ((MarkParam)mark).IsShowMarkDepth;
        }

        internal static bool GetAutoTrackRuler(object param)
        {
            return ((DFSounderParam)param).IsAutoTrackRuler;
        }

        /// <summary>
        /// The wave getters return per-frame settings stored in WaveData as ints.
        /// </summary>
        internal static int GetWaveDraft(object wave)
        {
            return ((WaveData)wave).Draft;
        }

        /// <summary>
        /// Hands one WaveData frame to EchoDisplay.AddFrame, which keeps the echo picture in step
        /// with incoming data.
        /// </summary>
        internal static void AddWaveFrame(object display, object wave)
        {
            ((EchoDisplay)display).AddFrame((WaveData)wave);
        }

        internal static int GetWaveGain(object wave)
        {
            return ((WaveData)wave).Gain;
        }

        internal static int GetWavePower(object wave)
        {
            return ((WaveData)wave).Power;
        }

        internal static int GetWaveThreshold(object wave)
        {
            return ((WaveData)wave).Threshold;
        }

        /// <summary>
        /// These return localized strings from the project's resources. The text depends on the
        /// current UI culture, which SetThreadUiCulture can change.
        /// </summary>
        internal static object GetDepthPrefix()
        {
            return Properties.Resources.DepthPrefix();
        }

        internal static object GetMeterSuffix()
        {
            return Properties.Resources.MeterSuffix();
        }

        internal static object GetFootSuffix()
        {
            return Properties.Resources.FootSuffix();
        }

        /// <summary>
        /// WinForms expects Text to be set on the thread that owns the control. InvokeOnControl can
        /// marshal such a call onto that thread.
        /// </summary>
        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        /// <summary>
        /// The getters from here to CallSetControlParam read general control values from
        /// DFControlStruct to feed the twelve-argument call.
        /// </summary>
        internal static uint GetControlCommand(object control)
        {
            return ((DFControlStruct)control).ControlCommand;
        }

        internal static uint GetSoundSpeed(object control)
        {
            return ((DFControlStruct)control).SoundSpeed;
        }

        internal static uint GetValidRange(object control)
        {
            return ((DFControlStruct)control).ValidRange;
        }

        internal static uint GetTrackGateRatio(object control)
        {
            return ((DFControlStruct)control).TrackGateRatio;
        }

        internal static uint GetShallowWaterAlarm(object control)
        {
            return ((DFControlStruct)control).ShallowWaterAlarm;
        }

        internal static uint GetCalibratePlateDepth(object control)
        {
            return ((DFControlStruct)control).CalibratePlateDepth;
        }

        internal static uint GetCalibrateWidth(object control)
        {
            return ((DFControlStruct)control).CalibrateWidth;
        }

        internal static uint GetUpDataControlSwitch(object control)
        {
            return ((DFControlStruct)control).UPDataControlSwitch;
        }

        internal static uint GetParasResetSwitch(object control)
        {
            return ((DFControlStruct)control).ParasResetSwitch;
        }

        /// <summary>
        /// All twelve parameters are uint, so the compiler cannot catch swapped arguments, and the
        /// order must match SetControlParam's signature exactly.
        /// </summary>
        internal static void CallSetControlParam(object cmd, uint p1, uint p2, uint p3, uint p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12)
        {
            ((DFSounderCMD)cmd).SetControlParam(p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12);
        }

        /// <summary>
        /// High-channel values read for CallSetHParam; the gain TVG getter maps to the field named
        /// GainTVGKH.
        /// </summary>
        internal static uint GetFrequencyH(object control)
        {
            return ((DFControlStruct)control).FrequencyH;
        }

        internal static uint GetPulseWidthH(object control)
        {
            return ((DFControlStruct)control).PulseWidthH;
        }

        internal static uint GetGainManualH(object control)
        {
            return ((DFControlStruct)control).GainManualH;
        }

        internal static uint GetGainTvgH(object control)
        {
            return ((DFControlStruct)control).GainTVGKH;
        }

        internal static uint GetPowerAbsorbSwitchH(object control)
        {
            return ((DFControlStruct)control).PowerAbsorbSwitchH;
        }

        internal static uint GetElectricDetectSwitchH(object control)
        {
            return ((DFControlStruct)control).ElectricDetectSwitchH;
        }

        /// <summary>
        /// Forwards eight positional uint values to SetHParam. The same ordering caution applies as
        /// for CallSetControlParam.
        /// </summary>
        internal static void CallSetHParam(object cmd, uint p1, uint p2, uint p3, uint p4, uint p5, uint p6, uint p7, uint p8)
        {
            ((DFSounderCMD)cmd).SetHParam(p1, p2, p3, p4, p5, p6, p7, p8);
        }

        /// <summary>
        /// Low-channel counterparts of the high-channel getters, read for CallSetLParam.
        /// </summary>
        internal static uint GetFrequencyL(object control)
        {
            return ((DFControlStruct)control).FrequencyL;
        }

        internal static uint GetPulseWidthL(object control)
        {
            return ((DFControlStruct)control).PulseWidthL;
        }

        internal static uint GetGainManualL(object control)
        {
            return ((DFControlStruct)control).GainManualL;
        }

        internal static uint GetGainTvgL(object control)
        {
            return ((DFControlStruct)control).GainTVGKL;
        }

        internal static uint GetPowerAbsorbSwitchL(object control)
        {
            return ((DFControlStruct)control).PowerAbsorbSwitchL;
        }

        internal static uint GetElectricDetectSwitchL(object control)
        {
            return ((DFControlStruct)control).ElectricDetectSwitchL;
        }

        /// <summary>
        /// Forwards eight positional uint values to SetLParam in the order its signature defines.
        /// </summary>
        internal static void CallSetLParam(object cmd, uint p1, uint p2, uint p3, uint p4, uint p5, uint p6, uint p7, uint p8)
        {
            ((DFSounderCMD)cmd).SetLParam(p1, p2, p3, p4, p5, p6, p7, p8);
        }

        internal static uint GetTrigIn(object control)
        {
            return ((DFControlStruct)control).TrigIn;
        }

        internal static uint GetTrigOut(object control)
        {
            return ((DFControlStruct)control).TrigOut;
        }

        /// <summary>
        /// Returns whatever CreateCMDDF builds from the flag. SendUdpCommand casts its command to
        /// byte[], so the two fit together only when that result is a byte array.
        /// </summary>
        internal static object CreateCmdDf(object cmd, bool flag)
        {
            return ((DFSounderCMD)cmd).CreateCMDDF(flag);
        }

        /// <summary>
        /// Returns SendCmd's bool result unchanged, so callers must check it themselves to notice a
        /// failed send.
        /// </summary>
        internal static bool SendUdpCommand(object udp, object command)
        {
            return ((DFSounderUDP)udp).SendCmd((byte[])command);
        }

        /// <summary>
        /// Local and remote addresses arrive as objects and are cast to string, so a non-string
        /// address throws before UDPInit runs.
        /// </summary>
        internal static void InitUdp(object udp, object localIp, int localPort, object remoteIp, int remotePort)
        {
            ((DFSounderUDP)udp).UDPInit((string)localIp, localPort, (string)remoteIp, remotePort);
        }

        internal static bool StartUdp(object udp)
        {
            return ((DFSounderUDP)udp).Start();
        }

        /// <summary>
        /// The handler must be exactly an Action. Another delegate type, even with the same shape,
        /// fails the cast.
        /// </summary>
        internal static void AddParamChangeHandler(object control, object handler)
        {
            ((DFControlStruct)control).ParamChange += (Action)handler;
        }

        internal static object GetResourceFour()
        {
            return Properties.Resources.LocalizedString15();
        }

        /// <summary>
        /// Thread.SetApartmentState throws ThreadStateException once the thread has started, so
        /// call it before Start.
        /// </summary>
        internal static void SetThreadApartment(object thread, ApartmentState state)
        {
            ((Thread)thread).SetApartmentState(state);
        }

        internal static void SetThreadPriority(object thread, ThreadPriority priority)
        {
            ((Thread)thread).Priority = priority;
        }

        internal static object GetCurrentThread()
        {
            return Thread.CurrentThread;
        }

        /// <summary>
        /// CurrentCulture controls number and date formatting on that thread, while
        /// CurrentUICulture picks resource strings. Reading and restoring both lets a thread switch
        /// culture and go back.
        /// </summary>
        internal static object GetThreadCulture(object thread)
        {
            return ((Thread)thread).CurrentCulture;
        }

        internal static void SetThreadCulture(object thread, object culture)
        {
            ((Thread)thread).CurrentCulture = (CultureInfo)culture;
        }

        internal static object GetThreadUiCulture(object thread)
        {
            return ((Thread)thread).CurrentUICulture;
        }

        internal static void SetThreadUiCulture(object thread, object culture)
        {
            ((Thread)thread).CurrentUICulture = (CultureInfo)culture;
        }

        /// <summary>
        /// The wave-list helpers cast to List&lt;WaveData&gt;. RemoveWaveAt throws
        /// ArgumentOutOfRangeException when the index is not below GetWaveListCount.
        /// </summary>
        internal static int GetWaveListCount(object list)
        {
            return ((List<WaveData>)list).Count;
        }

        internal static bool AddDataRecord(object record, object wave)
        {
            return ((SounderDataRecord)record).AddRecord((WaveData)wave);
        }

        internal static void RemoveWaveAt(object list, int index)
        {
            ((List<WaveData>)list).RemoveAt(index);
        }

        /// <summary>
        /// ToArray copies the element references into a new array, so later Clear or RemoveAt calls
        /// on the list do not change the returned array.
        /// </summary>
        internal static object WaveListToArray(object list)
        {
            return ((List<WaveData>)list).ToArray();
        }

        internal static void ClearWaveList(object list)
        {
            ((List<WaveData>)list).Clear();
        }

        /// <summary>
        /// Control.Invoke runs the delegate on the control's UI thread and blocks the caller until
        /// it finishes, then returns the delegate's return value or null for void delegates.
        /// </summary>
        internal static object InvokeOnControl(object control, object method)
        {
            return ((Control)control).Invoke((Delegate)method);
        }

        internal static uint GetRawDataUpload(object control)
        {
            return ((DFControlStruct)control).RawDataUpload;
        }

        internal static void ProcessData(object autoMain, object data)
        {
            ((DFAutoMain)autoMain).DataProcess((byte[])data);
        }

        internal static int GetGpsDataCount(object list)
        {
            return ((List<GpsDataEx>)list).Count;
        }

        /// <summary>
        /// Both parsers report success as a bool from FromByte. Callers should check it before
        /// using the struct.
        /// </summary>
        internal static bool ParseDataStruct(object dataStruct, object bytes)
        {
            return ((DFDataStruct)dataStruct).FromByte((byte[])bytes);
        }

        internal static bool ParseUpStateStruct(object stateStruct, object bytes)
        {
            return ((DFUpStateStruct)stateStruct).FromByte((byte[])bytes);
        }

        /// <summary>
        /// RemoveRange shifts the remaining bytes down. For example, on a 10-byte list, index 0 and
        /// count 4 leave the last 6 bytes at positions 0 to 5.
        /// </summary>
        internal static void RemoveBytesRange(object list, int index, int count)
        {
            ((List<byte>)list).RemoveRange(index, count);
        }

        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        /// <summary>
        /// Directory.CreateDirectory also creates missing parent folders and returns the
        /// DirectoryInfo without error when the folder already exists.
        /// </summary>
        internal static object CreateDirectory(object path)
        {
            return Directory.CreateDirectory((string)path);
        }

        /// <summary>
        /// DateTime.Now is local time, so values shift with the machine's time zone and daylight
        /// saving.
        /// </summary>
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// BinaryWriter.Write(byte[]) writes the raw bytes with no length prefix. A reader must
        /// learn the length some other way, for example from a count written before it with
        /// WriteInt.
        /// </summary>
        internal static void WriteBytes(object writer, object bytes)
        {
            ((BinaryWriter)writer).Write((byte[])bytes);
        }

        internal static void CloseStream(object stream)
        {
            ((Stream)stream).Close();
        }

        /// <summary>
        /// Write(int) always emits four bytes in little-endian order.
        /// </summary>
        internal static void WriteInt(object writer, int value)
        {
            ((BinaryWriter)writer).Write(value);
        }

        /// <summary>
        /// Forwarders to CoordConvert that turn b/l into x/y and back, each returning a
        /// Collector.PointXY.
        /// </summary>
        internal static Collector.PointXY BlToXy(object converter, double b, double l)
        {
            return ((CoordConvert)converter).BLtoxy(b, l);
        }

        internal static Collector.PointXY XyToBl(object converter, double x, double y)
        {
            return ((CoordConvert)converter).xyToBL(x, y);
        }

        /// <summary>
        /// The == operator on strings compares values ordinally, so two nulls are equal and null
        /// never equals a non-null string.
        /// </summary>
        internal static bool StringEquals(object left, object right)
        {
            return (string)left == (string)right;
        }

        /// <summary>
        /// Both lookups pass the key to a MarkLineParser method, the first to
        /// ParseStaticPressureMark and the second to ParseEchoOverlayMark.
        /// </summary>
        internal static object LookupFirst(object parser, object key)
        {
            return ((MarkLineParser)parser).ParseStaticPressureMark((string)key);
        }

        internal static object LookupSecond(object parser, object key)
        {
            return ((MarkLineParser)parser).ParseEchoOverlayMark((string)key);
        }

        /// <summary>
        /// Returns PrintInit's bool. PrinterPrint is a separate call that returns nothing.
        /// </summary>
        internal static bool PrinterInit(object printer)
        {
            return ((RendaTo.USBPrintControl)printer).PrintInit();
        }

        internal static void PrinterPrint(object printer)
        {
            ((RendaTo.USBPrintControl)printer).Print();
        }

        internal static RendaTo.ConnectCMD GetPrintCmd(object printForm)
        {
            return ((RendaTo.PrintForm)printForm).CMD;
        }

        /// <summary>
        /// Returns Listen's bool result unchanged.
        /// </summary>
        internal static bool ListenTcp(object tcp)
        {
            return ((DFSounderTCP)tcp).Listen();
        }

        private sealed partial class DataUpdateContext
        {
            /// <summary>
            /// Holds the form and the WaveData frame together in one object, so both can travel as
            /// a single reference.
            /// </summary>
            public DFSounderForm Owner;
            public WaveData data;

            public DataUpdateContext()
            {
            }
        }
    }
}
