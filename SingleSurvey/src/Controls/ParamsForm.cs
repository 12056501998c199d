/*
 * Shows a fixed tool window with four tab pages, and embeds exactly one non-top-level parameter
 * form at a time, held in the field child. ParamsForm_Load puts the survey form into the first
 * page. After that, tabControl1_Selecting closes the current child and builds the form for the
 * chosen page, and it refuses the switch if the old child is still undisposed after Close. Change
 * events from the child forms are re-raised through this form's own events, so callers subscribe
 * here. Closing and visibility of the window are passed on to whichever child is current.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Survey.Controls;
using System.ComponentModel;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 系统参数窗口
    /// </summary>
    public class ParamsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Leaves portList as the empty list from its field initializer, so the serial port page is
        /// built from an empty list.
        /// </summary>
        public ParamsForm()
        {
            //初始化组件
            InitializeComponent();
            // Theme colours are set after InitializeComponent on purpose: the designer sets
            // BackColor to SystemColors.Control and tabPage3 to ButtonShadow, and doing this first
            // would let those values overwrite the theme.
            this.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            tabPage3.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            tabPage3.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            tabPage1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            tabPage1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            tabPage2.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            tabPage2.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            tabPage4.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            tabPage4.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
        }

        public ParamsForm(List<OutPortFormat> portList)
            : base()
        {
            //初始化组件
            InitializeComponent();

            // Stores the caller's list reference; it is handed to OutPutSerialPort each time the
            // serial port page is selected.
            this.portList = portList;
            this.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            tabPage3.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            tabPage3.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            tabPage1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            tabPage1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            tabPage2.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            tabPage2.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            tabPage4.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            tabPage4.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
        }

        /// <summary>
        /// 记录显示参数改变
        /// </summary>
        public event EventHandler RecordDisplayChanged;

        /// <summary>
        /// 网线显示参数改变
        /// </summary>
        public event EventHandler GridShowChanged;

        /// <summary>
        /// 正北参数改变
        /// </summary>
        public event EventHandler NorthChanged;

        /// <summary>
        /// 串口参数改变
        /// </summary>
        public event EventHandler SerialPortChanged;

        /// <summary>
        /// 处理选项卡切换时各选项卡中参数页面的切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_Selecting(object sender,
                                                  TabControlCancelEventArgs e)
        {
            // child is first assigned in ParamsForm_Load, so any tab change before then is
            // cancelled.
            if (this.child == null)
            {
                e.Cancel = true;
                return;
            }

            if (e.TabPage == this.tabPage1)
            {
                // Reselecting a page whose form type is already shown keeps the existing instance
                // and its edits.
                if (this.child.GetType() == typeof(Survey.Controls.SurveyParamForm))
                {
                    return;
                }

                // Close can be vetoed by the child's own closing handling; an undisposed child
                // means it refused, so the tab switch is cancelled and the current page stays.
                this.child.Close();
                if (!this.child.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }

                //创建测量参数选项
                Survey.Controls.SurveyParamForm childSurvey = new Survey.Controls.SurveyParamForm();
                // child must point at the new form so the next tab switch, OnClosing and
                // OnVisibleChanged act on it.
                this.child = childSurvey;
                // A form must be non-top-level before it can be added to another control's
                // Controls collection.
                childSurvey.TopLevel = false;
                this.tabPage1.Controls.Add(childSurvey);
                //显示测量参数选项
                childSurvey.Show();
                return;
            }

            if (e.TabPage == this.tabPage2)
            {
                if (this.child.GetType() == typeof(DisplayParamForm))
                {
                    return;
                }

                this.child.Close();
                if (!this.child.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }

                //创建记录显示参数选项
                DisplayParamForm childRecord = new DisplayParamForm();
                // A fresh instance is created on every visit to this page, so both forwarding
                // handlers are attached anew each time.
                this.child = childRecord;
                //记录显示参数改变事件
                childRecord.RecordDisplayChanged += new EventHandler(childRecord_RecordDisplayChanged);
                //网线显示参数改变事件
                childRecord.GridShowChanged += new EventHandler(childRecord_GridShowChanged);
                childRecord.TopLevel = false;
                this.tabPage2.Controls.Add(childRecord);
                //显示记录显示参数选项
                childRecord.Show();
                return;
            }

            if (e.TabPage == this.tabPage4)
            {
                if (this.child.GetType() == typeof(Survey.Controls.SysParamForm))
                {
                    return;
                }

                this.child.Close();
                if (!this.child.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }

                //创建系统参数选项
                Survey.Controls.SysParamForm childSysParma = new Survey.Controls.SysParamForm();
                // Only NorthChanged is forwarded from the system parameter page.
                this.child = childSysParma;
                childSysParma.TopLevel = false;
                //系统参数改变事件
                childSysParma.NorthChanged += new EventHandler(childSysParma_NorthChanged);
                this.tabPage4.Controls.Add(childSysParma);
                //显示系统参数选项
                childSysParma.Show();
                return;
            }

            if (e.TabPage == this.tabPage3)
            {
                if (this.child.GetType() == typeof(OutPutSerialPort))
                {
                    return;
                }

                this.child.Close();
                if (!this.child.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }

                //创建串行端口参数选项
                OutPutSerialPort childSerialPort = new OutPutSerialPort(portList);
                this.child = childSerialPort;
                childSerialPort.TopLevel = false;
                //串行端口参数改变事件
                childSerialPort.SerialPortChanged += new EventHandler(childSerialPort_SerialPortChanged);
                this.tabPage3.Controls.Add(childSerialPort);
                //显示串行端口参数选项
                childSerialPort.Show();
                return;
            }
        }

        /// <summary>
        /// 系统参数改变事件的处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void childSysParma_NorthChanged(object sender, EventArgs e)
        {
            //调用事件
            if (NorthChanged != null)
            {
                // The original sender, the child form, is passed on unchanged, so subscribers see
                // the child rather than ParamsForm as sender.
                this.NorthChanged(sender, e);
            }
        }

        /// <summary>
        /// 串行端口参数改变事件的处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void childSerialPort_SerialPortChanged(object sender, EventArgs e)
        {
            //调用事件
            if (SerialPortChanged != null)
            {
                // Forwards the serial page's change with the child form as sender.
                this.SerialPortChanged(sender, e);
            }
        }

        /// <summary>
        /// 记录显示参数改变事件的处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void childRecord_RecordDisplayChanged(object sender, EventArgs e)
        {
            //调用事件
            if (RecordDisplayChanged != null)
            {
                // Re-raised for subscribers of RecordDisplayChanged; the event only exists while
                // the display page is the current child.
                this.RecordDisplayChanged(sender, e);
            }
        }

        /// <summary>
        /// 记录显示参数中显示网线参数改变的处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void childRecord_GridShowChanged(object sender, EventArgs e)
        {
            //调用事件
            if (GridShowChanged != null)
            {
                // Grid visibility changes from the display page reach callers only through this
                // event.
                this.GridShowChanged(sender, e);
            }
        }

        /// <summary>
        /// 资源回收释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not from a finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, sizes and positions come from the form's resources through ApplyResources. Pages
        /// are added in the order 1, 2, 4, 3, which sets their visual tab order, and the Selecting
        /// and Load handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamsForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // ParamsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParamsForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ParamsForm_Load);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 当前选项卡中显示的参数页面
        /// </summary>
        private Form child;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;

        /// <summary>
        /// 输出串行端口当前列表
        /// </summary>
        private List<OutPortFormat> portList = new List<OutPortFormat>();

        /// <summary>
        /// 窗口加载时显示测量参数页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParamsForm_Load(object sender, EventArgs e)
        {
            // SelectedIndex is 0, so the survey form goes into tabPage1, the page visible when the
            // window opens; it is sized to fill that page.
            Survey.Controls.SurveyParamForm surveyForm = new Survey.Controls.SurveyParamForm();
            this.child = surveyForm;
            surveyForm.TopLevel = false;
            surveyForm.Size = this.tabPage1.Size;
            this.tabPage1.Controls.Add(surveyForm);
            surveyForm.Show();
        }

        /// <summary>
        /// 窗口关闭事件，先关闭当前参数页面
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // If the current child refuses to close, the whole window stays open, so a page can
            // hold the window until its own close succeeds.
            if (this.child != null)
            {
                this.child.Close();
                if (this.child.IsDisposed == false)
                {
                    e.Cancel = true;
                }
            }

            // Base is still called with Cancel already set, so Closing subscribers see the veto.
            base.OnClosing(e);
        }

        /// <summary>
        /// 窗口显示变化事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            //当前参数页面随窗口一起显示或隐藏
            if (this.child != null)
            {
                // The child is embedded, so its Visible is kept in step with the window's own
                // Visible value.
                this.child.Visible = this.Visible;
            }
            base.OnVisibleChanged(e);
        }
    }
}
