/*
 * Builds a skinned settings form that edits auto-control gate, error-step and track-speed values
 * kept in the static SounderConfig.DFAutoControl and DFControlCMD0 objects. The constructor themes
 * the controls, loads the stored high and low gates into numeric boxes (the IsPercentageGate flags
 * decide whether the absolute or the percentage field is shown), sets two check boxes from the
 * trigger flags and subscribes to the config's change events. The handlers below write each
 * control's value straight back into that shared static config. For each gate, a mode combo
 * decides which of the paired fields, absolute value or percentage, is read or written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.DataSturct;

namespace SounderParams
{
    public partial class DFSounderSetForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Holds the form's size as laid out by InitializeComponent, captured in the constructor
        /// before any theming runs.
        /// </summary>
        private Size SavedFormSize;
        private bool autoModeActive;
        private double pendingValue = 0.5;
        private bool isLoaded;
        private IContainer components;
        private Panel pnlMain;
        private GroupBox gbHighGate;
        private ComboBox cmbHighGateMode;
        private Label lblHighGateMode;
        private ComboBox cmbLowGateMode;
        private Label lblLowGateMode;
        private Panel pnlHeader;
        private GroupBox gbGateLow;
        private Label lblLowGateValue;
        private Button btnLowReset;
        private NumericUpDown numLowPercent;
        private Label lblLowUnit;
        private GroupBox gbTrack;
        private Label lblTrackSpeed;
        private Button btnTrackReset;
        private NumericUpDown numTrackSpeedLow;
        private Label lblTrackUnit;
        private ComboBox unitCombo;
        private Label lblTrackMode;
        private NumericUpDown depthInput;
        private Label lblErrorLow;
        private Label lblErrorHigh;
        private NumericUpDown autoControlInput;
        private Label lblErrorUnit;
        private NumericUpDown depthInput2;
        private CheckBox chkAutoEnable;
        private CheckBox chkHighEnable;
        private CheckBox chkLowEnable;
        private CheckBox chkTrackEnable;
        private Label lblGateHint;
        private ComboBox cmbGateSource;
        private Label lblGateSource;
        private NumericUpDown numGateValue;
        private Label lblGateValue;
        private NumericUpDown numGateLimit;
        private NumericUpDown limitInput;
        private Label lblGateMin;
        private Label lblGateMax;
        private CheckBox chkGateInvert;
        private Panel pnlGate;
        private Label lblGateTitle;
        private CheckBox chkGateAuto;
        private ComboBox cmbGateUnit;
        private Label lblGateUnit;
        private NumericUpDown cmdValueInput;
        private CheckBox chkGateOffset;
        private ComboBox cmbGateType;
        private Label lblGateType;
        private Label lblGateNote;
        private NumericUpDown altitudeInput;
        private NumericUpDown numOffsetInput;
        private NumericUpDown thresholdInput;
        private GroupBox gbPercent;
        private Button btnApply;
        private TextBox txtCommand;
        private Label lblPercentNote;
        private NumericUpDown numTrackSpeedL;
        private Label lblPercentHigh;
        private NumericUpDown numErrorHighPct;
        private NumericUpDown errorLowInput;
        private NumericUpDown errorHighInput;
        private Label lblPercentLow;
        private Label lblPercentUnit;
        private Label lblPercentMode;
        private Label lblPercentStep;
        private ComboBox cmbPercentSource;
        private NumericUpDown numGateHigh;
        private NumericUpDown numPercentGate;
        private ComboBox cmbPercentMode;
        private Label lblPercentSource;
        private NumericUpDown intervalTextBox;
        private CheckBox autoCheckBox;
        private CheckBox chkPercentEnable;
        private CheckBox chkPercentInvert;

        public DFSounderSetForm()
        {
            // Must run first, since every later step reads control fields that have no
            // initializers in this class.
            InitializeComponent();
            //双缓冲:
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            SavedFormSize = this.Size;

            // Only the direct children of the three group boxes are themed here; the panels and
            // boxes themselves are themed further down, and nested children are not reached by
            // these loops.
            foreach (Control ctrl in this.gbTrack.Controls)
            {
                ctrl.ThemeChanged(SkinAPI.GetTheme(HiMaxSys.themestyle));
                ctrl.CurrentThemeChanged(SkinAPI.GetThemeColor(HiMaxSys.themestyle));
            }

            foreach (Control ctrl in this.gbGateLow.Controls)
            {
                ctrl.ThemeChanged(SkinAPI.GetTheme(HiMaxSys.themestyle));
                ctrl.CurrentThemeChanged(SkinAPI.GetThemeColor(HiMaxSys.themestyle));
            }

            foreach (Control ctrl in this.gbHighGate.Controls)
            {
                ctrl.ThemeChanged(SkinAPI.GetTheme(HiMaxSys.themestyle));
                ctrl.CurrentThemeChanged(SkinAPI.GetThemeColor(HiMaxSys.themestyle));
            }

            this.pnlMain.ThemeChanged(SkinAPI.GetTheme(HiMaxSys.themestyle));

            this.pnlHeader.ThemeChanged(SkinAPI.GetTheme(HiMaxSys.themestyle));

            this.gbHighGate.ThemeChanged(SkinAPI.GetTheme(HiMaxSys.themestyle));
            this.gbHighGate.CurrentThemeChanged(SkinAPI.GetThemeColor(HiMaxSys.themestyle));

            this.gbGateLow.ThemeChanged(SkinAPI.GetTheme(HiMaxSys.themestyle));
            this.gbGateLow.CurrentThemeChanged(SkinAPI.GetThemeColor(HiMaxSys.themestyle));

            this.gbTrack.ThemeChanged(SkinAPI.GetTheme(HiMaxSys.themestyle));
            this.gbTrack.CurrentThemeChanged(SkinAPI.GetThemeColor(HiMaxSys.themestyle));

            // Each combo gets exactly two entries, so the SelectedIndex values 0 and 1 used below
            // are the only valid choices once the combo is filled.
            cmbPercentSource.Items.Add("");
            cmbPercentSource.Items.Add("");
            cmbPercentMode.Items.Add("");
            cmbPercentMode.Items.Add("");

            // Subscribes to the shared command object's low and high change events, so the form
            // hears later changes to those values made elsewhere.
            QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0.ValueChangeL += new Action<uint>(RefreshThreshold);

            QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0.ValueChangeH += new Action<uint>(RefreshLevel);

            // A nonzero flag selects percentage mode (index 1) and loads the byte percentage; zero
            // selects value mode (index 0) and loads the float gate converted to decimal. The
            // NumericUpDown.Value setter throws ArgumentOutOfRangeException if the stored number
            // lies outside the control's Minimum..Maximum.
            if (QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.IsPercentageGateH != 0)
            {
                cmbPercentSource.SelectedIndex = 1;
                numGateHigh.Value = QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.PercentageGateH;
            }
            else
            {
                cmbPercentSource.SelectedIndex = 0;
                numGateHigh.Value = (decimal)QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.ValueGateH;
            }

            // Same choice for the low gate, except that here the value is set before the combo
            // index.
            if (QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.IsPercentageGateL != 0)
            {
                numPercentGate.Value = QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.PercentageGateL;
                cmbPercentMode.SelectedIndex = 1;
            }
            else
            {
                numPercentGate.Value = (decimal)QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.ValueGateL;
                cmbPercentMode.SelectedIndex = 0;
            }

            // Any nonzero trigger byte checks the box; only 0 leaves it unchecked.
            autoCheckBox.Checked = (0 == QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0.TrigOut ? false : true);
            chkPercentEnable.Checked = (0 == QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0.TrigIn ? false : true);

            // The same OnMouseWheelHandled handler is attached to every numeric box and four combo
            // boxes listed here.
            numLowPercent.MouseWheel += OnMouseWheelHandled;

            numOffsetInput.MouseWheel += OnMouseWheelHandled;

            autoControlInput.MouseWheel += OnMouseWheelHandled;

            numTrackSpeedLow.MouseWheel += OnMouseWheelHandled;

            thresholdInput.MouseWheel += OnMouseWheelHandled;

            altitudeInput.MouseWheel += OnMouseWheelHandled;

            depthInput.MouseWheel += OnMouseWheelHandled;

            cmdValueInput.MouseWheel += OnMouseWheelHandled;

            intervalTextBox.MouseWheel += OnMouseWheelHandled;

            numGateHigh.MouseWheel += OnMouseWheelHandled;

            numPercentGate.MouseWheel += OnMouseWheelHandled;

            errorHighInput.MouseWheel += OnMouseWheelHandled;

            errorLowInput.MouseWheel += OnMouseWheelHandled;

            numErrorHighPct.MouseWheel += OnMouseWheelHandled;

            numTrackSpeedL.MouseWheel += OnMouseWheelHandled;

            cmbLowGateMode.MouseWheel += OnMouseWheelHandled;

            cmbGateType.MouseWheel += OnMouseWheelHandled;

            cmbHighGateMode.MouseWheel += OnMouseWheelHandled;

            unitCombo.MouseWheel += OnMouseWheelHandled;
        }

        /// <summary>
        /// Copies the control's decimal into a byte field. The explicit decimal-to-byte conversion
        /// truncates toward zero, so 12.7 stores 12, and it throws OverflowException for values
        /// outside 0..255.
        /// </summary>
        private void StoreErrorStepH(object e, EventArgs o)
        {
            QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.ErrorValueNumH = (byte)errorHighInput.Value;
        }

        private void StoreErrorStepL(object e, EventArgs o)
        {
            QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.ErrorValueNumL = (byte)errorLowInput.Value;
        }

        /// <summary>
        /// The value stored in TrackSpeedH comes from numErrorHighPct, not from a track-speed
        /// control.
        /// </summary>
        private void StoreTrackSpeedH(object e, EventArgs o)
        {
            QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.TrackSpeedH = (byte)numErrorHighPct.Value;
        }

        private void StoreTrackSpeedL(object e, EventArgs o)
        {
            QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.TrackSpeedL = (byte)numTrackSpeedL.Value;
        }

        /// <summary>
        /// Index 0 writes the absolute high gate as a float and index 1 writes the percentage as a
        /// truncated byte. Any other index, such as -1 with no selection, writes nothing. The
        /// IsPercentageGateH flag is left unchanged here.
        /// </summary>
        private void ApplyPercentGateH(object e, EventArgs o)
        {

            if (cmbPercentSource.SelectedIndex == 0)
            {
                QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.ValueGateH = (float)numGateHigh.Value;
            }
            else if (cmbPercentSource.SelectedIndex == 1)
            {
                QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.PercentageGateH = (byte)numGateHigh.Value;
            }
        }

        /// <summary>
        /// Runs when the low-gate mode changes. It records the mode in IsPercentageGateL and then
        /// reloads the box from the matching stored field instead of converting the number already
        /// shown. Any index other than 0, including -1, counts as percentage mode.
        /// </summary>
        private void ApplyPercentGateL(object e, EventArgs o)
        {
            if (cmbPercentMode.SelectedIndex != 0)
            {
                QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.IsPercentageGateL = (byte)1;
                // A stored percentage of 0 is replaced in the box by 10; for example, switching to
                // percentage with PercentageGateL = 0 shows 10, while the config field stays 0
                // until ApplyValueGateL writes it.
                if ((decimal)QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.PercentageGateL <= 0)
                    numPercentGate.Value = 10;
                else
                    numPercentGate.Value = QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.PercentageGateL;
            }
            else
            {
                QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.IsPercentageGateL = (byte)0;
                // A stored absolute gate of 0 or less is shown as 0.5 instead; the float is
                // converted to decimal, so 1.25f displays as 1.25.
                if ((decimal)QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.ValueGateL <= 0)
                    numPercentGate.Value = (decimal).5;
                else
                    numPercentGate.Value = (decimal)QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.ValueGateL;
            }
        }

        /// <summary>
        /// Writes the low-gate box into whichever field the mode combo selects: 0.75 in value mode
        /// sets ValueGateL to 0.75f, and 25 in percentage mode sets PercentageGateL to 25. A
        /// fractional percentage such as 25.9 is truncated to 25, and nothing is written when no
        /// mode is selected.
        /// </summary>
        private void ApplyValueGateL(object e, EventArgs o)
        {

            if (cmbPercentMode.SelectedIndex == 0)
            {
                QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.ValueGateL = (float)numPercentGate.Value;
            }
            else if (cmbPercentMode.SelectedIndex == 1)
            {
                QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFAutoControl.PercentageGateL = (byte)numPercentGate.Value;
            }
        }
    }
}
