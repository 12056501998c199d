/*
 * Plays back a recorded sounder file through a SounderPlayback object that the constructor creates
 * and starts at once. Each playback tick goes to dataplayback_PlaybackDataTick, which copies the
 * start mark number, moves the track bar to a percentage and passes the data on to PlayBackTick
 * subscribers. With the data it passes a flag that tells whether the tick follows a track bar
 * seek. Buttons change speed, toggle play and stop, pick a time or mark range through
 * PlayBackSetForm, or close the form. Closing ends playback and sets the reference to null, and
 * most handlers then return early.
 */
using HCollector.Controls;
using SounerDataIO._2.DataPlayback;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XComponent.SliderBar;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounerDataIO._3.Forms
{
    public  class DataIOForm: SkinForm
    {
        /// <summary>
        /// Owned by this form: created in the constructor, ended and cleared when the form closes.
        /// </summary>
        SounderPlayback dataplayback;

        public delegate void MarkChenged(int MarkNum);

        public delegate void PlayBackTickHandler(WaveData data, bool isFlag);

        /// <summary>
        /// Raised by the StartMarkNum setter, and with 1 when playback ends.
        /// </summary>
        public event MarkChenged MarkNumChanged;

        public event PlayBackTickHandler PlayBackTick;

        private string FilePath_;

        private ToolTip toolTip1;

        /// <summary>
        /// Shown speed factor, kept as the reciprocal of the playback's Speed; it starts at 1.0.
        /// </summary>
        private double Speed_;

        /// <summary>
        /// Set after a new range is chosen, so the next tick copies the start mark even if it has
        /// not changed.
        /// </summary>
        private bool isStart;

        /// <summary>
        /// Set by a track bar seek and sent with the next tick only, then cleared.
        /// </summary>
        private bool isFlag;

        private int markNum;
        /// <summary>
        /// Updated after a seek and reset to 1 at the end of playback; this setter raises no event.
        /// </summary>
        public int MarkNumber
        {
            get { return markNum; }
            set { markNum = value; }
        }

        /// <summary>
        /// Holds -1 until the first tick supplies a start mark.
        /// </summary>
        private int markOffourset;

        public int StartMarkNum
        {
            get { return markOffourset; }
            // Raises MarkNumChanged on every assignment, even when the value is the same.
            set {
                markOffourset = value;
                if(MarkNumChanged!=null)
                    MarkNumChanged(markOffourset);
            }
        }
        public string FilePath
        {
            get { return FilePath_; }
        }

        private IContainer components;
        private Button butPlay;
        private Button butspeedup;
        private Button butClose;
        private Button butspeed;
        private Label labelTimeInfo;
        private ToolTip toolTip2;
        private Button PlayBackTypeBox;
        private MACTrackBar trackBar1;

        public DataIOForm(string path)
        {
            toolTip1 = new ToolTip();
            Speed_ = 1.0;
            markOffourset = -1; 
            markNum = 1;
            this.InitializeComponent();
            this.FilePath_ = path;
            dataplayback = new SounderPlayback(FilePath_);
            dataplayback.Start();
            dataplayback.GetFilInfo();
            dataplayback.PlaybackDataTick += dataplayback_PlaybackDataTick;
            dataplayback.PlaybackEnd += dataplayback_PlaybackEnd;
            // The format escapes the x, so 1.0 shows as "x1" and 0.5 as "x0.5".
            toolTip2.SetToolTip(butspeedup, Properties.Resources.DataIO_SpeedUp+Speed_.ToString("\\x0.##"));
            toolTip2.SetToolTip(butspeed, Properties.Resources.DataIO_SpeedDn + Speed_.ToString("\\x0.##"));
        }

        void dataplayback_PlaybackDataTick(WaveData o)
        {
            // Both branches copy the playback's start mark, but only the isStart branch does it
            // when the value has not changed.
            if(isStart)
            {
                StartMarkNum = dataplayback.startmarkNumber;
                isStart = false;
            }
            else if(StartMarkNum !=dataplayback.startmarkNumber)
            {
                StartMarkNum = dataplayback.startmarkNumber;
            }
            if (dataplayback == null)
                return;
            setTrackBarValue(dataplayback.CurrentPosition);
            if (PlayBackTick != null)
                PlayBackTick(o,isFlag);
            // Cleared here so only the first tick after a seek carries true.
            isFlag = false;
        }

        void dataplayback_PlaybackEnd()
        {
            if (dataplayback == null)
                return;
            // A TotalCount of zero means there is no progress to report.
            if (dataplayback.TotalCount != 0)
            {
                if (MarkNumChanged != null)
                {
                    // The mark is reset to 1 only when a subscriber is attached.
                    markNum = 1;
                    MarkNumChanged(markNum);
                }
                labelTimeInfo.Text = Properties.Resources.DataIO_Finished;
            }
            else
            {
                labelTimeInfo.Text = Properties.Resources.DataIO_NoProgress;
            }
            butPlay.Image = Properties.Resources.Play;
        }

        private void setTrackBarValue(int value)
        {
            if (dataplayback == null)
                return;
            if(dataplayback.TotalCount == 0)
                return;
            // A position of -1 means there is no position to show.
            if (value == -1)
            {
                labelTimeInfo.Text = Properties.Resources.DataIO_NoProgress;
                return;
            }
            // Integer percentage, truncated: position 250 of 1000 gives 25, shown as "25%".
            trackBar1.Value = value * 100 / dataplayback.TotalCount;
            labelTimeInfo.Text = trackBar1.Value + "%";
        }
        private void wasplayback()
        {
            if (dataplayback == null)
                return;
            dataplayback.SpeedDown();
            // Speed 2 gives a factor of 0.5, shown as "x0.5" in both tooltips.
            Speed_ = 1.0 / dataplayback.Speed;
            toolTip2.SetToolTip(butspeedup, Properties.Resources.DataIO_SpeedUp + Speed_.ToString("\\x0.##"));
            toolTip2.SetToolTip(butspeed, Properties.Resources.DataIO_SpeedDn + Speed_.ToString("\\x0.##"));
        }
        private void faultback()
        {
            if (dataplayback == null)
                return;
            dataplayback.SpeedUp();
            Speed_ = 1.0 / dataplayback.Speed;
            toolTip2.SetToolTip(butspeedup, Properties.Resources.DataIO_SpeedUp+Speed_.ToString("\\x0.##"));
            toolTip2.SetToolTip(butspeed, Properties.Resources.DataIO_SpeedDn + Speed_.ToString("\\x0.##"));
        }

        private void Paly_OR_Stop()
        {
            if(dataplayback == null)
                return;
            // Playing stops; any other status tries to start.
            if((dataplayback.Status) == PlaybackStatus.IsPlaying)
            {
                dataplayback.Stop();
                butPlay.Image = Properties.Resources.Play;
            }
            else
            {
                if(dataplayback.Start())
                    butPlay.Image = Properties.Resources.PlayBack;
                else
                {
                    // If the start fails, Stop resets the playback and the button goes back to the
                    // play image.
                    MessageBox.Show(Properties.Resources.DataIO_ReadFile);//读取失败
                    dataplayback.Stop();
                    butPlay.Image = Properties.Resources.Play;
                }
            }
        }

        private void dataIOForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (dataplayback == null)
                return;
            // End runs before the reference is cleared, so ticks that arrive later hit the null
            // checks.
            dataplayback.End();
            dataplayback = null;
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            if (dataplayback == null)
                return;
            this.Close();
        }

        private void DataIOForm_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            WaveData data;
            if (dataplayback == null)
                return;
            if (dataplayback.TotalCount == 0)
            {
                labelTimeInfo.Text = Properties.Resources.DataIO_NoProgress;
                return;
            }
            // Set before Goto so the tick that follows the seek is marked.
            isFlag = true;
            labelTimeInfo.Text = trackBar1.Value + "%";
            // Track bar value 40 asks for the point 0.4 of the way through.
            data = dataplayback.Goto((double)trackBar1.Value / 100);
            // The mark number is taken even when Goto returns no data.
            markNum = dataplayback.MarkNumber;
            if (data == null)
                return;
            toolTip1.Show(data.Time.ToString(), trackBar1);
        }

        /// <summary>
        /// 减速
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butDown_Click(object sender, EventArgs e)
        {
            wasplayback();
        }
        /// <summary>
        /// 加速
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butspeedup_Click(object sender, EventArgs e)
        {
            faultback();
        }

        private void butPlay_Click(object sender, EventArgs e)
        {
            
            Paly_OR_Stop();
        }

        /// <summary>
        /// 设置播放范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlayBackTypeBox_Click(object sender, EventArgs e)
        {
            PlayBackSetForm form;
            // The dialog is filled with the file's first and last marks and times.
            form = new PlayBackSetForm(dataplayback.FileStartMark,dataplayback.FileEndtMark,dataplayback.FileStartTime,dataplayback.FileEndTime);

            if(form.ShowDialog()!=DialogResult.OK)
            {
                return;
            }
            // The dialog decides whether the range is given as times or as marks.
            if(form.isTimeType)
            {
                dataplayback.GetPlayBackRange(form.StarTime,form.EndTime);
            }
            else
            {
                dataplayback.GetPlayBackRange(form.StartMark, form.EndMark);
            }
            // After the range is applied, playback restarts and the next tick publishes the new
            // start mark.
            isStart = true;
            butPlay.Image = Properties.Resources.PlayBack;
            dataplayback.Start();
        }

        #region IDisposable
        /// <summary>
        /// Frees the designer container, which holds toolTip2; toolTip1 is not added to it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The track bar runs from 0 to 100, matching the percentage set in setTrackBarValue; the
        /// form is borderless, kept on top and left out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataIOForm));
            this.butPlay = new Button();
            this.butspeedup = new Button();
            this.butClose = new Button();
            this.butspeed = new Button();
            this.labelTimeInfo = new Label();
            this.toolTip2 = new ToolTip(this.components);
            this.PlayBackTypeBox = new Button();
            this.trackBar1 = new MACTrackBar();
            this.SuspendLayout();
            // 
            // butPlay
            // 
            resources.ApplyResources(this.butPlay, "butPlay");
            this.butPlay.Image = Properties.Resources.PlayBack;
            this.butPlay.Name = "butPlay";
            this.toolTip2.SetToolTip(this.butPlay, resources.GetString("butPlay.ToolTip"));
            this.butPlay.UseVisualStyleBackColor = true;
            this.butPlay.Click += new EventHandler(this.butPlay_Click);
            // 
            // butspeedup
            // 
            resources.ApplyResources(this.butspeedup, "butspeedup");
            this.butspeedup.Image = Properties.Resources.SpeedUp;
            this.butspeedup.Name = "butspeedup";
            this.toolTip2.SetToolTip(this.butspeedup, resources.GetString("butspeedup.ToolTip"));
            this.butspeedup.UseVisualStyleBackColor = true;
            this.butspeedup.Click += new EventHandler(this.butspeedup_Click);
            // 
            // butClose
            // 
            resources.ApplyResources(this.butClose, "butClose");
            this.butClose.Image = Properties.Resources.CloseButton;
            this.butClose.Name = "butClose";
            this.toolTip2.SetToolTip(this.butClose, resources.GetString("butClose.ToolTip"));
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new EventHandler(this.butClose_Click);
            // 
            // butspeed
            // 
            resources.ApplyResources(this.butspeed, "butspeed");
            this.butspeed.Image = Properties.Resources.SpeedDown;
            this.butspeed.Name = "butspeed";
            this.toolTip2.SetToolTip(this.butspeed, resources.GetString("butspeed.ToolTip"));
            this.butspeed.UseVisualStyleBackColor = true;
            this.butspeed.Click += new EventHandler(this.butDown_Click);
            // 
            // labelTimeInfo
            // 
            resources.ApplyResources(this.labelTimeInfo, "labelTimeInfo");
            this.labelTimeInfo.BackColor = Color.Transparent;
            this.labelTimeInfo.ForeColor = Color.White;
            this.labelTimeInfo.Name = "labelTimeInfo";
            this.toolTip2.SetToolTip(this.labelTimeInfo, resources.GetString("labelTimeInfo.ToolTip"));
            // 
            // PlayBackTypeBox
            // 
            resources.ApplyResources(this.PlayBackTypeBox, "PlayBackTypeBox");
            this.PlayBackTypeBox.Image = Properties.Resources.Setting;
            this.PlayBackTypeBox.Name = "PlayBackTypeBox";
            this.toolTip2.SetToolTip(this.PlayBackTypeBox, resources.GetString("PlayBackTypeBox.ToolTip"));
            this.PlayBackTypeBox.UseVisualStyleBackColor = true;
            this.PlayBackTypeBox.Click += new EventHandler(this.PlayBackTypeBox_Click);
            // 
            // trackBar1
            // 
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.BackColor = Color.Transparent;
            this.trackBar1.BorderColor = Color.Transparent;
            this.trackBar1.ForeColor = Color.FromArgb(123, 125, 123);
            this.trackBar1.IndentHeight = 3;
            this.trackBar1.IndentWidth = 3;
            this.trackBar1.Maximum = 100;
            this.trackBar1.Minimum = 0;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.TextTickStyle = TickStyle.None;
            this.trackBar1.TickColor = Color.FromArgb(148, 146, 148);
            this.trackBar1.TickHeight = 4;
            this.trackBar1.TickStyle = TickStyle.None;
            this.toolTip2.SetToolTip(this.trackBar1, resources.GetString("trackBar1.ToolTip"));
            this.trackBar1.TrackerColor = Color.CornflowerBlue;
            this.trackBar1.TrackerSize = new Size(12, 12);
            this.trackBar1.TrackLineColor = Color.FromArgb(90, 93, 90);
            this.trackBar1.TrackLineHeight = 3;
            this.trackBar1.Value = 0;
            this.trackBar1.Scroll += new EventHandler(this.trackBar1_Scroll);
            // 
            // DataIOForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(81, 81, 81);
            this.Controls.Add(this.PlayBackTypeBox);
            this.Controls.Add(this.labelTimeInfo);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.butClose);
            this.Controls.Add(this.butspeed);
            this.Controls.Add(this.butPlay);
            this.Controls.Add(this.butspeedup);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DataIOForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTip2.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.TopMost = true;
            this.FormClosed += new FormClosedEventHandler(this.dataIOForm_FormClosed);
            this.MouseEnter += new EventHandler(this.DataIOForm_MouseEnter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
