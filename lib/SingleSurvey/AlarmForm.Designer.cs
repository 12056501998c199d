using System.Drawing;
using System.Windows.Forms;

namespace SingleSurvey
{
    /// <summary>
    /// The controls of the alarm pop-up (AlarmForm.cs, opened from StatusForm): the time and text of the
    /// last alarm over the list of the alarms so far.
    /// </summary>
    public partial class AlarmForm
    {
        private Label LblAlarmTime;
        private Label LblAlarmContent;
        private RichTextBox richTextBox1;

        private void InitializeComponent()
        {
            this.LblAlarmTime = new Label();
            this.LblAlarmContent = new Label();
            this.richTextBox1 = new RichTextBox();
            this.SuspendLayout();
            this.LblAlarmTime.Location = new Point(12, 9);
            this.LblAlarmTime.Size = new Size(360, 18);
            this.LblAlarmContent.Location = new Point(12, 30);
            this.LblAlarmContent.Size = new Size(360, 36);
            this.LblAlarmContent.ForeColor = Color.Red;
            this.richTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.richTextBox1.Location = new Point(12, 72);
            this.richTextBox1.Size = new Size(360, 178);
            this.richTextBox1.ReadOnly = true;
            this.ClientSize = new Size(384, 262);
            this.Controls.Add(this.LblAlarmTime);
            this.Controls.Add(this.LblAlarmContent);
            this.Controls.Add(this.richTextBox1);
            this.Text = "Alarms";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
