/*
 * Shows an alarm's content and time in red labels, with a hidden rich-text warning pane below
 * them. Clicking the blue reminder label expands or collapses that pane and grows or shrinks the
 * window by a fixed height. When the user closes the window it is hidden rather than disposed, so
 * the same instance and its text can be shown again.
 */
namespace SingleSurvey.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AlarmForm : Form
    {
        /// <summary>
        /// Added on expand and subtracted on collapse, so each full toggle returns the form to its
        /// height, e.g. 150 to 353 and back to 150.
        /// </summary>
        private int remindHeight = 203;
        private System.ComponentModel.IContainer components = null;
        private Label lbContent;
        private PictureBox pictureAlert;
        private Label lbTime;
        private SplitContainer magicSplitContainer;
        private Label tbxRemind;
        private RichTextBox richTextBoxWarning;

        public RichTextBox WarningText
        {
            get => 
                this.richTextBoxWarning;
            set => 
                this.richTextBoxWarning = value;
        }

        public string AlarmContent
        {
            get => 
                this.lbContent.Text;
            set => 
                this.lbContent.Text = value;
        }

        public string AlarmTime
        {
            get => 
                this.lbTime.Text;
            set => 
                this.lbTime.Text = value;
        }

        public AlarmForm()
        {
            this.InitializeComponent();
        }

        private void AlarmForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as Windows shutdown, are not cancelled, so the form can
            // really close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void tbxRemind_Click(object sender, EventArgs e)
        {
            // InitializeComponent starts Panel2 collapsed, so the first click expands it.
            if (this.magicSplitContainer.Panel2Collapsed)
            {
                this.magicSplitContainer.Panel2Collapsed = false;
                this.tbxRemind.Text = SingleSurvey.Properties.Resources.RemindShownText();
                this.Height += this.remindHeight;
            }
            else
            {
                this.magicSplitContainer.Panel2Collapsed = true;
                this.tbxRemind.Text = SingleSurvey.Properties.Resources.RemindHiddenText();
                this.Height -= this.remindHeight;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(AlarmForm));
            this.magicSplitContainer = new SplitContainer();
            this.tbxRemind = new Label();
            this.pictureAlert = new PictureBox();
            this.lbContent = new Label();
            this.lbTime = new Label();
            this.richTextBoxWarning = new RichTextBox();
            this.magicSplitContainer.Panel1.SuspendLayout();
            this.magicSplitContainer.Panel2.SuspendLayout();
            this.magicSplitContainer.SuspendLayout();
            ((ISupportInitialize) this.pictureAlert).BeginInit();
            base.SuspendLayout();
            this.magicSplitContainer.AccessibleDescription = null;
            this.magicSplitContainer.AccessibleName = null;
            manager.ApplyResources(this.magicSplitContainer, "magicSplitContainer");
            this.magicSplitContainer.BackgroundImage = null;
            this.magicSplitContainer.Font = null;
            this.magicSplitContainer.Name = "magicSplitContainer";
            this.magicSplitContainer.Panel1.AccessibleDescription = null;
            this.magicSplitContainer.Panel1.AccessibleName = null;
            manager.ApplyResources(this.magicSplitContainer.Panel1, "magicSplitContainer.Panel1");
            this.magicSplitContainer.Panel1.BackColor = Color.Gainsboro;
            this.magicSplitContainer.Panel1.BackgroundImage = null;
            this.magicSplitContainer.Panel1.Controls.Add(this.tbxRemind);
            this.magicSplitContainer.Panel1.Controls.Add(this.pictureAlert);
            this.magicSplitContainer.Panel1.Controls.Add(this.lbContent);
            this.magicSplitContainer.Panel1.Controls.Add(this.lbTime);
            this.magicSplitContainer.Panel1.Font = null;
            this.magicSplitContainer.Panel2.AccessibleDescription = null;
            this.magicSplitContainer.Panel2.AccessibleName = null;
            manager.ApplyResources(this.magicSplitContainer.Panel2, "magicSplitContainer.Panel2");
            this.magicSplitContainer.Panel2.BackgroundImage = null;
            this.magicSplitContainer.Panel2.Controls.Add(this.richTextBoxWarning);
            this.magicSplitContainer.Panel2.Font = null;
            this.magicSplitContainer.Panel2Collapsed = true;
            this.tbxRemind.AccessibleDescription = null;
            this.tbxRemind.AccessibleName = null;
            manager.ApplyResources(this.tbxRemind, "tbxRemind");
            this.tbxRemind.ForeColor = Color.Blue;
            this.tbxRemind.Name = "tbxRemind";
            this.tbxRemind.Click += new EventHandler(this.tbxRemind_Click);
            this.pictureAlert.AccessibleDescription = null;
            this.pictureAlert.AccessibleName = null;
            manager.ApplyResources(this.pictureAlert, "pictureAlert");
            this.pictureAlert.BackColor = Color.Transparent;
            this.pictureAlert.BackgroundImage = SingleSurvey.Properties.Resources.AlertImage();
            this.pictureAlert.Font = null;
            this.pictureAlert.ImageLocation = null;
            this.pictureAlert.Name = "pictureAlert";
            this.pictureAlert.TabStop = false;
            this.lbContent.AccessibleDescription = null;
            this.lbContent.AccessibleName = null;
            manager.ApplyResources(this.lbContent, "lbContent");
            this.lbContent.BackColor = Color.Transparent;
            this.lbContent.ForeColor = Color.Red;
            this.lbContent.Name = "lbContent";
            this.lbContent.Tag = "sampleText";
            this.lbTime.AccessibleDescription = null;
            this.lbTime.AccessibleName = null;
            manager.ApplyResources(this.lbTime, "lbTime");
            this.lbTime.BackColor = Color.Transparent;
            this.lbTime.ForeColor = Color.Red;
            this.lbTime.Name = "lbTime";
            this.lbTime.Tag = "sampleText";
            this.richTextBoxWarning.AccessibleDescription = null;
            this.richTextBoxWarning.AccessibleName = null;
            manager.ApplyResources(this.richTextBoxWarning, "richTextBoxWarning");
            this.richTextBoxWarning.BackgroundImage = null;
            this.richTextBoxWarning.Font = null;
            this.richTextBoxWarning.Name = "richTextBoxWarning";
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = AutoScaleMode.None;
            manager.ApplyResources(this, "$this");
            this.BackColor = SystemColors.ControlDark;
            this.BackgroundImage = null;
            base.Controls.Add(this.magicSplitContainer);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = null;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AlarmForm";
            base.ShowInTaskbar = false;
            base.FormClosing += new FormClosingEventHandler(this.AlarmForm_FormClosing);
            this.magicSplitContainer.Panel1.ResumeLayout(false);
            this.magicSplitContainer.Panel1.PerformLayout();
            this.magicSplitContainer.Panel2.ResumeLayout(false);
            this.magicSplitContainer.ResumeLayout(false);
            ((ISupportInitialize) this.pictureAlert).EndInit();
            base.ResumeLayout(false);
        }
    }
}
