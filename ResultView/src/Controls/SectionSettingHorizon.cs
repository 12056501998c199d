/*
 * A dialog form that gathers settings for a horizon section built along a chosen centerline and
 * hands the finished section struct to its caller. The form holds one SectionHorizonStruct for its
 * lifetime, and every step writes into it: the radio buttons set its process type, the
 * CenterSection setter links the centerline, and the Process button copies in the five typed
 * values. The caller must follow a fixed order. Start raises SelectCenterSection and hides the
 * form. The caller then assigns CenterSection, which shows the form again and enables Process.
 * Process generates the sections and insertion points, deselects the centerline and raises
 * AddHorizonSection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ResultView.Controls
{
    /// <summary>
    /// 设置横断面的控件
    /// </summary>
    public class SectionSettingHorizon : Form
    {
        #region 委托定义
        /// <summary>
        /// 添加横断面委托
        /// </summary>
        /// <param name="section">横断面</param>
        public delegate void AddHorizonSectionEventHandler(FunctionClass.SectionHorizonStruct section);
        /// <summary>
        /// 选择中心线委托
        /// </summary>
        public delegate void SelectCenterSectionEventHandler();
        #endregion

        #region 变量
        /// <summary>
        /// The single horizon section struct built in the constructor. It collects the process
        /// type, the five parameters and the base centerline, and the same instance is reused and
        /// sent out on every Process click.
        /// </summary>
        private FunctionClass.SectionHorizonStruct m_usHorizonSection;
        /// <summary>
        /// Starts as a SectionBaseStruct built on the constructor's layer and is replaced by the
        /// CenterSection setter. Only a non-null value assigned through that setter becomes
        /// BaseVerticalSection.
        /// </summary>
        private FunctionClass.SectionBaseStruct m_usCenterSection;
        /// <summary>
        /// Holds the layer passed to the constructor when it is non-null, and stays null otherwise.
        /// </summary>
        private Collector.CoordinateLayer m_bLayer;
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txbRightLength;
        private System.Windows.Forms.TextBox txbStartMilleage;
        private System.Windows.Forms.TextBox txbInterval;
        private System.Windows.Forms.TextBox txbLeftLong;
        private System.Windows.Forms.TextBox txbSectionInterval;
        private System.Windows.Forms.Label lblRightLengthUnit;
        private System.Windows.Forms.Label lblStartMilleageUnit;
        private System.Windows.Forms.Label lblRightLength;
        private System.Windows.Forms.Label lblDataIntervalUnit;
        private System.Windows.Forms.Label lblLeftLengthUnit;
        private System.Windows.Forms.Label lblStartMilleage;
        private System.Windows.Forms.Label lblSectionIntervalUnit;
        private System.Windows.Forms.Label lblDataInterval;
        private System.Windows.Forms.Label lblLeftLength;
        private System.Windows.Forms.Label lblSectionInterval;
        private System.Windows.Forms.RadioButton rdbBoth;
        private System.Windows.Forms.RadioButton rdbInterval;
        private System.Windows.Forms.RadioButton rdbNode;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnProcess;
        private System.Windows.Forms.GroupBox grpSetting;
        #endregion
        
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="coordinate">坐标层</param>
        public SectionSettingHorizon(Collector.CoordinateLayer coordinate)
        {
            // Runs first so that all controls exist before the structs are built. This includes
            // btnProcess being disabled and the radio handlers being attached.
            this.InitializeComponent();

            // A null layer leaves m_bLayer null but is still passed to both section structs below.
            if (coordinate != null)
            {
                this.m_bLayer = coordinate;
            }

            // Both structs get the same coordinate argument, null or not, so they share one layer
            // with each other.
            this.m_usHorizonSection = new FunctionClass.SectionHorizonStruct(coordinate);

            this.m_usCenterSection = new FunctionClass.SectionBaseStruct(coordinate);
        }
        #endregion

        #region 属性
        /// <summary>
        /// 中心线
        /// </summary>
        public FunctionClass.SectionBaseStruct CenterSection
        {
            get
            {
                // Returns the last value assigned through the setter, or the constructor's default
                // struct if the setter was never called.
                return this.m_usCenterSection;
            }
            // Assigning a non-null centerline is what reopens the form after btnStart hid it and
            // enables Process. Assigning null stores null and leaves the form hidden, so a later
            // Process click would fail on BaseVerticalSection.
            set
            {
                this.m_usCenterSection = value;
                if (this.m_usCenterSection != null)
                {
                    // The horizon struct keeps this centerline as its base. btnProcess_Click later
                    // clears its Selected flag through this link.
                    this.m_usHorizonSection.BaseVerticalSection = this.m_usCenterSection;
                    this.Visible = true;
                    // Process stays disabled from design time until a centerline arrives, which
                    // keeps btnProcess_Click from running without BaseVerticalSection.
                    this.btnProcess.Enabled = true;
                }
            }
        }
        #endregion
        
        #region 事件定义
        /// <summary>
        /// 添加横断面事件
        /// </summary>
        public event AddHorizonSectionEventHandler AddHorizonSection;
        /// <summary>
        /// 选择中心线事件
        /// </summary>
        public event SelectCenterSectionEventHandler SelectCenterSection;
        #endregion

        #region 事件客户端处理
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">参数</param>
        private void SectionSettingHorizon_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 选择节点交叉点
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void rdbNode_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdbNode.Checked == true)
            {
                // Only the button that becomes checked updates ProcessType; the button being
                // unchecked raises CheckedChanged too and is ignored by this guard.
                this.m_usHorizonSection.ProcessType = FunctionClass.HorizonSectionProcessType.Node;
            }
        }
        /// <summary>
        /// 选择等距离处理
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void rdbInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdbInterval.Checked == true)
            {
                // rdbInterval starts checked in the designer before this handler is attached, so
                // the handler does not run at startup. ProcessType keeps whatever the struct
                // constructor set until the user changes the choice.
                this.m_usHorizonSection.ProcessType = FunctionClass.HorizonSectionProcessType.Equidistant;
            }
        }
        /// <summary>
        /// 选择节点交叉点与等距离处理
        /// </summary>
        /// <param name="sender">时间发送对象</param>
        /// <param name="e">参数</param>
        private void rdbBoth_CheckedChanged(object sender, EventArgs e)
        {
            // rdbBoth starts unchecked, so this runs only when the user picks it, and the guard
            // skips the event raised when it is unchecked.
            if (this.rdbBoth.Checked == true)
            {
                // Combines the node and equidistant modes chosen by the other two buttons.
                this.m_usHorizonSection.ProcessType = FunctionClass.HorizonSectionProcessType.NodeAndEquidistant;
            }
        }
        /// <summary>
        /// 开始处理
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // With no subscriber nothing is raised, but the form still hides below, and only an
            // assignment to CenterSection shows it again.
            if (this.SelectCenterSection != null)
            {
                this.SelectCenterSection();
            }
            // The form hides itself so the user can pick the centerline in the main view. It stays
            // hidden until the caller sets CenterSection.
            this.Hide();
        }
        /// <summary>
        /// 处理
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">参数</param>
        private void btnProcess_Click(object sender, EventArgs e)
        {
            // An empty or non-numeric box makes the click return without changes, and all five
            // boxes start empty, so a click before the user fills every box ends here with nothing
            // sent to the caller. Parsing uses the current culture's decimal separator.
            double sectionInterval, leftLength, rightLength, dataInterval, startMilleage;
            if (!double.TryParse(this.txbSectionInterval.Text, out sectionInterval)
                || !double.TryParse(this.txbLeftLong.Text, out leftLength)
                || !double.TryParse(this.txbRightLength.Text, out rightLength)
                || !double.TryParse(this.txbInterval.Text, out dataInterval)
                || !double.TryParse(this.txbStartMilleage.Text, out startMilleage))
            {
                return;
            }

            // The five values are copied only after all five boxes parse. For example, boxes
            // holding 20, 15, 15, 1 and 0 give Interval 20, LeftLength 15, RightLength 15,
            // DataInterval 1 and StartMilleage 0. If any box fails, none of them is copied.
            this.m_usHorizonSection.Interval = sectionInterval;

            // The left length comes from txbLeftLong, which sits on the row above the right-length
            // box.
            this.m_usHorizonSection.LeftLength = leftLength;

            this.m_usHorizonSection.RightLength = rightLength;

            // DataInterval is read from txbInterval, while Interval above takes
            // txbSectionInterval, so the two box names are easy to swap by mistake.
            this.m_usHorizonSection.DataInterval = dataInterval;

            this.m_usHorizonSection.StartMilleage = startMilleage;

            // Sections are generated before the insertion points are added, and both run only
            // after all five values above are set, because they read those values from the struct.
            this.m_usHorizonSection.GetHorizonSections();
            //插入节点
            this.m_usHorizonSection.GetInsertionPoint();

            // The type is set after generation and before the event, so the handler always
            // receives a struct marked Horizon.
            this.m_usHorizonSection.Type = FunctionClass.SectionType.Horizon;

            // Deselects the centerline chosen through CenterSection, since that setter is the only
            // place BaseVerticalSection is assigned in this form.
            this.m_usHorizonSection.BaseVerticalSection.Selected = false;

            // With no subscriber the sections are still generated and the centerline is still
            // deselected, but the result is not handed to anyone.
            if (this.AddHorizonSection != null)
            {
                // The same struct instance goes out on every click, so a second run changes the
                // object the handler already received.
                this.AddHorizonSection(this.m_usHorizonSection);
            }
        }
        #endregion

        #region 窗体设计
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null and this
            // branch is skipped. Any components added to it later are disposed here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base Form disposal also disposes the child controls added to Controls, including
            // the group box and everything inside it.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.txbRightLength = new System.Windows.Forms.TextBox();
            this.txbStartMilleage = new System.Windows.Forms.TextBox();
            this.txbInterval = new System.Windows.Forms.TextBox();
            this.txbLeftLong = new System.Windows.Forms.TextBox();
            this.txbSectionInterval = new System.Windows.Forms.TextBox();
            this.lblRightLengthUnit = new System.Windows.Forms.Label();
            this.lblStartMilleageUnit = new System.Windows.Forms.Label();
            this.lblRightLength = new System.Windows.Forms.Label();
            this.lblDataIntervalUnit = new System.Windows.Forms.Label();
            this.lblLeftLengthUnit = new System.Windows.Forms.Label();
            this.lblStartMilleage = new System.Windows.Forms.Label();
            this.lblSectionIntervalUnit = new System.Windows.Forms.Label();
            this.lblDataInterval = new System.Windows.Forms.Label();
            this.lblLeftLength = new System.Windows.Forms.Label();
            this.lblSectionInterval = new System.Windows.Forms.Label();
            this.rdbBoth = new System.Windows.Forms.RadioButton();
            this.rdbInterval = new System.Windows.Forms.RadioButton();
            this.rdbNode = new System.Windows.Forms.RadioButton();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnProcess = new System.Windows.Forms.Button();
            this.grpSetting = new System.Windows.Forms.GroupBox();
            this.grpSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // txbRightLength
            // 
            this.txbRightLength.Location = new System.Drawing.Point(89, 106);
            this.txbRightLength.Name = "txbRightLength";
            this.txbRightLength.Size = new System.Drawing.Size(100, 21);
            this.txbRightLength.TabIndex = 3;
            this.txbRightLength.Text = "";
            // 
            // txbStartMilleage
            // 
            this.txbStartMilleage.Location = new System.Drawing.Point(333, 79);
            this.txbStartMilleage.Name = "txbStartMilleage";
            this.txbStartMilleage.Size = new System.Drawing.Size(100, 21);
            this.txbStartMilleage.TabIndex = 3;
            this.txbStartMilleage.Text = "";
            // 
            // txbInterval
            // 
            this.txbInterval.Location = new System.Drawing.Point(333, 47);
            this.txbInterval.Name = "txbInterval";
            this.txbInterval.Size = new System.Drawing.Size(100, 21);
            this.txbInterval.TabIndex = 3;
            this.txbInterval.Text = "";
            // 
            // txbLeftLong
            // 
            this.txbLeftLong.Location = new System.Drawing.Point(89, 79);
            this.txbLeftLong.Name = "txbLeftLong";
            this.txbLeftLong.Size = new System.Drawing.Size(100, 21);
            this.txbLeftLong.TabIndex = 3;
            this.txbLeftLong.Text = "";
            // 
            // txbSectionInterval
            // 
            this.txbSectionInterval.Location = new System.Drawing.Point(89, 47);
            this.txbSectionInterval.Name = "txbSectionInterval";
            this.txbSectionInterval.Size = new System.Drawing.Size(100, 21);
            this.txbSectionInterval.TabIndex = 3;
            this.txbSectionInterval.Text = "";
            // 
            // lblRightLengthUnit
            // 
            this.lblRightLengthUnit.AutoSize = true;
            this.lblRightLengthUnit.Location = new System.Drawing.Point(195, 109);
            this.lblRightLengthUnit.Name = "lblRightLengthUnit";
            this.lblRightLengthUnit.Size = new System.Drawing.Size(11, 12);
            this.lblRightLengthUnit.TabIndex = 2;
            this.lblRightLengthUnit.Text = "";
            // 
            // lblStartMilleageUnit
            // 
            this.lblStartMilleageUnit.AutoSize = true;
            this.lblStartMilleageUnit.Location = new System.Drawing.Point(439, 82);
            this.lblStartMilleageUnit.Name = "lblStartMilleageUnit";
            this.lblStartMilleageUnit.Size = new System.Drawing.Size(11, 12);
            this.lblStartMilleageUnit.TabIndex = 2;
            this.lblStartMilleageUnit.Text = "";
            // 
            // lblRightLength
            // 
            this.lblRightLength.AutoSize = true;
            this.lblRightLength.Location = new System.Drawing.Point(6, 109);
            this.lblRightLength.Name = "lblRightLength";
            this.lblRightLength.Size = new System.Drawing.Size(89, 12);
            this.lblRightLength.TabIndex = 2;
            this.lblRightLength.Text = "";
            // 
            // lblDataIntervalUnit
            // 
            this.lblDataIntervalUnit.AutoSize = true;
            this.lblDataIntervalUnit.Location = new System.Drawing.Point(439, 50);
            this.lblDataIntervalUnit.Name = "lblDataIntervalUnit";
            this.lblDataIntervalUnit.Size = new System.Drawing.Size(11, 12);
            this.lblDataIntervalUnit.TabIndex = 2;
            this.lblDataIntervalUnit.Text = "";
            // 
            // lblLeftLengthUnit
            // 
            this.lblLeftLengthUnit.AutoSize = true;
            this.lblLeftLengthUnit.Location = new System.Drawing.Point(195, 82);
            this.lblLeftLengthUnit.Name = "lblLeftLengthUnit";
            this.lblLeftLengthUnit.Size = new System.Drawing.Size(11, 12);
            this.lblLeftLengthUnit.TabIndex = 2;
            this.lblLeftLengthUnit.Text = "";
            // 
            // lblStartMilleage
            // 
            this.lblStartMilleage.AutoSize = true;
            this.lblStartMilleage.Location = new System.Drawing.Point(226, 82);
            this.lblStartMilleage.Name = "lblStartMilleage";
            this.lblStartMilleage.Size = new System.Drawing.Size(89, 12);
            this.lblStartMilleage.TabIndex = 2;
            this.lblStartMilleage.Text = "";
            // 
            // lblSectionIntervalUnit
            // 
            this.lblSectionIntervalUnit.AutoSize = true;
            this.lblSectionIntervalUnit.Location = new System.Drawing.Point(195, 50);
            this.lblSectionIntervalUnit.Name = "lblSectionIntervalUnit";
            this.lblSectionIntervalUnit.Size = new System.Drawing.Size(11, 12);
            this.lblSectionIntervalUnit.TabIndex = 2;
            this.lblSectionIntervalUnit.Text = "";
            // 
            // lblDataInterval
            // 
            this.lblDataInterval.AutoSize = true;
            this.lblDataInterval.Location = new System.Drawing.Point(226, 50);
            this.lblDataInterval.Name = "lblDataInterval";
            this.lblDataInterval.Size = new System.Drawing.Size(101, 12);
            this.lblDataInterval.TabIndex = 2;
            this.lblDataInterval.Text = "";
            // 
            // lblLeftLength
            // 
            this.lblLeftLength.AutoSize = true;
            this.lblLeftLength.Location = new System.Drawing.Point(6, 82);
            this.lblLeftLength.Name = "lblLeftLength";
            this.lblLeftLength.Size = new System.Drawing.Size(89, 12);
            this.lblLeftLength.TabIndex = 2;
            this.lblLeftLength.Text = "";
            // 
            // lblSectionInterval
            // 
            this.lblSectionInterval.AutoSize = true;
            this.lblSectionInterval.Location = new System.Drawing.Point(6, 50);
            this.lblSectionInterval.Name = "lblSectionInterval";
            this.lblSectionInterval.Size = new System.Drawing.Size(77, 12);
            this.lblSectionInterval.TabIndex = 2;
            this.lblSectionInterval.Text = "";
            // 
            // rdbBoth
            // 
            this.rdbBoth.AutoSize = true;
            this.rdbBoth.Location = new System.Drawing.Point(224, 20);
            this.rdbBoth.Name = "rdbBoth";
            this.rdbBoth.Size = new System.Drawing.Size(83, 16);
            this.rdbBoth.TabIndex = 1;
            this.rdbBoth.Text = "";
            this.rdbBoth.UseVisualStyleBackColor = true;
            this.rdbBoth.CheckedChanged += new System.EventHandler(this.rdbBoth_CheckedChanged);
            // 
            // rdbInterval
            // 
            this.rdbInterval.AutoSize = true;
            this.rdbInterval.Checked = true;
            this.rdbInterval.Location = new System.Drawing.Point(123, 20);
            this.rdbInterval.Name = "rdbInterval";
            this.rdbInterval.Size = new System.Drawing.Size(47, 16);
            this.rdbInterval.TabIndex = 1;
            this.rdbInterval.TabStop = true;
            this.rdbInterval.Text = "";
            this.rdbInterval.UseVisualStyleBackColor = true;
            this.rdbInterval.CheckedChanged += new System.EventHandler(this.rdbInterval_CheckedChanged);
            // 
            // rdbNode
            // 
            this.rdbNode.AutoSize = true;
            this.rdbNode.Location = new System.Drawing.Point(22, 20);
            this.rdbNode.Name = "rdbNode";
            this.rdbNode.Size = new System.Drawing.Size(47, 16);
            this.rdbNode.TabIndex = 1;
            this.rdbNode.Text = "";
            this.rdbNode.UseVisualStyleBackColor = true;
            this.rdbNode.CheckedChanged += new System.EventHandler(this.rdbNode_CheckedChanged);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(228, 109);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnProcess
            // 
            this.btnProcess.Enabled = false;
            this.btnProcess.Location = new System.Drawing.Point(375, 109);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 0;
            this.btnProcess.Text = "";
            this.btnProcess.UseVisualStyleBackColor = true;
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // grpSetting
            // 
            this.grpSetting.Controls.Add(this.txbRightLength);
            this.grpSetting.Controls.Add(this.txbStartMilleage);
            this.grpSetting.Controls.Add(this.txbInterval);
            this.grpSetting.Controls.Add(this.txbLeftLong);
            this.grpSetting.Controls.Add(this.txbSectionInterval);
            this.grpSetting.Controls.Add(this.lblRightLengthUnit);
            this.grpSetting.Controls.Add(this.lblStartMilleageUnit);
            this.grpSetting.Controls.Add(this.lblRightLength);
            this.grpSetting.Controls.Add(this.lblDataIntervalUnit);
            this.grpSetting.Controls.Add(this.lblLeftLengthUnit);
            this.grpSetting.Controls.Add(this.lblStartMilleage);
            this.grpSetting.Controls.Add(this.lblSectionIntervalUnit);
            this.grpSetting.Controls.Add(this.lblDataInterval);
            this.grpSetting.Controls.Add(this.lblLeftLength);
            this.grpSetting.Controls.Add(this.lblSectionInterval);
            this.grpSetting.Controls.Add(this.rdbBoth);
            this.grpSetting.Controls.Add(this.rdbInterval);
            this.grpSetting.Controls.Add(this.rdbNode);
            this.grpSetting.Controls.Add(this.btnStart);
            this.grpSetting.Controls.Add(this.btnProcess);
            this.grpSetting.Location = new System.Drawing.Point(12, 12);
            this.grpSetting.Name = "grpSetting";
            this.grpSetting.Size = new System.Drawing.Size(495, 143);
            this.grpSetting.TabIndex = 2;
            this.grpSetting.TabStop = false;
            this.grpSetting.Text = "";
            // 
            // SectionSettingHorizon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 162);
            this.Controls.Add(this.grpSetting);
            this.Name = "SectionSettingHorizon";
            this.Text = "SectionSettingHorizon";
            this.Load += new System.EventHandler(this.SectionSettingHorizon_Load);
            this.grpSetting.ResumeLayout(false);
            this.grpSetting.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
