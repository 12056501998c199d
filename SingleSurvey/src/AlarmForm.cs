/* 报警显示窗口 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using HCollector;
using HCollector.Controls;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using Collector;
using SingleSurveyLib;
using SurveyLib;
using HCameraFuction;

namespace SingleSurvey
{
    public partial class AlarmForm : HCollector.Controls.SkinForm
    {
        public AlarmForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 报警文本框
        /// </summary>
        public RichTextBox WarningText
        {
            // Hands out the designer's rich text box itself, so callers such as StatusForm append
            // to and trim the live control.
            get { return richTextBox1; }
            // Replacing the field does not move the old control off the form; only the reference
            // the getter returns changes.
            set { richTextBox1 = value; }
        }

        public string AlarmTime
        {
            // Both label properties read and write the label's Text directly, with no formatting
            // of the time or content.
            get { return LblAlarmTime.Text; }
            set { this.LblAlarmTime.Text = value; }
        }

        public string AlarmContent
        {
            get { return LblAlarmContent.Text; }
            set { this.LblAlarmContent.Text = value; }
        }
    }
}
