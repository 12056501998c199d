/*
 * Edits the record-plot display settings held in the shared HiMaxSys.CurrentDisplayConfig and
 * tells the host when they change. On load the controls are filled from that config. Each change
 * handler writes a value back only when it differs from the stored one, then raises
 * RecordDisplayChanged or GridShowChanged so the host can redraw. Picking a color mode embeds a
 * matching editor form in panel_Color, whose ValueChanged events are copied back into the config.
 * A separate waveform color-scheme list updates SounderConfig.ColorSet, writes it to an ini file
 * beside the project and calls RefreshWaveColor. Closing the form saves the whole display config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using HCollector.Controls;
using SingleSurvey.Properties;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;
using SCollector.FunctionClass;
using HCollector.FunctionClass;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 显示参数窗口(记录图)
    /// </summary>
    public class DisplayParamForm : Form
    {
        /// <summary>
        /// 参数修改事件
        /// </summary>
        public event EventHandler RecordDisplayChanged;
        /// <summary>
        /// 格网显示更改事件
        /// </summary>
        public event EventHandler GridShowChanged;

        /// <summary>
        /// Designer size, captured before any host resize, so OnLoad can work out how far the form
        /// was stretched.
        /// </summary>
        Size _OriginSize;
        /// <summary>
        /// Cast reference to the global display config, so every assignment through this field
        /// changes the shared object that other views read.
        /// </summary>
        SingleDisplayConfig SingleDisplayConfig;
        /// <summary>
        /// Path of the parameter ini file in the project directory; it is reassigned whenever
        /// OnLoad or the scheme handler finds the file.
        /// </summary>
        string CurrentPara_Path;

        /// <summary>
        /// color beginning
        /// </summary>
        public Action RefreshWaveColor;

        /// <summary>
        /// Backing field for IsOtherInfoShow.
        /// </summary>
        bool is_visable = true;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label lb_Style;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nud_RecordRectSize;
        private System.Windows.Forms.ComboBox cb_RecordColorProperty;
        private System.Windows.Forms.Panel panel_Color;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Item indices 0 to 5 map in a fixed order to IsShowLine, IsShowGrid, ShowBLHGrid,
        /// ShowFixShip, ShowYawInfo and ShowSurveyStatus; RefreshDisplayConfig and the check
        /// handler both depend on this order.
        /// </summary>
        private System.Windows.Forms.CheckedListBox checkBox2;
        private System.Windows.Forms.CheckBox chb_RecordShowMarkPoint;
        private System.Windows.Forms.CheckBox chb_RecordShowCode;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// The selected index is cast straight to ColorScheme.ColorMode, so the three resource
        /// items must stay in the same order as that enum.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Public, and shown or hidden through IsOtherInfoShow.
        /// </summary>
        public System.Windows.Forms.GroupBox groupBox3;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DisplayParamForm()
        {
            // Must run first, because every theming line below dereferences controls created here.
            InitializeComponent();
            // Double buffering reduces flicker when the embedded color editors repaint.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Taken before the host can resize the form, so the ratio in OnLoad reflects any later
            // resize.
            _OriginSize = this.Size;

            // Throws InvalidCastException if the current config is some other DisplayConfig
            // subtype.
            SingleDisplayConfig = (SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig;

            // Theme colors go to the form, the color panel and three group boxes.
            BackColor = HiMaxSys.themestyle.Backgroudcolor;
            ForeColor = HiMaxSys.themestyle.Text_forecolor;
            panel_Color.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            panel_Color.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox3.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox3.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            // These loops reach only direct children of groupBox1, groupBox3 and groupBox2; nested
            // controls keep the colors set on them elsewhere.
            foreach (Control ctr in groupBox1.Controls)
            {
                ctr.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                ctr.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            foreach (Control ctr in groupBox3.Controls)
            {
                ctr.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                ctr.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            foreach (Control ctr in groupBox2.Controls)
            {
                ctr.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                ctr.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
        }

        /// <summary>
        /// Rescales the layout to the current size, fills the controls from the config, then
        /// optionally restores the waveform scheme from the ini file.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Scale also resizes the form itself, so the size is saved here and restored
            // afterwards. Example: designed 300x400 and resized to 600x400 gives factors (2, 1);
            // child widths double while the form stays 600x400.
            Size currentsize = Size;
            this.Scale(new SizeF((float)this.Width / (float)_OriginSize.Width, (float)this.Height / (float)_OriginSize.Height));
            this.Size = currentsize;

            //界面显示参数
            RefreshDisplayConfig();

            // Runs after the controls are filled, so Load subscribers see populated values.
            base.OnLoad(e);

            // Only these two software types use the waveform scheme file.
            if (HiMaxSys.SoftwareType == HiMaxType.HiMAX_SBG || HiMaxSys.SoftwareType == HiMaxType.SourceDataView)
            {
                if (File.Exists(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "//当前参数.ini"))
                {
                    try
                    {
                        // Same file path as the scheme handler writes to.
                        CurrentPara_Path = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "//当前参数.ini";
                        INIClass iniFile = new INIClass(CurrentPara_Path);
                        // Setting SelectedIndex raises comboBox6_SelectedIndexChanged when the
                        // index actually changes (the list starts at -1). That handler writes the
                        // ini back and calls RefreshWaveColor. An out-of-range stored value throws
                        // from the SelectedIndex setter and is swallowed by the empty catch.
                        SounderConfig.ColorSet.ColorName = (ColorScheme.ColorMode)ConvertTools.StrToInt32(iniFile.ReadString("WaveColor", "ColorMode"));
                        comboBox6.SelectedIndex = (int)SounderConfig.ColorSet.ColorName;
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Persists the shared display config, including any changes made through this form, before
        /// the form closes.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            ((DisplayConfig)HiMaxSys.CurrentDisplayConfig).SaveParam();
            base.OnClosing(e);
        }

        /// <summary>
        /// 界面显示参数
        /// </summary>
        private void RefreshDisplayConfig()
        {
            // Each item pairs an enum value with localized text, so handlers can read the value
            // back from ComboxItem.Data.
            ComboxItem[] colorItems = new ComboxItem[]
            {
                new ComboxItem(RecordColorMode.SingleColor, Resources.ColorMode_Single),
                new ComboxItem(RecordColorMode.DoubleColor, Resources.ColorMode_Double),
                new ComboxItem(RecordColorMode.ColorTable, Resources.ColorMode_Table),
                new ComboxItem(RecordColorMode.GradientColor, Resources.ColorMode_Gradient)
            };
            cb_RecordColorProperty.Items.AddRange(colorItems);
            foreach (ComboxItem item in colorItems)
            {
                // Setting SelectedItem raises cb_RecordColorProperty_SelectedIndexChanged, which
                // builds the embedded editor. The mode already matches, so no RecordDisplayChanged
                // is raised. If no item matches, nothing is selected and no editor appears.
                if ((RecordColorMode)item.Data == SingleDisplayConfig.RecordParam.ColorMode)
                {
                    cb_RecordColorProperty.SelectedItem = item;
                    break;
                }
            }

            ComboxItem[] typeItems = new ComboxItem[]
            {
                new ComboxItem(RecordDisplayType.Point, Resources.DisplayType_Point),
                new ComboxItem(RecordDisplayType.Rect, Resources.DisplayType_Rect),
                new ComboxItem(RecordDisplayType.Circle, Resources.DisplayType_Circle)
            };
            comboBox1.Items.AddRange(typeItems);
            foreach (ComboxItem item in typeItems)
            {
                // Same pattern as above: selection runs cbRecordDisplayType_SelectedIndexChanged,
                // but it raises nothing because the type is unchanged.
                if ((RecordDisplayType)item.Data == SingleDisplayConfig.RecordParam.Type)
                {
                    comboBox1.SelectedItem = item;
                    break;
                }
            }

            nud_RecordRectSize.Text = SingleDisplayConfig.RecordParam.RectSize.ToString();
            chb_RecordShowMarkPoint.Checked = SingleDisplayConfig.RecordParam.ShowMarkPoint;
            chb_RecordShowCode.Checked = SingleDisplayConfig.RecordParam.ShowCode;

            // SetItemChecked raises ItemCheck rather than SelectedIndexChanged, so filling the
            // list does not run chb_RecordShowBLHGrid_CheckedChanged.
            checkBox2.BeginUpdate();
            checkBox2.SetItemChecked(0, ((DisplayConfig)SingleDisplayConfig).IsShowLine);
            checkBox2.SetItemChecked(1, ((DisplayConfig)SingleDisplayConfig).IsShowGrid);
            checkBox2.SetItemChecked(2, SingleDisplayConfig.RecordParam.ShowBLHGrid);
            checkBox2.SetItemChecked(3, ((DisplayConfig)SingleDisplayConfig).ShowFixShip);
            checkBox2.SetItemChecked(4, ((DisplayConfig)SingleDisplayConfig).ShowYawInfo);
            checkBox2.SetItemChecked(5, ((DisplayConfig)SingleDisplayConfig).ShowSurveyStatus);
            checkBox2.EndUpdate();
        }

        /// <summary>
        /// Replaces the embedded editor to match the chosen color mode and records the new mode.
        /// </summary>
        void cb_RecordColorProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null while nothing is selected, for example before RefreshDisplayConfig has filled
            // the list.
            if (cb_RecordColorProperty.SelectedItem == null)
                return;

            RecordColorMode colorMode = (RecordColorMode)((ComboxItem)cb_RecordColorProperty.SelectedItem).Data;

            // Tag holds the editor currently embedded; closing it first keeps at most one editor
            // in the panel.
            if (panel_Color.Tag != null)
            {
                ((Form)panel_Color.Tag).Close();
                panel_Color.Tag = null;
            }

            Form colorForm = null;
            switch (colorMode)
            {
                case RecordColorMode.SingleColor:
                    // Guarantees index 0 exists before it is read below.
                    if (SingleDisplayConfig.RecordParam.ColorsTemplate.Length < 1)
                    {
                        SingleDisplayConfig.RecordParam.ColorsTemplate = new Color[] { Color.Blue };
                    }
                    SingleColor singleColor = new SingleColor(SingleDisplayConfig.RecordParam.ColorsTemplate[0]);
                    singleColor.ValueChanged += new EventHandler(gradinetColor_ValueChanged);
                    colorForm = singleColor;
                    break;
                case RecordColorMode.DoubleColor:
                    // Fewer than two entries replaces the whole array. Example: a template of
                    // [Green] becomes [Red, Blue], so the earlier single color is dropped.
                    if (SingleDisplayConfig.RecordParam.ColorsTemplate.Length < 2)
                    {
                        SingleDisplayConfig.RecordParam.ColorsTemplate = new Color[] { Color.Red, Color.Blue };
                    }
                    DoubleColor doubleColor = new DoubleColor(SingleDisplayConfig.RecordParam.ColorsTemplate[0], SingleDisplayConfig.RecordParam.ColorsTemplate[1], SingleDisplayConfig.RecordParam.DepthThreshold);
                    doubleColor.ValueChanged += new EventHandler(gradinetColor_ValueChanged);
                    colorForm = doubleColor;
                    break;
                case RecordColorMode.ColorTable:
                    // The table and gradient editors read their own config fields, not
                    // ColorsTemplate.
                    ColorTableFrm ctFrm = new ColorTableFrm(SingleDisplayConfig.RecordParam.ColorTable);
                    ctFrm.ValueChanged += new EventHandler(gradinetColor_ValueChanged);
                    colorForm = ctFrm;
                    break;
                case RecordColorMode.GradientColor:
                    GradientColor gradientColor = new GradientColor(SingleDisplayConfig.RecordParam.MinDepth, SingleDisplayConfig.RecordParam.MaxDepth);
                    gradientColor.ValueChanged += new EventHandler(gradinetColor_ValueChanged);
                    colorForm = gradientColor;
                    break;
            }

            if (colorForm != null)
            {
                // A Form must be non-top-level before it can be added as a child control; it is
                // sized to fill the panel.
                colorForm.TopLevel = false;
                colorForm.Size = panel_Color.Size;
                panel_Color.Controls.Add(colorForm);
                colorForm.Show();
                // Remembered so the next mode switch can close it.
                panel_Color.Tag = colorForm;
            }

            // The event is raised only on a real mode change, so the initial selection during load
            // does not trigger a redraw.
            if (SingleDisplayConfig.RecordParam.ColorMode != colorMode)
            {
                SingleDisplayConfig.RecordParam.ColorMode = colorMode;
                if (RecordDisplayChanged != null)
                {
                    RecordDisplayChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Dispatches on the exact runtime type of the sending editor (GetType equality, so
        /// subclasses match no branch), copies its values into RecordParam, then raises
        /// RecordDisplayChanged.
        /// </summary>
        void gradinetColor_ValueChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(GradientColor))
            {
                GradientColor gradinetColor_Depth = (GradientColor)sender;
                SingleDisplayConfig.RecordParam.MaxDepth = gradinetColor_Depth.MaxDepth;
                SingleDisplayConfig.RecordParam.MinDepth = gradinetColor_Depth.MinDepth;
                if (RecordDisplayChanged != null)
                {
                    RecordDisplayChanged(this, new EventArgs());
                }
            }
            else if (sender.GetType() == typeof(DoubleColor))
            {
                DoubleColor tempdc = (DoubleColor)sender;
                // Index 0 is the shallow color and index 1 the deep color, the same order the
                // DoubleColor constructor receives them in.
                SingleDisplayConfig.RecordParam.ColorsTemplate = new Color[] { tempdc.ShallowColor, tempdc.DeepColor };
                SingleDisplayConfig.RecordParam.DepthThreshold = tempdc.ThresholdValue;
                if (RecordDisplayChanged != null)
                {
                    RecordDisplayChanged(this, new EventArgs());
                }
            }
            else if (sender.GetType() == typeof(SingleColor))
            {
                SingleColor singleColor = (SingleColor)sender;
                // Leaves a one-element template, so a later switch to DoubleColor hits the Length
                // < 2 default.
                SingleDisplayConfig.RecordParam.ColorsTemplate = new Color[] { singleColor.Color };
                if (RecordDisplayChanged != null)
                {
                    RecordDisplayChanged(this, new EventArgs());
                }
            }
            else if (sender.GetType() == typeof(ColorTableFrm))
            {
                ColorTableFrm ctFrm = (ColorTableFrm)sender;
                SingleDisplayConfig.RecordParam.ColorTable = ctFrm.ColorTables;
                if (RecordDisplayChanged != null)
                {
                    RecordDisplayChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Stores the chosen symbol type, raising RecordDisplayChanged only when it differs from
        /// the config.
        /// </summary>
        void cbRecordDisplayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedItem == null)
                return;

            RecordDisplayType RecordLogType = (RecordDisplayType)((ComboxItem)comboBox1.SelectedItem).Data;
            if (SingleDisplayConfig.RecordParam.Type != RecordLogType)
            {
                SingleDisplayConfig.RecordParam.Type = RecordLogType;
                if (RecordDisplayChanged != null)
                {
                    RecordDisplayChanged(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Wired to the NumericUpDown's ValueChanged. The decimal value, limited to 0 to 1000 with
        /// two decimals by the designer, is compared and stored as a double.
        /// </summary>
        void cb_RecordRectSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SingleDisplayConfig.RecordParam.RectSize != (double)nud_RecordRectSize.Value)
            {
                SingleDisplayConfig.RecordParam.RectSize = (double)nud_RecordRectSize.Value;
                if (RecordDisplayChanged != null)
                {
                    RecordDisplayChanged(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Wired to SelectedIndexChanged. With CheckOnClick set, a click both selects and toggles
        /// an item, and the handler reads the check state of the selected item. Index 0 raises
        /// RecordDisplayChanged, indices 1 and 2 raise GridShowChanged, and indices 3 to 5 only
        /// update the config without any event.
        /// </summary>
        void chb_RecordShowBLHGrid_CheckedChanged(object sender, EventArgs e)
        {
            bool bshow = checkBox2.GetItemChecked(checkBox2.SelectedIndex);
            int index = checkBox2.SelectedIndex;

            switch (index)
            {
                case 0:
                    if (((DisplayConfig)SingleDisplayConfig).IsShowLine != bshow)
                    {
                        ((DisplayConfig)SingleDisplayConfig).IsShowLine = bshow;
                        if (RecordDisplayChanged != null)
                        {
                            RecordDisplayChanged(this, new EventArgs());
                        }
                    }
                    break;
                case 1:
                    if (((DisplayConfig)SingleDisplayConfig).IsShowGrid != bshow)
                    {
                        ((DisplayConfig)SingleDisplayConfig).IsShowGrid = bshow;
                        if (this.GridShowChanged != null)
                        {
                            this.GridShowChanged(this, new EventArgs());
                        }
                    }
                    break;
                case 2:
                    if (SingleDisplayConfig.RecordParam.ShowBLHGrid != bshow)
                    {
                        SingleDisplayConfig.RecordParam.ShowBLHGrid = bshow;
                        if (this.GridShowChanged != null)
                        {
                            this.GridShowChanged(this, new EventArgs());
                        }
                    }
                    break;
                case 3:
                    ((DisplayConfig)SingleDisplayConfig).ShowFixShip = bshow;
                    break;
                case 4:
                    ((DisplayConfig)SingleDisplayConfig).ShowYawInfo = bshow;
                    break;
                case 5:
                    ((DisplayConfig)SingleDisplayConfig).ShowSurveyStatus = bshow;
                    break;
            }
        }
        /// <summary>
        /// Copies the mark-point checkbox into the config and notifies only on a real change.
        /// </summary>
        void RecordShowMarkPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (SingleDisplayConfig.RecordParam.ShowMarkPoint != chb_RecordShowMarkPoint.Checked)
            {
                SingleDisplayConfig.RecordParam.ShowMarkPoint = chb_RecordShowMarkPoint.Checked;
                if (RecordDisplayChanged != null)
                {
                    RecordDisplayChanged(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Same change-only update for the code-label checkbox.
        /// </summary>
        void RecordShowCode_CheckedChanged(object sender, EventArgs e)
        {
            if (SingleDisplayConfig.RecordParam.ShowCode != chb_RecordShowCode.Checked)
            {
                SingleDisplayConfig.RecordParam.ShowCode = chb_RecordShowCode.Checked;
                if (RecordDisplayChanged != null)
                {
                    RecordDisplayChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Shows or hides groupBox3, the check list of extra overlays.
        /// </summary>
        public bool IsOtherInfoShow
        {
            get
            {
                return is_visable;
            }
            set
            {
                is_visable = value;
                if (is_visable)
                {
                    this.groupBox3.Visible = true;
                }
                else
                {
                    this.groupBox3.Visible = false;
                }
            }
        }

        /// <summary>
        /// Applies the chosen waveform color scheme to SounderConfig.ColorSet, persists it, then
        /// asks the host to repaint.
        /// </summary>
        void comboBox6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (HiMaxSys.SoftwareType != HiMaxType.HiMAX_SBG && HiMaxSys.SoftwareType != HiMaxType.SourceDataView)
                return;

            // Relies on the list order matching ColorScheme.ColorMode.
            SounderConfig.ColorSet.ColorName = (ColorScheme.ColorMode)comboBox6.SelectedIndex;

            // Rebuilds the 12 Mono colors as a linear ramp from entry 0 toward entry 11. The
            // integer step truncates toward zero: red running 0 to 255 gives a step of 23 and
            // entries 0, 23, ..., 253. Selecting Mono again reproduces the same ramp, because the
            // new span is exactly eleven steps. ColorSingal must hold at least 12 entries.
            if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.Mono)
            {
                Color[] GradientColors = new Color[12];
                int ry = 0, gy = 0, by = 0;
                ry = (SounderConfig.ColorSet.ColorSingal[11].R - SounderConfig.ColorSet.ColorSingal[0].R) / 11;
                gy = (SounderConfig.ColorSet.ColorSingal[11].G - SounderConfig.ColorSet.ColorSingal[0].G) / 11;
                by = (SounderConfig.ColorSet.ColorSingal[11].B - SounderConfig.ColorSet.ColorSingal[0].B) / 11;

                for (int n = 0; n < 12; n++)
                {
                    GradientColors[n] = Color.FromArgb(255, SounderConfig.ColorSet.ColorSingal[0].R + ry * n, SounderConfig.ColorSet.ColorSingal[0].G + gy * n, SounderConfig.ColorSet.ColorSingal[0].B + by * n);
                }
                SounderConfig.ColorSet.ColorSingal = GradientColors;
            }
            else if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.Fagnitude)
            {
                // A fresh ColorScheme supplies the default signal colors for this mode.
                ColorScheme defaultScheme = new ColorScheme();
                SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.Fagnitude;
                SounderConfig.ColorSet.ColorSingal = defaultScheme.ColorSingal;
            }
            else if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.Texture)
            {
                // Only the gradient colors are reset here; ColorSingal keeps its current values.
                ColorScheme defaultScheme = new ColorScheme();
                SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.Texture;
                SounderConfig.ColorSet.GradientColorSingal = defaultScheme.GradientColorSingal;
            }

            // Writes the scheme only if the ini file already exists. Colors are stored as ARGB
            // integers joined by "=", 12 for Color and 5 for GradientColor, so both arrays need at
            // least that many entries.
            if (File.Exists(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "//当前参数.ini"))
            {
                CurrentPara_Path = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "//当前参数.ini";
                INIClass iniFile = new INIClass(CurrentPara_Path);
                iniFile.WriteValue("WaveColor", "ColorMode", ((int)SounderConfig.ColorSet.ColorName).ToString());

                string Colorstr = SounderConfig.ColorSet.ColorSingal[0].ToArgb().ToString();
                for (int i = 1; i < 12; i++)
                {
                    Colorstr = Colorstr + "=" + SounderConfig.ColorSet.ColorSingal[i].ToArgb().ToString();
                }
                iniFile.WriteValue("WaveColor", "Color", Colorstr);

                string GradientColorstr = SounderConfig.ColorSet.GradientColorSingal[0].ToArgb().ToString();
                for (int i = 1; i < 5; i++)
                {
                    GradientColorstr = GradientColorstr + "=" + SounderConfig.ColorSet.GradientColorSingal[i].ToArgb().ToString();
                }
                iniFile.WriteValue("WaveColor", "GradientColor", GradientColorstr);
            }

            // Called after both the config and the file are updated, so the host repaints with the
            // saved scheme.
            if (RefreshWaveColor != null)
            {
                RefreshWaveColor();
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">true则释放</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer code. It creates the controls, applies localized resources and wires the
        /// handlers above. The check list is bound to SelectedIndexChanged, and the size box to
        /// ValueChanged with a maximum of 1000 and two decimals.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayParamForm));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox2 = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chb_RecordShowMarkPoint = new System.Windows.Forms.CheckBox();
            this.chb_RecordShowCode = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lb_Style = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.nud_RecordRectSize = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel_Color = new System.Windows.Forms.Panel();
            this.cb_RecordColorProperty = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_RecordRectSize)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBox2);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // checkBox2
            // 
            this.checkBox2.CheckOnClick = true;
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.FormattingEnabled = true;
            this.checkBox2.Items.AddRange(new object[] {
            resources.GetString("checkBox2.Items"),
            resources.GetString("checkBox2.Items1"),
            resources.GetString("checkBox2.Items2"),
            resources.GetString("checkBox2.Items3"),
            resources.GetString("checkBox2.Items4"),
            resources.GetString("checkBox2.Items5")});
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Tag = "";
            this.checkBox2.SelectedIndexChanged += new System.EventHandler(this.chb_RecordShowBLHGrid_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chb_RecordShowMarkPoint);
            this.groupBox1.Controls.Add(this.chb_RecordShowCode);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lb_Style);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.nud_RecordRectSize);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chb_RecordShowMarkPoint
            // 
            resources.ApplyResources(this.chb_RecordShowMarkPoint, "chb_RecordShowMarkPoint");
            this.chb_RecordShowMarkPoint.Name = "chb_RecordShowMarkPoint";
            this.chb_RecordShowMarkPoint.UseVisualStyleBackColor = true;
            this.chb_RecordShowMarkPoint.CheckedChanged += new System.EventHandler(this.RecordShowMarkPoint_CheckedChanged);
            // 
            // chb_RecordShowCode
            // 
            resources.ApplyResources(this.chb_RecordShowCode, "chb_RecordShowCode");
            this.chb_RecordShowCode.Name = "chb_RecordShowCode";
            this.chb_RecordShowCode.UseVisualStyleBackColor = true;
            this.chb_RecordShowCode.CheckedChanged += new System.EventHandler(this.RecordShowCode_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lb_Style
            // 
            resources.ApplyResources(this.lb_Style, "lb_Style");
            this.lb_Style.Name = "lb_Style";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.cbRecordDisplayType_SelectedIndexChanged);
            // 
            // nud_RecordRectSize
            // 
            this.nud_RecordRectSize.DecimalPlaces = 2;
            resources.ApplyResources(this.nud_RecordRectSize, "nud_RecordRectSize");
            this.nud_RecordRectSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nud_RecordRectSize.Name = "nud_RecordRectSize";
            this.nud_RecordRectSize.ValueChanged += new System.EventHandler(this.cb_RecordRectSize_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel_Color);
            this.groupBox2.Controls.Add(this.cb_RecordColorProperty);
            this.groupBox2.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // panel_Color
            // 
            resources.ApplyResources(this.panel_Color, "panel_Color");
            this.panel_Color.Name = "panel_Color";
            // 
            // cb_RecordColorProperty
            // 
            this.cb_RecordColorProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_RecordColorProperty.FormattingEnabled = true;
            resources.ApplyResources(this.cb_RecordColorProperty, "cb_RecordColorProperty");
            this.cb_RecordColorProperty.Name = "cb_RecordColorProperty";
            this.cb_RecordColorProperty.SelectedIndexChanged += new System.EventHandler(this.cb_RecordColorProperty_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.comboBox6);
            this.groupBox4.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // comboBox6
            // 
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Items.AddRange(new object[] {
            resources.GetString("comboBox6.Items"),
            resources.GetString("comboBox6.Items1"),
            resources.GetString("comboBox6.Items2")});
            resources.ApplyResources(this.comboBox6, "comboBox6");
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.SelectedIndexChanged += new System.EventHandler(this.comboBox6_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // DisplayParamForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DisplayParamForm";
            this.ShowInTaskbar = false;
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_RecordRectSize)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
