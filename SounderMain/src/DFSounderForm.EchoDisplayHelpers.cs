/*
 * Static helpers that each take loosely typed arguments, cast them to a concrete control,
 * parameter or system type, and perform exactly one property read or write, method call or event
 * subscription on it. None of them keeps state, so all state lives in the objects passed in. The
 * getters on ShowParam, MarkParam, ColorScheme and DFSounderParam return the same types that the
 * matching EchoDisplay setters accept, so a setting can be copied from a parameter object onto the
 * echo display one value at a time. Because every argument is object, a wrong type shows up only
 * at run time as an InvalidCastException.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.Collections.Generic;
using QUADATIA.TalsaTec.SounderCollection;
using SounderCollection._1.Controls.NewLabel;
using SounderCollection.DataStructs;
using SounderGraph._1.WaveImage;
using System.Runtime.InteropServices.APIs;
using HCollector.Controls;
using HCollector.DataSturct;
using RendaTo;

namespace SounderMain
{
    public partial class DFSounderForm : SkinForm
    {
        /// <summary>
        /// Empties the list in place, so every other holder of the same list also sees it empty; a
        /// null argument fails with NullReferenceException when Clear is called.
        /// </summary>
        internal static void ClearTrackRecords(object e)
        {
            (( List<TrackRecord> )e).Clear();
        }
        internal static bool SaveParamFile(object e)
        {
            // Returns the result of SounderConfig.DFSaveParam unchanged. A null e casts to a null
            // string, so what happens then depends on DFSaveParam.
            return SounderConfig.DFSaveParam(((String)e));
        }
        internal static bool GetPrinterIsClosed(object e)
        {
            // Only reads the printer control's flag; it neither opens nor closes anything.
            return ((USBPrintControl)e).IsClose;
        }
        internal static bool ClosePrinter(object e)
        {
            // Returns the bool from USBPrintControl.Close as is, so the caller decides how to
            // react to a false result.
            return ((USBPrintControl)e).Close();
        }
        internal static void DisposeEchoDisplay(object e)
        {
            ((EchoDisplay)e).Dispose();
        }
        internal static IntPtr GetControlHandle(object e)
        {
            // Reading Control.Handle creates the window handle if it does not exist yet, unlike
            // IsControlHandleCreated2 below, which only checks for it.
            return ((Control)e).Handle;
        }
        internal static bool UnregisterHotKey(IntPtr e)
        {
            // Takes an IntPtr, the same type GetControlHandle returns, and passes it straight to
            // HotKey.UnRegistKey, returning that call's result.
            return QUADATIA.TalsaTec.SounderCollection.HotKey.UnRegistKey(e);
        }
        internal static void CloseSerialPort(object e)
        {
            ((SerialPort)e).Close();
        }
        internal static void InvokeGearUp(object e)
        {
            ((EchoDisplay)e).GearUp();
        }
        internal static Range GetEchoRulerRange(object e)
        {
            // Paired with SetParamRulerRange, this lets the display's current ruler range be
            // written back into the sounder parameters.
            return ( ( EchoDisplay)e).RulerRange;
        }
        internal static void SetParamRulerRange(object e,Range m)
        {
            ( ( DFSounderParam)e).RulerRange=m;
        }
        internal static void InvokeGearDown(object e)
        {
            ((EchoDisplay)e).GearDown();
        }
        internal static void InvokeRulerDown(object e)
        {
            ((EchoDisplay)e).RulerDown();
        }
        internal static void InvokeRulerUp(object e)
        {
            ((EchoDisplay)e).RulerUp();
        }
        /// <summary>
        /// The object m is cast to the event's delegate type, so passing a delegate of any other
        /// type throws. Subscribing the same handler twice makes it run twice for each event.
        /// </summary>
        internal static void AddRulerChangeHandler(object e,object m)
        {
             ((DFSounderParam)e).RulerEvent +=(DFSounderParam.RulerChange)m;
        }
        /// <summary>
        /// Same pattern as AddRulerChangeHandler, for colour scheme changes; m must be an
        /// EventHandleColorScheme.
        /// </summary>
        internal static void AddColorSchemeChangeHandler(object e,object m)
        {
             ((ColorScheme)e).ColorSchemeChange +=(ColorScheme.EventHandleColorScheme)m;
        }
        internal static void AddShowParamChangeHandler(object e, object m)
        {
            ((ShowParam)e).ShowParamChange += (ShowParam.EventHandleShowParam)m;
        }
        internal static void AddMarkParamChangeHandler(object e, object m)
        {
            ((MarkParam)e).MarkParamChange += (MarkParam.EventHandleMarkParam)m;
        }
        /// <summary>
        /// m must be an OutputParamChangedHandler; the handler is added, never replaced.
        /// </summary>
        internal static void AddOutputParamChangedHandler(object e, object m)
        {
            ((OutputParam)e).OutputParamChanged += (OutputParam.OutputParamChangedHandler)m;
        }
        internal static void SetEchoFrameDirection(object e,WaveFrameDirection m)
        {
            ((EchoDisplay)e).FrameDirection = m;
        }
        internal static void SetEchoFrameWidth(object e,Int32 m)
        {
            ((EchoDisplay)e).FrameWidth = m;
        }
        internal static void SetEchoShowRuler(object e,Boolean m)
        {
            ((EchoDisplay)e).ShowRuler=m;
        }
        internal static void SetEchoRulerRange(object e,Range m)
        {
            ((EchoDisplay)e).RulerRange=m;
        }
        internal static Unit GetParamRulerUnit(object e)
        {
            // Paired with SetEchoRulerUnit, this copies the parameter's ruler unit onto the echo
            // display.
            return ((DFSounderParam)e).RulerUnit;
        }
        internal static void SetEchoRulerUnit(object e,Unit m)
        {
            ((EchoDisplay)e).RulerUnit=m;
        }
        internal static void InvokeRefreshBackMapRuler(object e)
        {
            ((EchoDisplay)e).RefreshBackMapRuler();
        }
        /// <summary>
        /// Invalidate only queues a repaint; the control redraws on a later paint message, not
        /// during this call.
        /// </summary>
        internal static void InvalidateControl(object e)
        {
            ((Control)e).Invalidate();
        }
        internal static Boolean GetIsShowMark(object e)
        {
            return ((MarkParam)e).IsShowMark;
        }
        internal static void SetEchoMarkEnable(object e,Boolean m)
        {
            ((EchoDisplay)e).MarkEnable=m;
        }
        internal static Color GetMarkLineColor(object e)
        {
            return ((MarkParam)e).MarkLineColor;
        }
        internal static void SetEchoMarkColor(object e,Color m)
        {
            ((EchoDisplay)e).MarkColor=m;
        }
        internal static object GetMarkTextFont(object e)
        {
            // Returns the font as object; SetEchoMarkFont casts it back to Font, so only a Font
            // can take this round trip.
            return ((MarkParam)e).MarkTextFont;
        }
        internal static void SetEchoMarkFont(object e,object m)
        {
            ((EchoDisplay)e).MarkFont=(Font)m;
        }
        internal static Boolean GetIsShowTrack(object e)
        {
            return ((ShowParam)e).IsShowTrack;
        }
        internal static void SetEchoTrackGateLineEnable(object e,Boolean m)
        {
            ((EchoDisplay)e).TrackGateLineEnable=m;
        }
        internal static Color GetTrackGateColor(object e)
        {
            return ((ShowParam)e).TrackGateColor;
        }
        internal static void SetEchoTrackGateLineColor(object e,Color m)
        {
            ((EchoDisplay)e).TrackGateLineColor=m;
        }
        internal static Boolean GetIsShowHeave(object e)
        {
            return ((ShowParam)e).IsShowHeave;
        }
        internal static void SetEchoHeaveLineEnable(object e,Boolean m)
        {
            ((EchoDisplay)e).HeaveLineEnable=m;
        }
        internal static Color GetHeaveLineColor(object e)
        {
            return ((ShowParam)e).HeaveLineColor;
        }
        internal static void SetEchoHeaveLineColor(object e,Color m)
        {
            ((EchoDisplay)e).HeaveLineColor=m;
        }
        internal static Boolean GetIsShowBottomLine(object e)
        {
            return ((ShowParam)e).IsShowBottomLine;
        }
        internal static void SetEchoBottomLineEnable(object e,Boolean m)
        {
            ((EchoDisplay)e).BottomLineEnable=m;
        }
        internal static Color GetBottomLineColor(object e)
        {
            return ((ShowParam)e).BottomLineColor;
        }
        internal static void SetEchoBottomLineColor(object e,Color m)
        {
            ((EchoDisplay)e).BottomLineColor=m;
        }
        /// <summary>
        /// The "other" bottom line has a setter pair here but no matching ShowParam getter in these
        /// helpers.
        /// </summary>
        internal static void SetEchoBottomLineOtherEnable(object e,Boolean m)
        {
            ((EchoDisplay)e).BottomLineOtherEnable=m;
        }
        internal static void SetEchoBottomLineOtherColor(object e,Color m)
        {
            ((EchoDisplay)e).BottomLineOtherColor=m;
        }
        internal static Boolean GetIsShowDraft(object e)
        {
            return ((ShowParam)e).IsShowDraft;
        }
        internal static void SetEchoDraftLineEnable(object e,Boolean m)
        {
            ((EchoDisplay)e).DraftLineEnable=m;
        }
        internal static Color GetDraftColor(object e)
        {
            return ((ShowParam)e).DraftColor;
        }
        internal static void SetEchoDraftLineColor(object e,Color m)
        {
            ((EchoDisplay)e).DraftLineColor=m;
        }
        internal static Boolean GetIsShowGrid(object e)
        {
            return ((ShowParam)e).IsShowGrid;
        }
        internal static void SetEchoRulerGridLineEnable(object e,Boolean m)
        {
            ((EchoDisplay)e).RulerGridLineEnable=m;
        }
        internal static Color GetGridColor(object e)
        {
            return ((ShowParam)e).GridColor;
        }
        internal static void SetEchoRulerGridLineColor(object e,Color m)
        {
            ((EchoDisplay)e).RulerGridLineColor=m;
        }
        internal static Boolean GetIsShowWave(object e)
        {
            return ((ShowParam)e).IsShowWave;
        }
        internal static void SetEchoWaveLineEnable(object e,Boolean m)
        {
            ((EchoDisplay)e).WaveLineEnable=m;
        }
        internal static Color GetWaveColor(object e)
        {
            return ((ShowParam)e).WaveColor;
        }
        internal static void SetEchoWaveLineColor(object e,Color m)
        {
            ((EchoDisplay)e).WaveLineColor=m;
        }
        internal static ColorScheme.ColorMode GetColorSchemeName(object e)
        {
            return ((ColorScheme)e).ColorName;
        }
        /// <summary>
        /// m must be a Color[]; any other type, including a single Color, throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetEchoWaveColorList(object e,object m)
        {
            ((EchoDisplay)e).WaveColorList=( Color[] )m;
        }
        internal static object GetColorSchemeSignal(object e)
        {
            return ((ColorScheme )e).ColorSingal;
        }
        internal static double GetWaveVelocity(object e)
        {
            // Returns a double, while SetEchoFrameSpeed takes an Int32, so a caller moving this
            // value over must convert it.
            return ((ShowParam)e).WaveVel;
        }
        internal static void SetEchoFrameSpeed(object e,Int32 m)
        {
            ((EchoDisplay)e).FrameSpeed=m;
        }
        internal static Boolean IsControlHandleCreated2(object e)
        {
            // Unlike GetControlHandle, this does not force the handle to be created; it is false
            // until the control's window exists.
            return ((Control)e).IsHandleCreated;
        }
        internal static Boolean GetControlVisible(object e)
        {
            return ((Control)e).Visible;
        }
        internal static void SetControlVisible(object e,Boolean m)
        {
            ((Control)e).Visible=m;
        }
        internal static Color CreateColorFromArgb(Int32 e,Int32 m,Int32 o,Int32 s)
        {
            // Arguments are alpha, red, green and blue in that order, each 0 to 255; a value
            // outside that range makes Color.FromArgb throw ArgumentException.
            return Color.FromArgb(e,m,o,s);
        }
        internal static Boolean GetStatusLabelIsAuto(object e)
        {
            return ((DFStautusLabel)e).IsAuto;
        }
        internal static bool ReleaseMouseCapture()
        {
            // Wraps the Win32 ReleaseCapture call, which stops the current window from receiving
            // all mouse input; it returns false if the release failed.
            return APIsUser32.ReleaseCapture();
        }
        internal static Boolean FocusControl(object e)
        {
            // Focus returns false when the control cannot take focus, for example while it is
            // hidden or disabled.
            return ((Control)e).Focus();
        }
        internal static void SetSplitPanel1Collapsed(object e,Boolean m)
        {
            ((SplitContainer)e).Panel1Collapsed=m;
        }
        internal static void SetSplitPanel2Collapsed(object e,Boolean m)
        {
            ((SplitContainer)e).Panel2Collapsed=m;
        }
        internal static Boolean GetIsAcross(object e)
        {
            return ((ShowParam)e).IsAcross;
        }
        internal static Int32 GetSplitterDistance(object e)
        {
            // SplitterDistance must lie between Panel1MinSize and the container's size minus
            // Panel2MinSize and the splitter width, or the setter throws. Example: width 800, both
            // minimums 25, splitter width 4 gives a valid range of 25 to 771.
            return ((SplitContainer)e).SplitterDistance;
        }
        internal static Int32 GetSplitPanel1MinSize(object e)
        {
            return ((SplitContainer)e).Panel1MinSize;
        }
        internal static Int32 GetControlWidth(object e)
        {
            // Width is the bound that matters for vertical orientation; for horizontal orientation
            // the height applies instead.
            return ((Control)e).Width;
        }
        internal static Int32 GetSplitPanel2MinSize(object e)
        {
            return ((SplitContainer)e).Panel2MinSize;
        }
        internal static void SetSplitterDistance(object e,Int32 m)
        {
            ((SplitContainer)e).SplitterDistance=m;
        }
        internal static void SetSplitOrientation(object e,Orientation m)
        {
            ((SplitContainer)e).Orientation=m;
        }
        internal static void SetFormClientSize(object e,Size m)
        {
            ((Form)e).ClientSize=m;
        }
        internal static void SetControlLocation(object e,Point m)
        {
            ((Control)e).Location=m;
        }
        internal static Double GetStatusLabelValue(object e)
        {
            return ((DFStautusLabel)e).Value;
        }
        internal static void SetControlPowerH(object e,UInt32 m)
        {
            ((DFControlStruct)e).PowerH=m;
        }
        internal static void SetControlPowerL(object e,UInt32 m)
        {
            ((DFControlStruct)e).PowerL=m;
        }
        internal static void SetControlGainTvHigh(object e,UInt32 m)
        {
            ((DFControlStruct)e).GainTVGBH=m;
        }
        internal static void SetControlGainTvLow(object e,UInt32 m)
        {
            ((DFControlStruct)e).GainTVGBL=m;
        }
        internal static void SetAutoControlThresholdHigh(object e,Int32 m)
        {
            ((DFAutoControlParam)e).ThresholdH=m;
        }
        internal static void SetAutoControlThresholdLow(object e,Int32 m)
        {
            ((DFAutoControlParam)e).ThresholdL=m;
        }
        internal static Boolean GetToolButtonChecked(object e)
        {
            return ((ToolStripButton)e).Checked;
        }
        internal static void SetParamIsAutoRange(object e,Boolean m)
        {
            ((DFSounderParam)e).IsAutoRange=m;
        }
        internal static Color GetOrangeColor()
        {
            return Color.Orange;
        }
        internal static object GetResourceObject1()
        {
            return Properties.Resources.LocalizedString01();
        }
        internal static object GetResourceObject2()
        {
            return Properties.Resources.LocalizedString28();
        }
        internal static void SetFormTopLevel(object e,Boolean m)
        {
            ((Form)e).TopLevel=m;
        }
        internal static Boolean GetThreadIsAlive(object e)
        {
            return ((Thread)e).IsAlive;
        }
        internal static void SetThreadIsBackground(object e,Boolean m)
        {
            ((Thread)e).IsBackground=m;
        }
        internal static void StartThread(object e)
        {
            ((Thread)e).Start();
        }
        internal static void AddPrintFormCmdChangedHandler(object e,object m)
        {
            ((PrintForm)e).CMDChanged+=(Action)m;
        }
        internal static Boolean OpenPrinter(object e)
        {
            // Returns the bool from USBPrintControl.Open; SetPrintFormIsConnect is the separate
            // step that reports the connection state to the print form.
            return ((USBPrintControl)e).Open();
        }
        internal static void SetPrintFormIsConnect(object e,Boolean m)
        {
            ((PrintForm)e).IsConnect=m;
        }
        internal static object GetResourceObject3()
        {
            return Properties.Resources.LocalizedString19();
        }
        internal static object GetToolComboSelectedItem(object e)
        {
            // SelectedItem is null when nothing is selected, so callers must handle a null result
            // before casting it.
            return ((ToolStripComboBox)e).SelectedItem;
        }
    }
}
