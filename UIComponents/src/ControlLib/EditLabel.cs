/*
 * Turns a label into an in-place text editor. A borderless, multiline TextBox is added as a child
 * of the label and stays hidden until the label is double-clicked. A double-click copies the label
 * text into the box, shows it and focuses it. Losing focus or pressing Return hides the box and
 * copies its text back to the label. SizeChanged and FontChanged handlers keep the box matched to
 * the label. Property and event access goes through small static helpers that cast their object
 * arguments to the WinForms type they need, so a wrong argument type throws InvalidCastException
 * there.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ControlLib
{
	public partial class EditLabel : Label
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EditLabel()
		{
			// Must run first: it creates editBox, which every following line uses, and each of
			// those lines would throw on a null box.
			InitializeComponent();
			AddChildControl(GetControls(this), editBox);
			// This is the initial sync only; later size and font changes reach the box through the
			// handlers that InitializeComponent wires.
			SetSize(editBox, GetSize(this));
			SetFont(editBox, GetFont(this));
			// Hidden so the label shows its own text until a double-click.
			SetVisible(editBox, false);
			AddLostFocusHandler(editBox, new EventHandler(EditBox_LostFocus));
			AddKeyDownHandler(editBox, new KeyEventHandler(EditBox_KeyDown));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EditBox_KeyDown(object e, KeyEventArgs g)
		{
			// Only Return commits; other keys, Escape included, go to the box as normal input.
			// Commit reuses the focus-loss handler, so both exits hide the box and copy text back
			// the same way.
			if (GetKeyCode(g) == Keys.Return) {
				EditBox_LostFocus(e, new EventArgs());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EditBox_LostFocus(object e, EventArgs g)
		{
			SetVisible(editBox, false);
			// Text flows back only here, and there is no cancel path, so whatever the box holds
			// when it closes replaces the label text.
			SetText(this, GetText(editBox));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EditLabel_MouseDoubleClick(object e, MouseEventArgs g)
		{
			// The copy comes before showing, so the box opens with the current label text rather
			// than text left from an earlier edit.
			SetText(editBox, GetText(this));
			SetVisible(editBox, true);
			// The bool result of Focus is ignored, so the box stays visible even if it did not get
			// focus.
			FocusControl(editBox);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EditLabel_SizeChanged(object e, EventArgs g)
		{
			SetSize(editBox, GetSize(this));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EditLabel_FontChanged(object e, EventArgs g)
		{
			SetFont(editBox, GetFont(this));
		}

		/// <summary>
		/// Changes are wrapped in SuspendLayout and ResumeLayout(false), so no immediate layout
		/// pass runs. The box starts at 50x21, offset 4 pixels to the right, and the constructor
		/// then replaces that size with the label's.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			editBox = new TextBox();
			SuspendControlLayout(this);
			SetBorderStyle(editBox, BorderStyle.None);
			SetLocation(editBox, new Point(4, 0));
			SetMultiline(editBox, true);
			SetName(editBox, GetLocalizedString(3712));
			SetSize(editBox, new Size(50, 21));
			SetTabIndex(editBox, 0);
			AddMouseDoubleClickHandler(this, new MouseEventHandler(EditLabel_MouseDoubleClick));
			AddFontChangedHandler(this, new EventHandler(EditLabel_FontChanged));
			AddSizeChangedHandler(this, new EventHandler(EditLabel_SizeChanged));
			ResumeControlLayout(this, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControls(object e)
		{
			// Returned as object; AddChildControl casts it back to Control.ControlCollection.
			return ((Control)e).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddChildControl(object e, object g)
		{
			((Control.ControlCollection)e).Add((Control)g);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetSize(object e)
		{
			return ((Control)e).Size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSize(object e, Size g)
		{
			((Control)e).Size = g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFont(object e)
		{
			return ((Control)e).Font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFont(object e, object g)
		{
			((Control)e).Font = (Font)g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetVisible(object e, bool g)
		{
			((Control)e).Visible = g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddLostFocusHandler(object e, object g)
		{
			((Control)e).LostFocus += (EventHandler)g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddKeyDownHandler(object e, object g)
		{
			((Control)e).KeyDown += (KeyEventHandler)g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Keys GetKeyCode(object e)
		{
			return ((KeyEventArgs)e).KeyCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetText(object e)
		{
			return ((Control)e).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetText(object e, object g)
		{
			((Control)e).Text = (string)g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object e)
		{
			// Returns false when the control cannot take focus.
			return ((Control)e).Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object e)
		{
			((Control)e).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBorderStyle(object e, BorderStyle g)
		{
			((TextBoxBase)e).BorderStyle = g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLocation(object e, Point g)
		{
			((Control)e).Location = g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMultiline(object e, bool g)
		{
			((TextBoxBase)e).Multiline = g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLocalizedString(int e)
		{
			// The result is passed on as object; SetName casts it to string.
			return ResourceAccess.Localizer.Get(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetName(object e, object g)
		{
			((Control)e).Name = (string)g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabIndex(object e, int g)
		{
			((Control)e).TabIndex = g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseDoubleClickHandler(object e, object g)
		{
			((Control)e).MouseDoubleClick += (MouseEventHandler)g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddFontChangedHandler(object e, object g)
		{
			((Control)e).FontChanged += (EventHandler)g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSizeChangedHandler(object e, object g)
		{
			((Control)e).SizeChanged += (EventHandler)g;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object e, bool g)
		{
			((Control)e).ResumeLayout(g);
		}

		/// <summary>
		/// Created in InitializeComponent and added to the label's Controls collection by the
		/// constructor.
		/// </summary>
		private TextBox editBox;
	}
}
