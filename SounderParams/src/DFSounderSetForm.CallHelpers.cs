/*
 * Gives the form's other code a set of static single-step helpers that take untyped object
 * arguments, cast them to a concrete type, and read or write one property, call one method, or do
 * one numeric conversion. The target types are Windows Forms controls, a skin theme, the sounder
 * data objects DFControlStruct, DFSounderParam and DFAutoControlParam, and the TVG dialog
 * DFTVGForm. None of the helpers keep state; every value passes straight through to or from the
 * object supplied. A wrong argument type throws InvalidCastException at the cast, and a null
 * object argument fails when its member is accessed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderParams
{
    public partial class DFSounderSetForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Has an empty body, so calling it has no effect.
        /// </summary>
        internal static void RunStartup()
        {
        }

        /// <summary>
        /// The argument is cast to this form type rather than Control because SetStyle is
        /// protected, and a static member of the class may call it only on an instance of its own
        /// type.
        /// </summary>
        internal static void SetControlStyle(object control, ControlStyles style, bool value)
        {
            ((DFSounderSetForm)control).SetStyle(style, value);
        }

        internal static Size GetFormSize(object form)
        {
            return ((Form)form).Size;
        }

        internal static object GetChildControls(object control)
        {
            // Control.ControlCollection derives from ArrangedElementCollection, so this result can
            // be passed to GetLayoutEnumerator to walk the child controls.
            return ((Control)control).Controls;
        }

        internal static object GetLayoutEnumerator(object collection)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object enumerator)
        {
            // Read this only after MoveEnumeratorNext has returned true; before the first MoveNext
            // or after it returns false, Current is not a valid element.
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        internal static Color GetThemeBackColor(object theme)
        {
            // Returns the theme's background colour as named on ThemeStyle, to be paired with
            // SetControlBackColor.
            return ((HCollector.Controls.ThemeStyle)theme).Backgroudcolor;
        }

        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        internal static Color GetThemeTextColor(object theme)
        {
            // Returns the theme's text colour for SetControlForeColor.
            return ((HCollector.Controls.ThemeStyle)theme).Text_forecolor;
        }

        internal static void SetControlForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        internal static bool MoveEnumeratorNext(object enumerator)
        {
            // Advances the enumerator and returns false once past the last element, which ends a
            // walk over the items.
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Calls Dispose on any IDisposable, such as an enumerator after a walk or a form after its
        /// modal dialog has closed.
        /// </summary>
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        internal static object GetComboItems(object comboBox)
        {
            return ((ComboBox)comboBox).Items;
        }

        internal static object GetResourceValueA()
        {
            // Returns the resource value untyped; callers cast or pass it on as needed.
            return SounderParams.Properties.Resources.GetResourceA();
        }

        internal static int AddComboItem(object items, object item)
        {
            // Returns the zero-based index the item was placed at; a null item throws
            // ArgumentNullException.
            return ((ComboBox.ObjectCollection)items).Add(item);
        }

        internal static object GetResourceValueB()
        {
            return SounderParams.Properties.Resources.GetResourceB();
        }

        internal static void SetListSelectedIndex(object listControl, int index)
        {
            ((ListControl)listControl).SelectedIndex = index;
        }

        internal static decimal FloatToDecimal(float value)
        {
            // The conversion keeps at most seven significant digits, so 0.1f becomes 0.1m; NaN,
            // infinity or a value outside the decimal range throws OverflowException.
            return (decimal)value;
        }

        internal static void SetNumericValue(object numericUpDown, decimal value)
        {
            ((NumericUpDown)numericUpDown).Value = value;
        }

        internal static decimal UintToDecimal(uint value)
        {
            // Every uint fits in decimal, so this conversion never loses precision or throws.
            return (decimal)value;
        }

        internal static uint GetTrigOut(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).TrigOut;
        }

        internal static void SetCheckedState(object checkBox, bool value)
        {
            ((CheckBox)checkBox).Checked = value;
        }

        internal static uint GetTrigIn(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).TrigIn;
        }

        internal static void AddMouseWheelHandler(object control, object handler)
        {
            ((Control)control).MouseWheel += (MouseEventHandler)handler;
        }

        /// <summary>
        /// Returns a constant, with no other effect.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        internal static decimal GetNumericValue(object numericUpDown)
        {
            return ((NumericUpDown)numericUpDown).Value;
        }

        internal static byte DecimalToByte(decimal value)
        {
            // Decimal to integral conversion truncates toward zero and throws OverflowException
            // when out of range: 3.7m gives 3, and 256m throws.
            return (byte)value;
        }

        internal static int GetListSelectedIndex(object listControl)
        {
            return ((ListControl)listControl).SelectedIndex;
        }

        internal static float DecimalToFloat(decimal value)
        {
            // Never throws, but may lose digits, because float holds about seven significant
            // digits.
            return (float)value;
        }

        internal static uint DecimalToUint(decimal value)
        {
            // Truncates toward zero, so 2.9m gives 2 and -0.5m gives 0, while -1m throws
            // OverflowException.
            return (uint)value;
        }

        internal static bool DecimalEquals(decimal left, decimal right)
        {
            // Decimal equality ignores trailing zeros, so 1.0m and 1.00m compare equal.
            return left == right;
        }

        internal static object GetResourceValueC()
        {
            return SounderParams.Properties.Resources.GetResourceC();
        }

        internal static DialogResult ShowMessage(object text)
        {
            // Shows a modal box with only an OK button and blocks until it is closed.
            return MessageBox.Show((string)text);
        }

        internal static double GetDraft(object sounderParam)
        {
            return ((DFSounderParam)sounderParam).Draft;
        }

        internal static decimal DoubleToDecimal(double value)
        {
            // Keeps about fifteen significant digits; NaN, infinity or a magnitude beyond decimal
            // range throws OverflowException.
            return (decimal)value;
        }

        internal static float GetHighBlindZone(object autoControlParam)
        {
            return ((DFAutoControlParam)autoControlParam).HighBlindZone;
        }

        internal static float GetLowBlindZone(object autoControlParam)
        {
            return ((DFAutoControlParam)autoControlParam).LowBlindZone;
        }

        internal static double GetManualSpace(object sounderParam)
        {
            return ((DFSounderParam)sounderParam).ManualSpace;
        }

        internal static uint GetRange(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).Range;
        }

        internal static void SetMouseHandled(object eventArgs, bool value)
        {
            ((HandledMouseEventArgs)eventArgs).Handled = value;
        }

        internal static uint GetSounderChannelModel(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).SounderChannelModle;
        }

        internal static Unit GetRulerUnit(object sounderParam)
        {
            return ((DFSounderParam)sounderParam).RulerUnit;
        }

        internal static uint GetRawDataUpload(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).RawDataUpload;
        }

        internal static uint GetParasResetSwitch(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).ParasResetSwitch;
        }

        internal static uint GetUPDataControlSwitch(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).UPDataControlSwitch;
        }

        internal static uint GetControlCommand(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).ControlCommand;
        }

        internal static uint GetTrackGateRatio(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).TrackGateRatio;
        }

        internal static void SetComboSelectedItem(object comboBox, object item)
        {
            ((ComboBox)comboBox).SelectedItem = item;
        }

        internal static DFSounderParam.DFPulseModle GetPulseWidthModeH(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).PulseWidthModleH;
        }

        internal static int GetComboItemCount(object items)
        {
            // Counts the items in the collection passed in, such as the one GetComboItems returns.
            return ((ComboBox.ObjectCollection)items).Count;
        }

        internal static void SetPulseWidthModeH(object controlStruct, DFSounderParam.DFPulseModle value)
        {
            ((DFControlStruct)controlStruct).PulseWidthModleH = value;
        }

        internal static DFSounderParam.DFPulseModle GetPulseWidthModeL(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).PulseWidthModleL;
        }

        internal static void SetPulseWidthModeL(object controlStruct, DFSounderParam.DFPulseModle value)
        {
            ((DFControlStruct)controlStruct).PulseWidthModleL = value;
        }

        internal static uint GetFrequencyH(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).FrequencyH;
        }

        internal static decimal DivideDecimal(decimal dividend, decimal divisor)
        {
            // A zero divisor throws DivideByZeroException, for example 10m / 0m; 10m / 4m gives
            // 2.5m.
            return dividend / divisor;
        }

        internal static uint GetFrequencyL(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).FrequencyL;
        }

        internal static uint GetPingRate(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).PingRate;
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static uint GetPulseWidthH(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).PulseWidthH;
        }

        internal static uint GetPulseWidthL(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).PulseWidthL;
        }

        internal static void SetPingRate(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).PingRate = value;
        }

        internal static void SetTrackBarMinimum(object trackBar, int value)
        {
            ((TrackBar)trackBar).Minimum = value;
        }

        internal static uint GetGainTVGKH(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).GainTVGKH;
        }

        internal static void SetTVGKGain(object tvgForm, int value)
        {
            ((DFTVGForm)tvgForm).GainTVGK = value;
        }

        internal static uint GetGainTVGBH(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).GainTVGBH;
        }

        internal static void SetTVGBGain(object tvgForm, int value)
        {
            ((DFTVGForm)tvgForm).GainTVGB = value;
        }

        internal static DialogResult ShowModalDialog(object form)
        {
            // Blocks until the form closes and returns how it was closed; a form shown this way is
            // hidden rather than disposed on close, so DisposeObject must still be called.
            return ((Form)form).ShowDialog();
        }

        internal static int GetTVGKGain(object tvgForm)
        {
            // Reads the gain back from the TVG dialog, meaningful once ShowModalDialog has
            // returned.
            return ((DFTVGForm)tvgForm).GainTVGK;
        }

        internal static void SetGainTVGKH(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).GainTVGKH = value;
        }

        internal static int GetTVGBGain(object tvgForm)
        {
            return ((DFTVGForm)tvgForm).GainTVGB;
        }

        internal static void SetGainTVGBH(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).GainTVGBH = value;
        }

        internal static uint GetGainTVGKL(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).GainTVGKL;
        }

        internal static uint GetGainTVGBL(object controlStruct)
        {
            return ((DFControlStruct)controlStruct).GainTVGBL;
        }

        internal static void SetGainTVGKL(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).GainTVGKL = value;
        }

        internal static void SetGainTVGBL(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).GainTVGBL = value;
        }

        internal static object GetResourceValueD()
        {
            return SounderParams.Properties.Resources.GetResourceD();
        }

        internal static object GetResourceValueE()
        {
            return SounderParams.Properties.Resources.GetResourceE();
        }

        internal static DialogResult ShowMessageWithCaption(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Casts both strings before showing, then blocks and returns the button the user
            // pressed.
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        internal static void SetSounderChannelModel(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).SounderChannelModle = value;
        }

        internal static void SetSounderModel(object sounderParam, SounderModle value)
        {
            ((DFSounderParam)sounderParam).SounderM = value;
        }

        internal static void SetFrequencyH(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).FrequencyH = value;
        }

        internal static void SetFrequencyL(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).FrequencyL = value;
        }

        internal static void SetControlEnabled(object control, bool value)
        {
            ((Control)control).Enabled = value;
        }

        internal static int DecimalToInt(decimal value)
        {
            // Truncates toward zero like the other decimal casts: 7.9m gives 7, and a value beyond
            // int range throws OverflowException.
            return (int)value;
        }

        internal static double DecimalToDouble(decimal value)
        {
            // Never throws, but may round digits that double cannot hold exactly.
            return (double)value;
        }

        internal static void SetDraft(object sounderParam, double value)
        {
            ((DFSounderParam)sounderParam).Draft = value;
        }

        internal static void SetRulerUnit(object sounderParam, Unit value)
        {
            ((DFSounderParam)sounderParam).RulerUnit = value;
        }

        internal static void SetHighBlindZone(object autoControlParam, float value)
        {
            ((DFAutoControlParam)autoControlParam).HighBlindZone = value;
        }

        internal static void SetManualSpace(object sounderParam, double value)
        {
            ((DFSounderParam)sounderParam).ManualSpace = value;
        }

        internal static bool GetCheckedState(object checkBox)
        {
            return ((CheckBox)checkBox).Checked;
        }

        internal static void SetElectricDetectSwitchL(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).ElectricDetectSwitchL = value;
        }

        internal static void SetPowerAbsorbSwitchL(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).PowerAbsorbSwitchL = value;
        }

        internal static void SetPowerAbsorbSwitchH(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).PowerAbsorbSwitchH = value;
        }

        internal static void SetElectricDetectSwitchH(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).ElectricDetectSwitchH = value;
        }

        internal static void SetParasResetSwitch(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).ParasResetSwitch = value;
        }

        internal static void SetUPDataControlSwitch(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).UPDataControlSwitch = value;
        }

        internal static void SetControlCommand(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).ControlCommand = value;
        }

        internal static object GetComboSelectedItem(object comboBox)
        {
            return ((ComboBox)comboBox).SelectedItem;
        }

        internal static uint ParseUint(object text)
        {
            // Throws FormatException for non-numeric text such as "12a", OverflowException for
            // "-1" or values above 4294967295, and ArgumentNullException for null.
            return uint.Parse((string)text);
        }

        internal static void SetTrackGateRatio(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).TrackGateRatio = value;
        }

        internal static decimal MultiplyDecimal(decimal left, decimal right)
        {
            // A product beyond the decimal range throws OverflowException rather than wrapping.
            return left * right;
        }

        internal static void SetShallowWaterAlarm(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).ShallowWaterAlarm = value;
        }

        internal static void SetCalibratePlateDepth(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).CalibratePlateDepth = value;
        }

        internal static void SetCalibrateWidth(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).CalibrateWidth = value;
        }

        internal static void SetRange(object controlStruct, uint value)
        {
            ((DFControlStruct)controlStruct).Range = value;
        }

        internal static double CeilingDouble(double value)
        {
            // Rounds toward positive infinity, so 2.1 gives 3.0 and -2.1 gives -2.0, and the
            // result is still a double.
            return Math.Ceiling(value);
        }
    };
}
