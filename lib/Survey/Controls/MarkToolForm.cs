using System;
using System.Windows.Forms;

namespace Survey.Controls
{
    /// <summary>
    /// Base of the small tool windows that edit one mark (point, line, rectangle, circle): each link sets the
    /// current operation and reports it through OperationChanged; the map window acts on it.
    /// </summary>
    public class MarkToolForm : Form
    {
        public enum Operation
        {
            Select,
            MovePoint,
            DeletePoint,
            SetPoint,
            Delete
        }

        protected Operation currentOperation;

        public MarkToolForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        /// <summary>Raised when a link of the window picks another operation.</summary>
        public event EventHandler OperationChanged;

        public Operation CurrentOperation
        {
            get { return currentOperation; }
        }

        protected void OnOperationChanged()
        {
            if (OperationChanged != null)
                OperationChanged(this, EventArgs.Empty);
        }

        /// <summary>Back to the operation the window opens with.</summary>
        public virtual void Reset()
        {
            currentOperation = Operation.Select;
            OnOperationChanged();
        }
    }
}
