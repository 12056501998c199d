/*
 * Loads a sampling file into the form's depth view and height editor, and switches editing off
 * when sampling stops. LoadSamplingData reads the current file from the shared samplingcls object,
 * shows its GPS-filtered process data and wave data in depthControl, resets the edit buttons and
 * error navigation, and then builds height corrections for heightEdit. It builds them from a saved
 * result file when that file matches the depth data, and from the depth data alone otherwise. The
 * remaining static methods are one-line wrappers that take object arguments and cast them to their
 * concrete types, so a wrong argument type throws InvalidCastException. Each wrapper is marked
 * NoInlining so it stays a separate call.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataCorrect.Controls;
using DataProcess.Properties;
using HCollector.DataSturct;
using Survey.Controls;
using QUADATIA.TalsaTec.SounderCollection;
using SCollector.FunctionClass;


namespace DataProcess
{
    /// <summary>
    /// 数据抽样窗体
    /// </summary>
    public partial class SamplingForm : Form
    {
        /// <summary>
        /// 开始进行抽样处理
        /// </summary>
        private void RefreshSampling()
        {
            // Passes the shared samplingcls object to LoadSamplingFiles; LoadSamplingData later
            // reads the current file and its process data from this same object.
            LoadSamplingFiles(samplingcls);

        }

        /// <summary>
        /// 装载抽样数据
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs 事件</param>
        private void LoadSamplingData(object sender, EventArgs e)
        {
            // The full, unfiltered process data is kept here only to find error positions further
            // down; the depth view is given a GPS-filtered copy instead.
            ProcessData[] processData;
            WaveData[] waveData;
            string fileName;
            ResFileInfo resultInfo;
            TempPointData[] tempPoints;

            // Clears the saved flag and the sampling flag, so a freshly loaded file starts out as
            // neither saved nor sampled.
            dataSaved = false;
            samplingSet.IsSampling = false;
            // GetCurrentFile reads samplingcls.CurrentFile on every call, so each of its calls in
            // this method assumes the current file does not change while the method runs.
            SetDepthModel(depthControl, ((FileAttribute)GetCurrentFile(samplingcls)).DepthM);
            processData = (ProcessData[])GetProcessDataList(samplingcls);
            waveData = readWaveData();
            // For software types other than HPS, the filtered depth data and the waves go to the
            // control in one call. HPS sets the depth data first and then pushes the waves
            // separately.
            if (HiMaxSys.SoftwareType != HiMaxType.HPS)
            {
                RefreshDepthData(depthControl, GetFilteredData((ProcessData[])GetProcessDataList(samplingcls), m_GPSConditions), waveData);
            }
            else
            {
                SetDepthData(depthControl, GetFilteredData((ProcessData[])GetProcessDataList(samplingcls), m_GPSConditions));
                PushWaveData(depthControl, waveData);
            }
            ShowCurrentFileName();

            // The edit model follows addLineButton. When it is checked, moveUpButton is cleared
            // and the low depth is edited; otherwise moveUpButton is checked and the high depth is
            // edited. The next two lines always clear the lower and delete buttons.
            if (IsButtonChecked(addLineButton))
            {
                SetButtonChecked(moveUpButton, false);
                SetEditModel(depthControl, SamplingEditModel.MoveLowDepth);
            }
            else
            {
                SetButtonChecked(moveUpButton, true);
                SetEditModel(depthControl, SamplingEditModel.MoveHightDepth);
            }
            SetButtonChecked(moveLowerButton, false);
            SetButtonChecked(deleteLineButton, false);
            // Both navigation buttons start disabled. Next is enabled again just below, but only
            // when errors exist.
            SetItemEnabled(toolStripButtonNext, false);
            SetItemEnabled(toolStripButtonPre, false);

            // -1 means no error is selected yet, so the first Next moves to index 0. With three
            // error positions, Next is enabled and Pre stays disabled.
            currentErrPos = -1;
            ErrPosArray = (int[])GetErrorPositions(processData);
            if (ErrPosArray.Length != 0)
                SetItemEnabled(toolStripButtonNext, true);

            // The horizontal scale is copied from the depth control, and only for software types
            // other than HPS.
            if (HiMaxSys.SoftwareType != HiMaxType.HPS)
                SetHorizontalScale(heightEdit, GetTScale(depthControl));

            // A non-null SamplingFile takes precedence over the raw FileName when naming the
            // result file. Only null is tested, so an empty SamplingFile is still used.
            if (((FileAttribute)GetCurrentFile(samplingcls)).SamplingFile == null)
                fileName = ((FileAttribute)GetCurrentFile(samplingcls)).FileName;
            else
                fileName = ((FileAttribute)GetCurrentFile(samplingcls)).SamplingFile;

            // HPS sizes the wave axis by the number of depth points; other types size it by the
            // number of waves read.
            if (HiMaxSys.SoftwareType == HiMaxType.HPS)
                SetWaveLength(heightEdit, ((System.Array)GetDepthData(depthControl)).Length);
            else
                SetWaveLength(heightEdit, waveData.Length);

            // The result file path is the result directory, the chosen file name and resource
            // string 948 joined in that order.
            resultInfo = (ResFileInfo)ReadResultFile(ConcatThreeStrings(samplingcls.ResultDatapath, fileName, GetResourceString(948)));
            tempPoints = (TempPointData[])ReadTempDataFile(((FileAttribute)GetCurrentFile(samplingcls)).FileTempPath);
            // Saved result points are used only when the result file was read and the temp file
            // has exactly one point per depth point. For example, 500 temp points with 500 depth
            // points uses the saved data, while 499 temp points falls back to rebuilding from the
            // depth data alone. tempPoints is expected to be non-null here, because its Length is
            // read as soon as resultInfo is non-null.
            if (resultInfo != null && tempPoints.Length == ((System.Array)GetDepthData(depthControl)).Length)
                SetHeightPoints(heightEdit, BuildHeightCorrections(resultInfo.Points, tempPoints, (ProcessData[])GetDepthData(depthControl)));
            else
                SetHeightPoints(heightEdit, BuildHeightCorrections((ProcessData[])GetDepthData(depthControl), false));

            // Re-enables the grid button that OnSamplingStopped disables. Height editing is on
            // only while that button is checked.
            SetItemEnabled(gridButton, true);
            SetEditEnabled(heightEdit, IsButtonChecked(gridButton));
        }

        /// <summary>
        /// 抽样停止后事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs 事件</param>
        private void OnSamplingStopped(object sender, EventArgs e)
        {
            // Shows the stop message, then undoes what LoadSamplingData enabled: the grid button
            // and height editing are both turned off.
            ShowMessage(GetSamplingResource());
            SetItemEnabled(gridButton, false);
            SetEditEnabled(heightEdit, false);
        }
        /// <summary>
        /// Delegate.Combine returns a new multicast delegate and leaves both inputs unchanged. If
        /// first is null, the result is second itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombineDelegates(object first, object second)
        {
            return Delegate.Combine((Delegate)first, (Delegate)second);
        }

        /// <summary>
        /// Returns a constant true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse()
        {
            return false;
        }
        /// <summary>
        /// Delegate.Remove drops the last occurrence of value from source's invocation list. It
        /// returns source unchanged when value is absent, and null when the list becomes empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RemoveDelegate(object source, object value)
        {
            return Delegate.Remove((Delegate)source, (Delegate)value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunExternalInitializer()
        {
        }

        /// <summary>
        /// Uses +=, so adding the same handler twice makes it run twice per event. The same holds
        /// for every Add...Handler wrapper below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSendInfoByIndexHandler(object edit, object handler)
        {
            ((UserHeightEdit)edit).SendInfoByIndex += (UserHeightEdit.SendByIndex)handler;
        }

        /// <summary>
        /// Subscribes to the height editor's SetVal event; the handler must be a
        /// UserHeightEdit.SetValue delegate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddHeightSetValHandler(object edit, object handler)
        {
            ((UserHeightEdit)edit).SetVal += (UserHeightEdit.SetValue)handler;
        }

        /// <summary>
        /// Subscribes to the height editor's OffsetX event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddOffsetXHandler(object edit, object handler)
        {
            ((UserHeightEdit)edit).OffsetX += (UserHeightEdit.OffsetXHandle)handler;
        }

        /// <summary>
        /// Sets Dock on any Control; docking is applied when the parent lays out its children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        /// <summary>
        /// Subscribes to the depth control's mouse-move event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddMoveMsgHandler(object control, object handler)
        {
            ((DepthControl)control).MoveMsg += (DepthControl.MouseMoveEventHandle)handler;
        }

        /// <summary>
        /// Subscribes to the depth control's point-selected event; InvokeMouseDownHandler below
        /// calls a delegate of this same type directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddPointSelectedHandler(object control, object handler)
        {
            ((DepthControl)control).PointSelected += (DepthControl.MouseDownEventHandle)handler;
        }

        /// <summary>
        /// Subscribes to the depth control's SetVal event, which has a different delegate type from
        /// the height editor's SetVal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDepthSetValHandler(object control, object handler)
        {
            ((DepthControl)control).SetVal += (DepthControl.SetValue)handler;
        }

        /// <summary>
        /// Returns the project path held in HiMaxSys.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentProjectPath()
        {
            return HiMaxSys.CurrentProjectPath;
        }
        /// <summary>
        /// Uses the string != operator, which compares values ordinally. Two nulls count as equal,
        /// while null and an empty string count as different.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsStringDifferent(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// Path.GetDirectoryName returns the part before the last separator, so "data/a.txt" gives
        /// "data". A root path or null gives null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDirectoryOf(object path)
        {
            return Path.GetDirectoryName((string)path);
        }

        /// <summary>
        /// Looks up a localized string by numeric id; LoadSamplingData uses id 948 when it builds
        /// the result file path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetResourceString(int id)
        {
            return Localization.StringTable.Get(id);
        }
        /// <summary>
        /// string.Concat treats a null argument as empty, so a null first value yields second
        /// alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Sets the item's intended visibility; IsItemVisible below may still read false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }

        /// <summary>
        /// Turns wave display on the depth control on or off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowWave(object control, bool value)
        {
            ((DepthControl)control).IsShowWave = value;
        }

        /// <summary>
        /// The overflow button holds the items that do not fit on the tool strip, and GetDropDown
        /// below returns the menu it opens.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOverflowButton(object toolStrip)
        {
            return ((ToolStrip)toolStrip).OverflowButton;
        }

        /// <summary>
        /// Works for any ToolStripDropDownItem, including the overflow button returned above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDropDown(object item)
        {
            return ((ToolStripDropDownItem)item).DropDown;
        }

        /// <summary>
        /// ControlDark is a system color, so it follows the current Windows color scheme.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetControlDarkColor()
        {
            return SystemColors.ControlDark;
        }

        /// <summary>
        /// Sets the tool strip's background color.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripBackColor(object toolStrip, Color color)
        {
            ((ToolStrip)toolStrip).BackColor = color;
        }

        /// <summary>
        /// Returns a fixed white color.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        /// <summary>
        /// Sets the text color of the whole tool strip; SetItemForeColor below changes a single
        /// item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripForeColor(object toolStrip, Color color)
        {
            ((ToolStrip)toolStrip).ForeColor = color;
        }

        /// <summary>
        /// Attaches a Click handler to a single item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddItemClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        /// <summary>
        /// Sets the item's displayed text; the text argument must be a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        /// <summary>
        /// Counts the elements of a List of WaveData; any other list type fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetWaveDataCount(object list)
        {
            return ((List<WaveData>)list).Count;
        }

        /// <summary>
        /// Reads the Draft value of a single wave record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetWaveDraft(object wave)
        {
            return ((WaveData)wave).Draft;
        }

        /// <summary>
        /// Reads the sound velocity stored with a single wave record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSoundVelocity(object wave)
        {
            return ((WaveData)wave).SoundVelocity;
        }
        /// <summary>
        /// Used throughout LoadSamplingData; callers cast the result to FileAttribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentFile(object sampling)
        {
            return ((SamplingClass)sampling).CurrentFile;
        }

        /// <summary>
        /// StartPosition is read when the form is first shown, so it must be set before
        /// ShowFormDialog.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object form, FormStartPosition position)
        {
            ((Form)form).StartPosition = position;
        }

        /// <summary>
        /// ShowDialog is modal: it blocks until the form closes and returns the form's
        /// DialogResult.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form)
        {
            return ((Form)form).ShowDialog();
        }

        /// <summary>
        /// Sets the depth control's integer Offset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDepthOffset(object control, int value)
        {
            ((DepthControl)control).Offset = value;
        }

        /// <summary>
        /// Control.Invoke runs the delegate synchronously on the thread that owns the control's
        /// handle and returns the delegate's return value. It throws when no handle exists in the
        /// control's parent chain, which IsControlHandleCreated can test.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeOnControl(object control, object method)
        {
            return ((Control)control).Invoke((Delegate)method);
        }

        /// <summary>
        /// Passes the four numbers to SetStartNum in the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyStartNumbers(object edit, int first, int second, int third, int fourth)
        {
            ((UserHeightEdit)edit).SetStartNum(first, second, third, fourth);
        }

        /// <summary>
        /// Returns whatever DrawCrossByIndex returns for the given index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCrossByIndex(object control, int index)
        {
            return ((DepthControl)control).DrawCrossByIndex(index);
        }

        /// <summary>
        /// Passes the time through Units.ToDateTime and boxes the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertToDateTime(DateTime time)
        {
            return Units.ToDateTime(time);
        }

        /// <summary>
        /// Calls the protected OnLoad directly, which raises the Load event to its subscribers.
        /// This is allowed because the call is made inside SamplingForm on a SamplingForm instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseFormLoad(object form, object args)
        {
            ((SamplingForm)form).OnLoad((EventArgs)args);
        }

        /// <summary>
        /// Returns the thread that is making this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentThread()
        {
            return System.Threading.Thread.CurrentThread;
        }

        /// <summary>
        /// CurrentCulture controls number and date formatting on the thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetThreadCulture(object thread)
        {
            return ((System.Threading.Thread)thread).CurrentCulture;
        }

        /// <summary>
        /// Changing CurrentCulture changes how that thread parses and formats values such as
        /// decimal separators.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetThreadCulture(object thread, object culture)
        {
            ((System.Threading.Thread)thread).CurrentCulture = (System.Globalization.CultureInfo)culture;
        }

        /// <summary>
        /// CurrentUICulture controls which localized resources the thread loads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetThreadUICulture(object thread)
        {
            return ((System.Threading.Thread)thread).CurrentUICulture;
        }

        /// <summary>
        /// Setting CurrentUICulture changes which resources later lookups on that thread return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetThreadUICulture(object thread, object culture)
        {
            ((System.Threading.Thread)thread).CurrentUICulture = (System.Globalization.CultureInfo)culture;
        }

        /// <summary>
        /// DesignMode reads true only while the form is sited in a designer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsInDesignMode(object component)
        {
            return ((SamplingForm)component).DesignMode;
        }

        /// <summary>
        /// A background thread does not keep the process alive once all foreground threads have
        /// ended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetThreadBackground(object thread, bool background)
        {
            ((System.Threading.Thread)thread).IsBackground = background;
        }

        /// <summary>
        /// Thread.Start throws ThreadStateException if the thread has already been started.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StartThread(object thread)
        {
            ((System.Threading.Thread)thread).Start();
        }

        /// <summary>
        /// Raises the Shown event the same way RaiseFormLoad raises Load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseFormShown(object form, object args)
        {
            ((SamplingForm)form).OnShown((EventArgs)args);
        }

        /// <summary>
        /// Control.Update paints any invalidated areas immediately instead of waiting for the
        /// message loop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void UpdateControl(object control)
        {
            ((Control)control).Update();
        }

        /// <summary>
        /// Reads the control's current size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Size GetControlSize(object control)
        {
            return ((Control)control).Size;
        }

        /// <summary>
        /// Assigns the whole Size at once; changes to a copy of Size would not reach the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }
        /// <summary>
        /// Returns the sampling object's file list, typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFileList(object sampling)
        {
            return ((SamplingClass)sampling).FileList;
        }

        /// <summary>
        /// Reports whether the control's window handle already exists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsControlHandleCreated(object control)
        {
            return ((Control)control).IsHandleCreated;
        }

        /// <summary>
        /// Calls the delegate synchronously with the data cast to ProcessData; a null handler
        /// throws NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeMouseDownHandler(object handler, object sender, object data)
        {
            ((DepthControl.MouseDownEventHandle)handler).Invoke(sender, (ProcessData)data);
        }

        /// <summary>
        /// Passes the sampling settings to the depth control's SamplingDepth method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplySamplingDepth(object control, object set)
        {
            ((DepthControl)control).SamplingDepth((SamplingSet)set);
        }

        /// <summary>
        /// Used by LoadSamplingData and OnSamplingStopped to switch tool strip items on and off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).Enabled = enabled;
        }

        /// <summary>
        /// LoadSamplingData casts this result both to System.Array and to ProcessData[], so the
        /// DepthData value it receives must be a ProcessData array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDepthData(object control)
        {
            return ((DepthControl)control).DepthData;
        }

        /// <summary>
        /// Returns a resource text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSmoothingText()
        {
            return Resources.SmoothingText();
        }

        /// <summary>
        /// Sets LabelText on a LoadingForm; the text must be a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLoadingLabelText(object form, object text)
        {
            ((LoadingForm)form).LabelText = (string)text;
        }

        /// <summary>
        /// Asks the sampling object to save its log.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SaveSamplingLog(object sampling)
        {
            ((SamplingClass)sampling).SaveLogInfo();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSecondaryResource()
        {
            return Resources.rRtqOQYh6d();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTertiaryResource()
        {
            return Resources.lH0bRBbcDT();
        }

        /// <summary>
        /// Returns which button the user pressed, out of those allowed by buttons.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show((string)text, (string)caption, buttons);
        }

        /// <summary>
        /// The file must be a FileAttribute, because the cast throws for anything else.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCurrentFile(object sampling, object file)
        {
            ((SamplingClass)sampling).CurrentFile = (FileAttribute)file;
        }

        /// <summary>
        /// Returns a resource text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReadingText()
        {
            return Resources.ReadingText();
        }

        /// <summary>
        /// Controls whether the form gets its own taskbar button.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object form, bool show)
        {
            ((Form)form).ShowInTaskbar = show;
        }

        /// <summary>
        /// ToolStripItem.Visible reports whether the item is actually shown. It can read false
        /// while the owning strip is hidden, even after SetItemVisible(item, true).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsItemVisible(object item)
        {
            return ((ToolStripItem)item).Visible;
        }

        /// <summary>
        /// Turns double-wave display on the depth control on or off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowDoubleWave(object control, bool value)
        {
            ((DepthControl)control).IsShowDoubleWave = value;
        }

        /// <summary>
        /// Returns a fixed red color; SetItemForeColor below applies a color to a single item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        /// <summary>
        /// Sets the text color of a single tool strip item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemForeColor(object item, Color color)
        {
            ((ToolStripItem)item).ForeColor = color;
        }

        /// <summary>
        /// Math.Pow(2, 10) gives 1024; a negative base with a fractional power, such as
        /// Math.Pow(-8, 1.0 / 3), gives NaN.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double PowerOf(double value, double power)
        {
            return Math.Pow(value, power);
        }

        /// <summary>
        /// Math.Sqrt returns NaN for negative input, for example -4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double SquareRoot(double value)
        {
            return Math.Sqrt(value);
        }

        /// <summary>
        /// ToArray copies the list's elements into a new array, so later Add or Remove calls on the
        /// list do not change the array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToProcessDataArray(object list)
        {
            return ((List<ProcessData>)list).ToArray();
        }
    }
}
