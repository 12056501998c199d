/*
 * Hosts a borderless debug window for a serial GPS receiver. A row of buttons connects or
 * disconnects the receiver and swaps which single panel floats over panel1, while a label reports
 * the current panel or the registration limit. The gps object is created in the constructor,
 * replaced by the one FrmConnect returns on connect, handed to each panel as it is built, and
 * closed and disposed in OnClosing. Language changes and drag positions are not applied here; they
 * are reported to the owner window by posted messages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices.APIs;

using QUADATIA.CommunicationLibrary;
using static QUADATIA.CommunicationLibrary.GpsCfg;

using HCollector.DataSturct;
using WindowsAPI;
using System.Threading;
using System.Globalization;

namespace ComDebug
{
    /// <summary>
    /// GPS通信调试主窗口.
    /// </summary>
    public class GpsComDebugForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// The one panel shown at a time. It is a separate owned form, not a child control, so its
        /// screen position is set by hand from PointToScreen(panel1.Location) and its visibility is
        /// mirrored in OnVisibleChanged. OnLoad sets it first, and the button handlers call
        /// childForm.Close() on it, so they need OnLoad to have run.
        /// </summary>
        private Form childForm;
        /// <summary>
        /// Clone of the project's device settings, taken in OnLoad and replaced by the dialog's
        /// settings after a successful connect. Its DeviceType decides which buttons are enabled
        /// and which rover panel is built.
        /// </summary>
        private GpsDevice device;
        private QuadatiaGps gps;   //当前设备.
        /// <summary>
        /// True from a successful connect until the next disconnect; UpdateLimitDate does nothing
        /// while it is false.
        /// </summary>
        private bool isConnect;   //是否已连接...
        /// <summary>   
        /// form可移动,为true时，form可移动.  
        /// </summary>   
        public bool canMove;
        /// <summary>
        /// Set only by the one-argument constructor. While false, the language combo, its label and
        /// the separator stay hidden, and the connect handler's show and hide steps skip them.
        /// </summary>
        private bool isCanShowLanguageSelect;
        /// <summary>   
        /// clickPoint,记录鼠标按下时，鼠标在form中的相对位置.   
        /// </summary>   
        private Point clickPoint;
        /// <summary>
        /// Backing field for IsStartOnly: false from the default constructor, true from the
        /// one-argument constructor, and passed on to the base-setting panel.
        /// </summary>
        private bool isStartByOnly;

        /// <summary>
        /// Designer container. InitializeComponent never creates it, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonGPSConnect;
        private System.Windows.Forms.Button BarButtonItemBaseSeting;
        private System.Windows.Forms.Button BarButtonItemRoverSetting;
        private System.Windows.Forms.Button BttonDebugSoft;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonGpsInformation;
        private System.Windows.Forms.Label labelgpsrovernowdatalimit;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox_close;
        private System.Windows.Forms.Label LabelLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.Label labelSeparator;
        private System.Windows.Forms.Panel panelButtons;

        #region [属性]
        /// <summary>
        /// Write-only switch for the close picture box, the borderless form's only close control.
        /// </summary>
        public bool ShowClose
        {
            set { this.pictureBox_close.Visible = value; }
        }
        /// <summary>
        /// Write-only switch for the pictureBox1 image.
        /// </summary>
        public bool ShowLine
        {
            set { this.pictureBox1.Visible = value; }
        }
        /// <summary>
        /// 设置窗体填充类型
        /// </summary>
        public System.Windows.Forms.DockStyle FillForm
        {
            // Docks panel1, the area that every panel is placed over.
            set { this.panel1.Dock = value; }
        }
        /// <summary>
        /// Reports which constructor built the form; only the constructors set it.
        /// </summary>
        public bool IsStartOnly
        {
            get { return isStartByOnly; }
            private set { isStartByOnly = value; }
        }
        #endregion


        #region [构造]
        public GpsComDebugForm()
        {
            // Controls must exist before AuthControl sets comboBoxLanguage.SelectedIndex. That
            // raises SelectedIndexChanged, whose handler does nothing until the window handle
            // exists.
            InitializeComponent();
            //GPS初始化.
            gps = QuadatiaGpsFactory.CreateQuadatiaGps(QUADATIA_Type.QUADATIA, CommType.Serial, OEM_Type.Csi);
            IsStartOnly = false;
            AuthControl();
        }
        public GpsComDebugForm(bool langSelectshow)
        {
            // Both flags are set before InitializeComponent and AuthControl, and AuthControl reads
            // isCanShowLanguageSelect to decide the selector's visibility.
            IsStartOnly = true;
            isCanShowLanguageSelect = langSelectshow;
            InitializeComponent();
            //GPS初始化.
            gps = QuadatiaGpsFactory.CreateQuadatiaGps(QUADATIA_Type.QUADATIA, CommType.Serial, OEM_Type.Csi);
            AuthControl();
        }
        #endregion

        #region [权限控制]
        /// <summary>
        /// Maps the current UI culture to a combo index by prefix, then shows or hides the language
        /// controls as a group. The mapping is the reverse of the one in
        /// comboBoxLanguage_selectLanguage. A culture that matches none of the prefixes leaves the
        /// index as the designer set it.
        /// </summary>
        private void AuthControl()
        {
            // Any English culture matches here: "en-GB" starts with "en" and selects index 1, the
            // same as "en-US".
            if (Thread.CurrentThread.CurrentUICulture.ToString().StartsWith("en"))
            {
                comboBoxLanguage.SelectedIndex = 1;
            }
            else if (Thread.CurrentThread.CurrentUICulture.ToString().StartsWith("zh"))
            {
                comboBoxLanguage.SelectedIndex = 0;
            }
            else if (Thread.CurrentThread.CurrentUICulture.ToString().StartsWith("fr-FR"))
            {
                comboBoxLanguage.SelectedIndex = 2;
            }
            // With the selector allowed, all three controls are shown and the method returns
            // early; otherwise all three are hidden.
            if (isCanShowLanguageSelect)
            {
                comboBoxLanguage.Visible = true;
                LabelLanguage.Visible = true;
                labelSeparator.Visible = true;
                return;
            }
            comboBoxLanguage.Visible = false;
            LabelLanguage.Visible = false;
            labelSeparator.Visible = false;
        }
        #endregion

        #region [语言切换事件]
        /// <summary>
        /// Turns the selected index back into a culture name, 0 to zh-CN, 1 to en-US and 2 to
        /// fr-FR. It switches the UI culture only when that name differs from the current one.
        /// </summary>
        private void comboBoxLanguage_selectLanguage(object sender, System.EventArgs e)
        {
            string name = "";

            if (comboBoxLanguage.SelectedIndex == 0)
            {
                name = "zh-CN";
            }
            else if (comboBoxLanguage.SelectedIndex == 1)
            {
                name = "en-US";
            }
            else if (comboBoxLanguage.SelectedIndex == 2)
            {
                name = "fr-FR";
            }

            // Re-selecting the active culture posts nothing. A culture of "en-GB" shown as index 1
            // does differ from "en-US", so picking index 1 then switches to en-US.
            if (name != System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                // Invoke needs a window handle, so a selection made before the handle exists
                // changes nothing.
                if (this.IsHandleCreated)
                {
                    // Invoke does not return until the delegate has finished, so the culture is
                    // already changed, and the message posted, when this handler returns.
                    this.Invoke(new EventHandler(delegate(object o, EventArgs ea)
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(name);
                        // The culture is changed on the UI thread, and the owner is then told to
                        // rebuild its text. Nothing is posted when Owner is not set.
                        if (this.Owner != null)
                        {
                            WindowsAPI.WinAPI.PostMessage(this.Owner.Handle, 1724, 0, 0);
                        }
                    }));
                }
            }
        }
        #endregion

        #region [判断H9K5对象是否存在]
        /// <summary>
        /// Casts the receiver's property object to GpsPropertyEx and compares its Deveice string to
        /// "H9K5". The string test is exact and case-sensitive. The cast throws if the object is of
        /// another type. Only the connect path calls it.
        /// </summary>
        private bool isH9K5()
        {
            if (((GpsPropertyEx)this.gps.QuadatiaCmd.Setting.GpsProperty).Deveice == "H9K5")
            {
                return true;
            }
            return false;
        }
        #endregion

        #region [注册期限]
        /// <summary>
        /// Refreshes the registration label from the receiver. It returns with the label unchanged
        /// while disconnected or when gps is null.
        /// </summary>
        public void UpdateLimitDate()
        {
            DateTime registerDate = new DateTime();
            if (isConnect == false || gps == null)
            {
                return;
            }
            // RegistedDate is read only after GetEndDay has been called.
            gps.QuadatiaCmd.GetEndDay();
            registerDate = gps.QuadatiaCmd.Setting.RegistedDate;
            registerDate = registerDate.Date;
            // Only the date part is tested. A registration year of 2100 shows the wsR6M2HHXi text
            // alone, with no date.
            if (registerDate.Year == 2100)
            {
                this.labelgpsrovernowdatalimit.Text = ComDebug.Properties.Resources.wsR6M2HHXi();
                return;
            }
            // Other years show wsR6M2HHXi, a colon, y6E6J62sWM, the full RegistedDate as
            // Units.ToDateTime renders it, and a closing ")".
            this.labelgpsrovernowdatalimit.Text = ComDebug.Properties.Resources.wsR6M2HHXi() + ":" + ComDebug.Properties.Resources.y6E6J62sWM() + HCollector.DataSturct.Units.ToDateTime(gps.QuadatiaCmd.Setting.RegistedDate) + ")";
        }
        #endregion

        #region [程序载入事件]
        protected override void OnLoad(EventArgs e)
        {
            // The form keeps a clone, not the project's DeviceGPS reference itself. FrmConnect
            // later receives this clone.
            device = (HCollector.DataSturct.GpsDevice)HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceGPS.Clone();   //得到GPS设备的参数配置对象.
            // The info panel is built and shown before base.OnLoad raises Load. It is owned by
            // this form and placed at panel1's screen position.
            childForm = new FrmGpsInformation(gps);
            childForm.Owner = this;
            childForm.Location = this.PointToScreen(panel1.Location);
            childForm.Show();
            labelgpsrovernowdatalimit.Text = ComDebug.Properties.Resources.PDE6ldDgmy();
            base.OnLoad(e);
        }
        #endregion

        #region [显示事件]
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (childForm != null)
            {
                // An owned form does not follow its owner's visibility, so it is set here on every
                // change.
                childForm.Visible = this.Visible;
            }
            base.OnVisibleChanged(e);
        }
        #endregion

        #region [窗体关闭事件]
        /// <summary>   
        /// OnClosing(CancelEventArgs e).  
        /// 窗体正在Closing时触发，关闭时触发.   
        /// </summary>   
        /// <param name="e"></param>   
        protected override void OnClosing(CancelEventArgs e)
        {
            // The panel is closed before the receiver, so it stops using gps before gps is closed.
            if (childForm != null)
            {
                childForm.Close();
            }
            // gps is unlogged, closed, disposed and set to null. Any later pass then skips this
            // block. All of this runs before base.OnClosing raises Closing.
            if (null != gps)
            {
                gps.DataAnalyzer.LogEphemeris(LogType.Unlog, 0f);
                gps.Close();
                gps.Dispose();
                gps = null;
            }
            base.OnClosing(e);
        }
        #endregion

        #region [关闭按钮]
        private void pictureBox_close_Click(object sender, EventArgs e)
        {
            // With an owner set, the owner is closed instead of this form. WinForms closes owned
            // forms along with their owner.
            if (this.Owner != null)
            {
                this.Owner.Close();
                return;
            }
            this.Close();
        }
        #endregion

        #region [连接/断开]
        /// <summary>
        /// Toggles the connection. When connected, it closes the receiver but keeps the object,
        /// restores the info panel and resets the UI. When disconnected, it runs FrmConnect modally
        /// and, on OK, adopts its device and settings and enables buttons by device type.
        /// </summary>
        private void buttonGPSConnect_Click(object sender, EventArgs e)
        {
            if (isConnect)
            {
                gps.DataAnalyzer.LogEphemeris(LogType.OnTime, 0f);
                // Only Close is called; the same gps object is handed to the rebuilt info panel
                // and reused by OnClosing.
                gps.Close();
                if (!(childForm is FrmGpsInformation))
                {
                    childForm.Close();
                    childForm = null;
                    childForm = new FrmGpsInformation(gps);
                    childForm.Owner = this;
                    childForm.Location = this.PointToScreen(panel1.Location);
                    childForm.Show();
                }
                buttonGPSConnect.Text = ComDebug.Properties.Resources.jje6VgKgOa();
                // Debug, base and rover buttons are disabled while disconnected.
                this.BttonDebugSoft.Enabled = false;
                this.BarButtonItemBaseSeting.Enabled = false;
                this.BarButtonItemRoverSetting.Enabled = false;
                if (comboBoxLanguage != null && isCanShowLanguageSelect)
                {
                    comboBoxLanguage.Visible = true;
                }
                if (LabelLanguage != null && isCanShowLanguageSelect)
                {
                    LabelLanguage.Visible = true;
                    labelSeparator.Visible = true;
                }
                labelgpsrovernowdatalimit.Text = ComDebug.Properties.Resources.PDE6ldDgmy();
                isConnect = false;
                return;
            }

            // The language selector is hidden while the connect dialog is open and shown again if
            // the dialog is cancelled.
            labelgpsrovernowdatalimit.Text = ComDebug.Properties.Resources.vK26tVlbUN();
            if (comboBoxLanguage != null && isCanShowLanguageSelect)
            {
                comboBoxLanguage.Visible = false;
            }
            if (LabelLanguage != null && isCanShowLanguageSelect)
            {
                LabelLanguage.Visible = false;
                labelSeparator.Visible = true;
            }
            FrmConnect frmConnect = new FrmConnect(device);
            // The dialog's bottom edge lines up with panel1's bottom. With panel1.Bottom 400 and a
            // dialog Height of 150, its top sits at client y 250 before conversion to screen
            // coordinates.
            frmConnect.Location = this.PointToScreen(new Point(this.panel1.Left, this.panel1.Bottom - frmConnect.Height));
            // Any result other than OK restores the label and the selector and leaves isConnect
            // false.
            if (frmConnect.ShowDialog() != DialogResult.OK)
            {
                labelgpsrovernowdatalimit.Text = ComDebug.Properties.Resources.PDE6ldDgmy();
                if (comboBoxLanguage != null && isCanShowLanguageSelect)
                {
                    comboBoxLanguage.Visible = true;
                }
                if (LabelLanguage != null && isCanShowLanguageSelect)
                {
                    LabelLanguage.Visible = true;
                    labelSeparator.Visible = true;
                }
                frmConnect.Dispose();
                return;
            }
            // device and gps are read before the dialog is disposed.
            device = frmConnect.GpsSetting;
            gps = frmConnect.Gps;
            // A closed dialog is not disposed. Left to the finalizer, a message box it owned detaches
            // from it there, and under Mono that lays the dialog out, measuring its text, on the
            // finalizer thread while the window thread draws.
            frmConnect.Dispose();
            // isConnect must be set before UpdateLimitDate, which returns early while it is false.
            isConnect = true;
            if (childForm is FrmGpsInformation)
                (childForm as FrmGpsInformation).GpsDeveice = gps;
            buttonGPSConnect.Text = ComDebug.Properties.Resources.sZ36pBlHRn();
            this.BttonDebugSoft.Enabled = true;
            this.BarButtonItemRoverSetting.Enabled = true;
            UpdateLimitDate();
            // For an "H9K5" receiver the generic switch is skipped. DeviceType 9 enables base
            // setting, and every other type disables base, rover and debug.
            if (isH9K5())
            {
                if (device.DeviceType == 9)
                {
                    this.BarButtonItemBaseSeting.Enabled = true;
                }
                else
                {
                    this.BarButtonItemBaseSeting.Enabled = false;
                    this.BarButtonItemRoverSetting.Enabled = false;
                    this.BttonDebugSoft.Enabled = false;
                }
                return;
            }
            // Non-H9K5 receivers: types 0, 2, 3, 5, 6 and 7 enable base setting. Types 11 and 14
            // disable base and rover but leave debug enabled. Any other type disables only base.
            // For example, DeviceType 5 ends with all three buttons enabled.
            switch (device.DeviceType)
            {
                case 0:
                case 2:
                case 3:
                case 5:
                case 6:
                case 7:
                    this.BarButtonItemBaseSeting.Enabled = true;
                    break;
                case 11:
                case 14:
                    this.BarButtonItemBaseSeting.Enabled = false;
                    this.BarButtonItemRoverSetting.Enabled = false;
                    break;
                default:
                    this.BarButtonItemBaseSeting.Enabled = false;
                    break;
            }
        }
        #endregion

        #region [GPS信息Form]
        /// <summary>
        /// A click while the info panel is open does nothing; otherwise the current panel is
        /// replaced with a new info panel.
        /// </summary>
        private void buttonGpsInformation_Click(object sender, EventArgs e)
        {
            if (childForm is FrmGpsInformation)
            {
                return;
            }
            childForm.Close();
            childForm = null;
            childForm = new FrmGpsInformation(gps);
            childForm.Owner = this;
            childForm.Location = this.PointToScreen(panel1.Location);
            childForm.Show();
            // The stored RegistedDate is read without calling GetEndDay first, unlike
            // UpdateLimitDate.
            DateTime registerDate = gps.QuadatiaCmd.Setting.RegistedDate;
            registerDate = registerDate.Date;
            if (registerDate.Year == 2100)
            {
                this.labelgpsrovernowdatalimit.Text = ComDebug.Properties.Resources.wsR6M2HHXi();
                return;
            }
            registerDate = gps.QuadatiaCmd.Setting.RegistedDate;
            // The date is written as four-digit year, month and day joined by hyphens, not through
            // Units.ToDateTime as in UpdateLimitDate.
            this.labelgpsrovernowdatalimit.Text = ComDebug.Properties.Resources.wsR6M2HHXi() + ":" + ComDebug.Properties.Resources.y6E6J62sWM() + registerDate.ToString("yyyy-MM-dd") + ")";
        }
        #endregion

        #region 一体机数据查看Form代理函数
        /// <summary>
        /// Swaps in the data-debug panel unless one is already open, passing it gps and the current
        /// DeviceType.
        /// </summary>
        private void BarDataDebug(object sender, EventArgs e)
        {
            if (childForm is FrmDataDebug)
            {
                return;
            }
            childForm.Close();
            childForm = null;
            childForm = new FrmDataDebug(gps, this.device.DeviceType);
            childForm.Owner = this;
            childForm.Location = this.PointToScreen(this.panel1.Location);
            childForm.Show();
            labelgpsrovernowdatalimit.Text = ComDebug.Properties.Resources.vVh6wt0MeV();
        }
        #endregion

        #region [基本参数设置Form]
        /// <summary>
        /// Swaps in the base-setting panel unless a base panel is already open. IsStartByOnly is
        /// copied onto it before Show.
        /// </summary>
        private void HFormContainerBarButtonItemDSetting(object sender, EventArgs e)
        {
            // A K8 base panel also counts as already open, although only the QUADATIA one is
            // created here.
            if (childForm is FrmBaseSetting_K8 || childForm is FrmBaseSetting_QUADATIA)
            {
                return;
            }
            childForm.Close();
            childForm = null;
            childForm = new FrmBaseSetting_QUADATIA(this.gps);
            (childForm as FrmBaseSetting_QUADATIA).IsStartByOnly = IsStartOnly;
            childForm.Owner = this;
            childForm.Location = this.PointToScreen(this.panel1.Location);
            childForm.Show();
            labelgpsrovernowdatalimit.Text = ComDebug.Properties.Resources.H9PulAggQS();
        }
        #endregion

        #region [移动站参数设置Form]
        /// <summary>
        /// Swaps in a rover panel chosen by DeviceType, unless any rover panel is already open. The
        /// FrmRoverSetting_K8 check counts as open, but no case below builds that type.
        /// </summary>
        private void HFormContainerBarButtonItemRSetting(object sender, EventArgs e)
        {
            if (childForm is FrmRoverSetting_K9 || childForm is FrmRoverSetting_CSI || childForm is FrmRoverSetting_MB2
                || childForm is FrmRoverSetting_K8 || childForm is FrmRoverSetting_Trimble)
            {
                return;
            }
            childForm.Close();
            childForm = null;
            // Types 1 and 12 build the CSI panel with argument 1, and types 4 and 13 build it with
            // argument 0; IsNewK5 is true for 1 and 4 and false for 12 and 13. Type 10 uses
            // argument 2 with Is8000xRadio, 5 builds K9, 8 and 9 build MB2, and anything else
            // builds Trimble.
            switch (device.DeviceType)
            {
                case 1:
                    childForm = new FrmRoverSetting_CSI(this.gps, 1);
                    (childForm as FrmRoverSetting_CSI).IsNewK5 = true;
                    break;
                case 4:
                    childForm = new FrmRoverSetting_CSI(this.gps, 0);
                    (childForm as FrmRoverSetting_CSI).IsNewK5 = true;
                    break;
                case 5:
                    childForm = new FrmRoverSetting_K9(this.gps);
                    break;
                case 8:
                case 9:
                    childForm = new FrmRoverSetting_MB2(this.gps);
                    break;
                case 10:
                    childForm = new FrmRoverSetting_CSI(this.gps, 2);
                    (childForm as FrmRoverSetting_CSI).Is8000xRadio = true;
                    break;
                case 12:
                    childForm = new FrmRoverSetting_CSI(this.gps, 1);
                    (childForm as FrmRoverSetting_CSI).IsNewK5 = false;
                    break;
                case 13:
                    childForm = new FrmRoverSetting_CSI(this.gps, 0);
                    (childForm as FrmRoverSetting_CSI).IsNewK5 = false;
                    break;
                default:
                    childForm = new FrmRoverSetting_Trimble(this.gps);
                    break;
            }
            childForm.Owner = this;
            childForm.Location = this.PointToScreen(this.panel1.Location);
            childForm.Show();
            labelgpsrovernowdatalimit.Text = ComDebug.Properties.Resources.nUXuZWUP7p();
        }
        #endregion

        #region [窗体位置改变]
        private void GpsComDebugForm_LocationChanged(object sender, EventArgs e)
        {
            // Moves made while hidden are ignored, so the panel keeps its old position until the
            // next move after the form is shown again.
            if (childForm != null && this.Visible)
            {
                childForm.Location = this.PointToScreen(this.panel1.Location);
            }
        }
        #endregion

        #region [可移动Form]
        /// <summary>   
        /// Form.MouseDown(object sender, MouseEventArgs e).  
        /// 鼠标按下事件，记录此时鼠标所在位置，canMove为true时拖动窗体.  
        /// </summary>   
        /// <param name="sender"></param>   
        /// <param name="e"></param>   
        private void GpsComDebugForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Stores the left-button press point in form client coordinates; the MouseMove
                // handler measures movement from it.
                clickPoint = e.Location;
            }
            // canMove is a public field that defaults to false, so this branch runs only after a
            // caller sets it.
            if (canMove)
            {
                APIsUser32.ReleaseCapture();
                WindowsAPI.WinAPI.SendMessage(this.Handle, 274, 61458, 0);
            }
        }
        /// <summary>   
        /// Form.MouseMove(object sender, MouseEventArgs e).  
        /// 鼠标移动事件，记录新位置并通知主窗口.   
        /// </summary>   
        /// <param name="sender"></param>   
        /// <param name="e"></param>   
        private void GpsComDebugForm_MouseMove(object sender, MouseEventArgs e)
        {
            // While the left button is held, computes where the form would be and stores it in Tag
            // for the owner. The form's own Location is not changed here.
            if (e.Button == MouseButtons.Left)
            {
                if (this.IsHandleCreated)
                {
                    this.Invoke(new EventHandler(delegate(object o, EventArgs ea)
                    {
                        // New position is Location plus the cursor's offset from clickPoint. With
                        // Location (100,50), clickPoint (10,10) and cursor (15,12), Tag becomes
                        // (105,52).
                        this.Tag = new Point(this.Location.X + (e.X - this.clickPoint.X), this.Location.Y + (e.Y - this.clickPoint.Y));
                        // The owner is told by a posted message rather than a direct call, so it
                        // reads Tag on its own message loop; nothing is posted when Owner is not
                        // set.
                        if (this.Owner != null)
                        {
                            WindowsAPI.WinAPI.PostMessage(this.Owner.Handle, 1824, 0, 0);
                        }
                    }));
                }
            }
        }
        #endregion

        #region [可移动控件]
        /// <summary>   
        /// Control.MouseDown(object sender, MouseEventArgs e).  
        /// 控件的鼠标按下事件，记录此时鼠标所在位置，canMove为true时拖动窗体.   
        /// </summary>   
        /// <param name="sender"></param>   
        /// <param name="e"></param>   
        private void labelgpsrovernowdatalimit_MouseDown(object sender, MouseEventArgs e)
        {
            // Same as the form handler, except that e.Location is relative to the label. The
            // MouseMove handler uses the same label coordinates, so the difference still measures
            // the drag.
            if (e.Button == MouseButtons.Left)
            {
                clickPoint = e.Location;
            }
            if (canMove)
            {
                APIsUser32.ReleaseCapture();
                WindowsAPI.WinAPI.SendMessage(this.Handle, 274, 61458, 0);
            }
        }
        /// <summary>   
        /// Control.MouseMove(object sender, MouseEventArgs e).  
        /// 控件的鼠标移动事件，记录新位置并通知主窗口.   
        /// </summary>   
        /// <param name="sender"></param>   
        /// <param name="e"></param>   
        private void labelgpsrovernowdatalimit_MouseMove(object sender, MouseEventArgs e)
        {
            // Computes Tag from label-relative coordinates paired with the label's MouseDown and
            // posts the same message as the form's handler.
            if (e.Button == MouseButtons.Left)
            {
                if (this.IsHandleCreated)
                {
                    this.Invoke(new EventHandler(delegate(object o, EventArgs ea)
                    {
                        this.Tag = new Point(this.Location.X + (e.X - this.clickPoint.X), this.Location.Y + (e.Y - this.clickPoint.Y));
                        if (this.Owner != null)
                        {
                            WindowsAPI.WinAPI.PostMessage(this.Owner.Handle, 1824, 0, 0);
                        }
                    }));
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Only the designer container is released here; gps and the panel are released in
        /// OnClosing.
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

        #region InitializeComponent
        /// <summary>
        /// Designer layout. Text, sizes and positions come from the resource set for the current UI
        /// culture through ApplyResources, keyed by control name. The combo's three items are added
        /// in index order 0, 1, 2, matching the culture mapping, and DropDownList limits the choice
        /// to them. The form has no border, so closing goes through pictureBox_close and moving
        /// through the mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GpsComDebugForm));
            this.buttonGPSConnect = new System.Windows.Forms.Button();
            this.BarButtonItemBaseSeting = new System.Windows.Forms.Button();
            this.BarButtonItemRoverSetting = new System.Windows.Forms.Button();
            this.BttonDebugSoft = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonGpsInformation = new System.Windows.Forms.Button();
            this.labelgpsrovernowdatalimit = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox_close = new System.Windows.Forms.PictureBox();
            this.LabelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelSeparator = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonGPSConnect
            // 
            resources.ApplyResources(this.buttonGPSConnect, "buttonGPSConnect");
            this.buttonGPSConnect.Name = "buttonGPSConnect";
            this.buttonGPSConnect.UseVisualStyleBackColor = true;
            this.buttonGPSConnect.Click += new System.EventHandler(this.buttonGPSConnect_Click);
            // 
            // BarButtonItemBaseSeting
            // 
            resources.ApplyResources(this.BarButtonItemBaseSeting, "BarButtonItemBaseSeting");
            this.BarButtonItemBaseSeting.Name = "BarButtonItemBaseSeting";
            this.BarButtonItemBaseSeting.UseVisualStyleBackColor = true;
            this.BarButtonItemBaseSeting.Click += new System.EventHandler(this.HFormContainerBarButtonItemDSetting);
            // 
            // BarButtonItemRoverSetting
            // 
            resources.ApplyResources(this.BarButtonItemRoverSetting, "BarButtonItemRoverSetting");
            this.BarButtonItemRoverSetting.Name = "BarButtonItemRoverSetting";
            this.BarButtonItemRoverSetting.UseVisualStyleBackColor = true;
            this.BarButtonItemRoverSetting.Click += new System.EventHandler(this.HFormContainerBarButtonItemRSetting);
            // 
            // BttonDebugSoft
            // 
            resources.ApplyResources(this.BttonDebugSoft, "BttonDebugSoft");
            this.BttonDebugSoft.Name = "BttonDebugSoft";
            this.BttonDebugSoft.UseVisualStyleBackColor = true;
            this.BttonDebugSoft.Click += new System.EventHandler(this.BarDataDebug);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonGpsInformation
            // 
            resources.ApplyResources(this.buttonGpsInformation, "buttonGpsInformation");
            this.buttonGpsInformation.Name = "buttonGpsInformation";
            this.buttonGpsInformation.UseVisualStyleBackColor = true;
            this.buttonGpsInformation.Click += new System.EventHandler(this.buttonGpsInformation_Click);
            // 
            // labelgpsrovernowdatalimit
            // 
            resources.ApplyResources(this.labelgpsrovernowdatalimit, "labelgpsrovernowdatalimit");
            this.labelgpsrovernowdatalimit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelgpsrovernowdatalimit.Name = "labelgpsrovernowdatalimit";
            this.labelgpsrovernowdatalimit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelgpsrovernowdatalimit_MouseDown);
            this.labelgpsrovernowdatalimit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelgpsrovernowdatalimit_MouseMove);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = ComDebug.Properties.Resources.bUDjlQdCTx;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox_close
            // 
            resources.ApplyResources(this.pictureBox_close, "pictureBox_close");
            this.pictureBox_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_close.Image = ComDebug.Properties.Resources.Gxcj5vqY1V;
            this.pictureBox_close.Name = "pictureBox_close";
            this.pictureBox_close.TabStop = false;
            this.pictureBox_close.Click += new System.EventHandler(this.pictureBox_close_Click);
            // 
            // LabelLanguage
            // 
            resources.ApplyResources(this.LabelLanguage, "LabelLanguage");
            this.LabelLanguage.Name = "LabelLanguage";
            // 
            // comboBoxLanguage
            // 
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.DropDownWidth = 88;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Items.AddRange(new object[] {
            resources.GetString("comboBoxLanguage.Items"),
            resources.GetString("comboBoxLanguage.Items1"),
            resources.GetString("comboBoxLanguage.Items2")});
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_selectLanguage);
            // 
            // labelSeparator
            // 
            resources.ApplyResources(this.labelSeparator, "labelSeparator");
            this.labelSeparator.Name = "labelSeparator";
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Controls.Add(this.BttonDebugSoft);
            this.panelButtons.Controls.Add(this.buttonGPSConnect);
            this.panelButtons.Controls.Add(this.BarButtonItemBaseSeting);
            this.panelButtons.Controls.Add(this.BarButtonItemRoverSetting);
            this.panelButtons.Controls.Add(this.buttonGpsInformation);
            this.panelButtons.Name = "panelButtons";
            // 
            // GpsComDebugForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.labelSeparator);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.LabelLanguage);
            this.Controls.Add(this.pictureBox_close);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelgpsrovernowdatalimit);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GpsComDebugForm";
            this.ShowInTaskbar = false;
            this.LocationChanged += new System.EventHandler(this.GpsComDebugForm_LocationChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GpsComDebugForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GpsComDebugForm_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
