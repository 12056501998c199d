/*
 * Plots a series of HeightDepthCorrection records as a height profile beside a 40-pixel value
 * ruler, and lets the user drag points to set their height corrections. PointsData stores the
 * array, and GetList thins it into displayList, which drawing and hit testing use. Redraw paints a
 * back layer (ruler, legend, raw-height segments) and a front layer (corrected line and markers)
 * into two bitmaps, then copies the result to the screen; Paint replays it. Mouse handlers
 * hit-test with GetCorrectionAt, convert the cursor back to a value with GetHeight, and spread the
 * change through ModifyHeight. ResizeBuffers sets the rectangles and bitmaps that every mapping
 * relies on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;
using DataCorrect.Properties;

namespace DataCorrect.Controls
{
    public class HeightEdit : PictureBox
    {
        /// <summary>
        /// Back layer holding the white fill, ruler, legend and raw-height segments; only
        /// Redraw(true) rebuilds it, so dragging can reuse it through Redraw(false).
        /// </summary>
        Bitmap backBitmap;
        /// <summary>
        /// Front layer composed from backBitmap plus the corrected-height line and markers;
        /// PaintEvent and Redraw both copy it to the screen.
        /// </summary>
        Bitmap bufferBitmap;
        /// <summary>
        /// Value range shown from the bottom (Min) to the top (Max) of drawRect; every
        /// value-to-pixel conversion divides by its span, which the RulerRange setter keeps at
        /// least 1.
        /// </summary>
        Range rulerRange;
        /// <summary>
        /// Right-hand 40-pixel strip holding the ruler; drawRect is the remaining width to its
        /// left, and ResizeBuffers sets both.
        /// </summary>
        Rectangle rulerRect;
        Rectangle drawRect;
        /// <summary>
        /// Index into pointsData whose Number or time forms the left edge in HiMax mode;
        /// GetScreenPoint pulls it back to the last index if it runs past the array.
        /// </summary>
        int startNumber;
        bool drawVerticalLine;
        bool drawHorizontalLine;
        /// <summary>
        /// Child label that DrawLableStatus fills with quality and height text and moves near the
        /// cursor; MouseLeave clears it.
        /// </summary>
        Label statusLabel = new Label();
        /// <summary>
        /// PointsData assigns the same array to both fields, so corrections written through
        /// pointsData are also seen through originalPoints.
        /// </summary>
        HeightDepthCorrection[] pointsData = new HeightDepthCorrection[0];
        HeightDepthCorrection[] originalPoints = new HeightDepthCorrection[0];
        HeightDepthCorrection lastPoint = new HeightDepthCorrection();
        /// <summary>
        /// Every MouseMove reassigns this from GetCorrectionAt, so it is null whenever the cursor
        /// is outside drawRect or no point is found.
        /// </summary>
        HeightDepthCorrection selectedPoint = new HeightDepthCorrection();
        /// <summary>
        /// Point last shown by DrawLableStatus; it starts as an empty record, so status text can be
        /// built before any data arrives.
        /// </summary>
        HeightDepthCorrection currentPoint = new HeightDepthCorrection();
        /// <summary>
        /// True only between a left press on a point, with editing enabled, and the next button
        /// release or mouse leave.
        /// </summary>
        bool isDragging;
        /// <summary>
        /// Points actually drawn and hit-tested; GetList rebuilds this whenever PointsData or an
        /// in-range HorizontalScale is set.
        /// </summary>
        List<HeightDepthCorrection> displayList = new List<HeightDepthCorrection>();
        bool editEnable;
        /// <summary>
        /// Serves as the decimation step in GetList (truncated to int), as pixels per sample in
        /// several X mappings, and as the half-width of the neighbourhood ModifyHeight reshapes.
        /// </summary>
        double horizontalScale = 20;
        /// <summary>
        /// pointsData index whose values DrawLableStatus shows; an out-of-range value leaves the
        /// previously shown point in place.
        /// </summary>
        int currentNum;
        /// <summary>
        /// Milliseconds added to a point's time difference in the HiMax time mapping, and
        /// subtracted again when hit testing turns X back into a time.
        /// </summary>
        int offset;
        /// <summary>
        /// Either flag suppresses the GPS-coloured raw segments, the corrected blue line, the
        /// per-segment markers and the legend; drawSpeedLine also makes hit testing use Speed plus
        /// SpeedCorrection as the value.
        /// </summary>
        public bool drawWaterDepthLine;
        public bool drawSpeedLine;
        /// <summary>
        /// When set, GetList keeps every point, GetScreenPoint outside HiMax mode places points by
        /// Number scaled by horizontalScale, and the legend shrinks to two entries.
        /// </summary>
        public bool heightCorrect;
        /// <summary>
        /// Added to the negated depth when GetScreenPoint is asked for flag 2.
        /// </summary>
        public double DepthOffset;
        /// <summary>
        /// Its default value selects column-based hit testing in GetCorrectionAt and Number-based X
        /// placement in HiMax mode.
        /// </summary>
        public DataType DataType;
        public int Len;
        /// <summary>
        /// First pointsData index that GetList samples from.
        /// </summary>
        public int index;
        /// <summary>
        /// When non-zero, GetList stops once a sampled record's RecordNumber exceeds RcdNum plus
        /// the step.
        /// </summary>
        public int RcdNum;
        /// <summary>
        /// Record offset: outside HiMax mode X = RecordNumber − First, and hit testing inverts it
        /// as X + First, which gives one record per pixel.
        /// </summary>
        public int First;
        bool dataChanged;
        private IContainer components;

        /// <summary>
        /// Ruler tick kinds: Major ticks get a long line and a value label, Middle marks the
        /// half-way subdivision, and Minor marks the rest.
        /// </summary>
        private enum RulerMarkType
        {
            Major,
            Minor,
            Middle
        }

        /// <summary>
        /// One ruler tick; Position is the pixel Y measured from the top of rulerRect, and Value is
        /// the ruler value it stands for.
        /// </summary>
        private struct RulerPoint {
            public RulerMarkType Type;
            public int Position;
            public double Value;
        }
        public delegate void UserDrawCrossOperation(Point P);
        public delegate void UserDrawCrossIndex(int index);

        public event UserDrawCrossOperation UserDrawCross;
        public event UserDrawCrossIndex UserDrawCrossByIndex;

        /// <summary>
        /// Clamps both ends into [-10000, 10000], then widens any span under 1 to exactly 1 around
        /// its midpoint, so later divisions by Max − Min never hit zero. Example: Min 5, Max 5.2
        /// gives middle 5.1 and range 4.6..5.6; Min 3, Max 1 (negative span) gives 1.5..2.5.
        /// </summary>
        public Range RulerRange {
            get { return rulerRange; }
            set {
                if (value.Min < -10000) value.Min = -10000;
                if (value.Max > 10000) value.Max = 10000;
                if (value.Max < -10000) value.Max = -10000;
                if (value.Min > 10000) value.Min = 10000;

                if (value.Max - value.Min < 1) {
                    double middle;
                    middle = (value.Min + value.Max) / 2;
                    double w;
                    w = 0.5;

                    value.Max = middle + w;
                    value.Min = middle - w;
                }
                rulerRange = value;
            }
        }
        /// <summary>
        /// Returns early on an unchanged value. Values below 0 or above 100 are clamped without
        /// rebuilding displayList, while in-range values rebuild it through GetList; any redraw is
        /// left to the caller.
        /// </summary>
        public double HorizontalScale {
            get { return horizontalScale; }
            set
            {
                if (horizontalScale == value)
                    return;
                if (value < 0)
                    horizontalScale = 0;
                else if (value > 100)
                    horizontalScale = 100;
                else
                {
                    horizontalScale = value;
                    GetList();
                }
            }
        }
        public int CurrentNum {
            get { return currentNum; }
            set { currentNum = value; }
        }
        public int Offset {
            get { return offset; }
            set { offset = value; }
        }
        /// <summary>
        /// Negative values are stored as 0.
        /// </summary>
        public int StartNumber {
            get { return startNumber; }
            set {
                if (value >= 0)
                    startNumber = value;
                else
                    startNumber = 0;
            }
        }
        /// <summary>
        /// A change repaints both layers, because the ruler and its grid lines live in the back
        /// layer.
        /// </summary>
        public bool DrawVerticalLine {
            get { return drawVerticalLine; }
            set { if (value != drawVerticalLine) { drawVerticalLine = value; Redraw(true); } }
        }
        public bool DrawHorizontalLine {
            get { return drawHorizontalLine; }
            set { if (value != drawHorizontalLine) { drawHorizontalLine = value; Redraw(true); } }
        }
        /// <summary>
        /// Both pointsData and originalPoints receive the same array reference and displayList is
        /// rebuilt; nothing is redrawn until Redraw is called.
        /// </summary>
        public HeightDepthCorrection[] PointsData
        {
            get { return pointsData; }
            set
            {
                dataChanged = true;
                pointsData = value;
                originalPoints = value;
                GetList();
            }
        }
        /// <summary>
        /// Rebuilds displayList from pointsData. Every point is kept in HiMax software mode, with a
        /// scale of 1 or less, or in heightCorrect mode.
        /// </summary>
        public void GetList()
        {
            displayList.Clear();
            if (HCollector.DataSturct.HiMaxSys.SoftwareType == HCollector.DataSturct.HiMaxType.HiMax || !(horizontalScale > 1) || heightCorrect)
            {
                displayList.AddRange(pointsData);
                return;
            }
            // Otherwise every (int)horizontalScale-th point from index is taken; with index 0 and
            // scale 20.7, that is points 0, 20, 40 and so on.
            for (int i = index; i < pointsData.Length; i += (int)horizontalScale)
            {
                // Without a record limit, sampling runs to the end of the array.
                if (RcdNum == 0)
                {
                    displayList.Add(pointsData[i]);
                    continue;
                }
                // With RcdNum 100 and scale 20, sampling ends at the first sampled record whose
                // RecordNumber exceeds 120.
                if (pointsData[i].RecordNumber > RcdNum + (int)horizontalScale) break;
                displayList.Add(pointsData[i]);
            }
        }
        public bool EditEnable
        {
            get { return editEnable; }
            set { editEnable = value; }
        }

        /// <summary>
        /// Starts with a 0..10 value range and a minimum height of 10, adds the status label as a
        /// child, and creates the bitmaps through ResizeBuffers; the Disposed handler releases both
        /// bitmaps.
        /// </summary>
        public HeightEdit() {
            InitializeComponent();
            rulerRange.Min = 0; rulerRange.Max = 10;
            MinimumSize = new Size(MinimumSize.Width, 10);
            Controls.Add(statusLabel);

            statusLabel.AutoSize = true;
            // Alpha 20 gives an almost transparent dark background behind the status text.
            statusLabel.BackColor = Color.FromArgb(20, 0, 0, 0);
            statusLabel.Font = new Font(Resources.LabelFontName, 10, FontStyle.Regular);
            statusLabel.Parent = this;

            ResizeBuffers();
            this.Disposed += new EventHandler((s, e) =>
            {
                if (bufferBitmap != null)
                    bufferBitmap.Dispose();
                if (backBitmap!=null) backBitmap.Dispose();
            });
        }
        /// <summary>
        /// Wires the mouse, paint and resize handlers that drive editing and drawing.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            this.Cursor = Cursors.Cross;
            this.MouseLeave += new EventHandler(this.HeightEdit_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.HeightEdit_MouseMove);
            this.MouseDown += new MouseEventHandler(this.HeightEdit_MouseDown);
            this.Paint += new PaintEventHandler(this.PaintEvent);
            this.MouseUp += new MouseEventHandler(this.HeightEdit_MouseUp);
            this.SizeChanged += new EventHandler(this.SizeChangedEvent);
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Releases the component container, if any, before the base PictureBox cleanup; the
        /// bitmaps are released by the Disposed handler set in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Returns the min and max of Height + HeightCorrection over pointsData. The first point
        /// seeds both ends with its raw Height, so that value also bounds the result: a first
        /// Height of 10 with correction −2 gives Min 8 and Max 10. An empty array returns a default
        /// Range.
        /// </summary>
        public Range GetTotalRange(bool drawWaterDepth = false)
        {
            Range range = new Range();
            int index;
            double currPosition;

            for (index = 0; index < pointsData.Length; index++)
            {
                if (index == 0)
                    range.Max = range.Min = pointsData[index].Height;
                currPosition = pointsData[index].Height + pointsData[index].HeightCorrection;
                if (range.Min > currPosition)
                    range.Min = currPosition;
                if (range.Max < currPosition)
                    range.Max = currPosition;
            }
            return range;
        }
        /// <summary>
        /// With flag true the back layer is rebuilt; with false only the front layer is recomposed
        /// over the existing back layer, which is what dragging uses. Everything runs inside a
        /// catch-all, so an exception stops drawing at that point without surfacing.
        /// </summary>
        public void Redraw(bool flag)
        {
            try
            {
                // Skips the back-layer rebuild when the bitmap reports an undefined pixel format.
                if (flag && backBitmap.PixelFormat != PixelFormat.Undefined)
                {
                    using (Graphics g = Graphics.FromImage(backBitmap))
                    {
                        g.FillRectangle(Brushes.White, new Rectangle(new Point(0, 0), backBitmap.Size));
                        DrawRuler(g);
                        DrawFlag(g);
                        // Draws raw-height segments between consecutive displayed points, coloured
                        // by the starting point's GPS quality: green for RTK, and the same colours
                        // the legend uses for DGPS and single-point fixes; Refract and all other
                        // qualities get colours of their own.
                        for (int index = 0; index < displayList.Count - 1; index++)
                        {

                            Point begin, end;
                            begin = GetScreenPoint(displayList[index], 0, DataType);
                            end = GetScreenPoint(displayList[index + 1], 0, DataType);
                            // The loop ends at the first segment that starts right of drawRect,
                            // and a segment crossing that edge is cut at it.
                            if (begin.X > drawRect.Width) break;
                            if (end.X > drawRect.Width) end.X = drawRect.Width;
                            // Clipping to drawRect can return no pieces when the segment lies
                            // outside vertically; only the first piece is drawn.
                            Point[][] pts = AreaClip.ClipPolyline(new Point[] { begin, end }, drawRect);
                            if (!drawWaterDepthLine && !drawSpeedLine)
                            {
                                if (displayList[index].OriginalDatas.GpsQuality == GPSInfo.GPSQuality.RTK)
                                {
                                    using (Pen p = new Pen(Color.Green, 3))
                                        if (pts.Length > 0)
                                            g.DrawLine(p, pts[0][0], pts[0][1]);
                                    continue;
                                }
                                if (displayList[index].OriginalDatas.GpsQuality == GPSInfo.GPSQuality.DGPS)
                                {
                                    using (Pen p = new Pen(Color.FromArgb(148, 0, 211), 3))
                                        if (pts.Length > 0)
                                            g.DrawLine(p, pts[0][0], pts[0][1]);
                                    continue;
                                }
                                if (displayList[index].OriginalDatas.GpsQuality == GPSInfo.GPSQuality.GPS_Fix)
                                {
                                    using (Pen p = new Pen(Color.FromArgb(0, 229, 238), 3))
                                        if (pts.Length > 0)
                                            g.DrawLine(p, pts[0][0], pts[0][1]);
                                    continue;
                                }
                                if (displayList[index].OriginalDatas.GpsQuality == GPSInfo.GPSQuality.Refract)
                                {
                                    using (Pen p = new Pen(Color.FromArgb(227, 255, 0), 3))
                                        if (pts.Length > 0)
                                            g.DrawLine(p, pts[0][0], pts[0][1]);
                                    continue;
                                }
                                else
                                {
                                    using (Pen p = new Pen(Color.FromArgb(127, 255, 0), 3))
                                        if (pts.Length > 0)
                                            g.DrawLine(p, pts[0][0], pts[0][1]);
                                    continue;
                                }

                            }
                        }
                    }
                }

                // Front layer: copy the back layer, then mark the start of each displayed segment
                // at its corrected height (flag 1). DGPS and GPS_Fix points get a filled dot and
                // each point a blue ring; points above or below drawRect are not marked.
                using (Graphics gg = Graphics.FromImage(bufferBitmap))
                {
                    gg.DrawImage(backBitmap, new Point(0, 0));
                    for (int index = 0; index < displayList.Count - 1; index++)
                    {
                        Point begin, end;
                        begin = GetScreenPoint(displayList[index], 1, DataType);
                        end = GetScreenPoint(displayList[index + 1], 1, DataType);
                        if (begin.X > drawRect.Width) break;
                        // A segment running past the right edge still gets its start point marked
                        // before moving on.
                        if (end.X > drawRect.Width)
                        {
                            if (!drawWaterDepthLine && !drawSpeedLine)
                            {
                                if (displayList[index].OriginalDatas.GpsQuality == GPSInfo.GPSQuality.DGPS)
                                {
                                    using (Brush b = new SolidBrush(Color.FromArgb(148, 0, 211)))
                                        if (begin.Y >= 0 && begin.Y <= drawRect.Height)
                                            gg.FillEllipse(b, begin.X - 3, begin.Y - 3, 6, 6);
                                }
                                else if (displayList[index].OriginalDatas.GpsQuality == GPSInfo.GPSQuality.GPS_Fix)
                                {
                                    using (Brush b = new SolidBrush(Color.FromArgb(0, 229, 238)))
                                        if (begin.Y >= 0 && begin.Y <= drawRect.Height)
                                            gg.FillEllipse(b, begin.X - 3, begin.Y - 3, 6, 6);
                                }

                                if (begin.Y >= 0 && begin.Y <= drawRect.Height)
                                    gg.DrawEllipse(Pens.Blue, begin.X - 3, begin.Y - 3, 6, 6);
                            }
                            continue;
                        }
                        if (!drawWaterDepthLine && !drawSpeedLine)
                        {
                            if (displayList[index].OriginalDatas.GpsQuality == GPSInfo.GPSQuality.DGPS)
                            {
                                using (Brush b = new SolidBrush(Color.FromArgb(148, 0, 211)))
                                    if (begin.Y >= 0 && begin.Y <= drawRect.Height)
                                        gg.FillEllipse(b, begin.X - 3, begin.Y - 3, 6, 6);
                            }
                            else if (displayList[index].OriginalDatas.GpsQuality == GPSInfo.GPSQuality.GPS_Fix)
                            {
                                using (Brush b = new SolidBrush(Color.FromArgb(0, 229, 238)))
                                    if (begin.Y >= 0 && begin.Y <= drawRect.Height)
                                        gg.FillEllipse(b, begin.X - 3, begin.Y - 3, 6, 6);
                            }

                            if (begin.Y >= 0 && begin.Y <= drawRect.Height)
                                gg.DrawEllipse(Pens.Blue, begin.X - 3, begin.Y - 3, 6, 6);
                        }
                    }
                    // Draws the corrected height as a blue polyline. The counter is bounded by
                    // drawRect.Width and only indices below displayList.Count − 1 draw, so at most
                    // Width segments are considered: 800 displayed points in a 500-pixel area give
                    // the first 500.
                    for (int index = 0; index < drawRect.Width; index++)
                    {
                        if (!drawWaterDepthLine && !drawSpeedLine && index < displayList.Count - 1)
                        {
                            Point begin, end;
                            begin = GetScreenPoint(displayList[index], 1, DataType);
                            end = GetScreenPoint(displayList[index + 1], 1, DataType);
                            if (begin.X > drawRect.Width) break;
                            if (end.X > drawRect.Width) end.X = drawRect.Width;
                            Point[][] pts = AreaClip.ClipPolyline(new Point[] { begin, end }, drawRect);
                            // A failure drawing one clipped segment is ignored and the next
                            // segment is tried.
                            try
                            {
                                if (pts.GetLength(0) > 0)
                                    gg.DrawLine(Pens.Blue, pts[0][0], pts[0][1]);
                            }
                            catch { }
                        }
                    }

                    // The marker loops above mark only segment starts, so the last displayed point
                    // gets its own marker. It is drawn only when the record span of displayList is
                    // narrower than drawRect and water-depth mode is off.
                    int num = (int)(displayList[displayList.Count - 1].RecordNumber - displayList[0].RecordNumber);
                    if (displayList.Count > 0 && !drawWaterDepthLine && num < drawRect.Width)
                    {
                        Point begin;
                        begin = GetScreenPoint(displayList[displayList.Count - 1], 1, DataType);
                        if (displayList[displayList.Count - 1].OriginalDatas.GpsQuality == GPSInfo.GPSQuality.DGPS)
                        {
                            using (Brush b = new SolidBrush(Color.FromArgb(148, 0, 211)))
                                if (begin.Y >= 0 && begin.Y <= drawRect.Height)
                                    gg.FillEllipse(b, begin.X - 3, begin.Y - 3, 6, 6);
                        }
                        else if (displayList[displayList.Count - 1].OriginalDatas.GpsQuality == GPSInfo.GPSQuality.GPS_Fix)
                        {
                            using (Brush b = new SolidBrush(Color.FromArgb(0, 229, 238)))
                                if (begin.Y >= 0 && begin.Y <= drawRect.Height)
                                    gg.FillEllipse(b, begin.X - 3, begin.Y - 3, 6, 6);
                        }

                        if (begin.Y >= 0 && begin.Y <= drawRect.Height)
                            gg.DrawEllipse(Pens.Blue, begin.X - 3, begin.Y - 3, 6, 6);
                    }
                }
                // Pushes the frame immediately rather than waiting for a Paint; PaintEvent later
                // repaints the same buffer.
                Graphics g2 = CreateGraphics();
                g2.DrawImage(bufferBitmap, new Point(0, 0));
                g2.Dispose();
            }
            catch { }
        }
        /// <summary>
        /// Repaints the last composed frame; nothing is recomputed here.
        /// </summary>
        void PaintEvent(Object sender, PaintEventArgs e) {
            if (bufferBitmap != null)
                e.Graphics.DrawImage(bufferBitmap, new Point(0, 0));
        }
        /// <summary>
        /// Any size change rebuilds the geometry and the bitmaps.
        /// </summary>
        void SizeChangedEvent(object sender, EventArgs e) {
            ResizeBuffers();
        }

        /// <summary>
        /// Splits the control into the 40-pixel ruler on the right and the drawing area, replaces
        /// both bitmaps at the new size and redraws. Bitmap sizes are kept at least 1, because a
        /// zero-sized Bitmap cannot be created.
        /// </summary>
        void ResizeBuffers() {
            rulerRect = new Rectangle(Width - 40, 0, 40, Height);
            drawRect = new Rectangle(0, 0, Width - 40, Height);
            if (backBitmap != null)
                backBitmap.Dispose();
            if (bufferBitmap != null)
                bufferBitmap.Dispose();
            backBitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            bufferBitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            Redraw(true);
        }
        /// <summary>
        /// 处理MouseDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeightEdit_MouseDown(Object sender, MouseEventArgs e) {
            // Dragging starts only with editing enabled, a left press, and a point whose screen Y
            // lies within 10 pixels of the cursor (flag false).
            if (editEnable)
                if (GetCorrectionAt(e.Location, false, DataType) != null)
                    if (e.Button == MouseButtons.Left) isDragging = true;
        }
        /// <summary>
        /// 处理MouseLeave事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeightEdit_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the control ends any drag and clears the status text.
            isDragging = false; 
            statusLabel.Text = "";
        }
        /// <summary>
        /// 处理MouseUp事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeightEdit_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }
        /// <summary>
        /// 处理MouseMove事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeightEdit_MouseMove(object sender, MouseEventArgs e)
        {
            // Hit-tests with flag true, which accepts the point in the cursor's column whatever
            // its height, so selectedPoint follows the cursor even while not dragging.
            Point point = e.Location;
            selectedPoint = GetCorrectionAt(point, true, DataType);
            if (!isDragging)
                return;
            if (selectedPoint == null)
                return;
            // Sets the correction so the corrected height equals the height under the cursor:
            // Height 12.0 with the cursor at 12.5 gives HeightCorrection 0.5. Redraw(false)
            // follows, because only corrected values change, not the raw back layer.
            selectedPoint.HeightCorrection = GetHeight(point) - selectedPoint.Height;
            ModifyHeight(point, selectedPoint);
            Redraw(false);
        }

        /// <summary>
        /// 修改指定点的高程
        /// </summary>
        /// <param name="point"></param>
        /// <param name="heightDepthCorrectionData"></param>
        private void ModifyHeight(Point point, HeightDepthCorrection heightDepthCorrectionData)
        {
            // Reshapes corrections across a window of (int)horizontalScale points on each side of
            // the selected point, treating its Number as a pointsData index. Nothing changes when
            // the window's right end or the centre reaches the array end; a left end below 0 is
            // moved to 0.
            int center = (int)heightDepthCorrectionData.Number;
            int end = center + (int)horizontalScale;
            int begin = center - (int)horizontalScale;
            if (begin <= 0)
                begin = 0;
            if (end >= pointsData.Length)
                return;
            if (center >= pointsData.Length)
                return;

            // When begin equals center (scale below 1, or the centre at index 0), there is no left
            // side to reshape.
            if (begin != center)
            {
                // Left side: the target Y moves linearly from the left end's current corrected Y
                // toward the cursor, reaching it after scale steps; center − end is −scale, so the
                // sign flips back. Scale 10, left end at Y 200, cursor at 150: the point 5 steps
                // in gets Y 175. Only Y matters, since GetHeight ignores X.
                double beginOffset = point.Y - GetScreenPoint(pointsData[begin], 1, DataType).Y;
                for (int i = begin; i < center; i++)
                {
                    Point pt = new Point(begin + i, point.Y);
                    pt.Y = (int)(GetScreenPoint(pointsData[begin], 1, DataType).Y - beginOffset / (center - end) * (i - begin));
                    pointsData[i].HeightCorrection = GetHeight(pt) - pointsData[i].Height;
                }
            }

            // When (int)horizontalScale is 0, there is no right side to reshape.
            if (end == center)
                return;
            // Right side: the target Y runs from the cursor at the centre to the right end's
            // corrected Y, which is excluded. Scale 10, cursor 150, right end 200: the point 5
            // past the centre gets 175. The centre itself is rewritten with the cursor's height
            // again.
            double endOffset = point.Y - GetScreenPoint(pointsData[end], 1, DataType).Y;
            for (int i = center; i < end; i++)
            {
                Point pt = new Point(center + i, point.Y);
                pt.Y = (int)(point.Y - endOffset / (end - center) * (i - center));
                pointsData[i].HeightCorrection = GetHeight(pt) - pointsData[i].Height;
            }
        }
        /// <summary>
        /// 绘制尺子
        /// </summary>
        /// <param name="g"></param>
        private void DrawRuler(Graphics g) {
            // Picks a tick step from the value span, builds the tick positions, then draws the
            // ruler line, the labelled major ticks, and the middle and minor ticks.
            g.FillRectangle(Brushes.White, rulerRect);
            double num1 = rulerRange.Max - rulerRange.Min;
            int num2;
            // GetRulerStep chooses the step from the span and a tenth of it, rounded; a span of 10
            // gives step 1, and a span of 100 gives 10.
            num2 = GetRulerStep(num1, (int)Math.Round(num1 / 10));
            RulerPoint[] rulerPoints = GetRulerPoints(num2);
            if (rulerPoints.Length == 0)
                return;

            using (Pen p = new Pen(Color.Black, 2))
                g.DrawLine(p, rulerRect.Location, new Point(rulerRect.Left, rulerRect.Bottom));

            int fontSize = 10;
            using (Font font = new Font(Resources.WenQuanYiMicroHeiMono, 10))
            {
                // Font sizing: measure the Max label at 10 points, scale it to fill 75% of the
                // ruler width, cap the result at two pixels less than one major step's height,
                // rescale relative to the measured height, and finally clamp to 8..14 points.
                SizeF sizeOfMax = g.MeasureString(rulerRange.Max.ToString(Resources.RulerValueFormat), font);
                double scale = rulerRect.Width * 0.75 / sizeOfMax.Width;
                fontSize = (int)Math.Round(sizeOfMax.Height * scale);
                int sizeOfNum2 = (int)(num2 / (rulerRange.Max - rulerRange.Min) * rulerRect.Height);
                if (fontSize > sizeOfNum2 - 2)
                    fontSize = sizeOfNum2 - 2;
                fontSize = (int)(fontSize / sizeOfMax.Height * 8f);
            }
            if (fontSize < 8)
                fontSize = 8;
            else if (fontSize > 14)
                fontSize = 14;

            using (Font font = new Font(Resources.WenQuanYiMicroHeiMono, fontSize))
            {
                for (int i = 0; i < rulerPoints.Length; i++)
                {
                    RulerPoint rulerPoint = rulerPoints[i];
                    switch (rulerPoint.Type)
                    {
                        case RulerMarkType.Major:
                            // Only the Major case tests i, so a major tick that is the first entry
                            // in the list gets no line or label.
                            if (i != 0)
                            {
                                using (Pen p = new Pen(Color.Black, 2))
                                    g.DrawLine(p, rulerRect.Left, rulerPoint.Position, (int)(rulerRect.Width * 0.75) + rulerRect.Left, rulerPoint.Position);
                                // The label sits at a quarter of the ruler width, above its tick
                                // by the font size plus 5 pixels.
                                g.DrawString(rulerPoint.Value.ToString(Resources.RulerValueFormat), font, Brushes.Black, (int)(rulerRect.Width * 0.25) + rulerRect.Left, rulerPoint.Position - fontSize - 5);
                                if (drawHorizontalLine)
                                {
                                    using (Pen pen = new Pen(Color.Gray, 1))
                                    {
                                        pen.DashStyle = DashStyle.Dash;
                                        // With drawHorizontalLine set, each labelled major tick
                                        // also gets a dashed grey line across to the ruler.
                                        g.DrawLine(pen, Left, rulerPoint.Position, rulerRect.Left, rulerPoint.Position);
                                    }
                                }
                            }
                            break;
                        // Middle ticks span a quarter of the ruler width, and minor ones a fifth.
                        case RulerMarkType.Middle:
                            using (Pen p = new Pen(Color.Black, 1))
                                g.DrawLine(p, rulerRect.Left, rulerPoint.Position, (int)(rulerRect.Width * 0.25) + rulerRect.Left, rulerPoint.Position);
                            break;
                        case RulerMarkType.Minor:
                            using (Pen p = new Pen(Color.Black, 1))
                                g.DrawLine(p, rulerRect.Left, rulerPoint.Position, (int)(rulerRect.Width * 0.2) + rulerRect.Left, rulerPoint.Position);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 获取尺子上的点
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private RulerPoint[] GetRulerPoints(int num)
        {
            // Builds ticks for a major step of num value units: num3 is pixels per unit and num4
            // pixels per step. The step is split into 10, 5, 2 or 1 parts, the finest that keeps
            // sub-ticks at least 5 pixels apart. Example: 400 pixels for 0..10 with step 1 gives
            // 40 pixels per step; 10 parts would be 4 pixels, so it uses 5 parts of 0.2, 8 pixels
            // each.
            List<RulerPoint> li = new List<RulerPoint>();
            double num1 = rulerRange.Max - rulerRange.Min;
            double num3 = rulerRect.Height / num1;
            double num4 = num * num3;
            double subValue;
            int subCount;
            if (num4 / 10 >= 5)
            {
                subValue = num / 10d;
                subCount = 10;
            }
            else if (num4 / 5 >= 5)
            {
                subValue = num / 5d;
                subCount = 5;
            }
            else if (num4 / 2 >= 5)
            {
                subValue = num / 2d;
                subCount = 2;
            }
            else
            {
                subValue = num;
                subCount = 1;
            }
            // num5 counts the steps in the span; num2 is Min truncated to an integer and then
            // moved toward zero to a multiple of the step, so Min 3.7 with step 2 gives 3 and then
            // 2.
            int num5 = (int)Math.Round(num1 / num);
            int num2 = (int)rulerRange.Min;
            num2 -= num2 % num;
            double subPixels = num4 / subCount;

            // Walks the majors upward from num2; per10All is a major's distance in pixels above
            // the bottom, and the walk stops once it reaches the top. In the 0..10 example, the
            // major at 10 lies 400 pixels up and ends the loop.
            for (int num7 = 0; num7 <= num5 + 1; num7++)
            {
                int per10All = (int)Math.Round((num2 + num7 * num - rulerRange.Min) * num3);
                if (per10All >= rulerRect.Height)
                    break;
                // Before the first major, sub-ticks below it are added with descending values
                // while their position stays greater than zero; they can land below the visible
                // bottom.
                if (num7 == 0)
                {
                    for (int i = 1; i < subCount; i++)
                    {
                        RulerPoint belowPoint = new RulerPoint();
                        // With an even number of parts, the half-way sub-tick is marked Middle.
                        if (subCount % 2 == 0 && i == subCount / 2)
                            belowPoint.Type = RulerMarkType.Middle;
                        else
                            belowPoint.Type = RulerMarkType.Minor;
                        if (per10All < i * subPixels + rulerRect.Height)
                        {
                            belowPoint.Position = rulerRect.Height + (int)(i * subPixels) - per10All;
                            belowPoint.Value = num2 + num7 * num - i * subValue;
                            li.Add(belowPoint);
                        }
                    }
                }
                // Positions are measured from the top, hence Height − per10All.
                RulerPoint per10Points = new RulerPoint();
                per10Points.Type = RulerMarkType.Major;
                per10Points.Value = num2 + num7 * num;
                per10Points.Position = rulerRect.Height - per10All;
                li.Add(per10Points);
                for (int i = 1; i < subCount; i++)
                {
                    RulerPoint per5Points = new RulerPoint();
                    if (subCount % 2 == 0 && i == subCount / 2)
                        per5Points.Type = RulerMarkType.Middle;
                    else
                        per5Points.Type = RulerMarkType.Minor;
                    // Sub-ticks above each major are added only while they stay below the top
                    // edge.
                    if (per10All + i * subPixels < rulerRect.Height)
                    {
                        per5Points.Position = rulerRect.Height - per10All - (int)(i * subPixels);
                        per5Points.Value = num2 + num7 * num + i * subValue;
                        li.Add(per5Points);
                    }
                }
            }
            return li.ToArray();
        }
        /// <summary>
        /// 绘制图例
        /// </summary>
        /// <param name="g"></param>
        private void DrawFlag(Graphics g)
        {
            // Draws the colour legend in the bottom-left corner; nothing is drawn in water-depth
            // or speed mode.
            using (Font font = new Font(Resources.WenQuanYiMicroHeiMono, 9))
            {
                if (drawWaterDepthLine || drawSpeedLine)
                    return;

                // heightCorrect mode shows two entries, DGPS and corrected, 20 pixels apart at the
                // bottom; otherwise five entries start 90 pixels above the bottom. Each label sits
                // 5 pixels above its swatch line.
                if (heightCorrect)
                {
                    using (Pen pen = new Pen(Color.FromArgb(148, 0, 211), 5))
                        g.DrawLine(pen, new Point(2, Height - 30), new Point(42, Height - 30));

                    using (Brush brush = new SolidBrush(Color.FromArgb(148, 0, 211)))
                        g.DrawString(Resources.LegendDgps, font, brush, new PointF(42, Height - 35));

                    using (Pen pen = new Pen(Color.Blue, 5))
                        g.DrawLine(pen, new Point(2, Height - 10), new Point(42, Height - 10));
                    g.DrawString(Resources.LegendCorrected, font, Brushes.Blue, new PointF(42, Height - 15));

                }
                else
                {
                    using (Pen pen = new Pen(Color.FromArgb(148, 0, 211), 5))
                        g.DrawLine(pen, new Point(2, Height - 90), new Point(42, Height - 90));

                    using (Brush brush = new SolidBrush(Color.FromArgb(148, 0, 211)))
                        g.DrawString(Resources.LegendDgps, font, brush, new PointF(42, Height - 95));

                    using (Pen pen = new Pen(Color.FromArgb(0, 229, 238), 5))
                        g.DrawLine(pen, new Point(2, Height - 70), new Point(42, Height - 70));

                    using (Brush brush = new SolidBrush(Color.FromArgb(0, 229, 238)))
                        g.DrawString(Resources.LegendSingle, font, brush, new PointF(42, Height - 75));

                    using (Pen pen = new Pen(Color.FromArgb(227, 25, 22), 5))
                        g.DrawLine(pen, new Point(2, Height - 50), new Point(42, Height - 50));

                    using (Brush brush = new SolidBrush(Color.FromArgb(227, 25, 22)))
                        g.DrawString(Resources.LegendFloat, font, brush, new PointF(42, Height - 55));

                    using (Pen pen = new Pen(Color.Green, 5))
                        g.DrawLine(pen, new Point(2, Height - 30), new Point(42, Height - 30));
                    g.DrawString(Resources.LegendRtk, font, Brushes.Green, new PointF(42, Height - 35));

                    using (Pen pen = new Pen(Color.Blue, 5))
                        g.DrawLine(pen, new Point(2, Height - 10), new Point(42, Height - 10));
                    g.DrawString(Resources.LegendCorrected, font, Brushes.Blue, new PointF(42, Height - 15));

                }
            }
        }
        /// <summary>
        /// 通过鼠标位置获取当前数据点
        /// </summary>
        /// <param name="p"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        private HeightDepthCorrection GetCorrectionAt(Point p, bool flag, DataType dataType)
        {
            // Finds the point under cursor p, or returns null. With flag false, the point's screen
            // Y must also be within 10 pixels of p.Y; flag true skips that test.
            HeightDepthCorrection heightDepthCorrection = null;
            int y;

            if (!drawRect.Contains(p))
                return null;

            // Default DataType uses a column index of round(X / scale) into displayList: scale 20
            // and X 47 give round(2.35) = 2.
            if (dataType == default(DataType))
            {
                int x = (int)Math.Round(p.X / horizontalScale);
                if (x < 0)
                    return null;
                if (x >= displayList.Count)
                    return null;
                heightDepthCorrection = displayList[x];
            }
            else
            {
                if (pointsData == null) return null;
                if (displayList.Count == 0) return null;

                int x = 0;
                // HiMax mode turns X back into a time by inverting GetScreenPoint: startNumber's
                // time plus X/scale − offset milliseconds. Other modes use X + First, one record
                // per pixel.
                if (HCollector.DataSturct.HiMaxSys.SoftwareType == HCollector.DataSturct.HiMaxType.HiMax)
                {
                    DateTime dtNowtime = pointsData[startNumber].OriginalDatas.Time + TimeSpan.FromMilliseconds(p.X / horizontalScale - offset);
                    // Each consecutive pair bracketing that time sets x to the nearer of the two;
                    // the loop does not stop, so the last bracketing pair wins. A time after the
                    // last point selects the last index, and one before the first leaves x at 0.
                    for (int begin = 0; begin < pointsData.Length - 1; begin++)
                    {
                        if (dtNowtime >= pointsData[begin].OriginalDatas.Time && dtNowtime <= pointsData[begin + 1].OriginalDatas.Time)
                        {
                            TimeSpan timeA = (dtNowtime - pointsData[begin].OriginalDatas.Time).Duration();
                            TimeSpan timeB = (dtNowtime - pointsData[begin + 1].OriginalDatas.Time).Duration();
                            x = timeA < timeB ? begin : begin + 1;
                        }
                    }
                    if (dtNowtime > pointsData[pointsData.Length - 1].OriginalDatas.Time)
                        x = pointsData.Length - 1;
                }
                else
                    x = p.X + First;

                bool search;
                // For an out-of-range x, negative values and x equal to the length return null;
                // only x beyond the length goes on to the search.
                if (x < 0 || x >= pointsData.Length)
                {
                    if (x <= pointsData.Length)
                        return null;
                    search = true;
                }
                else
                {
                    heightDepthCorrection = pointsData[x];
                    // Record numbers are expected to equal index + 1; a mismatch triggers a search
                    // of displayList.
                    search = pointsData[x].RecordNumber != x + 1;
                }

                if (search)
                {
                    // Takes the first displayed point whose RecordNumber lies within x ± (scale/2
                    // + 1), so scale 20 and x 100 accept 89..111. If none matches, any point
                    // already taken from pointsData is kept.
                    for (int begin = 0; begin < displayList.Count; begin++)
                        if (displayList[begin].RecordNumber <= x + horizontalScale / 2 + 1)
                            if (displayList[begin].RecordNumber >= x - horizontalScale / 2 - 1)
                            {
                                heightDepthCorrection = displayList[begin];
                                break;
                            }
                }
                if (heightDepthCorrection == null)
                    return null;
            }

            // Screen Y of the point's value, using the same mapping as GetScreenPoint: speed plus
            // its correction in speed mode, corrected height otherwise.
            if (drawSpeedLine)
                y = drawRect.Height - (int)(drawRect.Height / (rulerRange.Max - rulerRange.Min) * (heightDepthCorrection.Speed + heightDepthCorrection.SpeedCorrection - rulerRange.Min));
            else
                y = drawRect.Height -
                        (int)(drawRect.Height /
                        (rulerRange.Max -
                        rulerRange.Min) *
                        ((double)heightDepthCorrection.Height +
                        (double)heightDepthCorrection.HeightCorrection -
                        rulerRange.Min));

            // The non-short-circuit | evaluates both sides; either one passing returns the point.
            if (Math.Abs(y - p.Y) < 10 | flag)
                return heightDepthCorrection;
            return null;
        }
        /// <summary>
        /// Returns false when point.X is negative or not below displayList.Count. Otherwise it
        /// reads the record number at column X/scale and finds the displayed point with the closest
        /// RecordNumber, the earliest on ties. It then rescans from five points before to four
        /// after that point, keeps the closest one under 10 records away, and writes the result
        /// into nearestIndex.
        /// </summary>
        private bool FindNearestIndex(Point point, ref int nearestIndex)
        {
            int count = displayList.Count;
            int nearest = 0;
            if (point.X > count - 1)
                return false;
            if (point.X < 0)
                return false;
            int recordNumber = (int)displayList[(int)(point.X / horizontalScale)].RecordNumber;
            int minDistance = (int)Math.Abs(displayList[0].RecordNumber - recordNumber);
            for (int i = 0; i < count; i++)
            {
                if (Math.Abs(displayList[i].RecordNumber - recordNumber) >= minDistance)
                    continue;
                minDistance = (int)Math.Abs(displayList[i].RecordNumber - recordNumber);
                nearest = i;
            }
            nearestIndex = nearest;
            int center = nearestIndex;
            minDistance = 10;
            for (int i = center - 5; i < center + 5; i++)
            {
                if (i < 0 || i >= count)
                    continue;
                if ((int)Math.Abs(displayList[i].RecordNumber - recordNumber) >= minDistance)
                    continue;
                nearestIndex = i;
                minDistance = (int)Math.Abs(displayList[i].RecordNumber - recordNumber);
            }
            return true;
        }
        /// <summary>
        /// 获取一个尽量大的数的百分之十是几
        /// </summary>
        /// <param name="num"></param>
        /// <param name="digit"></param>
        /// <returns></returns>
        private int GetRulerStep(double num, int digit)
        {
            // Returns a round tick step near digit, and returns 1 and 2 unchanged. Otherwise total
            // grows by per10, whose increment steps through 5, 10, 25 and 50 times a power of ten,
            // the power rising after each four. It changes only when remainder is 0, which happens
            // every third pass or when total lands on a multiple of 25.
            if (digit == 1)
                return digit;
            if (digit == 2)
                return digit;

            int per10 = 0;
            int power = -1;
            int count = 0;
            int total = 0;
            int last = 0;
            int remainder = 0;
            int loops = 0;
            while (total <= num)
            {
                if (remainder == 0 && loops != 0)
                {
                    switch (count % 4)
                    {
                        case 0:
                            power++;
                            per10 = (int)(Math.Pow(10, power) * 5);
                            break;
                        case 1:
                            per10 = (int)(Math.Pow(10, power) * 10);
                            break;
                        case 2:
                            per10 = (int)(Math.Pow(10, power) * 25);
                            break;
                        case 3:
                            per10 = (int)(Math.Pow(10, power) * 50);
                            break;
                    }
                    count++;
                }
                remainder = loops % 3;
                total += per10;
                if (digit < last || digit > total)
                {
                    last = total;
                    if (total % 25 == 0)
                        remainder = 0;
                    loops++;
                    continue;
                }
                // Once digit lies between last and total, the nearer of the two is returned, with
                // ties going to the lower: digit 3 gives 5, 7 gives 5, 8 gives 10, and 0 gives 1.
                // If total passes num first, the result is 1.
                if (digit * 2 <= last + total)
                    return last > 0 ? last : 1;
                return total > 0 ? total : 1;
            }
            return 1;
        }
        /// <summary>
        /// 获取纵坐标
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public double GetHeight(Point pt)
        {
            // Inverse of GetScreenPoint's Y mapping: the bottom of drawRect maps to Min and the
            // top to Max. With range 0..10 and a 400-pixel area, Y 100 gives 300 × 10 / 400 = 7.5.
            return ((double)drawRect.Height - pt.Y) * (rulerRange.Max - rulerRange.Min) / drawRect.Height + rulerRange.Min;
        }
        /// <summary>
        /// 获取指定数据的的屏幕坐标
        /// </summary>
        /// <param name="point"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public Point GetScreenPoint(HeightDepthCorrection point, int flag, DataType dataType)
        {
            // X depends on the mode. HiMax places by Number or by milliseconds since startNumber's
            // time plus offset, scaled by horizontalScale; otherwise one pixel per record from
            // First, or Number scaled when heightCorrect is set. Y comes from the value chosen by
            // flag.
            Point pt = new Point();
            double height = 0;

            if (HCollector.DataSturct.HiMaxSys.SoftwareType == HCollector.DataSturct.HiMaxType.HiMax)
            {
                // As a side effect, pulls the startNumber field back to the last index.
                if (startNumber >= pointsData.Length)
                    startNumber = pointsData.Length - 1;
                if (dataType == default(DataType))
                    pt.X = (int)(horizontalScale * (point.Number - startNumber));
                else
                    pt.X = (int)(horizontalScale * ((point.OriginalDatas.Time - pointsData[startNumber].OriginalDatas.Time).TotalMilliseconds + offset));
            }
            else if (!heightCorrect)
                pt.X = (int)(point.RecordNumber - First);
            else
                pt.X = (int)(horizontalScale * (point.Number - First));

            // flag 0 means raw height, 1 corrected height, 2 depth shown downward and shifted by
            // DepthOffset, and anything else 0.
            switch (flag)
            {
                case 0:
                    height = point.Height;
                    break;
                case 1:
                    height = point.Height + point.HeightCorrection;
                    break;
                case 2:
                    height = -point.Depth + DepthOffset;
                    break;
                default:
                    height = 0;
                    break;
            }
            // Linear map with Min at the bottom edge: range 0..10 over 400 pixels puts 7.5 at Y
            // 400 − 40 × 7.5 = 100. Values outside the range land outside drawRect.
            pt.Y = drawRect.Height - (int)(drawRect.Height / (rulerRange.Max - rulerRange.Min) * (height - rulerRange.Min));
            return pt;
        }
        /// <summary>
        /// Shows the quality, raw height and corrected height of pointsData[currentNum] in the
        /// status label, and places the label near point, away from the ruler and the top and
        /// bottom edges.
        /// </summary>
        public void DrawLableStatus(Point point)
        {
            if (currentNum >= 0 && currentNum < pointsData.Length)
                currentPoint = pointsData[currentNum];

            string outputStr = Resources.StatusTitle;
            // Qualities other than these four add no quality text.
            if (currentPoint.OriginalDatas.GpsQuality == GPSInfo.GPSQuality.RTK)
                outputStr += Resources.StatusRtk;
            else if (currentPoint.OriginalDatas.GpsQuality == GPSInfo.GPSQuality.DGPS)
                outputStr += Resources.StatusDgps;
            else if (currentPoint.OriginalDatas.GpsQuality == GPSInfo.GPSQuality.GPS_Fix)
                outputStr += Resources.StatusSingle;
            else if (currentPoint.OriginalDatas.GpsQuality == GPSInfo.GPSQuality.Refract)
                outputStr += Resources.StatusFloat;
            outputStr += Resources.StatusLineEnd;
            outputStr = outputStr + Resources.StatusHeight + currentPoint.Height.ToString(Resources.HeightValueFormat) + Resources.StatusLineEnd;
            outputStr = outputStr + Resources.StatusCorrectedHeight + (currentPoint.Height + currentPoint.HeightCorrection).ToString(Resources.HeightValueFormat) + Resources.StatusLineEnd;

            // The text is set through Invoke so callers off the UI thread can use this method; it
            // is skipped before the window handle exists.
            if (IsHandleCreated)
                Invoke(new EventHandler((sender, e) => statusLabel.Text = outputStr));

            // Example with a 900×400 control and point (700, 50): X starts at 740 and moves left
            // by 250 to 490, because only 160 pixels remain before the ruler. Y becomes 10 near
            // the top, then 110 because point.Y is under 250.
            Point location = new Point(point.X + 40, Bottom / 2);
            if (point.Y < 80)
                location.Y = 10;
            if (Width - point.X - rulerRect.Width < 200)
            {
                location.X = location.X - 250;
                if (location.X < 100)
                    location.X += 50;
            }
            if (Height - point.Y < 250)
                location.Y = location.Y - 100;
            if (point.Y < 250)
                location.Y = location.Y + 100;
            statusLabel.Location = location;
            statusLabel.Refresh();
        }
    }
}
