/*
 * A WinForms user control that shows a caption, a digital meter and two step buttons, and holds a
 * double value with an auto/manual mode. Clicking the caption or the meter toggles auto mode, and
 * the two buttons step the value by one through the Value setter. Value and IsAuto raise
 * ValueChanged only when the setter sees a different input, then restyle or refresh the child
 * controls. EnableStatusLabel greys the control and hides the buttons, and re-enabling restores
 * the look for the current mode.
 */
namespace SounderCollection._1.Controls.NewLabel {
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class StautusLabel : UserControl {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ValueChangedHandler valueChanged;
        private bool isAuto;
        private bool enableStatusLabel;
        private double minValue;
        private double maxValue;
        /// <summary>
        /// The value is clamped to [minValue, maxValue] only when Value is set; changing MinValue
        /// or MaxValue afterwards leaves it as it is.
        /// </summary>
        private double currentValue;
        private System.ComponentModel.IContainer components = null;
        private Label LabelCaption;
        private RenvoMex.IndustrialCtrls.Meters.LBDigitalMeter lbDigitalMeter2;
        private Button LabelAuto;
        private Button btnminus;
        private System.Windows.Forms.ToolTip toolTip1;

        public delegate void ValueChangedHandler();

        /// <summary>
        /// Each accessor reads the field, builds the combined or reduced delegate, and swaps it in
        /// only if the field still holds what was read, retrying otherwise so that concurrent add
        /// or remove calls are not lost.
        /// </summary>
        public event ValueChangedHandler ValueChanged {
			add {
                ValueChangedHandler handler2;
                ValueChangedHandler current = this.valueChanged;
                do {
                    handler2 = current;
                    ValueChangedHandler handler3 = (ValueChangedHandler)Delegate.Combine(handler2, value);
                    current = Interlocked.CompareExchange<ValueChangedHandler>(ref this.valueChanged, handler3, handler2);
                }
                while (current != handler2);
            }
			remove {
                ValueChangedHandler handler2;
                ValueChangedHandler current = this.valueChanged;
                do {
                    handler2 = current;
                    ValueChangedHandler handler3 = (ValueChangedHandler)Delegate.Remove(handler2, value);
                    current = Interlocked.CompareExchange<ValueChangedHandler>(ref this.valueChanged, handler3, handler2);
                }
                while (current != handler2);
            }
		}

        /// <summary>
        /// Starts in manual mode, enabled, with range 0 to 63 and value 0, which matches the
        /// meter's initial 0.
        /// </summary>
        public StautusLabel() {
            this.InitializeComponent();
            this.isAuto = false;
            this.enableStatusLabel = true;
            this.minValue = 0.0;
            this.maxValue = 63.0;
            this.currentValue = 0.0;
        }

        public bool IsAuto {
			get {
				return this.isAuto;
			}
			set {
                // Setting the same mode does nothing: no event and no restyle.
                bool flag = this.isAuto != value;
                if (flag) {
                    this.isAuto = value;
                    // Handlers run before the restyle, so they see the new mode while the old
                    // colors are still showing.
                    if (this.valueChanged != null) {
                        this.valueChanged();
                    }
                    this.UpdateAutoAppearance(this.isAuto);
                }
            }
		}

        public bool EnableStatusLabel {
			get {
				return this.enableStatusLabel;
			}
			// Applied on every set. When disabled, the look is the same in either mode; enabling
			// calls UpdateAutoAppearance to bring back the mode's buttons and colors.
			set {
                this.enableStatusLabel = value;
                if (this.enableStatusLabel) {
                    this.LabelCaption.Enabled = true;
                    this.lbDigitalMeter2.Enabled = true;
                    this.UpdateAutoAppearance(this.isAuto);
                } else {
                    this.btnminus.Visible = false;
                    this.LabelAuto.Visible = false;
                    this.LabelCaption.BackColor = Color.Gray;
                    this.LabelCaption.ForeColor = Color.Black;
                    this.lbDigitalMeter2.ForeColor = Color.Gray;
                    this.LabelCaption.Enabled = false;
                    this.lbDigitalMeter2.Enabled = false;
                }
            }
		}

        public double MinValue {
			get {
				return this.minValue;
			}
			set {
                this.minValue = value;
            }
		}

        public double MaxValue {
			get {
				return this.maxValue;
			}
			set {
                this.maxValue = value;
            }
		}

        public double Value {
			get {
				return this.currentValue;
			}
			set {
                // The check compares the raw input, not the clamped result. With range 0 to 63 and
                // 63 stored, setting 70 passes the check, stores 63 again and still raises the
                // event.
                bool flag = value != this.currentValue;
                if (!flag) {
                    return;
                }
                bool flag2 = value < this.minValue;
                if (flag2) {
                    this.currentValue = this.minValue;
				} else {
                    bool flag3 = value > this.maxValue;
                    if (flag3) {
                        this.currentValue = this.maxValue;
					} else {
                        this.currentValue = value;
                    }
                }
                // Handlers run before the meter shows the new value.
                if (this.valueChanged != null) {
                    this.valueChanged();
                }
                this.lbDigitalMeter2.Value = this.currentValue;
            }
		}

        public string CapText {
			set {
                this.LabelCaption.Text = value;
            }
			get {
				return this.LabelCaption.Text;
			}
		}

        /// <summary>
        /// Reads and writes only the caption's tooltip, not the tooltips of the other children.
        /// </summary>
        public string ToolTipText {
			set {
                this.toolTip1.SetToolTip(this.LabelCaption, value);
            }
			get {
				return this.toolTip1.GetToolTip(this.LabelCaption);
			}
		}

        /// <summary>
        /// Wired to the Click of both the caption and the meter.
        /// </summary>
        private void OnToggleAutoClick(object b, System.EventArgs e) {
            this.IsAuto = !this.IsAuto;
        }

        /// <summary>
        /// True hides both step buttons and colors the caption and meter orange; false shows them,
        /// with a black caption and a blue meter.
        /// </summary>
        private void UpdateAutoAppearance(bool b) {
            if (b) {
                this.btnminus.Visible = false;
                this.LabelAuto.Visible = false;
                this.LabelCaption.BackColor = Color.Transparent;
                this.LabelCaption.ForeColor = Color.Orange;
                this.lbDigitalMeter2.ForeColor = Color.Orange;
            } else {
                this.btnminus.Visible = true;
                this.LabelAuto.Visible = true;
                this.LabelCaption.BackColor = Color.Transparent;
                this.LabelCaption.ForeColor = Color.Black;
                this.lbDigitalMeter2.ForeColor = Color.Blue;
            }
        }

        /// <summary>
        /// At 0 with minimum 0, this sets -1, which clamps back to 0 and still raises ValueChanged.
        /// </summary>
        private void OnMinusClick(object b, System.EventArgs e) {
            this.Value -= 1.0;
        }

        private void OnPlusClick(object b, System.EventArgs e) {
            this.Value += 1.0;
        }

        private void OnPlusMouseDown(object b, MouseEventArgs e) {
        }

        private void OnPlusMouseUp(object b, MouseEventArgs e) {
        }

        private void OnMinusMouseDown(object b, MouseEventArgs e) {
        }

        private void OnMinusMouseUp(object b, MouseEventArgs e) {
        }

        private void OnChildFontChanged(object b, System.EventArgs e) {
        }

        /// <summary>
        /// Only when the UI culture tag is "zh-CN" does a font change copy the meter's font onto
        /// the caption.
        /// </summary>
        private void OnStautusLabelFontChanged(object b, System.EventArgs e) {
            bool flag = Thread.CurrentThread.CurrentUICulture.IetfLanguageTag == "zh-CN";
            if (flag) {
                this.LabelCaption.Font = this.lbDigitalMeter2.Font;
            }
        }

        /// <summary>
        /// components owns the tooltip, so disposing it here releases the tooltip too.
        /// </summary>
        protected override void Dispose(bool disposing) {
            bool flag = disposing && this.components != null;
            if (flag) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the children, applies layout and text from the resource file and wires the
        /// handlers; layout stays suspended until all four children are added.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(StautusLabel));
            this.LabelCaption = new System.Windows.Forms.Label();
            this.LabelAuto = new System.Windows.Forms.Button();
            this.btnminus = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lbDigitalMeter2 = new RenvoMex.IndustrialCtrls.Meters.LBDigitalMeter();
            this.SuspendLayout();
            //
            // LabelCaption
            //
            resources.ApplyResources(this.LabelCaption, "LabelCaption");
            this.LabelCaption.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LabelCaption.Name = "LabelCaption";
            this.toolTip1.SetToolTip(this.LabelCaption, resources.GetString("LabelCaption.ToolTip"));
            this.LabelCaption.FontChanged += new System.EventHandler(this.OnChildFontChanged);
            this.LabelCaption.Click += new System.EventHandler(this.OnToggleAutoClick);
            //
            // LabelAuto
            //
            resources.ApplyResources(this.LabelAuto, "LabelAuto");
            this.LabelAuto.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(81)))),
                ((int)(((byte)(81)))));
            this.LabelAuto.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.LabelAuto.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.LabelAuto.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.LabelAuto.Image = SounderCollection.Properties.Resources.ButtonPlus;
            this.LabelAuto.Name = "LabelAuto";
            this.toolTip1.SetToolTip(this.LabelAuto, resources.GetString("LabelAuto.ToolTip"));
            this.LabelAuto.UseVisualStyleBackColor = true;
            this.LabelAuto.FontChanged += new System.EventHandler(this.OnChildFontChanged);
            this.LabelAuto.Click += new System.EventHandler(this.OnPlusClick);
            this.LabelAuto.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnPlusMouseDown);
            this.LabelAuto.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnPlusMouseUp);
            //
            // btnminus
            //
            resources.ApplyResources(this.btnminus, "btnminus");
            this.btnminus.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(81)))),
                ((int)(((byte)(81)))));
            this.btnminus.FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            this.btnminus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Black;
            this.btnminus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.btnminus.Image = SounderCollection.Properties.Resources.ButtonMinus;
            this.btnminus.Name = "btnminus";
            this.toolTip1.SetToolTip(this.btnminus, resources.GetString("btnminus.ToolTip"));
            this.btnminus.UseVisualStyleBackColor = true;
            this.btnminus.FontChanged += new System.EventHandler(this.OnChildFontChanged);
            this.btnminus.Click += new System.EventHandler(this.OnMinusClick);
            this.btnminus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMinusMouseDown);
            this.btnminus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMinusMouseUp);
            //
            // lbDigitalMeter2
            //
            resources.ApplyResources(this.lbDigitalMeter2, "lbDigitalMeter2");
            this.lbDigitalMeter2.BackColor = System.Drawing.Color.Transparent;
            this.lbDigitalMeter2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbDigitalMeter2.Format = "##0.0";
            this.lbDigitalMeter2.Name = "lbDigitalMeter2";
            this.lbDigitalMeter2.Renderer = null;
            this.lbDigitalMeter2.Signed = false;
            this.toolTip1.SetToolTip(this.lbDigitalMeter2, resources.GetString("lbDigitalMeter2.ToolTip"));
            this.lbDigitalMeter2.Value = 0D;
            this.lbDigitalMeter2.FontChanged += new System.EventHandler(this.OnChildFontChanged);
            this.lbDigitalMeter2.Click += new System.EventHandler(this.OnToggleAutoClick);
            //
            // StautusLabel
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LabelCaption);
            this.Controls.Add(this.lbDigitalMeter2);
            this.Controls.Add(this.LabelAuto);
            this.Controls.Add(this.btnminus);
            this.Name = "StautusLabel";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FontChanged += new System.EventHandler(this.OnStautusLabelFontChanged);
            this.ResumeLayout(false);
        }
    }
}
