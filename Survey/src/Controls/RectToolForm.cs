/*
 * A small tool window where the user picks a marking operation from link labels. Each choice is
 * stored in the inherited currentOperation, and then the base OnOperationChanged is called so the
 * base class can react. On load it acts as if the set-point link was clicked, so the window opens
 * in the MovePoint operation. The clear link picks Delete, announces it, then closes the window.
 */
namespace Survey.Controls
{
    using HCollector.Controls;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class RectToolForm : MarkToolForm
    {
        private IContainer components;
        private LinkLabel linkLabelSetPoint;
        private LinkLabel linkLabelClear;
        private LinkLabel linkLabelClose;

        public RectToolForm()
        {
            InitializeComponent();
        }

        private void linkLabelSetPoint_LinkClicked(object e, LinkLabelLinkClickedEventArgs h)
        {
            base.currentOperation = MarkToolForm.Operation.MovePoint;
            // The visited state shows that this mode is active; the other point handlers reset it
            // to false.
            linkLabelSetPoint.LinkVisited = true;
            base.OnOperationChanged();
        }

        private void linkLabelDeletePoint_LinkClicked(object e, LinkLabelLinkClickedEventArgs h)
        {
            base.currentOperation = MarkToolForm.Operation.DeletePoint;
            linkLabelSetPoint.LinkVisited = false;
            base.OnOperationChanged();
        }

        private void linkLabelAddPoint_LinkClicked(object e, LinkLabelLinkClickedEventArgs h)
        {
            base.currentOperation = MarkToolForm.Operation.SetPoint;
            linkLabelSetPoint.LinkVisited = false;
            base.OnOperationChanged();
        }

        private void linkLabelClear_LinkClicked(object e, LinkLabelLinkClickedEventArgs h)
        {
            base.currentOperation = MarkToolForm.Operation.Delete;
            // The change is announced before Close, so the Delete operation is reported while the
            // form is still open.
            base.OnOperationChanged();
            this.Close();
        }

        private void linkLabelClose_LinkClicked(object e, LinkLabelLinkClickedEventArgs h)
        {
            this.Close();
        }

        private void RectToolForm_Load(object e, EventArgs h)
        {
            // A new empty Link is built only to fill the event argument; the handler reads neither
            // argument.
            this.linkLabelSetPoint_LinkClicked(e, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RectToolForm));
            this.linkLabelSetPoint = new LinkLabel();
            this.linkLabelClear = new LinkLabel();
            this.linkLabelClose = new LinkLabel();
            base.SuspendLayout();
            this.linkLabelSetPoint.AccessibleDescription = null;
            this.linkLabelSetPoint.AccessibleName = null;
            resources.ApplyResources(this.linkLabelSetPoint, "linkLabelSetPoint");
            this.linkLabelSetPoint.Font = null;
            this.linkLabelSetPoint.Name = "linkLabelSetPoint";
            this.linkLabelSetPoint.TabStop = true;
            this.linkLabelSetPoint.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSetPoint_LinkClicked);
            this.linkLabelClear.AccessibleDescription = null;
            this.linkLabelClear.AccessibleName = null;
            resources.ApplyResources(this.linkLabelClear, "linkLabelClear");
            this.linkLabelClear.Font = null;
            this.linkLabelClear.Name = "linkLabelClear";
            this.linkLabelClear.TabStop = true;
            this.linkLabelClear.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelClear_LinkClicked);
            this.linkLabelClose.AccessibleDescription = null;
            this.linkLabelClose.AccessibleName = null;
            resources.ApplyResources(this.linkLabelClose, "linkLabelClose");
            this.linkLabelClose.Font = null;
            this.linkLabelClose.Name = "linkLabelClose";
            this.linkLabelClose.TabStop = true;
            this.linkLabelClose.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelClose_LinkClicked);
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.linkLabelClose);
            this.Controls.Add(this.linkLabelClear);
            this.Controls.Add(this.linkLabelSetPoint);
            this.Icon = null;
            this.Name = "$this";
            base.Load += new EventHandler(this.RectToolForm_Load);
            base.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
