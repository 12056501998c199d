using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace SounderParams
{
    /// <summary>
    /// The TVG dialog of the single-frequency sounder (FormSounderSet, SounderSetForm): the caller sets the
    /// sliders' range, TVGValue (the slope, trackBarTVG) and ShallowGain (trackBarh), and reads them back
    /// after OK. The picture draws the gain curve over the range 10 to 300 the way DFTVGForm draws it.
    /// </summary>
    public class TVGForm : HCollector.Controls.SkinForm
    {
        public TrackBar trackBarh;
        public TrackBar trackBarTVG;
        private PictureBox pictureBox1;
        private Label labelB;
        private Label labelEB;
        private Label labelK;
        private Label labelEK;
        private Button buttonDefault;
        private Button buttonOK;
        private Button buttonCancel;

        public TVGForm()
        {
            InitializeComponent();
            TVGValue = 4;
            ShallowGain = 21;
            foreach (Control control in this.Controls)
            {
                control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
        }

        public int TVGValue { get; set; }

        public int ShallowGain { get; set; }

        private void TVGForm_Load(object sender, EventArgs e)
        {
            // A value outside a slider's range makes TrackBar throw, as in DFTVGForm.
            trackBarh.Value = ShallowGain;
            trackBarTVG.Value = TVGValue;
            ShowValues();
        }

        private void ShowValues()
        {
            labelEB.Text = ShallowGain.ToString();
            labelEK.Text = (TVGValue * 5).ToString();
            pictureBox1.Invalidate();
        }

        private void trackBarh_ValueChanged(object sender, EventArgs e)
        {
            ShallowGain = trackBarh.Value;
            ShowValues();
        }

        private void trackBarTVG_ValueChanged(object sender, EventArgs e)
        {
            TVGValue = trackBarTVG.Value;
            ShowValues();
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            trackBarh.Value = Math.Max(trackBarh.Minimum, Math.Min(trackBarh.Maximum, 21));
            trackBarTVG.Value = Math.Max(trackBarTVG.Minimum, Math.Min(trackBarTVG.Maximum, 4));
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // The highest and lowest curves the sliders allow fill the picture's height.
            double top = 10 + trackBarh.Maximum * 2 + Math.Log(30.0) * trackBarTVG.Maximum * 5.0;
            double bottom = 10 + trackBarh.Minimum * 2;
            double scale = pictureBox1.Height / (top - bottom);
            e.Graphics.Clear(Color.White);
            for (int i = 10; i < 300; i++)
            {
                double gain = 10 + ShallowGain * 2 + Math.Log(i / 10.0) * TVGValue * 5.0;
                e.Graphics.FillRectangle(Brushes.Black, i, (float)(pictureBox1.Height - (gain - bottom) * scale), 1f, 1f);
            }
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.labelB = new Label();
            this.trackBarh = new TrackBar();
            this.labelEB = new Label();
            this.labelK = new Label();
            this.trackBarTVG = new TrackBar();
            this.labelEK = new Label();
            this.buttonDefault = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.trackBarh).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.trackBarTVG).BeginInit();
            this.SuspendLayout();
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Size = new Size(310, 150);
            this.pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);
            this.labelB.Location = new Point(12, 178);
            this.labelB.Size = new Size(90, 20);
            this.labelB.Text = "Shallow gain";
            this.trackBarh.Location = new Point(105, 172);
            this.trackBarh.Size = new Size(220, 45);
            this.trackBarh.Minimum = 1;
            this.trackBarh.Maximum = 40;
            this.trackBarh.LargeChange = 1;
            this.trackBarh.Value = 21;
            this.trackBarh.ValueChanged += new EventHandler(this.trackBarh_ValueChanged);
            this.labelEB.Location = new Point(330, 178);
            this.labelEB.Size = new Size(40, 20);
            this.labelK.Location = new Point(12, 228);
            this.labelK.Size = new Size(90, 20);
            this.labelK.Text = "TVG";
            this.trackBarTVG.Location = new Point(105, 222);
            this.trackBarTVG.Size = new Size(220, 45);
            this.trackBarTVG.Minimum = 1;
            this.trackBarTVG.Maximum = 8;
            this.trackBarTVG.LargeChange = 1;
            this.trackBarTVG.Value = 4;
            this.trackBarTVG.ValueChanged += new EventHandler(this.trackBarTVG_ValueChanged);
            this.labelEK.Location = new Point(330, 228);
            this.labelEK.Size = new Size(40, 20);
            this.buttonDefault.Location = new Point(12, 275);
            this.buttonDefault.Size = new Size(90, 28);
            this.buttonDefault.Text = "Default";
            this.buttonDefault.Click += new EventHandler(this.buttonDefault_Click);
            this.buttonOK.Location = new Point(180, 275);
            this.buttonOK.Size = new Size(90, 28);
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonCancel.Location = new Point(280, 275);
            this.buttonCancel.Size = new Size(90, 28);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(384, 315);
            this.Controls.AddRange(new Control[] { this.pictureBox1, this.labelB, this.trackBarh, this.labelEB, this.labelK,
                this.trackBarTVG, this.labelEK, this.buttonDefault, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "TVG";
            this.Load += new EventHandler(this.TVGForm_Load);
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.trackBarh).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.trackBarTVG).EndInit();
            this.ResumeLayout(false);
        }
    }
}
