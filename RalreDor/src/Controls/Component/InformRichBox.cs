/*
 * RichTextBox that switches between a read-only mode with a hidden caret and an editable mode.
 * SetReadMode and SetEditMode only set ReadOnly and a flag; WndProc checks that flag after each
 * message and hides the caret through the native user32 call. Dispose releases the container that
 * InitializeComponent creates.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RalreDor.Controls.Component
{
    /// <summary>
    /// 可强制 ReadOnly 的 RichTextBox
    /// 使用方法:
    /// 1.调用 SetReadMode()
    /// 2.使用 SetEditMode() 解除只读模式
    /// </summary>
    public class InformRichBox : RichTextBox
    {
        private System.ComponentModel.IContainer components = null;
        [DllImport("user32.dll")]
        static extern bool HideCaret(IntPtr hWnd);
        /// <summary>
        /// Set only by SetReadMode and SetEditMode, read on every message.
        /// </summary>
        private bool IsCaretHide;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InformRichBox() => InitializeComponent();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetReadMode()
        {
            ReadOnly = true;
            IsCaretHide = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEditMode()
        {
            ReadOnly = false;
            IsCaretHide = false;
            // Focus returns keyboard input to the control so the caret, no longer hidden, can show
            // again.
            Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            // Default processing runs first, so any caret it shows is hidden immediately
            // afterwards while read mode is on.
            base.WndProc(ref m);
            if (IsCaretHide)
                HideCaret(Handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
