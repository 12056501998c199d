/*
 * Static helpers for the sounder form. Each one takes its receiver and arguments as object, casts
 * them to a concrete WinForms, device, wave-data or command type, and does a single read, write,
 * event subscription, dispose or call. This lets a caller hold these values as object, but the
 * type check then happens at run time. A receiver of the wrong type throws InvalidCastException,
 * and a null receiver fails on the member access. The helpers keep no state of their own. Any
 * required call order comes from the wrapped members, such as resuming layout after a suspend or
 * exiting a monitor that was entered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using QUADATIA.TalsaTec.SounderCollection;

using SounderAutoControl.ControlCMD;
using QUADATIA.TalsaTec.SounderCommunicate;

using SounderAutoControl.DFControlCMD;
using SounderAutoControl.AutoControl;
using HCollector.Controls;

namespace SounderMain
{
    public partial class SounderForm : SkinForm
    {
        /// <summary>
        /// The colour is read from SystemColors on every call, so it follows the current Windows
        /// colour scheme rather than a value captured once.
        /// </summary>
        internal static Color GetControlColor()
        {
            return SystemColors.Control;
        }

        internal static void SetGripStyle(object toolStrip, ToolStripGripStyle style)
        {
            ((ToolStrip)toolStrip).GripStyle = style;
        }

        internal static void AddToolStripItems(object items, object range)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
        }

        /// <summary>
        /// Subscribes with +=, so attaching the same delegate twice makes it run twice per event.
        /// The handler must really be an EventHandler instance: a delegate of another type with the
        /// same signature fails the cast.
        /// </summary>
        internal static void AttachEnterHandler(object control, object handler)
        {
            ((Control)control).Enter += (EventHandler)handler;
        }

        internal static void AttachMouseEnterHandler(object control, object handler)
        {
            ((Control)control).MouseEnter += (EventHandler)handler;
        }

        internal static void SetAutoToolTip(object button, bool value)
        {
            ((ToolStripButton)button).AutoToolTip = value;
        }

        internal static void SetDisplayStyle(object item, ToolStripItemDisplayStyle style)
        {
            ((ToolStripItem)item).DisplayStyle = style;
        }

        /// <summary>
        /// Like GetControlColor, this reads the live system text colour each time it is called.
        /// </summary>
        internal static Color GetControlTextColor()
        {
            return SystemColors.ControlText;
        }

        internal static void SetItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        /// <summary>
        /// Subscription adds to any handlers already attached. Nothing here removes earlier ones,
        /// so repeated calls stack up Click handlers.
        /// </summary>
        internal static void AttachItemClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        internal static void AttachItemMouseEnterHandler(object item, object handler)
        {
            ((ToolStripItem)item).MouseEnter += (EventHandler)handler;
        }

        internal static void SetCheckOnClick(object button, bool value)
        {
            ((ToolStripButton)button).CheckOnClick = value;
        }

        /// <summary>
        /// The KeyPress event needs a KeyPressEventHandler, not a plain EventHandler, which is why
        /// the cast differs from the other attach helpers.
        /// </summary>
        internal static void AttachHostKeyPressHandler(object host, object handler)
        {
            ((ToolStripControlHost)host).KeyPress += (KeyPressEventHandler)handler;
        }

        /// <summary>
        /// The type is fully qualified as the WinForms timer, whose Tick is raised on the UI
        /// thread. This is unlike System.Threading.Timer, which the plain name Timer could
        /// otherwise be confused with.
        /// </summary>
        internal static void AttachTimerTickHandler(object timer, object handler)
        {
            ((System.Windows.Forms.Timer)timer).Tick += (EventHandler)handler;
        }

        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static void SetControlBox(object form, bool value)
        {
            ((Form)form).ControlBox = value;
        }

        /// <summary>
        /// Returns the live child collection as object, not a copy, so adding to or removing from
        /// it changes the control itself.
        /// </summary>
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetFormBorderStyle(object form, FormBorderStyle style)
        {
            ((Form)form).FormBorderStyle = style;
        }

        internal static void SetMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        internal static void SetMinimizeBox(object form, bool value)
        {
            ((Form)form).MinimizeBox = value;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetShowInTaskbar(object form, bool value)
        {
            ((Form)form).ShowInTaskbar = value;
        }

        internal static void AttachFormClosedHandler(object form, object handler)
        {
            ((Form)form).FormClosed += (FormClosedEventHandler)handler;
        }

        internal static void AttachFormLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        internal static void AttachLocationChangedHandler(object control, object handler)
        {
            ((Control)control).LocationChanged += (EventHandler)handler;
        }

        internal static void AttachSizeChangedHandler(object control, object handler)
        {
            ((Control)control).SizeChanged += (EventHandler)handler;
        }

        internal static void AttachVisibleChangedHandler(object control, object handler)
        {
            ((Control)control).VisibleChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Passing true lays the control out at once. Passing false only lifts the suspension and
        /// leaves layout pending until a later PerformLayout, such as PerformControlLayout.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Ends the initialization phase of an ISupportInitialize component, letting it apply the
        /// property values set since its matching BeginInit.
        /// </summary>
        internal static void EndInitialize(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Makes the same ResumeLayout call as ResumeControlLayout, with the same meaning for the
        /// flag.
        /// </summary>
        internal static void ResumeLayoutWithFlag(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Casts to SounderUDP before disposing, so it accepts only that class or a type derived
        /// from it. The two helpers below likewise accept only their own class.
        /// </summary>
        internal static void DisposeSounderUdp(object udp)
        {
            ((SounderUDP)udp).Dispose();
        }

        internal static void DisposeDFSounderUdp(object udp)
        {
            ((DFSounderUDP)udp).Dispose();
        }

        internal static void DisposeDFSounderTcp(object tcp)
        {
            ((DFSounderTCP)tcp).Dispose();
        }

        internal static DeviceType GetSounderMark(object voltageData)
        {
            return ((VoltageData)voltageData).SounderMark;
        }

        internal static double GetManualSpace(object param)
        {
            return ((SounderParam)param).ManualSpace;
        }

        /// <summary>
        /// Calls the GetWaveData overload that takes a Range. GetWaveData2 below calls the overload
        /// without one.
        /// </summary>
        internal static object GetWaveDataWithRange(object autoMain, object gatherData, Range range)
        {
            return ((AutoMain)autoMain).GetWaveData((GatherData)gatherData, range);
        }

        internal static object GetWaveData2(object autoMain, object gatherData)
        {
            return ((AutoMain)autoMain).GetWaveData((GatherData)gatherData);
        }

        internal static object GetSounderVersion(object param)
        {
            return ((SounderParam)param).SounderVersion;
        }

        /// <summary>
        /// String == compares values ordinally and case-sensitively. For example, "abc" against
        /// "ABC" gives false. Two nulls compare equal, while null against "" gives false.
        /// </summary>
        internal static bool IsStringEqual(object left, object right)
        {
            return (string)left == (string)right;
        }

        internal static object GetGatherData(object gatherData)
        {
            return ((GatherData)gatherData).Data;
        }

        /// <summary>
        /// ToArray copies the list into a new array, so later changes to the list are not seen in
        /// the result. An empty list gives a zero-length array. The result has the
        /// WaveDataElement[] type that SetWaveElementList casts to.
        /// </summary>
        internal static object ToWaveDataArray(object list)
        {
            return ((List<WaveDataElement>)list).ToArray();
        }

        internal static void SetWaveElementList(object waveData, object elements)
        {
            ((WaveData)waveData).ElementList = (WaveDataElement[])elements;
        }

        internal static void SetWaveDataType(object waveData, WaveDataType dataType)
        {
            ((WaveData)waveData).DataType = dataType;
        }

        internal static void SetWaveDraft(object waveData, int draft)
        {
            ((WaveData)waveData).Draft = draft;
        }

        /// <summary>
        /// Returns a double, while SetWaveHeave below takes an int. A caller moving heave into wave
        /// data must convert, and an explicit (int) cast truncates, turning 2.7 into 2.
        /// </summary>
        internal static double GetHeave(object param)
        {
            return ((SounderParam)param).Heave;
        }

        internal static void SetWaveHeave(object waveData, int heave)
        {
            ((WaveData)waveData).Heave = heave;
        }

        internal static void SetSoundVelocity(object waveData, double velocity)
        {
            ((WaveData)waveData).SoundVelocity = velocity;
        }

        internal static void SetWavePositionBlh(object waveData, PointBLH position)
        {
            ((WaveData)waveData).PositionBLH = position;
        }

        internal static void SetWaveTime(object waveData, DateTime time)
        {
            ((WaveData)waveData).Time = time;
        }

        internal static void SetWaveIsMarkPoint(object waveData, bool isMarkPoint)
        {
            ((WaveData)waveData).IsMarkPoint = isMarkPoint;
        }

        internal static void SetWaveMarkNumber(object waveData, int markNumber)
        {
            ((WaveData)waveData).MarkNumber = markNumber;
        }

        /// <summary>
        /// Convert.ToDateTime parses with the current culture. A null string gives
        /// DateTime.MinValue instead of throwing, and text that cannot be parsed throws
        /// FormatException.
        /// </summary>
        internal static DateTime ParseDateTime(object text)
        {
            return Convert.ToDateTime((string)text);
        }

        internal static int GetWaveMarkNumber(object waveData)
        {
            return ((WaveData)waveData).MarkNumber;
        }

        /// <summary>
        /// Every int fits exactly in a double, so this conversion never loses precision or throws.
        /// </summary>
        internal static double ConvertToDouble(int value)
        {
            return Convert.ToDouble(value);
        }

        internal static void SetPresentDepthHigh(object param, double depth)
        {
            ((SounderParam)param).PresentDepthH = depth;
        }

        internal static void SetPresentDepthLow(object param, double depth)
        {
            ((SounderParam)param).PresentDepthL = depth;
        }

        /// <summary>
        /// Monitor.Exit must run on the thread that holds the lock on this same object. Otherwise
        /// it throws SynchronizationLockException, and a null object throws ArgumentNullException.
        /// </summary>
        internal static void ExitMonitor(object lockObject)
        {
            System.Threading.Monitor.Exit(lockObject);
        }

        internal static bool GetIsShowMarkHead(object markParam)
        {
            return ((MarkParam)markParam).IsShowMarkHead;
        }

        internal static object GetMarkHeadText(object markParam)
        {
            return ((MarkParam)markParam).MarkHeadText;
        }

        internal static bool GetIsShowMarkCode(object markParam)
        {
            return ((MarkParam)markParam).IsShowMarkCode;
        }

        internal static bool GetIsShowMarkTime(object markParam)
        {
            return ((MarkParam)markParam).IsShowMarkTime;
        }

        internal static bool GetIsShowMarkCoordinate(object markParam)
        {
            return ((MarkParam)markParam).IsShowMarkCoordinate;
        }

        /// <summary>
        /// string.Concat treats a null part as empty. For example, "A", null, "B" and "C" give
        /// "ABC" with no exception.
        /// </summary>
        internal static object ConcatStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static bool GetIsShowMarkDepth(object markParam)
        {
            return ((MarkParam)markParam).IsShowMarkDepth;
        }

        /// <summary>
        /// The resource text is fetched through a method call on Resources and returned as object,
        /// like the meter and foot suffixes below.
        /// </summary>
        internal static object GetDepthPrefix()
        {
            return SounderMain.Properties.Resources.DepthPrefix();
        }

        internal static object GetMeterSuffix()
        {
            return SounderMain.Properties.Resources.MeterSuffix();
        }

        internal static object GetFootSuffix()
        {
            return SounderMain.Properties.Resources.FootSuffix();
        }

        /// <summary>
        /// A null text cast to string stays null and is passed on to the control's Text setter as
        /// is.
        /// </summary>
        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static bool GetIsAutoRulerRange(object param)
        {
            return ((SounderParam)param).IsAutoRulerRange;
        }

        internal static int GetHTvg(object param)
        {
            return ((SounderParam)param).H_TVG;
        }

        internal static int GetHShallowGain(object param)
        {
            return ((SounderParam)param).H_ShallowGain;
        }

        internal static double GetHFrequency(object param)
        {
            return ((SounderParam)param).H_Frequency;
        }

        /// <summary>
        /// Passes the nine values to SetHParam in the same order. Because six of them are int,
        /// swapping two of those compiles without error and silently changes what the command
        /// receives.
        /// </summary>
        internal static void SetHParameters(object cmd, int p1, int p2, int p3, int p4, int p5, int p6, double p7, int p8, int p9)
        {
            ((SounderCMD)cmd).SetHParam(p1, p2, p3, p4, p5, p6, p7, p8, p9);
        }

        internal static int GetLTvg(object param)
        {
            return ((SounderParam)param).L_TVG;
        }

        internal static int GetLShallowGain(object param)
        {
            return ((SounderParam)param).L_ShallowGain;
        }

        internal static double GetLFrequency(object param)
        {
            return ((SounderParam)param).L_Frequency;
        }

        /// <summary>
        /// Passes the six values to SetLParam in order. Only the fifth is a double, so swapping any
        /// of the int positions goes unnoticed by the compiler.
        /// </summary>
        internal static void SetLParameters(object cmd, int p1, int p2, int p3, int p4, double p5, int p6)
        {
            ((SounderCMD)cmd).SetLParam(p1, p2, p3, p4, p5, p6);
        }

        internal static object CreateCmdHd(object cmd)
        {
            return ((SounderCMD)cmd).CreateCMDHD();
        }

        /// <summary>
        /// The command must be an actual byte[]. The bool returned is whatever SendCmd reports for
        /// this send.
        /// </summary>
        internal static bool SendUdpCommand(object udp, object command)
        {
            return ((SounderUDP)udp).SendCmd((byte[])command);
        }

        /// <summary>
        /// From here to GetParasResetSwitch there are twelve uint getters on DFControlStruct, the
        /// same count and type as the parameters of SetDfControlParameters.
        /// </summary>
        internal static uint GetControlCommand(object control)
        {
            return ((DFControlStruct)control).ControlCommand;
        }

        internal static uint GetSounderChannelModel(object control)
        {
            return ((DFControlStruct)control).SounderChannelModle;
        }

        internal static uint GetPingRate(object control)
        {
            return ((DFControlStruct)control).PingRate;
        }

        internal static uint GetSoundSpeed(object control)
        {
            return ((DFControlStruct)control).SoundSpeed;
        }

        internal static uint GetRange(object control)
        {
            return ((DFControlStruct)control).Range;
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
        /// Passes twelve uint values to SetControlParam by position. Since every parameter has the
        /// same type, the compiler cannot catch arguments given in the wrong order.
        /// </summary>
        internal static void SetDfControlParameters(object cmd, uint p1, uint p2, uint p3, uint p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12)
        {
            ((DFSounderCMD)cmd).SetControlParam(p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12);
        }

        /// <summary>
        /// The eight getters from here to GetElectricDetectSwitchH read uint fields ending in H,
        /// matching the eight uint parameters of SetDfHParameters.
        /// </summary>
        internal static uint GetFrequencyH(object control)
        {
            return ((DFControlStruct)control).FrequencyH;
        }

        internal static uint GetPulseWidthH(object control)
        {
            return ((DFControlStruct)control).PulseWidthH;
        }

        internal static uint GetPowerH(object control)
        {
            return ((DFControlStruct)control).PowerH;
        }

        internal static uint GetGainManualH(object control)
        {
            return ((DFControlStruct)control).GainManualH;
        }

        internal static uint GetGainTvgKh(object control)
        {
            return ((DFControlStruct)control).GainTVGKH;
        }

        internal static uint GetGainTvgBh(object control)
        {
            return ((DFControlStruct)control).GainTVGBH;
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
        /// Passes the eight values to SetHParam on the DF command object in order. All are uint, so
        /// the argument order is the caller's responsibility.
        /// </summary>
        internal static void SetDfHParameters(object cmd, uint p1, uint p2, uint p3, uint p4, uint p5, uint p6, uint p7, uint p8)
        {
            ((DFSounderCMD)cmd).SetHParam(p1, p2, p3, p4, p5, p6, p7, p8);
        }

        /// <summary>
        /// Reads the low-frequency counterpart of the FrequencyH field returned by GetFrequencyH.
        /// </summary>
        internal static uint GetFrequencyL(object control)
        {
            return ((DFControlStruct)control).FrequencyL;
        }
    }
}
