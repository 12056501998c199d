/*
 * Keeps a rolling list of alarm messages raised by a survey info object, shows them newest first
 * in a grid, appends each one to a per-day text log and plays sounds for recent alarms. Four
 * parallel lists (time, content, type, color) share one index per alert. AddAlert appends to all
 * four and trims them to the newest 100, and RefreshAlert rebuilds the grid from them in reverse.
 * Row clicks and the clear buttons only whiten stored colors and then rebuild the grid. Picking a
 * pause length hides the window and blocks sound and auto-show until the timer tick shows it
 * again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HCollector.DataSturct;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using WindowsAPI;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// A dockable window that reacts to the survey object's AlarmChanged event; all alert state
    /// lives in the lists below.
    /// </summary>
    public class AlertInfo : DockContent
    {
        #region 字段

        /// <summary>
        /// Pause length in minutes parsed from the combo box text; multiplied out to milliseconds
        /// for the timer interval.
        /// </summary>
        public int alertTimerValue;
        /// <summary>
        /// List index of the last clicked row, where 0 is the oldest alert; derived by reversing
        /// the grid row index.
        /// </summary>
        private int deleteAlertIndex = 0;

        /// <summary>
        ///     SND_MEMORY | SND_NOSTOP | SND_NOWAIT
        /// </summary>
        private const int SoundFlags = 0x2014;

        #endregion

        #region 属性

        /// <summary>
        /// Background color per alert, aligned by index with AlertType, AlertTime and AlertContent;
        /// the clear actions set entries to white but never remove them.
        /// </summary>
        public List<Color> AlertColor { get; set; }

        public List<string> AlertType { get; set; }

        public List<string> AlertTime { get; set; }

        public List<string> AlertContent { get; set; }

        #endregion

        #region 变量

        /// <summary>
        /// Supplies AlarmTexts and Position to AddAlert and PlayAudioFile.
        /// </summary>
        private BaseSurveyInfo _info;
        /// <summary>
        /// True while a pause is running; AddAlert then neither starts a sound nor re-shows a
        /// hidden window.
        /// </summary>
        public bool AlertPause;
        /// <summary>
        /// False only while PlayAudioFile runs; the sound toggle button refuses to change while it
        /// is false.
        /// </summary>
        bool SoundFinished = true;
        /// <summary>
        /// User's sound switch, also cleared by PlayAudioFile while it runs so alarms arriving
        /// meanwhile start no second sound thread; it is set back to true when playback ends.
        /// </summary>
        bool PlaySound = true;
        #endregion

        #region 控件

        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridView1;
        private Button PlaySoundButton;
        private Button btnClearAll;
        private Button btnClearLatest;
        private Label label1;
        private ComboBox cbxTimerValue;
        private Panel panel1;
        private Label label2;
        private System.Windows.Forms.Timer alertTimer;
        private Button btnClearList;
        private Button btnSetting;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colContent;
        private DataGridViewTextBoxColumn colTime;

        #endregion

        #region 构造函数

        /// <summary>
        ///     报警监视器
        /// </summary>
        public AlertInfo(BaseSurveyInfo Info)
        {
            // Controls must exist before any handler below can touch the grid or timer.
            InitializeComponent();
            if (Info != null) _info = Info;
            // AddAlert reaches the grid only through Invoke, so the event can be raised off the UI
            // thread.
            _info.AlarmChanged += new EventHandler(AddAlert);
            // All four lists start empty and must grow and shrink together to stay index-aligned.
            AlertTime = new List<string>();
            AlertColor = new List<Color>();
            AlertType = new List<string>();
            AlertContent = new List<string>();
        }

        #endregion

        #region 事件

        /// <summary>
        ///     窗体载入时刷新报警列表
        /// </summary>
        private void DockContent_Load(object e, EventArgs i)
        {
            // Load runs AddAlert once to pick up alarm texts already present, which also appends
            // them to the lists and log file.
            AddAlert(this, new EventArgs());
            dataGridView1.ClearSelection();
        }

        /// <summary>
        ///     窗体关闭
        /// </summary>
        private void AlertInfo_FormClosing(object e, FormClosingEventArgs i)
        {
            // Stops a running pause timer so its tick cannot call Show on a closing window.
            alertTimer.Enabled = false;
        }

        /// <summary>
        ///     窗体关闭后取消报警订阅
        /// </summary>
        private void AlertInfo_FormClosed(object e, FormClosedEventArgs i)
        {
            // Removing a fresh delegate works because delegate equality compares target and
            // method, not the instance.
            _info.AlarmChanged -= new EventHandler(AddAlert);
        }

        /// <summary>
        ///     离开窗体时取消选中
        /// </summary>
        private void AlertInfo_Leave(object e, EventArgs i)
        {
            dataGridView1.ClearSelection();
        }

        /// <summary>
        ///     点击单元格后
        /// </summary>
        private void AlertInfo_CellMouseClick(object e, DataGridViewCellMouseEventArgs i)
        {
            // The grid lists newest first, so row r maps to list index Count-1-r; with 5 alerts,
            // row 0 gives index 4 and row 4 gives index 0.
            var Index = AlertTime.Count - 1;
            //获取选中行
            deleteAlertIndex = Index - i.RowIndex;
            // A header click has RowIndex -1, giving an index above the last one, so it is
            // ignored.
            if (deleteAlertIndex < 0 || deleteAlertIndex > Index) return;
            AlertColor[deleteAlertIndex] = Color.White;
            RefreshAlert();
            dataGridView1.ClearSelection();
        }

        #endregion

        #region 事件

        /// <summary>
        ///     增加一个报警项
        /// </summary>
        private void AddAlert(object e, EventArgs i)
        {
            // With no alarm array the method returns early, skipping the trim and auto-show as
            // well.
            if (_info.AlarmTexts == null)
                return;

            // Month and day are not zero-padded, so one log file per calendar day is named from
            // the local clock.
            string date = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString();
            // The log sits next to the current project file rather than in the application folder.
            string filepath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\alarm" + date + ".txt";

            // An empty array skips logging, sound and grid refresh, but the trim and auto-show
            // below still run.
            if (((string[])_info.AlarmTexts).Length != 0)
            {
                string[] AlarmTexts = (string[])_info.AlarmTexts;
                for (int index = 0; index < AlarmTexts.Length; index++)
                {
                    string item = AlarmTexts[index];
                    // Every alert in one batch takes the GPS time from Position, not the local
                    // clock used for the file name.
                    DateTime time = ((GPSInfo)_info.Position).Time;
                    string logText = (string)Units.ToDateTime(time) + "  " + item + "  \r\n";
                    AlertTime.Add((string)Units.ToDateTime(time));
                    AlertContent.Add(item);
                    // Type and color are derived from the text itself by matching resource
                    // strings.
                    AlertType.Add(GetSurveyInfoType(item));
                    AlertColor.Add(GetAlertColor(item));
                    // Log write failures are swallowed so the alert still reaches the lists and
                    // grid.
                    try
                    {
                        File.AppendAllText(filepath, logText);
                    }
                    catch
                    { }
                }

                if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.AlarmSound && PlaySound && !AlertPause)
                {
                    // A background thread lets playback run without holding up the event and will
                    // not keep the process alive; both cultures are copied from the UI culture so
                    // resource lookups in PlayAudioFile resolve to the same strings used here.
                    var thread = new Thread(PlayAudioFile)
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentUICulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                        IsBackground = true
                    };
                    thread.Start();
                }

                // Invoke waits for the UI thread to rebuild the grid; before the handle exists the
                // lists are filled but nothing is drawn.
                if (this.IsHandleCreated)
                    Invoke(new EventHandler(RefreshAlertView));
            }

            // Keeps only the newest 100 by cutting the oldest from the front of every list; with
            // 103 entries the first 3 are removed.
            int count = AlertTime.Count;
            if (count > 100)
            {
                AlertTime.RemoveRange(0, count - 100);
                AlertContent.RemoveRange(0, count - 100);
                AlertType.RemoveRange(0, count - 100);
                AlertColor.RemoveRange(0, count - 100);
            }

            // A hidden window reappears on new alarms unless a pause is active.
            if (IsHidden && !AlertPause && this.IsHandleCreated)
                Invoke(new EventHandler(ShowAlert));
        }

        /// <summary>
        /// 在界面线程中刷新报警信息
        /// </summary>
        private void RefreshAlertView(object e, EventArgs i)
        {
            RefreshAlert();
            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// 在界面线程中显示报警窗体
        /// </summary>
        private void ShowAlert(object e, EventArgs i)
        {
            Show();
        }

        /// <summary>
        /// 刷新报警信息
        /// </summary>
        private void RefreshAlert()
        {
            // The grid is rebuilt from scratch each time, so list contents and colors are the only
            // state that persists.
            dataGridView1.Rows.Clear();
            if (AlertContent.Count <= 0)
                return;

            int rowIndex = 0;
            // Walks the lists from newest to oldest while rowIndex counts up, putting the newest
            // alert in row 0.
            for (var alertIndex = AlertContent.Count - 1; alertIndex >= 0; alertIndex--)
            {
                var aliveDataGridViewRow = new DataGridViewRow();
                dataGridView1.Rows.Add(aliveDataGridViewRow);
                // Only the newest alert, row 0, gets the larger 12-point font. The row's style keeps the font
                // and measures and draws with it, so it stays undisposed.
                if (rowIndex == 0)
                {
                    dataGridView1.Rows[0].DefaultCellStyle.Font = new Font("微软雅黑", 12, FontStyle.Regular);
                }
                dataGridView1.Rows[rowIndex].DefaultCellStyle.BackColor = AlertColor[alertIndex];
                dataGridView1.Rows[rowIndex].Cells[0].Value = AlertType[alertIndex];
                dataGridView1.Rows[rowIndex].Cells[1].Value = AlertContent[alertIndex];
                dataGridView1.Rows[rowIndex].Cells[2].Value = AlertTime[alertIndex];
                rowIndex++;
            }
        }

        //按最近的报警播放提示音
        private void PlayAudioFile()
        {
            PlaySound = false;
            SoundFinished = false;

            // Reads the current AlarmTexts again and keeps at most the last five, newest first;
            // with 8 texts it takes indices 7 down to 3.
            string[] texts = (string[])_info.AlarmTexts;
            var latestAlarms = new List<string>();
            for (int index = texts.Length - 1; index >= 0 && index >= texts.Length - 5; index--)
            {
                latestAlarms.Add(texts[index]);
            }
            string[] AlarmTexts = latestAlarms.ToArray();

            // Each of the four blocks is an if/else chain, so at most one sound per block is
            // requested per call, the first match in the chain winning.
            if (Array.Exists(AlarmTexts, element => element == Properties.Resources.TcFwAVa2tf()))
                WinAPI.PlaySound(ReadSoundBytes(Properties.Resources.WLY4MSIdBl()), 0, SoundFlags);
            else if (Array.Exists(AlarmTexts, element => element == Properties.Resources.EgFwMDAygm()))
                WinAPI.PlaySound(ReadSoundBytes(Properties.Resources.FgM4lYOGah()), 0, SoundFlags);
            else if (Array.Exists(AlarmTexts, element => element == Properties.Resources.r4ZwledBR5()))
                WinAPI.PlaySound(ReadSoundBytes(Properties.Resources.fYA4ngYnqT()), 0, SoundFlags);

            // Second block, checked independently of the first.
            if (Array.Exists(AlarmTexts, element => element == Properties.Resources.Ym8woVBEg1()))
                WinAPI.PlaySound(ReadSoundBytes(Properties.Resources.gXM4E5n6fO()), 0, SoundFlags);
            else if (Array.Exists(AlarmTexts, element => element == Properties.Resources.P71wVF85Pw()))
                WinAPI.PlaySound(ReadSoundBytes(Properties.Resources.kCW4Yb5FKF()), 0, SoundFlags);
            else if (Array.Exists(AlarmTexts, element => element == Properties.Resources.BppwEocISG()))
                WinAPI.PlaySound(ReadSoundBytes(Properties.Resources.zmo4T2C2nc()), 0, SoundFlags);

            // Third block, also independent.
            if (Array.Exists(AlarmTexts, element => element == Properties.Resources.J5PwC7ks3F()))
                WinAPI.PlaySound(ReadSoundBytes(Properties.Resources.d584b6H1tE()), 0, SoundFlags);
            else if (Array.Exists(AlarmTexts, element => element == Properties.Resources.KeWwhmlrgy()))
                WinAPI.PlaySound(ReadSoundBytes(Properties.Resources.iir4U9VpJd()), 0, SoundFlags);
            else if (Array.Exists(AlarmTexts, element => element == Properties.Resources.XeTwSmyqvN()))
                WinAPI.PlaySound(ReadSoundBytes(Properties.Resources.YNf4Q7FNcT()), 0, SoundFlags);

            // Fourth block has only two candidate texts.
            if (Array.Exists(AlarmTexts, element => element == Properties.Resources.FoiwP5g1Wu()))
                WinAPI.PlaySound(ReadSoundBytes(Properties.Resources.Fjh4oxEw5R()), 0, SoundFlags);
            else if (Array.Exists(AlarmTexts, element => element == Properties.Resources.HKDwYe1TBY()))
                WinAPI.PlaySound(ReadSoundBytes(Properties.Resources.CIM4AoFMB4()), 0, SoundFlags);

            // Reset after all blocks, re-enabling new sound threads and the toggle button.
            PlaySound = true;
            SoundFinished = true;
        }

        /// <summary>
        /// 读取音频资源
        /// </summary>
        private byte[] ReadSoundBytes(UnmanagedMemoryStream stream)
        {
            // Copies the whole resource stream into memory because the sound call is given a byte
            // buffer, not a file.
            var bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            return bytes;
        }

        /// <summary>
        /// 报警类型
        /// </summary>
        private string GetSurveyInfoType(string item)
        {
            // Each triple of texts here maps to one type label, matching the first three sound
            // blocks; any other text, including the fourth block's, gets the fallback label.
            if (string.Equals(item, Properties.Resources.Ym8woVBEg1())
                || string.Equals(item, Properties.Resources.P71wVF85Pw())
                || string.Equals(item, Properties.Resources.BppwEocISG()))
                return Properties.Resources.nNlwee6Rem();
            if (string.Equals(item, Properties.Resources.TcFwAVa2tf())
                || string.Equals(item, Properties.Resources.EgFwMDAygm())
                || string.Equals(item, Properties.Resources.r4ZwledBR5()))
                return Properties.Resources.MhwwUUotty();
            if (string.Equals(item, Properties.Resources.J5PwC7ks3F())
                || string.Equals(item, Properties.Resources.KeWwhmlrgy())
                || string.Equals(item, Properties.Resources.XeTwSmyqvN()))
                return Properties.Resources.uDfwFugSt0();
            return Properties.Resources.dWkwQLMrKH();
        }

        /// <summary>
        /// 报警颜色
        /// </summary>
        private Color GetAlertColor(string item)
        {
            // Colors follow each triple's position: the first text of each type is red, the second
            // yellow, the third light sky blue.
            if (string.Equals(item, Properties.Resources.TcFwAVa2tf())
                || string.Equals(item, Properties.Resources.Ym8woVBEg1())
                || string.Equals(item, Properties.Resources.J5PwC7ks3F()))
                return Color.Red;
            if (string.Equals(item, Properties.Resources.EgFwMDAygm())
                || string.Equals(item, Properties.Resources.P71wVF85Pw())
                || string.Equals(item, Properties.Resources.KeWwhmlrgy()))
                return Color.Yellow;
            if (string.Equals(item, Properties.Resources.r4ZwledBR5())
                || string.Equals(item, Properties.Resources.BppwEocISG())
                || string.Equals(item, Properties.Resources.XeTwSmyqvN()))
                return Color.LightSkyBlue;
            // Texts outside the nine listed fall back to red.
            return Color.Red;
        }

        /// <summary>
        /// 清除所有报警的颜色
        /// </summary>
        private void btnClearAll_Click(object e, EventArgs i)
        {
            // Entries are kept; only their colors turn white.
            for (int index = AlertColor.Count - 1; index >= 0; index--)
            {
                AlertColor[index] = Color.White;
            }
            RefreshAlert();
            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// 清除最新报警的颜色
        /// </summary>
        private void btnClearLatest_Click(object e, EventArgs i)
        {
            // The latest alert is the last list entry, shown in grid row 0.
            if (AlertColor.Count > 0)
            {
                AlertColor[AlertColor.Count - 1] = Color.White;
                RefreshAlert();
            }
            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// 清空报警列表
        /// </summary>
        private void btnClearList_Click(object e, EventArgs i)
        {
            // All four lists are cleared together so their indices stay aligned.
            AlertTime.Clear();
            AlertContent.Clear();
            AlertType.Clear();
            AlertColor.Clear();
            RefreshAlert();
            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// 报警参数设置
        /// </summary>
        private void btnSetting_Click(object e, EventArgs i)
        {
            // Opens the settings dialog modally; nothing here is refreshed afterward.
            new AlertParasSetting().ShowDialog();
        }

        /// <summary>
        /// 报警声音开关
        /// </summary>
        private void TimerStatusButton_Click_1(object e, EventArgs i)
        {
            // Blocked during playback because PlayAudioFile sets PlaySound back to true when it
            // finishes, which would override a toggle made meanwhile.
            if (!SoundFinished)
            {
                MessageBox.Show(Properties.Resources.SoundPlayingText());
                return;
            }
            // Flips the switch; text and image follow the new value.
            PlaySound = (PlaySound ? false : true);
            PlaySoundButton.Text = PlaySound ? Properties.Resources.SoundOnText():Properties.Resources.SoundOffText();
            PlaySoundButton.Image = PlaySound ? Properties.Resources.SoundOnImage() : Properties.Resources.SoundOffImage();
        }

        /// <summary>
        /// 选择暂停时长，暂停报警并隐藏窗体
        /// </summary>
        private void cbxTimerValue_SelectedIndexChanged(object e, EventArgs i)
        {
            // Items come from resources and are read as whole minutes; choosing 5 gives an
            // interval of 300000 ms.
            alertTimerValue = int.Parse(cbxTimerValue.Text);
            alertTimer.Enabled = true;
            alertTimer.Interval = alertTimerValue * 60 * 1000;
            alertTimer.Start();
            // Pausing suppresses sound and auto-show until alertTimer_Tick clears it.
            AlertPause = true;
            alertTimer.Tick += new EventHandler(alertTimer_Tick);
            Hide();
        }

        /// <summary>
        /// 暂停结束，恢复报警
        /// </summary>
        private void alertTimer_Tick(object e, EventArgs i)
        {
            // Disabling the timer on its first tick makes the pause fire once.
            alertTimer.Enabled = false;
            AlertPause = false;
            Show();
        }

        #endregion
        #region IDisposable 支持
        /// <summary>
        ///     释放此窗体使用的所有资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the pause timer, so disposing it also stops any pending tick.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计

        /// <summary>
        /// Builds a read-only, full-row-select grid with three fill columns weighted 40, the
        /// default 100 and 60, plus the buttons and pause combo box, and wires every handler above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertInfo));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.colType = new DataGridViewTextBoxColumn();
            this.colContent = new DataGridViewTextBoxColumn();
            this.colTime = new DataGridViewTextBoxColumn();
            this.PlaySoundButton = new Button();
            this.btnClearAll = new Button();
            this.btnClearLatest = new Button();
            this.label1 = new Label();
            this.cbxTimerValue = new ComboBox();
            this.panel1 = new Panel();
            this.btnSetting = new Button();
            this.btnClearList = new Button();
            this.label2 = new Label();
            this.alertTimer = new System.Windows.Forms.Timer(this.components);
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.colType,
            this.colContent,
            this.colTime});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle4.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.CellMouseClick += new DataGridViewCellMouseEventHandler(this.AlertInfo_CellMouseClick);
            // 
            // colType
            // 
            this.colType.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colType.DefaultCellStyle = dataGridViewCellStyle5;
            this.colType.FillWeight = 40F;
            resources.ApplyResources(this.colType, "colType");
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            // 
            // colContent
            // 
            this.colContent.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = Color.White;
            this.colContent.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colContent, "colContent");
            this.colContent.Name = "colContent";
            this.colContent.ReadOnly = true;
            // 
            // colTime
            // 
            this.colTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colTime.DefaultCellStyle = dataGridViewCellStyle7;
            this.colTime.FillWeight = 60F;
            resources.ApplyResources(this.colTime, "colTime");
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            // 
            // PlaySoundButton
            // 
            resources.ApplyResources(this.PlaySoundButton, "PlaySoundButton");
            this.PlaySoundButton.BackColor = Color.Transparent;
            this.PlaySoundButton.ForeColor = SystemColors.MenuText;
            this.PlaySoundButton.Image = Properties.Resources.SoundOnImage();
            this.PlaySoundButton.Name = "PlaySoundButton";
            this.PlaySoundButton.UseVisualStyleBackColor = false;
            this.PlaySoundButton.Click += new EventHandler(this.TimerStatusButton_Click_1);
            // 
            // btnClearAll
            // 
            resources.ApplyResources(this.btnClearAll, "btnClearAll");
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new EventHandler(this.btnClearAll_Click);
            // 
            // btnClearLatest
            // 
            resources.ApplyResources(this.btnClearLatest, "btnClearLatest");
            this.btnClearLatest.Name = "btnClearLatest";
            this.btnClearLatest.UseVisualStyleBackColor = true;
            this.btnClearLatest.Click += new EventHandler(this.btnClearLatest_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbxTimerValue
            // 
            resources.ApplyResources(this.cbxTimerValue, "cbxTimerValue");
            this.cbxTimerValue.FormattingEnabled = true;
            this.cbxTimerValue.Items.AddRange(new object[] {
            resources.GetString("cbxTimerValue.Items"),
            resources.GetString("cbxTimerValue.Items1"),
            resources.GetString("cbxTimerValue.Items2"),
            resources.GetString("cbxTimerValue.Items3")});
            this.cbxTimerValue.Name = "cbxTimerValue";
            this.cbxTimerValue.SelectedIndexChanged += new EventHandler(this.cbxTimerValue_SelectedIndexChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnSetting);
            this.panel1.Controls.Add(this.btnClearList);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Controls.Add(this.PlaySoundButton);
            this.panel1.Controls.Add(this.btnClearLatest);
            this.panel1.Controls.Add(this.btnClearAll);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbxTimerValue);
            this.panel1.Name = "panel1";
            // 
            // btnSetting
            // 
            resources.ApplyResources(this.btnSetting, "btnSetting");
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new EventHandler(this.btnSetting_Click);
            // 
            // btnClearList
            // 
            resources.ApplyResources(this.btnClearList, "btnClearList");
            this.btnClearList.Name = "btnClearList";
            this.btnClearList.UseVisualStyleBackColor = true;
            this.btnClearList.Click += new EventHandler(this.btnClearList_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // AlertInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlertInfo";
            this.FormClosing += new FormClosingEventHandler(this.AlertInfo_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.AlertInfo_FormClosed);
            this.Load += new EventHandler(this.DockContent_Load);
            this.Leave += new EventHandler(this.AlertInfo_Leave);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
