using System;
using System.Drawing;
using System.Windows.Forms;

namespace BugReport
{
    /// <summary>
    /// The error-report window: shows the crash report that the survey program wrote and the context it was
    /// started with, and closes.
    /// </summary>
    public class ErrorForm : Form
    {
        private readonly TextBox reportTextBox;
        private readonly Label contextLabel;
        private readonly Button closeButton;

        public ErrorForm(string reportText, string context)
        {
            Text = context;
            ClientSize = new Size(560, 360);
            StartPosition = FormStartPosition.CenterScreen;

            contextLabel = new Label { Dock = DockStyle.Top, Height = 24, Text = context };
            reportTextBox = new TextBox
            {
                Dock = DockStyle.Fill,
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                Text = reportText
            };
            closeButton = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK };
            closeButton.Click += (sender, e) => Close();

            Controls.Add(reportTextBox);
            Controls.Add(contextLabel);
            Controls.Add(closeButton);
            AcceptButton = closeButton;
        }

        public string ReportText => reportTextBox.Text;

        public string Context => contextLabel.Text;
    }
}
