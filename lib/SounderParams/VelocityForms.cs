using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderParams
{
    /// <summary>
    /// The pages of the sound velocity wizard (VelocityCount), which hosts one at a time in its group box and
    /// hands each the same SounderVelocity, so what a page stores there survives going back and forth.
    /// </summary>
    public class VelocityPage : HCollector.Controls.SkinForm
    {
        protected readonly SounderVelocity velocity;
        private int rows;

        protected VelocityPage(SounderVelocity velocity)
        {
            this.velocity = velocity;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
        }

        /// <summary>A labelled number box on the next row.</summary>
        protected NumericUpDown AddNumber(string text, decimal min, decimal max, decimal value)
        {
            Label label = new Label();
            label.Location = new Point(12, 14 + rows * 34);
            label.Size = new Size(150, 22);
            label.Text = text;
            NumericUpDown number = new NumericUpDown();
            number.Location = new Point(166, 12 + rows * 34);
            number.Size = new Size(110, 23);
            number.DecimalPlaces = 2;
            number.Minimum = min;
            number.Maximum = max;
            number.Value = Math.Max(min, Math.Min(max, value));
            this.Controls.Add(label);
            this.Controls.Add(number);
            rows++;
            return number;
        }

        /// <summary>A button on the next row, with the label that shows its result beside it.</summary>
        protected Label AddButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Location = new Point(12, 12 + rows * 34);
            button.Size = new Size(140, 28);
            button.Text = text;
            button.Click += click;
            Label result = new Label();
            result.Location = new Point(166, 16 + rows * 34);
            result.Size = new Size(220, 22);
            this.Controls.Add(button);
            this.Controls.Add(result);
            rows++;
            return result;
        }
    }

    /// <summary>Page 1: the velocity the survey starts from and the transducer draft (metres).</summary>
    public class VelocityForm1 : VelocityPage
    {
        private readonly NumericUpDown velocityInput;
        private readonly NumericUpDown draftInput;

        public VelocityForm1(SounderVelocity velocity)
            : base(velocity)
        {
            velocityInput = AddNumber("Sound velocity (m/s)", 1200, 1800, (decimal)velocity.Velocity);
            draftInput = AddNumber("Draft (m)", 0, 50, (decimal)velocity.Draft);
            velocityInput.ValueChanged += (s, e) => velocity.Velocity = (double)velocityInput.Value;
            draftInput.ValueChanged += (s, e) => velocity.Draft = (double)draftInput.Value;
        }
    }

    /// <summary>
    /// Page 2: a bar check. The known depth of the bar and the depth the sounder measured give the velocity
    /// (SounderVelocity.ComulateVeloctiy).
    /// </summary>
    public class VelocityForm2 : VelocityPage
    {
        private readonly NumericUpDown realDepthInput;
        private readonly NumericUpDown sounderDepthInput;
        private readonly Label result;

        public VelocityForm2(SounderVelocity velocity)
            : base(velocity)
        {
            realDepthInput = AddNumber("Bar depth (m)", 0, 1000, 0);
            sounderDepthInput = AddNumber("Sounder depth (m)", 0, 1000, (decimal)velocity.ComPareDepth);
            sounderDepthInput.ValueChanged += (s, e) => velocity.ComPareDepth = (double)sounderDepthInput.Value;
            result = AddButton("Calculate", Calculate);
            result.Text = velocity.Velocity.ToString("0.0") + " m/s";
        }

        private void Calculate(object sender, EventArgs e)
        {
            velocity.ComulateVeloctiy((double)realDepthInput.Value, velocity.ComPareDepth);
            result.Text = velocity.Velocity.ToString("0.0") + " m/s";
        }
    }

    /// <summary>
    /// Page 3: the high- and low-frequency transducers' errors against a known depth
    /// (SounderVelocity.ComulateSounderError); Apply makes the velocity the sounder's and closes the wizard
    /// with OK.
    /// </summary>
    public class VelocityForm3 : VelocityPage
    {
        private readonly NumericUpDown realDepthInput;
        private readonly NumericUpDown highDepthInput;
        private readonly NumericUpDown lowDepthInput;
        private readonly Label result;

        public VelocityForm3(SounderVelocity velocity)
            : base(velocity)
        {
            realDepthInput = AddNumber("Known depth (m)", 0, 1000, 0);
            highDepthInput = AddNumber("High frequency depth (m)", 0, 1000, 0);
            lowDepthInput = AddNumber("Low frequency depth (m)", 0, 1000, 0);
            result = AddButton("Calculate", Calculate);
            AddButton("Apply", Apply).Text = velocity.Velocity.ToString("0.0") + " m/s";
        }

        private void Calculate(object sender, EventArgs e)
        {
            velocity.ComulateSounderError((double)realDepthInput.Value, (double)highDepthInput.Value, 0);
            velocity.ComulateSounderError((double)realDepthInput.Value, (double)lowDepthInput.Value, 1);
            result.Text = velocity.HError.ToString("0.00") + " / " + velocity.LError.ToString("0.00") + " m";
        }

        private void Apply(object sender, EventArgs e)
        {
            SounderConfig.SounderSet.SounderVelocity = velocity.Velocity;
            this.ParentForm.DialogResult = DialogResult.OK;
        }
    }
}
