/*
 * A borderless, skinned form with a toolbar above two side-by-side halves, each holding an echo
 * display and a panel of three group boxes with one status label apiece. InitializeComponent
 * builds and nests the controls, then names each one and applies its localized resources through
 * GetResourceText ids. The Load handler then sizes the two halves from the form size and spaces
 * the group boxes across each panel in thirds.
 */
namespace SounderMain._1.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SounderFormEx : HCollector.Controls.SkinForm
    {
        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton toolBtn_SurveyStart;
        private ToolStripButton toolBtn_SurveyEnd;
        private ToolStripButton toolBtn_Test;
        private ToolStripButton toolBtn_echoBottom;
        private ToolStripButton toolBtn_echoCenter;
        private ToolStripButton toolStripButton_About;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolBtn_backup;
        private ToolStripButton toolStripButton_Setting;
        private ToolStripButton toolBtn_SetTime;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tbserialport;
        private GroupBox groupBox_depth;
        /// <summary>
        /// InitializeComponent gives this display a 480-wide wave layer at x 0 and a 40-wide ruler
        /// layer at x 480, so the ruler sits to the right of the wave, spanning 480 to 520.
        /// </summary>
        private SounderGraph._1.WaveImage.EchoDisplay ehDisplay_depth;
        private Panel panel_depth;
        /// <summary>
        /// The six status labels come in three pairs, one label of each pair per half, sharing
        /// caption ids and ranges: 1 to 63, 1 to 15 and 1 to 10, all starting at 1.
        /// </summary>
        private SounderCollection._1.Controls.NewLabel.StautusLabel CardpingName;
        private SounderCollection._1.Controls.NewLabel.StautusLabel lbTime;
        private SounderCollection._1.Controls.NewLabel.StautusLabel lbSpeed;
        private GroupBox groupBox_layout;
        /// <summary>
        /// The layout display uses a 444-wide wave layer and a 40-wide ruler layer at x 444, both
        /// 569 high.
        /// </summary>
        private SounderGraph._1.WaveImage.EchoDisplay ehDisplay_Layout;
        private Panel panel_Lout;
        private SounderCollection._1.Controls.NewLabel.StautusLabel CardButtom;
        private SounderCollection._1.Controls.NewLabel.StautusLabel labelCard;
        private SounderCollection._1.Controls.NewLabel.StautusLabel lbOther;
        private GroupBox groupBox_depthCount;
        private GroupBox groupBox_layoutCount;
        private GroupBox groupBox_LayoutLine;
        private GroupBox groupBox_tvgLine;
        private GroupBox groupBox_depthLine;
        private GroupBox groupBox_depLines;

        public SounderFormEx()
        {
            // Must run before Load, which reads toolStrip1 and the group boxes created here.
            InitializeComponent();
        }

        /// <summary>
        /// Sizes are set only once, at load, so later changes to the form size do not resize the
        /// two echo panels.
        /// </summary>
        private void SounderFormEx_Load(object sender, EventArgs e)
        {
            // Integer division, so for an odd width one pixel is left over. For example, a width
            // of 1025 gives two halves of 512.
            int halfWidth = this.Width / 2;
            // The panels take the full height below the toolbar.
            int height = this.Height - this.toolStrip1.Height;
            this.groupBox_layout.Size = new Size(halfWidth, height);
            this.groupBox_depth.Size = new Size(halfWidth, height);

            // Both rows use the layout group's width, so the two rows line up only while both
            // halves stay the same width. For example, 512 / 3 = 170 gives offsets 0, 170 and 340.
            int third = this.groupBox_layout.Width / 3;
            // These locations are relative to each box's parent panel, not to the form.
            this.groupBox_depthCount.Location = new Point(0, 0);
            // The three boxes placed here are children of panel_Lout inside groupBox_layout, while
            // the next three sit in panel_depth inside groupBox_depth.
            this.groupBox_depthLine.Location = new Point(third, 0);
            this.groupBox_depLines.Location = new Point(third * 2, 0);
            this.groupBox_layoutCount.Location = new Point(0, 0);
            this.groupBox_tvgLine.Location = new Point(third, 0);
            this.groupBox_LayoutLine.Location = new Point(third * 2, 0);
        }

        private void SounderFormEx_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only if it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs whether or not disposing is set.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each id maps to a resource key. The same key is used both for a control's Name and for
        /// the ApplyResources lookup, so the two must stay in step.
        /// </summary>
        private static string GetResourceText(int id)
        {
            return (string)ResourceKeys.ResourceStrings.Get(id);
        }

        /// <summary>
        /// Layout is suspended on every container and both displays are held in BeginInit while
        /// properties are set, then resumed in one pass at the end, so no layout runs on a
        /// half-built tree.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SounderFormEx));
            this.toolStrip1 = new ToolStrip();
            this.toolBtn_SurveyStart = new ToolStripButton();
            this.toolBtn_SurveyEnd = new ToolStripButton();
            this.toolBtn_Test = new ToolStripButton();
            this.toolBtn_echoBottom = new ToolStripButton();
            this.toolBtn_echoCenter = new ToolStripButton();
            this.toolStripButton_About = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolBtn_backup = new ToolStripButton();
            this.toolStripButton_Setting = new ToolStripButton();
            this.toolBtn_SetTime = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tbserialport = new ToolStripButton();
            this.groupBox_depth = new GroupBox();
            this.ehDisplay_depth = new SounderGraph._1.WaveImage.EchoDisplay();
            this.panel_depth = new Panel();
            this.groupBox_tvgLine = new GroupBox();
            this.lbTime = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this.groupBox_layoutCount = new GroupBox();
            this.lbSpeed = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this.groupBox_LayoutLine = new GroupBox();
            this.CardpingName = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this.groupBox_layout = new GroupBox();
            this.ehDisplay_Layout = new SounderGraph._1.WaveImage.EchoDisplay();
            this.panel_Lout = new Panel();
            this.groupBox_depthLine = new GroupBox();
            this.labelCard = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this.groupBox_depthCount = new GroupBox();
            this.lbOther = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this.groupBox_depLines = new GroupBox();
            this.CardButtom = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this.toolStrip1.SuspendLayout();
            this.groupBox_depth.SuspendLayout();
            ((ISupportInitialize)this.ehDisplay_depth).BeginInit();
            this.panel_depth.SuspendLayout();
            this.groupBox_tvgLine.SuspendLayout();
            this.groupBox_layoutCount.SuspendLayout();
            this.groupBox_LayoutLine.SuspendLayout();
            this.groupBox_layout.SuspendLayout();
            ((ISupportInitialize)this.ehDisplay_Layout).BeginInit();
            this.panel_Lout.SuspendLayout();
            this.groupBox_depthLine.SuspendLayout();
            this.groupBox_depthCount.SuspendLayout();
            this.groupBox_depLines.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStrip1
            //
            resources.ApplyResources(this.toolStrip1, GetResourceText(5286));
            this.toolStrip1.BackColor = SystemColors.ControlDark;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolBtn_SurveyStart,
                this.toolBtn_SurveyEnd,
                this.toolBtn_Test,
                this.toolBtn_echoBottom,
                this.toolBtn_echoCenter,
                this.toolStripButton_About,
                this.toolStripSeparator1,
                this.toolBtn_backup,
                this.toolStripButton_Setting,
                this.toolBtn_SetTime,
                this.toolStripSeparator2,
                this.tbserialport});
            this.toolStrip1.Name = GetResourceText(5286);
            //
            // toolBtn_SurveyStart
            //
            resources.ApplyResources(this.toolBtn_SurveyStart, GetResourceText(5308));
            this.toolBtn_SurveyStart.ForeColor = Color.White;
            this.toolBtn_SurveyStart.Name = GetResourceText(5308);
            //
            // toolBtn_SurveyEnd
            //
            resources.ApplyResources(this.toolBtn_SurveyEnd, GetResourceText(5340));
            this.toolBtn_SurveyEnd.ForeColor = Color.White;
            this.toolBtn_SurveyEnd.Name = GetResourceText(5340);
            //
            // toolBtn_Test
            //
            resources.ApplyResources(this.toolBtn_Test, GetResourceText(5376));
            this.toolBtn_Test.ForeColor = Color.White;
            this.toolBtn_Test.Name = GetResourceText(5376);
            //
            // toolBtn_echoBottom
            //
            resources.ApplyResources(this.toolBtn_echoBottom, GetResourceText(5414));
            this.toolBtn_echoBottom.ForeColor = Color.White;
            this.toolBtn_echoBottom.Name = GetResourceText(5414);
            //
            // toolBtn_echoCenter
            //
            resources.ApplyResources(this.toolBtn_echoCenter, GetResourceText(5452));
            this.toolBtn_echoCenter.ForeColor = Color.White;
            this.toolBtn_echoCenter.Name = GetResourceText(5452);
            //
            // toolStripButton_About
            //
            resources.ApplyResources(this.toolStripButton_About, GetResourceText(5490));
            this.toolStripButton_About.ForeColor = Color.White;
            this.toolStripButton_About.Name = GetResourceText(5490);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = GetResourceText(5534);
            resources.ApplyResources(this.toolStripSeparator1, GetResourceText(5534));
            //
            // toolBtn_backup
            //
            resources.ApplyResources(this.toolBtn_backup, GetResourceText(5576));
            this.toolBtn_backup.ForeColor = Color.White;
            this.toolBtn_backup.Name = GetResourceText(5576);
            //
            // toolStripButton_Setting
            //
            resources.ApplyResources(this.toolStripButton_Setting, GetResourceText(5616));
            this.toolStripButton_Setting.ForeColor = Color.White;
            this.toolStripButton_Setting.Name = GetResourceText(5616);
            //
            // toolBtn_SetTime
            //
            resources.ApplyResources(this.toolBtn_SetTime, GetResourceText(5652));
            this.toolBtn_SetTime.ForeColor = Color.White;
            this.toolBtn_SetTime.Name = GetResourceText(5652);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = GetResourceText(5696);
            resources.ApplyResources(this.toolStripSeparator2, GetResourceText(5696));
            //
            // tbserialport
            //
            resources.ApplyResources(this.tbserialport, GetResourceText(5738));
            this.tbserialport.ForeColor = Color.White;
            this.tbserialport.Name = GetResourceText(5738);
            //
            // groupBox_depth
            //
            this.groupBox_depth.Controls.Add(this.ehDisplay_depth);
            this.groupBox_depth.Controls.Add(this.panel_depth);
            resources.ApplyResources(this.groupBox_depth, GetResourceText(1598));
            this.groupBox_depth.Name = GetResourceText(1598);
            this.groupBox_depth.TabStop = false;
            //
            // ehDisplay_depth
            //
            this.ehDisplay_depth.BackMapColorRuler = Color.White;
            this.ehDisplay_depth.BackMapColorWave = Color.White;
            this.ehDisplay_depth.BottomLineColor = Color.Black;
            this.ehDisplay_depth.BottomLineEnable = true;
            this.ehDisplay_depth.BottomLineOtherColor = Color.Orange;
            this.ehDisplay_depth.BottomLineOtherEnable = false;
            resources.ApplyResources(this.ehDisplay_depth, GetResourceText(1646));
            this.ehDisplay_depth.DraftLineColor = Color.Brown;
            this.ehDisplay_depth.DraftLineEnable = false;
            this.ehDisplay_depth.FrameDirection = SounderGraph._1.WaveImage.WaveFrameDirection.ToLeft;
            this.ehDisplay_depth.FrameSpeed = 1;
            this.ehDisplay_depth.FrameWidth = 1;
            this.ehDisplay_depth.HeaveLineColor = Color.DarkGreen;
            this.ehDisplay_depth.HeaveLineEnable = false;
            this.ehDisplay_depth.MarkColor = Color.LightBlue;
            this.ehDisplay_depth.MarkEnable = false;
            this.ehDisplay_depth.MarkFont = null;
            this.ehDisplay_depth.Name = GetResourceText(1646);
            this.ehDisplay_depth.RectLayerRuler = new Rectangle(480, 0, 40, 263);
            this.ehDisplay_depth.RectLayerWave = new Rectangle(0, 0, 480, 263);
            this.ehDisplay_depth.RulerGridLineColor = Color.Red;
            this.ehDisplay_depth.RulerGridLineEnable = false;
            this.ehDisplay_depth.RulerScaleColor = Color.Black;
            this.ehDisplay_depth.RulerTextColor = Color.Black;
            this.ehDisplay_depth.RulerUnit = QUADATIA.TalsaTec.SounderCollection.Unit.Meter;
            this.ehDisplay_depth.ShowRuler = true;
            this.ehDisplay_depth.TabStop = false;
            this.ehDisplay_depth.TrackGateLineColor = Color.Gray;
            this.ehDisplay_depth.TrackGateLineEnable = false;
            this.ehDisplay_depth.WaveColorList = new Color[] { Color.Red };
            this.ehDisplay_depth.WaveLineColor = Color.Empty;
            this.ehDisplay_depth.WaveLineEnable = false;
            //
            // panel_depth
            //
            this.panel_depth.Controls.Add(this.groupBox_tvgLine);
            this.panel_depth.Controls.Add(this.groupBox_layoutCount);
            this.panel_depth.Controls.Add(this.groupBox_LayoutLine);
            resources.ApplyResources(this.panel_depth, GetResourceText(5776));
            this.panel_depth.Name = GetResourceText(5776);
            //
            // groupBox_tvgLine
            //
            this.groupBox_tvgLine.Controls.Add(this.lbTime);
            resources.ApplyResources(this.groupBox_tvgLine, GetResourceText(5792));
            this.groupBox_tvgLine.Name = GetResourceText(5792);
            this.groupBox_tvgLine.TabStop = false;
            //
            // lbTime
            //
            this.lbTime.CapText = GetResourceText(1032);
            this.lbTime.EnableStatusLabel = true;
            resources.ApplyResources(this.lbTime, GetResourceText(1746));
            this.lbTime.IsAuto = true;
            this.lbTime.MaxValue = 63D;
            this.lbTime.MinValue = 1D;
            this.lbTime.Name = GetResourceText(1746);
            this.lbTime.Tag = GetResourceText(906);
            this.lbTime.ToolTipText = GetResourceText(1032);
            this.lbTime.Value = 1D;
            //
            // groupBox_layoutCount
            //
            this.groupBox_layoutCount.Controls.Add(this.lbSpeed);
            resources.ApplyResources(this.groupBox_layoutCount, GetResourceText(5814));
            this.groupBox_layoutCount.Name = GetResourceText(5814);
            this.groupBox_layoutCount.TabStop = false;
            //
            // lbSpeed
            //
            this.lbSpeed.CapText = GetResourceText(1078);
            this.lbSpeed.EnableStatusLabel = true;
            resources.ApplyResources(this.lbSpeed, GetResourceText(1780));
            this.lbSpeed.IsAuto = true;
            this.lbSpeed.MaxValue = 15D;
            this.lbSpeed.MinValue = 1D;
            this.lbSpeed.Name = GetResourceText(1780);
            this.lbSpeed.Tag = GetResourceText(906);
            this.lbSpeed.ToolTipText = GetResourceText(1078);
            this.lbSpeed.Value = 1D;
            //
            // groupBox_LayoutLine
            //
            this.groupBox_LayoutLine.Controls.Add(this.CardpingName);
            resources.ApplyResources(this.groupBox_LayoutLine, GetResourceText(5836));
            this.groupBox_LayoutLine.Name = GetResourceText(5836);
            this.groupBox_LayoutLine.TabStop = false;
            //
            // CardpingName
            //
            this.CardpingName.CapText = GetResourceText(976);
            this.CardpingName.EnableStatusLabel = true;
            resources.ApplyResources(this.CardpingName, GetResourceText(1702));
            this.CardpingName.IsAuto = true;
            this.CardpingName.MaxValue = 10D;
            this.CardpingName.MinValue = 1D;
            this.CardpingName.Name = GetResourceText(1702);
            this.CardpingName.Tag = GetResourceText(906);
            this.CardpingName.ToolTipText = GetResourceText(976);
            this.CardpingName.Value = 1D;
            //
            // groupBox_layout
            //
            this.groupBox_layout.Controls.Add(this.ehDisplay_Layout);
            this.groupBox_layout.Controls.Add(this.panel_Lout);
            resources.ApplyResources(this.groupBox_layout, GetResourceText(856));
            this.groupBox_layout.Name = GetResourceText(856);
            this.groupBox_layout.TabStop = false;
            //
            // ehDisplay_Layout
            //
            this.ehDisplay_Layout.BackMapColorRuler = Color.White;
            this.ehDisplay_Layout.BackMapColorWave = Color.White;
            this.ehDisplay_Layout.BottomLineColor = Color.Black;
            this.ehDisplay_Layout.BottomLineEnable = true;
            this.ehDisplay_Layout.BottomLineOtherColor = Color.Orange;
            this.ehDisplay_Layout.BottomLineOtherEnable = false;
            resources.ApplyResources(this.ehDisplay_Layout, GetResourceText(918));
            this.ehDisplay_Layout.DraftLineColor = Color.Brown;
            this.ehDisplay_Layout.DraftLineEnable = false;
            this.ehDisplay_Layout.FrameDirection = SounderGraph._1.WaveImage.WaveFrameDirection.ToLeft;
            this.ehDisplay_Layout.FrameSpeed = 1;
            this.ehDisplay_Layout.FrameWidth = 1;
            this.ehDisplay_Layout.HeaveLineColor = Color.DarkGreen;
            this.ehDisplay_Layout.HeaveLineEnable = false;
            this.ehDisplay_Layout.MarkColor = Color.LightBlue;
            this.ehDisplay_Layout.MarkEnable = false;
            this.ehDisplay_Layout.MarkFont = null;
            this.ehDisplay_Layout.Name = GetResourceText(918);
            this.ehDisplay_Layout.RectLayerRuler = new Rectangle(444, 0, 40, 569);
            this.ehDisplay_Layout.RectLayerWave = new Rectangle(0, 0, 444, 569);
            this.ehDisplay_Layout.RulerGridLineColor = Color.Red;
            this.ehDisplay_Layout.RulerGridLineEnable = false;
            this.ehDisplay_Layout.RulerScaleColor = Color.Black;
            this.ehDisplay_Layout.RulerTextColor = Color.Black;
            this.ehDisplay_Layout.RulerUnit = QUADATIA.TalsaTec.SounderCollection.Unit.Meter;
            this.ehDisplay_Layout.ShowRuler = true;
            this.ehDisplay_Layout.TabStop = false;
            this.ehDisplay_Layout.TrackGateLineColor = Color.Gray;
            this.ehDisplay_Layout.TrackGateLineEnable = false;
            this.ehDisplay_Layout.WaveColorList = new Color[] { Color.Red };
            this.ehDisplay_Layout.WaveLineColor = Color.Empty;
            this.ehDisplay_Layout.WaveLineEnable = false;
            //
            // panel_Lout
            //
            this.panel_Lout.Controls.Add(this.groupBox_depthLine);
            this.panel_Lout.Controls.Add(this.groupBox_depthCount);
            this.panel_Lout.Controls.Add(this.groupBox_depLines);
            resources.ApplyResources(this.panel_Lout, GetResourceText(952));
            this.panel_Lout.Name = GetResourceText(952);
            //
            // groupBox_depthLine
            //
            this.groupBox_depthLine.Controls.Add(this.labelCard);
            resources.ApplyResources(this.groupBox_depthLine, GetResourceText(5858));
            this.groupBox_depthLine.Name = GetResourceText(5858);
            this.groupBox_depthLine.TabStop = false;
            //
            // labelCard
            //
            this.labelCard.CapText = GetResourceText(1032);
            this.labelCard.EnableStatusLabel = true;
            resources.ApplyResources(this.labelCard, GetResourceText(1044));
            this.labelCard.IsAuto = true;
            this.labelCard.MaxValue = 63D;
            this.labelCard.MinValue = 1D;
            this.labelCard.Name = GetResourceText(1044);
            this.labelCard.Tag = GetResourceText(906);
            this.labelCard.ToolTipText = GetResourceText(1032);
            this.labelCard.Value = 1D;
            //
            // groupBox_depthCount
            //
            this.groupBox_depthCount.Controls.Add(this.lbOther);
            resources.ApplyResources(this.groupBox_depthCount, GetResourceText(5880));
            this.groupBox_depthCount.Name = GetResourceText(5880);
            this.groupBox_depthCount.TabStop = false;
            //
            // lbOther
            //
            this.lbOther.CapText = GetResourceText(1078);
            this.lbOther.EnableStatusLabel = true;
            resources.ApplyResources(this.lbOther, GetResourceText(1090));
            this.lbOther.IsAuto = true;
            this.lbOther.MaxValue = 15D;
            this.lbOther.MinValue = 1D;
            this.lbOther.Name = GetResourceText(1090);
            this.lbOther.Tag = GetResourceText(906);
            this.lbOther.ToolTipText = GetResourceText(1078);
            this.lbOther.Value = 1D;
            //
            // groupBox_depLines
            //
            this.groupBox_depLines.Controls.Add(this.CardButtom);
            resources.ApplyResources(this.groupBox_depLines, GetResourceText(5902));
            this.groupBox_depLines.Name = GetResourceText(5902);
            this.groupBox_depLines.TabStop = false;
            //
            // CardButtom
            //
            this.CardButtom.CapText = GetResourceText(976);
            this.CardButtom.EnableStatusLabel = true;
            resources.ApplyResources(this.CardButtom, GetResourceText(988));
            this.CardButtom.IsAuto = true;
            this.CardButtom.MaxValue = 10D;
            this.CardButtom.MinValue = 1D;
            this.CardButtom.Name = GetResourceText(988);
            this.CardButtom.Tag = GetResourceText(906);
            this.CardButtom.ToolTipText = GetResourceText(976);
            this.CardButtom.Value = 1D;
            //
            // SounderFormEx
            //
            resources.ApplyResources(this, GetResourceText(1816));
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.groupBox_depth);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox_layout);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = GetResourceText(5958);
            this.ShowInTaskbar = false;
            this.FormClosed += new FormClosedEventHandler(this.SounderFormEx_FormClosed);
            this.Load += new EventHandler(this.SounderFormEx_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox_depth.ResumeLayout(false);
            ((ISupportInitialize)this.ehDisplay_depth).EndInit();
            this.panel_depth.ResumeLayout(false);
            this.groupBox_tvgLine.ResumeLayout(false);
            this.groupBox_layoutCount.ResumeLayout(false);
            this.groupBox_LayoutLine.ResumeLayout(false);
            this.groupBox_layout.ResumeLayout(false);
            ((ISupportInitialize)this.ehDisplay_Layout).EndInit();
            this.panel_Lout.ResumeLayout(false);
            this.groupBox_depthLine.ResumeLayout(false);
            this.groupBox_depthCount.ResumeLayout(false);
            this.groupBox_depLines.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
