using System;
using System.Drawing;
using System.Windows.Forms;
using PlanLine.FunctionClass;
using HCollector.DataSturct;

namespace PlanLine.Controls
{
    /// <summary>The parallel lines' parameters in the line list window: how many lines on each side, how far apart.</summary>
    public class UcParalleLineParameter : UserControl
    {
        ParalleLine line = new ParalleLine();
        private readonly NumericUpDown nudLeftCount = new NumericUpDown();
        private readonly NumericUpDown nudLeftInterval = new NumericUpDown();
        private readonly NumericUpDown nudRightCount = new NumericUpDown();
        private readonly NumericUpDown nudRightInterval = new NumericUpDown();

        public UcParalleLineParameter(ParalleLine pl)
        {
            Size = new Size(250, 112);
            AddRow(0, "Lines on the left", nudLeftCount, 0, 1000);
            AddRow(1, "Left spacing (m)", nudLeftInterval, 2, 10000);
            AddRow(2, "Lines on the right", nudRightCount, 0, 1000);
            AddRow(3, "Right spacing (m)", nudRightInterval, 2, 10000);
            // The line is taken before the values are shown, so their change handlers write into it.
            line = pl;
            nudLeftCount.Value = line.ParalleLeftCount;
            nudRightCount.Value = line.ParalleRightCount;
            nudLeftInterval.Value = (decimal)Math.Max(0.1, line.ParalleLeftInterval);
            nudRightInterval.Value = (decimal)Math.Max(0.1, line.ParalleRightInterval);
            line.ParalleLeftInterval = (double)nudLeftInterval.Value;
            line.ParalleRightInterval = (double)nudRightInterval.Value;
            foreach (NumericUpDown item in new NumericUpDown[] { nudLeftCount, nudLeftInterval, nudRightCount, nudRightInterval })
                item.ValueChanged += new EventHandler(Parameter_ValueChanged);
        }

        private void AddRow(int row, string text, NumericUpDown box, int decimals, int maximum)
        {
            Label label = new Label();
            label.SetBounds(6, 8 + row * 26, 110, 18);
            label.Text = text;
            box.SetBounds(120, 6 + row * 26, 120, 20);
            box.DecimalPlaces = decimals;
            box.Minimum = decimals > 0 ? 0.1m : 0;
            box.Maximum = maximum;
            Controls.Add(label);
            Controls.Add(box);
            label.ForeColor = box.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            label.BackColor = box.BackColor = HiMaxSys.themestyle.Backgroudcolor;
        }

        private void Parameter_ValueChanged(object sender, EventArgs e)
        {
            line.ParalleLeftCount = (int)nudLeftCount.Value;
            line.ParalleRightCount = (int)nudRightCount.Value;
            line.ParalleLeftInterval = (double)nudLeftInterval.Value;
            line.ParalleRightInterval = (double)nudRightInterval.Value;
        }
    }
}
