using System;
using System.Drawing;
using System.Windows.Forms;

namespace SounderParams
{
    /// <summary>
    /// The layout of the dual-frequency sounder settings, written from the uses of its controls (the first
    /// commit has none). What each control edits (see DFSounderSetForm's handlers):
    /// header: channels (SounderChannelModle, SounderM), unit (RulerUnit), control command, the two TVG
    /// dialogs and the password that shows the bottom-detection panel;
    /// transmit: frequencies, pulse modes and widths, range, ping rate, track gate ratio;
    /// depths: draft, manual scale spacing, blind zones, shallow water alarm, calibration plate;
    /// switches: power absorb, electric detect, parameter reset, data and raw data upload, trigger out,
    /// external sync, manual control;
    /// bottom detection (hidden until the password is given): gates, error counts, wave sampling rates.
    /// </summary>
    public partial class DFSounderSetForm
    {
        private static T Place<T>(T control, Control parent, int x, int y, int width, string text) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, control is Button ? 26 : control is CheckBox ? 24 : control is Label ? 20 : 23);
            if (text != null)
                control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        private static NumericUpDown Number(NumericUpDown number, decimal minimum, decimal maximum, int decimals, EventHandler changed)
        {
            number.Minimum = minimum;
            number.Maximum = maximum;
            number.DecimalPlaces = decimals;
            number.Increment = decimals == 0 ? 1m : 0.1m;
            number.ValueChanged += changed;
            return number;
        }

        private static ComboBox List(ComboBox combo, object[] items, EventHandler changed)
        {
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Items.AddRange(items);
            if (changed != null)
                combo.SelectedIndexChanged += changed;
            return combo;
        }

        private void Row(Control parent, int row, Label label, string text, Control input)
        {
            Place(label, parent, 10, 24 + row * 30, 140, text);
            Place(input, parent, 152, 21 + row * 30, 88, null);
        }

        private void InitializeComponent()
        {
            object[] pulseModes = { "Auto", "Middle", "Long", "Custom" };
            pnlMain = new Panel(); pnlHeader = new Panel(); pnlGate = new Panel();
            gbHighGate = new GroupBox(); gbGateLow = new GroupBox(); gbTrack = new GroupBox(); gbPercent = new GroupBox();
            lblHighGateMode = new Label(); lblLowGateMode = new Label(); lblLowGateValue = new Label(); lblLowUnit = new Label();
            lblTrackSpeed = new Label(); lblTrackUnit = new Label(); lblTrackMode = new Label(); lblErrorLow = new Label();
            lblErrorHigh = new Label(); lblErrorUnit = new Label(); lblGateHint = new Label(); lblGateSource = new Label();
            lblGateValue = new Label(); lblGateMin = new Label(); lblGateMax = new Label(); lblGateTitle = new Label();
            lblGateUnit = new Label(); lblGateType = new Label(); lblGateNote = new Label(); lblPercentNote = new Label();
            lblPercentHigh = new Label(); lblPercentLow = new Label(); lblPercentUnit = new Label(); lblPercentMode = new Label();
            lblPercentStep = new Label(); lblPercentSource = new Label();
            cmbHighGateMode = new ComboBox(); cmbLowGateMode = new ComboBox(); unitCombo = new ComboBox(); cmbGateSource = new ComboBox();
            cmbGateUnit = new ComboBox(); cmbGateType = new ComboBox(); cmbPercentSource = new ComboBox(); cmbPercentMode = new ComboBox();
            numLowPercent = new NumericUpDown(); numTrackSpeedLow = new NumericUpDown(); depthInput = new NumericUpDown();
            autoControlInput = new NumericUpDown(); depthInput2 = new NumericUpDown(); numGateValue = new NumericUpDown();
            numGateLimit = new NumericUpDown(); limitInput = new NumericUpDown(); cmdValueInput = new NumericUpDown();
            altitudeInput = new NumericUpDown(); numOffsetInput = new NumericUpDown(); thresholdInput = new NumericUpDown();
            numTrackSpeedL = new NumericUpDown(); numErrorHighPct = new NumericUpDown(); errorLowInput = new NumericUpDown();
            errorHighInput = new NumericUpDown(); numGateHigh = new NumericUpDown(); numPercentGate = new NumericUpDown();
            intervalTextBox = new NumericUpDown();
            chkAutoEnable = new CheckBox(); chkHighEnable = new CheckBox(); chkLowEnable = new CheckBox(); chkTrackEnable = new CheckBox();
            chkGateInvert = new CheckBox(); chkGateAuto = new CheckBox(); chkGateOffset = new CheckBox(); autoCheckBox = new CheckBox();
            chkPercentEnable = new CheckBox(); chkPercentInvert = new CheckBox();
            btnApply = new Button(); btnLowReset = new Button(); btnTrackReset = new Button(); txtCommand = new TextBox();
            SuspendLayout();

            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Controls.AddRange(new Control[] { pnlHeader, gbHighGate, gbGateLow, gbTrack, pnlGate });
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Size = new Size(762, 66);
            Place(lblHighGateMode, pnlHeader, 8, 11, 62, "Channels");
            Place(List(cmbHighGateMode, new object[] { "Dual", "High", "Low" }, OnSounderModelChanged), pnlHeader, 72, 8, 80, null);
            Place(lblTrackMode, pnlHeader, 166, 11, 36, "Unit");
            Place(List(unitCombo, new object[] { "m", "ft" }, OnDepthValueChanged), pnlHeader, 204, 8, 60, null);
            Place(lblGateUnit, pnlHeader, 278, 11, 110, "Control command");
            Place(List(cmbGateUnit, new object[] { "0", "1" }, OnCommandModeChanged), pnlHeader, 390, 8, 60, null);
            Place(btnTrackReset, pnlHeader, 470, 7, 130, "High TVG...").Click += OnTvgSettingsEdited;
            Place(btnLowReset, pnlHeader, 610, 7, 130, "Low TVG...").Click += OnTvgSettingsOpened;
            Place(lblPercentNote, pnlHeader, 8, 41, 62, "Password");
            Place(txtCommand, pnlHeader, 72, 38, 120, null).UseSystemPasswordChar = true;
            Place(btnApply, pnlHeader, 204, 37, 90, "Unlock").Click += RefreshDisplay;

            gbHighGate.Location = new Point(8, 70);
            gbHighGate.Size = new Size(250, 300);
            gbHighGate.Text = "Transmit";
            Row(gbHighGate, 0, lblLowGateValue, "High frequency (kHz)", Number(numLowPercent, 1, 1000, 0, OnPulseWidthChanged));
            Row(gbHighGate, 1, lblLowUnit, "Low frequency (kHz)", Number(numTrackSpeedLow, 1, 1000, 0, OnPulseIntervalChanged));
            Row(gbHighGate, 2, lblLowGateMode, "High pulse mode", List(cmbLowGateMode, pulseModes, OnPulseLevelChanged));
            Row(gbHighGate, 3, lblPercentHigh, "High pulse width", Number(numOffsetInput, 0, 1000, 0, OnDelayChanged));
            Row(gbHighGate, 4, lblGateType, "Low pulse mode", List(cmbGateType, pulseModes, OnPulseModeChanged));
            Row(gbHighGate, 5, lblPercentLow, "Low pulse width", Number(thresholdInput, 0, 1000, 0, OnThresholdChanged));
            Row(gbHighGate, 6, lblGateValue, "Range", Number(cmdValueInput, 1, 600, 0, OnGainChanged));
            Row(gbHighGate, 7, lblTrackSpeed, "Ping rate", Number(intervalTextBox, 0, 50, 1, OnAutoModeToggled));
            Row(gbHighGate, 8, lblGateSource, "Track gate (%)", List(cmbGateSource, new object[] { "10", "20", "30", "40", "50", "60", "70", "80", "90" }, OnPulseCodeChanged));

            gbGateLow.Location = new Point(266, 70);
            gbGateLow.Size = new Size(250, 300);
            gbGateLow.Text = "Depths";
            Row(gbGateLow, 0, lblGateTitle, "Draft", Number(depthInput, 0, 100, 2, OnDepthChanged));
            Row(gbGateLow, 1, lblGateNote, "Manual scale spacing", Number(depthInput2, 0, 1000, 2, OnHeaveAlarmChanged));
            Row(gbGateLow, 2, lblGateMin, "High blind zone", Number(autoControlInput, 0, 100, 2, OnAutoControlChanged));
            Row(gbGateLow, 3, lblGateMax, "Low blind zone", Number(altitudeInput, 0, 100, 2, OnAltitudeChanged));
            Row(gbGateLow, 4, lblGateHint, "Shallow water alarm", Number(numGateValue, 0, 1000, 2, OnScaleChanged));
            Row(gbGateLow, 5, lblPercentUnit, "Calibration plate depth", Number(limitInput, 0, 1000, 2, OnLimitChanged));
            Row(gbGateLow, 6, lblPercentStep, "Calibration plate width", Number(numGateLimit, 0, 1000, 2, OnRangeChanged));

            gbTrack.Location = new Point(524, 70);
            gbTrack.Size = new Size(230, 300);
            gbTrack.Text = "Switches";
            int check = 0;
            foreach (Tuple<CheckBox, string, EventHandler> c in new[] {
                Tuple.Create(chkAutoEnable, "High power absorb", (EventHandler)OnFlagThreeChanged),
                Tuple.Create(chkHighEnable, "Low power absorb", (EventHandler)OnFlagTwoChanged),
                Tuple.Create(chkLowEnable, "High electric detect", (EventHandler)OnFlagFourChanged),
                Tuple.Create(chkTrackEnable, "Low electric detect", (EventHandler)OnFlagOneChanged),
                Tuple.Create(chkGateInvert, "Reset parameters", (EventHandler)OnFlagFiveChanged),
                Tuple.Create(chkGateAuto, "Upload data", (EventHandler)OnFlagSixChanged),
                Tuple.Create(chkGateOffset, "Upload raw data", (EventHandler)OnFlagSevenChanged),
                Tuple.Create(autoCheckBox, "Trigger out", (EventHandler)OnManualCheckChanged),
                Tuple.Create(chkPercentEnable, "External sync (trigger in)", (EventHandler)OnPercentEnableChanged),
                Tuple.Create(chkPercentInvert, "Manual control", (EventHandler)OnReverseCheckChanged) })
            {
                Place(c.Item1, gbTrack, 12, 20 + check++ * 27, 210, c.Item2).CheckedChanged += c.Item3;
            }

            pnlGate.Location = new Point(8, 374);
            pnlGate.Size = new Size(746, 104);
            pnlGate.Visible = false;
            pnlGate.Controls.Add(gbPercent);
            gbPercent.Dock = DockStyle.Fill;
            gbPercent.Text = "Bottom detection";
            Place(lblPercentSource, gbPercent, 10, 24, 70, "High gate");
            Place(List(cmbPercentSource, new object[0], ApplyAutoGateControl), gbPercent, 82, 21, 70, null);
            Place(Number(numGateHigh, 0, 255, 1, ApplyPercentGateH), gbPercent, 156, 21, 70, null);
            Place(lblPercentMode, gbPercent, 10, 56, 70, "Low gate");
            Place(List(cmbPercentMode, new object[0], ApplyPercentGateL), gbPercent, 82, 53, 70, null);
            Place(Number(numPercentGate, 0, 255, 1, ApplyValueGateL), gbPercent, 156, 53, 70, null);
            Place(lblErrorHigh, gbPercent, 250, 24, 130, "High error count");
            Place(Number(errorHighInput, 0, 255, 0, StoreErrorStepH), gbPercent, 382, 21, 70, null);
            Place(lblErrorLow, gbPercent, 250, 56, 130, "Low error count");
            Place(Number(errorLowInput, 0, 255, 0, StoreErrorStepL), gbPercent, 382, 53, 70, null);
            Place(lblErrorUnit, gbPercent, 480, 24, 170, "High wave sampling (Hz)");
            Place(Number(numErrorHighPct, 0, 50, 0, StoreTrackSpeedH), gbPercent, 654, 21, 70, null);
            Place(lblTrackUnit, gbPercent, 480, 56, 170, "Low wave sampling (Hz)");
            Place(Number(numTrackSpeedL, 0, 50, 0, StoreTrackSpeedL), gbPercent, 654, 53, 70, null);

            ClientSize = new Size(762, 484);
            Controls.Add(pnlMain);
            FormBorderStyle = FormBorderStyle.None;
            Name = "DFSounderSetForm";
            ShowInTaskbar = false;
            Load += ReloadIfInvalid;
            ResumeLayout(false);
        }
    }
}
