/*
 * Takes live sounder data from two sources and passes each ping through the same stages: drop it
 * unless receiving is on and the form is not playing back, convert or build the WaveData, record
 * it, update the form, then send it to the survey side. Dual-frequency frames arrive as raw bytes
 * and come back as depth and USV record pairs, while UDP events carry either voltage packets,
 * which only update the shared SounderConfig.SounderSet, or depth packets. Mark text is turned
 * into currentMark and hasPendingMark according to the configured output format. Printer commands
 * from the print form are mapped to print actions, and a polling loop feeds the fusion print data
 * while printing runs. The static helpers at the end take object arguments, cast them to one
 * concrete type and make a single call or property access, so a wrong type fails with
 * InvalidCastException.
 */
namespace SounderMain
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Threading;
    using RendaTo;
    using HCollector.Controls;
    using SounderGraph._1.WaveImage;
    using SounderCollection._1.Controls.NewLabel;
    using QUADATIA.TalsaTec.SounderCommunicate;
    using Lookup;
    using QUADATIA.TalsaTec.SounderCollection;
    using SounerDataIO._3.Forms;
    using SounerDataIO._1.DataRecord;
    using HCollector.DataSturct;
    using static SounderMain.DFSounderForm;

    public partial class SounderForm : SkinForm
    {
        /// <summary>
        /// Handles one depth record and one USV depth record from the dual-frequency pipeline. Both
        /// records get the same steps in the same order: parameter conversion, recording, one
        /// processing pass, form update and sending to the survey side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispatchWaveData(WaveData depthdata, WaveData usvDepthdata)
        {
            // Data that arrives before receiving is switched on is dropped with no processing.
            if (!this.BeginReceive)
            {
                return;
            }
            // During playback the form shows recorded data, so live pings are discarded and do not
            // reach the recorder, the display or the survey output.
            if (this.CurrentSounderStatus == SounderCollection._3.FunctionClass.SounderStatus.PlayingBack)
            {
                return;
            }

            // The conversion takes its argument by ref and may replace the reference, so local
            // copies are used and every later step reads the converted values.
            WaveData depthData = depthdata;
            WaveData usvData = usvDepthdata;
            // 转换深度值
            this.SetOtherParamsFromDataDF(ref depthData);
            this.SetOtherParamsFromDataDF(ref usvData);
            // If the form's handle is not created, the converted data is neither recorded, shown
            // nor sent.
            if (!IsControlHandleCreated(this))
            {
                return;
            }

            // Both records are added before ProcessWaveRecords runs, so a single processing pass
            // follows the pair.
            this.AddRecord(depthData);
            this.AddRecord(usvData);
            this.ProcessWaveRecords();
            // 更新测量值
            this.UpdateForm(depthData, usvData);
            // 发送消息给测量系统
            this.SendDataToSurvey(depthData);
            this.SendDataToSurvey(usvData);
        }

        /// <summary>
        /// Holds no state of its own; the buffer goes straight to ProcessData together with
        /// autoController.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleRawBytes(byte[] data)
        {
            // A frame from the DataTrans port goes through the dual-frequency pipeline, whose finished
            // pings come back through DispatchWaveData.
            ProcessData(this.autoController, data);
        }

        /// <summary>
        /// Handles UDP server events. Voltage packets refresh SounderConfig.SounderSet and stop
        /// there. Depth packets become a WaveData that goes through recording, a command to the
        /// sounder, track processing, display and survey output. Any other event type is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void udpServer_SocketEventArrive(object sender, EventReceiveDataArgs e)
        {
            VoltageData voltagedata;
            GatherData gatherdata;
            WaveData udpdata;
            // Uses the same receive and playback gates as DispatchWaveData.
            if (!this.BeginReceive)
            {
                return;
            }
            if (this.CurrentSounderStatus == SounderCollection._3.FunctionClass.SounderStatus.PlayingBack)
            {
                return;
            }

            if (e.Type == UDPDataType.VoltageValue)
            {
                voltagedata = (VoltageData)e.Data;
                // The version, battery voltage and device type all come from the same voltage
                // packet, and the return keeps that packet out of the depth path.
                SetSounderVersion(SounderConfig.SounderSet, GetSounderVersion2(voltagedata));
                SounderConfig.SounderSet.Voltage = GetBatteryVoltage(voltagedata);
                SounderConfig.SounderSet.DeviceType = GetSounderMark(voltagedata);
                return;
            }

            if (e.Type != UDPDataType.DepthValue)
            {
                return;
            }

            gatherdata = (GatherData)e.Data;
            udpdata = this.ProcessGatherData(gatherdata);
            // A Multi record is dropped while SounderM still equals the default value of
            // SounderModle. Every other combination of model and data type continues.
            if (GetSounderModel(SounderConfig.SounderSet) == default(SounderModle) && GetWaveDataType(udpdata) == WaveDataType.Multi)
            {
                return;
            }
            if (!IsControlHandleCreated(this))
            {
                return;
            }

            // Unlike the dual-frequency path, this one sends a command to the sounder after each
            // recorded ping and processes track records instead of wave records.
            this.AddRecord(udpdata);
            this.SendCmdToSounder();
            this.ProcessTrackRecords();
            this.UpdateForm(udpdata);
            this.SendDataToSurvey(udpdata);
        }

        /// <summary>
        /// Turns mark text into the pending mark. Empty text leaves currentMark and hasPendingMark
        /// unchanged. Otherwise currentMark is first reset to a new MarkStruct, so an output format
        /// with no case keeps that empty mark while hasPendingMark stays as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyMarkString(string markText)
        {
            if (IsStringEqual(markText, ""))
            {
                return;
            }

            this.currentMark = new MarkStruct();
            int outputFormat = GetOutputFormat(SounderConfig.Outputprm);
            switch (outputFormat)
            {
                case 2:
                    // Formats 2 and 3 use the first lookup on dataRecorder with the full mark text
                    // and set hasPendingMark.
                    this.currentMark = (MarkStruct)LookupFirst(this.dataRecorder, markText);
                    this.hasPendingMark = true;
                    break;

                case 3:
                    this.currentMark = (MarkStruct)LookupFirst(this.dataRecorder, markText);
                    this.hasPendingMark = true;
                    break;

                case 7:
                    // Format 7 accepts only text that contains resource string 2058 and then uses
                    // the second lookup. Otherwise currentMark becomes null and hasPendingMark is
                    // left as it was.
                    if (StringContains(markText, GetResourceString(2058)))
                    {
                        this.currentMark = (MarkStruct)LookupSecond(this.dataRecorder, markText);
                        this.hasPendingMark = true;
                    }
                    else
                    {
                        this.currentMark = null;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Re-lays out the form's controls on each refresh request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            this.ArrangeControls();
        }

        /// <summary>
        /// Start is routed through recordButton's item click, so it runs the same code as clicking
        /// that button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStartClick(object sender, EventArgs e)
        {
            PerformItemClick(this.recordButton);
        }

        /// <summary>
        /// Stop is routed through playButton's item click in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStopClick(object sender, EventArgs e)
        {
            PerformItemClick(this.playButton);
        }

        /// <summary>
        /// Initialises the printer with printDataFusion, then prints it again every 20 ms while
        /// Printstaus is Printing or WaitingStop. The loop blocks its calling thread for as long as
        /// printing lasts, so calling it on the UI thread would freeze the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrintFusionData()
        {
            // Any exception from initialisation or printing ends the loop and is discarded, so the
            // caller gets no error.
            try
            {
                PrinterInit(this.echoDisplay.printDataFusion);
                // The queued rows are written as long as printing, or the end text after it, runs.
                while (Printstaus == PrintStatus.Printing || Printstaus == PrintStatus.WaitingStop)
                {
                    PrinterPrint(this.echoDisplay.printDataFusion);
                    // The pause sets the polling rate. Without it the loop would keep a core busy
                    // while it waits for the status to change.
                    Thread.Sleep(20);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps the print form's current command to an action. Connect runs the job, Disconnect
        /// stops printing, StartPrint resumes and CancelPrint sets the status back to ready. Any
        /// other command does nothing. The command is read again for each comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdatePrinterConnection()
        {
            if (GetPrintCmd(this.printForm) == ConnectCMD.Connect)
            {
                this.RunPrintJob();
            }
            else if (GetPrintCmd(this.printForm) == ConnectCMD.Disconnect)
            {
                this.StopPrinting();
            }
            else if (GetPrintCmd(this.printForm) == ConnectCMD.StartPrint)
            {
                this.ResumePrinting();
            }
            else if (GetPrintCmd(this.printForm) == ConnectCMD.CancelPrint)
            {
                this.SetPrintStatusReady();
            }
        }

        /// <summary>
        /// The status becomes Sounding only if the TCP server starts listening. On failure a
        /// message box is shown and the status stays as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetSounderStatus()
        {
            if (!ListenTcp(this.TCPServer))
            {
                // DefaultDesktopOnly shows the box on the active desktop instead of over this
                // form.
                ShowMessageBox(GetResourceFour(), GetMessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                return;
            }
            this.CurrentSounderStatus = SounderCollection._3.FunctionClass.SounderStatus.Sounding;
        }

        /// <summary>
        /// Delegate.Combine treats null on either side as empty, so the first subscription returns
        /// value itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineDelegates(object source, object value)
        {
            return Delegate.Combine((Delegate)source, (Delegate)value);
        }

        /// <summary>
        /// Always returns true; nothing is checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsReady()
        {
            return true;
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDisabled()
        {
            return false;
        }

        /// <summary>
        /// Delegate.Remove takes the last occurrence of value's invocation list out of source. The
        /// result is null when nothing remains, so callers must store it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveDelegate(object source, object value)
        {
            return Delegate.Remove((Delegate)source, (Delegate)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetEchoCanvas(object display)
        {
            ((EchoDisplay)display).ResetCanvas();
        }

        /// <summary>
        /// A null handler casts to null, and the Invoke then throws NullReferenceException, so
        /// subscribers must exist before this is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseEventHandler(object handler, object sender, object args)
        {
            ((EventHandler)handler).Invoke(sender, (EventArgs)args);
        }

        /// <summary>
        /// The handler object must already be of the event's exact delegate type, or the cast fails
        /// before the handler is subscribed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPlayBackTickHandler(object form, object handler)
        {
            ((DataIOForm)form).PlayBackTick += (DataIOForm.PlayBackTickHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormClosedHandler(object form, object handler)
        {
            ((Form)form).FormClosed += (FormClosedEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkNumChangedHandler(object form, object handler)
        {
            ((DataIOForm)form).MarkNumChanged += (DataIOForm.MarkChenged)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl(object control)
        {
            ((Control)control).Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls2(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// The Controls collection from GetControls2 is an ArrangedElementCollection, so its
        /// enumerator can be walked with MoveNextItem and GetCurrent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArrangedEnumerator(object collection)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).GetEnumerator();
        }

        /// <summary>
        /// Current is only defined after MoveNextItem has returned true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStatusLabelEnabled(object label, bool value)
        {
            ((StautusLabel)label).EnableStatusLabel = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object control)
        {
            ((Control)control).BringToFront();
        }

        /// <summary>
        /// For a top-level form, Location is in screen coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetFormLocation(object form)
        {
            return ((Form)form).Location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight2(object control)
        {
            return ((Control)control).Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormLocation(object form, Point value)
        {
            ((Form)form).Location = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlWidth(object control, int value)
        {
            ((Control)control).Width = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasMarkPoint(object data)
        {
            return ((WaveData)data).IsMarkPoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarkNumber(object form)
        {
            return ((DataIOForm)form).MarkNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkNumber(object form, int value)
        {
            ((DataIOForm)form).MarkNumber = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEventMark(object data, object value)
        {
            ((WaveData)data).EventMark = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddEchoMark(object display, object data)
        {
            ((EchoDisplay)display).AddMark((WaveData)data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointBLH GetPositionBlh(object data)
        {
            return ((WaveData)data).PositionBLH;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetTime(object data)
        {
            return ((WaveData)data).Time;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokePlayBackHandler(object handler, object info, bool isFlag)
        {
            ((SounderForm.SounderDataPlayBackHandler)handler).Invoke((GPSInfo)info, isFlag);
        }

        /// <summary>
        /// EndRecord and StartRecord report success as a bool, which these helpers pass through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRecordEnded(object record)
        {
            return ((SounderDataRecord)record).EndRecord();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartDataRecord(object record)
        {
            return ((SounderDataRecord)record).StartRecord();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static WaveDataType GetWaveDataType(object data)
        {
            return ((WaveData)data).DataType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRecordNumber(object data, int value)
        {
            ((WaveData)data).RecordNumber = value;
        }

        /// <summary>
        /// The string comes back as object, so callers must cast it before using it as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(int resourceIndex)
        {
            return ResourceKeys.ResourceStrings.Get(resourceIndex);
        }

        /// <summary>
        /// Concatenates every element of the array in order, and null elements add nothing; for
        /// example { "a", null, "b" } gives "ab".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object values)
        {
            return string.Concat((string[])values);
        }

        /// <summary>
        /// Milliseconds since system start as a signed int. It wraps to negative after about 24.9
        /// days, so compare differences between ticks, not raw values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTickCount()
        {
            return Environment.TickCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRecordNumber(object data)
        {
            return ((WaveData)data).RecordNumber;
        }

        /// <summary>
        /// Math.Abs throws OverflowException for int.MinValue (-2147483648), because +2147483648
        /// does not fit in an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AbsoluteValue(int value)
        {
            return Math.Abs(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SounderModle GetSounderModel(object param)
        {
            return ((SounderParam)param).SounderM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDepthOutput(object data)
        {
            return ((WaveData)data).DepthOutput;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDepthValid(object data)
        {
            return ((WaveData)data).DepthValid;
        }

        /// <summary>
        /// BitConverter uses the machine's byte order. On little-endian hosts the int 1 becomes the
        /// bytes 01 00 00 00.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object IntToBytes(int value)
        {
            return BitConverter.GetBytes(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSounderVelocity(object param)
        {
            return ((SounderParam)param).SounderVelocity;
        }

        /// <summary>
        /// double.Parse uses the current culture, so the decimal separator in the text must match
        /// the system setting. Invalid text throws FormatException, and null throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ParseDouble(object text)
        {
            return double.Parse((string)text);
        }

        /// <summary>
        /// Produces the 8-byte IEEE 754 form of the value in the machine's byte order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DoubleToBytes(double value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// ToArray copies the list, so later changes to the list do not reach the returned array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ListToArray(object list)
        {
            return ((List<byte>)list).ToArray();
        }

        /// <summary>
        /// Raises the depth-received delegate with the sounder info and raw payload. As with the
        /// other invoke helpers, a null handler throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeDepthReceived(object handler, object info, object data)
        {
            ((SounderForm.DepthRecievedHandler)handler).Invoke((SounderInfo)info, (byte[])data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeUsvDepthReceived(object handler, object data)
        {
            ((SounderForm.USVDepthRecievedHandler)handler).Invoke((WaveData)data);
        }
    }
}
