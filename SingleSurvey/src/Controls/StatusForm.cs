/*
 * Shows the live status of one survey session. The constructor attaches handlers to the survey
 * object's measure, ZW, alarm, bottom-drag and lost-location events, and the closing handler
 * detaches them unless the owner is closing. OnLoad fits the layout to the designer size, picks
 * the alarm-sound icon from display config and starts the refresh timer. Colors come from the
 * shared system theme. A scale picked in the combo box is copied into a text box, parsed after its
 * first two characters and raised through ScaleChangedEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using SingleSurveyLib;

using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey.Controls
{
    public partial class StatusForm : SkinForm
    {
        /// <summary>
        /// Client size captured right after InitializeComponent, before any resizing, and used by
        /// OnLoad as the base for scaling ratios.
        /// </summary>
        private System.Drawing.Size referSize;
        /// <summary>
        /// Survey whose events drive this form; it is dereferenced in the constructor, so a null
        /// argument throws there.
        /// </summary>
        private SingleSurveyInfo surveyInfo;
        private bool isFlashOn;

        //报警窗口
        private AlarmForm alarmForm = new AlarmForm();

        /// <summary>
        /// Current central meridian minus 117.0; for example a meridian of 120 gives 3.0.
        /// </summary>
        protected double azimuthOffset;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.PictureBox flashPictureBox;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TrackBar opacityTrackBar;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.PictureBox pictureBox14;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.ComboBox scaleComboBox;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.PictureBox pictureBox16;
        private System.Windows.Forms.PictureBox pictureBox17;
        private System.Windows.Forms.PictureBox alarmSoundPictureBox;
        private System.Windows.Forms.TextBox scaleTextBox;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.PictureBox pictureBox18;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.Panel panel3;

        /// <summary>
        /// 设置比例尺的事件
        /// </summary>
        public event ScaleChangedHandle ScaleChangedEvent;

        /// <summary>
        /// InitializeComponent must run first because referSize reads the designer client size and
        /// SetTheme touches the panels it creates.
        /// </summary>
        public StatusForm(SingleSurveyInfo Info)
        {
            InitializeComponent();

            this.OpenFlash = true;

            referSize = this.ClientSize;

            this.azimuthOffset = HCollector.DataSturct.HiMaxSys.CurrentCoord.FrameParam.CentralMeridian - 117.0;

            this.SetTheme();

            this.surveyInfo = Info;

            pictureBox12.Visible = false;

            pictureBox19.Visible = false;

            pictureBox11.Visible = false;

            // These subscriptions last until FormClosing removes them; removing with a new
            // delegate works because delegates compare equal when target and method match.
            this.surveyInfo.MeasureEvent += new EventHandler(OnMeasure);
            this.surveyInfo.ZWHandler += new EventHandler(OnZWChanged);
            label13.Text = "0";

            this.surveyInfo.AlarmHandler += new EventHandler(OnAlarm);

            //闪光灯
            flashPictureBox.Visible = false;

            this.surveyInfo.BottomDragHandle += new EventHandler(OnBottomDrag);
            this.surveyInfo.LostLocation += new EventHandler(OnLostLocation);
        }
        /// <summary>
        /// Maps the track bar to opacity: value 0 gives 1.0, value 5 gives 0.6 and value 10 gives
        /// 0.2; dividing by 10d keeps the math in double.
        /// </summary>
        private void OpacityTrackBar_ValueChanged(object sender, EventArgs e) { this.Opacity = 1d - opacityTrackBar.Value / 10d * 0.8; }
        private void ScaleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int va_v = 0;
                // The text box is updated before parsing, so it shows the choice even when parsing
                // fails.
                scaleTextBox.Text = (string)scaleComboBox.Text;
                // Skips the first two characters, so "1:500" yields 500. The event fires only when
                // parsing succeeds and someone is subscribed. A text under two characters makes
                // Substring throw, and the empty catch swallows it.
                if (int.TryParse((string)scaleComboBox.Text.Substring(2), out va_v) && this.ScaleChangedEvent != null) this.ScaleChangedEvent(this, va_v);
            }
            catch { }
        }


        /// <summary>
        /// Recolors the form, the three panels and only their direct children; controls nested
        /// deeper keep their own colors.
        /// </summary>
        public void SetTheme()
        {
            this.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.ControlLight;
            this.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.TextColor;

            panel1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.ControlLight;
            panel1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.TextColor;

            panel2.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.ControlLight;
            panel2.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.TextColor;

            panel3.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.ControlLight;
            panel3.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.TextColor;

            foreach (System.Windows.Forms.Control item in panel1.Controls)
            {
                item.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.ControlLight;
                item.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.TextColor;
            }
            foreach (System.Windows.Forms.Control item in panel2.Controls)
            {
                item.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.ControlLight;
                item.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.TextColor;
            }
            foreach (System.Windows.Forms.Control item in panel3.Controls)
            {
                item.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.ControlLight;
                item.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.TextColor;
            }
        }
        public int CurrentScale
        {
            // Returns 0 when the text after the first two characters is not an integer. There is
            // no try block, so a text shorter than two characters throws here.
            get { int out_v = 0; int.TryParse((string)scaleTextBox.Text.Substring(2), out out_v); return out_v; }
            // The getter drops two characters, so a value reads back unchanged only if
            // ScaleValueBlank is two characters long.
            set { scaleTextBox.Text = HCollector.Config.HiPublicConfig.ScaleValueBlank + value.ToString(); }
        }
        protected override void OnLoad(EventArgs e)
        {
            // Compares the outer height with the stored client height. When the form is no taller,
            // it just restores the reference client size.
            if (this.Height <= referSize.Height)
            {
                this.ClientSize = referSize;
            }
            else
            {
                var va = this.ClientSize;
                // Scales the child controls by the width and height ratios. For a 300x600
                // reference and a 300x900 form, that is 1.0 across and 1.5 down.
                this.Scale(new System.Drawing.SizeF((float)this.Width / (float)referSize.Width, (float)this.Height / (float)referSize.Height));
                // Keeps the reference width but the client height captured before scaling, so only
                // the layout inside stretches vertically.
                this.ClientSize = new Size(referSize.Width, va.Height);
            }

            // Picks the icon from the alarm-sound switch in the current display config: LampOn
            // when sound is enabled, Flashlight otherwise.
            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.AlarmsParam.AlarmSound)
            {
                alarmSoundPictureBox.Image = global::SingleSurvey.Resource1.LampOn;
            }
            else
            {
                alarmSoundPictureBox.Image = global::SingleSurvey.Resource1.Flashlight;
            }            

            // The timer starts only once the form loads and stops in FormClosing; base.OnLoad
            // afterwards raises the Load event.
            refreshTimer.Enabled = true;
              base.OnLoad(e);
        }

        private void StatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the owner is closing, this returns early, so the timer keeps running and the
            // survey handlers stay attached.
            if (e.CloseReason == CloseReason.FormOwnerClosing)
            {
                return;
            }
            refreshTimer.Enabled = false;

            // Each subscription made in the constructor is removed so the survey object no longer
            // holds the form or calls into it after closing.
            this.surveyInfo.AlarmHandler -= new EventHandler(OnAlarm);
            this.surveyInfo.ZWHandler -= new EventHandler(OnZWChanged);
            this.surveyInfo.MeasureEvent -= new EventHandler(OnMeasure);

            this.surveyInfo.LostLocation -= new EventHandler(OnLostLocation);
            this.surveyInfo.BottomDragHandle -= new EventHandler(OnBottomDrag);
        }       
        private void OnAlarm(object sender, EventArgs e)
        {
            // The alarm prompt is updated before the alarm is shown, so ShowAlarm runs with the
            // prompt already refreshed.
            UpdateAlarmPrompt();
            ShowAlarm();
        }
    }
}
