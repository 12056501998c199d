/*
 * Wraps single WinForms, resource and device-structure operations in static methods whose
 * arguments arrive typed as object and are cast back to their concrete types, so a wrong argument
 * type throws InvalidCastException at the cast rather than failing at compile time. The setters
 * each write one field on a DFControlStruct or DFAutoControlParam, and the layout helpers forward
 * to Control and ISupportInitialize calls. No state is shared between them; the only order they
 * need is the WinForms one, where each suspend or begin-init call is later matched by a resume or
 * end-init on the same object.
 */
using HCollector.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderParams
{
	public partial class DFSounderSetForm : SkinForm
	{
		internal static void SetPulseWidthHigh(object controlStruct, uint value)
		{
			((DFControlStruct)controlStruct).PulseWidthH = value;
		}

		/// <summary>
		/// Math.Floor rounds toward negative infinity, so 2.7 gives 2 and -2.3 gives -3.
		/// </summary>
		internal static double FloorValue(double value)
		{
			return Math.Floor(value);
		}

		internal static void SetPulseWidthLow(object controlStruct, uint value)
		{
			((DFControlStruct)controlStruct).PulseWidthL = value;
		}

		internal static void SetRawDataUpload(object controlStruct, uint value)
		{
			((DFControlStruct)controlStruct).RawDataUpload = value;
		}

		internal static void SetLowBlindZone(object autoControlParam, float value)
		{
			((DFAutoControlParam)autoControlParam).LowBlindZone = value;
		}

		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}

		/// <summary>
		/// Both arguments are cast to string, so == compares contents rather than references; two
		/// nulls compare equal, while null and an empty string do not.
		/// </summary>
		internal static bool AreStringsEqual(object left, object right)
		{
			return (string)left == (string)right;
		}

		internal static object GetResourceObject()
		{
			return global::SounderParams.Properties.Resources.ResourceManager;
		}

		internal static object GetByIndex(int index)
		{
			return LocalizedText.LocalizedStrings.GetString(index);
		}

		internal static void SetControlVisible(object control, bool visible)
		{
			((Control)control).Visible = visible;
		}

		/// <summary>
		/// The conversion is exact, so the result is always a whole number from 0 to 255.
		/// </summary>
		internal static decimal ToDecimal(byte value)
		{
			return (decimal)value;
		}

		internal static void SetNumericMaximum(object numeric, decimal value)
		{
			((NumericUpDown)numeric).Maximum = value;
		}

		/// <summary>
		/// double.Parse uses the current culture, so a decimal comma or point is read by locale;
		/// null throws ArgumentNullException and non-numeric text throws FormatException.
		/// </summary>
		internal static double ParseDouble(object text)
		{
			return double.Parse((string)text);
		}

		internal static bool IsGreaterOrEqual(decimal left, decimal right)
		{
			return left >= right;
		}

		/// <summary>
		/// decimal.Floor also rounds toward negative infinity: 3.9m gives 3 and -3.1m gives -4.
		/// </summary>
		internal static decimal FloorDecimal(decimal value)
		{
			return decimal.Floor(value);
		}

		/// <summary>
		/// Parsing is culture-dependent like ParseDouble, and a value beyond the decimal range
		/// throws OverflowException.
		/// </summary>
		internal static decimal ParseDecimal(object text)
		{
			return decimal.Parse((string)text);
		}

		internal static decimal GetNumericMaximum(object numeric)
		{
			return ((NumericUpDown)numeric).Maximum;
		}

		internal static void SetTrigIn(object controlStruct, uint value)
		{
			((DFControlStruct)controlStruct).TrigIn = value;
		}

		internal static void SetTrigOut(object controlStruct, uint value)
		{
			((DFControlStruct)controlStruct).TrigOut = value;
		}

		internal static void SetIsAdmin(object controlStruct, bool value)
		{
			((DFControlStruct)controlStruct).IsAdmin = value;
		}

		/// <summary>
		/// A default handle yields null instead of a Type.
		/// </summary>
		internal static Type ResolveTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// Layout suspension is counted per control, so each call needs a matching
		/// ResumeControlLayout or the control keeps deferring layout.
		/// </summary>
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// Must be paired with EndComponentInit on the same component, because property changes are
		/// deferred until then.
		/// </summary>
		internal static void BeginComponentInit(object component)
		{
			((ISupportInitialize)component).BeginInit();
		}

		internal static void SuspendFormLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// ApplyResources looks up entries keyed as name plus property, such as name.Text, and
		/// assigns each one found to the target.
		/// </summary>
		internal static void ApplyControlResources(object resources, object target, object name)
		{
			((ComponentResourceManager)resources).ApplyResources(target, (string)name);
		}

		/// <summary>
		/// Returns the system-wide control colour, not the BackColor of any particular control.
		/// </summary>
		internal static Color GetControlBackColor()
		{
			return SystemColors.Control;
		}

		internal static void AddControlToCollection(object collection, object control)
		{
			((Control.ControlCollection)collection).Add((Control)control);
		}

		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static void SetVisualStyleBackColor(object button, bool value)
		{
			((ButtonBase)button).UseVisualStyleBackColor = value;
		}

		/// <summary>
		/// Because += adds a subscription, calling this twice with the same handler makes it run
		/// twice per event; the same holds for the other Add...Handler helpers.
		/// </summary>
		internal static void AddCheckedChangedHandler(object checkBox, object handler)
		{
			((CheckBox)checkBox).CheckedChanged += (EventHandler)handler;
		}

		internal static void SetGroupBoxTabStop(object groupBox, bool value)
		{
			((GroupBox)groupBox).TabStop = value;
		}

		/// <summary>
		/// Values outside 0 to 99 throw ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetDecimalPlaces(object numeric, int value)
		{
			((NumericUpDown)numeric).DecimalPlaces = value;
		}

		internal static void AddValueChangedHandler(object numeric, object handler)
		{
			((NumericUpDown)numeric).ValueChanged += (EventHandler)handler;
		}

		internal static void SetIncrement(object numeric, decimal value)
		{
			((NumericUpDown)numeric).Increment = value;
		}

		/// <summary>
		/// Setting a Minimum above the current Maximum raises Maximum to match, and the current
		/// Value is clamped into the new range.
		/// </summary>
		internal static void SetMinimum(object numeric, decimal value)
		{
			((NumericUpDown)numeric).Minimum = value;
		}

		internal static void SetFormattingEnabled(object listControl, bool value)
		{
			((ListControl)listControl).FormattingEnabled = value;
		}

		internal static void AddSelectedIndexChangedHandler(object comboBox, object handler)
		{
			((ComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;
		}

		internal static void AddClickHandler(object control, object handler)
		{
			((Control)control).Click += (EventHandler)handler;
		}

		internal static void SetDropDownStyle(object comboBox, ComboBoxStyle style)
		{
			((ComboBox)comboBox).DropDownStyle = style;
		}

		internal static object GetResourceString(object resourceManager, object name)
		{
			// GetString returns null when no resource has that name.
			return ((System.Resources.ResourceManager)resourceManager).GetString((string)name);
		}

		/// <summary>
		/// The values argument must be an object array; any other type fails at the cast.
		/// </summary>
		internal static void AddRangeItems(object items, object values)
		{
			((ComboBox.ObjectCollection)items).AddRange((object[])values);
		}

		internal static void SetUseSystemPasswordChar(object textBox, bool value)
		{
			((TextBox)textBox).UseSystemPasswordChar = value;
		}

		internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
		{
			((ContainerControl)container).AutoScaleMode = mode;
		}

		internal static object GetControlCollection(object control)
		{
			return ((Control)control).Controls;
		}

		internal static void SetFormBorderStyle(object form, FormBorderStyle style)
		{
			((Form)form).FormBorderStyle = style;
		}

		internal static void AssignFormName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static void SetShowIcon(object form, bool value)
		{
			((Form)form).ShowIcon = value;
		}

		internal static void SetShowInTaskbar(object form, bool value)
		{
			((Form)form).ShowInTaskbar = value;
		}

		internal static void AddLoadHandler(object form, object handler)
		{
			((Form)form).Load += (EventHandler)handler;
		}

		/// <summary>
		/// Passing true runs pending layout at once; passing false leaves it for the next layout
		/// pass.
		/// </summary>
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		internal static void EndComponentInit(object component)
		{
			((ISupportInitialize)component).EndInit();
		}

		/// <summary>
		/// Does the same as ResumeControlLayout and closes a suspension opened by
		/// SuspendFormLayout.
		/// </summary>
		internal static void ResumeFormLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}
	}
}
