/*
 * A borderless settings form that edits the shared display configuration in place. It covers
 * speed, distance, area and coordinate units, the shallow, speed and record-error alarms with
 * their limits, sound size, time zone and north type. The constructor builds and themes the
 * controls. OnLoad rescales the layout from the design size, then Init fills each combo and sets
 * every control from dc. From then on each change handler writes straight back into dc, and
 * OnClosing saves the configuration. The speed limit is the one value that is converted, through
 * GetSpeedFactor, so the speed-unit handler and the speed-limit handler have to agree on which
 * unit dc holds at each step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using Survey.Properties;

namespace Survey.Controls
{
    /// <summary>
    /// 系统参数设置
    /// </summary>
    public class SysParamForm : Form
    {
        /// <summary>
        /// The form size as InitializeComponent left it, before any resize by the caller. It is the
        /// denominator of OnLoad's scale ratio.
        /// </summary>
        private Size _DesignSize;
        /// <summary>
        /// The config object that Init reads from and every change handler writes into. It is taken
        /// once in the constructor and never reassigned.
        /// </summary>
        private DisplayConfig dc;
        private IContainer components;
        private GroupBox groupBoxUnits;
        private ComboBox comboBoxCoordUnit;
        private Label labelCoordUnit;
        private ComboBox comboBoxDistanceUnit;
        private Label labelDistanceUnit;
        private ComboBox comboBoxSpeedUnit;
        private Label labelSpeedUnit;
        private GroupBox groupBoxAlarms;
        /// <summary>
        /// Holds the speed limit in the currently selected display unit, not the stored value. The
        /// conversion happens in Init and in the two speed handlers.
        /// </summary>
        private NumericUpDown numericSpeedLimit;
        private CheckBox checkBoxSpeedAlarm;
        private Label labelShallowLimit;
        private NumericUpDown numericShallowLimit;
        private CheckBox checkBoxShallowAlarm;
        private CheckBox checkBoxRecordErrorAlarm;
        /// <summary>
        /// Its text tracks the selected speed unit. Init and comboBoxSpeedUnit_SelectedIndexChanged
        /// both set it.
        /// </summary>
        private Label labelSpeedLimitUnit;
        private GroupBox groupBoxOther;
        private ComboBox comboBoxTimeZone;
        private Label labelTimeZone;
        private Label labelSoundSize;
        private NumericUpDown numericSoundSize;
        private ComboBox comboBoxNorthType;
        private Label labelNorthType;
        private ComboBox comboBoxAreaUnit;
        private Label labelAreaUnit;

        /// <summary>
        /// 北方向类型改变事件
        /// </summary> 
        public event EventHandler NorthChanged;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SysParamForm()
        {
            // Has to come first: the theme loops below, _DesignSize and every handler depend on
            // the controls created here.
            this.InitializeComponent();
            // Painting goes through an off-screen buffer inside WM_PAINT, which reduces flicker
            // when the themed form redraws.
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Captured right after InitializeComponent, before anything resizes the form. OnLoad
            // uses this as the baseline for scaling.
            this._DesignSize = this.Size;
            // Taken after InitializeComponent. Nothing reads dc until OnLoad calls Init.
            this.dc = HiMaxSys.CurrentDisplayConfig;
            // This overrides the SystemColors.Control back color that InitializeComponent
            // assigned, because the constructor runs after it.
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.groupBoxAlarms.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.groupBoxAlarms.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.groupBoxOther.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.groupBoxOther.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.groupBoxUnits.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.groupBoxUnits.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            // Only direct children of each group box get the theme colors. Controls nested deeper
            // keep their own.
            foreach (object obj in this.groupBoxOther.Controls)
            {
                // Group box Controls collections hold only Control instances, so this cast holds
                // for each child.
                Control control = (Control)obj;
                control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            foreach (object obj2 in this.groupBoxUnits.Controls)
            {
                Control control2 = (Control)obj2;
                control2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                control2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            foreach (object obj3 in this.groupBoxAlarms.Controls)
            {
                Control control3 = (Control)obj3;
                control3.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                control3.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
        }

        /// <summary>
        /// The form may have been resized since construction. The controls are scaled by the ratio
        /// of the current size to the design size. Example: a 400×300 design shown at 800×600
        /// scales by 2 in both directions.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Size designSize;
            designSize = this.Size;
            // Scale also resizes the form itself, so the size captured just before is restored on
            // the next line.
            this.Scale(new SizeF((float)this.Width / (float)this._DesignSize.Width, (float)this.Height / (float)this._DesignSize.Height));
            this.Size = designSize;
            // Init runs after scaling and before the base Load event, so Load subscribers see the
            // combos already filled and selected.
            this.Init();
            // base.OnLoad raises the Load event.
            base.OnLoad(e);
        }

        /// <summary>
        /// Every handler writes into dc as soon as the user changes a control. Closing then saves
        /// the current display config, whether or not anything changed.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Saving happens before base.OnClosing raises the Closing event, so the config is
            // written even if a Closing subscriber sets e.Cancel.
            HiMaxSys.CurrentDisplayConfig.SaveParam();
            base.OnClosing(e);
        }

        /// <summary>
        /// Fills each combo from its fixed list and selects the entry that matches dc. The alarm
        /// boxes and the speed limit are also set from dc.
        /// </summary>
        private void Init()
        {
            // Each ComboxItem pairs the enum value in Data with the text the user sees. Matching
            // below compares Data, never the text or the index.
            this.comboBoxSpeedUnit.Items.AddRange(new object[]{new ComboxItem(SpeedUnits.KMH,Resources.SpeedUnitKMH),
                                                                new ComboxItem(SpeedUnits.MPH,Resources.SpeedUnitMPH),
                                                                new ComboxItem(SpeedUnits.KTS,Resources.SpeedUnitKTS
                                                                 )});
            // Selecting an item here raises the SelectedIndexChanged handler wired in
            // InitializeComponent, which writes the same value back into dc. If no item matches,
            // nothing is selected and dc keeps its value.
            foreach (ComboxItem t in this.comboBoxSpeedUnit.Items)
            {
                // The foreach variable is typed ComboxItem, so each item is cast on the way in.
                // Data unboxes as SpeedUnits because the items above were built with SpeedUnits
                // values.
                if ((SpeedUnits)t.Data == this.dc.DisplayUnits.SpeedUnit)
                {
                    this.comboBoxSpeedUnit.SelectedItem = t;
                    break;
                }
            }
            // The lists do not share an order: distance runs SM, NM, KM while area runs KM, NM,
            // SM. Code relying on a combo's index rather than its Data would pick different units
            // across the two.
            this.comboBoxDistanceUnit.Items.AddRange(new object[]{new ComboxItem(DistanceUnits.SM, Resources.DistanceUnitSM),
                                                       new ComboxItem(DistanceUnits.NM, Resources.DistanceUnitNM),
                                                       new ComboxItem(DistanceUnits.KM, Resources.DistanceUnitKM)});
            foreach (object x in this.comboBoxDistanceUnit.Items)
            {
                if ((DistanceUnits)(((ComboxItem)x).Data) == this.dc.DisplayUnits.DistanceUnit)
                {
                    this.comboBoxDistanceUnit.SelectedItem = x;
                    break;
                }
            }
            this.comboBoxAreaUnit.Items.AddRange(new object[]{new ComboxItem(AreaUnits.KM, Resources.AreaUnitKM),
                                                                new ComboxItem(AreaUnits.NM, Resources.AreaUnitNM),
                                                                new ComboxItem(AreaUnits.SM, Resources.AreaUnitSM)});
            foreach (object x in this.comboBoxAreaUnit.Items)
            {
                if ((AreaUnits)((ComboxItem)x).Data == this.dc.DisplayUnits.AreaUnit)
                {
                    this.comboBoxAreaUnit.SelectedItem = x;
                    break;
                }
            }
            this.comboBoxCoordUnit.Items.AddRange(new object[]{new ComboxItem(CoordUnits.DEG,Resources.CoordUnitDEG),
                                                                new ComboxItem(CoordUnits.DMS,Resources.CoordUnitDMS),
                                                                new ComboxItem(CoordUnits.DMM,Resources.CoordUnitDMM)});
            foreach (object x in this.comboBoxCoordUnit.Items)
            {
                if ((CoordUnits)((ComboxItem)x).Data == this.dc.DisplayUnits.CoordUnit)
                {
                    this.comboBoxCoordUnit.SelectedItem = x;
                    break;
                }
            }
            // Setting Checked raises CheckedChanged only when the state actually changes. Either
            // way the matching handler writes back the same flag, so dc is unchanged.
            this.checkBoxShallowAlarm.Checked = this.dc.AlarmsParam.ShallowAlarm;
            this.checkBoxSpeedAlarm.Checked = this.dc.AlarmsParam.SpeedAlarm;
            this.checkBoxRecordErrorAlarm.Checked = this.dc.AlarmsParam.RecordErrorAlarm;
            // The shallow limit goes into the box in its stored form, with no unit conversion.
            // This matches numericShallowLimit_ValueChanged, which stores the box value as is.
            this.numericShallowLimit.Text = this.dc.AlarmsParam.ShallowLimit.ToString();
            // Runs after the speed combo is selected above, because that selection fires
            // comboBoxSpeedUnit_SelectedIndexChanged, which also writes the unit label and the
            // limit box.
            this.labelSpeedLimitUnit.Text = this.GetSpeedUnitText(this.dc.DisplayUnits.SpeedUnit);
            // Converts the stored limit into the chosen display unit. Example: 5.144 stored with
            // KTS shows 5.144 / 0.51444 = 10.
            double value = this.dc.AlarmsParam.SpeedLimit / this.GetSpeedFactor(this.dc.DisplayUnits.SpeedUnit);
            this.numericSpeedLimit.Text = value.ToString();
            // The sound size is a whole number and the box's maximum is 10, so an integer from dc
            // shows without rounding.
            this.numericSoundSize.Text = this.dc.AlarmsParam.SoundSize.ToString();
            // Data holds the offset from UTC in hours as a double, e.g. 5.75 for UTC+05:45.
            this.comboBoxTimeZone.Items.AddRange(new object[]{new ComboxItem(-12d, "UTC-12:00"),
                                                                new ComboxItem(-11d, "UTC-11:00"),
                                                                new ComboxItem(-10d, "UTC-10:00"),
                                                                new ComboxItem(-9d, "UTC-09:00"),
                                                                new ComboxItem(-8d, "UTC-08:00"),
                                                                new ComboxItem(-7d, "UTC-07:00"),
                                                                new ComboxItem(-6d, "UTC-06:00"),
                                                                new ComboxItem(-5d, "UTC-05:00"),
                                                                new ComboxItem(-4.5, "UTC-04:30"),
                                                                new ComboxItem(-4d, "UTC-04:00"),
                                                                new ComboxItem(-3.5, "UTC-03:30"),
                                                                new ComboxItem(-3d, "UTC-03:00"),
                                                                new ComboxItem(-2d, "UTC-02:00"),
                                                                new ComboxItem(-1d, "UTC-01:00"),
                                                                new ComboxItem(0d, "UTC"),
                                                                new ComboxItem(1d, "UTC+01:00"),
                                                                new ComboxItem(2d, "UTC+02:00"),
                                                                new ComboxItem(3d, "UTC+03:00"),
                                                                new ComboxItem(3.5, "UTC+03:30"),
                                                                new ComboxItem(4d, "UTC+04:00"),
                                                                new ComboxItem(4.5, "UTC+04:30"),
                                                                new ComboxItem(5d, "UTC+05:00"),
                                                                new ComboxItem(5.5, "UTC+05:30"),
                                                                new ComboxItem(5.75, "UTC+05:45"),
                                                                new ComboxItem(6d, "UTC+06:00"),
                                                                new ComboxItem(6.5, "UTC+06:30"),
                                                                new ComboxItem(7d, "UTC+07:00"),
                                                                new ComboxItem(8d, "UTC+08:00"),
                                                                new ComboxItem(9d, "UTC+09:00"),
                                                                new ComboxItem(9.5, "UTC+09:30"),
                                                                new ComboxItem(10d, "UTC+10:00"),
                                                                new ComboxItem(11d, "UTC+11:00"),
                                                                new ComboxItem(12d, "UTC+12:00"),
                                                                new ComboxItem(13d, "UTC+13:00")});
            foreach (object x in this.comboBoxTimeZone.Items)
            {
                // Matching uses exact double equality. All listed offsets are whole, half or
                // quarter hours, which doubles hold exactly. A stored offset not in this list
                // leaves the box with no selection.
                if ((double)((ComboxItem)x).Data == this.dc.TimeZone)
                {
                    this.comboBoxTimeZone.SelectedItem = x;
                    break;
                }
            }
            // Only two north types are listed. If dc.NorthType holds neither, nothing is selected,
            // and NorthChanged is not raised during load.
            this.comboBoxNorthType.Items.AddRange(new object[]{new ComboxItem(NorthType.True,Resources.NorthTrue),
                                                                new ComboxItem(NorthType.Grid,Resources.NorthGrid)});
            foreach (object x in this.comboBoxNorthType.Items)
            {
                if ((NorthType)((ComboxItem)x).Data == this.dc.NorthType)
                {
                    this.comboBoxNorthType.SelectedItem = x;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the display text for a speed unit, or an empty string for an unknown unit.
        /// </summary>
        private string GetSpeedUnitText(SpeedUnits e)
        {
            // Returns the same resource strings used for the speed combo items at Init, so the
            // limit's unit label reads the same as the selected entry.
            switch (e)
            {
                case SpeedUnits.KMH:
                    return Resources.SpeedUnitKMH;
                case SpeedUnits.MPH:
                    return Resources.SpeedUnitMPH;
                case SpeedUnits.KTS:
                    return Resources.SpeedUnitKTS;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps a speed unit to the multiplier between the value shown in the box and
        /// AlarmsParam.SpeedLimit (metres per second, as the receiver's speed). Stored value = factor × displayed value, and displayed value =
        /// stored value / factor. An unknown unit falls back to 1.0, so the value passes through
        /// unchanged.
        /// </summary>
        private double GetSpeedFactor(SpeedUnits e)
        {
            // Worked values: 36 in km/h gives 36 × 0.27778 = 10 stored, 10 in mph gives 10 ×
            // 0.44704 = 4.4704, and 10 in knots gives 10 × 0.51444 = 5.1444.
            switch (e)
            {
                case SpeedUnits.KMH:
                    return 0.2777777777777778;
                case SpeedUnits.MPH:
                    return 0.44704;
                case SpeedUnits.KTS:
                    return 0.5144444444444445;
                default:
                    return 1.0;
            }
        }

        /// <summary>
        /// Reads the limit with the old unit's factor before the unit is replaced. Swapping these
        /// steps would rescale the limit with the new factor and change the stored value. Example:
        /// 10 shown in KTS gives 5.144 stored; after switching to MPH the box shows 5.144 / 0.27778
        /// = 18.52.
        /// </summary>
        private void comboBoxSpeedUnit_SelectedIndexChanged(object e, EventArgs h)
        {
            // dc still holds the old unit at this point, so this turns the number in the box into
            // the stored value. Example: 36 shown in km/h gives 36 × 0.27778 = 10.
            double value = this.GetSpeedFactor(this.dc.DisplayUnits.SpeedUnit) * (double)this.numericSpeedLimit.Value;
            // The combo is a DropDownList filled only with ComboxItem entries, so the cast holds
            // for any selected item.
            this.dc.DisplayUnits.SpeedUnit = (SpeedUnits)((ComboxItem)this.comboBoxSpeedUnit.SelectedItem).Data;
            // The label follows the newly stored unit. Continuing the example, the box then shows
            // 10 / 0.51444 ≈ 19.438 after switching to knots.
            this.labelSpeedLimitUnit.Text = this.GetSpeedUnitText(this.dc.DisplayUnits.SpeedUnit);
            // Setting Text raises numericSpeedLimit_ValueChanged, which stores the value again
            // with the new unit's factor. The stored limit therefore stays the same across unit
            // changes.
            this.numericSpeedLimit.Text = (value / this.GetSpeedFactor(this.dc.DisplayUnits.SpeedUnit)).ToString();
        }

        /// <summary>
        /// Runs both when Init selects the stored unit and on each user pick. The combo is a
        /// DropDownList of ComboxItem entries, so Data unboxes as DistanceUnits.
        /// </summary>
        private void comboBoxDistanceUnit_SelectedIndexChanged(object e, EventArgs h)
        {
            this.dc.DisplayUnits.DistanceUnit = (DistanceUnits)((ComboxItem)this.comboBoxDistanceUnit.SelectedItem).Data;
        }

        /// <summary>
        /// Stores the chosen coordinate format from the item's Data. No other control on this form
        /// depends on it, so nothing else is refreshed here.
        /// </summary>
        private void comboBoxCoordUnit_SelectedIndexChanged(object e, EventArgs h)
        {
            this.dc.DisplayUnits.CoordUnit = (CoordUnits)((ComboxItem)this.comboBoxCoordUnit.SelectedItem).Data;
        }

        /// <summary>
        /// The box allows two decimals up to 1000. The value is stored as shown, with no unit
        /// conversion.
        /// </summary>
        private void numericShallowLimit_ValueChanged(object e, EventArgs h)
        {
            this.dc.AlarmsParam.ShallowLimit = (double)this.numericShallowLimit.Value;
        }

        /// <summary>
        /// Stores the limit converted by the current unit's factor, not the raw number in the box.
        /// </summary>
        private void numericSpeedLimit_ValueChanged(object e, EventArgs h)
        {
            // Example: 20 in the box with mph selected stores 20 × 0.44704 = 8.9408. This handler
            // reads the unit from dc on every call, so it always uses whichever unit dc holds when
            // the value changes.
            this.dc.AlarmsParam.SpeedLimit = this.GetSpeedFactor(this.dc.DisplayUnits.SpeedUnit) * (double)this.numericSpeedLimit.Value;
        }

        /// <summary>
        /// The box has no decimal places and a maximum of 10, so the int cast keeps the whole
        /// value.
        /// </summary>
        private void numericSoundSize_ValueChanged(object e, EventArgs h)
        {
            this.dc.AlarmsParam.SoundSize = (int)this.numericSoundSize.Value;
        }

        /// <summary>
        /// Each of the alarm checkbox handlers copies its flag straight into AlarmsParam. The
        /// related limit is left as it is, whether the alarm is on or off.
        /// </summary>
        private void checkBoxShallowAlarm_CheckedChanged(object e, EventArgs h)
        {
            this.dc.AlarmsParam.ShallowAlarm = this.checkBoxShallowAlarm.Checked;
        }

        private void checkBoxSpeedAlarm_CheckedChanged(object e, EventArgs h)
        {
            this.dc.AlarmsParam.SpeedAlarm = this.checkBoxSpeedAlarm.Checked;
        }

        private void checkBoxRecordErrorAlarm_CheckedChanged(object e, EventArgs h)
        {
            this.dc.AlarmsParam.RecordErrorAlarm = this.checkBoxRecordErrorAlarm.Checked;
        }

        /// <summary>
        /// Stores the offset in hours from the item's Data. Picking "UTC+05:30" stores 5.5 and
        /// "UTC-03:30" stores -3.5.
        /// </summary>
        private void comboBoxTimeZone_SelectedIndexChanged(object e, EventArgs h)
        {
            this.dc.TimeZone = (double)((ComboxItem)this.comboBoxTimeZone.SelectedItem).Data;
        }

        /// <summary>
        /// dc is updated before the event fires, so listeners read the new north type. The event
        /// also fires when Init selects the stored value during load.
        /// </summary>
        private void comboBoxNorthType_SelectedIndexChanged(object e, EventArgs h)
        {
            // dc is written first so that a NorthChanged handler reading the config sees the new
            // type.
            this.dc.NorthType = (NorthType)((ComboxItem)this.comboBoxNorthType.SelectedItem).Data;
            // With no subscribers the event is null, so this handler does nothing beyond updating
            // dc.
            if (this.NorthChanged != null)
            {
                // The sender is this form, and the EventArgs carry no data. Listeners read the new
                // type from the display config.
                this.NorthChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Like the other unit combos, this unboxes Data as AreaUnits, and it runs once when Init
        /// selects the stored area unit.
        /// </summary>
        private void comboBoxAreaUnit_SelectedIndexChanged(object e, EventArgs h)
        {
            this.dc.DisplayUnits.AreaUnit = (AreaUnits)((ComboxItem)this.comboBoxAreaUnit.SelectedItem).Data;
        }

        /// <summary>
        /// Disposes the designer components container when disposing managed resources, then the
        /// form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the three group boxes and their children, applies layout and texts from this
        /// form's resource set through ComponentResourceManager, and wires every change handler.
        /// The handlers are attached here, before Init adds any combo items, which is why Init's
        /// selections run them. Each combo uses DropDownList, so the user can only pick an existing
        /// ComboxItem. AutoScaleMode is None, leaving OnLoad's manual Scale as the only resizing
        /// step. The numeric boxes get their limits here: sound size up to 10, speed limit three
        /// decimals up to 1000, and shallow limit two decimals up to 1000.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SysParamForm));
            this.groupBoxOther = new GroupBox();
            this.comboBoxNorthType = new ComboBox();
            this.labelNorthType = new Label();
            this.comboBoxTimeZone = new ComboBox();
            this.labelTimeZone = new Label();
            this.numericSoundSize = new NumericUpDown();
            this.labelSoundSize = new Label();
            this.groupBoxAlarms = new GroupBox();
            this.checkBoxRecordErrorAlarm = new CheckBox();
            this.labelSpeedLimitUnit = new Label();
            this.numericSpeedLimit = new NumericUpDown();
            this.checkBoxSpeedAlarm = new CheckBox();
            this.labelShallowLimit = new Label();
            this.numericShallowLimit = new NumericUpDown();
            this.checkBoxShallowAlarm = new CheckBox();
            this.groupBoxUnits = new GroupBox();
            this.comboBoxAreaUnit = new ComboBox();
            this.comboBoxCoordUnit = new ComboBox();
            this.labelAreaUnit = new Label();
            this.labelCoordUnit = new Label();
            this.comboBoxDistanceUnit = new ComboBox();
            this.labelDistanceUnit = new Label();
            this.comboBoxSpeedUnit = new ComboBox();
            this.labelSpeedUnit = new Label();
            this.groupBoxOther.SuspendLayout();
            ((ISupportInitialize)this.numericSoundSize).BeginInit();
            this.groupBoxAlarms.SuspendLayout();
            ((ISupportInitialize)this.numericSpeedLimit).BeginInit();
            ((ISupportInitialize)this.numericShallowLimit).BeginInit();
            this.groupBoxUnits.SuspendLayout();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.groupBoxOther, "aG7D7o46l8");
            this.groupBoxOther.Controls.Add(this.comboBoxNorthType);
            this.groupBoxOther.Controls.Add(this.labelNorthType);
            this.groupBoxOther.Controls.Add(this.comboBoxTimeZone);
            this.groupBoxOther.Controls.Add(this.labelTimeZone);
            this.groupBoxOther.Name = "aG7D7o46l8";
            this.groupBoxOther.TabStop = false;
            componentResourceManager.ApplyResources(this.comboBoxNorthType, "WG0DAd1co7");
            this.comboBoxNorthType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxNorthType.FormattingEnabled = true;
            this.comboBoxNorthType.Name = "WG0DAd1co7";
            this.comboBoxNorthType.SelectedIndexChanged += new EventHandler(this.comboBoxNorthType_SelectedIndexChanged);
            componentResourceManager.ApplyResources(this.labelNorthType, "rKQDD8wnxV");
            this.labelNorthType.Name = "rKQDD8wnxV";
            componentResourceManager.ApplyResources(this.comboBoxTimeZone, "zjpDSEElPb");
            this.comboBoxTimeZone.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTimeZone.FormattingEnabled = true;
            this.comboBoxTimeZone.Name = "zjpDSEElPb";
            this.comboBoxTimeZone.SelectedIndexChanged += new EventHandler(this.comboBoxTimeZone_SelectedIndexChanged);
            componentResourceManager.ApplyResources(this.labelTimeZone, "mOoDtJBopM");
            this.labelTimeZone.Name = "mOoDtJBopM";
            componentResourceManager.ApplyResources(this.numericSoundSize, "h2EDss4bNo");
            this.numericSoundSize.Maximum = new decimal(new int[]{10,
                                                                0,
                                                                0,
                                                                0});
            this.numericSoundSize.Name = "h2EDss4bNo";
            this.numericSoundSize.ValueChanged += new EventHandler(this.numericSoundSize_ValueChanged);
            componentResourceManager.ApplyResources(this.labelSoundSize, "DtuDH9YRuK");
            this.labelSoundSize.Name = "DtuDH9YRuK";
            componentResourceManager.ApplyResources(this.groupBoxAlarms, "nMBDqcWBld");
            this.groupBoxAlarms.Controls.Add(this.numericSoundSize);
            this.groupBoxAlarms.Controls.Add(this.labelSoundSize);
            this.groupBoxAlarms.Controls.Add(this.checkBoxRecordErrorAlarm);
            this.groupBoxAlarms.Controls.Add(this.labelSpeedLimitUnit);
            this.groupBoxAlarms.Controls.Add(this.numericSpeedLimit);
            this.groupBoxAlarms.Controls.Add(this.checkBoxSpeedAlarm);
            this.groupBoxAlarms.Controls.Add(this.labelShallowLimit);
            this.groupBoxAlarms.Controls.Add(this.numericShallowLimit);
            this.groupBoxAlarms.Controls.Add(this.checkBoxShallowAlarm);
            this.groupBoxAlarms.Name = "nMBDqcWBld";
            this.groupBoxAlarms.TabStop = false;
            componentResourceManager.ApplyResources(this.checkBoxRecordErrorAlarm, "ffGDyu2RCB");
            this.checkBoxRecordErrorAlarm.Name = "ffGDyu2RCB";
            this.checkBoxRecordErrorAlarm.UseVisualStyleBackColor = true;
            this.checkBoxRecordErrorAlarm.CheckedChanged += new EventHandler(this.checkBoxRecordErrorAlarm_CheckedChanged);
            componentResourceManager.ApplyResources(this.labelSpeedLimitUnit, "BnhDplUSn0");
            this.labelSpeedLimitUnit.Name = "BnhDplUSn0";
            componentResourceManager.ApplyResources(this.numericSpeedLimit, "ohJDk4oZyo");
            this.numericSpeedLimit.DecimalPlaces = 3;
            this.numericSpeedLimit.Maximum = new decimal(new int[]{1000,
                                                                0,
                                                                0,
                                                                0});
            this.numericSpeedLimit.Name = "ohJDk4oZyo";
            this.numericSpeedLimit.ValueChanged += new EventHandler(this.numericSpeedLimit_ValueChanged);
            componentResourceManager.ApplyResources(this.checkBoxSpeedAlarm, "M0BD8HCuZl");
            this.checkBoxSpeedAlarm.Name = "M0BD8HCuZl";
            this.checkBoxSpeedAlarm.UseVisualStyleBackColor = true;
            this.checkBoxSpeedAlarm.CheckedChanged += new EventHandler(this.checkBoxSpeedAlarm_CheckedChanged);
            componentResourceManager.ApplyResources(this.labelShallowLimit, "JjTDGAogP7");
            this.labelShallowLimit.Name = "JjTDGAogP7";
            componentResourceManager.ApplyResources(this.numericShallowLimit, "eU8D0jjbc8");
            this.numericShallowLimit.DecimalPlaces = 2;
            this.numericShallowLimit.Maximum = new decimal(new int[]{1000,
                                                                0,
                                                                0,
                                                                0});
            this.numericShallowLimit.Name = "eU8D0jjbc8";
            this.numericShallowLimit.ValueChanged += new EventHandler(this.numericShallowLimit_ValueChanged);
            componentResourceManager.ApplyResources(this.checkBoxShallowAlarm, "BE3D3bL92O");
            this.checkBoxShallowAlarm.Name = "BE3D3bL92O";
            this.checkBoxShallowAlarm.UseVisualStyleBackColor = true;
            this.checkBoxShallowAlarm.CheckedChanged += new EventHandler(this.checkBoxShallowAlarm_CheckedChanged);
            componentResourceManager.ApplyResources(this.groupBoxUnits, "CCpAKdxgLN");
            this.groupBoxUnits.Controls.Add(this.comboBoxAreaUnit);
            this.groupBoxUnits.Controls.Add(this.comboBoxCoordUnit);
            this.groupBoxUnits.Controls.Add(this.labelAreaUnit);
            this.groupBoxUnits.Controls.Add(this.labelCoordUnit);
            this.groupBoxUnits.Controls.Add(this.comboBoxDistanceUnit);
            this.groupBoxUnits.Controls.Add(this.labelDistanceUnit);
            this.groupBoxUnits.Controls.Add(this.comboBoxSpeedUnit);
            this.groupBoxUnits.Controls.Add(this.labelSpeedUnit);
            this.groupBoxUnits.Name = "CCpAKdxgLN";
            this.groupBoxUnits.TabStop = false;
            componentResourceManager.ApplyResources(this.comboBoxAreaUnit, "hbiDn9bca3");
            this.comboBoxAreaUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxAreaUnit.FormattingEnabled = true;
            this.comboBoxAreaUnit.Name = "hbiDn9bca3";
            this.comboBoxAreaUnit.SelectedIndexChanged += new EventHandler(this.comboBoxAreaUnit_SelectedIndexChanged);
            componentResourceManager.ApplyResources(this.comboBoxCoordUnit, "nGcAQfgnXH");
            this.comboBoxCoordUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCoordUnit.FormattingEnabled = true;
            this.comboBoxCoordUnit.Name = "nGcAQfgnXH";
            this.comboBoxCoordUnit.SelectedIndexChanged += new EventHandler(this.comboBoxCoordUnit_SelectedIndexChanged);
            componentResourceManager.ApplyResources(this.labelAreaUnit, "zFeDLBUCAf");
            this.labelAreaUnit.Name = "zFeDLBUCAf";
            componentResourceManager.ApplyResources(this.labelCoordUnit, "NKPArko2ko");
            this.labelCoordUnit.Name = "NKPArko2ko";
            componentResourceManager.ApplyResources(this.comboBoxDistanceUnit, "KBXAowFnE4");
            this.comboBoxDistanceUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDistanceUnit.FormattingEnabled = true;
            this.comboBoxDistanceUnit.Name = "KBXAowFnE4";
            this.comboBoxDistanceUnit.SelectedIndexChanged += new EventHandler(this.comboBoxDistanceUnit_SelectedIndexChanged);
            componentResourceManager.ApplyResources(this.labelDistanceUnit, "KTAAfqoHEx");
            this.labelDistanceUnit.Name = "KTAAfqoHEx";
            componentResourceManager.ApplyResources(this.comboBoxSpeedUnit, "yBDAJWrDfp");
            this.comboBoxSpeedUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSpeedUnit.FormattingEnabled = true;
            this.comboBoxSpeedUnit.Name = "yBDAJWrDfp";
            this.comboBoxSpeedUnit.SelectedIndexChanged += new EventHandler(this.comboBoxSpeedUnit_SelectedIndexChanged);
            componentResourceManager.ApplyResources(this.labelSpeedUnit, "RLqAzp7HaF");
            this.labelSpeedUnit.Name = "RLqAzp7HaF";
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            base.Controls.Add(this.groupBoxOther);
            base.Controls.Add(this.groupBoxAlarms);
            base.Controls.Add(this.groupBoxUnits);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "SysParamForm";
            this.groupBoxOther.ResumeLayout(false);
            this.groupBoxOther.PerformLayout();
            ((ISupportInitialize)this.numericSoundSize).EndInit();
            this.groupBoxAlarms.ResumeLayout(false);
            this.groupBoxAlarms.PerformLayout();
            ((ISupportInitialize)this.numericSpeedLimit).EndInit();
            ((ISupportInitialize)this.numericShallowLimit).EndInit();
            this.groupBoxUnits.ResumeLayout(false);
            this.groupBoxUnits.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
