using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace Survey.Controls
{
    /// <summary>
    /// The survey parameters page of the survey window's parameter window (SingleSurvey ParamsForm, first tab): how a
    /// line is recorded (the project's RecordParam: least fix quality, automatic mark spacing, position and
    /// PPS delays, file size), when a line file is split (the display settings' FileLimitParam) and the
    /// automatic recording on a plan line (AutoOnline). Both are saved when the page closes.
    /// </summary>
    public class SurveyParamForm : Form
    {
        private readonly ComboBox comboLimit = new ComboBox();
        private readonly ComboBox comboInterval = new ComboBox();
        private readonly NumericUpDown numDistance = new NumericUpDown();
        private readonly NumericUpDown numTime = new NumericUpDown();
        private readonly NumericUpDown numPositionDelay = new NumericUpDown();
        private readonly NumericUpDown numPPSDelay = new NumericUpDown();
        private readonly NumericUpDown numFileMaxSize = new NumericUpDown();
        private readonly CheckBox checkMarkNum = new CheckBox();
        private readonly NumericUpDown numMarkNum = new NumericUpDown();
        private readonly CheckBox checkFileSize = new CheckBox();
        private readonly CheckBox checkTimeLength = new CheckBox();
        private readonly NumericUpDown numTimeLength = new NumericUpDown();
        private readonly CheckBox checkAutoOnline = new CheckBox();
        private readonly NumericUpDown numGate = new NumericUpDown();

        public SurveyParamForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ClientSize = new Size(430, 330);

            GroupBox record = new GroupBox { Text = "Recording", Bounds = new Rectangle(8, 4, 414, 186) };
            AddRow(record, 0, "Least fix quality:", comboLimit);
            AddRow(record, 1, "Automatic marks by:", comboInterval);
            AddRow(record, 2, "Mark distance (m):", numDistance);
            AddRow(record, 3, "Mark time (s):", numTime);
            AddRow(record, 4, "Position delay (ms):", numPositionDelay);
            AddRow(record, 5, "PPS delay (ms):", numPPSDelay);
            GroupBox file = new GroupBox { Text = "Line files", Bounds = new Rectangle(8, 194, 414, 80) };
            checkMarkNum.Text = "Split after marks:";
            checkMarkNum.SetBounds(10, 20, 150, 20);
            numMarkNum.SetBounds(164, 19, 70, 21);
            checkFileSize.Text = "Split at MiB:";
            checkFileSize.SetBounds(244, 20, 100, 20);
            numFileMaxSize.SetBounds(344, 19, 60, 21);
            checkTimeLength.Text = "Split after minutes:";
            checkTimeLength.SetBounds(10, 48, 150, 20);
            numTimeLength.SetBounds(164, 47, 70, 21);
            file.Controls.AddRange(new Control[] { checkMarkNum, numMarkNum, checkFileSize, numFileMaxSize, checkTimeLength, numTimeLength });
            GroupBox online = new GroupBox { Text = "Automatic recording on plan lines", Bounds = new Rectangle(8, 278, 414, 48) };
            checkAutoOnline.Text = "On, within (m):";
            checkAutoOnline.SetBounds(10, 20, 150, 20);
            numGate.SetBounds(164, 19, 70, 21);
            online.Controls.AddRange(new Control[] { checkAutoOnline, numGate });
            this.Controls.AddRange(new Control[] { record, file, online });

            comboLimit.DropDownStyle = ComboBoxStyle.DropDownList;
            comboLimit.Items.AddRange(new object[] { "Any fix", "Differential", "RTK fixed", "RTK float or fixed" });
            comboInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            comboInterval.Items.AddRange(new object[] { "Distance", "Time" });
            numDistance.DecimalPlaces = 1;
            numDistance.Maximum = 100000;
            numTime.DecimalPlaces = 1;
            numTime.Maximum = 86400;
            numPositionDelay.Maximum = 10000;
            numPositionDelay.Minimum = -10000;
            numPPSDelay.Maximum = 10000;
            numPPSDelay.Minimum = -10000;
            numFileMaxSize.Minimum = 1;
            numFileMaxSize.Maximum = 2000;
            numMarkNum.Minimum = 1;
            numMarkNum.Maximum = 100000;
            numTimeLength.DecimalPlaces = 1;
            numTimeLength.Maximum = 10000;
            numGate.DecimalPlaces = 1;
            numGate.Maximum = 10000;

            RecordConditions param = HiMaxSys.ProjectTask.RecordParam;
            comboLimit.SelectedIndex = (int)param.Limit;
            comboInterval.SelectedIndex = (int)param.Interval;
            numDistance.Value = Clamp(numDistance, param.DistanceInterval);
            numTime.Value = Clamp(numTime, param.TimeInterval);
            numPositionDelay.Value = Clamp(numPositionDelay, param.PositionDelay);
            numPPSDelay.Value = Clamp(numPPSDelay, param.PPSDelay);
            numFileMaxSize.Value = Clamp(numFileMaxSize, param.FileMaxSize);
            FileLimit limit = HiMaxSys.CurrentDisplayConfig.FileLimitParam;
            checkMarkNum.Checked = limit.IsMarkNum;
            numMarkNum.Value = Clamp(numMarkNum, limit.LimitValue);
            checkFileSize.Checked = limit.IsFileSize;
            checkTimeLength.Checked = limit.IsTimeLength;
            numTimeLength.Value = Clamp(numTimeLength, limit.LimitTimeLength);
            checkAutoOnline.Checked = HiMaxSys.CurrentDisplayConfig.AutoOnline.IsAutoOnLine;
            numGate.Value = Clamp(numGate, HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate);
        }

        /// <summary>The values go into the project and the display settings, and both are saved.</summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            RecordConditions param = HiMaxSys.ProjectTask.RecordParam;
            param.Limit = (RecordLimit)comboLimit.SelectedIndex;
            param.Interval = (MarkInterval)comboInterval.SelectedIndex;
            param.DistanceInterval = (double)numDistance.Value;
            param.TimeInterval = (double)numTime.Value;
            param.PositionDelay = (int)numPositionDelay.Value;
            param.PPSDelay = (int)numPPSDelay.Value;
            param.FileMaxSize = (int)numFileMaxSize.Value;
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
            FileLimit limit = HiMaxSys.CurrentDisplayConfig.FileLimitParam;
            limit.IsMarkNum = checkMarkNum.Checked;
            limit.LimitValue = (int)numMarkNum.Value;
            limit.IsFileSize = checkFileSize.Checked;
            limit.IsTimeLength = checkTimeLength.Checked;
            limit.LimitTimeLength = (double)numTimeLength.Value;
            HiMaxSys.CurrentDisplayConfig.AutoOnline.IsAutoOnLine = checkAutoOnline.Checked;
            HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate = (double)numGate.Value;
            HiMaxSys.CurrentDisplayConfig.SaveParam();
            base.OnClosing(e);
        }

        private static void AddRow(GroupBox box, int row, string text, Control control)
        {
            box.Controls.Add(new Label { Text = text, Location = new Point(10, 22 + row * 26), Size = new Size(150, 18) });
            control.SetBounds(164, 19 + row * 26, 160, 21);
            box.Controls.Add(control);
        }

        private static decimal Clamp(NumericUpDown box, double value)
        {
            return Math.Max(box.Minimum, Math.Min(box.Maximum, (decimal)value));
        }
    }
}
