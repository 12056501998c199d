/*
 * Builds a borderless form, hidden from the taskbar, that shows two echo displays side by side
 * under a toolstrip. InitializeComponent creates every control. It nests each echo display with a
 * status panel of three group-boxed status labels, and applies resources using keys fetched
 * through GetResourceString. It also hooks the Load and FormClosed handlers. The Load handler then
 * resizes both echo boxes and spreads each panel's readout boxes across thirds of the width.
 */
#pragma warning disable
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using SounderCollection._1.Controls.NewLabel;
using SounderGraph._1.WaveImage;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderMain._1.DFForms
{
    public class DFSounderFormEx : SkinForm
    {
		private IContainer components;
		private ToolStrip toolStrip;
		private ToolStripButton toolStripButton1;
		private ToolStripButton toolStripButton2;
		private ToolStripButton toolStripButton3;
		private ToolStripButton toolStripButton4;
		private ToolStripButton toolStripButton5;
		private ToolStripButton toolStripButton6;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolStripButton7;
		private ToolStripButton toolStripButton8;
		private ToolStripButton toolStripButton9;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolStripButton10;
		private GroupBox echoGroupBox1;
		private EchoDisplay echoDisplay1;
		private Panel statusPanel1;
		private StautusLabel rightStatusLabel1;
		private StautusLabel middleStatusLabel1;
		private StautusLabel leftStatusLabel1;
		private GroupBox echoGroupBox2;
		private EchoDisplay echoDisplay2;
		private Panel statusPanel2;
		private StautusLabel rightStatusLabel2;
		private StautusLabel middleStatusLabel2;
		private StautusLabel leftStatusLabel2;
		private GroupBox leftGroupBox2;
		private GroupBox leftGroupBox1;
		private GroupBox rightGroupBox1;
		private GroupBox middleGroupBox1;
		private GroupBox middleGroupBox2;
		private GroupBox rightGroupBox2;

		/// <summary>
		/// The control fields are assigned only inside InitializeComponent, so it must run before
		/// any other member touches them.
		/// </summary>
		public DFSounderFormEx()
		{
			this.InitializeComponent();
		}

        /// <summary>
        /// Both echo boxes get half the form's width and the height left below the toolstrip. For
        /// example, a 1001 by 700 form with a 25-pixel strip gives each box 500 by 675, and the odd
        /// pixel is dropped.
        /// </summary>
        private void DFSounderFormEx_Load(object sender, EventArgs e)
        {
			this.echoGroupBox2.Size = new Size(base.Width / 2, base.Height - this.toolStrip.Height);
			this.echoGroupBox1.Size = new Size(base.Width / 2, base.Height - this.toolStrip.Height);
			this.leftGroupBox2.Location = new Point(0, 0);
			// Both readout rows are placed from echoGroupBox2's width. This works only while the
			// two boxes are sized equally, as the lines above make them.
			this.middleGroupBox2.Location = new Point(this.echoGroupBox2.Width / 3, 0);
			// Integer division happens before the multiply, so a 500-wide box gives 166 * 2 = 332,
			// not 333.
			this.rightGroupBox2.Location = new Point(this.echoGroupBox2.Width / 3 * 2, 0);
			this.leftGroupBox1.Location = new Point(0, 0);
			this.middleGroupBox1.Location = new Point(this.echoGroupBox2.Width / 3, 0);
			this.rightGroupBox1.Location = new Point(this.echoGroupBox2.Width / 3 * 2, 0);
        }

        private void DFSounderFormEx_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
			// The components container is only created when the designer adds non-control
			// components, so it can be null here.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
        }

		/// <summary>
		/// The same id feeds both a control's resource key and its Name, so the two stay equal. The
		/// cast throws if the lookup returns a non-string object.
		/// </summary>
		private static string GetResourceString(int id)
		{
			return (string)global::ResourceKeys.ResourceStrings.Get(id);
		}

		/// <summary>
		/// Layout is suspended on each container before any property is set and resumed only after
		/// all controls are added and the handlers hooked. Each EchoDisplay's settings sit between
		/// BeginInit and EndInit, so layout never runs on half-set values.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DFSounderFormEx));
			this.toolStrip = new ToolStrip();
			this.toolStripButton1 = new ToolStripButton();
			this.toolStripButton2 = new ToolStripButton();
			this.toolStripButton3 = new ToolStripButton();
			this.toolStripButton4 = new ToolStripButton();
			this.toolStripButton5 = new ToolStripButton();
			this.toolStripButton6 = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolStripButton7 = new ToolStripButton();
			this.toolStripButton8 = new ToolStripButton();
			this.toolStripButton9 = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolStripButton10 = new ToolStripButton();
			this.echoGroupBox1 = new GroupBox();
			this.echoDisplay1 = new EchoDisplay();
			this.statusPanel1 = new Panel();
			this.middleGroupBox1 = new GroupBox();
			this.middleStatusLabel1 = new StautusLabel();
			this.leftGroupBox1 = new GroupBox();
			this.leftStatusLabel1 = new StautusLabel();
			this.rightGroupBox1 = new GroupBox();
			this.rightStatusLabel1 = new StautusLabel();
			this.echoGroupBox2 = new GroupBox();
			this.echoDisplay2 = new EchoDisplay();
			this.statusPanel2 = new Panel();
			this.middleGroupBox2 = new GroupBox();
			this.middleStatusLabel2 = new StautusLabel();
			this.leftGroupBox2 = new GroupBox();
			this.leftStatusLabel2 = new StautusLabel();
			this.rightGroupBox2 = new GroupBox();
			this.rightStatusLabel2 = new StautusLabel();
			this.toolStrip.SuspendLayout();
			this.echoGroupBox1.SuspendLayout();
			((ISupportInitialize)this.echoDisplay1).BeginInit();
			this.statusPanel1.SuspendLayout();
			this.middleGroupBox1.SuspendLayout();
			this.leftGroupBox1.SuspendLayout();
			this.rightGroupBox1.SuspendLayout();
			this.echoGroupBox2.SuspendLayout();
			((ISupportInitialize)this.echoDisplay2).BeginInit();
			this.statusPanel2.SuspendLayout();
			this.middleGroupBox2.SuspendLayout();
			this.leftGroupBox2.SuspendLayout();
			this.rightGroupBox2.SuspendLayout();
			base.SuspendLayout();
			// toolStrip
			resources.ApplyResources(this.toolStrip, GetResourceString(5286));
			this.toolStrip.BackColor = SystemColors.ControlDark;
			this.toolStrip.Items.AddRange(new ToolStripItem[]
			{
				this.toolStripButton1,
				this.toolStripButton2,
				this.toolStripButton3,
				this.toolStripButton4,
				this.toolStripButton5,
				this.toolStripButton6,
				this.toolStripSeparator1,
				this.toolStripButton7,
				this.toolStripButton8,
				this.toolStripButton9,
				this.toolStripSeparator2,
				this.toolStripButton10
			});
			this.toolStrip.Name = GetResourceString(5286);
			// toolStripButton1
			resources.ApplyResources(this.toolStripButton1, GetResourceString(5308));
			this.toolStripButton1.ForeColor = Color.White;
			this.toolStripButton1.Name = GetResourceString(5308);
			// toolStripButton2
			resources.ApplyResources(this.toolStripButton2, GetResourceString(5340));
			this.toolStripButton2.ForeColor = Color.White;
			this.toolStripButton2.Name = GetResourceString(5340);
			// toolStripButton3
			resources.ApplyResources(this.toolStripButton3, GetResourceString(5376));
			this.toolStripButton3.ForeColor = Color.White;
			this.toolStripButton3.Name = GetResourceString(5376);
			// toolStripButton4
			resources.ApplyResources(this.toolStripButton4, GetResourceString(5414));
			this.toolStripButton4.ForeColor = Color.White;
			this.toolStripButton4.Name = GetResourceString(5414);
			// toolStripButton5
			resources.ApplyResources(this.toolStripButton5, GetResourceString(5452));
			this.toolStripButton5.ForeColor = Color.White;
			this.toolStripButton5.Name = GetResourceString(5452);
			// toolStripButton6
			resources.ApplyResources(this.toolStripButton6, GetResourceString(5490));
			this.toolStripButton6.ForeColor = Color.White;
			this.toolStripButton6.Name = GetResourceString(5490);
			// toolStripSeparator1
			this.toolStripSeparator1.Name = GetResourceString(5534);
			resources.ApplyResources(this.toolStripSeparator1, GetResourceString(5534));
			// toolStripButton7
			resources.ApplyResources(this.toolStripButton7, GetResourceString(5576));
			this.toolStripButton7.ForeColor = Color.White;
			this.toolStripButton7.Name = GetResourceString(5576);
			// toolStripButton8
			resources.ApplyResources(this.toolStripButton8, GetResourceString(5616));
			this.toolStripButton8.ForeColor = Color.White;
			this.toolStripButton8.Name = GetResourceString(5616);
			// toolStripButton9
			resources.ApplyResources(this.toolStripButton9, GetResourceString(5652));
			this.toolStripButton9.ForeColor = Color.White;
			this.toolStripButton9.Name = GetResourceString(5652);
			// toolStripSeparator2
			this.toolStripSeparator2.Name = GetResourceString(5696);
			resources.ApplyResources(this.toolStripSeparator2, GetResourceString(5696));
			// toolStripButton10
			resources.ApplyResources(this.toolStripButton10, GetResourceString(5738));
			this.toolStripButton10.ForeColor = Color.White;
			this.toolStripButton10.Name = GetResourceString(5738);
			// echoGroupBox1
			this.echoGroupBox1.Controls.Add(this.echoDisplay1);
			this.echoGroupBox1.Controls.Add(this.statusPanel1);
			resources.ApplyResources(this.echoGroupBox1, GetResourceString(1598));
			this.echoGroupBox1.Name = GetResourceString(1598);
			this.echoGroupBox1.TabStop = false;
			// echoDisplay1
			this.echoDisplay1.BackMapColorRuler = Color.White;
			this.echoDisplay1.BackMapColorWave = Color.White;
			this.echoDisplay1.BottomLineColor = Color.Black;
			this.echoDisplay1.BottomLineEnable = true;
			this.echoDisplay1.BottomLineOtherColor = Color.Orange;
			this.echoDisplay1.BottomLineOtherEnable = false;
			resources.ApplyResources(this.echoDisplay1, GetResourceString(1646));
			this.echoDisplay1.DraftLineColor = Color.Brown;
			this.echoDisplay1.DraftLineEnable = false;
			this.echoDisplay1.FrameDirection = WaveFrameDirection.ToLeft;
			this.echoDisplay1.FrameSpeed = 1;
			this.echoDisplay1.FrameWidth = 1;
			this.echoDisplay1.HeaveLineColor = Color.DarkGreen;
			this.echoDisplay1.HeaveLineEnable = false;
			this.echoDisplay1.MarkColor = Color.LightBlue;
			this.echoDisplay1.MarkEnable = false;
			this.echoDisplay1.MarkFont = null;
			this.echoDisplay1.Name = GetResourceString(1646);
			this.echoDisplay1.RectLayerRuler = new Rectangle(480, 0, 40, 0);
			this.echoDisplay1.RectLayerWave = new Rectangle(0, 0, 480, 0);
			this.echoDisplay1.RulerGridLineColor = Color.Red;
			this.echoDisplay1.RulerGridLineEnable = false;
			this.echoDisplay1.RulerScaleColor = Color.Black;
			this.echoDisplay1.RulerTextColor = Color.Black;
			this.echoDisplay1.RulerUnit = Unit.Meter;
			this.echoDisplay1.ShowRuler = true;
			this.echoDisplay1.TabStop = false;
			this.echoDisplay1.TrackGateLineColor = Color.Gray;
			this.echoDisplay1.TrackGateLineEnable = false;
			this.echoDisplay1.WaveColorList = new Color[]
			{
				Color.Red
			};
			this.echoDisplay1.WaveLineColor = Color.Empty;
			this.echoDisplay1.WaveLineEnable = false;
			// statusPanel1
			this.statusPanel1.Controls.Add(this.middleGroupBox1);
			this.statusPanel1.Controls.Add(this.leftGroupBox1);
			this.statusPanel1.Controls.Add(this.rightGroupBox1);
			resources.ApplyResources(this.statusPanel1, GetResourceString(5776));
			this.statusPanel1.Name = GetResourceString(5776);
			// middleGroupBox1
			this.middleGroupBox1.Controls.Add(this.middleStatusLabel1);
			resources.ApplyResources(this.middleGroupBox1, GetResourceString(5792));
			this.middleGroupBox1.Name = GetResourceString(5792);
			this.middleGroupBox1.TabStop = false;
			// middleStatusLabel1
			this.middleStatusLabel1.CapText = GetResourceString(1032);
			this.middleStatusLabel1.EnableStatusLabel = true;
			resources.ApplyResources(this.middleStatusLabel1, GetResourceString(1746));
			this.middleStatusLabel1.IsAuto = true;
			this.middleStatusLabel1.MaxValue = 63.0;
			this.middleStatusLabel1.MinValue = 1.0;
			this.middleStatusLabel1.Name = GetResourceString(1746);
			this.middleStatusLabel1.Tag = GetResourceString(906);
			this.middleStatusLabel1.ToolTipText = GetResourceString(1032);
			this.middleStatusLabel1.Value = 1.0;
			// leftGroupBox1
			this.leftGroupBox1.Controls.Add(this.leftStatusLabel1);
			resources.ApplyResources(this.leftGroupBox1, GetResourceString(5814));
			this.leftGroupBox1.Name = GetResourceString(5814);
			this.leftGroupBox1.TabStop = false;
			// leftStatusLabel1
			this.leftStatusLabel1.CapText = GetResourceString(1078);
			this.leftStatusLabel1.EnableStatusLabel = true;
			resources.ApplyResources(this.leftStatusLabel1, GetResourceString(1780));
			this.leftStatusLabel1.IsAuto = true;
			this.leftStatusLabel1.MaxValue = 15.0;
			this.leftStatusLabel1.MinValue = 1.0;
			this.leftStatusLabel1.Name = GetResourceString(1780);
			this.leftStatusLabel1.Tag = GetResourceString(906);
			this.leftStatusLabel1.ToolTipText = GetResourceString(1078);
			this.leftStatusLabel1.Value = 1.0;
			// rightGroupBox1
			this.rightGroupBox1.Controls.Add(this.rightStatusLabel1);
			resources.ApplyResources(this.rightGroupBox1, GetResourceString(5836));
			this.rightGroupBox1.Name = GetResourceString(5836);
			this.rightGroupBox1.TabStop = false;
			// rightStatusLabel1
			this.rightStatusLabel1.CapText = GetResourceString(976);
			this.rightStatusLabel1.EnableStatusLabel = true;
			resources.ApplyResources(this.rightStatusLabel1, GetResourceString(1702));
			this.rightStatusLabel1.IsAuto = true;
			this.rightStatusLabel1.MaxValue = 10.0;
			this.rightStatusLabel1.MinValue = 1.0;
			this.rightStatusLabel1.Name = GetResourceString(1702);
			this.rightStatusLabel1.Tag = GetResourceString(906);
			this.rightStatusLabel1.ToolTipText = GetResourceString(976);
			this.rightStatusLabel1.Value = 1.0;
			// echoGroupBox2
			this.echoGroupBox2.Controls.Add(this.echoDisplay2);
			this.echoGroupBox2.Controls.Add(this.statusPanel2);
			resources.ApplyResources(this.echoGroupBox2, GetResourceString(856));
			this.echoGroupBox2.Name = GetResourceString(856);
			this.echoGroupBox2.TabStop = false;
			// echoDisplay2
			this.echoDisplay2.BackMapColorRuler = Color.White;
			this.echoDisplay2.BackMapColorWave = Color.White;
			this.echoDisplay2.BottomLineColor = Color.Black;
			this.echoDisplay2.BottomLineEnable = true;
			this.echoDisplay2.BottomLineOtherColor = Color.Orange;
			this.echoDisplay2.BottomLineOtherEnable = false;
			resources.ApplyResources(this.echoDisplay2, GetResourceString(918));
			this.echoDisplay2.DraftLineColor = Color.Brown;
			this.echoDisplay2.DraftLineEnable = false;
			this.echoDisplay2.FrameDirection = WaveFrameDirection.ToLeft;
			this.echoDisplay2.FrameSpeed = 1;
			this.echoDisplay2.FrameWidth = 1;
			this.echoDisplay2.HeaveLineColor = Color.DarkGreen;
			this.echoDisplay2.HeaveLineEnable = false;
			this.echoDisplay2.MarkColor = Color.LightBlue;
			this.echoDisplay2.MarkEnable = false;
			this.echoDisplay2.MarkFont = null;
			this.echoDisplay2.Name = GetResourceString(918);
			this.echoDisplay2.RectLayerRuler = new Rectangle(444, 0, 40, 569);
			this.echoDisplay2.RectLayerWave = new Rectangle(0, 0, 444, 569);
			this.echoDisplay2.RulerGridLineColor = Color.Red;
			this.echoDisplay2.RulerGridLineEnable = false;
			this.echoDisplay2.RulerScaleColor = Color.Black;
			this.echoDisplay2.RulerTextColor = Color.Black;
			this.echoDisplay2.RulerUnit = Unit.Meter;
			this.echoDisplay2.ShowRuler = true;
			this.echoDisplay2.TabStop = false;
			this.echoDisplay2.TrackGateLineColor = Color.Gray;
			this.echoDisplay2.TrackGateLineEnable = false;
			this.echoDisplay2.WaveColorList = new Color[]
			{
				Color.Red
			};
			this.echoDisplay2.WaveLineColor = Color.Empty;
			this.echoDisplay2.WaveLineEnable = false;
			// statusPanel2
			this.statusPanel2.Controls.Add(this.middleGroupBox2);
			this.statusPanel2.Controls.Add(this.leftGroupBox2);
			this.statusPanel2.Controls.Add(this.rightGroupBox2);
			resources.ApplyResources(this.statusPanel2, GetResourceString(952));
			this.statusPanel2.Name = GetResourceString(952);
			// middleGroupBox2
			this.middleGroupBox2.Controls.Add(this.middleStatusLabel2);
			resources.ApplyResources(this.middleGroupBox2, GetResourceString(5858));
			this.middleGroupBox2.Name = GetResourceString(5858);
			this.middleGroupBox2.TabStop = false;
			// middleStatusLabel2
			this.middleStatusLabel2.CapText = GetResourceString(1032);
			this.middleStatusLabel2.EnableStatusLabel = true;
			resources.ApplyResources(this.middleStatusLabel2, GetResourceString(1044));
			this.middleStatusLabel2.IsAuto = true;
			this.middleStatusLabel2.MaxValue = 63.0;
			this.middleStatusLabel2.MinValue = 1.0;
			this.middleStatusLabel2.Name = GetResourceString(1044);
			this.middleStatusLabel2.Tag = GetResourceString(906);
			this.middleStatusLabel2.ToolTipText = GetResourceString(1032);
			this.middleStatusLabel2.Value = 1.0;
			// leftGroupBox2
			this.leftGroupBox2.Controls.Add(this.leftStatusLabel2);
			resources.ApplyResources(this.leftGroupBox2, GetResourceString(5880));
			this.leftGroupBox2.Name = GetResourceString(5880);
			this.leftGroupBox2.TabStop = false;
			// leftStatusLabel2
			this.leftStatusLabel2.CapText = GetResourceString(1078);
			this.leftStatusLabel2.EnableStatusLabel = true;
			resources.ApplyResources(this.leftStatusLabel2, GetResourceString(1090));
			this.leftStatusLabel2.IsAuto = true;
			this.leftStatusLabel2.MaxValue = 15.0;
			this.leftStatusLabel2.MinValue = 1.0;
			this.leftStatusLabel2.Name = GetResourceString(1090);
			this.leftStatusLabel2.Tag = GetResourceString(906);
			this.leftStatusLabel2.ToolTipText = GetResourceString(1078);
			this.leftStatusLabel2.Value = 1.0;
			// rightGroupBox2
			this.rightGroupBox2.Controls.Add(this.rightStatusLabel2);
			resources.ApplyResources(this.rightGroupBox2, GetResourceString(5902));
			this.rightGroupBox2.Name = GetResourceString(5902);
			this.rightGroupBox2.TabStop = false;
			// rightStatusLabel2
			this.rightStatusLabel2.CapText = GetResourceString(976);
			this.rightStatusLabel2.EnableStatusLabel = true;
			resources.ApplyResources(this.rightStatusLabel2, GetResourceString(988));
			this.rightStatusLabel2.IsAuto = true;
			this.rightStatusLabel2.MaxValue = 10.0;
			this.rightStatusLabel2.MinValue = 1.0;
			this.rightStatusLabel2.Name = GetResourceString(988);
			this.rightStatusLabel2.Tag = GetResourceString(906);
			this.rightStatusLabel2.ToolTipText = GetResourceString(976);
			this.rightStatusLabel2.Value = 1.0;
			// DFSounderFormEx
			resources.ApplyResources(this, GetResourceString(1816));
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = SystemColors.Control;
			base.Controls.Add(this.echoGroupBox1);
			base.Controls.Add(this.toolStrip);
			base.Controls.Add(this.echoGroupBox2);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = GetResourceString(5924);
			base.ShowInTaskbar = false;
			base.FormClosed += new FormClosedEventHandler(this.DFSounderFormEx_FormClosed);
			base.Load += new EventHandler(this.DFSounderFormEx_Load);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.echoGroupBox1.ResumeLayout(false);
			((ISupportInitialize)this.echoDisplay1).EndInit();
			this.statusPanel1.ResumeLayout(false);
			this.middleGroupBox1.ResumeLayout(false);
			this.leftGroupBox1.ResumeLayout(false);
			this.rightGroupBox1.ResumeLayout(false);
			this.echoGroupBox2.ResumeLayout(false);
			((ISupportInitialize)this.echoDisplay2).EndInit();
			this.statusPanel2.ResumeLayout(false);
			this.middleGroupBox2.ResumeLayout(false);
			this.leftGroupBox2.ResumeLayout(false);
			this.rightGroupBox2.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
