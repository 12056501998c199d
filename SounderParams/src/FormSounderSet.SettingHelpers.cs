/*
 * Static helpers that each do one Windows Forms, GDI+ or settings operation, such as setting a
 * property, reading a value, wiring an event or drawing. Each takes its target as object and casts
 * it to the expected type, so passing the wrong type throws InvalidCastException at the cast
 * rather than failing at compile time. No state is kept, and each method works only on its
 * arguments. Some helpers must be called in pairs and in order: BeginSupportInit before
 * EndSupportInit, Suspend before Resume layout, and GetGraphicsHdc before ReleaseGraphicsHdc.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;
using SounderParams.Properties;

namespace SounderParams
{
    public partial class FormSounderSet : SkinForm
    {
        /// <summary>
        /// The cast to IDisposable means any disposable object works here, not only graphics. The
        /// object must not be used after this call.
        /// </summary>
        internal static void DisposeObject(object e)
        {
            ((IDisposable)e).Dispose();
        }

        /// <summary>
        /// Builds a Graphics object over an existing device-context handle. The caller owns the
        /// result and should release it through DisposeGraphics once drawing is finished.
        /// </summary>
        internal static object GraphicsFromHdc(IntPtr e)
        {
            return Graphics.FromHdc(e);
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        /// <summary>
        /// Fills the whole drawing surface of the Graphics with one color, for example the value
        /// from GetWhiteColor, before images are drawn over it.
        /// </summary>
        internal static void ClearGraphics(object e, Color o)
        {
            ((Graphics)e).Clear(o);
        }

        /// <summary>
        /// Draws the image at its own size with its top-left corner at the given point. The first
        /// argument must be a Graphics and the second an Image.
        /// </summary>
        internal static void DrawImageAt(object e, object o, Point w)
        {
            ((Graphics)e).DrawImage((Image)o, w);
        }

        internal static void DisposeGraphics(object e)
        {
            ((Graphics)e).Dispose();
        }

        /// <summary>
        /// Gives the pointer's horizontal position in the coordinates of the control that raised
        /// the mouse event.
        /// </summary>
        internal static int GetMouseX(object e)
        {
            return ((MouseEventArgs)e).X;
        }

        internal static void SetColorName(object e, ColorScheme.ColorMode o)
        {
            ((ColorScheme)e).ColorName = o;
        }

        /// <summary>
        /// The object array is cast straight to Color[], so the caller must build an array of Color
        /// values and not an array of boxed objects.
        /// </summary>
        internal static void SetColorSignal(object e, object o)
        {
            ((ColorScheme)e).ColorSingal = (Color[])o;
        }

        internal static object GetPaintGraphics(object e)
        {
            return ((PaintEventArgs)e).Graphics;
        }

        /// <summary>
        /// Locks the Graphics onto a native device context. Until ReleaseGraphicsHdc is called on
        /// the same Graphics, other GDI+ calls on it fail, so the two calls must stay paired.
        /// </summary>
        internal static IntPtr GetGraphicsHdc(object e)
        {
            return ((Graphics)e).GetHdc();
        }

        internal static void ReleaseGraphicsHdc(object e)
        {
            ((Graphics)e).ReleaseHdc();
        }

        /// <summary>
        /// The arguments are alpha, red, green and blue in that order, and each must be between 0
        /// and 255 or Color.FromArgb throws ArgumentException. For example, (255, 0, 0, 255) gives
        /// opaque blue.
        /// </summary>
        internal static Color CreateArgbColor(int e, int o, int w, int x)
        {
            return Color.FromArgb(e, o, w, x);
        }

        internal static void SetShowBottomLine(object e, bool o)
        {
            ((ShowParam)e).IsShowBottomLine = o;
        }

        internal static void SetShowDraft(object e, bool o)
        {
            ((ShowParam)e).IsShowDraft = o;
        }

        internal static void SetShowTrack(object e, bool o)
        {
            ((ShowParam)e).IsShowTrack = o;
        }

        internal static void SetShowHeave(object e, bool o)
        {
            ((ShowParam)e).IsShowHeave = o;
        }

        internal static void SetShowWave(object e, bool o)
        {
            ((ShowParam)e).IsShowWave = o;
        }

        internal static void SetShowGrid(object e, bool o)
        {
            ((ShowParam)e).IsShowGrid = o;
        }

        internal static void SetMarkLineColor(object e, Color o)
        {
            ((MarkParam)e).MarkLineColor = o;
        }

        internal static void SetMarkColor(object e, Color o)
        {
            ((MarkParam)e).MarkColor = o;
        }

        internal static object GetMarkTextFont(object e)
        {
            return ((MarkParam)e).MarkTextFont;
        }

        /// <summary>
        /// The font dialog and the MarkParam text font are moved between each other through these
        /// helpers. A caller can seed the dialog from GetMarkTextFont, show it, and then write
        /// GetDialogFont back with SetMarkTextFont.
        /// </summary>
        internal static void SetDialogFont(object e, object o)
        {
            ((FontDialog)e).Font = (Font)o;
        }

        internal static object GetDialogFont(object e)
        {
            return ((FontDialog)e).Font;
        }

        internal static void SetMarkTextFont(object e, object o)
        {
            ((MarkParam)e).MarkTextFont = (Font)o;
        }

        internal static void SetShowMark(object e, bool o)
        {
            ((MarkParam)e).IsShowMark = o;
        }

        internal static void SetShowMarkCode(object e, bool o)
        {
            ((MarkParam)e).IsShowMarkCode = o;
        }

        internal static void SetShowMarkTime(object e, bool o)
        {
            ((MarkParam)e).IsShowMarkTime = o;
        }

        internal static void SetShowMarkDepth(object e, bool o)
        {
            ((MarkParam)e).IsShowMarkDepth = o;
        }

        internal static void SetShowMarkCoordinate(object e, bool o)
        {
            ((MarkParam)e).IsShowMarkCoordinate = o;
        }

        internal static void SetShowMarkHead(object e, bool o)
        {
            ((MarkParam)e).IsShowMarkHead = o;
        }

        /// <summary>
        /// Returns the control's Text as object. Callers cast it again when passing it on, for
        /// example to SetMarkHeadText or ParseInt.
        /// </summary>
        internal static object GetControlText(object e)
        {
            return ((Control)e).Text;
        }

        internal static void SetMarkHeadText(object e, object o)
        {
            ((MarkParam)e).MarkHeadText = (string)o;
        }

        internal static void SetSounderVelocity(object e, double o)
        {
            ((SounderParam)e).SounderVelocity = o;
        }

        /// <summary>
        /// Passes both doubles straight to ComulateSounderV on the SounderVelocity object and
        /// returns its result unchanged.
        /// </summary>
        internal static double AccumulateSounderVelocity(object e, double o, double w)
        {
            return ((SounderVelocity)e).ComulateSounderV(o, w);
        }

        internal static void SetSvpPort(object e, object o)
        {
            ((PortsParam)e).SVPPort = (string)o;
        }

        /// <summary>
        /// The argument must be a string. int.Parse throws FormatException for text that is not an
        /// integer, OverflowException for values outside the int range, and ArgumentNullException
        /// for null. Text such as "9600" becomes 9600, which can then go to SetSvpBaudrate.
        /// </summary>
        internal static int ParseInt(object e)
        {
            return int.Parse((string)e);
        }

        internal static void SetSvpBaudrate(object e, int o)
        {
            ((PortsParam)e).SVPBaudrate = o;
        }

        internal static void SetAutoRuler(object e, bool o)
        {
            ((SounderParam)e).IsAutoRuler = o;
        }

        internal static void SetRulerUnit(object e, Unit o)
        {
            ((SounderParam)e).RulerUnit = o;
        }

        /// <summary>
        /// Decimal addition throws OverflowException instead of wrapping when the sum goes beyond
        /// the decimal range.
        /// </summary>
        internal static decimal AddDecimal(decimal e, decimal o)
        {
            return e + o;
        }

        internal static void SetRulerRange(object e, Range o)
        {
            ((SounderParam)e).RulerRange = o;
        }

        /// <summary>
        /// A strict comparison, so equal values give false. With 10 and 10 the result is false, and
        /// with 5 and 10 it is true.
        /// </summary>
        internal static bool IsLessThanDecimal(decimal e, decimal o)
        {
            return e < o;
        }

        internal static void SetValidRange(object e, Range o)
        {
            ((SounderParam)e).ValidRange = o;
        }

        internal static void SetIsAcross(object e, bool o)
        {
            ((ShowParam)e).IsAcross = o;
        }

        /// <summary>
        /// Turns a runtime type handle back into its Type object.
        /// </summary>
        internal static Type GetTypeFromRuntimeHandle(RuntimeTypeHandle e)
        {
            return Type.GetTypeFromHandle(e);
        }

        /// <summary>
        /// Marks a component as being initialised so that it can hold back its own validation until
        /// EndSupportInit is called on it.
        /// </summary>
        internal static void BeginSupportInit(object e)
        {
            ((ISupportInitialize)e).BeginInit();
        }

        /// <summary>
        /// Stops layout events until ResumeControlLayout or ResumeFormLayout is called. This lets
        /// many child controls be added and sized with only one layout pass.
        /// </summary>
        internal static void SuspendControlLayout(object e)
        {
            ((Control)e).SuspendLayout();
        }

        internal static void SuspendFormLayout(object e)
        {
            ((Control)e).SuspendLayout();
        }

        /// <summary>
        /// The string is the resource key prefix used to look up stored property values, such as
        /// text and location, and apply them to the given object.
        /// </summary>
        internal static void ApplyComponentResources(object e, object o, object w)
        {
            ((ComponentResourceManager)e).ApplyResources(o, (string)w);
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        internal static void SetControlCursor(object e, object o)
        {
            ((Control)e).Cursor = (Cursor)o;
        }

        /// <summary>
        /// Returns whatever the project resources supply for the picture box. SetPictureImage then
        /// casts it to Image.
        /// </summary>
        internal static object GetResourceObject()
        {
            return Resources.GetPictureBoxImage();
        }

        internal static void SetPictureImage(object e, object o)
        {
            ((PictureBox)e).Image = (Image)o;
        }

        internal static void SetControlName(object e, object o)
        {
            ((Control)e).Name = (string)o;
        }

        internal static void SetPictureTabStop(object e, bool o)
        {
            ((PictureBox)e).TabStop = o;
        }

        internal static void AddControlClickHandler(object e, object o)
        {
            ((Control)e).Click += (EventHandler)o;
        }

        internal static object GetChildControls(object e)
        {
            return ((Control)e).Controls;
        }

        /// <summary>
        /// The first argument must be a control collection, such as the value returned by
        /// GetChildControls or GetContainerControls, not the control itself.
        /// </summary>
        internal static void AddChildControl(object e, object o)
        {
            ((Control.ControlCollection)e).Add((Control)o);
        }

        /// <summary>
        /// Setting the selected index raises SelectedIndexChanged. If the handler is added first,
        /// it runs for this change too, so the order of these two calls decides whether it runs.
        /// </summary>
        internal static void SetSelectedTabIndex(object e, int o)
        {
            ((TabControl)e).SelectedIndex = o;
        }

        internal static void AddTabSelectionHandler(object e, object o)
        {
            ((TabControl)e).SelectedIndexChanged += (EventHandler)o;
        }

        internal static void SetTabPageVisualStyle(object e, bool o)
        {
            ((TabPage)e).UseVisualStyleBackColor = o;
        }

        internal static Color GetButtonShadowColor()
        {
            return SystemColors.ButtonShadow;
        }

        internal static void SetGroupBoxTabStop(object e, bool o)
        {
            ((GroupBox)e).TabStop = o;
        }

        internal static void SetComboDropDownStyle(object e, ComboBoxStyle o)
        {
            ((ComboBox)e).DropDownStyle = o;
        }

        internal static void SetListFormattingEnabled(object e, bool o)
        {
            ((ListControl)e).FormattingEnabled = o;
        }

        internal static object GetComboItems(object e)
        {
            return ((ComboBox)e).Items;
        }

        /// <summary>
        /// ResourceManager.GetString returns null when no resource has that name, so the null then
        /// goes into whatever uses the result.
        /// </summary>
        internal static object GetResourceString(object e, object o)
        {
            return ((ResourceManager)e).GetString((string)o);
        }

        /// <summary>
        /// The argument is cast to object[], so the items must already be in an object array. They
        /// are appended after any items already in the list, in array order.
        /// </summary>
        internal static void AddComboItems(object e, object o)
        {
            ((ComboBox.ObjectCollection)e).AddRange((object[])o);
        }

        internal static void AddComboSelectionHandler(object e, object o)
        {
            ((ComboBox)e).SelectedIndexChanged += (EventHandler)o;
        }

        internal static void SetNumericDecimalPlaces(object e, int o)
        {
            ((NumericUpDown)e).DecimalPlaces = o;
        }

        internal static void SetNumericIncrement(object e, decimal o)
        {
            ((NumericUpDown)e).Increment = o;
        }

        /// <summary>
        /// NumericUpDown keeps Minimum no greater than Maximum. Setting one past the other also
        /// moves the other bound, and the current value is pulled into range, so the order in which
        /// these two setters are called affects the final range.
        /// </summary>
        internal static void SetNumericMaximum(object e, decimal o)
        {
            ((NumericUpDown)e).Maximum = o;
        }

        internal static void SetNumericMinimum(object e, decimal o)
        {
            ((NumericUpDown)e).Minimum = o;
        }

        internal static void SetButtonVisualStyle(object e, bool o)
        {
            ((ButtonBase)e).UseVisualStyleBackColor = o;
        }

        internal static void AddCheckedChangedHandler(object e, object o)
        {
            ((CheckBox)e).CheckedChanged += (EventHandler)o;
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static Color GetGrayColor()
        {
            return Color.Gray;
        }

        internal static Color GetBrownColor()
        {
            return Color.Brown;
        }

        internal static Color GetDarkGreenColor()
        {
            return Color.DarkGreen;
        }

        /// <summary>
        /// The delegate must be a PaintEventHandler. Inside it, GetPaintGraphics gives the Graphics
        /// to draw on, and that Graphics belongs to the event and should not be disposed by the
        /// handler.
        /// </summary>
        internal static void AddPaintHandler(object e, object o)
        {
            ((Control)e).Paint += (PaintEventHandler)o;
        }

        internal static void AddMouseClickHandler(object e, object o)
        {
            ((Control)e).MouseClick += (MouseEventHandler)o;
        }

        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }

        internal static void AddTextChangedHandler(object e, object o)
        {
            ((Control)e).TextChanged += (EventHandler)o;
        }

        internal static void SetAutoScaleMode(object e, AutoScaleMode o)
        {
            ((ContainerControl)e).AutoScaleMode = o;
        }

        internal static object GetContainerControls(object e)
        {
            return ((Control)e).Controls;
        }

        internal static void SetFormBorderStyle(object e, FormBorderStyle o)
        {
            ((Form)e).FormBorderStyle = o;
        }

        internal static void SetFormName(object e, object o)
        {
            ((Control)e).Name = (string)o;
        }

        internal static void SetShowIcon(object e, bool o)
        {
            ((Form)e).ShowIcon = o;
        }

        internal static void SetShowInTaskbar(object e, bool o)
        {
            ((Form)e).ShowInTaskbar = o;
        }

        /// <summary>
        /// FormClosed runs after the form has closed, so the handler can no longer cancel the
        /// close.
        /// </summary>
        internal static void AddFormClosedHandler(object e, object o)
        {
            ((Form)e).FormClosed += (FormClosedEventHandler)o;
        }

        internal static void AddFormLoadHandler(object e, object o)
        {
            ((Form)e).Load += (EventHandler)o;
        }

        /// <summary>
        /// Ends the initialisation started by BeginSupportInit on the same component, which then
        /// applies its deferred settings.
        /// </summary>
        internal static void EndSupportInit(object e)
        {
            ((ISupportInitialize)e).EndInit();
        }

        /// <summary>
        /// Passing true lets pending layout run now, and passing false leaves it for a later
        /// layout. PerformControlLayout then forces a layout pass on demand.
        /// </summary>
        internal static void ResumeControlLayout(object e, bool o)
        {
            ((Control)e).ResumeLayout(o);
        }

        internal static void PerformControlLayout(object e)
        {
            ((Control)e).PerformLayout();
        }

        /// <summary>
        /// Ends the layout suspension on the form itself and is normally the last call in the setup
        /// sequence.
        /// </summary>
        internal static void ResumeFormLayout(object e, bool o)
        {
            ((Control)e).ResumeLayout(o);
        }
    }
}
