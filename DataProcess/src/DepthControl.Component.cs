/*
 * Part of a depth-display user control. It places a new sample at a given distance from one survey
 * point toward another and interpolates that sample's depth and water height. It also clears the
 * control's data, handles the scroll bar and context menu, and builds the child controls.
 * IsDepthbetweenAB scales both positions by 100 into integer points and asks
 * FindCircleIntersections for the point at the given distance along the line between them; only on
 * success does it write position, time, depth and water height into Pn. Scrolling and clearing
 * both lead to a redraw of the depth drawer and the list.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.DataSturct;
namespace DataProcess
{
    public partial class DepthControl : UserControl
    {
        /// <summary>
        /// Pn is written only after a point is found, so on false it is left as passed in; the int
        /// casts truncate positions to hundredths.
        /// </summary>
        private bool IsDepthbetweenAB(ProcessData Pa, ProcessData Pb, ref ProcessData Pn, double Depth)

        {

            var P1 = new Point((int)(Pb.OriginalData.SampleNorth * 100), (int)(Pb.OriginalData.SampleEast * 100));

            var P2 = new Point((int)(Pa.OriginalData.SampleNorth * 100), (int)(Pa.OriginalData.SampleEast * 100));


            Point p_Out1 = new Point(), p_Out2 = new Point();

            // PA inside FindCircleIntersections is Pb's point, so p_Out1 lies Depth from Pb toward
            // Pa.
            if (!FindCircleIntersections(P1, P2, Depth * 100, ref p_Out1, ref p_Out2))

                return false;



   

            Pn.OriginalData.SampleNorth = p_Out1.X * 1.0 / 100;

            Pn.OriginalData.SampleEast = p_Out1.Y * 1.0 / 100;

            // Time comes from Pa when the samples are more than twice Depth apart, otherwise from
            // Pb.
            Pn.OriginalData.Time = ComputeDistance(Pa.OriginalData.SampleNorth, Pa.OriginalData.SampleEast, Pb.OriginalData.SampleNorth, Pb.OriginalData.SampleEast) > 2 * Depth ? Pa.OriginalData.Time : Pb.OriginalData.Time;

            var AB = ComputeDistance(Pa.OriginalData.SampleNorth, Pa.OriginalData.SampleEast, Pb.OriginalData.SampleNorth, Pb.OriginalData.SampleEast);

            // Uses the ratio Depth/AB. For example, AB = 10, Depth = 2, Pa = 5 and Pb = 7 give 0.2
            // * -2 + 7 = 6.6.
            Pn.DepthData.Depth[0] = Depth / AB * (Pa.DepthData.Depth[0] - Pb.DepthData.Depth[0]) + Pb.DepthData.Depth[0];

            // The difference here is Pa minus Pb, the same as the depth line above.
            Pn.OriginalData.WaterHeight = Depth / AB * (Pa.OriginalData.WaterHeight - Pb.OriginalData.WaterHeight) + Pb.OriginalData.WaterHeight;

            // The edited depth starts out equal to the interpolated depth.
            Pn.DepthData.Depth_Edit[0] = Pn.DepthData.Depth[0];

            Pn.IsSampled = true;

            return true;

        }



        /// <summary>
        /// Finds the two points at DeltaLength from PA on the line through PA and PB, one on each
        /// side of PA, and returns the one nearer PB as P1. For example, PA=(0,0), PB=(1000,0) and
        /// DeltaLength 200 give p1=(-200,0) and p2=(200,0), so P1=(200,0) and P2=(-200,0).
        /// </summary>
        private bool FindCircleIntersections(Point PA, Point PB, double DeltaLength, ref Point P1, ref Point P2)
        {
            try
            {
                
                // Coincident points give no direction, so this returns false, which also avoids
                // dividing by zero below.
                if (PointDistance(PA, PB) == 0)
                    return false;

                Point p1 = new Point();

                Point p2 = new Point();

                // Math.Sqrt of the squared distance is the distance itself, so each offset is the
                // unit direction times DeltaLength, truncated toward zero by the int cast.
                p1.X= PA.X + (int)((PA.X - PB.X) * DeltaLength / Math.Sqrt(Math.Pow(PointDistance(PA, PB),2)));

                p1.Y = PA.Y + (int)((PA.Y - PB.Y) * DeltaLength / Math.Sqrt( Math.Pow(PointDistance(PA, PB), 2)));

                p2.X = PA.X - (int)((PA.X - PB.X) * DeltaLength / Math.Sqrt( Math.Pow(PointDistance(PA, PB), 2)));

                p2.Y = PA.Y - (int)((PA.Y - PB.Y) * DeltaLength / Math.Sqrt( Math.Pow(PointDistance(PA, PB), 2)));

                if (PointDistance(p1, PB) > PointDistance(p2, PB))

                {

                    P1 = p2;

                    P2 = p1;

                }

                else 
                {

                    P1 = p1;

                    P2 = p2;

                }

                return true;

            }

            catch
            {

                // Any exception during the computation is reported as no point found.
                return false;

            }

        }

        private double ComputeDistance(double X1, double Y1, double X2, double Y2)

        {

            return Math.Sqrt(Math.Pow(X1 - X2, 2) + Math.Pow(Y1 - Y2, 2));

        }



        private double PointDistance(Point P1, Point P2)

        {

            return ComputeDistance(P1.X, P1.Y, P2.X, P2.Y);

        }
        /// <summary>
        /// Passes empty arrays to the drawer so it draws nothing, and a Maximum of 0 leaves the
        /// scroll bar with a single position.
        /// </summary>
        public void EmptyData() 
        {
            processDataList = new List<ProcessData>();

            m_WaveDataH = new List<WaveData>();

            m_WaveDataL = new List<WaveData>();

            waveData = new List<WaveData>();

            FillProcessAndWaveData(depthDrawer, new ProcessData[0], new WaveData[0], 0);

            depthDrawer.RefreshWave();

            hScrollBar1.Maximum = 0;

            InvalitListE();

        }



        private void OnMenuItemClick(object sender, EventArgs e)

        {

            // OnHScrollBarScroll reads this checked state to decide whether the wave redraws while
            // scrolling.
            contextMenuItem.Checked = !contextMenuItem.Checked;

        }



        private void OnHScrollBarScroll(object sender, ScrollEventArgs e)

        {

            // For IMAX the wave and map always redraw, and the list refresh below is skipped.
            if (HiMaxSys.SoftwareType == HiMaxType.IMAX)

            {

                depthDrawer.RefreshWave();

                InvalidateMap();

                return;

            }



            if (contextMenuItem.Checked)

                depthDrawer.RefreshWave();



            InvalitListE();

        }



        protected override void Dispose(bool disposing)

        {

            if (disposing && components != null)

            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }



        /// <summary>
        /// Resource keys come from FormatDigits. BeginInit and SuspendLayout come before all
        /// settings so they take effect together at EndInit and ResumeLayout. MouseUp is wired to
        /// HandleMouseDown.
        /// </summary>
        private void InitializeComponent()

        {

            components = new Container();

            ComponentResourceManager resources = new ComponentResourceManager(typeof(DepthControl));

            hScrollBar1 = new HScrollBar();

            infoLabel = new Label();

            depthDrawer = new DrawDepth();

            contextMenu = new ContextMenuStrip(components);

            contextMenuItem = new ToolStripMenuItem();

            ((ISupportInitialize)depthDrawer).BeginInit();

            contextMenu.SuspendLayout();

            SuspendLayout();

            resources.ApplyResources(hScrollBar1, FormatDigits(130));

            hScrollBar1.LargeChange = 5;

            hScrollBar1.Name = FormatDigits(130);

            hScrollBar1.Scroll += new ScrollEventHandler(OnHScrollBarScroll);

            hScrollBar1.ValueChanged += new EventHandler(ScrollRangeChanged);

            resources.ApplyResources(infoLabel, FormatDigits(156));

            infoLabel.BackColor = GetDefaultControlColor();

            infoLabel.Name = FormatDigits(156);

            resources.ApplyResources(depthDrawer, FormatDigits(178));

            depthDrawer.BackColor = Color.White;

            SetBackMapColorWave(depthDrawer, Color.White);

            depthDrawer.ContextMenuStrip = contextMenu;

            depthDrawer.Cursor = GetDepthCursor();

            depthDrawer.Depth_Model = DepthModel.SingleModel;

            depthDrawer.EditModel = SamplingEditModel.Nothing;

            SetFrameDirection(depthDrawer, DrawDepth.WaveFrameDirection.ToLeft);

            SetFrameWidth(depthDrawer, 1);

            SetShowLine(depthDrawer, false);

            SetShowWave(depthDrawer, false);

            depthDrawer.Name = FormatDigits(178);

            depthDrawer.Offset = 0;

            SetRectLayerWave(depthDrawer, new Rectangle(0, 30, 660, 308));

            depthDrawer.RulerHeight = 30;

            SetDrawScale(depthDrawer, 30d);

            depthDrawer.TabStop = false;

            SetWaveColorList(depthDrawer, new Color[]
            {
                Color.LightGray,
                Color.Gray,
                Color.LightGreen,
                Color.Green,
                Color.Blue,
                Color.Orange,
                Color.Pink,
                Color.Purple,
                Color.Yellow,
                Color.PaleGreen,
                Color.Brown,
                Color.Red
            });

            depthDrawer.MouseDown += new MouseEventHandler(pictureBox1_MouseDown);

            depthDrawer.MouseMove += new MouseEventHandler(OnDepthMouseMove);

            depthDrawer.MouseUp += new MouseEventHandler(HandleMouseDown);

            resources.ApplyResources(contextMenu, FormatDigits(202));

            contextMenu.Items.AddRange(new ToolStripItem[] { contextMenuItem });

            contextMenu.Name = FormatDigits(202);

            resources.ApplyResources(contextMenuItem, FormatDigits(240));

            contextMenuItem.Name = FormatDigits(240);

            contextMenuItem.Click += new EventHandler(OnMenuItemClick);

            resources.ApplyResources(this, FormatDigits(268));

            AutoScaleMode = AutoScaleMode.Font;

            Controls.Add(infoLabel);

            Controls.Add(hScrollBar1);

            Controls.Add(depthDrawer);

            Name = FormatDigits(282);

            ((ISupportInitialize)depthDrawer).EndInit();

            contextMenu.ResumeLayout(false);

            ResumeLayout(false);

            PerformLayout();

        }



    }

}
