/*
 * A WinForms user control that shows a bounded number on a digital meter, with a caption label,
 * up/down step buttons and an auto/manual mode. Clicking the caption, the meter or the control
 * itself flips IsAuto, and the buttons step Value by one. Every Value change is clamped into
 * MinValue..MaxValue, raises ValueChanged and is then pushed to the meter. Mode changes raise
 * ValueChanged and restyle the children through OnValueChanged, which does nothing while
 * EnableStatusLabel is false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using RenvoMex.IndustrialCtrls.Meters;

namespace SounderCollection._1.Controls.NewLabel
{
    public class DFStautusLabel : UserControl
    {
        #region 字段
        /// <summary>
        /// False means manual. The constructor never calls OnValueChanged, so the styling for the
        /// mode only appears once IsAuto or EnableStatusLabel is set.
        /// </summary>
        private bool _isAuto;

        private bool _enableStatusLabel = true; //是否显示状态标签

        private double _minValue;

        /// <summary>
        /// With the defaults, Value is kept within 0..63. Changing either bound later does not
        /// re-clamp the current value.
        /// </summary>
        private double _maxValue = 63;

        private double _value;
        #endregion

        #region 事件
        /// <summary>
        /// 值被改变时的处理程序
        /// </summary>
        public event ValueChangedHandler ValueChanged;

        /// <summary>
        /// 值布尔型改变时的处理程序
        /// </summary>
        public delegate void ValueChangedHandler();
        #endregion

        #region 公有函数
        /// <summary>
        /// 是否自动
        /// </summary>
        public bool IsAuto
        {
            get => _isAuto;
            set
            {
                // Re-assigning the same mode raises no event and restyles nothing.
                if (_isAuto == value)
                    return;

                _isAuto = value;
                // Both branches restyle. When there are subscribers, they are notified before the
                // controls change colour.
                if (ValueChanged != null)
                {
                    ValueChanged();
                    OnValueChanged(_isAuto);
                }
                else
                    OnValueChanged(_isAuto);
            }
        }

        /// <summary>
        /// 设置显示状态标签
        /// </summary>
        public bool EnableStatusLabel
        {
            get => _enableStatusLabel;
            set
            {
                _enableStatusLabel = value;
                // _enableStatusLabel is assigned first so that the guard in OnValueChanged passes
                // and the current mode's look is restored.
                if (_enableStatusLabel)
                {
                    capLabel.Enabled = true;
                    digitalMeter.Enabled = true;
                    OnValueChanged(_isAuto);
                }
                else
                {
                    // Disabling hides the buttons directly; setting IsAuto afterwards only records
                    // the mode, which is shown again once the label is re-enabled.
                    downButton.Visible = false;
                    upButton.Visible = false;
                    capLabel.BackColor = Color.Gray;
                    capLabel.ForeColor = Color.Black;
                    digitalMeter.ForeColor = Color.Gray;
                    capLabel.Enabled = false;
                    digitalMeter.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public double MinValue
        {
            get => _minValue;
            set => _minValue = value;
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public double MaxValue
        {
            get => _maxValue;
            set => _maxValue = value;
        }

        /// <summary>
        /// 数值
        /// </summary>
        public double Value
        {
            get => _value;
            set
            {
                // The check uses the unclamped input. For example, at 63 with max 63, an up click
                // passes 64, which is clamped back to 63, yet ValueChanged still fires.
                if (value == _value)
                    return;

                // For example, with min 0 and Value 0, a down click passes -1 and stores 0.
                if (value < _minValue)
                    _value = _minValue;
                else if (value > _maxValue)
                    _value = _maxValue;
                else
                    _value = value;

                if (ValueChanged != null)
                    ValueChanged();

                // The meter is updated after the event. Handlers read the new Value while the
                // meter still shows the old one.
                digitalMeter.Value = _value;
            }
        }

        /// <summary>
        /// 描述使用
        /// </summary>
        public string CapText
        {
            set => capLabel.Text = value;
            get => capLabel.Text;
        }

        /// <summary>
        /// 悬浮提示文本
        /// </summary>
        public string ToolTipText
        {
            set => toolTip.SetToolTip(capLabel, value);
            get => capLabel.Text;
        }

        /// <summary>
        /// 点击时切换自动/手动状态
        /// </summary>
        private void StautusLabel_Click(object sender, EventArgs e)
        {
            // This handler is shared by the caption, the meter and the control, so a click on any
            // of them flips the mode.
            IsAuto = !IsAuto;
        }
        #endregion

        #region 事件处理程序

        /// <summary>
        /// 根据自动/手动状态更新显示
        /// </summary>
        private void OnValueChanged(bool isAuto)
        {
            // While disabled, mode changes are only recorded. The greyed look set by
            // EnableStatusLabel stays.
            if (!_enableStatusLabel)
                return;

            // Auto mode hides the step buttons, so manual stepping is only offered in manual mode.
            if (isAuto)
            {
                downButton.Visible = false;
                upButton.Visible = false;
                capLabel.BackColor = Color.Transparent;
                capLabel.ForeColor = Color.Orange;
                digitalMeter.ForeColor = Color.Orange;
            }
            else
            {
                downButton.Visible = true;
                upButton.Visible = true;
                capLabel.BackColor = Color.Transparent;
                capLabel.ForeColor = Color.Black;
                digitalMeter.ForeColor = Color.Blue;
            }
        }

        /// <summary>
        /// 向下按钮被点击
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            // The step goes through the Value setter, so clamping, ValueChanged and the meter
            // update all apply.
            Value -= 1;
        }

        /// <summary>
        /// 向上按钮被点击
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            Value += 1;
        }

        /// <summary>
        /// 向上按钮按下
        /// </summary>
        private void UpButton_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 向上按钮松开
        /// </summary>
        private void UpButton_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 向下按钮按下
        /// </summary>
        private void DownButton_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 向下按钮松开
        /// </summary>
        private void DownButton_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 数值加一
        /// </summary>
        private void IncreaseValue(object state)
        {
            // This steps by one through the Value setter. Its object parameter is not used.
            Value++;
        }

        /// <summary>
        /// 数值减一
        /// </summary>
        private void DecreaseValue(object state)
        {
            Value--;
        }

        /// <summary>
        /// 状态标签鼠标滑过
        /// </summary>
        private void StautusLabel_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 子控件字体改变
        /// </summary>
        private void Child_FontChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 控件字体改变时同步描述标签字体
        /// </summary>
        private void DFStautusLabel_FontChanged(object sender, EventArgs e)
        {
            // The caption takes the meter's font only when the UI culture's tag is exactly
            // "zh-CN". Otherwise the caption keeps its own font.
            bool b = System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag == "zh-CN";
            if (b)
                capLabel.Font = digitalMeter.Font;
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 使用缺省值初始化对象
        /// </summary>
        public DFStautusLabel()
        {
            InitializeComponent();
        }
        #endregion

        #region 组件设计器生成的代码
        private IContainer components = null;
        private Label capLabel;
        private LBDigitalMeter digitalMeter;
        private Button upButton;
        private Button downButton;
        private ToolTip toolTip;

        /// <summary>
        /// This disposes only the components container, which holds the tooltip, and then the base
        /// control, which disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, text and sizes come from the control's resources. Only the button colours, the
        /// images and the event wiring are set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFStautusLabel));
            this.capLabel = new System.Windows.Forms.Label();
            this.upButton = new System.Windows.Forms.Button();
            this.downButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.digitalMeter = new RenvoMex.IndustrialCtrls.Meters.LBDigitalMeter();
            this.SuspendLayout();
            // 
            // capLabel
            // 
            resources.ApplyResources(this.capLabel, "capLabel");
            this.capLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.capLabel.Name = "capLabel";
            this.toolTip.SetToolTip(this.capLabel, resources.GetString("capLabel.ToolTip"));
            this.capLabel.FontChanged += new System.EventHandler(this.Child_FontChanged);
            this.capLabel.Click += new System.EventHandler(this.StautusLabel_Click);
            // 
            // upButton
            // 
            resources.ApplyResources(this.upButton, "upButton");
            this.upButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(81, 81, 81);
            this.upButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.upButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.upButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.upButton.Image = SounderCollection.Properties.Resources.ArrowUp;
            this.upButton.Name = "upButton";
            this.toolTip.SetToolTip(this.upButton, resources.GetString("upButton.ToolTip"));
            this.upButton.UseVisualStyleBackColor = true;
            this.upButton.FontChanged += new System.EventHandler(this.Child_FontChanged);
            this.upButton.Click += new System.EventHandler(this.Button1_Click);
            this.upButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UpButton_MouseDown);
            this.upButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UpButton_MouseUp);
            // 
            // downButton
            // 
            resources.ApplyResources(this.downButton, "downButton");
            this.downButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(81, 81, 81);
            this.downButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.downButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.downButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.downButton.Image = SounderCollection.Properties.Resources.ArrowDown;
            this.downButton.Name = "downButton";
            this.toolTip.SetToolTip(this.downButton, resources.GetString("downButton.ToolTip"));
            this.downButton.UseVisualStyleBackColor = true;
            this.downButton.FontChanged += new System.EventHandler(this.Child_FontChanged);
            this.downButton.Click += new System.EventHandler(this.Button2_Click);
            this.downButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DownButton_MouseDown);
            this.downButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DownButton_MouseUp);
            // 
            // digitalMeter
            // 
            resources.ApplyResources(this.digitalMeter, "digitalMeter");
            this.digitalMeter.BackColor = System.Drawing.Color.Transparent;
            this.digitalMeter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.digitalMeter.Format = "";
            this.digitalMeter.Name = "digitalMeter";
            this.digitalMeter.Renderer = null;
            this.digitalMeter.Signed = false;
            this.toolTip.SetToolTip(this.digitalMeter, resources.GetString("digitalMeter.ToolTip"));
            this.digitalMeter.Value = 0D;
            this.digitalMeter.FontChanged += new System.EventHandler(this.Child_FontChanged);
            this.digitalMeter.Click += new System.EventHandler(this.StautusLabel_Click);
            // 
            // DFStautusLabel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.capLabel);
            this.Controls.Add(this.digitalMeter);
            this.Controls.Add(this.upButton);
            this.Controls.Add(this.downButton);
            this.Name = "DFStautusLabel";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FontChanged += new System.EventHandler(this.DFStautusLabel_FontChanged);
            this.Click += new System.EventHandler(this.StautusLabel_Click);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
