using System;
using System.Drawing;
using System.Windows.Forms;

namespace TideCorrect.Controls
{
    /// <summary>A time range and a step in minutes, from which tide rows are generated.</summary>
    public struct TimeParams
    {
        public DateTime StartTime;
        public DateTime EndTime;
        public double Instervel;
    }

    /// <summary>The dialog that asks for the start, the end and the step of generated tide rows.</summary>
    public class DateTimeFrm : Form
    {
        private readonly DateTimePicker startPicker = new DateTimePicker();
        private readonly DateTimePicker endPicker = new DateTimePicker();
        private readonly NumericUpDown stepBox = new NumericUpDown();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();

        public DateTimeFrm(TimeParams timeParams)
        {
            Text = "Generate";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(280, 136);
            AddPicker("Start", startPicker, 10, timeParams.StartTime);
            AddPicker("End", endPicker, 40, timeParams.EndTime);
            Label label = new Label();
            label.Text = "Step (min)";
            label.SetBounds(10, 73, 80, 20);
            stepBox.SetBounds(95, 70, 80, 21);
            stepBox.Minimum = 1;
            stepBox.Maximum = 1440;
            stepBox.Value = (decimal)Math.Max(1.0, Math.Min(1440.0, timeParams.Instervel));
            okButton.Text = "OK";
            okButton.SetBounds(114, 102, 75, 25);
            okButton.DialogResult = DialogResult.OK;
            cancelButton.Text = "Cancel";
            cancelButton.SetBounds(195, 102, 75, 25);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { label, stepBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public TimeParams DateTimeParams
        {
            get
            {
                TimeParams p;
                p.StartTime = startPicker.Value;
                p.EndTime = endPicker.Value;
                p.Instervel = (double)stepBox.Value;
                return p;
            }
        }

        public TimeParams GetDateTimes()
        {
            return DateTimeParams;
        }

        private void AddPicker(string caption, DateTimePicker picker, int y, DateTime value)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(10, y + 3, 80, 20);
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = "yyyy-MM-dd HH:mm";
            picker.SetBounds(95, y, 175, 21);
            picker.Value = value;
            Controls.Add(label);
            Controls.Add(picker);
        }
    }
}
