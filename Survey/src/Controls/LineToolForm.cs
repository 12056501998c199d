/*
 * A small always-on-top tool window of link labels that lets the user pick an edit operation for a
 * line and announces each choice through OperationChanged. Each link handler stores the chosen
 * operation and then raises the event, so subscribers should read CurrentOperation from the sender
 * inside their handler. The three point-mode links act as a mutually exclusive group, marked
 * through LinkVisited, while the delete, reverse and close links act at once.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using HCollector.Controls;

namespace Survey.Controls
{
    public class LineToolForm : ToolForm
    {
        private EventHandler operationChanged;
        /// <summary>
        /// Starts at the enum default 0, which is MovePoint, so a first click on the move link
        /// returns early and raises no event.
        /// </summary>
        private LineToolForm.Operation currentOperation;
        private IContainer components;
        private LinkLabel linkMovePoint;
        private LinkLabel linkDeletePoint;
        private LinkLabel linkSetPoint;
        private LinkLabel linkDelete;
        private LinkLabel linkClose;
        private LinkLabel linkReverse;

        /// <summary>
        /// Thread-safe subscription: each accessor reads the delegate, builds the combined or
        /// reduced list, and swaps it in only if no other thread changed the field meanwhile,
        /// retrying otherwise.
        /// </summary>
        public event EventHandler OperationChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler eventHandler = operationChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref operationChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler eventHandler = operationChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref operationChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }

        public LineToolForm()
        {
            InitializeComponent();
        }

        public LineToolForm.Operation CurrentOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return currentOperation;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOperationChanged()
        {
            // Only raised after currentOperation has already been updated, so handlers see the new
            // value.
            if (operationChanged != null)
            {
                operationChanged(this, new EventArgs());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkMovePoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Re-clicking the active mode does nothing, so subscribers are told only of real
            // changes.
            if (currentOperation == Operation.MovePoint)
            {
                return;
            }
            currentOperation = Operation.MovePoint;
            // LinkVisited serves as the selected marker; exactly one of the three point-mode links
            // is set.
            linkMovePoint.LinkVisited = true;
            linkDeletePoint.LinkVisited = false;
            linkSetPoint.LinkVisited = false;
            OnOperationChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkDeletePoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (currentOperation == Operation.DeletePoint)
            {
                return;
            }
            currentOperation = Operation.DeletePoint;
            linkMovePoint.LinkVisited = false;
            linkDeletePoint.LinkVisited = true;
            linkSetPoint.LinkVisited = false;
            OnOperationChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkSetPoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (currentOperation == Operation.SetPoint)
            {
                return;
            }
            currentOperation = Operation.SetPoint;
            linkMovePoint.LinkVisited = false;
            linkDeletePoint.LinkVisited = false;
            linkSetPoint.LinkVisited = true;
            OnOperationChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Once Delete is current, a further click neither raises the event nor closes the
            // form.
            if (currentOperation == Operation.Delete)
            {
                return;
            }
            currentOperation = Operation.Delete;
            OnOperationChanged();
            // Closing comes after the event so subscribers act on Delete while the form is still
            // open.
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closes without touching currentOperation or raising OperationChanged.
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // No early return, so every click raises the event even if Reverse is already current;
            // the point-mode markers are left as they were.
            currentOperation = Operation.Reverse;
            OnOperationChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each link gets its text and layout from the resource set under its own name, then its
        /// click handler is wired. Font is set to null so the link inherits the form's font. Layout
        /// is suspended while the controls are built and added, and TopMost keeps the window above
        /// the main form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LineToolForm));
            this.linkMovePoint = new LinkLabel();
            this.linkDeletePoint = new LinkLabel();
            this.linkSetPoint = new LinkLabel();
            this.linkDelete = new LinkLabel();
            this.linkClose = new LinkLabel();
            this.linkReverse = new LinkLabel();
            this.SuspendLayout();
            this.linkMovePoint.AccessibleDescription = null;
            this.linkMovePoint.AccessibleName = null;
            resources.ApplyResources(this.linkMovePoint, "xYsSC8mgoE");
            this.linkMovePoint.Font = null;
            this.linkMovePoint.Name = "xYsSC8mgoE";
            this.linkMovePoint.TabStop = true;
            this.linkMovePoint.LinkClicked += this.linkMovePoint_LinkClicked;
            this.linkDeletePoint.AccessibleDescription = null;
            this.linkDeletePoint.AccessibleName = null;
            resources.ApplyResources(this.linkDeletePoint, "Mj3SlCmcWo");
            this.linkDeletePoint.Font = null;
            this.linkDeletePoint.Name = "Mj3SlCmcWo";
            this.linkDeletePoint.TabStop = true;
            this.linkDeletePoint.LinkClicked += this.linkDeletePoint_LinkClicked;
            this.linkSetPoint.AccessibleDescription = null;
            this.linkSetPoint.AccessibleName = null;
            resources.ApplyResources(this.linkSetPoint, "JYwSxqQgmf");
            this.linkSetPoint.Font = null;
            this.linkSetPoint.Name = "JYwSxqQgmf";
            this.linkSetPoint.TabStop = true;
            this.linkSetPoint.LinkClicked += this.linkSetPoint_LinkClicked;
            this.linkDelete.AccessibleDescription = null;
            this.linkDelete.AccessibleName = null;
            resources.ApplyResources(this.linkDelete, "xIQSNRguD1");
            this.linkDelete.Font = null;
            this.linkDelete.Name = "xIQSNRguD1";
            this.linkDelete.TabStop = true;
            this.linkDelete.LinkClicked += this.linkDelete_LinkClicked;
            this.linkClose.AccessibleDescription = null;
            this.linkClose.AccessibleName = null;
            resources.ApplyResources(this.linkClose, "fNRS2MfoyD");
            this.linkClose.Font = null;
            this.linkClose.Name = "fNRS2MfoyD";
            this.linkClose.TabStop = true;
            this.linkClose.LinkClicked += this.linkClose_LinkClicked;
            this.linkReverse.AccessibleDescription = null;
            this.linkReverse.AccessibleName = null;
            resources.ApplyResources(this.linkReverse, "FGMSRXNuwa");
            this.linkReverse.Font = null;
            this.linkReverse.Name = "FGMSRXNuwa";
            this.linkReverse.TabStop = true;
            this.linkReverse.LinkClicked += this.linkReverse_LinkClicked;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.linkReverse);
            this.Controls.Add(this.linkClose);
            this.Controls.Add(this.linkDelete);
            this.Controls.Add(this.linkSetPoint);
            this.Controls.Add(this.linkDeletePoint);
            this.Controls.Add(this.linkMovePoint);
            this.Icon = null;
            this.Name = "LineToolForm";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Delete is the only operation whose handler also closes the form.
        /// </summary>
        public enum Operation
        {
            MovePoint = 0,
            DeletePoint = 1,
            SetPoint = 2,
            Reverse = 3,
            Delete = 4
        }
    }
}
