/*
 * Static forwarding helpers for the sounder settings form: each takes its target as a plain
 * object, casts it to the expected form, control, dialog or parameter type, and performs exactly
 * one property read, property write or call. The helpers come in matching get and set pairs across
 * SounderParam, ShowParam, MarkParam, PortsParam, TVGForm and WinForms controls, so a caller can
 * copy a setting into a control and later copy the edited value back. Every method is marked
 * NoInlining, so the JIT keeps each one as its own call. A target of the wrong type throws
 * InvalidCastException, and a null target throws NullReferenceException at the member access.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderParams
{
    public partial class FormSounderSet : SkinForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
        }
        /// <summary>
        /// The cast is to FormSounderSet rather than Control because SetStyle is protected, and a
        /// static member of this class can reach it only through an instance of this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlStyle(object target, ControlStyles style, bool value)
        {
            ((FormSounderSet)target).SetStyle(style, value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size GetFormSize(object target)
        {
            return ((Form)target).Size;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetWidth(object target)
        {
            return ((Control)target).Width;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHeight(object target)
        {
            return ((Control)target).Height;
        }
        /// <summary>
        /// Control.Scale multiplies both location and size and recurses into child controls, so a
        /// factor of (1.5, 1.5) turns a 100 by 40 control at (10, 20) into 150 by 60 at (15, 30).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ScaleControl(object target, SizeF factor)
        {
            ((Control)target).Scale(factor);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlWidth(object target, int value)
        {
            ((Control)target).Width = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultResource()
        {
            return Properties.Resources.GetDefault();
        }
        /// <summary>
        /// Only a string or null argument gets past the cast. A single-argument MessageBox.Show has
        /// just an OK button, so the result is DialogResult.OK once the user closes the box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SounderModle GetSounderModel(object target)
        {
            return ((SounderParam)target).SounderM;
        }
        /// <summary>
        /// On ListBox and ComboBox, -1 clears the selection, and a value below -1 or at or past the
        /// item count throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListSelectedIndex(object target, int value)
        {
            ((ListControl)target).SelectedIndex = value;
        }
        /// <summary>
        /// Returns the high channel frequency as a double. Together with ToDecimal and
        /// SetNumericValue, it lets the value be shown in a NumericUpDown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetHighFrequency(object target)
        {
            return ((SounderParam)target).H_Frequency;
        }
        /// <summary>
        /// The explicit double to decimal conversion throws OverflowException for NaN, either
        /// infinity, or a magnitude beyond the decimal range (about 7.9e28).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ToDecimal(double value)
        {
            return (decimal)value;
        }
        /// <summary>
        /// NumericUpDown rejects a value outside its Minimum to Maximum range with
        /// ArgumentOutOfRangeException, so the target's limits must already cover the value being
        /// loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNumericValue(object target, decimal value)
        {
            ((NumericUpDown)target).Value = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLowFrequency(object target)
        {
            return ((SounderParam)target).L_Frequency;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLowPenetrate(object target)
        {
            return ((SounderParam)target).L_Penetrate;
        }
        /// <summary>
        /// Setting Checked to a new value raises the checkbox's CheckedChanged event, so any
        /// handlers attached to it run during this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckedState(object target, bool value)
        {
            ((CheckBox)target).Checked = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetShallowWaterAlarm(object target)
        {
            return ((SounderParam)target).ShallowWaterAlarm;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDepthChangeAlarm(object target)
        {
            return ((SounderParam)target).DepthChangeAlarm;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWaveColor(object target)
        {
            return ((ShowParam)target).WaveColor;
        }
        /// <summary>
        /// Used with the colour getters below to paint a swatch control in the stored colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object target, Color value)
        {
            ((Control)target).BackColor = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowWave(object target)
        {
            return ((ShowParam)target).IsShowWave;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetHeaveLineColor(object target)
        {
            return ((ShowParam)target).HeaveLineColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowHeave(object target)
        {
            return ((ShowParam)target).IsShowHeave;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetDraftColor(object target)
        {
            return ((ShowParam)target).DraftColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowDraft(object target)
        {
            return ((ShowParam)target).IsShowDraft;
        }
        /// <summary>
        /// The property on ColorScheme is named ColorName but holds a ColorScheme.ColorMode value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ColorScheme.ColorMode GetColorMode(object target)
        {
            return ((ColorScheme)target).ColorName;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBottomLineColor(object target)
        {
            return ((ShowParam)target).BottomLineColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowBottomLine(object target)
        {
            return ((ShowParam)target).IsShowBottomLine;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTrackGateColor(object target)
        {
            return ((ShowParam)target).TrackGateColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowTrack(object target)
        {
            return ((ShowParam)target).IsShowTrack;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetGridColor(object target)
        {
            return ((ShowParam)target).GridColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowGrid(object target)
        {
            return ((ShowParam)target).IsShowGrid;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsAcross(object target)
        {
            return ((ShowParam)target).IsAcross;
        }
        /// <summary>
        /// Invalidate only marks the control for repaint. The Paint handler runs later from the
        /// message loop, not inside this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvalidateControl(object target)
        {
            ((Control)target).Invalidate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowMark(object target)
        {
            return ((MarkParam)target).IsShowMark;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowMarkTime(object target)
        {
            return ((MarkParam)target).IsShowMarkTime;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowMarkDepth(object target)
        {
            return ((MarkParam)target).IsShowMarkDepth;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowMarkCoordinate(object target)
        {
            return ((MarkParam)target).IsShowMarkCoordinate;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowMarkHead(object target)
        {
            return ((MarkParam)target).IsShowMarkHead;
        }
        /// <summary>
        /// Returns the header text typed as object. SetControlText casts it back to string, so the
        /// stored value must be a string or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMarkHeadText(object target)
        {
            return ((MarkParam)target).MarkHeadText;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object target, object value)
        {
            ((Control)target).Text = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetMarkLineColor(object target)
        {
            return ((MarkParam)target).MarkLineColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetMarkColor(object target)
        {
            return ((MarkParam)target).MarkColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSounderVelocity(object target)
        {
            return ((SounderParam)target).SounderVelocity;
        }
        /// <summary>
        /// The port is returned as object, unlike the baud rate, which comes back as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSvpPort(object target)
        {
            return ((PortsParam)target).SVPPort;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSvpBaudrate(object target)
        {
            return ((PortsParam)target).SVPBaudrate;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Unit GetRulerUnit(object target)
        {
            return ((SounderParam)target).RulerUnit;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsAutoRuler(object target)
        {
            return ((SounderParam)target).IsAutoRuler;
        }
        /// <summary>
        /// Returns the ruler range and, below, the valid range, as the Range type declared on
        /// SounderParam, passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Range GetRulerRange(object target)
        {
            return ((SounderParam)target).RulerRange;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Range GetValidRange(object target)
        {
            return ((SounderParam)target).ValidRange;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDraft(object target)
        {
            return ((SounderParam)target).Draft;
        }
        /// <summary>
        /// The handler must be an EventHandler delegate or the cast throws. Adding the same handler
        /// twice makes it run twice per value change, and adding null leaves the event unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddValueChangedHandler(object target, object handler)
        {
            ((NumericUpDown)target).ValueChanged += (EventHandler)handler;
        }
        /// <summary>
        /// TabControl.SelectedIndex is -1 when no tab is selected, so a caller switching on the
        /// result needs a case for that.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTabSelectedIndex(object target)
        {
            return ((TabControl)target).SelectedIndex;
        }
        /// <summary>
        /// Closing a form shown with ShowDialog hides it and ends the modal loop. Its DialogResult
        /// then reads Cancel unless it was set first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object target)
        {
            ((Form)target).Close();
        }
        /// <summary>
        /// Reads the high channel TVG setting. With SetTvgValue, ShowFormDialog, GetTvgValue and
        /// SetHTvg, it allows a round trip in which the value is loaded into a TVGForm, edited
        /// modally and written back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHTvg(object target)
        {
            return ((SounderParam)target).H_TVG;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTvgValue(object target, int value)
        {
            ((TVGForm)target).TVGValue = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHShallowGain(object target)
        {
            return ((SounderParam)target).H_ShallowGain;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShallowGain(object target, int value)
        {
            ((TVGForm)target).ShallowGain = value;
        }
        /// <summary>
        /// Blocks until the form closes, then returns its DialogResult, which tells the caller
        /// whether to copy values back out of the dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object target)
        {
            return ((Form)target).ShowDialog();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTvgValue(object target)
        {
            return ((TVGForm)target).TVGValue;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHTvg(object target, int value)
        {
            ((SounderParam)target).H_TVG = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetShallowGain(object target)
        {
            return ((TVGForm)target).ShallowGain;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHShallowGain(object target, int value)
        {
            ((SounderParam)target).H_ShallowGain = value;
        }
        /// <summary>
        /// Low channel counterparts of the high channel TVG and shallow gain accessors. They read
        /// and write L_TVG and L_ShallowGain on the same SounderParam.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLTvg(object target)
        {
            return ((SounderParam)target).L_TVG;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLShallowGain(object target)
        {
            return ((SounderParam)target).L_ShallowGain;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLTvg(object target, int value)
        {
            ((SounderParam)target).L_TVG = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLShallowGain(object target, int value)
        {
            ((SounderParam)target).L_ShallowGain = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListSelectedIndex(object target)
        {
            return ((ListControl)target).SelectedIndex;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object target, bool value)
        {
            ((Control)target).Enabled = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSounderModel(object target, SounderModle value)
        {
            ((SounderParam)target).SounderM = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetNumericValue(object target)
        {
            return ((NumericUpDown)target).Value;
        }
        /// <summary>
        /// Decimal to double never overflows but can round: 0.1m becomes the nearest double,
        /// 0.1000000000000000055...
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ToDouble(decimal value)
        {
            return (double)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHighFrequency(object target, double value)
        {
            ((SounderParam)target).H_Frequency = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLowFrequency(object target, double value)
        {
            ((SounderParam)target).L_Frequency = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLowPenetrate(object target, double value)
        {
            ((SounderParam)target).L_Penetrate = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDepthChangeAlarm(object target, double value)
        {
            ((SounderParam)target).DepthChangeAlarm = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShallowWaterAlarm(object target, double value)
        {
            ((SounderParam)target).ShallowWaterAlarm = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetCheckedState(object target)
        {
            return ((CheckBox)target).Checked;
        }
        /// <summary>
        /// Decimal multiplication throws OverflowException when the product exceeds the decimal
        /// range, and scales add up, so 2.5m * 4m gives 10.0m.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal MultiplyDecimal(decimal left, decimal right)
        {
            return left * right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDraft(object target, double value)
        {
            ((SounderParam)target).Draft = value;
        }
        /// <summary>
        /// With AllowFullOpen false, the colour dialog's Define Custom Colors button is disabled,
        /// so only the basic palette can be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowFullOpen(object target, bool value)
        {
            ((ColorDialog)target).AllowFullOpen = value;
        }
        /// <summary>
        /// With FullOpen true, the custom colour section is shown as soon as the dialog opens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFullOpen(object target, bool value)
        {
            ((ColorDialog)target).FullOpen = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowHelp(object target, bool value)
        {
            ((ColorDialog)target).ShowHelp = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogColor(object target, Color value)
        {
            ((ColorDialog)target).Color = value;
        }
        /// <summary>
        /// Returns OK or Cancel from the common dialog. A colour read with GetDialogColor is the
        /// user's choice only when the result is OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object target)
        {
            return ((CommonDialog)target).ShowDialog();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetDialogColor(object target)
        {
            return ((ColorDialog)target).Color;
        }
        /// <summary>
        /// Writes a picked colour back to ShowParam. There is one setter for each colour getter
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWaveColor(object target, Color value)
        {
            ((ShowParam)target).WaveColor = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeaveLineColor(object target, Color value)
        {
            ((ShowParam)target).HeaveLineColor = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDraftColor(object target, Color value)
        {
            ((ShowParam)target).DraftColor = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBottomLineColor(object target, Color value)
        {
            ((ShowParam)target).BottomLineColor = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTrackGateColor(object target, Color value)
        {
            ((ShowParam)target).TrackGateColor = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridColor(object target, Color value)
        {
            ((ShowParam)target).GridColor = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object target)
        {
            return ((Control)target).Width;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object target)
        {
            return ((Control)target).Height;
        }
        /// <summary>
        /// Graphics.FromImage throws for images with an indexed pixel format. The returned Graphics
        /// holds unmanaged resources, and the caller owns it and must dispose it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GraphicsFromImage(object image)
        {
            return Graphics.FromImage((Image)image);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColorSignal(object target)
        {
            return ((ColorScheme)target).ColorSingal;
        }
        /// <summary>
        /// Fills an axis-aligned rectangle at float coordinates, measured in the Graphics object's
        /// current page units and transform.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillRectangle3(object graphics, object brush, float x, float y, float width, float height)
        {
            ((Graphics)graphics).FillRectangle((Brush)brush, x, y, width, height);
        }
        /// <summary>
        /// On Windows, Environment.NewLine is carriage return plus line feed, returned typed as
        /// object for ConcatStrings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLocalizedString(int id)
        {
            return LocalizedText.LocalizedStrings.GetString(id);
        }
        /// <summary>
        /// Each argument must be a string or null. string.Concat treats null as empty, so "a", null
        /// and "b" join to "ab".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }
        /// <summary>
        /// Brushes.Gray and Brushes.Black are shared system brushes, so they are not the caller's
        /// to dispose after drawing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGrayBrush()
        {
            return Brushes.Gray;
        }
        /// <summary>
        /// DrawString places the top-left corner of the text layout at (x, y), so the text extends
        /// right and down from that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawText(object graphics, object text, object font, object brush, float x, float y)
        {
            ((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, x, y);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBlackBrush()
        {
            return Brushes.Black;
        }
    }
}
