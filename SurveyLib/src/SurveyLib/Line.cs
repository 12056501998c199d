using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

using HCollector.DataSturct;
using Collector;
using WindowsAPI;
using System.Runtime.CompilerServices;

namespace SurveyLib
{
    /// <summary>
    /// A surveyed polyline whose point list is guarded by syncObject for Add, Edit, Reverse and the
    /// other list members. Drawing projects the points to screen space, clips them to the layer
    /// rectangle and updates IsOnScreen.
    /// </summary>
    public partial class Line:ICloneable
    {
        public long LineNumber;                     // Link No
        public bool Selected = false;               // The link whether choosed
        public BaseLine Container = null;			// Link number container
        public long totalNum;						// The pattern of distinguishing the total number of lines
        public int LineWidth = 1;					// Line width
        public int LineColor = (int)(byte.MaxValue);//Line color

        public long addNum = -1;					// Added int value

        public SurveyLib.LineType lineType = LineType.None; // Line type

        private List<PointXY> m_list = new List<PointXY>();	
        private object syncObject = new object();   // Thread synchronization, Store point array
        private bool m_IsDisplay = true;            // Whether to display the line
        private bool m_IsOnScreen = false;			// The current line does appear in the screen
        private bool m_IsBorder = default(bool);	// Whether the line is the border line

        // Line points property
        public PointXY[] LinePoints
        {
            get
            {
                lock (syncObject)
                {
                    // This returns a copy, so a caller can enumerate it while other threads add
                    // points.
                    return m_list.ToArray();
                }
            }
        }

        // Whether to display the line
        public bool IsDisplay
        {
            get
            {
                return m_IsDisplay;
            }
            set
            {
                m_IsDisplay = value;
            }
        }

        // The current line does appear in the screen
        public bool IsOnScreen
        {
            get
            {
                return m_IsOnScreen;
            }
            set
            {
                m_IsOnScreen = value;
            }
        }

        // Whether the line is the border line
        public bool IsBorder
        {
            get
            {
                return m_IsBorder;
            }
            set
            {
                m_IsBorder = value;
            }
        }

        public PointXY this[int _index]
        {
            get
            {
                lock (syncObject)
                {
                    return m_list[_index];
                }
            }
        }

        // Line contains point counts
        public int Count
        {
            get
            {
                lock (syncObject)
                {
                    return m_list.Count;
                }
            }
        }

        /// <summary>
        /// Add Point
        /// </summary>
        /// <param name="pxy"> The point structure instance </param>
        public void Add(PointXY pxy)
        {
            lock (syncObject)
            {
                m_list.Add(pxy);
            }
        }

        /// <summary>
        /// Add Point Range
        /// </summary>
        /// <param name="pxy"> The point array instance </param>
        public void AddRange(PointXY[] pxy)
        {
            lock (syncObject)
            {
                m_list.AddRange(pxy);
            }
        }

        /// <summary>
        /// The line Clear
        /// </summary>
        public void Clear()
        {
            lock (syncObject)
            {
                m_list.Clear();
            }
        }

        /// <summary>
        /// Edit Point
        /// </summary>
        /// <param name="_index">The point arrary index</param>
        /// <param name="pxy">The point value</param>
        public void Edit(int _index, PointXY pxy)
        {
            lock (syncObject)
            {
                m_list[_index] = pxy;
            }
        }

        /// <summary>
        /// Reverse the point vector
        /// </summary>
        public void Reverse()
        {
            lock (syncObject)
            {
                m_list.Reverse();
            }
        }

        ///<summary>
        /// Line own drawing methods
        ///</summary>
        ///<param name="hdc">GDI DisplayDevice contexture handle.</param>
        ///<param name="coord">Coordinate layer current used.</param>
        ///<param name="selected"> The line whether selected.</param>
        ///<param name="lineWidth"> Line Width </param>
        ///<param name="changeColor"> Turn point number Color </param>
        public void DrawLine(IntPtr hdc, CoordinateLayer coord, bool selected, int lineWidth = 1, int changeColor = 1)
        {
            DrawLine(hdc, coord, selected,
                GDI.RGB(255, 0, 0),
                HiMaxSys.themestyle.GDI_textforecolor, lineWidth, changeColor);
        }

        /// <summary>
        /// Line own drawing methods
        /// </summary>
        /// <param name="hdc">GDI DisplayDevice contexture handle.</param>
        /// <param name="coord">Coordinate layer current used.</param>
        /// <param name="selected"> The line whether selected.</param>
        /// <param name="selectedColor"> Selected Line Color </param>
        /// <param name="normalColor"> Normal Line Color </param>
        /// <param name="lineWidth"> Line Width </param>
        /// <param name="changeColor"> Turn point number Color </param>
        public void DrawLine(IntPtr hdc, CoordinateLayer coord, bool selected,
            int selectedColor, int normalColor, int lineWidth, int changeColor)
        {
            IsOnScreen = false;
            Rectangle showScreen = new Rectangle(new Point(0, 0), coord.LayerSize);
            List<Point> tempPts = new List<Point>();
            // 1、Get points in screen collection
            foreach(PointXY pt in LinePoints) // Note:PointXY isStructure,foreach not modify value
            {
                Point scrPt = coord.CoordToScreen(pt);
                tempPts.Add(scrPt);
            }
            
            // The clip can split the line into several visible pieces. An empty result means no
            // part is inside the layer, so the method returns with IsOnScreen still false.
            Point[][] PtsInScreenPolyline = AreaClip.ClipPolyline(tempPts.ToArray(), showScreen);
            // Line is not in screen
            if (PtsInScreenPolyline.Length == 0)
            {
                return;
            }

            // Line is too short, draw it as a small rectangle
            if (ComulateMileage(tempPts) < 3)
            {
                int pointPen = GDI.CreatePen(0, lineWidth, HiMaxSys.themestyle.GDI_textforecolor),
                    oldPointPen = GDI.SelectObject(hdc, pointPen);
                GDI.Rectangle(hdc, PtsInScreenPolyline[0][0].X, PtsInScreenPolyline[0][0].Y,
                    PtsInScreenPolyline[0][0].X + 3, PtsInScreenPolyline[0][0].Y + 3);
                GDI.SelectObject(hdc, oldPointPen);
                GDI.DeleteObject(pointPen);

                if (Container.ShowLineNum == true)
                {
                    // The label here uses the totalNum of the container's first line, plus one.
                    DrawText(hdc, PtsInScreenPolyline[0][0], HiMaxSys.themestyle.GDI_textforecolor,
                        (Container.Lines[0].totalNum + 1).ToString(), coord, lineWidth);
                }
                return;
            }

            // Above this scale the width is forced to 1 whatever the caller passed.
            if (coord.CurrentScale > 100000)
                lineWidth = 1;

            // A selected line gets pen style 1, one extra pixel of width and selectedColor.
            // Otherwise it gets style 0 and changeColor.
            int k = GDI.CreatePen(selected ? 1 : 0, selected ? lineWidth + 1 : lineWidth,
                selected ? selectedColor : changeColor);
            int old_PenStyle = GDI.SelectObject(hdc, k);

            // 2、Draw every Polyline
            for (int i = 0; i < PtsInScreenPolyline.Length; ++i)
            {
                Point[] ptsInScreen = PtsInScreenPolyline[i];
                if (ptsInScreen == null)
                    continue;

                GDI.Polyline(hdc, ptsInScreen, ptsInScreen.Length);
            }
            // The old pen is restored before the new one is deleted, because a GDI object must not
            // be deleted while it is selected into a device context.
            GDI.SelectObject(hdc, old_PenStyle);
            GDI.DeleteObject(k);

            if (Container.ShowLineNum == true)
            {
                // The number is placed at the last unclipped screen point, which may be outside
                // the visible area.
                DrawText(hdc, tempPts[tempPts.Count - 1], changeColor, (totalNum + 1).ToString(),
                    coord, lineWidth);
            }
            // This is set only after a drawn line, so IsOnScreen is true only for lines that
            // passed both early returns.
            IsOnScreen = true;
        }

        // 绘制辅助Line
        public void DrawAssistLine(IntPtr hdc, CoordinateLayer coord, int color, int penStyle, int lineWidth)
        {
            // Only pen styles 0, 1 and 2 are accepted. Any other value throws before any drawing.
            if (penStyle != 1 && penStyle != 2 && penStyle != 0)
            {
                throw new Exception("画辅助线，陷入死循环");
            }
            IsOnScreen = false;

            Rectangle showScreen = new Rectangle(new Point(0, 0), coord.LayerSize);
            List<Point> tempPts = new List<Point>();

            foreach (PointXY pt in LinePoints) // Note:PointXY isStructure,foreach not modify value
            {
                Point scrPt =  coord.CoordToScreen(pt);
                tempPts.Add(scrPt);
            }
            Point[][] PtsInScreenPolyline = AreaClip.ClipPolyline(tempPts.ToArray(), showScreen);

            // Line is not in screen
            if (PtsInScreenPolyline.Length == 0)
            {
                return;
            }
            int colorPen = GDI.CreatePen(1, 1, color);
            int old_colorPen = GDI.SelectObject(hdc, colorPen);

            // Draw Each Polyline
            foreach (Point[] ptsInScreen in PtsInScreenPolyline)
            {
                if (ptsInScreen == null)
                    continue;

                GDI.Polyline(hdc, ptsInScreen, ptsInScreen.Length);
            }
            GDI.SelectObject(hdc, old_colorPen);
            GDI.DeleteObject(colorPen);
            // An assist line always leaves IsOnScreen false, even when part of it was drawn.
            IsOnScreen = false;
        }

        /// <summary>
        /// Calculate the total mileage
        /// </summary>
        /// <param name="list"> The link </param>
        /// <returns> the total mileage </returns>
        public double ComulateMileage(List<Point> list)
        {
            double totalLength = 0;
            for (int i = 0; i < list.Count - 1; i++)
            {
                // This is the Euclidean length of each segment, summed. Screen points (0,0),
                // (3,4), (3,10) give 5 + 6 = 11.
                totalLength += Math.Sqrt((list[i].X - list[i + 1].X) * (list[i].X - list[i + 1].X) +
                    (list[i].Y - list[i + 1].Y) * (list[i].Y - list[i + 1].Y));
            }
            return totalLength;
        }

        /// <summary>
        /// Draw specified the line direction arrow
        /// </summary>
        /// <param name="hdc">The display device context</param>
        /// <param name="points">Point array</param>
        /// <param name="coord">Coordinate layer</param>
        /// <param name="selected">The line whether selected </param>
        /// <param name="lineWidth">Line Width</param>
        public void DrawArow(IntPtr hdc, Point[] points, CoordinateLayer coord, bool selected, int lineWidth)
        {
            // At least two points are needed to get a direction.
            if (points.Length < 2)
                return;
            Point linkpoint1 = points[points.Length - 1];                             // Draw end point
            Point endpoint = points[points.Length - 2];								//End point of the reference line.
            int pen;
            // If the last two points coincide the angle is undefined, so an earlier point is
            // looked for to use as the reference.
            if (linkpoint1.X == endpoint.X && linkpoint1.Y == endpoint.Y)
            {
                for (int index = points.Length - 2; index >= 0; index--)
                {
                    Point refPoint = points[index];
                    if (refPoint.X != endpoint.X && refPoint.Y != endpoint.Y)
                    {
                        endpoint = refPoint;
                        break;
                    }
                }
            }
            // No arrow is drawn when its tip is off the layer.
            if (!IsPointOnScreen(linkpoint1, coord))
                return;
            int arrowColor = selected ? GDI.RGB(0, 0, 0) : GDI.RGB(255, 0, 0);
            // The arguments are (dx, dy), so the angle is measured from the Y axis. That is why
            // Sin gives the X offset and Cos gives the Y offset below. A segment pointing along +X
            // gives an angle of π/2.
            double angle1 = Math.Atan2(linkpoint1.X - endpoint.X, linkpoint1.Y - endpoint.Y);//Calculate the line angle		
            // The arms are 30° either side of the line and 10 + lineWidth px long, so width 1
            // gives 11 px arms.
            double radian = Math.PI/6, distance = 10 + lineWidth;						//The arrow head radian, arrow length.
            Point arrowHeadPt1 = new Point((int)(linkpoint1.X - distance * Math.Sin(angle1 + radian)), 
                linkpoint1.Y - (int)(distance * Math.Cos(angle1 + radian)));	//Calculate the end point of two arrows
            Point arrowHeadPt2 = new Point((int)(linkpoint1.X - distance * Math.Sin(angle1 - radian)), 
                linkpoint1.Y - (int)(distance * Math.Cos(angle1 - radian)));
            List<Point> arrows = new List<Point>();
            // The tip is repeated at the end so Polyline closes the outline of the head.
            arrows.Add(linkpoint1);
            arrows.Add(arrowHeadPt2);
            arrows.Add(arrowHeadPt1);
            arrows.Add(linkpoint1);
            pen = GDI.CreatePen(0, lineWidth, arrowColor);
            int old_Pen = GDI.SelectObject(hdc, pen);
            // Stock object 5 is the null brush, so nothing gets filled. The previous brush is
            // restored afterwards.
            int old_Brush = GDI.SelectObject(hdc, GDI.GetStockObject(5));
            GDI.Polyline(hdc, arrows.ToArray(), arrows.Count);
            GDI.SelectObject(hdc, old_Pen);
            GDI.SelectObject(hdc, old_Brush);
            GDI.DeleteObject(pen);
        }

        public void DrawCircle(IntPtr hdc, CoordinateLayer coord, Point pt, bool selected, int lineWidth)
        {
            int penRedColor = GDI.CreatePen(0, lineWidth, selected ? GDI.RGB(0, 0, 0) : GDI.RGB(255, 0, 0));
            int oldPen = GDI.SelectObject(hdc, penRedColor);
            int old = GDI.SelectObject(hdc, GDI.GetStockObject(5));
            // The radius is 3 + lineWidth, so width 1 gives an 8x8 bounding box around pt.
            GDI.Ellipse(hdc, pt.X - 3 - lineWidth, pt.Y - 3 - lineWidth, pt.X + 3 + lineWidth, pt.Y + 3 + lineWidth);
            GDI.SelectObject(hdc, oldPen);
            GDI.SelectObject(hdc, old);
            GDI.DeleteObject(penRedColor);
        }

        public void DrawText(IntPtr hdc, Point pt, int textColor, string text, CoordinateLayer coord = null, int width = 0)
        {
            int old_BkMode;
            int old_Color;
            // Background mode 1 is transparent, so the text does not blank the map behind it. Both
            // the mode and the colour are put back afterwards.
            old_BkMode = GDI.SetBkMode(hdc, 1);
            old_Color = GDI.SetTextColor(hdc, textColor);
            // The text is offset 5 px right and down from the point so it does not cover the line
            // or its marker.
            GDI.TextOut(hdc, pt.X + 5, pt.Y + 5, text, Collector.StringStream.GetByteCount(text));

            GDI.SetTextColor(hdc, old_Color);
            GDI.SetBkMode(hdc, old_BkMode);
        }

        /// <summary>
        /// Detect whether the point is in the screen.
        /// </summary>
        /// <param name="pt"> Coord point of the line </param>
        /// <param name="coord"> Coordinate layer </param>
        /// <returns> point whether display on the screen </returns>
        public bool IsPointOnScreen(Point pt, CoordinateLayer coord)
        {
            Rectangle showScreen;
            // Without a layer there is no screen rectangle, so the point counts as off screen.
            if (coord == null)
                return false;
            showScreen = new Rectangle(new Point(0, 0), coord.LayerSize);
            if (showScreen.Contains(pt))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Extend the line from left and right
        /// </summary>
        /// <param name="leftRate"> the rate of extending from the left </param>
        /// <param name="rightRate"> the rate of extending from the right </param>
        public void ExtendLineByRate(double leftRate, double rightRate)
        {
            double length;
            // The extension is worked out in planar XY on a snapshot of the points and then
            // converted back to BL.
            PointXY[] temp = CoordOperation.BLtoXY(this.LinePoints);
            int index = 0;
            length = CoordOperation.ComulateMileage(temp);
            // The new start and end are positions along the line. With a length of 100, leftRate
            // 0.1 and rightRate 0.2, the line runs from -10 to 120, so 10 is added before the
            // start and 20 after the end.
            CoordOperation.ComputeNewCoord(-leftRate * length, (1 + rightRate) * length, ref temp, ref index);
            // The old points are replaced by the converted result.
            Clear();
            this.AddRange(CoordOperation.XYtoBL(temp));
        }

        /// <summary>
        /// Extend the line from left and right
        /// </summary>
        /// <param name="leftLen"> the length of extending from the left </param>
        /// <param name="rightLen"> the length of extending from the right </param>
        public void ExtendLineByLength(double leftLen, double rightLen)
        {
            PointXY[] temp = CoordOperation.BLtoXY(this.LinePoints);
            int index = 0;
            double length = CoordOperation.ComulateMileage(temp);
            // With a length of 100, leftLen 5 and rightLen 20, the line runs from -5 to 120.
            CoordOperation.ComputeNewCoord(-leftLen, rightLen + length, ref temp, ref index);
            Clear();
            this.AddRange(CoordOperation.XYtoBL(temp));
        }

        /// <summary>
        /// Rewrite the method <see cref="object.ToString"/>
        /// </summary>
        /// <returns> The total number of line </returns>
        public override string ToString()
        {
            // totalNum is zero-based, so it is shown as one higher.
            return (totalNum + 1).ToString();
        }

        /// <summary>
        /// Copy current line to the new object
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // Only these fields are copied. LineNumber, Selected and the display, screen and
            // border flags start at their defaults.
            Line newLine = new Line()//Copy LineInfo
            {
                addNum = this.addNum,
                totalNum = this.totalNum,
                lineType = this.lineType,
                LineColor = this.LineColor,
                LineWidth = this.LineWidth,
            };
            // The points go into the new line's own list through a snapshot array. Container is
            // shared rather than copied.
            newLine.AddRange(this.LinePoints);//Copy LineArray
            newLine.Container = this.Container;
            return newLine;
        }
    }
}
