/*
 * Tool window for choosing a point-marking mode. Each handler stores an Operation in the inherited
 * currentOperation field, sets which links look visited, and calls OnOperationChanged so the base
 * class can react. Load and Reset call the MovePoint handler directly with placeholder event
 * arguments.
 */
using System;
using System.Windows.Forms;
using HCollector.Controls;
using Survey.Controls;

namespace Survey.Controls
{
    public partial class MarkPointToolForm : MarkToolForm
    {
        public MarkPointToolForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The designer attaches this handler to lblMovePoint's click, not lblSetPoint's.
        /// </summary>
        private void set_point_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.currentOperation = MarkToolForm.Operation.SetPoint;

            lblSetPoint.LinkVisited = false;
            lblMovePoint.LinkVisited = true;

            this.OnOperationChanged();
        }

        /// <summary>
        /// Attached to lblSetPoint's click, and also called from Load and Reset, so MovePoint is
        /// the starting mode.
        /// </summary>
        private void move_point_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = MarkToolForm.Operation.MovePoint;

            lblSetPoint.LinkVisited = true;
            lblMovePoint.LinkVisited = false;

            this.OnOperationChanged();
        }

        private void delete_point_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = MarkToolForm.Operation.DeletePoint;

            // For deleting, both links are shown as unvisited.
            lblSetPoint.LinkVisited = false;
            lblMovePoint.LinkVisited = false;

            this.OnOperationChanged();
        }

        private void delete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            currentOperation = MarkToolForm.Operation.Delete;

            // Listeners are told about Delete before the form closes.
            this.OnOperationChanged(); 
            
            this.Close();
        }

        /// <summary>
        /// Attached to lblDelete's click; it closes the form without changing the operation.
        /// </summary>
        private void close_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        private void PointMarkToolForm_Load(object sender, EventArgs e)
        {
            move_point_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
        }

        //Public function.
        public override void Reset()
        {
            move_point_LinkClicked(new object(), new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));  
        }
    }
}
