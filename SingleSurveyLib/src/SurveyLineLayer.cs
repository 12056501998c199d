/*
 * Draws survey records on a chart layer in two ways: records of the current line that have just
 * arrived are drawn straight onto the layer, and all stored survey lines are redrawn on a
 * background thread. Invalidate works out the marker size and thinning spacing, shows the last
 * finished background picture converted to the current view, draws pending records and the depth
 * legend, and then starts or restarts the drawing thread. That thread renders into workLayer,
 * publishes a copy to bufferLayer, adds the pending records and copies the result onto this layer.
 * DrawRecords fills selectRecords, which Select scans for hit testing. LayerDCLock guards the
 * layer pixels and selectLock guards the selection list.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Collector;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using System.Threading;
using System.Collections.Generic;
using SCollector.FunctionClass;
using HCollector.Controls;
using SurveyLib;
using WindowsAPI;
using SingleSurveyLib.Properties;

namespace SingleSurveyLib
{
    /// <summary>
    /// 测线记录图层显示
    /// </summary>
    public partial class SurveyLineLayer : ChartLayer
    {
        #region Constants
        /// <summary>
        /// 记录质量标志：显示水深
        /// </summary>
        private const int QualityShowDepth = 1;
        /// <summary>
        /// 记录质量标志：追线点
        /// </summary>
        private const int QualityTrackledPoint = 4;
        /// <summary>
        /// 记录质量标志：标记点
        /// </summary>
        private const int QualityMarkPoint = 8;
        /// <summary>
        /// 记录质量标志：预测点
        /// </summary>
        private const int QualityPrepoint = 32;

        /// <summary>
        /// Win32 stock-object index for the hollow brush; while it is selected, Ellipse draws only
        /// an outline.
        /// </summary>
        private const int NULL_BRUSH = 5;
        /// <summary>
        /// Win32 background mode in which text drawing leaves the background pixels untouched.
        /// </summary>
        private const int TRANSPARENT = 1;
        /// <summary>
        /// Win32 DrawText format flags; DT_CALCRECT only measures the text into the rectangle
        /// without drawing it, which DrawMarkNumber and DrawLineName use before centring.
        /// </summary>
        private const int DT_CENTER = 0x1;
        private const int DT_VCENTER = 0x4;
        private const int DT_SINGLELINE = 0x20;
        private const int DT_NOCLIP = 0x100;
        private const int DT_CALCRECT = 0x400;
        #endregion

        #region Public Properties
        /// <summary>
        /// 显示参数
        /// </summary>
        public RecordDisplay CurrentDisplayParams { get; set; }

        /// <summary>
        /// The display name is read from the resource table on every access, so it follows the UI
        /// culture of the calling thread.
        /// </summary>
        public override string LayerName
        {
            get { return Resources.ResourceManager.GetString("Title_DisplayRecords"); }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// 绘制缓冲里的记录
        /// </summary>
        public void DrawBufferRecords()
        {
            // GetBuffer hands over the records that arrived since the last flush; the array is
            // also kept in bufferRecords so the drawing thread can overlay the same pending
            // records on its picture.
            this.bufferRecords = ((SingleSurveyLineManager)this.lineManager).GetBuffer();
            Rectangle ClipRect = new Rectangle(new Point(0, 0), LayerSize);
            List<SingleRecord> AllRecords = new List<SingleRecord>();
            // The previous batch's last record goes first so the first new record is joined to it
            // and the track shows no gap between batches.
            if (this.lastRecord != null)
            {
                AllRecords.Add(this.lastRecord);
            }
            AllRecords.AddRange(this.bufferRecords);
            object layerLock = this.LayerDCLock;
            bool lockTaken = false;
            try
            {
                // DrawRecords takes the same lock again; Monitor is reentrant, so the nesting also
                // works when Invalidate already holds the lock.
                Monitor.Enter(layerLock, ref lockTaken);
                // Passing the current line name makes DrawRecords apply no pixel thinning (nSpace
                // 0) to these live records.
                if (DrawRecords(this, AllRecords.ToArray(), ClipRect, this.coordinateLayer, this.lineManager.CurrentLineName))
                {
                    this.IsNull = false;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(layerLock);
                }
            }

            // An empty batch keeps the earlier lastRecord, so the next batch still connects to it.
            if (this.bufferRecords.Length != 0)
            {
                //保留最后一个记录用于连线
                this.lastRecord = this.bufferRecords[this.bufferRecords.Length - 1];
            }
            //清空缓冲
            ((SingleSurveyLineManager)this.lineManager).FlushBuffer();
        }

        /// <summary>
        /// 重画
        /// </summary>
        public override void Invalidate()
        {
            // Both screen sizes are derived from world lengths in the display parameters, so they
            // change with zoom.
            RecordDisplay dRD = this.CurrentDisplayParams;

            //标记点的屏幕大小，限制在0~100之间
            int nLength = (int)this.coordinateLayer.GetScreenLength(dRD.RectSize);
            // Example: a RectSize that maps to 130 px gives markSize 100, and a negative mapping
            // gives 0, which DrawSquarePoint and DrawCirclePoint treat as no fill.
            if (nLength < 0)
            {
                nLength = 0;
            }
            if (nLength > 100)
            {
                nLength = 100;
            }
            this.markSize = nLength;

            //抽稀间隔的屏幕长度，不小于5且不小于标记点大小
            nLength = (int)this.coordinateLayer.GetScreenLength(dRD.ShowSpace);
            // Example: ShowSpace maps to 3 px and markSize is 20, so 3 is raised to 5 and then to
            // 20, giving showSpace 20. DrawSurveyLines compares line and cell diagonals against
            // this value.
            if (nLength < 5)
            {
                nLength = 5;
            }
            if (nLength < this.markSize)
            {
                nLength = this.markSize;
            }
            this.showSpace = nLength;

            object objTemp = this.selectLock;
            bool TakenLock = false;
            try
            {
                Monitor.Enter(objTemp, ref TakenLock);
                // DrawRecords rebuilds the selection list as it draws each record inside the view,
                // so entries from the old view must go before the redraw.
                this.selectRecords.Clear();//清空已选择记录的缓冲
            }
            finally
            {
                if (TakenLock)
                {
                    Monitor.Exit(objTemp);
                }
            }

            objTemp = this.LayerDCLock;
            TakenLock = false;
            try
            {
                Monitor.Enter(objTemp, ref TakenLock);
                // Holding LayerDCLock keeps the drawing thread from copying its result onto this
                // layer between the clear and the redraw below.
                base.Invalidate();
                // Until the thread has finished one pass there is no buffered picture. After that,
                // the last picture is converted onto this layer for the current view, together
                // with the scale, angle and origin saved with it, so the screen is filled before
                // the new pass ends.
                if (this.bufferReady)
                {
                    CoordinateLayer.LayerCoordinateConvert(this.coordinateLayer, this, this.bufferLayer, this.bufferLayer);
                }
                // Pending live records and the legend are drawn over the converted picture so they
                // stay on top of it.
                DrawBufferRecords();
                if (DrawDepthLegend(this.LayerDC))
                {
                    this.IsNull = false;
                }
            }
            finally
            {
                if (TakenLock)
                {
                    Monitor.Exit(objTemp);
                }
            }

            // drawStatus is set to Waiting before Start, so a second Invalidate that arrives
            // before the thread runs takes the else branch and cannot start a second thread.
            if (this.drawStatus == ProcessStatus.Finish)
            {//上次绘制线程已完成，启动新的绘制线程
                this.drawThread = new Thread(DrawLayerThread);
                this.cancelDraw = false;
                // The new thread copies the caller's cultures, so number formats and resource
                // strings in the drawing match the UI thread.
                this.drawThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                this.drawThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                this.drawStatus = ProcessStatus.Waiting;
                this.drawThread.IsBackground = true;
                this.drawThread.Start();
            }
            else
            {
                // In follow mode, or when the scale is unchanged, the running pass may finish; a
                // changed scale makes its picture useless, so the pass is cancelled. In both cases
                // needRedraw makes the thread loop once more with the new view.
                if (!this.FollowMode && this.bufferReady && this.bufferLayer.CurrentScale != this.coordinateLayer.CurrentScale)
                {/*显示比例发生改变，中断当前绘制*/
                    this.cancelDraw = true;
                }
                this.needRedraw = true;
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public override void Dispose()
        {
            // The drawing thread is stopped before the layers it draws into are disposed; any
            // exception raised while stopping it is ignored.
            if (this.drawThread != null)
            {
                try
                {
                    if (this.drawThread.IsAlive)
                    {
                        this.drawThread.Abort();
                    }
                }
                catch
                {
                }
            }
            this.bufferLayer.Dispose();
            this.workLayer.Dispose();
            base.Dispose();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// 新增测线后清除最后一个记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="line"></param>
        private void OnAfterAddSurveyLine(object sender, SurveyLine line)
        {
            // Without this, DrawBufferRecords would join the first record of the new line to the
            // last record of the previous line.
            this.lastRecord = null;
        }

        /// <summary>
        /// 测线区域对角线的屏幕距离
        /// </summary>
        /// <param name="showRect"></param>
        /// <param name="nDistance"></param>
        /// <returns>区域在屏幕内返回true</returns>
        private bool GetSurveyLineDistance(AreaRect showRect, ref int nDistance)
        {
            // The rectangle's four corners are projected in the order NE, NW, SW, SE, and the
            // first corner is repeated to close the ring before the polygon is clipped to the
            // layer.
            Point[] Points = new Point[5];
            coordinateLayer.CoordToScreen(showRect.ToNorth, showRect.ToEast, ref Points[0]);
            coordinateLayer.CoordToScreen(showRect.ToNorth, showRect.ToWest, ref Points[1]);
            coordinateLayer.CoordToScreen(showRect.ToSouth, showRect.ToWest, ref Points[2]);
            coordinateLayer.CoordToScreen(showRect.ToSouth, showRect.ToEast, ref Points[3]);
            Points[4] = Points[0];
            Rectangle clipRect = new Rectangle(new Point(0, 0), LayerSize);
            AreaClip.ClipPolygon(ref Points, clipRect);
            // Two points or fewer after clipping means the area lies outside the layer; nDistance
            // is then left unchanged.
            if (Points.Length <= 2)
            {
                return false;
            }
            // The length between vertices 0 and 2 of the clipped polygon is used; for a rectangle
            // the clip left whole, these are opposite corners. Example: offsets of 300 and 400 px
            // give 500.
            int nOffsetX = Points[0].X - Points[2].X;
            int nOffsetY = Points[0].Y - Points[2].Y;
            nDistance = (int)Math.Sqrt(nOffsetX * nOffsetX + nOffsetY * nOffsetY);
            return true;
        }

        /// <summary>
        /// 绘制深度色带以及刻度
        /// </summary>
        /// <param name="hDC"></param>
        /// <returns></returns>
        private bool DrawDepthLegend(IntPtr hDC)
        {
            // The legend is drawn only in MapByDepth mode; a false return tells callers that
            // nothing was drawn onto the layer here.
            RecordDisplay dRD = this.CurrentDisplayParams;
            if (dRD.ColorMode != RecordColorMode.MapByDepth)
            {
                return false;
            }
            //此处的深度由图形设置中的深度范围决定
            double MinDepth = dRD.MinDepth;
            double MaxDepth = dRD.MaxDepth;
            // Five tick depths are placed at quarters of the range. Example: MinDepth 0 and
            // MaxDepth 20 give 0, 5, 10, 15 and 20.
            double MapRange = MaxDepth - MinDepth;
            double[] Depths = new double[5] {MinDepth,
                                             MinDepth + MapRange / 4,
                                             MinDepth + MapRange / 2,
                                             MinDepth + MapRange * 3 / 4,
                                             MinDepth + MapRange
                                            };
            // The bar is 10 px wide at x 10 and runs from y 125 down to 75 px above the bottom.
            // Example: a layer 600 px high gives a height of 400, with ticks at y 125, 225, 325,
            // 425 and 525.
            Rectangle ColorRect = new Rectangle(10, 125, 10, LayerSize.Height - 200);
            PointF[] Points = new PointF[]{ new PointF(ColorRect.X, ColorRect.Y),
                                            new PointF(ColorRect.X, ColorRect.Y + ColorRect.Height / 4f),
                                            new PointF(ColorRect.X, ColorRect.Y + ColorRect.Height / 2f),
                                            new PointF(ColorRect.X, ColorRect.Y + ColorRect.Height * 3 / 4f),
                                            new PointF(ColorRect.X, ColorRect.Y + ColorRect.Height)};
            // Each tick's colour comes from the same depth mapping that GetRecordColor uses in
            // MapByDepth mode, so the legend and the points agree.
            Color[] Colors = new Color[5] {ConvertTools.GetDepthColor(Depths[0], MinDepth, MaxDepth),
                                           ConvertTools.GetDepthColor(Depths[1], MinDepth, MaxDepth),
                                           ConvertTools.GetDepthColor(Depths[2], MinDepth, MaxDepth),
                                           ConvertTools.GetDepthColor(Depths[3], MinDepth, MaxDepth),
                                           ConvertTools.GetDepthColor(Depths[4], MinDepth, MaxDepth)
                                          };
            Graphics aStudium = Graphics.FromHdc(hDC);
            try
            {
                aStudium.SmoothingMode = SmoothingMode.AntiAlias;
                aStudium.SmoothingMode = SmoothingMode.HighQuality;
                aStudium.CompositingQuality = CompositingQuality.HighQuality;
                using (Pen aPen = new Pen(HiMaxSys.themestyle.Text_forecolor, 2))
                using (Font aFont = new Font(Resources.CommonButton_OK, 10))
                {
                    StringFormat aSFMT = new StringFormat();
                    aSFMT.LineAlignment = StringAlignment.Center;
                    using (Brush aBrush = new SolidBrush(HiMaxSys.themestyle.Text_forecolor))
                    {
                        // Each of the four bands is filled with a gradient between the colours of
                        // its two ticks, starting 1 px above the band top; the tick mark and depth
                        // label are drawn at that top.
                        for (int i = 0; i < 4; i++)
                        {
                            RectangleF aRectF = new RectangleF(Points[i].X, Points[i].Y, ColorRect.Width, Points[i + 1].Y - Points[i].Y);
                            using (LinearGradientBrush aLGB = new LinearGradientBrush(new PointF(Points[i].X, Points[i].Y - 1), Points[i + 1], Colors[i], Colors[i + 1]))
                            {
                                aStudium.FillRectangle(aLGB, aRectF);
                            }
                            aStudium.DrawLine(aPen, Points[i].X + ColorRect.Width, Points[i].Y + 1, Points[i].X + ColorRect.Width + 5, Points[i].Y + 1);
                            string Str = Depths[i].ToString(Resources.EndNum);
                            // Only the top label carries the depth caption prefix.
                            if (i == 0)
                            {
                                Str = Resources.TextDepth + Str;
                            }
                            aStudium.DrawString(Str, aFont, aBrush, Points[i].X + ColorRect.Width + 5, Points[i].Y + 1, aSFMT);
                        }
                        // The bottom tick is drawn 1 px above the bar's bottom edge, while the
                        // other ticks sit 1 px below their band tops; its label carries the range
                        // caption.
                        aStudium.DrawLine(aPen, Points[4].X + ColorRect.Width, Points[4].Y - 1, Points[4].X + ColorRect.Width + 5, Points[4].Y - 1);
                        aStudium.DrawString(Resources.TextDepthRange + Depths[4].ToString(Resources.EndNum), aFont, aBrush, Points[4].X + ColorRect.Width + 5, Points[4].Y + 1, aSFMT);
                    }
                }
            }
            finally
            {
                if (aStudium != null)
                {
                    aStudium.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// 后台绘制线程
        /// </summary>
        private void DrawLayerThread()
        {
            // Each iteration is one full pass. Any Invalidate during a pass sets needRedraw, and
            // the do-while repeats until a pass ends with no new request.
            this.drawStatus = ProcessStatus.Waiting;
            do
            {
                // Both flags are cleared before the view is sampled, so a request that arrives
                // after this point sets them again and forces another pass instead of being lost.
                this.cancelDraw = false;
                this.needRedraw = false;

                //同步缓冲层比例尺、角度和原点
                this.workLayer.MinScale = this.coordinateLayer.MinScale;
                this.workLayer.CurrentAngle = this.coordinateLayer.CurrentAngle;
                this.workLayer.CurrentScale = this.coordinateLayer.CurrentScale;
                this.workLayer.CurrentOrgPt = this.coordinateLayer.CurrentOrgPt;
                if (this.workLayer.LayerSize != this.LayerSize)
                {
                    this.workLayer.Resize(this.LayerSize);
                }
                else
                {
                    this.workLayer.Clear();
                }
                // A request that came in during the resize or clear makes this pass stale;
                // continue in a do-while jumps to the condition, which is then true, so the pass
                // restarts at once.
                if (this.needRedraw)
                {
                    continue;
                }

                //绘制所有测线
                DrawSurveyLines(this.workLayer, this.workLayer);

                // The finished picture and the transform it was drawn with are stored together in
                // bufferLayer under its lock, which Invalidate relies on when it converts the
                // picture to a later view.
                object syncRoot = this.bufferLayer.LayerDCLock;
                bool TakenLock = false;
                try
                {
                    Monitor.Enter(syncRoot, ref TakenLock);
                    if (this.bufferLayer.LayerSize != this.LayerSize)
                    {
                        this.bufferLayer.Resize(this.LayerSize);
                    }
                    //将绘制结果复制到缓冲层
                    this.workLayer.CopyTo(this.bufferLayer.LayerDC, new Point(0, 0), false);
                    if (!this.workLayer.IsNull)
                    {
                        this.bufferLayer.IsNull = false;
                    }
                    this.bufferLayer.MinScale = this.workLayer.MinScale;
                    this.bufferLayer.CurrentAngle = this.workLayer.CurrentAngle;
                    this.bufferLayer.CurrentOrgPt = this.workLayer.CurrentOrgPt;
                    this.bufferLayer.CurrentScale = this.workLayer.CurrentScale;
                    // From now on Invalidate shows this picture before any new pass finishes.
                    this.bufferReady = true;
                }
                finally
                {
                    if (TakenLock)
                    {
                        Monitor.Exit(syncRoot);
                    }
                }

                // Records still waiting in the manager's buffer are drawn over the lines,
                // lastRecord first, so the shown picture includes the live track; bufferLayer was
                // copied earlier and stays without them.
                if (this.bufferRecords != null)
                {
                    Rectangle rect = new Rectangle(new Point(0, 0), this.LayerSize);
                    List<SingleRecord> list2 = new List<SingleRecord>();
                    if (this.lastRecord != null)
                    {
                        list2.Add(this.lastRecord);
                    }
                    list2.AddRange(this.bufferRecords);
                    if (DrawRecords(this.workLayer, list2.ToArray(), rect, this.workLayer, this.lineManager.CurrentLineName))
                    {
                        this.workLayer.IsNull = false;
                    }
                }

                // This layer is cleared and receives workLayer converted to the current view under
                // LayerDCLock, so the drawing of Invalidate and DrawBufferRecords cannot
                // interleave with it.
                syncRoot = this.LayerDCLock;
                bool TakenLock2 = false;
                try
                {
                    Monitor.Enter(syncRoot, ref TakenLock2);
                    this.Clear();
                    CoordinateLayer.LayerCoordinateConvert(this.coordinateLayer, this, this.workLayer, this.workLayer);
                }
                finally
                {
                    if (TakenLock2)
                    {
                        Monitor.Exit(syncRoot);
                    }
                }
                // The legend is drawn on the viewer's thread: under Mono, libgdiplus lays text out with pango and no
                // lock, so text laid out here while the windows lay out theirs corrupts the native heap.
                if (this.owner != null && this.owner.IsHandleCreated)
                {
                    // BeginInvoke queues DrawLegendOnViewer on the owner's UI thread and returns
                    // at once; if no handle exists yet, this pass gets no legend.
                    this.owner.BeginInvoke(new System.Windows.Forms.MethodInvoker(DrawLegendOnViewer));
                }

                UpdateToScreen();  //同步到屏幕
            }
            while (this.needRedraw);
            // Finish lets the next Invalidate start a new thread instead of only setting
            // needRedraw.
            this.drawStatus = ProcessStatus.Finish;
        }

        /// <summary>
        /// Draws the depth legend over what the drawing thread left on the layer (see DrawLayerThread); a layer
        /// disposed meanwhile has no picture left to draw on.
        /// </summary>
        private void DrawLegendOnViewer()
        {
            // Taking LayerDCLock orders this after any copy the drawing thread is making onto the
            // layer.
            lock (this.LayerDCLock)
            {
                if (this.LayerDC != IntPtr.Zero && DrawDepthLegend(this.LayerDC))
                {
                    this.IsNull = false;
                }
            }
        }

        /// <summary>
        /// 单条线的记录绘制，绘制点并添加点到选择缓冲区
        /// </summary>
        /// <param name="Target">目标图层</param>
        /// <param name="Records">测线记录</param>
        /// <param name="ClipRect">裁剪矩形</param>
        /// <param name="Converter">坐标转换图层</param>
        /// <param name="LineName">测线名称</param>
        /// <returns></returns>
        private bool DrawRecords(ChartLayer Target, SingleRecord[] Records, Rectangle ClipRect, CoordinateLayer Converter, string LineName)
        {
            // Converter's coordinates must fit Target's DC: callers pass this layer with
            // coordinateLayer, or workLayer with itself.
            IntPtr hHDC = Target.LayerDC;
            //当前测线不做抽稀
            int nSpace = 5;
            // Example: for other lines a point is kept only when it moves more than 5 px on either
            // axis from the last kept point, so of (100,100) and then (103,104) only the first is
            // kept; for the current line a 1 px move is enough.
            if (LineName == this.lineManager.CurrentLineName)
            {
                nSpace = 0;
            }
            bool IsContinue = false;
            List<Point> LastPoints = new List<Point>();//测点集合
            // An all-zero LastPoint stands for no previous point, so a real point at the layer's
            // top-left corner is treated the same way.
            Point LastPoint = new Point();
            int nLastNumber = 0;//最后一个点的编号

            Graphics Gdi = Graphics.FromHdc(hHDC);
            try
            {
                Gdi.SmoothingMode = SmoothingMode.AntiAlias;
                Gdi.SmoothingMode = SmoothingMode.HighQuality;
                Gdi.CompositingQuality = CompositingQuality.HighQuality;
                if (Records.Length != 0)
                {
                    // nLastNumber starts at the first record's number and then follows the last
                    // kept point, so the numbering-gap test below compares against that point.
                    nLastNumber = Records[0].RecordNumber;
                }
                object layerLock = Target.LayerDCLock;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(layerLock, ref lockTaken);
                    for (int i = 0; i < Records.Length; i++)
                    {
                        SingleRecord record = Records[i];
                        Point pt = Converter.CoordToScreen(new PointXY(record.SampleB, record.SampleL));
                        // A point outside ClipRect gets no marker and is not added to the
                        // selection. If the previous point was inside and a track has started, a
                        // GDI+ line is drawn from it to the outside point so the track reaches the
                        // edge; LastPoint moves on in every case.
                        if (!ClipRect.Contains(pt))//如果点的范围不在ClipRect内
                        {
                            if (ClipRect.Contains(LastPoint))
                            {
                                if (LastPoint != new Point() && LastPoints.Count != 0)
                                {
                                    Pen Pen = new Pen(GetRecordColor(record), 1.0F);
                                    Gdi.DrawLine(Pen, LastPoint, pt); //连线
                                    Pen.Dispose();
                                }
                            }
                            LastPoint = pt;
                            continue;
                        }
                        // Each in-view record gets its own Win32 pen in its colour. The pen is
                        // selected into the DC for track lines and marker outlines and released at
                        // the end of the iteration.
                        Color pColor = GetRecordColor(record); // 获取点颜色
                        int nColor = GDI.RGB(pColor.R, pColor.G, pColor.B);
                        int HalfLine = GDI.CreatePen(0, 1, nColor);
                        int pOldPen = GDI.SelectObject(hHDC, HalfLine);//选择并返回原来对象
                        int nBack = GDI.SetBkMode(hHDC, TRANSPARENT);
                        int nQuality = (int)record.SampleQuality;

                        #region 预测点 和追踪线
                        // Each test checks a single bit: 32 for predicted points and 4 for tracked
                        // points. Records with neither bit get no line or marker but can still get
                        // names and are still added to the selection.
                        if ((nQuality & QualityPrepoint) == QualityPrepoint
                            || (nQuality & QualityTrackledPoint) != 0)
                        {
                            // The first kept point starts the track; if an earlier record lay
                            // outside the view, it is joined from there so the track re-enters
                            // from the edge.
                            if (LastPoints.Count == 0)
                            {
                                IsContinue = true;
                                LastPoints.Add(pt);
                                if (i != 0)
                                {
                                    if (LastPoint != new Point())
                                    {
                                        this.DrawTrackLine(hHDC, LastPoint, pt, nColor);
                                    }
                                }
                            }
                            else
                            {
                                // Later points are kept only past the nSpace pixel spacing;
                                // skipped points still update LastPoint below.
                                if (Math.Abs(pt.X - LastPoints[LastPoints.Count - 1].X) > nSpace || Math.Abs(pt.Y - LastPoints[LastPoints.Count - 1].Y) > nSpace)
                                {
                                    // Segments are drawn only between records whose numbers differ
                                    // by less than 50, so gaps in numbering are not bridged. The
                                    // current line, whose nSpace is 0, uses the same limit.
                                    if (Math.Abs(nLastNumber - record.RecordNumber) < Math.Max(nSpace, 5) * 10)
                                    {
                                        this.DrawTrackLine(hHDC, LastPoints[LastPoints.Count - 1], pt, nColor);
                                    }
                                    // The point is kept even when the numbering gap stopped the
                                    // segment, so drawing resumes from here.
                                    LastPoints.Add(pt);
                                    nLastNumber = record.RecordNumber;
                                }
                            }
                            LastPoint = pt;
                        }
                        // A tracked record always reaches the marker and mark-number methods,
                        // which apply the display switches themselves, and it also makes the
                        // return value true.
                        if ((nQuality & QualityTrackledPoint) != 0)
                        {
                            IsContinue = true;
                            this.DrawMarker(hHDC, pt, nColor, record);//绘制标记点
                            this.DrawMarkNumber(hHDC, pt, nColor, record);//绘制标记号
                        }
                        #endregion

                        // The old pen and background mode are restored and the record's pen
                        // deleted, so nothing selected for this record carries into the next.
                        GDI.SelectObject(hHDC, pOldPen);
                        GDI.DeleteObject(HalfLine);
                        GDI.SetBkMode(hHDC, nBack);

                        //绘制测线名称
                        if (this.lineManager.CurrentLineName == LineName)
                        {
                            // Tag must hold a boxed bool here. When it is true, the current line's
                            // name is drawn at mark 1 and at the manager's MarkNumber; otherwise
                            // only at mark 1.
                            if ((bool)this.Tag)
                            {
                                if (Records[i].MarkNumber == 1 || Records[i].MarkNumber == ((SingleSurveyLineManager)this.lineManager).MarkNumber)
                                {
                                    this.DrawLineName(hHDC, pt, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), LineName);
                                }
                            }
                            else
                            {
                                if (Records[i].MarkNumber == 1)
                                {
                                    this.DrawLineName(hHDC, pt, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), LineName);
                                }
                            }
                        }
                        else
                        {
                            // For other lines the name is drawn at mark 1 and at the last record
                            // of the first cell DrawSurveyLines draws for the line; cells are
                            // drawn from the highest index down, so that is the line's last drawn
                            // cell.
                            if (Records[i].MarkNumber == 1 || (this.cellIndex == 1 && i == Records.Length - 1))
                            {
                                this.DrawLineName(hHDC, pt, ColorTranslator.ToWin32(HiMaxSys.themestyle.Text_forecolor), LineName);
                            }
                        }

                        object objTemp2 = this.selectLock;
                        bool lockTaken2 = false;
                        try
                        {
                            Monitor.Enter(objTemp2, ref lockTaken2);
                            // lastRecord is drawn in two successive batches of DrawBufferRecords,
                            // so it can be listed twice; Select returns the first match.
                            this.selectRecords.Add(new SelectRecordValue(LineName, record));
                        }
                        finally
                        {
                            if (lockTaken2)
                                Monitor.Exit(objTemp2);
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(layerLock);
                }

                Gdi.Dispose();
            }
            finally
            {
                if (Gdi != null)
                {
                    ((IDisposable)Gdi).Dispose();
                }
            }
            // True when at least one in-view record was a predicted or tracked point; callers use
            // this to clear IsNull.
            return IsContinue;
        }

        /// <summary>
        /// 根据颜色模式获取记录的颜色：单色，按深度阈值，按颜色表，按深度渐变
        /// </summary>
        /// <param name="Record"></param>
        /// <returns></returns>
        private Color GetRecordColor(SingleRecord Record)
        {
            // Blue is the fallback whenever the active mode finds no colour, for example with an
            // empty template or no matching table row.
            RecordDisplay dRD = this.CurrentDisplayParams;
            double Depth = Record.SampleDepthH;
            Color ret = Color.Blue;
            switch (dRD.ColorMode)
            {
                case RecordColorMode.FixColor:
                    {
                        if (dRD.ColorsTemplate.Length != 0)
                        {
                            ret = dRD.ColorsTemplate[0];
                        }
                        break;
                    }
                case RecordColorMode.ThreeColors://按深度阈值区分两种颜色
                    {
                        if (dRD.ColorsTemplate.Length >= 2)
                        {
                            // Example with threshold 10: depth 10 gets the first colour and 10.1
                            // the second; a NaN depth fails both tests and stays blue.
                            if (Depth <= dRD.DepthThreshold)
                            {
                                ret = dRD.ColorsTemplate[0];
                            }
                            else if (Depth > dRD.DepthThreshold)
                            {
                                ret = dRD.ColorsTemplate[1];
                            }
                        }
                        break;
                    }
                case RecordColorMode.ColorTable://查询深度颜色对照表
                    {
                        if (dRD.ColorTable != null)
                        {
                            ColorTable[] Tables = dRD.ColorTable;
                            for (int i = 0; i < Tables.Length; i++)
                            {
                                ColorTable aField = Tables[i];
                                // Rows are half-open [Min, Max) and the first match wins, so
                                // overlapping rows resolve to the earlier one, and a depth equal
                                // to a row's Max falls through to later rows.
                                if (Depth >= aField.Min && Depth < aField.Max)
                                {
                                    ret = aField.Color;
                                    break;
                                }
                            }
                        }
                        break;
                    }
                case RecordColorMode.MapByDepth://按深度渐变
                    {
                        ret = ConvertTools.GetDepthColor(Depth, dRD.MinDepth, dRD.MaxDepth);
                        break;
                    }
            }

            return ret;
        }

        /// <summary>
        /// 按显示类型绘制标记点
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="Position"></param>
        /// <param name="nColor"></param>
        /// <param name="Record"></param>
        private void DrawMarker(IntPtr hDC, Point Position, int nColor, SingleRecord Record)
        {
            // A marker needs the ShowMarkPoint switch and the tracked flag. The display type then
            // picks the shape: DiamondPoint draws the square, NormalLine the circle, and
            // CirclePoint the triangle with depth text; any other type draws nothing.
            RecordDisplay dRD = this.CurrentDisplayParams;
            if (!dRD.ShowMarkPoint)
            {
                return;
            }
            if (((int)Record.SampleQuality & QualityTrackledPoint) == 0)
            {
                return;
            }
            switch (dRD.Type)
            {
                case RecordDisplayType.DiamondPoint:
                    this.DrawSquarePoint(hDC, Position, this.markSize, nColor);
                    break;
                case RecordDisplayType.NormalLine:
                    this.DrawCirclePoint(hDC, Position, this.markSize, nColor);
                    break;
                case RecordDisplayType.CirclePoint:
                    this.DrawTrianglePoint(hDC, Position, this.markSize, nColor, Record);
                    break;
            }
        }

        /// <summary>
        /// 填充方块并画外圆
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="Position"></param>
        /// <param name="Size"></param>
        /// <param name="nColor"></param>
        private void DrawSquarePoint(IntPtr hDC, Point Position, int Size, int nColor)
        {
            // A zero size skips the fill; Size is the full side. Example: Size 7 gives -3..+3
            // around the point because of integer halving.
            if (Size != 0)
            {
                int hBrush = GDI.CreateSolidBrush(nColor);
                RECT rect = new RECT();
                rect.Left = Position.X - Size / 2;
                rect.Right = Position.X + Size / 2;
                rect.Top = Position.Y - Size / 2;
                rect.Bottom = Position.Y + Size / 2;
                GDI.FillRect(hDC, ref rect, hBrush);
                GDI.DeleteObject(hBrush);
            }
            // The hollow stock brush makes Ellipse draw only an outline of radius Size, in the pen
            // DrawRecords selected; the old brush is then restored.
            int pOldBrush = GDI.SelectObject(hDC, GDI.GetStockObject(NULL_BRUSH));
            GDI.Ellipse(hDC, Position.X - Size, Position.Y - Size, Position.X + Size, Position.Y + Size);
            GDI.SelectObject(hDC, pOldBrush);
        }

        /// <summary>
        /// 画实心圆并画外圆
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="Position"></param>
        /// <param name="Size"></param>
        /// <param name="nColor"></param>
        private void DrawCirclePoint(IntPtr hDC, Point Position, int Size, int nColor)
        {
            // Here the brush is selected so Ellipse fills a disc about Size across with the
            // current pen's outline; the outer ring of radius Size follows, as in DrawSquarePoint.
            if (Size != 0)
            {
                int hBrush = GDI.CreateSolidBrush(nColor);
                int pOldFill = GDI.SelectObject(hDC, hBrush);
                RECT rect = new RECT();
                rect.Left = Position.X - Size / 2;
                rect.Right = Position.X + Size / 2;
                rect.Top = Position.Y - Size / 2;
                rect.Bottom = Position.Y + Size / 2;
                GDI.Ellipse(hDC, rect.Left, rect.Top, rect.Right, rect.Bottom);
                GDI.SelectObject(hDC, pOldFill);
                GDI.DeleteObject(hBrush);
            }
            int pOldBrush = GDI.SelectObject(hDC, GDI.GetStockObject(NULL_BRUSH));
            GDI.Ellipse(hDC, Position.X - Size, Position.Y - Size, Position.X + Size, Position.Y + Size);
            GDI.SelectObject(hDC, pOldBrush);
        }

        /// <summary>
        /// 画三角标记，并显示水深
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="Position"></param>
        /// <param name="Size"></param>
        /// <param name="nColor"></param>
        /// <param name="Record"></param>
        private void DrawTrianglePoint(IntPtr hDC, Point Position, int Size, int nColor, SingleRecord Record)
        {
            // Depth text and the triangle are independent: bit 1 gives the text and bit 4 gives
            // the triangle.
            int nQuality = (int)Record.SampleQuality;
            if ((nQuality & QualityShowDepth) != 0)
            {
                // The font height follows markSize, clamped to 12..48. Example: markSize 8 gives
                // 12, and 60 gives 48.
                int nLength = Size;
                if (nLength < 12)
                {
                    nLength = 12;
                }
                else if (nLength > 48)
                {
                    nLength = 48;
                }
                int hFont = GDI.CreateFont(nLength, 0, Resources.CommonButton_OK);
                int oldFont = GDI.SelectObject(hDC, hFont);

                //计算文字的显示区域
                RECT rect = new RECT();
                // The text box starts at the point, runs Size to the right and is vertically
                // centred on the point; DT_NOCLIP lets longer text run past the box.
                rect.Left = Position.X;
                rect.Right = Position.X + Size;
                rect.Top = Position.Y - Size / 2;
                rect.Bottom = Position.Y + Size / 2;
                string strMarkText = Record.SampleDepthH.ToString(Resources.MarkDepthFormat);
                // Bit 8 (mark point) puts the mark caption resource in front of the depth text.
                if ((nQuality & QualityMarkPoint) != 0)
                {
                    strMarkText = Resources.MarkPoint + strMarkText;
                }
                GDI.SetTextColor(hDC, nColor);
                GDI.DrawText(hDC, strMarkText, Collector.StringStream.GetByteCount(strMarkText), ref rect, DT_SINGLELINE | DT_VCENTER | DT_NOCLIP);

                GDI.SelectObject(hDC, oldFont);
                GDI.DeleteObject(hFont);
            }
            if ((nQuality & QualityTrackledPoint) != 0)
            {
                int hBrush = GDI.CreateSolidBrush(nColor);
                int pOldBrush = GDI.SelectObject(hDC, hBrush);
                // The triangle's apex is the point itself and its base lies 3/5 Size to the left.
                // Example: Size 20 at (100,100) gives base corners (88,90) and (88,110); the point
                // is repeated to close the polygon.
                Point[] Points = new Point[]{ Position,
                                              new Point(Position.X - Size * 3 / 5, Position.Y - Size / 2),
                                              new Point(Position.X - Size * 3 / 5, Position.Y + Size / 2),
                                              Position};
                GDI.Polygon(hDC, Points, Points.Length);
                GDI.SelectObject(hDC, pOldBrush);
                GDI.DeleteObject(hBrush);
            }
        }

        /// <summary>
        /// 在标记点下方绘制标记号
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="Position"></param>
        /// <param name="nColor"></param>
        /// <param name="Record"></param>
        private void DrawMarkNumber(IntPtr hDC, Point Position, int nColor, SingleRecord Record)
        {
            // The mark number needs ShowMarkPoint, the tracked flag and ShowCode to be on; its
            // font height is markSize clamped to 12..24.
            RecordDisplay dRD = this.CurrentDisplayParams;
            if (!dRD.ShowMarkPoint)
            {
                return;
            }
            if (((int)Record.SampleQuality & QualityTrackledPoint) == 0)
            {
                return;
            }
            if (!dRD.ShowCode)
            {
                return;
            }
            int nOldColor = GDI.SetTextColor(hDC, nColor);
            int nLength = this.markSize;
            if (nLength < 12)
            {
                nLength = 12;
            }
            else if (nLength > 24)
            {
                nLength = 24;
            }
            int hFont = GDI.CreateFont(nLength, 0, Resources.CommonButton_OK);
            int oldFont = GDI.SelectObject(hDC, hFont);
            int oldBrush = GDI.SelectObject(hDC, GDI.GetStockObject(NULL_BRUSH));

            // 计算文字的显示区域
            RECT rect = new RECT();
            string strMarkText = Record.MarkNumber.ToString();
            // The first DrawText only measures the text into rect. The box is then centred under
            // the point, markSize below it, with 2 px side padding and 4 px extra height. Example:
            // 20x14 text at (100,100) with markSize 10 gives left 88, right 112, top 110 and
            // bottom 128.
            GDI.DrawText(hDC, strMarkText, Collector.StringStream.GetByteCount(strMarkText), ref rect, DT_CALCRECT | DT_NOCLIP | DT_SINGLELINE);
            int width = rect.Right - rect.Left;
            int height = rect.Bottom - rect.Top;
            rect.Left = Position.X - width / 2 - 2;
            rect.Right = Position.X + width / 2 + 2;
            rect.Top = Position.Y + this.markSize;
            rect.Bottom = Position.Y + this.markSize + height + 4;
            GDI.DrawText(hDC, strMarkText, Collector.StringStream.GetByteCount(strMarkText), ref rect, DT_SINGLELINE | DT_VCENTER | DT_NOCLIP | DT_CENTER);

            // Brush, font and text colour are restored and the font deleted, so the DC is left as
            // DrawRecords set it.
            GDI.SelectObject(hDC, oldBrush);
            GDI.SelectObject(hDC, oldFont);
            GDI.DeleteObject(hFont);
            GDI.SetTextColor(hDC, nOldColor);
        }

        /// <summary>
        /// 绘制测线名称
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="Position"></param>
        /// <param name="nColor"></param>
        /// <param name="LineName"></param>
        private void DrawLineName(IntPtr hDC, Point Position, int nColor, string LineName)
        {
            // The font height is markSize clamped to 13..24. The name is measured first, then
            // centred horizontally with its top at the point, so it sits just below the record.
            int nOldColor = GDI.SetTextColor(hDC, nColor);
            int nBack = GDI.SetBkMode(hDC, 0);
            int nLength = this.markSize;
            if (nLength < 13)
            {
                nLength = 13;
            }
            else if (nLength > 24)
            {
                nLength = 24;
            }
            int hFont = GDI.CreateFont(nLength, 0, Resources.CommonButton_OK);
            int oldFont = GDI.SelectObject(hDC, hFont);

            RECT rect = new RECT();
            GDI.DrawText(hDC, LineName, Collector.StringStream.GetByteCount(LineName), ref rect, DT_CALCRECT | DT_NOCLIP | DT_SINGLELINE);
            int width = rect.Right - rect.Left;
            int height = rect.Bottom - rect.Top;
            rect.Left = Position.X - width / 2 - 2;
            rect.Right = Position.X + width / 2 + 2;
            rect.Top = Position.Y;
            rect.Bottom = Position.Y + height + 4;
            GDI.DrawText(hDC, LineName, Collector.StringStream.GetByteCount(LineName), ref rect, DT_SINGLELINE | DT_VCENTER | DT_NOCLIP | DT_CENTER);

            GDI.SetBkMode(hDC, nBack);
            GDI.SelectObject(hDC, oldFont);
            GDI.DeleteObject(hFont);
            GDI.SetTextColor(hDC, nOldColor);
        }

        /// <summary>
        /// 绘制线段
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="Position"></param>
        /// <param name="pt"></param>
        /// <param name="nColor"></param>
        private void DrawTrackLine(IntPtr hDC, Point Position, Point pt, int nColor)
        {
            // The segment uses whatever pen is selected into the DC, which in DrawRecords is the
            // record's own pen; the global line switch turns every track segment off.
            if (HiMaxSys.CurrentDisplayConfig.IsShowLine)
            {
                GDI.MoveTo(hDC, Position.X, Position.Y);
                GDI.LineTo(hDC, pt.X, pt.Y);
            }
        }

        /// <summary>
        /// 绘制所有测线
        /// </summary>
        /// <param name="Target"></param>
        /// <param name="Converter"></param>
        private void DrawSurveyLines(ChartLayer Target, CoordinateLayer Converter)
        {
            // Lines and their cells are drawn from last to first, with cancelDraw checked before
            // each, so Invalidate can stop a pass whose scale is stale.
            Rectangle ClipRect = new Rectangle(new Point(0, 0), Target.LayerSize);
            // Any exception ends the pass without a report; DrawLayerThread still copies what was
            // drawn so far.
            try
            {
                SurveyLine[] Lines = ((SingleSurveyLineManager)this.lineManager).SurveyLines;
                for (int i = Lines.Length - 1; i >= 0; i--)
                {
                    if (this.cancelDraw)
                    {
                        return;
                    }
                    SurveyLine aLine = Lines[i];
                    // cellIndex counts the cells drawn for this line, which DrawRecords uses for
                    // name placement, so it restarts at 0 for every line.
                    this.cellIndex = 0;
                    if (!aLine.bShow || aLine.CellsCount == 0)
                    {
                        continue;
                    }
                    int nDistance = 0;
                    // Hidden and empty lines, and lines off the layer, are skipped before any cell
                    // is touched.
                    if (!this.GetSurveyLineDistance(aLine.ShowRect, ref nDistance))
                    {//测线区域不在屏幕内
                        continue;
                    }
                    //测线在屏幕上过小时只绘制第一个单元
                    int nCells = aLine.CellsCount;
                    // Example: with showSpace 20, a line whose visible diagonal is 15 px draws
                    // only cell 0, because the loop then runs for j = 0 alone.
                    if (nDistance < this.showSpace)
                    {
                        nCells = 1;
                    }
                    for (int j = nCells - 1; j >= 0; j--)
                    {
                        if (this.cancelDraw)
                        {
                            return;
                        }
                        RecordPointsCell PreRecords = (RecordPointsCell)aLine[j];
                        if (PreRecords.Count == 0)
                        {
                            continue;
                        }
                        int nDistanceCell = 0;
                        if (!this.GetSurveyLineDistance(PreRecords.ShowRect, ref nDistanceCell))
                        {
                            continue;
                        }
                        SingleRecord[] Points;
                        // A cell whose diagonal is under showSpace is reduced to its first and
                        // last records, so a small cell costs two points.
                        if (nDistanceCell >= this.showSpace)
                        {
                            Points = PreRecords.Records;
                        }
                        else
                        {//单元过小时只绘制首尾两点
                            Points = new SingleRecord[] { (SingleRecord)PreRecords[0], (SingleRecord)PreRecords[PreRecords.Count - 1] };
                        }
                        this.cellIndex++;
                        if (this.DrawRecords(Target, Points, ClipRect, Converter, aLine.LineName))
                        {
                            Target.IsNull = false;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 鼠标选中
        /// <summary>
        /// 鼠标选中，返回屏幕位置附近的记录
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public SelectRecordValue Select(Point pt)
        {
            // Scans the records from the latest drawing in the order they were added and returns
            // the first within 9 px on both axes, which makes the hit area a square. Example:
            // clicking (100,100) matches a record at (109,91) but not one at (110,100).
            object lockObject = this.selectLock;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(lockObject, ref lockTaken);
                foreach (SelectRecordValue value in this.selectRecords)//遍历已选存储空间
                {
                    SingleRecord sr = value.Record;
                    // Positions are projected again with the current view rather than stored, so
                    // the hit test follows the current zoom and pan even before the list is
                    // rebuilt.
                    Point pt2 = this.coordinateLayer.CoordToScreen(new PointXY(sr.SampleB, sr.SampleL));
                    if (Math.Abs(pt2.X - pt.X) < 10)
                    {
                        if (Math.Abs(pt2.Y - pt.Y) < 10)
                        {
                            return value;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }

            // null is returned when no record is close enough, including when the list is empty
            // right after Invalidate has cleared it.
            return null;
        }
        #endregion
    }
}
