/*
 * Lets the user set two gain parameters, a base level and a slope, with two sliders, and shows the
 * resulting gain-against-range curve. Each slider change is written straight into the sounder
 * configuration, on the low or high channel chosen at construction. The constructors seed ath and
 * ktvg, and callers may overwrite them through GainTVGB and GainTVGK before the form loads. Load
 * then computes the drawing scale and pushes those values into the sliders. Each slider's
 * ValueChanged handler copies the value back into its field, updates its label, repaints the
 * picture and stores the value; OK and Cancel only set the dialog result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SounderParams
{
	public class DFTVGForm : HCollector.Controls.SkinForm
	{
		private  IContainer components;

		private  Panel panel1;

		private  Button buttonCancle;

		private  Button buttonOK;

		private  Button button1;

		private  Label labelK;

		private  Label labelEK;

		private  Label labelB;

		private  Label labelEB;

		public  TrackBar trackBarh;

		public  TrackBar trackBarTVG;

		private  PictureBox pictureBox1;

		private  ImageList imageList1;

		/// <summary>
		/// Pixels per gain unit for the curve; it stays 1.0 until DFTVGForm_Load calls Getxs, so
		/// the curve only fits the picture after loading.
		/// </summary>
		private double xs = 1.0;

		/// <summary>
		/// When true, slider changes write GainTVGBH and GainTVGKH instead of the low-channel
		/// fields.
		/// </summary>
		private bool Ishighck;

		/// <summary>
		/// Base gain as the raw trackBarh value, 1..40; the +40 offset is added only when it is
		/// written to the configuration.
		/// </summary>
		private int ath;

		/// <summary>
		/// Slope as the raw trackBarTVG value, 1..8.
		/// </summary>
		private int ktvg;

		/// <summary>
		/// Reads or sets ath with no range check, slider update or repaint; a value set before the
		/// form loads reaches the slider and the configuration through DFTVGForm_Load.
		/// </summary>
		public int GainTVGB
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.ath;
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.ath = value;
			}
		}

		/// <summary>
		/// As GainTVGB, but for ktvg and trackBarTVG.
		/// </summary>
		public int GainTVGK
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.ktvg;
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.ktvg = value;
			}
		}

		/// <summary>
		/// Leaves Ishighck false, so this form edits the low channel. Theme colours reach only the
		/// panel's direct children, not controls nested deeper.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public DFTVGForm()
		{
			this.InitializeComponent();
			this.ath = 21;
			this.ktvg = 4;
			foreach (Control control in this.panel1.Controls)
			{
				control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
				control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
			}
			this.panel1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
			this.panel1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
		}

		/// <summary>
		/// Same setup as the parameterless constructor, with the channel chosen by isHigh.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public DFTVGForm(bool isHigh)
		{
			this.InitializeComponent();
			this.Ishighck = isHigh;
			this.ath = 21;
			this.ktvg = 4;
			foreach (Control control in this.panel1.Controls)
			{
				control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
				control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
			}
			this.panel1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
			this.panel1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void button1_Click(object obj, EventArgs e)
		{
			// The fields are reset first, so they hold the defaults even when a slider is already
			// at its default and raises no ValueChanged. The labels are set below for the same
			// reason.
			this.ath = 21;
			this.ktvg = 4;
			// Changed slider values raise ValueChanged, which writes the defaults to the device
			// settings.
			this.trackBarTVG.Value = 4;
			this.trackBarh.Value = 21;
			this.labelEK.Text = this.ath.ToString();
			this.labelK.Text = (this.ktvg * 5).ToString();
			this.pictureBox1.Invalidate();
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonOK_Click(object obj, EventArgs e)
		{
			// The device settings were written as the sliders moved. OK and Cancel only set the
			// result.
			this.DialogResult = DialogResult.OK;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonCancle_Click(object obj, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void DFTVGForm_Load(object obj, EventArgs e)
		{
			// The trackBarh designer value is 1, so this assignment raises ValueChanged, which
			// also writes the base gain. trackBarTVG starts at 4, so a ktvg of 4 raises no event.
			// Values outside 1..40 or 1..8 make TrackBar throw.
			this.xs = this.Getxs();
			this.trackBarh.Value = this.ath;
			this.trackBarTVG.Value = this.ktvg;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private double Getxs()
		{
			double maxRange = 300.0;
			double minRange = 10.0;
			// The scale is set so the whole range of possible curves fits the picture height. The
			// top is the highest slider values at 300: 10 + 40*2 + ln(30)*8*5 ≈ 226.05. The bottom
			// is the lowest values at 10: 10 + 1*2 + 0 = 12. So xs = Height / 214.05.
			double num = 10 + this.trackBarh.Maximum * 2 + Math.Log(maxRange / 10.0) * (double)this.trackBarTVG.Maximum * 5.0;
			double num2 = 10 + this.trackBarh.Minimum * 2 + Math.Log(minRange / 10.0) * (double)this.trackBarTVG.Minimum * 5.0;
			return (double)this.pictureBox1.Height / (num - num2);
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void pictureBox1_Paint(object obj, PaintEventArgs e)
		{
			// The curve is drawn into an off-screen bitmap whose untouched pixels stay
			// transparent, so the background cleared below shows through it.
			using (Bitmap bitmap = new Bitmap(this.pictureBox1.Width, this.pictureBox1.Height))
			{
				Graphics graphics = Graphics.FromImage(bitmap);
				using (SolidBrush solidBrush = new SolidBrush(HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor))
				{
					double num = 10 + this.trackBarh.Minimum * 2 + Math.Log(1.0) * (double)this.trackBarTVG.Minimum * 5.0;
					// i is both the pixel column and the range value, so ln(i/10) starts at 0 on
					// the left.
					for (int i = 10; i < 300; i++)
					{
						// Curve height above the floor of 12, scaled and flipped so larger gain
						// plots higher. For ath 21, ktvg 4 and i 100: 10 + 42 + ln(10)*20 - 12 ≈
						// 86.05.
						double num2 = (double)this.pictureBox1.Height - (10 + (double)(this.ath * 2) + Math.Log((double)i / 10.0) * (double)this.ktvg * 5.0 - num) * this.xs;
						// Draws one 1×1 dot per column from 10 to 299, and columns left of 10 stay
						// empty. The row is measured down from the top, so a zero curve height
						// lands on the bottom edge.
						graphics.FillRectangle(solidBrush, (float)i, (float)num2, 1f, 1f);
					}
				}
				graphics.Dispose();
				Graphics graphics2 = e.Graphics;
				graphics2.Clear(Color.White);
				// The result is a white backdrop for the Blue theme and gray for any other.
				if (HCollector.DataSturct.HiMaxSys.themestyle.Type == HCollector.Controls.ThemeStyle.ThemeStyleMode.Blue)
				{
					graphics2.Clear(Color.White);
				}
				else
				{
					graphics2.Clear(Color.Gray);
				}
				graphics2.DrawImage(bitmap, new Point(0, 0));
			}
		}

		/// <summary>
		/// Runs for user drags and for the Value assignments in DFTVGForm_Load and button1_Click.
		/// It does not run while InitializeComponent sets the designer value, because the handler
		/// is attached afterwards.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void trackBarTVG_ValueChanged(object obj, EventArgs e)
		{
			this.ktvg = this.trackBarTVG.Value;
			this.labelK.Text = (this.ktvg * 5).ToString();
			this.pictureBox1.Invalidate();
			// The parameterless constructor leaves this false, which selects the low channel.
			if (!this.Ishighck)
			{
				// The slope is stored raw, but it is shown and drawn times 5.
				QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0.GainTVGKL = (uint)this.ktvg;
			}
			else
			{
				QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0.GainTVGKH = (uint)this.ktvg;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void trackBarh_ValueChanged(object obj, EventArgs e)
		{
			this.ath = this.trackBarh.Value;
			this.labelEK.Text = this.ath.ToString();
			this.pictureBox1.Invalidate();
			if (!this.Ishighck)
			{
				// The device's base gain field is the slider value plus 40, so 1..40 becomes
				// 41..80.
				QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0.GainTVGBL = (uint)(this.ath + 40);
			}
			else
			{
				QUADATIA.TalsaTec.SounderCollection.SounderConfig.DFControlCMD0.GainTVGBH = (uint)(this.ath + 40);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// components holds the ImageList; the base Form disposes the child controls through
			// its Controls collection.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every ApplyResources key and control Name comes from GetResourceString by numeric id.
		/// Each slider's range and Value are set before its ValueChanged handler is attached, so
		/// the designer values fire no handler and write nothing to the configuration.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DFTVGForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonCancle = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.labelK = new System.Windows.Forms.Label();
			this.labelEK = new System.Windows.Forms.Label();
			this.labelB = new System.Windows.Forms.Label();
			this.labelEB = new System.Windows.Forms.Label();
			this.trackBarTVG = new System.Windows.Forms.TrackBar();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.trackBarh = new System.Windows.Forms.TrackBar();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel1.SuspendLayout();
			((ISupportInitialize)this.trackBarTVG).BeginInit();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			((ISupportInitialize)this.trackBarh).BeginInit();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(this.panel1, GetResourceString(16));
			this.panel1.Controls.Add(this.buttonCancle);
			this.panel1.Controls.Add(this.buttonOK);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.labelK);
			this.panel1.Controls.Add(this.labelEK);
			this.panel1.Controls.Add(this.labelB);
			this.panel1.Controls.Add(this.labelEB);
			this.panel1.Controls.Add(this.trackBarTVG);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.trackBarh);
			this.panel1.Name = GetResourceString(16);
			componentResourceManager.ApplyResources(this.buttonCancle, GetResourceString(2890));
			this.buttonCancle.Name = GetResourceString(2890);
			this.buttonCancle.UseVisualStyleBackColor = true;
			this.buttonCancle.Click += new EventHandler(this.buttonCancle_Click);
			componentResourceManager.ApplyResources(this.buttonOK, GetResourceString(2912));
			this.buttonOK.Name = GetResourceString(2912);
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			componentResourceManager.ApplyResources(this.button1, GetResourceString(2926));
			this.button1.Name = GetResourceString(2926);
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			componentResourceManager.ApplyResources(this.labelK, GetResourceString(2950));
			this.labelK.Name = GetResourceString(2950);
			componentResourceManager.ApplyResources(this.labelEK, GetResourceString(2966));
			this.labelEK.Name = GetResourceString(2966);
			componentResourceManager.ApplyResources(this.labelB, GetResourceString(80));
			this.labelB.Name = GetResourceString(80);
			componentResourceManager.ApplyResources(this.labelEB, GetResourceString(174));
			this.labelEB.Name = GetResourceString(174);
			componentResourceManager.ApplyResources(this.trackBarTVG, GetResourceString(2978));
			this.trackBarTVG.LargeChange = 1;
			this.trackBarTVG.Maximum = 8;
			this.trackBarTVG.Minimum = 1;
			this.trackBarTVG.Name = GetResourceString(2978);
			this.trackBarTVG.Value = 4;
			this.trackBarTVG.ValueChanged += new EventHandler(this.trackBarTVG_ValueChanged);
			componentResourceManager.ApplyResources(this.pictureBox1, GetResourceString(3004));
			this.pictureBox1.BackColor = Color.White;
			this.pictureBox1.Name = GetResourceString(3004);
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);
			componentResourceManager.ApplyResources(this.trackBarh, GetResourceString(3020));
			this.trackBarh.LargeChange = 1;
			this.trackBarh.Maximum = 40;
			this.trackBarh.Minimum = 1;
			this.trackBarh.Name = GetResourceString(3020);
			this.trackBarh.TickStyle = TickStyle.TopLeft;
			this.trackBarh.Value = 1;
			this.trackBarh.ValueChanged += new EventHandler(this.trackBarh_ValueChanged);
			this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
			componentResourceManager.ApplyResources(this.imageList1, GetResourceString(8244));
			this.imageList1.TransparentColor = Color.Transparent;
			componentResourceManager.ApplyResources(this, GetResourceString(636));
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = GetResourceString(8268);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new EventHandler(this.DFTVGForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((ISupportInitialize)this.trackBarTVG).EndInit();
			((ISupportInitialize)this.pictureBox1).EndInit();
			((ISupportInitialize)this.trackBarh).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Looks up text by numeric id in LocalizedText.LocalizedStrings; this form uses it for
		/// resource keys and control names.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetResourceString(int id)
		{
			return LocalizedText.LocalizedStrings.GetText(id);
		}
	}
}
