/*
 * Hosts a borderless, always-on-top control window for playing back sounder data from one path
 * through a `SounderPlayback` object. The constructor starts playback and hooks the player's tick
 * and end events. Each tick updates the 0–100 slider and percent label, then forwards the
 * `WaveData` to `PlayBackTickDF` subscribers. Two flags pass state from UI handlers to the next
 * tick: `isPlayTime` (set by a slider drag) and `isStartRange` (set after a range is chosen).
 * Closing the form ends the player and sets `_video` to null, so callbacks that check for null
 * return early.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using XComponent.SliderBar;
using SounerDataIO._2.DataPlayback;
using SounerDataIO._3.Forms;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.Controls;

namespace SounerDataIO._3.DFForms
{
    public partial class DFDataIOForm : SkinForm
    {
        public delegate void MarkChenged(int MarkNum);
        // 更改数据流标号委托和事件
        public event MarkChenged MarkNumChanged;

        // 控制时间或数据流回调
        public delegate void PlayBackTickHandlerDF(WaveData dataH,bool isFlag);
        /// <summary>
        /// Raised on every player tick. The flag is true only for the first tick after the user
        /// drags the slider.
        /// </summary>
        public event PlayBackTickHandlerDF PlayBackTickDF;

        private SounderPlayback _video;            // 回放对象
        private string _sounderDataPath;            // 数据路径
        private ToolTip timeToolTip = new ToolTip();
        /// <summary>
        /// 标记号数度
        /// </summary>
        private int _speed = 1;
        /// <summary>
        /// 倍速
        /// </summary>
        private double _speedb = 1;

        /// <summary>
        /// Reads and writes `_speed`, not `_markNum`. `_speed` takes the player's `MarkNumber`
        /// after a seek and is reset to 1 when playback ends.
        /// </summary>
        public int MarkNumber
        {
            get { return _speed; }
            set { _speed = value; }
        }

        private int _markNum = -1;
        public int StartMarkNum
        {
            get { return _markNum; }

            // Raises `MarkNumChanged` on every assignment, even when the value is unchanged, so
            // callers assign it only when needed.
            set
            {
                _markNum = value;
                if (MarkNumChanged != null)
                    MarkNumChanged(_markNum);
            }
        }
        /// <summary>
        /// 回放数据路径
        /// </summary>
        public string FilePath
        {
            get { return _sounderDataPath; }
        }

        /// <summary>
        /// 回访窗口
        /// </summary>
        /// <param name="path">声呐数据路径</param>
        public DFDataIOForm(string path):base()
        {
            InitializeComponent();

            _sounderDataPath = path;
            _video = new SounderPlayback(_sounderDataPath);
            _video.Start();
            _video.GetFilInfo();
            _video.PlaybackDataTick += new SounderPlayback.PlaybackDataTickHandler(PlaybackVdioDataTick);
            _video.PlaybackEnd += new SounderPlayback.PlaybackEventHandler(PlaybackVdioEnd);
            // Both tooltips show the same speed factor, which starts at 1.
            toolTip1.SetToolTip(FastButton, Properties.Resources.PlayF_3x + _speedb.ToString());
            toolTip1.SetToolTip(SlowButton, Properties.Resources.PlayB_3x + _speedb.ToString());
        }
        /// <summary>
        /// 回调读取数据
        /// </summary>
        private void PlaybackVdioDataTick(WaveData o)
        {
            // After a new range is chosen, the first tick publishes the start mark
            // unconditionally. After that, it is republished only when it differs.
            if (isStartRange)
            {
                StartMarkNum = _video.startmarkNumber;
                isStartRange = false;
            }
            else if (StartMarkNum != _video.startmarkNumber)
                StartMarkNum = _video.startmarkNumber;

            if (_video == null)
                return;

            // Refreshes the slider and label from the player's current position before subscribers
            // see the data.
            InitPlaybackVedio(_video.CurrentPosition);
            PlayBackTickHandlerDF handler = PlayBackTickDF;
            if (handler != null)
                handler(o, isPlayTime);
            // Cleared here so only the first tick after a seek is flagged.
            isPlayTime = false;
        }
        /// <summary>
        /// 当前播放数据结束
        /// </summary>
        private void PlaybackVdioEnd()
        {
            if (_video == null)
                return;

            // A `TotalCount` of 0 means there is nothing to play, so the time text is shown
            // instead of the end text.
            if (_video.TotalCount == 0)
            {
                PercentLable.Text = Properties.Resources.PlayBackTime;
            }
            else
            {
                if (MarkNumChanged != null)
                {
                    // Resets `_speed` to 1 and reports that value through `MarkNumChanged`.
                    _speed = 1;
                    MarkNumChanged(_speed);
                }
                PercentLable.Text = Properties.Resources.PlayBackEnd;
            }

            PlayerButton.Image = Properties.Resources.ButtonPlay_Normal;
        }
        /// <summary>
        /// 更新播放进度
        /// </summary>
        /// <param name="o">当前位置</param>
        private void InitPlaybackVedio(int o)
        {
            if (_video == null)
                return;

            if (_video.TotalCount == 0)
                return;

            // A position of -1 shows the time text and leaves the slider where it is.
            if (o == -1)
            {
                PercentLable.Text = Properties.Resources.PlayBackTime;
                return;
            }
            // Integer division truncates the percentage, for example position 250 of 1000 gives
            // 25, and 999 of 1000 gives 99.
            trackBar1.Value = o * 100 / _video.TotalCount;
            PercentLable.Text = trackBar1.Value.ToString() + "%";
        }

        private void MarkNumTB_MouseEnter(object sender, EventArgs e)
        {
            // The designer wires the form's `MouseEnter` event to this handler, so hovering over
            // the window gives it focus.
            this.Focus();
        }

        private void DataIOForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_video != null)
                _video.End();
            // Dropping the reference makes later tick or end callbacks return at their null
            // checks.
            _video = null;
        }

        /// <summary>
        /// 播放或暂停
        /// </summary>
        private void ButtonPlayClick(object sender, EventArgs e)
        {
            if (_video == null)
                return;

            // A single button toggles play and pause. The image shows the action that the next
            // click will take.
            if (_video.Status == PlaybackStatus.IsPlaying)
            {
                _video.Stop();
                PlayerButton.Image = Properties.Resources.ButtonPlay_Normal;
                return;
            }

            if (_video.Start())
            {
                PlayerButton.Image = Properties.Resources.ButtonStop_Normal;
            }
            else
            {
                // If `Start` fails, the user is told, the player is stopped, and the button goes
                // back to the play image.
                MessageBox.Show(Properties.Resources.PlayBackStartFail);
                _video.Stop();
                PlayerButton.Image = Properties.Resources.ButtonPlay_Normal;
            }
        }
        /// <summary>
        /// 慢放
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (_video == null)
                return;
            _video.SpeedDown();
            // `_speedb` is the reciprocal of the player's `Speed`. For example, a `Speed` of 0.5
            // shows 2, and a `Speed` of 4 shows 0.25.
            _speedb =  1.0 / this._video.Speed;
            toolTip1.SetToolTip(FastButton, Properties.Resources.PlayF_3x + _speedb.ToString());
            toolTip1.SetToolTip(SlowButton, Properties.Resources.PlayB_3x + _speedb.ToString());
        }
        /// <summary>
        /// 快放
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (_video == null)
                return;
            _video.SpeedUp();
            _speedb = 1.0 / this._video.Speed;
            toolTip1.SetToolTip(FastButton, Properties.Resources.PlayF_3x + _speedb.ToString());
            toolTip1.SetToolTip(SlowButton, Properties.Resources.PlayB_3x + _speedb.ToString());
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            if (_video == null)
                return;

            this.Close();
        }

        private bool isPlayTime = false;
        private bool isStartRange = false;
        /// <summary>
        /// 进度条滑动
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            if (_video == null)
                return;

            if (_video.TotalCount == 0)
            {
                PercentLable.Text = Properties.Resources.PlayBackTime;
                return;
            }

            // Tells the next tick that its data follows a user seek.
            isPlayTime = true;
            PercentLable.Text = trackBar1.Value.ToString() + "%";
            // `Goto` takes a fraction of the file. Slider 40 becomes 0.4. Dividing by 100.0 avoids
            // integer division, which would give 0 for every value below 100.
            WaveData o = _video.Goto(trackBar1.Value / 100.0);
            // Runs before the null check, so `_speed` follows the player even when `Goto` returns
            // no data.
            _speed = _video.MarkNumber;
            if (o == null)
                return;

            // Shows the time of the record that the seek landed on, next to the slider.
            timeToolTip.Show(o.Time.ToString(), trackBar1);
        }

        private void PlaybackRanger_Click(object sender, EventArgs e)
        {
            PlayBackSetForm bForm = new PlayBackSetForm(_video.FileStartMark, _video.FileEndtMark, _video.FileStartTime, _video.FileEndTime);
            bForm.ShowDialog();
            if (bForm.DialogResult != DialogResult.OK)
                return;

            // The dialog's mode picks which overload sets the range: by start and end time, or by
            // start and end mark.
            if (bForm.isTimeType)
                _video.GetPlayBackRange(bForm.StarTime, bForm.EndTime);
            else
                _video.GetPlayBackRange(bForm.StartMark, bForm.EndMark);

            // Makes the next tick publish the new start mark. The stop image is shown because
            // playback restarts immediately.
            isStartRange = true;
            PlayerButton.Image = Properties.Resources.ButtonStop_Normal;
            _video.Start();
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
