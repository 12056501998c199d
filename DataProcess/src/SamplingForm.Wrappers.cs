/*
 * Gives SamplingForm a set of static helpers that take their targets as object, cast each one to a
 * concrete type (a WinForms control, a depth or height editor, a survey or sounder file, a dog
 * object or a data array), and then make a single call or property access. Data flows from
 * ProcessData and HeightDepthCorrection arrays through ProcessToResult or ProcessToTempData, and
 * then into SaveResFile or SaveTempFile. Other helpers handle layout, resources, toolbar items,
 * event handlers and closing. No helper keeps state. Where a helper casts, a wrong runtime type
 * throws InvalidCastException, and a null target throws NullReferenceException when its member is
 * used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using HCollector.FunctionClass;
using SCollector.FunctionClass;
using DataCorrect.Controls;
namespace DataProcess
{
    public partial class SamplingForm : Form
    {
        internal static object GetDefaultResource()
        {
            return Properties.Resources.GetDefaultResource();
        }

        /// <summary>
        /// The one-argument overload shows a box with only an OK button. It returns the
        /// DialogResult the user ends it with.
        /// </summary>
        internal static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        /// <summary>
        /// string.Concat treats null arguments as empty strings, so ("a", null, "c") gives "ac". A
        /// non-string argument fails at the cast, before Concat runs.
        /// </summary>
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// Returns the editor's points as object. SetHeightPoints expects a HeightDepthCorrection[]
        /// when writing them back.
        /// </summary>
        internal static object GetHeightPoints(object heightEdit)
        {
            return ((UserHeightEdit)heightEdit).PointsData;
        }

        /// <summary>
        /// Both arrays are only cast, not copied, so ProcessData.ProcessToResult receives the
        /// caller's own arrays. A null array passes the cast as null.
        /// </summary>
        internal static object ProcessToResult(object processDatas, object corrections)
        {
            return ProcessData.ProcessToResult((ProcessData[])processDatas, (HeightDepthCorrection[])corrections);
        }

        /// <summary>
        /// The bool from WriteResFile is passed back unchanged. The caller learns whether the write
        /// succeeded only through this value.
        /// </summary>
        internal static bool SaveResFile(object path, object resFileInfo)
        {
            return SCollector.FunctionClass.ProjectMapFileEx.WriteResFile((string)path, (SCollector.FunctionClass.ResFileInfo)resFileInfo);
        }

        /// <summary>
        /// For a path like "C:\\data\\line01.res" this returns "line01". A null path returns null.
        /// </summary>
        internal static object GetFileBaseName(object path)
        {
            return Path.GetFileNameWithoutExtension((string)path);
        }

        /// <summary>
        /// Calls ProcessData.ProsessToTemp with the caller's arrays. SaveTempFile later casts its
        /// result to TempPointData[], so that cast fails unless this returns that array type.
        /// </summary>
        internal static object ProcessToTempData(object processDatas, object corrections)
        {
            return ProcessData.ProsessToTemp((ProcessData[])processDatas, (HeightDepthCorrection[])corrections);
        }

        /// <summary>
        /// Returns WriteTempFile's success flag without checking it.
        /// </summary>
        internal static bool SaveTempFile(object path, object tempPointDatas)
        {
            return SCollector.FunctionClass.ProjectMapFileEx.WriteTempFile((string)path, (SCollector.FunctionClass.TempPointData[])tempPointDatas);
        }

        /// <summary>
        /// The index is forwarded as given. Any range check is left to DepthControl.ShowIndex.
        /// </summary>
        internal static void ShowDepthIndex(object depthControl, int index)
        {
            ((DepthControl)depthControl).ShowIndex(index);
        }

        internal static bool IsButtonChecked(object button)
        {
            return ((ToolStripButton)button).Checked;
        }

        /// <summary>
        /// Assigning a value that differs from the current one raises CheckedChanged, so handlers
        /// added through AddCheckedChangedHandler run synchronously inside this call. Assigning the
        /// same value raises nothing.
        /// </summary>
        internal static void SetButtonChecked(object button, bool value)
        {
            ((ToolStripButton)button).Checked = value;
        }

        internal static void SetEditModel(object depthControl, SamplingEditModel value)
        {
            ((DepthControl)depthControl).EditModel = value;
        }

        internal static bool IsLineShown(object depthControl)
        {
            return ((DepthControl)depthControl).IsShowLine;
        }

        internal static void SetLineShown(object depthControl, bool value)
        {
            ((DepthControl)depthControl).IsShowLine = value;
        }

        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        internal static Range GetRulerRange(object depthControl)
        {
            return ((DepthControl)depthControl).RulerRange;
        }

        internal static void SetRulerRange(object depthControl, Range value)
        {
            ((DepthControl)depthControl).RulerRange = value;
        }

        internal static double GetTScale(object depthControl)
        {
            return ((DepthControl)depthControl).T_Scale;
        }

        internal static double GetTimeInterval(object depthControl)
        {
            return ((DepthControl)depthControl).Time_Instervl;
        }

        internal static void SetTScale(object depthControl, double value)
        {
            ((DepthControl)depthControl).T_Scale = value;
        }

        internal static void SetHorizontalScale(object heightEdit, double value)
        {
            ((UserHeightEdit)heightEdit).HorizontalScale = value;
        }

        /// <summary>
        /// Removal uses -= with the handler cast to the control's own delegate type. Nothing is
        /// removed unless the handler matches the target and method of one that was added. A
        /// delegate of another type throws InvalidCastException. The four removal helpers below
        /// follow the same rule.
        /// </summary>
        internal static void RemoveSendInfoByIndexHandler(object heightEdit, object handler)
        {
            ((UserHeightEdit)heightEdit).SendInfoByIndex -= (UserHeightEdit.SendByIndex)handler;
        }

        internal static void RemoveHeightSetValHandler(object heightEdit, object handler)
        {
            ((UserHeightEdit)heightEdit).SetVal -= (UserHeightEdit.SetValue)handler;
        }

        internal static void RemoveMoveMsgHandler(object depthControl, object handler)
        {
            ((DepthControl)depthControl).MoveMsg -= (DepthControl.MouseMoveEventHandle)handler;
        }

        internal static void RemovePointSelectedHandler(object depthControl, object handler)
        {
            ((DepthControl)depthControl).PointSelected -= (DepthControl.MouseDownEventHandle)handler;
        }

        internal static void RemoveDepthSetValHandler(object depthControl, object handler)
        {
            ((DepthControl)depthControl).SetVal -= (DepthControl.SetValue)handler;
        }

        internal static void AbortThread(object thread)
        {
            ((Thread)thread).Abort();
        }

        /// <summary>
        /// When Cancel is set to true in the arguments of a closing event, the form stays open.
        /// </summary>
        internal static void SetCancel(object args, bool value)
        {
            ((CancelEventArgs)args).Cancel = value;
        }

        /// <summary>
        /// OnClosing is protected, and this static helper can call it only because it is inside
        /// SamplingForm. It raises Closing with the same args object, so after this returns the
        /// caller can read the Cancel flag any handler set.
        /// </summary>
        internal static void RaiseFormClosing(object form, object args)
        {
            ((SamplingForm)form).OnClosing((CancelEventArgs)args);
        }

        /// <summary>
        /// Returns DogExist's answer unchanged. CheckDogTimeout below does the same for DogTimeout.
        /// </summary>
        internal static bool CheckDogExists(object dog)
        {
            return ((HCollector.FunctionClass.DogControl)dog).DogExist();
        }

        internal static object GetAlternateResource()
        {
            return Properties.Resources.GetAlternateResource();
        }

        internal static bool CheckDogTimeout(object dog)
        {
            return ((HCollector.FunctionClass.DogControl)dog).DogTimeout();
        }

        internal static object GetTertiaryResource2()
        {
            return Properties.Resources.GetTertiaryResource2();
        }

        internal static void SetEditEnabled(object heightEdit, bool value)
        {
            ((UserHeightEdit)heightEdit).EditEnable = value;
        }

        internal static void ZoomOutView(object heightEdit, bool value)
        {
            ((UserHeightEdit)heightEdit).ZoomOut(value);
        }

        internal static void ZoomInView(object heightEdit, bool value)
        {
            ((UserHeightEdit)heightEdit).ZoomIn(value);
        }

        internal static void SendUpKey(object heightEdit)
        {
            ((UserHeightEdit)heightEdit).UpKey();
        }

        internal static void SendDownKey(object heightEdit)
        {
            ((UserHeightEdit)heightEdit).DownKey();
        }

        internal static void ClearDepthData(object depthControl)
        {
            ((DepthControl)depthControl).EmptyData();
        }

        /// <summary>
        /// ScrollBar.Value must lie between Minimum and Maximum, or ArgumentOutOfRangeException is
        /// thrown. For example, with Maximum 100 a value of 120 throws, so callers can clamp with
        /// GetScrollMaximum first.
        /// </summary>
        internal static void SetScrollValue(object scrollBar, int value)
        {
            ((ScrollBar)scrollBar).Value = value;
        }

        internal static int GetScrollMaximum(object scrollBar)
        {
            return ((ScrollBar)scrollBar).Maximum;
        }

        internal static object GetFourthResource()
        {
            return Properties.Resources.GetFourthResource();
        }

        /// <summary>
        /// Every occurrence is replaced, so ("a.b.c", ".", "_") gives "a_b_c". A null oldValue
        /// throws ArgumentNullException and an empty one throws ArgumentException.
        /// </summary>
        internal static object ReplaceText(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        /// <summary>
        /// File.Exists returns false, rather than throwing, for a null, empty or inaccessible path.
        /// </summary>
        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        /// <summary>
        /// The OpenMode is passed unchanged to SurveyFile.Open, and its bool result is returned.
        /// </summary>
        internal static bool OpenBinaryFile(object binaryFile, object path, HCollector.FunctionClass.OpenMode mode)
        {
            return ((HCollector.FunctionClass.SurveyFile)binaryFile).Open((string)path, mode);
        }

        /// <summary>
        /// Returns whatever ReadAllWaveDataPackets yields as a plain object, so the caller must
        /// cast it back.
        /// </summary>
        internal static object ReadWaveDataPackets(object sounderFile)
        {
            return ((QUADATIA.TalsaTec.SounderDataIO.SounderDataFile)sounderFile).ReadAllWaveDataPackets();
        }

        internal static void CloseBinaryFile(object binaryFile)
        {
            ((HCollector.FunctionClass.SurveyFile)binaryFile).Close();
        }

        internal static bool IsWaveShown(object depthControl)
        {
            return ((DepthControl)depthControl).IsShowWave;
        }

        /// <summary>
        /// FormClosed fires after the form has closed, so a handler added here cannot keep the form
        /// open; only the closing event's Cancel flag can do that.
        /// </summary>
        internal static void AddFormClosedHandler(object form, object handler)
        {
            ((Form)form).FormClosed += (FormClosedEventHandler)handler;
        }

        internal static DialogResult GetDialogResult(object form)
        {
            return ((Form)form).DialogResult;
        }

        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        /// <summary>
        /// Reads the same Width property as GetControlWidth.
        /// </summary>
        internal static int GetOtherControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        /// <summary>
        /// Reads the same Height property as GetControlHeight.
        /// </summary>
        internal static int GetOtherControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        /// <summary>
        /// Converts client coordinates to screen coordinates. If the control's client origin is at
        /// screen (200,150), then point (10,20) becomes (210,170).
        /// </summary>
        internal static Point ConvertPointToScreen(object control, Point point)
        {
            return ((Control)control).PointToScreen(point);
        }

        /// <summary>
        /// A top-level form's Location is in screen coordinates, so a point from
        /// ConvertPointToScreen can be assigned here directly.
        /// </summary>
        internal static void SetFormLocation(object form, Point location)
        {
            ((Form)form).Location = location;
        }

        /// <summary>
        /// The cast goes through IDisposable, so any disposable object works here. An object that
        /// does not implement the interface throws InvalidCastException.
        /// </summary>
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Dispose(bool) is protected and can be reached only from within SamplingForm. Passing
        /// true also releases managed resources.
        /// </summary>
        internal static void DisposeForm(object form, bool disposing)
        {
            ((SamplingForm)form).Dispose(disposing);
        }

        /// <summary>
        /// Gives the same Type as typeof for the type the handle came from.
        /// </summary>
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Starts batched initialisation. The component defers applying its settings until EndInit
        /// is called on it.
        /// </summary>
        internal static void StartComponentInit(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        internal static object GetPanel1(object splitContainer)
        {
            return ((SplitContainer)splitContainer).Panel1;
        }

        /// <summary>
        /// Layout is deferred until a matching ResumeLayout. Suspensions nest, so each call needs
        /// its own ResumeLayout before layout runs again.
        /// </summary>
        internal static void PauseLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static object GetPanel2(object splitContainer)
        {
            return ((SplitContainer)splitContainer).Panel2;
        }

        /// <summary>
        /// Does the same as PauseLayout.
        /// </summary>
        internal static void PauseControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// ApplyResources looks up entries named after the given name plus a property, such as
        /// "toolStrip1.Size", for the current UI culture. It sets each matching property on the
        /// component.
        /// </summary>
        internal static void ApplyComponentResources(object resources, object component, object name)
        {
            ((ComponentResourceManager)resources).ApplyResources(component, (string)name);
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static object GetControlCollection(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Adding a control makes the owner of this collection its parent. A control that already
        /// has another parent is moved, not copied.
        /// </summary>
        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        /// <summary>
        /// ResourceManager.GetString returns null when no entry has the given name.
        /// </summary>
        internal static object GetResourceString(object resources, object name)
        {
            return ((ResourceManager)resources).GetString((string)name);
        }

        internal static void SetControlToolTip(object toolTip, object control, object caption)
        {
            ((ToolTip)toolTip).SetToolTip((Control)control, (string)caption);
        }

        internal static void SetDataType(object heightEdit, DataType value)
        {
            ((UserHeightEdit)heightEdit).DataType = value;
        }

        internal static void SetRulerRangeLineVisible(object heightEdit, bool value)
        {
            ((UserHeightEdit)heightEdit).DrawRulurRangeLine = value;
        }

        internal static void SetVerticalLineVisible(object heightEdit, bool value)
        {
            ((UserHeightEdit)heightEdit).DrawVerticalLine = value;
        }

        /// <summary>
        /// The array is cast and assigned as is. The editor holds the caller's array, not a copy.
        /// </summary>
        internal static void SetHeightPoints(object heightEdit, object points)
        {
            ((UserHeightEdit)heightEdit).PointsData = (HeightDepthCorrection[])points;
        }

        internal static void SetProportion(object heightEdit, int value)
        {
            ((UserHeightEdit)heightEdit).Proportion = value;
        }

        internal static void SetHeightBarVisible(object heightEdit, bool value)
        {
            ((UserHeightEdit)heightEdit).ShowHeightBar = value;
        }

        internal static void SetHorizontalBarVisible(object heightEdit, bool value)
        {
            ((UserHeightEdit)heightEdit).ShowHoriBar = value;
        }

        internal static void SetWaveLength(object heightEdit, int value)
        {
            ((UserHeightEdit)heightEdit).WaveLen = value;
        }

        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// Items are appended in array order after any existing items.
        /// </summary>
        internal static void AddToolStripItems(object items, object newItems)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
        }

        internal static void SetToolStripDisplayStyle(object item, ToolStripItemDisplayStyle value)
        {
            ((ToolStripItem)item).DisplayStyle = value;
        }

        internal static Image GetFifthResource()
        {
            return Properties.Resources.GetFifthResource();
        }

        internal static void SetToolStripImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        internal static void SetToolStripItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        internal static Image GetSixthResource()
        {
            return Properties.Resources.GetSixthResource();
        }

        internal static Image GetSeventhResource()
        {
            return Properties.Resources.GetSeventhResource();
        }

        internal static Image GetEighthResource()
        {
            return Properties.Resources.GetEighthResource();
        }

        internal static void SetDepthModel(object depthControl, DepthModel value)
        {
            ((DepthControl)depthControl).Depth_Modle = value;
        }

        internal static void SetRulerHeight(object depthControl, int value)
        {
            ((DepthControl)depthControl).RulerHeight = value;
        }

        internal static void SetStartPointIndex(object depthControl, int value)
        {
            ((DepthControl)depthControl).StartPointIndex = value;
        }

        internal static void SetTimeInterval(object depthControl, double value)
        {
            ((DepthControl)depthControl).Time_Instervl = value;
        }

        internal static Image GetNinthResource()
        {
            return Properties.Resources.GetNinthResource();
        }

        internal static Image GetTenthResource()
        {
            return Properties.Resources.GetTenthResource();
        }

        internal static Image GetEleventhResource()
        {
            return Properties.Resources.GetEleventhResource();
        }

        internal static Image GetTwelfthResource()
        {
            return Properties.Resources.GetTwelfthResource();
        }

        /// <summary>
        /// Pairs with SetButtonChecked. A handler added here also runs when code changes Checked,
        /// not only when the user clicks.
        /// </summary>
        internal static void AddCheckedChangedHandler(object button, object handler)
        {
            ((ToolStripButton)button).CheckedChanged += (EventHandler)handler;
        }

        internal static Image GetThirteenthResource()
        {
            return Properties.Resources.GetThirteenthResource();
        }

        internal static Image GetFourteenthResource()
        {
            return Properties.Resources.GetFourteenthResource();
        }

        internal static Image GetFifteenthResource()
        {
            return Properties.Resources.GetFifteenthResource();
        }

        internal static Image GetSixteenthResource()
        {
            return Properties.Resources.GetSixteenthResource();
        }

        /// <summary>
        /// SystemColors follow the current Windows colour scheme, so the value is read fresh on
        /// each call.
        /// </summary>
        internal static Color GetControlColor()
        {
            return SystemColors.Control;
        }

        /// <summary>
        /// Controls whether the strip shows tooltips for its items. SetAutoToolTip decides whether
        /// an item uses its own text as that tooltip.
        /// </summary>
        internal static void SetShowItemToolTips(object statusStrip, bool value)
        {
            ((StatusStrip)statusStrip).ShowItemToolTips = value;
        }

        internal static Color GetControlTextColor()
        {
            return SystemColors.ControlText;
        }

        internal static void SetStatusLabelBorderSides(object label, ToolStripStatusLabelBorderSides value)
        {
            ((ToolStripStatusLabel)label).BorderSides = value;
        }

        internal static void SetAutoToolTip(object item, bool value)
        {
            ((ToolStripItem)item).AutoToolTip = value;
        }

        internal static void SetAccessibleRole(object item, AccessibleRole value)
        {
            ((ToolStripItem)item).AccessibleRole = value;
        }
    }
}
