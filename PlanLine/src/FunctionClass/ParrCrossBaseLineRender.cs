/*
 * Draws a survey line that combines a cross-section part (CrossPar) and a parallel part
 * (ParallPar) onto a screen layer through GDI. DrawOperationCoord runs only while the line is
 * selected. It converts each enabled part's control points with xytoBL and CoordToScreen, keeps
 * those inside the layer, draws them as 8x8 squares and then calls the base renderer.
 * DrawLineObject draws the main sub-lines first and the assist lines after them. Both drawing
 * passes set the owner's IsOnScreen to true when any sub-line reports being on screen, and they
 * never set it back to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SurveyLib;
using Collector;
using HCollector.Controls;

namespace PlanLine.FunctionClass
{
    public class ParrCrossBaseLineRender : LineRender
    {
        /// <summary>
        /// Holds the same object as base.line but typed as ParrCrossBaseLine, so CrossPar,
        /// ParallPar, Lines and ExtraLines can be reached without a cast.
        /// </summary>
        private ParrCrossBaseLine line;
        public ParrCrossBaseLineRender(ParrCrossBaseLine line)
        {
            this.line = line;
            // The base field is assigned as well so that base methods such as
            // base.DrawOperationCoord work on this same line.
            base.line = line;
        }


        public override bool DrawOperationCoord(IntPtr hdc, CoordinateLayer coord)
        {
            // An unselected line gets no markers and returns false without calling the base
            // method.
            if (!this.line.Selected)
            {
                return false;
            }

            //获取已有的坐标
            List<System.Drawing.Point> list = new List<System.Drawing.Point>();
            // Reused as scratch for each converted screen point.
            System.Drawing.Point point = new System.Drawing.Point();


            // list4 collects the parallel part's end and width points, and list5 collects its
            // interval points, so the two groups can be drawn in different fills.
            List<System.Drawing.Point> list4 = new List<System.Drawing.Point>();
            List<System.Drawing.Point> list5 = new List<System.Drawing.Point>();
            // A scratch value: xytoBL writes into its two fields by ref, and CoordToScreen then
            // reads them. It is shared by every conversion below.
            PointXY pData = new Collector.PointXY();
            Collector.PointXY[] pArray;
            if (this.line.CrossPar.Enable)
            {
                // The layer rectangle starts at (0,0) and has LayerSize, so any point that
                // projects outside the visible layer is dropped instead of drawn.
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), coord.LayerSize);
                // Start, end, right-width and left-width coordinates each get a marker when they
                // are visible.
                pArray = new Collector.PointXY[] { this.line.CrossPar.StartCoord, this.line.CrossPar.EndCoord, this.line.CrossPar.rightWidthCoord, this.line.CrossPar.leftWidthCoord };
                for (int i = 0; i < pArray.Length; i++)
                {
                    Collector.PointXY pointy2 = pArray[i];
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(pointy2.dNorth, pointy2.dEast, ref pData.dNorth, ref pData.dEast);
                    point = coord.CoordToScreen(pData);
                    if (rect.Contains(point))
                    {
                        list.Add(point);
                    }
                }
                // The interval marker appears only when the span end - start is strictly greater
                // than Interval. For example, start 0, end 100, interval 20 adds it, but an
                // interval of 100 or more does not.
                if ((this.line.CrossPar.end - this.line.CrossPar.start) > this.line.CrossPar.Interval)
                {
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(this.line.CrossPar.IntervalCoord.dNorth, this.line.CrossPar.IntervalCoord.dEast, ref pData.dNorth, ref pData.dEast);
                    point = coord.CoordToScreen(pData);
                    if (rect.Contains(point))
                    {
                        list.Add(point);
                    }
                }
            }

            if (this.line.ParallPar.Enable)
            {
                System.Drawing.Rectangle rectangle2 = new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), coord.LayerSize);
                pArray = new Collector.PointXY[] { this.line.ParallPar.StartCoord, this.line.ParallPar.EndCoord, this.line.ParallPar.rightWidthCoord, this.line.ParallPar.leftWidthCoord };
                for (int j = 0; j < pArray.Length; j++)
                {
                    Collector.PointXY pointy3 = pArray[j];
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(pointy3.dNorth, pointy3.dEast, ref pData.dNorth, ref pData.dEast);
                    point = coord.CoordToScreen(pData);
                    if (rectangle2.Contains(point))
                    {
                        list4.Add(point);
                    }
                }
                // The left interval point is marked only while LeftInterval is strictly smaller
                // than leftWidth. The right side below follows the same rule.
                if (this.line.ParallPar.LeftInterval < this.line.ParallPar.leftWidth)
                {
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(this.line.ParallPar.leftIntervalCoord.dNorth, this.line.ParallPar.leftIntervalCoord.dEast, ref pData.dNorth, ref pData.dEast);
                    point = coord.CoordToScreen(pData);
                    if (rectangle2.Contains(point))
                    {
                        list5.Add(point);
                    }
                }
                if (this.line.ParallPar.RightInterval < this.line.ParallPar.rightWidth)
                {
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(this.line.ParallPar.rightIntervalCoord.dNorth, this.line.ParallPar.rightIntervalCoord.dEast, ref pData.dNorth, ref pData.dEast);
                    point = coord.CoordToScreen(pData);
                    if (rectangle2.Contains(point))
                    {
                        list5.Add(point);
                    }
                }
            }
            
            // The Graphics object wraps the caller's device context and is disposed in the finally
            // block even if a draw call throws.
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHdc(hdc);
            try
            {
                //画点
                for (int i = 0; i < list.Count; i++)
                {
                    // Each marker is an 8x8 square centred on the point. For example, point
                    // (50,60) gives a square from (46,56) to (54,64), filled light green with a
                    // green outline.
                    graphics.FillRectangle(System.Drawing.Brushes.LightGreen, new System.Drawing.Rectangle(list[i].X - 4, list[i].Y - 4, 8, 8));
                    graphics.DrawRectangle(System.Drawing.Pens.Green, new System.Drawing.Rectangle(list[i].X - 4, list[i].Y - 4, 8, 8));
                }

                for (int i = 0; i < list4.Count; i++)
                {
                    // A new brush is made for each point and disposed at the end of that
                    // iteration.
                    System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(254, 204, 204));
                    try
                    {
                        graphics.FillRectangle(brush, new System.Drawing.Rectangle(list4[i].X - 4, list4[i].Y - 4, 8, 8));
                        graphics.DrawRectangle(System.Drawing.Pens.Red, new System.Drawing.Rectangle(list4[i].X - 4, list4[i].Y - 4, 8, 8));
                    }
                    finally
                    {
                        if(brush !=null)
                        ((IDisposable)(brush)).Dispose();
                    }
                }

                for (int i = 0; i < list5.Count; i++)
                {
                    System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 153, 153));
                    try
                    {
                        graphics.FillRectangle(brush, new System.Drawing.Rectangle(list5[i].X - 4, list5[i].Y - 4, 8, 8));
                        graphics.DrawRectangle(System.Drawing.Pens.Red, new System.Drawing.Rectangle(list5[i].X - 4, list5[i].Y - 4, 8, 8));
                    }
                    finally
                    {
                        if (brush != null)
                        ((IDisposable)(brush)).Dispose();
                    }
                }
            }
            finally
            {
                if (graphics != null)
                ((IDisposable)(graphics)).Dispose();
            }
            // The markers are drawn first, and the base renderer then adds its own output and
            // supplies the return value.
            return base.DrawOperationCoord(hdc, coord);
        }

        //画线
        public override bool DrawLineObject(IntPtr hdc, CoordinateLayer coord, int lineWidth, int lineColor)
        {
            // The main lines are drawn before the assist lines, so the assist lines are painted
            // over them.
            this.DrawCrossLines(hdc, coord);
            this.DrawParaLines(hdc, coord);
            // Always reports success, whatever was drawn.
            return true;
        }


        //绘制线条
        private void DrawCrossLines(IntPtr hdc, CoordinateLayer coord)
        {
            // Straight sub-lines belong to the cross-section and Parallel or ParallelPoint
            // sub-lines belong to the parallel part. A sub-line is drawn only when its part is
            // enabled.
            SurveyLib.Line[] lineArry = this.line.Lines;
            for (int i = 0; i < lineArry.Length; i++)
            {
                SurveyLib.Line line = lineArry[i];
                //画横断面上的线条
                if (line.lineType == SurveyLib.LineType.Straight && this.line.CrossPar.Enable)
                {
                    // The straight-line overload also takes a green colour and the theme's GDI
                    // text colour, and uses the CrossPar width and colour.
                    line.DrawLine(hdc, coord, this.line.Selected, WindowsAPI.GDI.RGB(System.Drawing.Color.Green.R, System.Drawing.Color.Green.G, System.Drawing.Color.Green.B), HCollector.DataSturct.HiMaxSys.themestyle.GDI_textforecolor, (int)this.line.CrossPar.LineWidth, this.line.CrossPar.LineColor);
                }
                //画平行线上的线条
                else if ((line.lineType == SurveyLib.LineType.Parallel || line.lineType == SurveyLib.LineType.ParallelPoint) && this.line.ParallPar.Enable)
                {
                    // The parallel sub-lines use the shorter overload with the ParallPar width and
                    // colour.
                    line.DrawLine(hdc, coord, this.line.Selected, (int)this.line.ParallPar.LineWidth, this.line.ParallPar.LineColor);
                }
                // This check runs for every sub-line, including ones skipped above, so the flag
                // follows each sub-line's own IsOnScreen value.
                if (line.IsOnScreen)
                {
                    this.line.IsOnScreen = true;
                }
            }
        }

        //绘制辅助线
        private void DrawParaLines(IntPtr hdc, CoordinateLayer coord){
            // Assist lines are shown only while the line is selected.
            if (!this.line.Selected)
            {
                return;
            }
            // The field is read here; the local named line belongs only to DrawCrossLines.
            SurveyLib.Line[] m = ((ParrCrossBaseLine)line).ExtraLines;
            for (int i = 0; i < m.Length; i++)
            {
                SurveyLib.Line pLine = m[i];
                //画横断面辅助线
                if ((pLine.lineType == SurveyLib.LineType.CrossAssist || pLine.lineType == SurveyLib.LineType.CrossAssistPoint) && this.line.CrossPar.Enable)
                {
                    // Cross-section assist lines are drawn in green and parallel assist lines in
                    // red, both with the same trailing arguments 2 and 1.
                    pLine.DrawAssistLine(hdc, coord, WindowsAPI.GDI.RGB(System.Drawing.Color.Green.R, System.Drawing.Color.Green.G, System.Drawing.Color.Green.B), 2, 1);
                }
                //画平行线辅助线
                else if ((pLine.lineType == SurveyLib.LineType.ParallelAssist || pLine.lineType == SurveyLib.LineType.ParallelAssistPoint) && this.line.ParallPar.Enable)
                {
                    pLine.DrawAssistLine(hdc, coord, WindowsAPI.GDI.RGB(System.Drawing.Color.Red.R, System.Drawing.Color.Red.G, System.Drawing.Color.Red.B), 2, 1);
                }
                // As in DrawCrossLines, any assist line reporting IsOnScreen marks the whole line
                // as on screen.
                if (pLine.IsOnScreen)
                {
                    this.line.IsOnScreen = true;
                }
            }
        }
    }
}
