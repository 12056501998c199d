/*
 * Shows and edits the map display settings held by a ParamGather: three depth thresholds, a
 * two-colour deep-water choice, symbol style, colour mode, display standard and 25 feature and
 * text toggles in a checked list. The constructor builds and themes the controls, and OnLoad
 * rescales them, fills them from mapP through _Modif and subscribes _Update to
 * pg.ApplyUpdataParams. Each control handler writes one setting into mapP and then assigns mapP
 * back to pg.mapparams, so every edit is published at once. _Update reloads the controls when pg's
 * parameters no longer equal mapP, and OnClosed removes that subscription. Checked-list entries
 * are matched to settings by their resource text, not by position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Survey.Controls;
using Collector;


namespace Survey.Controls
{
    /// <summary>
    /// Borderless form whose controls all sit in panel_main. Its colours come from the shared theme
    /// style rather than from the designer.
    /// </summary>
    public class MapSettingForm : HCollector.Controls.FlashForm
    {
        /// <summary>
        /// Supplies the parameters at construction and in _Update, receives every edit through its
        /// mapparams setter, and raises ApplyUpdataParams, which this form listens to while it is
        /// open.
        /// </summary>
        private Mariner.ParamGather pg;
        /// <summary>
        /// Settings the handlers edit before assigning them to pg.mapparams. It is replaced by
        /// pg.mapparams whenever _Update finds a difference.
        /// </summary>
        private Collector.MapParams mapP;
        /// <summary>
        /// Size right after InitializeComponent. OnLoad compares it with the current size to get
        /// the scale factor.
        /// </summary>
        private Size start_size;

        public MapSettingForm(Mariner.ParamGather pa)
        {
            this.pg = pa;
            // Double buffering with all painting in WM_PAINT reduces flicker when the themed
            // controls repaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
             ControlStyles.DoubleBuffer, true);
            InitializeComponent();
            // Assigned only after InitializeComponent, which is safe because the designer sets
            // control values before it attaches their changed handlers, so no handler reads mapP
            // during construction.
            this.mapP = pa.mapparams;

            this.panel_main.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.panel_main.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            this.groupBox_depth.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.groupBox_depth.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            this.groupBox_mapshow.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.groupBox_mapshow.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            // Captured after the resource layout has been applied, so it is the designed size and
            // not a size a caller sets later.
            this.start_size = this.Size;

            // Only direct Label and ComboBox children of panel_main are recoloured here. The two
            // group boxes are themed explicitly above, and the picture box keeps its designer
            // colours.
            foreach (Control c in this.panel_main.Controls)
            {
                if (c is Label || c is ComboBox)
                {
                    c.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                    c.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                }
            }
            // Buttons take the theme's button colour and every other child takes the background
            // colour. All of them share the text colour.
            foreach (Control c in this.groupBox_depth.Controls)
            {
                if (c is Button)
                {
                    c.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Button_backcolor;
                }
                else
                {
                    c.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                }
                c.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            }
            foreach (Control c in this.groupBox_mapshow.Controls)
            {
                c.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                c.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                // Replaces the designer's blue link colour so the links match the surrounding
                // text.
                if (c is LinkLabel)
                {
                    (c as LinkLabel).LinkColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                }
            }
        }
        /// <summary>
        /// Runs once the caller has had a chance to resize the form, then fills the controls and
        /// starts listening for outside changes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Size old = this.Size;
            // Scales the form and its children by current size over designed size. With a designed
            // size of 400x300 and a current size of 800x600, the factor is (2, 2) and every child
            // doubles. Scale also resizes the form itself, so the saved size is restored on the
            // next line. AutoScaleMode is None in the designer, so this is the only scaling
            // applied.
            this.Scale(new SizeF((float)this.Width / (float)start_size.Width, (float)this.Height / (float)start_size.Height));
            this.Size = old;

            // Fills the controls from mapP before subscribing to outside updates.
            _Modif();
            pg.ApplyUpdataParams += new Mariner.ParamGather.UpdateParamsHandler(_Update);
            base.OnLoad(e);
        }
        protected override void OnClosed(EventArgs e)
        {
            // Removing a newly created delegate works because delegate removal matches on target
            // object and method, not on instance.
            pg.ApplyUpdataParams -= new Mariner.ParamGather.UpdateParamsHandler(_Update);
            base.OnClosed(e);
        }

        /// <summary>
        /// Handler for pg.ApplyUpdataParams. If the parameters still equal mapP, the controls are
        /// left alone, so the user's current view is not rebuilt.
        /// </summary>
        void _Update()
        {
            if (mapP.Equals(pg.mapparams) == false)//应用新的参数
            {
                mapP = pg.mapparams;
                _Modif();

            }
        }
        /// <summary>
        /// Copies mapP into every control. Setting a SelectedIndex or Value to a different value
        /// raises that control's changed handler, which writes the value back into mapP and assigns
        /// pg.mapparams.
        /// </summary>
        void _Modif()
        {
            _Init_CheckedList();
            // Index 0 means two-colour deep water, and any other value selects index 1. This
            // mirrors comboBox_deepcolor_SelectedChanged.
            if (mapP.depthSetting.DeepTwoColor == true)
            {
                comboBox_deepcolor.SelectedIndex = 0;
            }
            else
            {
                comboBox_deepcolor.SelectedIndex = 1;
            }
            if (mapP.SymbolStyle == Collector.SymbolShowStyle.ENC)
            {
                comboBox_Symbol.SelectedIndex = 0;
            }
            else
            {
                comboBox_Symbol.SelectedIndex = 1;
            }
            // Relies on the numeric values of MapColorMode and ShowMode matching the combo
            // positions used by their handlers (day, duck, night, dusk, print and ECDIS, PTAME,
            // Diy). A value outside the item range throws here, outside the try block.
            comboBox_mapcolor.SelectedIndex = (int)mapP.MapColorMode;
            comboBox_standard.SelectedIndex = (int)mapP.ShowMode;

            // Values outside the NumericUpDown range of 0 to 100000 throw, and the catch swallows
            // it. Because the assignments run in order, a ShallowWater of -1 throws on the first
            // one and leaves the safe and deep fields at their old values too.
            try
            {
                this.numericUpDown_shallow.Value = (decimal)mapP.depthSetting.ShallowWater;
                this.numericUpDown_safe.Value = (decimal)mapP.depthSetting.SafeWater;
                this.numericUpDown_deeple.Value = (decimal)mapP.depthSetting.DeepContour;
            }
            catch
            { }
        }
        /// <summary>
        /// Rebuilds the 25 toggles in a fixed order, each labelled with a resource string and
        /// checked from the matching mapP flag. BeginUpdate and EndUpdate keep the list from
        /// repainting for every Add.
        /// </summary>
        private void _Init_CheckedList()
        {
            this.checkedListBox_show.BeginUpdate();
            // Clearing first means repeated calls from _Update do not duplicate entries. It also
            // leaves no selection, which the SelectedIndexChanged guard handles.
            this.checkedListBox_show.Items.Clear();
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.WorldMap, this.mapP.ShowWorldMap);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Unknowobstructions, this.mapP.chartGroup.UnknowObj);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Dataconfidence, this.mapP.chartGroup.DataCover);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Coverland, this.mapP.chartGroup.LandFeatures);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Hydrographiclines, this.mapP.chartGroup.LessSafeyContour);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Signcolor, this.mapP.chartGroup.WaterFeature);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Trafficlanes, this.mapP.chartGroup.TraficRoute);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Daohang, this.mapP.chartGroup.CautionaryArea);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Infomationre, this.mapP.chartGroup.InfomationArea);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.objectsandlight, this.mapP.chartGroup.LightAndBeacons);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.BweatherInformation, this.mapP.chartGroup.FogSignal);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.WarningRegion, this.mapP.chartGroup.ChartData);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Soundngs, this.mapP.chartGroup.Soundings);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Depthandtheflow, this.mapP.chartGroup.DepthAndCurrents);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Depthlines, this.mapP.chartGroup.SeabedAnObstructions);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Publicfacilities, this.mapP.chartGroup.Services);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Geographicalname, this.mapP.textDisplay.GeographicNameText);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Textobject, this.mapP.textDisplay.ImportText);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Correctiondata, this.mapP.textDisplay.MagneticText);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Otherinformation, this.mapP.textDisplay.OtherText);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Bottomproperties, this.mapP.textDisplay.SeabedText);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Lightinformation, this.mapP.LightShowInf);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Shallowcolorfill, this.mapP.ShallowFill);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Deepfillcolor, this.mapP.ShowDeepWaterWay);
            this.checkedListBox_show.Items.Add(Survey.Properties.Resources.Compassrose, this.mapP.ShowPrimitive);
            this.checkedListBox_show.EndUpdate();
        }

        /// <summary>
        /// Maps combo positions 0 to 2 to ECDIS, PTAME and Diy.
        /// </summary>
        private void comboBox_standard_SelectedChanged(object sender,EventArgs e)
        {
            // Starts from the current mode, so an unmatched index such as -1 leaves ShowMode
            // unchanged but still republishes.
            Collector.ShowStandard mode = this.mapP.ShowMode;
            switch (comboBox_standard.SelectedIndex)
            {
                case 0:
                    mode = Collector.ShowStandard.ECDIS;
                    break;
                case 1:
                    mode = Collector.ShowStandard.PTAME;
                    break;
                case 2:
                    mode = Collector.ShowStandard.Diy;
                    break;
            }
            this.mapP.ShowMode = mode;
            pg.mapparams = this.mapP;

        }

        private void comboBox_mapcolor_SelectedChanged(object sender, EventArgs e)
        {
            // Positions 0 to 4 map to day, duck, night, dusk and print. Any other index leaves
            // MapColorMode as it was.
            switch (comboBox_mapcolor.SelectedIndex)
            {
                case 0:
                    this.mapP.MapColorMode = Collector.ColorMode.day;
                    break;
                case 1:
                    this.mapP.MapColorMode = Collector.ColorMode.duck;
                    break;
                case 2:
                    this.mapP.MapColorMode = Collector.ColorMode.night;
                    break;
                case 3:
                    this.mapP.MapColorMode = Collector.ColorMode.dusk;
                    break;
                case 4:
                    this.mapP.MapColorMode = Collector.ColorMode.print;
                    break;
            }

            pg.mapparams = this.mapP;
        }

        private void comboBox_Symbol_SelectedChanged(object sender, EventArgs e)
        {
            // Only index 0 selects ENC. Every other index, including -1, selects IENC.
            if (comboBox_Symbol.SelectedIndex == 0)
            {
                this.mapP.SymbolStyle = Collector.SymbolShowStyle.ENC;
            }
            else
            {
                this.mapP.SymbolStyle = Collector.SymbolShowStyle.IENC;
            }
            pg.mapparams = this.mapP;
        }

        private void numericUpDown_shallow_ValueChanged(object sender, EventArgs e)
        {
            // The decimal from the control is converted to float, so a value of 2.5 is stored as
            // 2.5f. Each of the three depth handlers changes only its own field.
            this.mapP.depthSetting.ShallowWater = (float)(numericUpDown_shallow.Value);
            pg.mapparams = this.mapP;
        }

        private void numericUpDown_safe_ValueChanged(object sender, EventArgs e)
        {
            this.mapP.depthSetting.SafeWater = (float)(numericUpDown_safe.Value);
            pg.mapparams = this.mapP;
        }

        private void numericUpDown_deep_ValueChanged(object sender, EventArgs e)
        {
            this.mapP.depthSetting.DeepContour = (float)(numericUpDown_deeple.Value);
            pg.mapparams = this.mapP;
        }

        private void comboBox_deepcolor_SelectedChanged(object sender, EventArgs e)
        {
            // Index 0 turns two-colour deep water on, and any other index turns it off.
            if (comboBox_deepcolor.SelectedIndex == 0)
            {
                this.mapP.depthSetting.DeepTwoColor = true;
            }
            else
            {
                this.mapP.depthSetting.DeepTwoColor = false;
            }
            pg.mapparams = this.mapP;
        }

        /// <summary>
        /// Checks every entry, then rereads all flags at once. SetItemChecked does not change the
        /// selection, so the per-item SelectedIndexChanged path never runs here.
        /// </summary>
        private void linkLabel_show_all_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < this.checkedListBox_show.Items.Count; i++)
            {
                this.checkedListBox_show.SetItemChecked(i, true);
            }
            changeMapParamsByCheckedList();
            pg.mapparams = this.mapP;
        }

        /// <summary>
        /// Same as the show-all handler, with every entry unchecked.
        /// </summary>
        private void linkLabel_nothing_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < this.checkedListBox_show.Items.Count; i++)
            {
                this.checkedListBox_show.SetItemChecked(i, false);
            }
            changeMapParamsByCheckedList();
            pg.mapparams = this.mapP;
        }

        /// <summary>
        /// Inverts each entry individually, so three checked entries out of 25 become 22 checked.
        /// </summary>
        private void linkLabel_other_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < this.checkedListBox_show.Items.Count; i++)
            {
                if ((this.checkedListBox_show.GetItemChecked(i)))
                {
                    this.checkedListBox_show.SetItemChecked(i, false);
                }
                else
                {
                    this.checkedListBox_show.SetItemChecked(i, true);
                }

            }
            changeMapParamsByCheckedList();
            pg.mapparams = this.mapP;

        }

        /// <summary>
        /// Finds which flag an entry controls by comparing its text with each resource string in
        /// turn, then copies that entry's check state into it. If two resources had the same text,
        /// the first matching branch would win. Text that matches nothing changes no flag.
        /// </summary>
        private void changeMapParamByIndex(int index)
        {
            string item = this.checkedListBox_show.Items[index].ToString();
            bool check = this.checkedListBox_show.GetItemChecked(index);

            if (item == Survey.Properties.Resources.Unknowobstructions)
                this.mapP.chartGroup.UnknowObj = check;
            else if (item == Survey.Properties.Resources.Dataconfidence)
                this.mapP.chartGroup.DataCover = check;
            else if (item == Survey.Properties.Resources.Coverland)
                this.mapP.chartGroup.LandFeatures = check;
            else if (item == Survey.Properties.Resources.Hydrographiclines)
                this.mapP.chartGroup.LessSafeyContour = check;
            else if (item == Survey.Properties.Resources.Signcolor)
                this.mapP.chartGroup.WaterFeature = check;
            else if (item == Survey.Properties.Resources.Trafficlanes)
                this.mapP.chartGroup.TraficRoute = check;
            else if (item == Survey.Properties.Resources.Daohang)
                this.mapP.chartGroup.CautionaryArea = check;
            else if (item == Survey.Properties.Resources.Infomationre)
                this.mapP.chartGroup.InfomationArea = check;
            else if (item == Survey.Properties.Resources.objectsandlight)
                this.mapP.chartGroup.LightAndBeacons = check;
            else if (item == Survey.Properties.Resources.BweatherInformation)
                this.mapP.chartGroup.FogSignal = check;
            else if (item == Survey.Properties.Resources.WarningRegion)
                this.mapP.chartGroup.ChartData = check;
            else if (item == Survey.Properties.Resources.Soundngs)
                this.mapP.chartGroup.Soundings = check;
            else if (item == Survey.Properties.Resources.Depthandtheflow)
                this.mapP.chartGroup.DepthAndCurrents = check;
            else if (item == Survey.Properties.Resources.Depthlines)
                this.mapP.chartGroup.SeabedAnObstructions = check;
            else if (item == Survey.Properties.Resources.Publicfacilities)
                this.mapP.chartGroup.Services = check;
            else if (item == Survey.Properties.Resources.Geographicalname)
                this.mapP.textDisplay.GeographicNameText = check;
            else if (item == Survey.Properties.Resources.Textobject)
                this.mapP.textDisplay.ImportText = check;
            else if (item == Survey.Properties.Resources.Correctiondata)
                this.mapP.textDisplay.MagneticText = check;
            else if (item == Survey.Properties.Resources.Otherinformation)
                this.mapP.textDisplay.OtherText = check;
            else if (item == Survey.Properties.Resources.Bottomproperties)
                this.mapP.textDisplay.SeabedText = check;
            else if (item == Survey.Properties.Resources.Lightinformation)
                this.mapP.LightShowInf = check;
            else if (item == Survey.Properties.Resources.Shallowcolorfill)
                this.mapP.ShallowFill = check;
            else if (item == Survey.Properties.Resources.Deepfillcolor)
                this.mapP.ShowDeepWaterWay = check;
            else if (item == Survey.Properties.Resources.Compassrose)
                this.mapP.ShowPrimitive = check;
            else if (item == Survey.Properties.Resources.WorldMap)
                this.mapP.ShowWorldMap = check;
        }

        /// <summary>
        /// Copies the check state of all 25 entries into mapP, locating each one with IndexOf on
        /// its resource text, so the order of statements here need not match the list order. It
        /// requires _Init_CheckedList to have added every entry, because a missing text gives
        /// position -1 and GetItemChecked then throws.
        /// </summary>
        private void changeMapParamsByCheckedList()
        {
            int pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Otherinformation);
            this.mapP.textDisplay.OtherText = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Unknowobstructions);
            this.mapP.chartGroup.UnknowObj = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Deepfillcolor);
            this.mapP.ShowDeepWaterWay = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.objectsandlight);
            this.mapP.chartGroup.LightAndBeacons = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Depthlines);
            this.mapP.chartGroup.SeabedAnObstructions = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.WorldMap);
            this.mapP.ShowWorldMap = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Trafficlanes);
            this.mapP.chartGroup.TraficRoute = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Bottomproperties);
            this.mapP.textDisplay.SeabedText = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Publicfacilities);
            this.mapP.chartGroup.Services = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Soundngs);
            this.mapP.chartGroup.Soundings = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Lightinformation);
            this.mapP.LightShowInf = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Correctiondata);
            this.mapP.textDisplay.MagneticText = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Coverland);
            this.mapP.chartGroup.LandFeatures = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Geographicalname);
            this.mapP.textDisplay.GeographicNameText = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Depthandtheflow);
            this.mapP.chartGroup.DepthAndCurrents = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Compassrose);
            this.mapP.ShowPrimitive = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.WarningRegion);
            this.mapP.chartGroup.ChartData = this.checkedListBox_show.GetItemChecked(pos);


            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.BweatherInformation);
            this.mapP.chartGroup.FogSignal = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Hydrographiclines);
            this.mapP.chartGroup.LessSafeyContour = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Shallowcolorfill);
            this.mapP.ShallowFill = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Daohang);
            this.mapP.chartGroup.CautionaryArea = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Textobject);
            this.mapP.textDisplay.ImportText = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Infomationre);
            this.mapP.chartGroup.InfomationArea = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Dataconfidence);
            this.mapP.chartGroup.DataCover = this.checkedListBox_show.GetItemChecked(pos);

            pos = this.checkedListBox_show.Items.IndexOf(Survey.Properties.Resources.Signcolor);
            this.mapP.chartGroup.WaterFeature = this.checkedListBox_show.GetItemChecked(pos);

        }

        /// <summary>
        /// With CheckOnClick enabled, clicking an entry both selects and toggles it. This handler
        /// republishes only the selected entry's flag instead of rereading the whole list.
        /// </summary>
        private void checkedListBox_show_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No selection, for example right after the list is cleared, means there is nothing to
            // update.
            if (checkedListBox_show.SelectedIndex < 0)
            {
                return;
            }
            if (checkedListBox_show.SelectedIndex > this.checkedListBox_show.Items.Count)
            {
                return;
            }
            changeMapParamByIndex(checkedListBox_show.SelectedIndex);
            pg.mapparams = this.mapP;

        }

        /// <summary>
        /// Disposes the designer component container when one exists, before the base form disposes
        /// its controls.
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
        /// Builds the control tree with layout and text from the form's resources. The three depth
        /// boxes get one decimal place and a maximum of 100000. Each control's Value is set before
        /// its ValueChanged handler is attached, and the combos get their items without a
        /// selection, so no handler fires until _Modif runs in OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapSettingForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown_shallow = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown_safe = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_deeple = new System.Windows.Forms.NumericUpDown();
            this.groupBox_mapshow = new System.Windows.Forms.GroupBox();
            this.checkedListBox_show = new System.Windows.Forms.CheckedListBox();
            this.linkLabel_other = new System.Windows.Forms.LinkLabel();
            this.linkLabel_nothing = new System.Windows.Forms.LinkLabel();
            this.linkLabel_show_all = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_deepcolor = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_Symbol = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox_mapcolor = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_standard = new System.Windows.Forms.ComboBox();
            this.groupBox_depth = new System.Windows.Forms.GroupBox();
            this.panel_main = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_shallow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_safe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_deeple)).BeginInit();
            this.groupBox_mapshow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox_depth.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // numericUpDown_shallow
            // 
            this.numericUpDown_shallow.AccessibleDescription = null;
            this.numericUpDown_shallow.AccessibleName = null;
            resources.ApplyResources(this.numericUpDown_shallow, "numericUpDown_shallow");
            this.numericUpDown_shallow.DecimalPlaces = 1;
            this.numericUpDown_shallow.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown_shallow.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDown_shallow.Name = "numericUpDown_shallow";
            this.numericUpDown_shallow.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown_shallow.ValueChanged += new System.EventHandler(this.numericUpDown_shallow_ValueChanged);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // numericUpDown_safe
            // 
            this.numericUpDown_safe.AccessibleDescription = null;
            this.numericUpDown_safe.AccessibleName = null;
            resources.ApplyResources(this.numericUpDown_safe, "numericUpDown_safe");
            this.numericUpDown_safe.DecimalPlaces = 1;
            this.numericUpDown_safe.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown_safe.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDown_safe.Name = "numericUpDown_safe";
            this.numericUpDown_safe.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDown_safe.ValueChanged += new System.EventHandler(this.numericUpDown_safe_ValueChanged);
            // 
            // numericUpDown_deeple
            // 
            this.numericUpDown_deeple.AccessibleDescription = null;
            this.numericUpDown_deeple.AccessibleName = null;
            resources.ApplyResources(this.numericUpDown_deeple, "numericUpDown_deeple");
            this.numericUpDown_deeple.DecimalPlaces = 1;
            this.numericUpDown_deeple.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown_deeple.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDown_deeple.Name = "numericUpDown_deeple";
            this.numericUpDown_deeple.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDown_deeple.ValueChanged += new System.EventHandler(this.numericUpDown_deep_ValueChanged);
            // 
            // groupBox_mapshow
            // 
            this.groupBox_mapshow.AccessibleDescription = null;
            this.groupBox_mapshow.AccessibleName = null;
            resources.ApplyResources(this.groupBox_mapshow, "groupBox_mapshow");
            this.groupBox_mapshow.BackgroundImage = null;
            this.groupBox_mapshow.Controls.Add(this.checkedListBox_show);
            this.groupBox_mapshow.Controls.Add(this.linkLabel_other);
            this.groupBox_mapshow.Controls.Add(this.linkLabel_nothing);
            this.groupBox_mapshow.Controls.Add(this.linkLabel_show_all);
            this.groupBox_mapshow.Font = null;
            this.groupBox_mapshow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox_mapshow.Name = "groupBox_mapshow";
            this.groupBox_mapshow.TabStop = false;
            this.groupBox_mapshow.Tag = "";
            // 
            // checkedListBox_show
            // 
            this.checkedListBox_show.AccessibleDescription = null;
            this.checkedListBox_show.AccessibleName = null;
            resources.ApplyResources(this.checkedListBox_show, "checkedListBox_show");
            this.checkedListBox_show.BackgroundImage = null;
            this.checkedListBox_show.CheckOnClick = true;
            this.checkedListBox_show.FormattingEnabled = true;
            this.checkedListBox_show.MultiColumn = true;
            this.checkedListBox_show.Name = "checkedListBox_show";
            this.checkedListBox_show.SelectedIndexChanged += new System.EventHandler(this.checkedListBox_show_SelectedIndexChanged);
            // 
            // linkLabel_other
            // 
            this.linkLabel_other.AccessibleDescription = null;
            this.linkLabel_other.AccessibleName = null;
            this.linkLabel_other.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.linkLabel_other, "linkLabel_other");
            this.linkLabel_other.DisabledLinkColor = System.Drawing.SystemColors.GrayText;
            this.linkLabel_other.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel_other.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel_other.LinkColor = System.Drawing.Color.Blue;
            this.linkLabel_other.Name = "linkLabel_other";
            this.linkLabel_other.TabStop = true;
            this.linkLabel_other.UseCompatibleTextRendering = true;
            this.linkLabel_other.VisitedLinkColor = System.Drawing.SystemColors.HotTrack;
            this.linkLabel_other.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_other_LinkClicked);
            // 
            // linkLabel_nothing
            // 
            this.linkLabel_nothing.AccessibleDescription = null;
            this.linkLabel_nothing.AccessibleName = null;
            this.linkLabel_nothing.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.linkLabel_nothing, "linkLabel_nothing");
            this.linkLabel_nothing.DisabledLinkColor = System.Drawing.SystemColors.GrayText;
            this.linkLabel_nothing.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel_nothing.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel_nothing.LinkColor = System.Drawing.Color.Blue;
            this.linkLabel_nothing.Name = "linkLabel_nothing";
            this.linkLabel_nothing.TabStop = true;
            this.linkLabel_nothing.UseCompatibleTextRendering = true;
            this.linkLabel_nothing.VisitedLinkColor = System.Drawing.SystemColors.HotTrack;
            this.linkLabel_nothing.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_nothing_LinkClicked);
            // 
            // linkLabel_show_all
            // 
            this.linkLabel_show_all.AccessibleDescription = null;
            this.linkLabel_show_all.AccessibleName = null;
            this.linkLabel_show_all.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.linkLabel_show_all, "linkLabel_show_all");
            this.linkLabel_show_all.DisabledLinkColor = System.Drawing.SystemColors.GrayText;
            this.linkLabel_show_all.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel_show_all.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel_show_all.LinkColor = System.Drawing.Color.Blue;
            this.linkLabel_show_all.Name = "linkLabel_show_all";
            this.linkLabel_show_all.TabStop = true;
            this.linkLabel_show_all.UseCompatibleTextRendering = true;
            this.linkLabel_show_all.VisitedLinkColor = System.Drawing.SystemColors.HotTrack;
            this.linkLabel_show_all.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_show_all_LinkClicked);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // comboBox_deepcolor
            // 
            this.comboBox_deepcolor.AccessibleDescription = null;
            this.comboBox_deepcolor.AccessibleName = null;
            resources.ApplyResources(this.comboBox_deepcolor, "comboBox_deepcolor");
            this.comboBox_deepcolor.BackgroundImage = null;
            this.comboBox_deepcolor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_deepcolor.Font = null;
            this.comboBox_deepcolor.FormattingEnabled = true;
            this.comboBox_deepcolor.Items.AddRange(new object[] {
            resources.GetString("comboBox_deepcolor.Items"),
            resources.GetString("comboBox_deepcolor.Items1")});
            this.comboBox_deepcolor.Name = "comboBox_deepcolor";
            this.comboBox_deepcolor.SelectedIndexChanged += new System.EventHandler(this.comboBox_deepcolor_SelectedChanged);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // comboBox_Symbol
            // 
            this.comboBox_Symbol.AccessibleDescription = null;
            this.comboBox_Symbol.AccessibleName = null;
            resources.ApplyResources(this.comboBox_Symbol, "comboBox_Symbol");
            this.comboBox_Symbol.BackgroundImage = null;
            this.comboBox_Symbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Symbol.Font = null;
            this.comboBox_Symbol.FormattingEnabled = true;
            this.comboBox_Symbol.Items.AddRange(new object[] {
            resources.GetString("comboBox_Symbol.Items"),
            resources.GetString("comboBox_Symbol.Items1")});
            this.comboBox_Symbol.Name = "comboBox_Symbol";
            this.comboBox_Symbol.SelectedIndexChanged += new System.EventHandler(this.comboBox_Symbol_SelectedChanged);
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // comboBox_mapcolor
            // 
            this.comboBox_mapcolor.AccessibleDescription = null;
            this.comboBox_mapcolor.AccessibleName = null;
            resources.ApplyResources(this.comboBox_mapcolor, "comboBox_mapcolor");
            this.comboBox_mapcolor.BackgroundImage = null;
            this.comboBox_mapcolor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_mapcolor.Font = null;
            this.comboBox_mapcolor.FormattingEnabled = true;
            this.comboBox_mapcolor.Items.AddRange(new object[] {
            resources.GetString("comboBox_mapcolor.Items"),
            resources.GetString("comboBox_mapcolor.Items1"),
            resources.GetString("comboBox_mapcolor.Items2"),
            resources.GetString("comboBox_mapcolor.Items3"),
            resources.GetString("comboBox_mapcolor.Items4")});
            this.comboBox_mapcolor.Name = "comboBox_mapcolor";
            this.comboBox_mapcolor.SelectedIndexChanged += new System.EventHandler(this.comboBox_mapcolor_SelectedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = Survey.Properties.Resources.depthsetting;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // comboBox_standard
            // 
            this.comboBox_standard.AccessibleDescription = null;
            this.comboBox_standard.AccessibleName = null;
            resources.ApplyResources(this.comboBox_standard, "comboBox_standard");
            this.comboBox_standard.BackgroundImage = null;
            this.comboBox_standard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_standard.Font = null;
            this.comboBox_standard.FormattingEnabled = true;
            this.comboBox_standard.Items.AddRange(new object[] {
            resources.GetString("comboBox_standard.Items"),
            resources.GetString("comboBox_standard.Items1"),
            resources.GetString("comboBox_standard.Items2")});
            this.comboBox_standard.Name = "comboBox_standard";
            this.comboBox_standard.SelectedIndexChanged += new System.EventHandler(this.comboBox_standard_SelectedChanged);
            // 
            // groupBox_depth
            // 
            this.groupBox_depth.AccessibleDescription = null;
            this.groupBox_depth.AccessibleName = null;
            resources.ApplyResources(this.groupBox_depth, "groupBox_depth");
            this.groupBox_depth.BackgroundImage = null;
            this.groupBox_depth.Controls.Add(this.label1);
            this.groupBox_depth.Controls.Add(this.numericUpDown_deeple);
            this.groupBox_depth.Controls.Add(this.numericUpDown_safe);
            this.groupBox_depth.Controls.Add(this.label3);
            this.groupBox_depth.Controls.Add(this.numericUpDown_shallow);
            this.groupBox_depth.Controls.Add(this.label2);
            this.groupBox_depth.Font = null;
            this.groupBox_depth.Name = "groupBox_depth";
            this.groupBox_depth.TabStop = false;
            // 
            // panel_main
            // 
            this.panel_main.AccessibleDescription = null;
            this.panel_main.AccessibleName = null;
            resources.ApplyResources(this.panel_main, "panel_main");
            this.panel_main.BackgroundImage = null;
            this.panel_main.Controls.Add(this.groupBox_depth);
            this.panel_main.Controls.Add(this.comboBox_standard);
            this.panel_main.Controls.Add(this.groupBox_mapshow);
            this.panel_main.Controls.Add(this.label7);
            this.panel_main.Controls.Add(this.label4);
            this.panel_main.Controls.Add(this.pictureBox1);
            this.panel_main.Controls.Add(this.comboBox_deepcolor);
            this.panel_main.Controls.Add(this.comboBox_mapcolor);
            this.panel_main.Controls.Add(this.label5);
            this.panel_main.Controls.Add(this.label6);
            this.panel_main.Controls.Add(this.comboBox_Symbol);
            this.panel_main.Font = null;
            this.panel_main.Name = "panel_main";
            // 
            // MapSettingForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "MapSettingForm";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_shallow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_safe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_deeple)).EndInit();
            this.groupBox_mapshow.ResumeLayout(false);
            this.groupBox_mapshow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox_depth.ResumeLayout(false);
            this.groupBox_depth.PerformLayout();
            this.panel_main.ResumeLayout(false);
            this.panel_main.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer component container released in Dispose. It stays null unless components are
        /// added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDown_shallow;
        private System.Windows.Forms.GroupBox groupBox_mapshow;
        private System.Windows.Forms.CheckedListBox checkedListBox_show;
        private System.Windows.Forms.LinkLabel linkLabel_show_all;
        private System.Windows.Forms.LinkLabel linkLabel_nothing;
        private System.Windows.Forms.LinkLabel linkLabel_other;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDown_deeple;
        private System.Windows.Forms.NumericUpDown numericUpDown_safe;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox_deepcolor;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_Symbol;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBox_mapcolor;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox_standard;
        private System.Windows.Forms.GroupBox groupBox_depth;
        private System.Windows.Forms.Panel panel_main;
    }
}
