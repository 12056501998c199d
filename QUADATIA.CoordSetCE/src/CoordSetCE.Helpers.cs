/*
 * Gathers small static helpers for the CoordSetCE control that do one thing each: read or set a
 * Windows Forms property, attach an event handler, call a string or path method, or return a text
 * from CoordSetCEStrings. Nearly every parameter is typed as object and cast inside the helper to
 * the concrete control, dialog or string type. A wrong argument therefore compiles but fails only
 * at run time with InvalidCastException, and a null argument fails with NullReferenceException on
 * the member access. The helpers keep no state of their own, so any call order only matters where
 * the underlying Windows Forms members require it. Every helper carries NoInlining, so the JIT
 * compiler keeps each one as a separate call and never folds its body into the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// Casts the editor to ctlParaPolyFitEditor and returns its PolyFit property unchanged; any
        /// other object type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ParaPolyFit GetPolyFit(object editor)
        {
            return ((ctlParaPolyFitEditor)editor).PolyFit;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ToDouble(object text)
        {
            // A null string yields 0 rather than an exception, while text that is not a number
            // throws FormatException. For example, "3.5" gives 3.5 only under a culture whose
            // decimal separator is a period.
            return Convert.ToDouble((string)text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEnabled(object control, bool value)
        {
            ((Control)control).Enabled = value;
        }
        /// <summary>
        /// Each of the numbered GetStringNN helpers forwards to the CoordSetCEStrings method with
        /// the same number and hands back its result typed as object, so a caller has to cast it to
        /// string before using string members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString01()
        {
            return CoordSetCEStrings.String01();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString02()
        {
            return CoordSetCEStrings.String02();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString03()
        {
            return CoordSetCEStrings.String03();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString04()
        {
            return CoordSetCEStrings.String04();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString05()
        {
            return CoordSetCEStrings.String05();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString06()
        {
            return CoordSetCEStrings.String06();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString07()
        {
            return CoordSetCEStrings.String07();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString08()
        {
            return CoordSetCEStrings.String08();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString09()
        {
            return CoordSetCEStrings.String09();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString10()
        {
            return CoordSetCEStrings.String10();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString11()
        {
            return CoordSetCEStrings.String11();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString12()
        {
            return CoordSetCEStrings.String12();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString13()
        {
            return CoordSetCEStrings.String13();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString14()
        {
            return CoordSetCEStrings.String14();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString15()
        {
            return CoordSetCEStrings.String15();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString16()
        {
            return CoordSetCEStrings.String16();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString17()
        {
            return CoordSetCEStrings.String17();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString18()
        {
            return CoordSetCEStrings.String18();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString19()
        {
            return CoordSetCEStrings.String19();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString20()
        {
            return CoordSetCEStrings.String20();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString21()
        {
            return CoordSetCEStrings.String21();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString22()
        {
            return CoordSetCEStrings.String22();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString23()
        {
            return CoordSetCEStrings.String23();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString24()
        {
            return CoordSetCEStrings.String24();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString25()
        {
            return CoordSetCEStrings.String25();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString26()
        {
            return CoordSetCEStrings.String26();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString27()
        {
            return CoordSetCEStrings.String27();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString28()
        {
            return CoordSetCEStrings.String28();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString29()
        {
            return CoordSetCEStrings.String29();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString30()
        {
            return CoordSetCEStrings.String30();
        }
        /// <summary>
        /// Reads Text from a classic MenuItem; a ToolStripMenuItem passed here throws
        /// InvalidCastException because it does not derive from MenuItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMenuItemText(object menuItem)
        {
            return ((MenuItem)menuItem).Text;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString31()
        {
            return CoordSetCEStrings.String31();
        }

        /// <summary>
        /// The filter must follow the "Description|pattern" pairing, for example
        /// "Text|*.txt|All|*.*"; a malformed filter makes FileDialog throw ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFilter(object dialog, object filter)
        {
            ((FileDialog)dialog).Filter = (string)filter;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogInitialDirectory(object dialog, object directory)
        {
            ((FileDialog)dialog).InitialDirectory = (string)directory;
        }
        /// <summary>
        /// Shows the dialog modally and blocks until the user closes it. Because the parameter is
        /// cast to CommonDialog, non-file dialogs are accepted here too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object dialog)
        {
            return ((CommonDialog)dialog).ShowDialog();
        }
        /// <summary>
        /// FileName holds the user's choice only after ShowCommonDialog has returned
        /// DialogResult.OK; otherwise it still holds whatever value it had before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDialogFileName(object dialog)
        {
            return ((FileDialog)dialog).FileName;
        }
        /// <summary>
        /// FilterIndex is 1-based. With the filter "Text|*.txt|All|*.*", picking the second entry
        /// gives 2, not 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDialogFilterIndex(object dialog)
        {
            return ((FileDialog)dialog).FilterIndex;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString32()
        {
            return CoordSetCEStrings.String32();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString33()
        {
            return CoordSetCEStrings.String33();
        }
        /// <summary>
        /// Uses ordinal string.Replace. A null oldValue throws ArgumentNullException and an empty
        /// one throws ArgumentException, while a null newValue removes every match. For example,
        /// "1,5" with "," and "." gives "1.5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }
        /// <summary>
        /// Adjacent separators produce empty entries, so "1,,2" split on ',' gives "1", "", "2". A
        /// null or empty separator array splits on white space instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitText(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }
        /// <summary>
        /// Returns the folder part of a path: "C:\\data\\a.txt" gives "C:\\data". A root path or a
        /// null path yields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectoryName(object path)
        {
            return Path.GetDirectoryName((string)path);
        }
        /// <summary>
        /// Uses the culture-sensitive StartsWith(string) overload; an empty prefix always returns
        /// true and a null prefix throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextStartsWith(object text, object prefix)
        {
            return ((string)text).StartsWith((string)prefix);
        }
        /// <summary>
        /// The four selection helpers work on TextBoxBase, so they accept both TextBox and
        /// RichTextBox. SelectedText reflects whatever start and length are set when it is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSelectionStart(object textBox)
        {
            return ((TextBoxBase)textBox).SelectionStart;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectionLength(object textBox, int length)
        {
            ((TextBoxBase)textBox).SelectionLength = length;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedText(object textBox)
        {
            return ((TextBoxBase)textBox).SelectedText;
        }
        /// <summary>
        /// A negative start throws ArgumentOutOfRangeException; a start past the end of the text is
        /// moved back to the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectionStart(object textBox, int start)
        {
            ((TextBoxBase)textBox).SelectionStart = start;
        }
        /// <summary>
        /// KeyCode is the key without modifier flags, so Shift+A and A both give Keys.A.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.Keys GetKeyCode(object args)
        {
            return ((KeyEventArgs)args).KeyCode;
        }
        /// <summary>
        /// Setting Handled to true tells the control that the key was dealt with, so the control's
        /// own default processing of that key is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHandled(object args, bool handled)
        {
            ((KeyEventArgs)args).Handled = handled;
        }
        /// <summary>
        /// Index must lie from 0 to Length-1; anything else throws IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char CharAt(object text, int index)
        {
            return ((string)text)[index];
        }
        /// <summary>
        /// Calls the Dispose(bool) overload on a CoordSetCE instance, which this static helper can
        /// reach because it is a member of the same class. Passing true disposes managed resources
        /// as well, following the standard dispose pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeContainer(object container, bool disposing)
        {
            ((CoordSetCE)container).Dispose(disposing);
        }
        /// <summary>
        /// Gives the same Type object that typeof yields for the type behind the handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }
        /// <summary>
        /// SuspendLayout increments a counter, so each suspend has to be matched by a ResumeLayout
        /// before layout runs again. The two suspend helpers are identical.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendContainerLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }
        /// <summary>
        /// ApplyResources assigns every resource entry keyed "name.Property" to the matching
        /// property of the component, for example size and location entries for a named button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyControlResources(object resources, object component, object name)
        {
            ((System.ComponentModel.ComponentResourceManager)resources).ApplyResources(component, (string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }
        /// <summary>
        /// Setting SelectedIndex raises SelectedIndexChanged when the value changes, so a handler
        /// attached earlier with AddTabSelectedIndexChanged runs during this call. A value below -1
        /// or past the last page throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabSelectedIndex(object tabControl, int index)
        {
            ((TabControl)tabControl).SelectedIndex = index;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabStop(object control, bool value)
        {
            ((Control)control).TabStop = value;
        }
        /// <summary>
        /// Every Add helper subscribes with +=, so adding the same handler twice makes it run twice
        /// per event. The handler must already be of the exact delegate type named in the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTabSelectedIndexChanged(object tabControl, object handler)
        {
            ((TabControl)tabControl).SelectedIndexChanged += (System.EventHandler)handler;
        }
        /// <summary>
        /// The Selecting handler receives TabControlCancelEventArgs and can set Cancel to keep the
        /// current page selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTabSelecting(object tabControl, object handler)
        {
            ((TabControl)tabControl).Selecting += (TabControlCancelEventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object tabPage, bool value)
        {
            ((TabPage)tabPage).UseVisualStyleBackColor = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddComboSelectedIndexChanged(object comboBox, object handler)
        {
            ((ComboBox)comboBox).SelectedIndexChanged += (System.EventHandler)handler;
        }
        /// <summary>
        /// ResourceManager.GetString returns null when no entry with that name exists rather than
        /// throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object resources, object name)
        {
            return ((System.Resources.ResourceManager)resources).GetString((string)name);
        }
        /// <summary>
        /// Appends the values in array order after any existing items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddComboItems(object items, object values)
        {
            ((System.Windows.Forms.ComboBox.ObjectCollection)items).AddRange((object[])values);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetLightBlue()
        {
            return System.Drawing.Color.LightBlue;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object control, System.Drawing.Color color)
        {
            ((System.Windows.Forms.Control)control).BackColor = color;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBorderStyle(object textBox, BorderStyle style)
        {
            ((TextBoxBase)textBox).BorderStyle = style;
        }
        /// <summary>
        /// Column headers are added in array order, which becomes their left-to-right order in
        /// Details view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddColumnHeaders(object columns, object headers)
        {
            ((ListView.ColumnHeaderCollection)columns).AddRange((ColumnHeader[])headers);
        }
        /// <summary>
        /// FullRowSelect only has a visible effect when View is Details.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFullRowSelect(object listView, bool value)
        {
            ((ListView)listView).FullRowSelect = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeaderStyle(object listView, ColumnHeaderStyle style)
        {
            ((ListView)listView).HeaderStyle = style;
        }
        /// <summary>
        /// With HideSelection true the selected rows lose their highlight whenever the list view
        /// loses focus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHideSelection(object listView, bool value)
        {
            ((ListView)listView).HideSelection = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseCompatibleStateImageBehavior(object listView, bool value)
        {
            ((ListView)listView).UseCompatibleStateImageBehavior = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListView(object listView, View view)
        {
            ((ListView)listView).View = view;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddListSelectedIndexChanged(object listView, object handler)
        {
            ((ListView)listView).SelectedIndexChanged += (System.EventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupTabStop(object groupBox, bool value)
        {
            ((GroupBox)groupBox).TabStop = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTextChanged(object control, object handler)
        {
            ((Control)control).TextChanged += (System.EventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddClick(object control, object handler)
        {
            ((Control)control).Click += (System.EventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRadioCheckedChanged(object radioButton, object handler)
        {
            ((RadioButton)radioButton).CheckedChanged += (System.EventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioTabStop(object radioButton, bool value)
        {
            ((RadioButton)radioButton).TabStop = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCheckBoxCheckedChanged(object checkBox, object handler)
        {
            ((CheckBox)checkBox).CheckedChanged += (System.EventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCheckStateChanged(object checkBox, object handler)
        {
            ((CheckBox)checkBox).CheckStateChanged += (System.EventHandler)handler;
        }
        /// <summary>
        /// DropDownHeight must be at least 1; smaller values throw ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDropDownHeight(object comboBox, int height)
        {
            ((ComboBox)comboBox).DropDownHeight = height;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDropDown(object comboBox, object handler)
        {
            ((ComboBox)comboBox).DropDown += (System.EventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }
        /// <summary>
        /// Returns the ControlCollection typed as object, so a caller has to cast it before adding
        /// child controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUserControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }
        /// <summary>
        /// Passing false ends the suspension without running the pending layout.
        /// PerformControlLayout can then force it once all children have been resumed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }
        /// <summary>
        /// PerformLayout runs layout at once, even when no layout was pending.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }
        /// <summary>
        /// Identical to ResumeControlLayout; the counter started by SuspendContainerLayout has to
        /// be brought back to zero before the container lays out its children again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeUserControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }
    }
}
