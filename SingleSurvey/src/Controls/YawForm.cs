/*
 * Draws a horizontal deviation gauge in a dockable tool window: the value assigned to
 * CurrentDistance appears as a gray pointer on a two-coloured bar whose scale is compressed toward
 * both ends, with the value printed above the bar. Property setters write straight into
 * status-strip labels or trigger a redraw, so callers push values and the form shows them at once.
 * RefreshYawDisplay builds a bitmap the size of the picture box, passes it to DrawYawStatusBar,
 * and swaps it in as the background image. The toolbar buttons and the CurrentDistance setter
 * widen or narrow the ± range, while the theme and a reference height captured on the fifth draw
 * set colours and scaling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.Controls;
using HCollector.DataSturct;

namespace SingleSurvey.Controls
{
    public class YawForm : DockContent
    {
        /// <summary>
        /// Ends of the scale, in the units of CurrentDistance, which the text formats treat as
        /// millimetres. The MaxDistance and MinDistance setters only store the value, so whoever
        /// changes them must redraw.
        /// </summary>
        private double _maxDistance = 2000, _minDistance = -2000;
        private double _CurrentDistance;
        /// <summary>
        /// k counts finished DrawYawStatusBar calls; on the draw where it equals 5, rectHeight is
        /// set to the picture box height, and later draws scale by current height divided by that
        /// reference. Until then rectHeight is 0 and the scale stays 1.
        /// </summary>
        public int k;
        public int rectHeight;
        #region 获取或设置数据属性
        /// <summary>
        /// 获取或设置最大距离属性
        /// </summary>
        public double MaxDistance
        {
            get { return _maxDistance; }
            set { _maxDistance = value; }
        }
        /// <summary>
        /// 获取或设置最小距离属性
        /// </summary>
        public double MinDistance
        {
            get { return _minDistance; }
            set { _minDistance = value; }
        }

        /// <summary>
        /// 获取或设置当前值属性
        /// </summary>
        public double CurrentDistance
        {
            get { return _CurrentDistance; }
            set
            {
                // When the value reaches the current range, the range grows to the value rounded
                // up at its leading digit: 2345 gives digit 3 and step 1000, so ceil(2.345)·1000 =
                // 3000 and the range becomes ±3000; 2000.5 ceilings to 2001 and likewise gives
                // 3000.
                int divisor = 10;
                _CurrentDistance = value;
                if (Math.Abs(_CurrentDistance) >= MaxDistance)
                {
                    int digit = (Math.Ceiling(Math.Abs(_CurrentDistance)).ToString().Length - 1);
                    double sdigit = Math.Pow(divisor, digit);
                    double result = Math.Ceiling(Math.Abs(_CurrentDistance) / sdigit) * sdigit;
                    MaxDistance = result;
                    MinDistance = -result;
                }
                // Redraws on every assignment, whether or not the range changed.
                RefreshYawDisplay();
            }
        }

        private double _startDistance, _endDistance;
        /// <summary>
        /// 获取或设置起点距离属性
        /// </summary>
        public double StartDistance
        {
            get { return _startDistance; }
            set
            {
                _startDistance = value;
                // Magnitudes above 1000 are shown in metres with one decimal (1500 gives "1.5m");
                // exactly 1000 stays "1000.0mm". The label prefix comes from the resources.
                if ((double)Math.Abs(_startDistance) > 1000)
                {
                    lblStart.Text = Properties.Resources.lblStartDistance + (_startDistance / 1000).ToString("0.0") + "m";
                    return;
                }
                lblStart.Text = Properties.Resources.lblStartDistance + _startDistance.ToString("0.0") + "mm";
            }
        }
        /// <summary>
        /// 获取或设置终点距离属性
        /// </summary>
        public double EndDistance
        {
            get { return _endDistance; }
            set
            {
                _endDistance = value;
                // Same metre/millimetre rule as StartDistance.
                if ((double)Math.Abs(_endDistance) > 1000)
                {
                    lblEnd.Text = Properties.Resources.lblEndDistance + (_endDistance / 1000).ToString("0.0") + "m";
                    return;
                }
                lblEnd.Text = Properties.Resources.lblEndDistance + _endDistance.ToString("0.0") + "mm";
            }
        }

        /// <summary>
        /// These three values appear only in the status strip and play no part in the drawing.
        /// </summary>
        double _PLineHeading, _BoatHeading, _AngleOffset;

        public double PLineHeading
        {
            get { return _PLineHeading; }
            // ToString() has no format here, so the label shows the full double value in the
            // current culture.
            set { _PLineHeading = value; lblPLineHeading.Text = Properties.Resources.lblPLineBearing + _PLineHeading.ToString() + Properties.Resources.lblDegree; }
        }

        public double BoatHeading
        {
            get { return _BoatHeading; }
            set { _BoatHeading = value; lblBoatHeading.Text = Properties.Resources.lblBoatBearing + _BoatHeading.ToString() + Properties.Resources.lblDegree; }
        }

        public double AngleOffset
        {
            get { return _AngleOffset; }
            set { _AngleOffset = value; lblAngleOffset.Text = Properties.Resources.lblAngleValue + _AngleOffset.ToString() + Properties.Resources.lblDegree; }
        }

        #endregion

        /// <summary>
        /// 实现无参构造函数
        /// </summary>
        public YawForm()
        {
            // Controls must exist before InitDisplayValues, because each setter writes into a
            // label; SetTheme then ends with the first redraw.
            InitializeComponent();
            InitDisplayValues();
            SetTheme();
        }

        private void InitDisplayValues()
        {
            StartDistance = 0;
            EndDistance = 0;
            BoatHeading = 0;
            PLineHeading = 0;
            AngleOffset = 0;
        }
        public void SetTheme()
        {
            BackColor = HiMaxSys.themestyle.Backgroudcolor;
            ForeColor = HiMaxSys.themestyle.Text_forecolor;
            panelDisplay.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            panelDisplay.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            picYaw.BackColor = HiMaxSys.themestyle.Suverycolor;
            picYaw.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            toolStripScale.BackColor = HiMaxSys.themestyle.SurveryToolcolor;
            toolStripScale.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            statusStripInfo.BackColor = HiMaxSys.themestyle.SurveryToolcolor;
            statusStripInfo.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            foreach (ToolStripItem item in toolStripScale.Items)
            {
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                item.BackColor = HiMaxSys.themestyle.SurveryToolcolor;
            }
            foreach (ToolStripItem item in statusStripInfo.Items)
            {
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                item.BackColor = HiMaxSys.themestyle.SurveryToolcolor;
            }
            // A redraw is needed because the drawn text turns black under the Glass theme and
            // white otherwise.
            RefreshYawDisplay();
        }
        /// <summary>
        /// 自定义面板位置大小信息
        /// </summary>
        private void RefreshYawDisplay()
        {
            // Creating a Bitmap with a zero size throws, so a collapsed picture box skips the
            // redraw.
            if (picYaw.Height <= 0)
                return;
            if (picYaw.Width <= 0)
                return;

            if (k == 5)
                rectHeight = picYaw.Height;
            float scale = 1f;
            if (rectHeight != 0)
                scale = picYaw.Height / rectHeight;
            int scaleFactor = (scale < 1) ? 1 : (int)scale;
            // Insets the drawing area by 10 px at each side, pushes its top down by
            // 10·scaleFactor, and leaves room for the status strip at the bottom.
            Rectangle rectDisplay = new Rectangle(10, 10 * scaleFactor, picYaw.Width - 20, picYaw.Height - 11 - statusStripInfo.Height);
            Image image = new Bitmap(picYaw.Width, picYaw.Height);
            DrawYawStatusBar(image, rectDisplay, _maxDistance, _minDistance, _CurrentDistance);
            // The new image is assigned before the old one is disposed, so the picture box never
            // holds a disposed bitmap.
            Image oldImage = picYaw.BackgroundImage;
            picYaw.BackgroundImage = image;
            if (oldImage != null)
                oldImage.Dispose();
        }
        /// <summary>
        /// Paints the bar, ticks, tick labels, pointer and value text onto the given image, using
        /// the range and value passed as parameters rather than the properties. k is incremented
        /// only after the graphics are released without an exception.
        /// </summary>
        protected void DrawYawStatusBar(Image image,  Rectangle rectDisplay, double MaxDistance, double MinDistance,double CurrentDistance)
        {
            #region 绘制
            if (k == 5)
                rectHeight = picYaw.Height;
            float scale = 1f;
            if (rectHeight != 0)
                scale = (float)picYaw.Height / (float)rectHeight;
            int scaleFactor = (scale < 1) ? 1 : (int)scale;
            // The heights of a 12-pt and a 9-pt font, times scaleFactor, reserve room for the
            // value text above the bar and the tick labels below it.
            int valueTextHeight = 0;
            using (Font font = new Font("楷体", 12))
            {
                valueTextHeight = font.Height;
            }
            int labelTextHeight = 0;
            using (Font font = new Font("楷体", 9))
            {
                labelTextHeight = font.Height;
            }
            int x = rectDisplay.X + 15;
            int barTop = rectDisplay.Y + 2 * scaleFactor + valueTextHeight * scaleFactor;
            int barWidth = rectDisplay.Width - 30;
            int height = rectDisplay.Height - valueTextHeight * scaleFactor - labelTextHeight * scaleFactor - 2 * scaleFactor;
            Rectangle rectangle = new Rectangle(x, barTop, barWidth, height);
            Graphics graphics = Graphics.FromImage(image);
            try
            {
                // The left half of the bar is the negative side and the right half the positive
                // side.
                using (SolidBrush brush = new SolidBrush(Color.LightCoral))
                {
                    graphics.FillRectangle(brush, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width / 2, rectangle.Height));
                }
                using (SolidBrush brush2 = new SolidBrush(Color.Lime))
                {
                    graphics.FillRectangle(brush2, new Rectangle(rectangle.X + rectangle.Width / 2, rectangle.Y, rectangle.Width / 2, rectangle.Height));
                }
                graphics.DrawRectangle(Pens.Black, rectangle);
                // 80 equal intervals give 81 ticks; every tenth tick rises from the bottom to half
                // the bar height, the others to a quarter of it.
                double w = rectangle.Width / 80d;
                using (Font font = new Font("楷体", 9))
                {
                    for (int i = 0; i < 81; i++)
                    {
                        double tickRatio = 0.75;
                        if (i % 10 == 0)
                        {
                            tickRatio = 0.5;
                        }
                        PointF point = new PointF((float)(rectangle.X + w * i), (float)(rectangle.Y + rectangle.Height));
                        PointF point2 = new PointF((float)(rectangle.X + w * i), (float)(rectangle.Y + rectangle.Height * tickRatio));
                        graphics.DrawLine(Pens.Black, point, point2);
                        string text = "";
                        // Labels sit where the pointer mapping changes segments: tick 20 (quarter
                        // width) is Min/100, tick 10 is Min/10 and tick 0 is Min, mirrored on the
                        // right. For ±2000 they read -2000, -200, -20, 0, 20, 200, 2000.
                        if (i == 0)
                            text = MinDistance.ToString("0.00");
                        else if (i == 10)
                            text = (MinDistance / 10.0).ToString("0.00");
                        else if (i == 20)
                            text = (MinDistance / 100.0).ToString("0.00");
                        else if (i == 40)
                            text = "0.00";
                        else if (i == 60)
                            text = (MaxDistance / 100.0).ToString("0.00");
                        else if (i == 70)
                            text = (MaxDistance / 10.0).ToString("0.00");
                        else if (i == 80)
                            text = MaxDistance.ToString("0.00");
                        // Each label is moved left 4 px per character to roughly centre it on its
                        // tick.
                        if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Glass)
                            graphics.DrawString(text, font, System.Drawing.Brushes.Black, new PointF(point.X - text.Length * 4, point.Y));
                        else
                            graphics.DrawString(text, font, System.Drawing.Brushes.White, new PointF(point.X - text.Length * 4, point.Y));
                    }
                }
                // Piecewise mapping: the middle half of the width covers ±Max/100, the next eighth
                // on each side reaches ±Max/10, and the outer eighth reaches ±Max. With X = 0,
                // width 800 and Max 2000, a value of 10 gives 400 + 200/20·10 = 500, 100 gives 600
                // + 100/180·80 ≈ 644.4, and 1000 gives 700 + 100/1800·800 ≈ 744.4.
                double markerX = 0;
                double distanceAbs = Math.Abs(CurrentDistance);
                if (distanceAbs >= 0 && distanceAbs <= MaxDistance / 100)
                {
                    markerX = rectangle.X + rectangle.Width / 2d + rectangle.Width / 4 / ((MaxDistance / 100)) * (CurrentDistance);
                }
                else if (distanceAbs > MaxDistance / 100 && distanceAbs <= MaxDistance / 10)
                {
                    if (CurrentDistance > 0)
                    {
                        markerX = rectangle.X + rectangle.Width * 3 / 4d + rectangle.Width / 8 / ((MaxDistance / 10) - (MaxDistance / 100)) * (CurrentDistance - MaxDistance / 100);
                    }
                    else
                    {
                        // The negative side is measured from Min/100: with Min = -Max, a value of
                        // -Max/100 lands at a quarter of the width and -Max/10 at an eighth.
                        markerX = rectangle.X + rectangle.Width / 4d + rectangle.Width / 8 / ((MaxDistance / 10) - (MaxDistance / 100)) * (CurrentDistance - MinDistance / 100);
                    }
                }
                else if (distanceAbs > MaxDistance / 10 && distanceAbs <= MaxDistance)
                {
                    if (CurrentDistance > 0)
                    {
                        markerX = rectangle.X + rectangle.Width * 7 / 8d + rectangle.Width / 8 / ((MaxDistance) - (MaxDistance / 10)) * (CurrentDistance - MaxDistance / 10);
                    }
                    else
                    {
                        markerX = rectangle.X + rectangle.Width / 8d + rectangle.Width / 8 / ((MaxDistance) - (MaxDistance / 10)) * (CurrentDistance - MinDistance / 10);
                    }
                }
                else
                {
                    // Values beyond ±Max are pinned to the bar ends, for example after the range
                    // is narrowed without setting CurrentDistance again.
                    if (CurrentDistance > 0)
                        markerX = rectangle.X + rectangle.Width;
                    else
                        markerX = rectangle.X;
                }
                // The pointer has its tip on the bar's bottom edge and a 20 px wide head just
                // above the top edge, 2·scaleFactor px tall.
                PointF[] points = new PointF[]
                {
                    new PointF((float)markerX, (float)rectangle.Bottom),
                    new PointF((float)markerX - 10, (float)rectangle.Y),
                    new PointF((float)markerX -10, (float)rectangle.Y - 2 * scaleFactor),
                    new PointF((float)markerX +10, (float)rectangle.Y - 2 * scaleFactor),
                    new PointF((float)markerX +10, 
                    (float)rectangle.Y)
                };
                // The polygon is filled first and then outlined, so the black border stays
                // visible.
                graphics.FillPolygon(Brushes.Gray, points);
                graphics.DrawPolygon(Pens.Black, points);
                string distanceText = "";
                // Same metre/millimetre rule as the start and end labels.
                if (Math.Abs(CurrentDistance) > 1000)
                {
                    distanceText += (CurrentDistance / 1000).ToString("0.0") + "m";
                }
                else
                {
                    distanceText += CurrentDistance.ToString("0.0") + "mm";
                }
                // The value font follows the height ratio but is held between 12 and 50 pt; a
                // scale of 2.25 gives 31.5 pt.
                float fontSize = 14f * scale;
                fontSize = ((fontSize > 12f) ? fontSize : 12f);
                fontSize = ((fontSize < 50f) ? fontSize : 50f);
                using (Font font = new Font("楷体", fontSize, FontStyle.Bold))
                {
                    if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Glass)
                        graphics.DrawString(distanceText, font, System.Drawing.Brushes.Black, new PointF((float)rectangle.X + (float)rectangle.Width / 2f - distanceText.Length * 5 * scale, (float)rectDisplay.Y - 9f * scale));
                    else
                        graphics.DrawString(distanceText, font, System.Drawing.Brushes.White, new PointF((float)rectangle.X + (float)rectangle.Width / 2f - distanceText.Length * 5 * scale, (float)rectDisplay.Y - 9f * scale));
                }
            }
            finally
            {
                // The Graphics is released even when drawing throws.
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
            k++;
            #endregion
        }
        #region 窗口事件
        private void btnDecrease_Click(object sender, EventArgs e)
        {
            // Narrows the range by 100 on each side, but only while Max is at least 200, so the
            // smallest reachable Max is 100. The Max and Min setters do not redraw, so the refresh
            // is explicit.
            if (_maxDistance < 200)
            {
                return;
            }
            MaxDistance = MaxDistance - 100;
            MinDistance = MinDistance + 100;
            RefreshYawDisplay();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Widens the range by 100 on each side up to 2000; once the CurrentDistance setter has
            // pushed Max above 1900, this button does nothing.
            if (_maxDistance > 1900)
            {
                return;
            }
            MaxDistance = MaxDistance + 100;
            MinDistance = MinDistance - 100;
            RefreshYawDisplay();
        }
        #endregion

        private void YawForm_SizeChanged(object sender, EventArgs e)
        {
            // A zero client area, for example a collapsed window, skips the redraw.
            Size clientSize = this.ClientSize;
            if (clientSize.Width <= 0)
                return;
            if (clientSize.Height <= 0)
                return;
            RefreshYawDisplay();
        }

        private void YawForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only records the flag in the shared display configuration; the close itself
            // is not cancelled.
            HiMaxSys.CurrentDisplayConfig.ShowYawInfo = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control takes its text, size and placement from the form's resource file, keyed by
        /// the names given here; the button Click, SizeChanged and FormClosing handlers are wired
        /// here too. AutoScaleMode None leaves sizes unscaled, and the window is a fixed, topmost
        /// tool window.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YawForm));
            this.panelDisplay = new System.Windows.Forms.Panel();
            this.picYaw = new System.Windows.Forms.PictureBox();
            this.statusStripInfo = new System.Windows.Forms.StatusStrip();
            this.lblStart = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblEnd = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPLineHeading = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblBoatHeading = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblAngleOffset = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripScale = new System.Windows.Forms.ToolStrip();
            this.btnDecrease = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.panelDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picYaw)).BeginInit();
            this.statusStripInfo.SuspendLayout();
            this.toolStripScale.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDisplay
            // 
            this.panelDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDisplay.Controls.Add(this.picYaw);
            resources.ApplyResources(this.panelDisplay, "Panel04bdOx");
            this.panelDisplay.Name = "Panel04bdOx";
            // 
            // picYaw
            // 
            this.picYaw.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.picYaw, "VchzoToYawPanel");
            this.picYaw.Name = "VchzoToYawPanel";
            this.picYaw.TabStop = false;
            // 
            // statusStripInfo
            // 
            resources.ApplyResources(this.statusStripInfo, "qDa0STNSTcceK5pi1jM");
            this.statusStripInfo.BackColor = System.Drawing.SystemColors.Control;
            this.statusStripInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStart,
            this.lblEnd,
            this.lblPLineHeading,
            this.lblBoatHeading,
            this.lblAngleOffset});
            this.statusStripInfo.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStripInfo.Name = "qDa0STNSTcceK5pi1jM";
            this.statusStripInfo.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // lblStart
            // 
            resources.ApplyResources(this.lblStart, "btbaRF7YxN");
            this.lblStart.AutoToolTip = true;
            this.lblStart.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.lblStart.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStart.Name = "btbaRF7YxN";
            // 
            // lblEnd
            // 
            resources.ApplyResources(this.lblEnd, "JQJufjvcri");
            this.lblEnd.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.lblEnd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEnd.Name = "JQJufjvcri";
            // 
            // lblPLineHeading
            // 
            resources.ApplyResources(this.lblPLineHeading, "aHrwZgSTzCKRyrKsDu2");
            this.lblPLineHeading.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.lblPLineHeading.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPLineHeading.Name = "aHrwZgSTzCKRyrKsDu2";
            // 
            // lblBoatHeading
            // 
            resources.ApplyResources(this.lblBoatHeading, "pR0biMSTSYBjKsrUIx");
            this.lblBoatHeading.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.lblBoatHeading.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBoatHeading.Name = "pR0biMSTSYBjKsrUIx";
            // 
            // lblAngleOffset
            // 
            resources.ApplyResources(this.lblAngleOffset, "hz3XlWSTMmdKx6LB3g0");
            this.lblAngleOffset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAngleOffset.Name = "hz3XlWSTMmdKx6LB3g0";
            // 
            // toolStripScale
            // 
            this.toolStripScale.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.toolStripScale, "BaasYNSTXimJ0NgSpk9");
            this.toolStripScale.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDecrease,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.btnAdd});
            this.toolStripScale.Name = "BaasYNSTXimJ0NgSpk9";
            // 
            // btnDecrease
            // 
            this.btnDecrease.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnDecrease, "KFPw3tSTM39wwC8Zyx8");
            this.btnDecrease.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDecrease.Name = "KFPw3tSTM39wwC8Zyx8";
            this.btnDecrease.Click += new System.EventHandler(this.btnDecrease_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "dv4H9OSTVL9GsNOBL40";
            resources.ApplyResources(this.toolStripSeparator1, "dv4H9OSTVL9GsNOBL40");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "TXeGPeSTFU4dfdq9gef";
            resources.ApplyResources(this.toolStripSeparator2, "TXeGPeSTFU4dfdq9gef");
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnAdd, "EwzWbUSTlDPFSxTGSCg");
            this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAdd.Name = "EwzWbUSTlDPFSxTGSCg";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // YawForm
            // 
            this.AutoHidePortion = 0.15D;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.statusStripInfo);
            this.Controls.Add(this.panelDisplay);
            this.Controls.Add(this.toolStripScale);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "YawForm";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.YawForm_FormClosing);
            this.SizeChanged += new System.EventHandler(this.YawForm_SizeChanged);
            this.panelDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picYaw)).EndInit();
            this.statusStripInfo.ResumeLayout(false);
            this.statusStripInfo.PerformLayout();
            this.toolStripScale.ResumeLayout(false);
            this.toolStripScale.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// picYaw holds the drawn bitmap as its background image, and the status labels are written
        /// by the property setters.
        /// </summary>
        private System.Windows.Forms.Panel panelDisplay;
        private System.Windows.Forms.PictureBox picYaw;
        private System.Windows.Forms.ToolStrip toolStripScale;
        private System.Windows.Forms.ToolStripButton btnDecrease;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.StatusStrip statusStripInfo;
        private System.Windows.Forms.ToolStripStatusLabel lblStart;
        private System.Windows.Forms.ToolStripStatusLabel lblEnd;
        private System.Windows.Forms.ToolStripStatusLabel lblPLineHeading;
        private System.Windows.Forms.ToolStripStatusLabel lblBoatHeading;
        private System.Windows.Forms.ToolStripStatusLabel lblAngleOffset;
    }
}
