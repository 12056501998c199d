using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderParams
{
    /// <summary>
    /// The mark tab of the sounder settings (DFParamSetForm): what a mark shows on the echogram
    /// (SounderConfig.MarkSet, the settings FormSounderSet's mark page edits). Each change is stored at once.
    /// The dual-frequency settings window passes true; both sounders keep one mark setting, so the form is
    /// the same either way.
    /// </summary>
    public class MarkSetForm : HCollector.Controls.SkinForm
    {
        private GroupBox groupBox1;
        private CheckBox checkShowMark;
        private CheckBox checkShowHead;
        private TextBox textHead;
        private CheckBox checkShowCode;
        private CheckBox checkShowTime;
        private CheckBox checkShowDepth;
        private CheckBox checkShowCoordinate;
        private Label labelLineColor;
        private Label lineColor;
        private Label labelMarkColor;
        private Label markColor;
        private Button buttonFont;

        public MarkSetForm(bool isDF)
        {
            InitializeComponent();
            foreach (Control control in this.groupBox1.Controls)
            {
                control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            this.groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
        }

        private void MarkSetForm_Load(object sender, EventArgs e)
        {
            MarkParam mark = SounderConfig.MarkSet;
            checkShowMark.Checked = mark.IsShowMark;
            checkShowHead.Checked = mark.IsShowMarkHead;
            textHead.Text = mark.MarkHeadText;
            checkShowCode.Checked = mark.IsShowMarkCode;
            checkShowTime.Checked = mark.IsShowMarkTime;
            checkShowDepth.Checked = mark.IsShowMarkDepth;
            checkShowCoordinate.Checked = mark.IsShowMarkCoordinate;
            lineColor.BackColor = mark.MarkLineColor;
            markColor.BackColor = mark.MarkColor;
            // Attached after the load so that showing the stored values writes nothing back.
            foreach (CheckBox check in new CheckBox[] { checkShowMark, checkShowHead, checkShowCode, checkShowTime, checkShowDepth, checkShowCoordinate })
            {
                check.CheckedChanged += new EventHandler(this.check_CheckedChanged);
            }
            textHead.TextChanged += new EventHandler(this.textHead_TextChanged);
        }

        private void check_CheckedChanged(object sender, EventArgs e)
        {
            MarkParam mark = SounderConfig.MarkSet;
            if (sender == checkShowMark)
                mark.IsShowMark = checkShowMark.Checked;
            else if (sender == checkShowHead)
                mark.IsShowMarkHead = checkShowHead.Checked;
            else if (sender == checkShowCode)
                mark.IsShowMarkCode = checkShowCode.Checked;
            else if (sender == checkShowTime)
                mark.IsShowMarkTime = checkShowTime.Checked;
            else if (sender == checkShowDepth)
                mark.IsShowMarkDepth = checkShowDepth.Checked;
            else if (sender == checkShowCoordinate)
                mark.IsShowMarkCoordinate = checkShowCoordinate.Checked;
        }

        private void textHead_TextChanged(object sender, EventArgs e)
        {
            SounderConfig.MarkSet.MarkHeadText = textHead.Text;
        }

        private static Color ChooseColor(Color color)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.FullOpen = true;
                dialog.Color = color;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.Color : color;
            }
        }

        private void lineColor_Click(object sender, EventArgs e)
        {
            SounderConfig.MarkSet.MarkLineColor = ChooseColor(SounderConfig.MarkSet.MarkLineColor);
            lineColor.BackColor = SounderConfig.MarkSet.MarkLineColor;
        }

        private void markColor_Click(object sender, EventArgs e)
        {
            SounderConfig.MarkSet.MarkColor = ChooseColor(SounderConfig.MarkSet.MarkColor);
            markColor.BackColor = SounderConfig.MarkSet.MarkColor;
        }

        private void buttonFont_Click(object sender, EventArgs e)
        {
            using (FontDialog dialog = new FontDialog())
            {
                dialog.Font = SounderConfig.MarkSet.MarkTextFont;
                if (dialog.ShowDialog() == DialogResult.OK)
                    SounderConfig.MarkSet.MarkTextFont = dialog.Font;
            }
        }

        private static CheckBox NewCheck(string text, int x, int y)
        {
            CheckBox check = new CheckBox();
            check.Location = new Point(x, y);
            check.Size = new Size(150, 24);
            check.Text = text;
            return check;
        }

        private static Label NewLabel(string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Location = new Point(x, y);
            label.Size = new Size(width, 22);
            label.Text = text;
            return label;
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.checkShowMark = NewCheck("Show marks", 16, 24);
            this.checkShowHead = NewCheck("Heading text", 16, 56);
            this.textHead = new TextBox();
            this.checkShowCode = NewCheck("Mark number", 16, 88);
            this.checkShowTime = NewCheck("Time", 176, 88);
            this.checkShowDepth = NewCheck("Depth", 16, 120);
            this.checkShowCoordinate = NewCheck("Coordinates", 176, 120);
            this.labelLineColor = NewLabel("Line colour", 16, 158, 100);
            this.lineColor = NewLabel("", 120, 156, 50);
            this.labelMarkColor = NewLabel("Text colour", 190, 158, 90);
            this.markColor = NewLabel("", 284, 156, 50);
            this.buttonFont = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.textHead.Location = new Point(176, 56);
            this.textHead.Size = new Size(160, 23);
            this.lineColor.BorderStyle = BorderStyle.FixedSingle;
            this.lineColor.Cursor = Cursors.Hand;
            this.lineColor.Click += new EventHandler(this.lineColor_Click);
            this.markColor.BorderStyle = BorderStyle.FixedSingle;
            this.markColor.Cursor = Cursors.Hand;
            this.markColor.Click += new EventHandler(this.markColor_Click);
            this.buttonFont.Location = new Point(16, 192);
            this.buttonFont.Size = new Size(100, 28);
            this.buttonFont.Text = "Font...";
            this.buttonFont.Click += new EventHandler(this.buttonFont_Click);
            this.groupBox1.Controls.AddRange(new Control[] { this.checkShowMark, this.checkShowHead, this.textHead, this.checkShowCode,
                this.checkShowTime, this.checkShowDepth, this.checkShowCoordinate, this.labelLineColor, this.lineColor,
                this.labelMarkColor, this.markColor, this.buttonFont });
            this.groupBox1.Location = new Point(8, 8);
            this.groupBox1.Size = new Size(356, 236);
            this.groupBox1.Text = "Marks";
            this.ClientSize = new Size(380, 260);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.MarkSetForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
