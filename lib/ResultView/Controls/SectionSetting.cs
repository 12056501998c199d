using System;
using System.Drawing;
using System.Windows.Forms;

namespace ResultView.Controls
{
    /// <summary>
    /// The vertical section tool window: its button asks the result window to draw a section line
    /// (DrawVerticalSection; left clicks add the points, a right click ends the line) and steps aside. The
    /// line is drawn in the result window's own view, so the coordinate layer handed over isn't needed here.
    /// </summary>
    public class SectionSetting : Form
    {
        public delegate void DrawVerticalSectionEventHandler();

        private Label lblHint;
        private Button btnDraw;

        public SectionSetting(Collector.CoordinateLayer coordinate)
        {
            this.lblHint = new Label();
            this.btnDraw = new Button();
            this.SuspendLayout();
            this.lblHint.Location = new Point(12, 12);
            this.lblHint.Size = new Size(296, 36);
            this.lblHint.Text = Properties.Resources.SectionSetting_Hint;
            this.btnDraw.Location = new Point(233, 56);
            this.btnDraw.Size = new Size(75, 23);
            this.btnDraw.Text = Properties.Resources.SectionSetting_Draw;
            this.btnDraw.UseVisualStyleBackColor = true;
            this.btnDraw.Click += new EventHandler(this.btnDraw_Click);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(320, 91);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.btnDraw);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.Text = Properties.Resources.ResultForm_SectionSetting;
            this.ResumeLayout(false);
        }

        public event DrawVerticalSectionEventHandler DrawVerticalSection;

        private void btnDraw_Click(object sender, EventArgs e)
        {
            if (this.DrawVerticalSection != null)
            {
                this.DrawVerticalSection();
            }
            // Hidden so the line can be drawn on the map; the next tool button closes it.
            this.Hide();
        }
    }
}
