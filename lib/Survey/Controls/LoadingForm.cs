using System.Drawing;
using System.Windows.Forms;

namespace Survey.Controls
{
    /// <summary>
    /// The small "please wait" window shown (mostly modal) while a worker thread runs; the worker closes it
    /// through Invoke when it is done. LabelText is the message, StartProgress runs the progress bar.
    /// </summary>
    public class LoadingForm : Form
    {
        private readonly Label messageLabel;
        private readonly ProgressBar progressBar;

        public LoadingForm()
        {
            messageLabel = new Label();
            progressBar = new ProgressBar();
            SuspendLayout();
            messageLabel.AutoSize = false;
            messageLabel.Location = new Point(12, 12);
            messageLabel.Size = new Size(296, 36);
            messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            progressBar.Location = new Point(12, 56);
            progressBar.Size = new Size(296, 20);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.MarqueeAnimationSpeed = 30;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(320, 90);
            Controls.Add(messageLabel);
            Controls.Add(progressBar);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        /// <summary>The message shown above the progress bar.</summary>
        public string LabelText
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }

        /// <summary>Whether the progress bar runs (true, the default) or stands still.</summary>
        public bool StartProgress
        {
            get { return progressBar.MarqueeAnimationSpeed > 0; }
            set { progressBar.MarqueeAnimationSpeed = value ? 30 : 0; }
        }
    }
}
