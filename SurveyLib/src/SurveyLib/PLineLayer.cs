/*
 * Draws a plan's survey lines on a map layer and answers hit tests against them. Invalidate holds
 * the layer's DC lock while it clears the label registry, redraws every base line of the plan
 * manager onto the layer DC and then draws the highlighted catch line on top. The drawing helpers
 * convert plan coordinates to screen points, clip them to the layer rectangle, and draw with raw
 * GDI or GDI+. Most Catch methods skip anything whose IsOnScreen flag is false, and some of them
 * also change selection state or the manager's current base line.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;

using WindowsAPI;
using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SCollector;
using HCollector.Controls;

namespace SurveyLib
{
	public partial class PLineLayer : ChartLayer
	{
		/// <summary>
		/// Stock-object index passed to GetStockObject so that circles and arrowheads are drawn as
		/// outlines with no fill.
		/// </summary>
		private const int NULL_BRUSH = 5;

		private PLManager _planManager;
		public PLManager PlanManager
		{
            get { return _planManager; }
		}

		/// <summary>
		/// Copied onto every base line at each redraw, so a change shows up only at the next
		/// Invalidate.
		/// </summary>
		private bool _showLineNum=false;
		public bool ShowLineNum
		{
			get { return _showLineNum; }
			set { _showLineNum = value; }
		}

		/// <summary>
		/// Extra line drawn in red with an arrow after the base lines; null means nothing is drawn.
		/// </summary>
		private Line _catchPlanLine;
		public Line CatchPlanLine
		{
			get { return _catchPlanLine; }
			set { _catchPlanLine = value; }
		}

		/// <summary>
		/// Screen positions of the labels drawn during the current redraw, used to skip labels that
		/// would overlap one another. Invalidate clears the list at the start of each redraw.
		/// </summary>
		private List<Point> _labelPoints = new List<Point>();

		private CoordinateLayer _coordinateLayer;

		public PLineLayer(IntPtr hdc, CoordinateLayer coordinateLayer, PLManager planManager)
			: this(hdc, coordinateLayer, planManager, 0)
		{
		}

		public PLineLayer(IntPtr hdc, CoordinateLayer coordinateLayer, PLManager planManager, int idLayer)
			: base(hdc, coordinateLayer, idLayer)
		{
			_coordinateLayer = coordinateLayer;
			_planManager = planManager;
		}

		public override string LayerName
		{
			get
			{
                return SurveyLib.Properties.Resources._2011_3_7_22051;
			}
		}

		/// <summary>
		/// The lock keeps the shared layer DC from being drawn on while another caller redraws it.
		/// </summary>
		public override void Invalidate()
		{
            lock (LayerDCLock)
            {
                base.Invalidate();
                // Cleared before anything is drawn so that labels from the previous frame do not
                // block this frame's labels.
                _labelPoints.Clear();
                for (int l = 0; l < _planManager.BaseLinesCount; l++)
                {
                    BaseLine baseLine = ((BaseLine[])_planManager.BaseLines)[l];
                    baseLine.ShowLineNum = this.ShowLineNum;
                    // IsOnScreen is read only after the base line has drawn itself; the layer
                    // stops being marked empty as soon as one base line reports that it is
                    // visible.
                    DrawBaseLine(base.LayerDC, _coordinateLayer, baseLine);
                    if (!baseLine.IsOnScreen)
                    {
                        continue;
                    }
                    this.IsNull = false;
                }
                // Drawn last so that it lies over the base lines.
                DrawCatchLine(base.LayerDC, CatchPlanLine);
            }
		}

        /// <summary>
        /// Draws the line as red polylines in GDI+, with a width one more than the line's
        /// LineWidth, a round anchor at the start and a filled arrow cap at the end. A line with
        /// fewer than two points, or one wholly outside the layer, draws nothing.
        /// </summary>
        protected void DrawCatchLine(IntPtr hdc, Line CatchPlanLine)
        {
            if (CatchPlanLine == null)
            {
                return;
            }
            List<Point> points = new List<Point>();
            PointXY[] linePoints = CatchPlanLine.LinePoints;
            for (int i = 0; i < linePoints.Length; i++)
            {
                PointXY pt = linePoints[i];
                points.Add(_coordinateLayer.CoordToScreen(pt));
            }
            if (points.Count <= 1)
            {
                return;
            }
            Rectangle rectangle = new Rectangle(new Point(), LayerSize);
            // Clipping can split the line into several pieces; each piece is drawn separately and
            // so gets its own start anchor and arrow end.
            Point[][] pts = AreaClip.ClipPolyline(points.ToArray(), rectangle);
            if (pts.Length == 0)
            {
                return;
            }
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                using (Pen p = new Pen(Color.FromArgb(255, 0, 0), (float)(CatchPlanLine.LineWidth + 1)))
                {
                    p.StartCap = LineCap.RoundAnchor;
                    p.EndCap = LineCap.ArrowAnchor;
                    p.CustomEndCap = new AdjustableArrowCap(6, 8, true);
                    p.DashStyle = DashStyle.Solid;
                    for (int j = 0; j < pts.Length; j++)
                    {
                        Point[] ps = pts[j];
                        g.DrawLines(p, ps);
                    }
                }
            }
        }

		/// <summary>
		/// Draws one plan line with a GDI pen, marks its ends and labels them with its line number,
		/// and sets line.IsOnScreen when either the clipped polyline or a label was drawn.
		/// </summary>
		private void DrawPlanLine(IntPtr hdc, CoordinateLayer layer, Line line)
		{
			if (line.LinePoints.Length <= 1)
			{
				return;
			}
            Rectangle rectangle = new Rectangle(new Point(), LayerSize);
			List<Point> points = new List<Point>();
			PointXY[] linePoints = line.LinePoints;
			for (int i = 0; i < linePoints.Length; i++)
			{
				Point pt = layer.CoordToScreen(linePoints[i]);
				// Points closer than 5 pixels in both axes to the last kept point are dropped. For
				// example, (100,100), (103,102), (110,100) keep only the first and last points.
				if (points.Count <= 0 || IsFarFrom(pt, points[points.Count - 1], 5))
				{
					points.Add(pt);
				}
			}
			// Reset here so that a line scrolled out of view loses its visible flag.
			line.IsOnScreen = false;

			Point[][] pts = AreaClip.ClipPolyline(points.ToArray(), rectangle);
			if (pts != null && pts.Length != 0)
			{
				line.IsOnScreen = true;
				// A selected line gets pen style 1, a dashed pen in GDI; other lines get a solid
				// one. Border lines are 2 pixels wide and the rest are 1.
				int penWidth = line.IsBorder ? 2 : 1;
                Color color;
                if (line.Selected)
                {
                    color = Color.FromArgb(252, 127, 68);
                }
                else
                {
                    color = HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Dark ? Color.FromArgb(0, 0, 0) : Color.FromArgb(240, 240, 240);
                }
                int linePen = WindowsAPI.GDI.CreatePen(line.Selected ? 1 : 0, penWidth, WindowsAPI.GDI.RGB(color.R, color.G, color.B));
                int oldPen = WindowsAPI.GDI.SelectObject(hdc, linePen);
				for (int i = 0; i < pts.Length; i++)
				{
					Point[] pt = pts[i];
					if (pt == null)
						continue;
	                WindowsAPI.GDI.Polyline(hdc, pt, pt.Length);
				}
                // The old pen is restored before the new one is deleted, because GDI should not
                // delete a pen while it is still selected into the DC.
                WindowsAPI.GDI.SelectObject(hdc, oldPen);
                WindowsAPI.GDI.DeleteObject(linePen);
			}

			string str = line.LineNumber.ToString();
			bool drawn = false;
			// The start point gets a circle and the end point an arrowhead, each only when it lies
			// inside the layer. Both ends carry the same number, but the second label is skipped
			// when it falls within 10 pixels of the first.
			if (points.Count > 1)
			{
				if (rectangle.Contains(points[0]))
				{
					drawn = DrawLineEnd(hdc, points[0], points[1], str, line.Selected, false);
				}
				if (rectangle.Contains(points[points.Count - 1]))
				{
					drawn = DrawLineEnd(hdc, points[points.Count - 1], points[points.Count - 2], str, line.Selected, true);
				}
			}
			else if (points.Count > 0 && rectangle.Contains(points[0]))
			{
				drawn = DrawSinglePoint(hdc, points[0], str, line.Selected, true);
			}
			if (drawn)
			{
				line.IsOnScreen = true;
			}
		}

		private void DrawBaseLine(IntPtr hdc, CoordinateLayer hgdi, BaseLine clickBaseLine)
		{
			clickBaseLine.DrawBaseLine(hdc, hgdi);
		}
		
		/// <summary>
		/// Returns true when the two points differ by more than g in at least one axis. With g =
		/// 10, (100,100) and (108,95) are not far, while (100,100) and (111,100) are.
		/// </summary>
		private bool IsFarFrom(Point a,Point b,int g)
		{
			if (Math.Abs(a.X-b.X) > g || Math.Abs(a.Y-b.Y) > g )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Draws an optional 6-pixel circle around the point, then the label 5 pixels below and to
		/// the right of it. The label is skipped when another label from this redraw lies within 10
		/// pixels in both axes. Returns true when either the circle or the label was drawn.
		/// </summary>
		private bool DrawSinglePoint(IntPtr hdc,Point point,string text,bool selected,bool drawMark)
		{
			bool returnvalue = false;
			if (drawMark)
			{
				int catchColor = WindowsAPI.GDI.CreatePen(0, 1, selected ? GDI.RGB(252, 127, 68) : GDI.RGB(255, 0, 0));
	            int oldPen = WindowsAPI.GDI.SelectObject(hdc, catchColor);
	            int oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(NULL_BRUSH));
				WindowsAPI.GDI.Ellipse(hdc,point.X-3, point.Y-3, point.X+3, point.Y+3);
				WindowsAPI.GDI.SelectObject(hdc, oldPen);
				WindowsAPI.GDI.SelectObject(hdc, oldBrush);
				WindowsAPI.GDI.DeleteObject(catchColor);
				returnvalue = true;
			}

			for (int i = _labelPoints.Count - 1; i >= 0; i--)
			{
				if (!IsFarFrom(_labelPoints[i], point, 10))
				{
					return returnvalue;
				}
			}
			_labelPoints.Add(point);

			int textColor;
			if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Dark)
			{
				textColor = selected ? GDI.RGB(252, 127, 68) : GDI.RGB(81, 81, 81);
			}
			else
			{
				textColor = selected ? GDI.RGB(252, 127, 68) : GDI.RGB(240, 240, 240);
			}
			// Mode 1 is the transparent background mode, so the text does not paint a box behind
			// itself; the old mode and colour are restored afterwards.
			int TextBKmode = WindowsAPI.GDI.SetBkMode(hdc, 1);
			int oldTextColor = WindowsAPI.GDI.SetTextColor(hdc, textColor);
			WindowsAPI.GDI.TextOut(hdc, point.X + 5, point.Y + 5, text, StringStream.GetByteCount(text));
			WindowsAPI.GDI.SetTextColor(hdc, oldTextColor);
			WindowsAPI.GDI.SetBkMode(hdc,TextBKmode);
			returnvalue = true;
			return returnvalue;
		}

		/// <summary>
		/// Marks one end of a line at a, with b as its neighbouring point: a closed arrowhead for
		/// the end point or a 6-pixel circle for the start, followed by a label placed the same way
		/// as in DrawSinglePoint. It always returns true, because the mark is drawn even when the
		/// label is skipped.
		/// </summary>
		private bool DrawLineEnd(IntPtr hdc, Point a, Point b, string text, bool selected, bool isEndPoint)
		{
			bool returnvalue = false;
			int closeHitJ = WindowsAPI.GDI.CreatePen(0, 1, selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(255, 0, 0));
            int oldPen = WindowsAPI.GDI.SelectObject(hdc, closeHitJ);
            int oldBrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(NULL_BRUSH));
			if (isEndPoint)
			{
				// This is the direction from b to a, measured from the Y axis because the X
				// difference is passed first. Each wing is 8 pixels long and sits 30 degrees
				// (pi/6) either side of the reversed direction.
				double closeHitB =Math.Atan2(a.X-b.X,a.Y-b.Y);
				double closeHitC =0.5235987755982988 ;
				double closeHitD =8;
				Point closeHitE,closeHitF;
				// For a=(100,100) and b=(100,90) the angle is 0, so the wings land at about
				// (104,94) and (96,94), and the path a, E, F, a closes the triangle.
				closeHitE =new Point((int)((a.X-Math.Sin(closeHitB-closeHitC)*closeHitD)),a.Y-(int)(Math.Cos(closeHitB-closeHitC)*closeHitD));
				closeHitF =new Point((int)((a.X-Math.Sin(closeHitB+closeHitC)*closeHitD)),a.Y-(int)(Math.Cos(closeHitB+closeHitC)*closeHitD));

				List<Point> pointList = new List<Point>();
				pointList.Add(a);
				pointList.Add(closeHitE);
				pointList.Add(closeHitF);
				pointList.Add(a);
				WindowsAPI.GDI.Polyline(hdc, pointList.ToArray(), pointList.Count);
			}
			else
			{
	            WindowsAPI.GDI.Ellipse(hdc,a.X-3,a.Y-3,a.X+3,a.Y+3);
			}
			WindowsAPI.GDI.SelectObject(hdc, oldPen);
			WindowsAPI.GDI.SelectObject(hdc, oldBrush);
			WindowsAPI.GDI.DeleteObject(closeHitJ);
			returnvalue = true;

			for (int i = _labelPoints.Count - 1; i >= 0; i--)
			{
				if (!IsFarFrom(_labelPoints[i], a, 10))
				{
					return returnvalue;
				}
			}
			_labelPoints.Add(a);

			int textColor;
			if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Dark)
			{
				textColor = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(81, 81, 81);
			}
			else
			{
				textColor = selected ? WindowsAPI.GDI.RGB(252, 127, 68) : WindowsAPI.GDI.RGB(240, 240, 240);
			}
			int TextBKmode = WindowsAPI.GDI.SetBkMode(hdc, 1);
			int oldTextColor = WindowsAPI.GDI.SetTextColor(hdc, textColor);
			WindowsAPI.GDI.TextOut(hdc, a.X + 5, a.Y + 5, text, StringStream.GetByteCount(text));
			WindowsAPI.GDI.SetTextColor(hdc, oldTextColor);
			WindowsAPI.GDI.SetBkMode(hdc, TextBKmode);
			returnvalue = true;
			return returnvalue;
		}

		/// <summary>
		/// Finds the first vertex of a visible plan line that lies inside the layer and within 10
		/// pixels of pt in both axes. It returns that vertex in plan coordinates, and leaves result
		/// unchanged when there is no match.
		/// </summary>
		public bool CatchPort(Point pt, ref PointXY result)
		{
			Rectangle rectangle = new Rectangle(new Point(),LayerSize);
			Line[] planLines = (Line[])_planManager.PlanLines;
			for(int i = 0; i < planLines.Length;i++)
			{
				Line line=planLines[i];
				if (!line.IsOnScreen) continue;
				for(int j = 0; j < line.Count;j++)
				{
					Point screenPt=_coordinateLayer.CoordToScreen(line[j]);
					if (!rectangle.Contains(screenPt)) continue;
					if(Math.Abs(screenPt.X-pt.X)<10 && Math.Abs(screenPt.Y - pt.Y) < 10)
					{
						result = line[j];
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Builds a 10-by-10 pixel box centred on pt and returns the first visible plan line whose
		/// screen polyline, once clipped to that box, keeps any piece.
		/// </summary>
		public bool CatchLine(Point pt, ref Line resultline)
		{
			Rectangle r = new Rectangle(pt.X-5,pt.Y-5,10,10);
			Line[] planLines = (Line[])_planManager.PlanLines;
			for(int i = 0; i < planLines.Length;i++)
			{
				Line l=planLines[i];
				if (!l.IsOnScreen) continue;
				Point[] lpt = new Point[l.Count];
				for(int j=0; j < l.Count;j++)
				{
					lpt[j]=_coordinateLayer.CoordToScreen(l[j]);
				}
				if(AreaClip.ClipPolyline(lpt,r).Length ==0)continue;
				resultline = l;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the first visible base line hit at pt. The hit base line becomes the manager's
		/// current one and is marked selected, and the layer is redrawn at once so the selection
		/// shows.
		/// </summary>
		public bool CatchLine(Point pt, ref BaseLine resultline)
		{
			BaseLine[] planLines = (BaseLine[])_planManager.BaseLines;
			for(int i = 0; i < planLines.Length;i++)
			{
				BaseLine l=planLines[i];
				if (!l.IsOnScreen) continue;
				if(l.IsSelected(pt,_coordinateLayer))
				{
					_planManager.CurrentBaseLine = l;
					resultline = l;
					l.Selected = true;
					Invalidate();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Like the other base-line catch, but only CommonBaseLine instances qualify, and the
		/// manager's current base line is left unchanged.
		/// </summary>
		public bool CatchCommmonBaseLine(Point pt, ref BaseLine resultline)
		{
			BaseLine[] planLines = (BaseLine[])_planManager.BaseLines;
			for(int i = 0; i < planLines.Length;i++)
			{
				BaseLine l=planLines[i];
				if (!l.IsOnScreen) continue;
				if (!(l is CommonBaseLine)) continue;
				if(l.IsSelected(pt,_coordinateLayer))
				{
					resultline = l;
					l.Selected = true;
					Invalidate();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Collects every visible base line hit at pt. Each hit in turn is made current, so the
		/// last one in the list stays current; resultline is left unchanged when nothing is hit.
		/// </summary>
		public bool CatchBaseLines(Point pt, ref BaseLine[] resultline)
		{
			List<BaseLine> baseLineList=new List<BaseLine>();
			BaseLine[] planLines = (BaseLine[])_planManager.BaseLines;
			for(int i = 0; i < planLines.Length;i++)
			{
				BaseLine l=planLines[i];
				if (!l.IsOnScreen) continue;
				if(l.IsSelected(pt,_coordinateLayer))
				{
					_planManager.CurrentBaseLine = l;
					baseLineList.Add(l);
				}
			}
			if(baseLineList.Count>0)
			{
				resultline=baseLineList.ToArray() ;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Same hit test as CatchLine for base lines, including the change of current base line,
		/// but it does not change selection and does not redraw.
		/// </summary>
		public bool CatchLineEx(Point pt, ref BaseLine resultline)
		{
			BaseLine[] planLines = (BaseLine[])_planManager.BaseLines;
			for(int i = 0; i < planLines.Length;i++)
			{
				BaseLine l=planLines[i];
				if (!l.IsOnScreen) continue;
				if(l.IsSelected(pt,_coordinateLayer))
				{
					_planManager.CurrentBaseLine = l;
					resultline = l;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 以centerPt为中心，radius为半径的圆的外切正方形与线是否相切
		/// </summary>
		/// <param name="centerPt"></param>
		/// <param name="radius"></param>
		/// <param name="line"></param>
		/// <returns></returns>
		public bool OnLine(PointXY centerPt, double radius, ref Line line)
		{
			// The half-size of the square is capped at 100000 before the square is built.
			if (radius > 100000)
			{
				radius = 100000;
			}
			// The centre and each line's points are converted with CoordToGrid so that the
			// crossing test runs in one coordinate system. The closing fifth corner repeats the
			// first corner so the square forms a closed ring.
			PointXY centerPtScreen = _coordinateLayer.CoordToGrid(centerPt.dNorth, centerPt.dEast);
			PointXY[] rectangle = new PointXY[5];
			rectangle[0].dNorth = centerPtScreen.dNorth - radius;
			rectangle[0].dEast = centerPtScreen.dEast - radius;
			rectangle[1].dNorth = centerPtScreen.dNorth - radius;
			rectangle[1].dEast = centerPtScreen.dEast + radius;
			rectangle[2].dNorth = centerPtScreen.dNorth + radius;
			rectangle[2].dEast = centerPtScreen.dEast + radius;
			rectangle[3].dNorth = centerPtScreen.dNorth + radius;
			rectangle[3].dEast = centerPtScreen.dEast - radius;
			rectangle[4] = rectangle[0];

			List<Line> lines = new List<Line>();
			// Visibility is not checked here, so lines that are off screen can match too.
			for (int i = 0; i < _planManager.PlanLinesCount; i++)
			{
				Line eachLine = ((Line[])_planManager.PlanLines)[i];
				List<PointXY> points = new List<PointXY>();
				PointXY[] linePoints = eachLine.LinePoints;
				for (int j = 0; j < eachLine.Count; j++)
				{
					PointXY point = _coordinateLayer.CoordToGrid(linePoints[j].dNorth, linePoints[j].dEast);
					points.Add(point);
				}
				if (AreaClip.PolylineCross(points.ToArray(), rectangle))
				{
					lines.Add(eachLine);
				}
			}
			if (lines.Count <= 0)
			{
				return false;
			}
			// Starting at radius means that when no segment comes closer, the result stays the
			// first crossing line.
			double minDistance = radius;
			line = lines[0];
			foreach (Line eachLine in lines)
			{
				for (int j = 0; j < eachLine.Count - 1; j++)
				{
					// Distances are measured from the unconverted centre to the unconverted line
					// points.
					double distance = FunctionOfLine.msDistancePointToSegment(centerPt, eachLine[j], eachLine[j + 1]);
					if (distance < minDistance)
					{
						minDistance = distance;
						line = eachLine;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 以centerPt为中心，radius为半径的圆的外切正方形作为结果，和线判断是否有交线
		/// </summary>
		/// <param name="centerPt"></param>
		/// <param name="radius"></param>
		/// <param name="line"></param>
		/// <returns></returns>
		public bool CatchLine(PointXY centerPt, double radius, ref Line line)
		{
			if (radius > 100000)
			{
				radius = 100000;
			}
			// Converts the centre with BLtoxy, builds a square there, and converts its corners
			// back with xyToBL, so the crossing test compares points in the same coordinates as
			// the line points.
			CoordConvert convert = new CoordConvert(centerPt.dEast);
			PointXY centerPtScreen = convert.BLtoxy(centerPt.dNorth, centerPt.dEast);
			PointXY[] rectangle = new PointXY[5];
			rectangle[0].dNorth = centerPtScreen.dNorth - radius;
			rectangle[0].dEast = centerPtScreen.dEast - radius;
			rectangle[1].dNorth = centerPtScreen.dNorth - radius;
			rectangle[1].dEast = centerPtScreen.dEast + radius;
			rectangle[2].dNorth = centerPtScreen.dNorth + radius;
			rectangle[2].dEast = centerPtScreen.dEast + radius;
			rectangle[3].dNorth = centerPtScreen.dNorth + radius;
			rectangle[3].dEast = centerPtScreen.dEast - radius;
			rectangle[4] = rectangle[0];
			PointXY[] rectangleCGCSScreen = new PointXY[]{convert.xyToBL(rectangle[0].dNorth,rectangle[0].dEast),
															 convert.xyToBL(rectangle[1].dNorth,rectangle[1].dEast),
															 convert.xyToBL(rectangle[2].dNorth,rectangle[2].dEast),
															 convert.xyToBL( rectangle[3].dNorth,rectangle[3].dEast),
															  convert.xyToBL(rectangle[4].dNorth,rectangle[4].dEast)};
			// A base line is kept once, as soon as any one of its lines crosses the square.
			List<BaseLine> baseLines = new List<BaseLine>();
			BaseLine[] allBaseLines = (BaseLine[])_planManager.BaseLines;
			for (int i = 0; i < allBaseLines.Length; i++)
			{
				BaseLine eachBaseLine = allBaseLines[i];
				for (int j = 0; j < eachBaseLine.LineCount; j++)
				{
					if (AreaClip.PolylineCross(((Line)eachBaseLine[j]).LinePoints, rectangleCGCSScreen))
					{
						baseLines.Add(eachBaseLine);
						break;
					}
				}
			}
			if (baseLines.Count <= 0)
			{
				return false;
			}
			double minDistance = radius;
			// This is the fallback result when no segment comes closer than radius. It is never
			// deselected in that case.
			line = ((Line[])baseLines[0].Lines)[0];
			foreach (BaseLine baseLine in baseLines)
			{
				Line[] resultLines = (Line[])baseLine.Lines;
				for (int k = 0; k < resultLines.Length; k++)
				{
					Line resultLine = resultLines[k];
					for (int l = 0; l < resultLine.Count - 1; l++)
					{
						double d1 = FunctionOfLine.msDistancePointToSegment(centerPt, resultLine[l], resultLine[l + 1]);
						if (d1 < minDistance)
						{
							minDistance = d1;
							// Only the best line so far is selected: the one it replaces is
							// cleared, and so is any other line that comes no closer.
							line.Selected = false;
							line = resultLine;
							line.Selected = true;
						}
						else if (resultLine != line)
						{
							resultLine.Selected = false;
						}
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Returns the lines of b whose every vertex, in screen coordinates, lies inside the
		/// rectangle. A line with no points passes.
		/// </summary>
		private Line[] CatchLinesInBaseLine(Rectangle a, BaseLine b)
		{
			List<Line> lines=new List<Line>();
			Line[] clickedBaseLines=(Line[])b.Lines;
			for(int i = 0;i < clickedBaseLines.Length;i++)
			{
				Line k=clickedBaseLines[i];
				bool flag=true;
				for(int v = 0; v < k.Count;v++)
				{
					if(!a.Contains(_coordinateLayer.CoordToScreen(k[v])))
					{
						flag=false;
						break;
					}
				}
				if(flag)
				{
					lines.Add(k);
				}
			}
			return lines.ToArray();
		}
		
		/// <summary>
		/// 捕捉所有点都在矩形内的基线
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		public BaseLine[] CatchBaseLines(Rectangle rect)
		{
			List<BaseLine> baseLines=new List<BaseLine>();
			BaseLine[] planLines=(BaseLine[])_planManager.BaseLines ;
			for(int i = 0; i < planLines.Length;i++)
			{
				BaseLine l=planLines[i];
				if(!l.IsOnScreen)continue;
				bool flag=true;
				for(int v = 0; v < l.LineCount;v++)
				{
					Line line = (Line)l[v];
					for(int k = 0; k < line.Count;k++)
					{
						if(!rect.Contains(_coordinateLayer.CoordToScreen(line[k])))
						{
							flag=false;
							break;
						}
					}
					if(!flag)break;
				}
				if(!flag)continue;
				baseLines.Add(l);
			}
			return baseLines.ToArray();
		}
		/// <summary>
		/// 捕捉完全在矩形内的线
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="baseLineArray"></param>
		/// <returns></returns>
		public Line[] CatchLinesInRectangle(Rectangle rect, BaseLine[] baseLineArray)
		{
			List<Line> lines=new List<Line>();
			BaseLine[] planLines = baseLineArray;
			for (int i = 0; i < planLines.Length; i++)
			{
				BaseLine l = planLines[i];
				Line[] lines1 = CatchLinesInBaseLine(rect, l);
				if (lines1.Length == 0) continue;
				lines.AddRange(lines1);

			}
			return lines.ToArray();
		}
		
		/// <summary>
		/// 捕捉与多边形交叉的线
		/// </summary>
		/// <param name="pdlist"></param>
		/// <param name="baseLineArray"></param>
		/// <returns></returns>
		public Line[] CatchLinesCrossWithRectangle(PointXY[] pdlist, BaseLine[] baseLineArray)
		{
			List<Line> lines = new List<Line>();
			BaseLine[] planLines = baseLineArray;
			for (int i = 0; i < planLines.Length; i++)
			{
				BaseLine l = planLines[i];
				for (int v = 0; v < l.LineCount; v++)
				{
					if (!AreaClip.PolylineCross(((Line)l[v]).LinePoints, pdlist))
						continue;
					lines.Add((Line)((Line)l[v]).Clone());
				}
			}
			return lines.ToArray();
		}

	}
}
