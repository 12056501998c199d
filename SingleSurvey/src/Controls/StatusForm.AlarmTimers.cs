/*
 * Drives a status panel that shows survey position, heading, attitude and speed readings, and
 * routes alarms into a shared alarm window. Survey info events push new values into the display
 * controls as they arrive. On every tick, timer1 re-reads the position, blanks the local
 * coordinates when they go stale and sets the device-connected flag from the heading. Two speed
 * timers recolour the speed readouts against configured ranges, using UserSetValue flags and a
 * shared tick counter. Alarm texts pass through DisplayMessage to AddAlarmMessage, which appends
 * to one AlarmForm shared by all instances and logs each line to the project's .set file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HCollector;
using HCollector.Controls;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using Collector;
using System.Threading;
using SingleSurveyLib;
using SurveyLib;
using HCameraFuction;


namespace SingleSurvey.Controls
{
    public partial class StatusForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// The subscriptions run inside a try whose empty catch drops any exception. A failure part
        /// way through leaves the later handlers unsubscribed and timer1 off until OnLoad enables
        /// it.
        /// </summary>
        public StatusForm()
        {
            InitializeComponent();
            try
            {
                // Subscribing here means Scaled is never null, so ScaleChangedMethod takes its
                // branch unless it is already raising Scaled.
                this.Scaled += this.ScaleChangedMethod;
                SurveySystem.SurveyInfo.PositionChanged += new EventHandler(SurveyInfo_PositionChanged);
                SurveySystem.SurveyInfo.HeadingChanged += new EventHandler(SurveyInfo_HeadingChanged);
                SurveySystem.SurveyInfo.RPHChanged += new EventHandler(SurveyInfo_RPHChanged);
                SurveySystem.SurveyInfo.AlarmChanged += new EventHandler(SurveyInfoAlarm_AlarmChanged);
                // The sounder handler is attached only when the survey info is a SingleSurveyInfo,
                // and that is what lets the handler cast without checking.
                SingleSurveyInfo info = SurveySystem.SurveyInfo as SingleSurveyInfo;
                if (info != null)
                    info.SingleSounderChanged += SurveyInfo_SingleSounderChanged;
                timer1.Enabled = true;
            }
            catch
            {
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Opacity runs from 0 to 1, so the slider gets a percentage: an opacity of 0.8 gives
            // 80.
            this.trackBar1.Value = (int)(this.Opacity * 100);
            //加载报警灯贴图
            pictureBox1.Image = global::SingleSurvey.Properties.Resources.报警上;
            // The three alarm lights start on their normal images; DisplayMessage later switches
            // the top, middle or bottom one to its 无 image for the GPS source named in an alarm.
            pictureBox2.Image = global::SingleSurvey.Properties.Resources.报警中;
            pictureBox3.Image = global::SingleSurvey.Properties.Resources.报警下;
            // Enabling timer1 again covers the case where the constructor's try failed before
            // reaching its own enable.
            timer1.Enabled = true;
        }
        void SurveyInfo_SingleSounderChanged(object sender, EventArgs e)
        {
            // Both colours go back to lime on each sounder or heading update, until the next speed
            // timer tick recolours them from the configured ranges.
            this.skinStatusShow1.Vaule2Color = Color.Lime;
            this.skinStatusShow1.VauleColor = Color.Lime;
            // The direct cast holds because the constructor subscribes this handler only when the
            // survey info is a SingleSurveyInfo.
            this.skinStatusShow2.Data = ((SingleSurveyInfo)SurveySystem.SurveyInfo).SingleSounder;
        }
        void SurveyInfo_HeadingChanged(object sender, EventArgs e)
        {
            this.skinStatusShow1.Vaule2Color = Color.Lime;
            this.skinStatusShow1.VauleColor = Color.Lime;
            this.skinStatusShow1.Data = (SurveySystem.SurveyInfo as BaseSurveyInfo).Heading;
        }
        void SurveyInfo_RPHChanged(object sender, EventArgs e)
        {
            // A null or empty ValueCmd shows the heading-closed image, while any command text
            // shows the red image through SetImage index 2. The roll image is set to closed in
            // both cases.
            RPHInfo info = (SurveySystem.SurveyInfo as BaseSurveyInfo).RPH;
            //航向
            if (string.IsNullOrEmpty(info.ValueCmd))
            {
                this.skinStatusShow4.Vaule2Image = global::SingleSurvey.Properties.Resources.航向关闭;
            }
            else
            {
                SetImage(SkinStatusShow.PictureValueColor.RED, 2);
            }
            this.skinStatusShow3.Vaule2Image = global::SingleSurvey.Properties.Resources.横滚关闭;
        }
        private void SurveyInfoAlarm_AlarmChanged(object sender, EventArgs e)
        {
            //报警代码
            string[] strings = (SurveySystem.SurveyInfo as BaseSurveyInfo).AlarmTexts;
            // DisplayMessage uses only the first alarm text and ignores an empty array.
            DisplayMessage(strings);
        }
        void SurveyInfo_PositionChanged(object sender, EventArgs e)
        {
            // Pushes the same fields as imgAbs except the position error, which only the timer
            // path fills.
            CoordConvert Point = (SurveySystem.SurveyInfo as BaseSurveyInfo).Position;
            DateTime dt = DateTime.Now;
            // Stamped with the local clock at arrival, not with a time carried by the position.
            this.skinStatusShow7.Time = Units.ToDateTime(dt);
            this.skinStatusShow8.Data = Point.SplitX;
            this.skinStatusShow9.Data = Point.SplitY;
            this.skinStatusShow10.Data = Point.Heading;
            this.skinStatusShow12.Data = Point.AzimuthOffset();
            this.skinStatusShow13.Data = Point.LocalX;
            this.skinStatusShow14.Data = Point.LocalY;
        }
        #region 统一变色方案

        /// <summary>
        /// 当值过大或者过小时，用图片标识出来
        /// </summary>
        private void SetImage(SkinStatusShow.PictureValueColor pic, int Index)
        {
            // Index 0 sets skinStatusShow1.Image, index 2 sets skinStatusShow4.Vaule2Image, and
            // any other index changes nothing. The neutral image is set first, so a colour other
            // than blue, red or yellow leaves the control on it.
            switch (Index)
            {
                case 0:
                    this.skinStatusShow1.Image = global::SingleSurvey.Properties.Resources.航向横坐标底图s;
                    switch (pic)
                    {
                        case SkinStatusShow.PictureValueColor.BLUE:
                            this.skinStatusShow1.Image = global::SingleSurvey.Properties.Resources.航向横坐标底图蓝;
                            break;
                        case SkinStatusShow.PictureValueColor.RED:
                            this.skinStatusShow1.Image = global::SingleSurvey.Properties.Resources.航向横坐标底图红;
                            break;
                        case SkinStatusShow.PictureValueColor.YELLOW:
                            this.skinStatusShow1.Image = global::SingleSurvey.Properties.Resources.航向横坐标底图黄;
                            break;
                    }
                    break;
                case 2:
                    this.skinStatusShow4.Vaule2Image = global::SingleSurvey.Properties.Resources.RPH航向;
                    switch (pic)
                    {
                        case SkinStatusShow.PictureValueColor.BLUE:
                            this.skinStatusShow4.Vaule2Image = global::SingleSurvey.Properties.Resources.RPH航向蓝;
                            break;
                        case SkinStatusShow.PictureValueColor.RED:
                            this.skinStatusShow4.Vaule2Image = global::SingleSurvey.Properties.Resources.RPH航向红;
                            break;
                        case SkinStatusShow.PictureValueColor.YELLOW:
                            this.skinStatusShow4.Vaule2Image = global::SingleSurvey.Properties.Resources.RPH航向黄;
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
        public event ScaleChangedHandle Scaled;
        public delegate void ScaleChangedHandle(object sender, int Scale);
        /// <summary>
        /// True only while ScaleChangedMethod is raising Scaled.
        /// </summary>
        bool scaling = false;
        /// <summary>
        /// Grows the form's height by the absolute scale, then raises Scaled again with the same
        /// arguments; for example, Scale -20 on a 300-pixel-high form gives 320. The flag makes the
        /// nested call back into this subscriber return at once instead of growing the form again,
        /// and the finally clears it even if a subscriber throws.
        /// </summary>
        void ScaleChangedMethod(object sender, int Scale)
        {
            if (this.Scaled != null && !scaling)
            {
                this.Size = new Size(this.Size.Width, this.Size.Height + Math.Abs(Scale));

                scaling = true;
                try { this.Scaled(sender, Scale); }
                finally { scaling = false; }
            }
        }

        /// <summary>
        /// 显示报警信息
        /// </summary>
        void DisplayMessage(string[] Content)
        {
            // Expects a non-null array; an empty one logs nothing and leaves the lights unchanged.
            if (Content.Length == 0) return;
            // The logged line is the local time, three spaces and the first alarm text, ending in
            // a CRLF so each alarm sits on its own line in the window and in the .set entry.
            AddAlarmMessage(Units.ToDateTime(DateTime.Now) + "   " + Content[0] + "\r\n", true);
            // Exact text matches pick the light: 气垫船GPS switches the top one, 陆地GPS the middle and
            // 参考站GPS the bottom to their 无 images. Any other text is logged with no light change.
            switch (Content[0])
            {
                case "气垫船GPS":
                    pictureBox1.Image = global::SingleSurvey.Properties.Resources.报警上无;
                    break;
                case "陆地GPS":
                    pictureBox2.Image = global::SingleSurvey.Properties.Resources.报警中无;
                    break;
                case "参考站GPS":
                    pictureBox3.Image = global::SingleSurvey.Properties.Resources.报警下无;
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Shared by all StatusForm instances and set by the alarm button or the first alarm.
        /// </summary>
        static AlarmForm buttonclick = null;
        /// <summary>
        /// Set by ThreadAlarmSound during its 4000 ms window, so overlapping calls do not start a
        /// second sound.
        /// </summary>
        bool isalarm = false;
        /// <summary>
        /// Marshals itself onto the UI thread, makes or reuses the shared AlarmForm and shows it
        /// owned by this form. It then appends the line and records it in the project's .set file.
        /// </summary>
        public void AddAlarmMessage(string MessageStr, bool isfalurelarm)
        {
            // An empty message is dropped before any window is created or file touched.
            if (MessageStr == "")
                return;
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the call, and the return keeps the
                // calling thread off the controls.
                this.Invoke(new Action<string, bool>(AddAlarmMessage), new object[] { MessageStr, isfalurelarm });
                return;
            }
            AlarmForm form = StatusForm.buttonclick;
            // Until the button has made the shared window, the first call makes it and stores it.
            if (form == null) form = StatusForm.buttonclick = new AlarmForm();

            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(show), new object[] { form, EventArgs.Empty });
            }
            else
            {
                // Owning the window keeps it above this form, and Show on an already visible
                // window leaves it shown, so repeated alarms reuse one window.
                form.Owner = this;
                form.Show();
            }
            form.WarningText.AppendText(MessageStr);
            // The settings file sits in the project folder and takes the folder's own name: a
            // project folder named Survey1 gives Survey1.set inside it.
            string strFile = HiMaxSys.CurrentProjectPath + "\\" + System.IO.Path.GetFileName(HiMaxSys.CurrentProjectPath) + ".set";
            if (System.IO.File.Exists(strFile) == false)
            {
                // A missing file is created with the alarm section and a zero count, so the read
                // below finds Cnt.
                StreamWriter ReadFile = File.CreateText(strFile);
                ReadFile.WriteLine("[报警信息]");
                ReadFile.WriteLine("Cnt=0");
                ReadFile.Flush();
                ReadFile.Close();
            }
            // Once the window holds more than 60 lines, the oldest 30 are removed; 61 lines leave
            // 31. Assigning Lines replaces the box's whole text.
            if (form.WarningText.Lines.Length > 60)
            {
                List<string> Formlines = new List<string>(form.WarningText.Lines);
                Formlines.RemoveRange(0, 30);
                form.WarningText.Lines = Formlines.ToArray();
            }
            ReaderIniFile FileRead = new ReaderIniFile(strFile);
            // int.Parse throws on a non-numeric Cnt, which leaves the message in the window but
            // unlogged.
            int Cnt = int.Parse(FileRead.ReadString("报警信息", "Cnt", "0")) + 1;
            // The count wraps from 101 back to 49. Keys S1 to S100 fill once, then only S49 to
            // S100 are overwritten in turn, so S1 to S48 keep the first pass.
            if (Cnt > 100) Cnt = 49;
            FileRead.WriteString("报警信息", "Cnt", Cnt.ToString());
            // Each alarm takes the next S key; the count is written first, so a failure here still
            // advances it.
            FileRead.WriteString("报警信息", "S" + Cnt.ToString(), MessageStr);
        }


        /// <summary>
        /// 报警声音
        /// </summary>
        void ThreadAlarmSound(object obj)
        {
            // TickCount is in milliseconds, and the difference stays correct across its wraparound
            // because int subtraction wraps by default.
            int time = Environment.TickCount;
            while (Environment.TickCount - time < 4000)
            {
                // Only one sound starts per call: after the first pass the flag stays true, so the
                // loop waits out the rest of the 4000 ms before clearing it. A call that finds the
                // flag already set plays nothing, yet still clears it when its own 4000 ms end.
                if (isalarm == false)
                {
                    isalarm = true;
                    System.Media.SoundPlayer sp = new System.Media.SoundPlayer(new Path_Include_File().SingleSurveyInfoAlarm);
                    sp.Load();
                    // Play returns at once and plays on another thread; the 2000 ms sleep counts
                    // toward the 4000 ms window.
                    sp.Play();
                    Thread.Sleep(2000);
                }
            }
            isalarm = false;
        }


        private void show(object obj, EventArgs e)
        {

            // obj must be an AlarmForm, as passed by the EventHandler invoke in AddAlarmMessage.
            AlarmForm form = (AlarmForm)obj;
            //避免多个窗口重叠
            form.Owner = this;
            form.Show();
        }
        private void btnAlarmForm_Click(object sender, EventArgs e)
        {
            // Toggles the shared window: a visible one is hidden, otherwise it is created if
            // needed and shown owned by this form. Hiding keeps the instance and its text, so
            // later alarms and clicks show the same history.
            if (StatusForm.buttonclick != null && StatusForm.buttonclick.Visible == true)
                StatusForm.buttonclick.Hide();
            else
            {
                if (StatusForm.buttonclick == null)
                    StatusForm.buttonclick = new AlarmForm();
                StatusForm.buttonclick.Owner = this;
                StatusForm.buttonclick.Show();
            }

        }
        #region 定时器函数

        /// <summary>
        /// Position fields are refreshed before zhuangtai, which reads the same Position and sets
        /// the device-connected flag.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            imgAbs();
            zhuangtai();
        }
        /// <summary>
        /// Tick counter shared by timerSpeed_Tick and timerSpeed1_Tick; increments from either
        /// handler count toward the 3 that clear a fast-change flag.
        /// </summary>
        int cn = 0;
        void imgAbs()
        {
            // Reads from ControlLib.Service.Systems.CurrentSurveySystem rather than SurveySystem,
            // and adds the position error that the position event does not set.
            if (ControlLib.Service.Systems.CurrentSurveySystem.SurveyInfo.Position != null)
            {
                //定位误差
                CoordConvert Point = (ControlLib.Service.Systems.CurrentSurveySystem.SurveyInfo as BaseSurveyInfo).Position;
                if (Point != null)
                {
                    this.skinStatusShow8.Data = Point.SplitX;
                    this.skinStatusShow9.Data = Point.SplitY;
                    this.skinStatusShow10.Data = Point.Heading;
                    this.skinStatusShow11.Data = Point.ErrorPosition();
                    this.skinStatusShow12.Data = Point.AzimuthOffset();
                    this.skinStatusShow13.Data = Point.LocalX;
                    this.skinStatusShow14.Data = Point.LocalY;
                    this.skinStatusShow7.Time = Units.ToDateTime(DateTime.Now);
                }
            }
            // Local coordinates count as stale once LocalCoordTime is 500 ms or more old, for
            // example set at 10000 with now 10600. This runs after the refresh above, so stale
            // values replace the local X and Y just written with red zeros.
            if ((Environment.TickCount - Survey.Classes.GlobalObject.LocalCoordTime) >= 500)
            {
                this.skinStatusShow13.Data = 0;
                this.skinStatusShow14.Data = 0;
                this.skinStatusShow13.DataColor = Color.Red;
                this.skinStatusShow14.DataColor = Color.Red;
                this.skinStatusShow13.isChanged = true;
                this.skinStatusShow14.isChanged = true;
            }
        }
        //底面航速改变过快文字闪烁定时器
        private void timerSpeed_Tick(object sender, EventArgs e)
        {
            UserSetValue param = UserSetValue.Param;
            DisPlayConfigXml cfg = DisPlayConfigXml.Param;
            // While IsChangeFast is set, both controls get both colours and each tick adds to cn;
            // the third count overall clears the flag. Otherwise only Vaule2Color is set, each
            // from its control's own speed.
            if (param.IsChangeFast)
            {
                this.skinStatusShow1.Data = param.SpeedBottom;
                // RangeColor is passed entries 0 and 5 of the bottom range arrays, so those arrays
                // need at least six entries.
                this.skinStatusShow1.Vaule2Color = ColorHelper.RangeColor(param.SpeedBottom, cfg.NoPower_Bottom[0], cfg.NoPower_Bottom[5]);
                this.skinStatusShow1.VauleColor = ColorHelper.RangeColor(param.SpeedPower, cfg.Power_Bottom[0], cfg.Power_Bottom[5]);
                this.skinStatusShow2.Data = param.SpeedPower;
                this.skinStatusShow2.Vaule2Color = ColorHelper.RangeColor(param.SpeedBottom, cfg.NoPower_Bottom[0], cfg.NoPower_Bottom[5]);
                this.skinStatusShow2.VauleColor = ColorHelper.RangeColor(param.SpeedPower, cfg.Power_Bottom[0], cfg.Power_Bottom[5]);
                this.skinStatusShow1.isChanged = true;
                this.skinStatusShow2.isChanged = true;
                cn++;
                if (cn == 3)
                {
                    param.IsChangeFast = false;
                    cn = 0;
                }

            }
            else
            {
                this.skinStatusShow1.Data = param.SpeedBottom;
                this.skinStatusShow1.Vaule2Color = ColorHelper.RangeColor(param.SpeedBottom, cfg.NoPower_Bottom[0], cfg.NoPower_Bottom[5]);
                this.skinStatusShow1.isChanged = true;
                this.skinStatusShow2.Data = param.SpeedPower;
                this.skinStatusShow2.Vaule2Color = ColorHelper.RangeColor(param.SpeedPower, cfg.Power_Bottom[0], cfg.Power_Bottom[5]);
                this.skinStatusShow2.isChanged = true;
            }
        }
        //陆地航速改变过快文字闪烁定时器
        private void timerSpeed1_Tick(object sender, EventArgs e)
        {
            UserSetValue param = UserSetValue.Param;
            DisPlayConfigXml cfg = DisPlayConfigXml.Param;
            // Same three-count scheme as timerSpeed_Tick, but for IsChangeFast1 and
            // skinStatusShow3 and 5, using the same cn counter.
            if (param.IsChangeFast1)
            {
                this.skinStatusShow3.Data = param.SpeedEarth;
                // The earth range arrays are read at entries 0 and 3, so they need at least four
                // entries.
                this.skinStatusShow3.Vaule2Color = ColorHelper.RangeColor(param.SpeedEarth, cfg.NoPower_Earth[0], cfg.NoPower_Earth[3]);
                this.skinStatusShow3.VauleColor = ColorHelper.RangeColor(param.SpeedPower, cfg.Power_Earth[0], cfg.Power_Earth[3]);
                this.skinStatusShow3.isChanged = true;
                this.skinStatusShow5.Data = param.SpeedPower;
                this.skinStatusShow5.Vaule2Color = ColorHelper.RangeColor(param.SpeedEarth, cfg.NoPower_Earth[0], cfg.NoPower_Earth[3]);
                this.skinStatusShow5.VauleColor = ColorHelper.RangeColor(param.SpeedPower, cfg.Power_Earth[0], cfg.Power_Earth[3]);
                this.skinStatusShow5.isChanged = true;
                cn++;
                if (cn == 3)
                {
                    param.IsChangeFast1 = false;
                    cn = 0;
                }
            }
            else
            {
                this.skinStatusShow3.Data = param.SpeedEarth;
                this.skinStatusShow3.Vaule2Color = ColorHelper.RangeColor(param.SpeedEarth, cfg.NoPower_Earth[0], cfg.NoPower_Earth[3]);
                this.skinStatusShow3.isChanged = true;
                this.skinStatusShow5.Data = param.SpeedPower;
                this.skinStatusShow5.Vaule2Color = ColorHelper.RangeColor(param.SpeedPower, cfg.Power_Earth[0], cfg.Power_Earth[3]);
                this.skinStatusShow5.isChanged = true;
            }
        }
        void zhuangtai()
        {
            // Nothing changes while there is no position, so the connected flag and images keep
            // their last state.
            if (((SurveyLib.BaseSurveyInfo)SurveySystem.SurveyInfo).Position == null)
                return;
            // The label reads 船, the heading, 陆, then ErrorDis against the NS position.
            LblValue3.Text = "船" + ((SurveyLib.BaseSurveyInfo)SurveySystem.SurveyInfo).Position.Heading.ToString() + "陆" + ((SurveyLib.BaseSurveyInfo)SurveySystem.SurveyInfo).Position.ErrorDis(ControlLib.Service.Systems.NS.Position).ToString();
            // A heading strictly between 45 and 135 marks a device as connected. A heading of 90
            // takes this branch, while 45, 135 or no heading take the else branch and blank the
            // roll and heading readouts.
            if (((SurveyLib.BaseSurveyInfo)SurveySystem.SurveyInfo).Position.Heading.HasValue && ((SurveyLib.BaseSurveyInfo)SurveySystem.SurveyInfo).Position.Heading.Value > 45 && ((SurveyLib.BaseSurveyInfo)SurveySystem.SurveyInfo).Position.Heading.Value < 135)
            {
                ControlLib.Service.Systems.HasDeviceConnect = true;
                if (SurveySystem.SurveyInfo is BaseSurveyInfo)
                {
                    this.skinLabel1.TextOut = ((BaseSurveyInfo)SurveySystem.SurveyInfo).Task_Type.ToString();
                }
                else
                {
                    this.skinLabel1.TextOut = "生产类别";
                }
                this.skinStatusShow4.isChanged = true;
                // Uses the NS attitude command rather than the one RPHChanged reads, and runs
                // every tick, so the images set here replace that handler's on the next tick.
                if (ControlLib.Service.Systems.NS.Rph.ValueCmd == null || ControlLib.Service.Systems.NS.Rph.ValueCmd == "")
                {
                    ////航向
                    this.skinStatusShow4.Vaule2Image = Properties.Resources.航向关闭;
                    ////横滚
                    this.skinStatusShow3.Vaule2Image = Properties.Resources.横滚关闭;
                }
                else
                {
                    ////航向
                    SetImage(SkinStatusShow.PictureValueColor.RED, 2);
                }
            }
            else
            {
                ControlLib.Service.Systems.HasDeviceConnect = false;
                this.skinLabel1.TextOut = "作业类型";
                this.skinStatusShow4.Vaule2Image = Properties.Resources.RPH航向关闭;
                this.skinStatusShow3.Vaule2Image = Properties.Resources.NS横滚关闭;
                //航向
                this.skinStatusShow4.isChanged = false;
                // Clearing isChanged and Data leaves both readouts empty until the heading comes
                // back into range.
                this.skinStatusShow4.Data = null;
                //横滚
                this.skinStatusShow3.isChanged = false;
                this.skinStatusShow3.Data = null;
            }
        }
        #endregion
    }
}
