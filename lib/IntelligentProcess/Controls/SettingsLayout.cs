using System.Drawing;
using System.Windows.Forms;

namespace IntelligentProcess.Controls
{
    /// <summary>The rows of the batch processing's settings dialogs: a caption and a control a row, OK and Cancel.</summary>
    internal static class SettingsLayout
    {
        private const int RowHeight = 34;

        public static void AddRow(Form form, int row, string caption, Control control)
        {
            form.Controls.Add(new Label { Text = caption, Location = new Point(12, 16 + row * RowHeight), AutoSize = true });
            control.Location = new Point(150, 12 + row * RowHeight);
            form.Controls.Add(control);
        }

        public static ComboBox AddCombo(Form form, int row, string caption, params string[] items)
        {
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 185 };
            combo.Items.AddRange(items);
            AddRow(form, row, caption, combo);
            return combo;
        }

        /// <summary>OK and Cancel under the last row; they also size the dialog.</summary>
        public static void AddButtons(Form form, int row)
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, 16 + row * RowHeight) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(260, 16 + row * RowHeight) };
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(350, 56 + row * RowHeight);
        }
    }
}
