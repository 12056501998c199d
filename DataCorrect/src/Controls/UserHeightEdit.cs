/*
 * Wraps a HeightEdit chart with a horizontal and a vertical scroll bar and turns keys, wheel,
 * drags and bar moves into changes of the chart's visible window. The horizontal bar's value is
 * the chart's StartNumber: every change goes through the SetVal event to SetStartNum, which shifts
 * the index, record and first window held both here and in the chart, reloads it with GetList and
 * redraws. The vertical bar holds the negated centre of RulerRange scaled by k, so
 * vScrollBar1_ValueChanged rebuilds the range around -Value/k and keeps its height. Setting
 * PointsData fits the range to the data, positions both bars and may derive the horizontal scale
 * from sample times.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using HCollector.DataSturct;

namespace DataCorrect.Controls
{
    public partial class UserHeightEdit : UserControl
    {
        /// <summary>
        /// Raised from MouseUp with the horizontal drag converted from pixels to samples, i.e. the
        /// pixel offset divided by HorizontalScale.
        /// </summary>
        public delegate void OffsetXHandle(int offset);
        public event OffsetXHandle OffsetX;

        /// <summary>
        /// The constructor subscribes DrawCross, so a cross drawn by the chart reaches DrawCross
        /// through this event.
        /// </summary>
        public delegate void Send(Point p);
        public event Send send;

        /// <summary>
        /// Raised with the chart's UserDrawCrossByIndex index passed on unchanged.
        /// </summary>
        public delegate void SendByIndex(int index);
        public event SendByIndex SendInfoByIndex;

        /// <summary>
        /// 发送索引
        /// </summary>
        public delegate void SetValue(int val, int index, int rcdNum, int first);
        /// <summary>
        /// The constructor subscribes SetStartNum, and hScrollBar1_ValueChanged raises this event,
        /// so every horizontal bar change ends in SetStartNum.
        /// </summary>
        public event SetValue SetVal;

        /// <summary>
        /// Last depth or height read for the followed sample; compared with RulerRange to decide
        /// whether to recentre.
        /// </summary>
        private double tempDepth;

        /// <summary>
        /// Ratio between vertical bar units and ruler units: the range centre is -Value/k. With k
        /// 1000, a bar value of -2500 gives a centre of 2.5. Exposed as Proportion.
        /// </summary>
        private int k = 1000;

        /// <summary>
        /// Previous vertical bar value, used to tell steps of at most 500 from larger jumps.
        /// </summary>
        private int lastVScrollValue;

        /// <summary>
        /// Wheel step of +100 or -100 samples. SetStartNum shifts the stored window by it when
        /// StartNumber changes, and resets it to 0 when an explicit index or record number arrives.
        /// </summary>
        private int deltaX;

        /// <summary>
        /// currentIndex, first and relativeNum mirror the chart's index, First and RcdNum, and
        /// SetStartNum moves all of them together.
        /// </summary>
        private int currentIndex;

        private int first;

        private int relativeNum;

        /// <summary>
        /// Gates the drag handling in MouseUp and is cleared at the end of every MouseUp.
        /// </summary>
        private bool isMousedown;

        /// <summary>
        /// Ruler value at the last applied vertical drag step; it moves only when a step of at
        /// least 10 bar units is applied.
        /// </summary>
        private double lastHeight;

        /// <summary>
        /// X position that the horizontal drag offset is measured from.
        /// </summary>
        private int oldX;

        /// <summary>
        /// 水深折线显示
        /// </summary>
        public bool drawWaterDepthLine2 = false;
        /// <summary>
        /// 速度折线显示
        /// </summary>
        public bool drawSpeedLine2 = false;

        /// <summary>
        /// 时间间隔
        /// </summary>
        public double Time_instervl = 10;

        /// <summary>
        /// 当前选择的索引
        /// </summary>
        public int Index = 22;

        /// <summary>
        /// Centres the ruler on the vertical bar's starting value and keeps the height set by the
        /// designer. The integer division leaves a whole-unit centre.
        /// </summary>
        public UserHeightEdit()
        {
            InitializeComponent();
            Range range = heightEdit.RulerRange;
            double half = (range.Max - range.Min) / 2;
            range.Min = -vScrollBar.Value / k - half;
            range.Max = -vScrollBar.Value / k + half;
            heightEdit.RulerRange = range;
            hScrollBar.Visible = true;
            heightEdit.MouseWheel += new MouseEventHandler(heightEdit_MouseWheel);
            heightEdit.UserDrawCross += new HeightEdit.UserDrawCrossOperation(heightEdit_UserDrawCross);
            heightEdit.UserDrawCrossByIndex += new HeightEdit.UserDrawCrossIndex(heightEdit_UserDrawCrossByIndex);
            // These subscriptions make send and SetVal non-null, which heightEdit_UserDrawCross
            // and hScrollBar1_ValueChanged need, because they invoke the events without a null
            // check.
            send += new Send(DrawCross);
            SetVal += new SetValue(SetStartNum);
        }

        private void heightEdit_UserDrawCrossByIndex(int index)
        {
            // The handler is copied to a local first, so an unsubscribe between the check and the
            // call can't leave a null delegate to invoke.
            SendByIndex handler = SendInfoByIndex;
            if (handler != null)
                handler(index);
        }

        private void heightEdit_UserDrawCross(Point p)
        {
            send(p);
        }

        /// <summary>
        /// Three cases. A non-zero index or rcdNum takes that window as given and clears deltaX.
        /// Otherwise, a changed StartNumber shifts the stored window by deltaX while both counters
        /// stay positive and resets it to 0 if not. Example: currentIndex 150, relativeNum 40,
        /// deltaX -100 gives 50 and -60, so the window resets. Every call that passes the guard
        /// then sets StartNumber, the bar, redraws and recentres.
        /// </summary>
        public void SetStartNum(int val, int index = 0, int rcdNum = 0, int first = 0)
        {
            // A value past the bar maximum is dropped before any state changes, which also keeps
            // the later hScrollBar.Value assignment within range.
            if (val > hScrollBar.Maximum)
                return;
            if (index != 0 || rcdNum != 0)
            {
                heightEdit.index = index;
                heightEdit.RcdNum = rcdNum;
                heightEdit.First = first;
                heightEdit.GetList();
                currentIndex = index;
                relativeNum = rcdNum;
                this.first = first;
                deltaX = 0;
            }
            else if (heightEdit.StartNumber != val)
            {
                if (currentIndex + deltaX > 0 && relativeNum + deltaX > 0)
                {
                    heightEdit.index = currentIndex + deltaX;
                    heightEdit.RcdNum = relativeNum + deltaX;
                    heightEdit.First = this.first + deltaX;
                    heightEdit.GetList();
                    currentIndex += deltaX;
                    relativeNum += deltaX;
                    // The stored first is shifted by deltaX to stay in step with heightEdit.First.
                    this.first += deltaX;
                }
                else
                {
                    heightEdit.index = 0;
                    heightEdit.RcdNum = 0;
                    heightEdit.First = 0;
                    heightEdit.GetList();
                    currentIndex = 0;
                    relativeNum = 0;
                    this.first = 0;
                }
            }
            // StartNumber is set before the bar. If the bar value changes, SetVal re-enters this
            // method with the same val, finds StartNumber already equal and only redraws and
            // recentres.
            heightEdit.StartNumber = val;
            hScrollBar.Value = val;
            heightEdit.Redraw(true);
            CenterCurrentPoint();
        }

        /// <summary>
        /// Does nothing without data. Under RCG the index is used directly as the array position.
        /// Otherwise the first sample with that RecordNumber is used, or position 0 if none
        /// matches.
        /// </summary>
        public void DrawCrossByIndex(int index)
        {
            if (heightEdit.PointsData == null || heightEdit.PointsData.Length == 0)
                return;
            int x = 0;
            Point p;
            if (HiMaxSys.SoftwareType == HiMaxType.RCG)
            {
                x = index;
            }
            else
            {
                for (int i = 0; i < heightEdit.PointsData.Length; i++)
                {
                    if (heightEdit.PointsData[i].RecordNumber == index)
                    {
                        x = i;
                        break;
                    }
                }
            }
            p = heightEdit.GetScreenPoint(heightEdit.PointsData[x], 0, this.DataType);
            heightEdit.CurrentNum = x;
            DrawCross(p);
            // The status label is drawn 50 pixels below the cross point.
            p.Offset(0, 50);
            heightEdit.DrawLableStatus(p);
        }

        /// <summary>
        /// Moves the window five samples left and clamps at the minimum. When the depth line is
        /// shown and the new start sample's depth lies outside the range, the range is recentred on
        /// it with the same half-height. Example: range 0..10 and depth 23.4 give 18..28, and a bar
        /// value of -23400 when k is 1000.
        /// </summary>
        public void LeftKey()
        {
            if (heightEdit.PointsData.Length == 0)
                return;
            if (hScrollBar.Value - 5 < hScrollBar.Minimum)
            {
                hScrollBar.Value = hScrollBar.Minimum;
                return;
            }
            hScrollBar.Value -= 5;
            tempDepth = heightEdit.PointsData[hScrollBar.Value].Depth;
            if (!drawWaterDepthLine2)
                return;
            Range rg = heightEdit.RulerRange;
            double middle = (rg.Max - rg.Min) / 2;
            if (tempDepth > rg.Max || tempDepth < rg.Min)
            {
                rg.Min = (int)tempDepth - middle;
                rg.Max = (int)tempDepth + middle;
                // The bar assignment re-enters vScrollBar1_ValueChanged, which sets its own range;
                // the next line then replaces it with rg.
                vScrollBar.Value = -(int)(tempDepth * k);
                heightEdit.RulerRange = rg;
                heightEdit.Redraw(true);
            }
        }

        /// <summary>
        /// 右移
        /// </summary>
        public void RightKey()
        {
            // Moves five samples right and recentres. Near the end it clamps to Maximum - 1, or to
            // 0 when Maximum is 0 or less. Each bar change runs SetStartNum through SetVal.
            if (heightEdit.PointsData.Length == 0)
                return;
            if (hScrollBar.Value + 5 <= hScrollBar.Maximum)
            {
                hScrollBar.Value += 5;
                CenterCurrentPoint();
            }
            else if (hScrollBar.Maximum - 1 >= 0)
                hScrollBar.Value = hScrollBar.Maximum - 1;
            else
                hScrollBar.Value = 0;
        }

        public void UpKey()
        {
            // Shifts the whole ruler down by 5 units with the height unchanged. The vertical bar
            // is not updated.
            Range range = new Range();
            range.Min = heightEdit.RulerRange.Min - 5;
            range.Max = heightEdit.RulerRange.Max - 5;
            heightEdit.RulerRange = range;
            heightEdit.Redraw(true);
        }

        public void DownKey()
        {
            // Shifts the whole ruler up by 5 units; the mirror of UpKey.
            Range range = new Range();
            range.Min = heightEdit.RulerRange.Min + 5;
            range.Max = heightEdit.RulerRange.Max + 5;
            heightEdit.RulerRange = range;
            heightEdit.Redraw(true);
        }

        /// <summary>
        /// Returning true consumes the arrow keys, so they scroll the chart instead of moving
        /// focus. All other keys go to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Right:
                    this.RightKey();
                    break;
                case Keys.Left:
                    this.LeftKey();
                    break;
                case Keys.Up:
                    this.UpKey();
                    break;
                case Keys.Down:
                    this.DownKey();
                    break;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
            return true;
        }

        /// <summary>
        /// 画十字
        /// </summary>
        /// <param name="e"></param>
        public void DrawCross(Point e)
        {
            // Refresh repaints the chart first, which removes the previous cross. The red line is
            // drawn straight on screen graphics over the full control height, so the next repaint
            // erases it.
            using (Graphics graphics = heightEdit.CreateGraphics())
            {
                heightEdit.Refresh();
                graphics.DrawLine(Pens.Red, new Point(e.X, 0), new Point(e.X, this.Height));
            }
        }

        public void ZoomIn(bool vertical)
        {
            double middle;
            if (!vertical)
            {
                // Horizontal zoom is a factor of 1.5. For example, 20 becomes 30 and back to 20.
                heightEdit.HorizontalScale = heightEdit.HorizontalScale * 1.5;
                heightEdit.Redraw(true);
                return;
            }
            Range rg = heightEdit.RulerRange;
            // Vertical zoom narrows the range by 1.5 around its centre. Example: 0..30 (centre 15,
            // height 30) becomes 5..25.
            middle = (rg.Max + rg.Min) / 2;
            double range = rg.Max - rg.Min;
            range /= 1.5;
            rg.Min = middle - range / 2;
            rg.Max = middle + range / 2;
            heightEdit.RulerRange = rg;
            heightEdit.Redraw(true);
        }

        public void ZoomOut(bool vertical)
        {
            double middle;
            if (!vertical)
            {
                heightEdit.HorizontalScale = heightEdit.HorizontalScale / 1.5;
                heightEdit.Redraw(true);
                return;
            }
            Range rg = heightEdit.RulerRange;
            // The inverse of ZoomIn: the height grows by 1.5 around the centre, so 5..25 becomes
            // 0..30.
            middle = (rg.Max + rg.Min) / 2;
            double range = rg.Max - rg.Min;
            range *= 1.5;
            rg.Min = middle - range / 2;
            rg.Max = middle + range / 2;
            heightEdit.RulerRange = rg;
            heightEdit.Redraw(true);
        }

        public void DepthUp()
        {
            // DepthUp and DepthDown shift the chart's depth offset by one unit and redraw;
            // DepthChange shifts it by val.
            heightEdit.DepthOffset += 1;
            heightEdit.Redraw(true);
        }

        public void DepthDown()
        {
            heightEdit.DepthOffset -= 1;
            heightEdit.Redraw(true);
        }

        public void DepthChange(bool down, double val)
        {
            if (down)
                heightEdit.DepthOffset -= val;
            else
                heightEdit.DepthOffset += val;
            heightEdit.Redraw(true);
        }

        public double GetHeight(Point pt)
        {
            // Maps a pixel row to a ruler value: the bottom row gives Min and the top gives Max.
            // Example: a 200 px chart, range 0..10 and Y 50 give 150 * 10 / 200 + 0 = 7.5.
            return (double)(heightEdit.Height - pt.Y) * (heightEdit.RulerRange.Max - heightEdit.RulerRange.Min) / heightEdit.Height + heightEdit.RulerRange.Min;
        }

        public double HorizontalScale { 
            get { 
                return heightEdit.HorizontalScale; 
            }
            // Unlike the other pass-through properties, this setter also redraws.
            set { 
                heightEdit.HorizontalScale = value; 
                heightEdit.Redraw(true); 
            } 
        }

        public bool DrawVerticalLine
        {
            get { return heightEdit.DrawVerticalLine; }
            set { heightEdit.DrawVerticalLine = value; }
        }

        public int WaveLen {
            get
            {
                return heightEdit.Len;
            }
            set {
                heightEdit.Len = value;
            }
        }

        public bool DrawRulurRangeLine
        {
            get { return heightEdit.DrawHorizontalLine; }
            set { heightEdit.DrawHorizontalLine = value; }
        }

        public bool HeightCorrect
        {
            set { heightEdit.heightCorrect = value; }
        }

        public bool EditEnable
        {
            get { return heightEdit.EditEnable; }
            set { heightEdit.EditEnable = value; }
        }

        public bool ShowHeightBar
        {
            get { return vScrollBar.Visible; }
            set { vScrollBar.Visible = value; }
        }

        public bool ShowHoriBar
        {
            get { return hScrollBar.Visible; }
            set { hScrollBar.Visible = value; }
        }

        public int Proportion
        {
            // Changing k changes how vertical bar values map to the ruler; the current bar value
            // is not recomputed.
            get { return k; }
            set { k = value; }
        }

        public DataType DataType
        {
            get { return heightEdit.DataType; }
            set { heightEdit.DataType = value; }
        }

        public HeightDepthCorrection[] PointsData
        {
            get { return heightEdit.PointsData; }
            set
            {
                // With data present, the total range is widened by 20% on each side, e.g. 10..20
                // becomes 8..22. If the first sample's plotted value lies outside it, the vertical
                // bar is moved only when the target fits the bar limits. Speed and depth are
                // negated unscaled, and height is scaled by k.
                heightEdit.PointsData = value;
                if (heightEdit.PointsData != null)
                {
                    if (heightEdit.PointsData.Length != 0)
                    {
                        Range rg = heightEdit.GetTotalRange(drawWaterDepthLine2);
                        double range = rg.Max - rg.Min;
                        rg.Max += (float)(range * 0.2);
                        rg.Min -= (float)(range * 0.2);
                        heightEdit.RulerRange = rg;
                        if (drawSpeedLine2)
                        {
                            if (value[0].Speed < rg.Min || value[0].Speed > rg.Max)
                            {
                                int height = -(int)value[0].Speed;
                                // Assigning the bar re-enters vScrollBar1_ValueChanged, which
                                // rebuilds RulerRange around the new value.
                                if (height >= vScrollBar.Minimum && height <= vScrollBar.Maximum)
                                    vScrollBar.Value = height;
                            }
                        }
                        else if (drawWaterDepthLine2)
                        {
                            if (value[0].Depth < rg.Min || value[0].Depth > rg.Max)
                            {
                                int height = -(int)value[0].Depth;
                                if (height >= vScrollBar.Minimum && height <= vScrollBar.Maximum)
                                    vScrollBar.Value = height;
                            }
                        }
                        else
                        {
                            if (value[0].Height < rg.Min || value[0].Height > rg.Max)
                            {
                                int height = -(int)(value[0].Height * k);
                                if (height >= vScrollBar.Minimum && height <= vScrollBar.Maximum)
                                    vScrollBar.Value = height;
                            }
                        }
                        // The horizontal bar spans 0..WaveLen. Resetting it to 0 goes through
                        // SetStartNum whenever the value actually changes.
                        hScrollBar.Minimum = 0;
                        hScrollBar.Maximum = WaveLen;
                        hScrollBar.Value = 0;
                        if (drawWaterDepthLine2)
                        {
                            heightEdit.drawWaterDepthLine = true;
                            hScrollBar.Visible = true;
                        }
                        if (drawSpeedLine2)
                        {
                            heightEdit.drawSpeedLine = true;
                            hScrollBar.Visible = false;
                        }
                        // The depth offset starts at the first sample's depth.
                        heightEdit.DepthOffset = heightEdit.PointsData[0].Depth;
                    }
                    // For RCG double data, the sample interval is the time in milliseconds between
                    // the last two samples, and the scale is 25 / interval, so 50 ms gives 0.5.
                    // With one sample the previous Time_instervl is reused.
                    if (heightEdit.DataType == DataType.DataDouble && HiMaxSys.SoftwareType == HiMaxType.RCG)
                    {
                        if (heightEdit.PointsData.Length > 1)
                        {
                            int last = heightEdit.PointsData.Length - 1;
                            Time_instervl = (heightEdit.PointsData[last].OriginalDatas.Time - heightEdit.PointsData[last - 1].OriginalDatas.Time).TotalMilliseconds;
                        }
                        heightEdit.HorizontalScale = 25d / Time_instervl;
                    }
                }
                heightEdit.Redraw(true);
            }
        }

        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            Range range = heightEdit.RulerRange;
            double half = (range.Max - range.Min) / 2;
            // Steps of up to 500 divide by k; larger jumps divide by 1000. Example with k 1000: a
            // value of -2500 and a range of 0..4 (half 2) give 0.5..4.5.
            if (Math.Abs(vScrollBar.Value - lastVScrollValue) <= 500)
            {
                range.Min = (double)-vScrollBar.Value / (double)k - half;
                range.Max = (double)-vScrollBar.Value / (double)k + half;
            }
            else
            {
                range.Min = -vScrollBar.Value / 1000.0 - half;
                range.Max = -vScrollBar.Value / 1000.0 + half;
            }
            lastVScrollValue = vScrollBar.Value;
            heightEdit.RulerRange = range;
            heightEdit.Redraw(true);
        }

        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            // The zeros make SetStartNum take the shift-or-reset branch rather than install an
            // explicit window.
            SetVal(hScrollBar.Value, 0, 0, 0);
        }

        /// <summary>
        /// 重置滚动条
        /// </summary>
        public void ResetScroll()
        {
            // If the value changes, vScrollBar1_ValueChanged recentres the ruler on 0.
            vScrollBar.Value = 0;
        }

        private void CenterCurrentPoint()
        {
            // Follows the sample Index positions past the window start (22 by default). It does
            // nothing when that position is outside the array or not above 0. If the sample lies
            // outside the range, the range is recentred on it with the same half-height and the
            // vertical bar is synced. The depth mode redraws; the height mode only refreshes.
            int pos = Index + hScrollBar.Value;
            if (pos >= heightEdit.PointsData.Length || pos <= 0)
                return;
            if (drawWaterDepthLine2)
            {
                tempDepth = heightEdit.PointsData[pos].Depth;
                Range rg = heightEdit.RulerRange;
                double middle = (rg.Max - rg.Min) / 2;
                if (tempDepth > rg.Max || tempDepth < rg.Min)
                {
                    rg.Min = tempDepth - middle;
                    rg.Max = tempDepth + middle;
                    vScrollBar.Value = -(int)(tempDepth * k);
                    heightEdit.RulerRange = rg;
                    heightEdit.Redraw(true);
                }
            }
            else
            {
                tempDepth = heightEdit.PointsData[pos].Height;
                Range rg = heightEdit.RulerRange;
                double middle = (rg.Max - rg.Min) / 2;
                if (tempDepth > rg.Max || tempDepth < rg.Min)
                {
                    rg.Min = tempDepth - middle;
                    rg.Max = tempDepth + middle;
                    vScrollBar.Value = -(int)(tempDepth * k);
                    heightEdit.RulerRange = rg;
                    heightEdit.Refresh();
                }
            }
        }

        /// <summary>
        /// 鼠标滚轮
        /// </summary>
        private void heightEdit_MouseWheel(object sender, MouseEventArgs e)
        {
            // A positive or zero delta moves 100 samples right and recentres; a negative delta
            // moves 100 left. deltaX is set before the bar changes, so SetStartNum shifts the
            // window by it. The clamping branches leave deltaX as it was.
            if (heightEdit.PointsData.Length == 0)
                return;
            if (e.Delta >= 0)
            {
                if (hScrollBar.Value + 100 <= hScrollBar.Maximum)
                {
                    deltaX = 100;
                    hScrollBar.Value += 100;
                    CenterCurrentPoint();
                }
                else if (hScrollBar.Maximum - 1 >= 0)
                    hScrollBar.Value = hScrollBar.Maximum - 1;
                else
                    hScrollBar.Value = 0;
                return;
            }
            if (hScrollBar.Value - 100 < hScrollBar.Minimum)
            {
                hScrollBar.Value = hScrollBar.Minimum;
                return;
            }
            deltaX = -100;
            hScrollBar.Value -= 100;
            // The start sample's depth is read, falling back to the last sample when the start
            // lies past the array. A recentre only follows when the depth line is shown.
            if (hScrollBar.Value < heightEdit.PointsData.Length)
                tempDepth = heightEdit.PointsData[hScrollBar.Value].Depth;
            else
                tempDepth = heightEdit.PointsData[heightEdit.PointsData.Length - 1].Depth;
            if (!drawWaterDepthLine2)
                return;
            Range rg = heightEdit.RulerRange;
            double middle = (rg.Max - rg.Min) / 2;
            if (tempDepth > rg.Max || tempDepth < rg.Min)
            {
                rg.Min = (int)tempDepth - middle;
                rg.Max = (int)tempDepth + middle;
                vScrollBar.Value = -(int)(tempDepth * k);
                heightEdit.RulerRange = rg;
                heightEdit.Redraw(true);
            }
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        private void heightEdit1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 鼠标放下
        /// </summary>
        private void heightEdit1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 鼠标松开
        /// </summary>
        private void heightEdit1_MouseUp(object sender, MouseEventArgs e)
        {
            // The vertical drag is turned into bar units through k and applied only at 10 or more,
            // clamped to the bar limits. Example with k 1000: lastHeight 2.0 and pointer 2.05 give
            // a move of 50.
            if (isMousedown)
            {
                double height = heightEdit.GetHeight(e.Location);
                int move = (int)((height - lastHeight) * k);
                if (Math.Abs(move) >= 10)
                {
                    if (vScrollBar.Value + move < vScrollBar.Minimum)
                        vScrollBar.Value = vScrollBar.Minimum;
                    else if (vScrollBar.Value + move > vScrollBar.Maximum)
                        vScrollBar.Value = vScrollBar.Maximum;
                    else
                        vScrollBar.Value += move;
                    lastHeight = height;
                }
                // For the horizontal drag, the pixel offset is cancelled if it would push the
                // first sample right of the left edge. Dragging right walks back from StartNumber,
                // lowering startNum until the next sample would leave the left edge. Dragging left
                // walks forward, raising startNum.
                int offset = e.X - oldX;
                Point firstPoint = heightEdit.GetScreenPoint(heightEdit.PointsData[0], 0, this.DataType);
                int startNum = heightEdit.StartNumber;
                int lastX = 0;
                if (firstPoint.X + offset > 0)
                {
                    offset = 0;
                }
                else if (offset > 0 && heightEdit.StartNumber > 0)
                {
                    for (int i = heightEdit.StartNumber - 1; i >= 0; i--)
                    {
                        int x = heightEdit.GetScreenPoint(heightEdit.PointsData[i], 0, this.DataType).X;
                        Point next = heightEdit.GetScreenPoint(heightEdit.PointsData[i + 1], 0, this.DataType);
                        if (next.X + offset <= 0)
                        {
                            offset += lastX;
                            break;
                        }
                        startNum--;
                        lastX = x;
                        if (i == 0)
                        {
                            if (x + offset <= 0)
                                offset += lastX;
                            else
                                offset = 0;
                        }
                    }
                }
                else if (offset < 0 && heightEdit.StartNumber < heightEdit.PointsData.Length - 1)
                {
                    for (int i = heightEdit.StartNumber + 1; i < heightEdit.PointsData.Length; i++)
                    {
                        int x = heightEdit.GetScreenPoint(heightEdit.PointsData[i], 0, this.DataType).X;
                        if (x + offset > 0)
                        {
                            offset += lastX;
                            break;
                        }
                        startNum++;
                        lastX = x;
                    }
                }
                // The final offset becomes whole samples. It is stored on the chart, reported
                // through OffsetX, and SetStartNum applies the new start.
                int dis = (int)(offset / heightEdit.HorizontalScale);
                heightEdit.Offset = dis;
                OffsetXHandle handler = OffsetX;
                if (handler != null)
                    handler(dis);
                SetStartNum(startNum, 0, 0, 0);
            }
            isMousedown = false;
            this.Cursor = Cursors.Default;
        }

        private void heightEdit_MouseEnter(object sender, EventArgs e)
        {
            // Focusing the chart lets it receive wheel messages. Arrow keys still reach this
            // control's ProcessCmdKey, because command keys bubble up to parent controls.
            this.heightEdit.Focus();
        }
    }
}
