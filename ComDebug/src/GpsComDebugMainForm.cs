/*
 * Hosts a GpsComDebugForm as an owned window placed over this window's client area, so this window
 * acts as a frame the inner form follows. The constructors create the inner form and size this
 * client area to it. Form_Show shows it and turns on visibility mirroring, Form_LocationChanged
 * keeps it aligned, and message 0x6BC swaps in a new instance. Closing this window also closes the
 * inner form.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

using HCollector.Controls;

namespace ComDebug
{
    public class GpsComDebugMainForm : BalloonWindow
    {
        Form m_machineForm;
        /// <summary>
        /// Stays false until Form_Show runs, so OnVisibleChanged does not show the inner form
        /// before it has an owner and a location.
        /// </summary>
        Boolean showmachine = false;
        /// <summary>
        /// Kept so that a form recreated in WndProc gets the same constructor argument as the first
        /// one.
        /// </summary>
        Boolean ischooselanguage = false;
        private System.ComponentModel.IContainer components;

        public GpsComDebugMainForm()
            : base()
        {
            initializeForm();
            this.m_machineForm = new GpsComDebugForm();
            {
                // The client area is the inner form's outer size plus the frame border size. For
                // example, 400x300 plus a 4x4 border gives 404x304.
                this.ClientSize = this.m_machineForm.Size + SystemInformation.FrameBorderSize;
            }
        }

        public GpsComDebugMainForm(Boolean langseletshow)
            : base()
        {
            ischooselanguage = langseletshow;
            initializeForm();
            this.m_machineForm = new GpsComDebugForm(langseletshow);
            {
                this.ClientSize = this.m_machineForm.Size + SystemInformation.FrameBorderSize;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The new form is created only if Close actually disposed the old one. If the old form
            // is still alive after Close, it is kept and nothing new is made.
            if (m.Msg == 0x6BC)
            {
                if (this.m_machineForm != null)
                {
                    this.m_machineForm.Close();
                    if (this.m_machineForm.IsDisposed)
                    {
                        this.m_machineForm = null;
                    }
                }

                if (this.m_machineForm == null)
                {
                    this.m_machineForm = new GpsComDebugForm(ischooselanguage);
                    this.m_machineForm.Owner = this;
                    // PointToScreen of (0,0) is the client area's top-left corner in screen
                    // coordinates, so the inner form sits over this window's client area.
                    this.m_machineForm.Location = PointToScreen(new System.Drawing.Point(0, 0));
                    this.m_machineForm.Show();
                }
            }
            base.WndProc(ref m);
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.m_machineForm != null && showmachine)
            {
                // Hiding or showing the frame hides or shows the inner form with it.
                this.m_machineForm.Visible = this.Visible;
            }
            base.OnVisibleChanged(e);
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (this.m_machineForm != null)
            {
                this.m_machineForm.Close();
            }
            base.OnClosing(e);
        }

        private void initializeForm()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComDebug.GpsComDebugMainForm));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComDebugForm";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.Form_Show);
            this.LocationChanged += new System.EventHandler(this.Form_LocationChanged);
            this.ResumeLayout(false);
        }

        private void Form_Show(object e, EventArgs h)
        {
            if (m_machineForm == null)
            {
                return;
            }
            showmachine = true;
            m_machineForm.Owner = this;
            m_machineForm.Location = PointToScreen(new System.Drawing.Point(0, 0));
            m_machineForm.Show();
        }
        private void Form_LocationChanged(object e, EventArgs h)
        {
            // While this window is hidden, moves do not reposition the inner form.
            if (this.m_machineForm == null || !this.Visible)
            {
                return;
            }
            m_machineForm.Location = PointToScreen(new System.Drawing.Point(0, 0));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
