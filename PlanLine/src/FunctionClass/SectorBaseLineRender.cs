/*
 * Draws a sector-shaped baseline onto a device context: its straight edge lines, dotted arcs for
 * the inner and outer radii, a radial edge at the end angle, a centre marker and control-point
 * handles. Plane coordinates go through HiMaxSys.CurrentCoord.xytoBL into geographic ones and then
 * through the coordinate layer into screen pixels. Anything outside the layer's rectangle is
 * skipped or clipped. The three draw methods share the baseline object and set its IsOnScreen flag
 * to true when something lands on screen; none of them clears it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using HCollector.DataSturct;
using SurveyLib;
using Collector;

namespace PlanLine.FunctionClass
{
	public class SectorBaseLineRender:LineRender
	{
		/// <summary>
		/// Same object as the inherited line field, kept with its sector type so the sector
		/// properties can be read.
		/// </summary>
		private SectorBaseLine baseline;
		public SectorBaseLineRender(SectorBaseLine secba)
		{
			baseline=secba;
			line=secba;
		}
		
		public override bool DrawOperationCoord(IntPtr hdc, CoordinateLayer coord)
		{
			// Handles are drawn only for a selected baseline; false tells the caller nothing was
			// drawn.
			if (baseline.Selected==false)
			{
				return false;
			}

			List<Point> points=new List<Point>();
			Rectangle ret=new Rectangle(new Point(),coord.LayerSize);
			// Each of these five control points is converted to geographic and then screen
			// coordinates; a point off the layer gets no handle.
			PointXY[] array=new PointXY[]{baseline .LeftCoord ,baseline .RightCoord ,baseline .InnerRidusCoord ,baseline .OutteRidusrCoord ,baseline .IntervalCoord };
			PointXY tmppoint=new PointXY(); 
			Point pt;
			foreach(PointXY point in array)
			{
				HiMaxSys.CurrentCoord.xytoBL(point.dNorth,point.dEast,ref tmppoint.dNorth,ref tmppoint.dEast);
				pt=coord.CoordToScreen(tmppoint);
				if(ret.Contains(pt))
				{
					points.Add(pt);
				}
			}				

			using(System.Drawing.Graphics graph=Graphics.FromHdc(hdc))
			{
				// Each handle is an 8x8 box centred on the point: a red circle outline, then a
				// pink filled square.
				points.ForEach(m=>{graph.DrawEllipse(Pens.Red,new Rectangle(m.X-4,m.Y-4,8,8));graph.FillRectangle(Brushes.Pink,new Rectangle(m.X-4,m.Y-4,8,8));});
			}		
			
			
			points.Clear();
			return true;
		}

		public override bool DrawLineObject(IntPtr hdc, CoordinateLayer coord, int lineWidth, int lineColor)
		{
			
			Rectangle ret=new Rectangle(new Point(),coord.LayerSize);
			List<List<Point>> points=new List<List<Point>>();
			PointXY tmppoint;
			Point pt,p1;
			int radius;
			Rectangle inrect;
			Rectangle outrect;
			// Only straight lines are kept, so points[0] is the first straight edge; it must exist
			// and hold at least two points or the indexing below throws.
			foreach(SurveyLib.Line line in ((SurveyLib.BaseLine)baseline).Lines)
			{
				List<Point> linepoints=new List<Point>();
				foreach(PointXY point in line.LinePoints)
				{
					linepoints.Add(coord.CoordToScreen(point));
				}
				if(line.lineType==SurveyLib.LineType.StraightLine)
				{
					points.Add(linepoints);
				}
			}

			tmppoint=new PointXY();
			HiMaxSys.CurrentCoord.xytoBL(baseline .CenterCoord .dNorth,baseline .CenterCoord .dEast ,ref tmppoint.dNorth,ref tmppoint.dEast);
			pt=coord.CoordToScreen(tmppoint);
			// The pixel distance from the centre to the second point of the first straight edge
			// gives the outer arc radius. At 2 pixels or less the method returns true without
			// drawing anything or marking the baseline on screen.
			p1=points[0][1];
			radius=(int)Math.Sqrt(Math.Pow(pt.X-p1.X,2)+Math.Pow(pt.Y-p1.Y,2));
			if(radius<=2)
			{
				return true;
			}
			outrect=new Rectangle(pt.X-radius,pt.Y-radius,radius*2, radius*2);
			// The first point of the same edge sets the inner radius.
			p1=points[0][0];
			radius=(int)Math.Sqrt(Math.Pow(pt.X-p1.X,2)+Math.Pow(pt.Y-p1.Y,2));
			inrect=new Rectangle(pt.X-radius,pt.Y-radius,radius*2, radius*2);

			List<Point[][]> clipedlines=new List<Point[][]>();
			foreach(List<Point> linepoints in points)
			{
				// An edge wholly off the layer yields no pieces and is skipped; any surviving
				// piece marks the baseline on screen.
				Point[][] cliped=Collector.AreaClip.ClipPolyline(linepoints.ToArray(),ret);
				if(cliped.Length==0) continue;
				clipedlines.Add(cliped);
			}
			if(clipedlines.Count>0)
			{
				baseline.IsOnScreen=true;
			}
			points.Clear();

			// EndAngle is an azimuth in degrees from north, so east uses sine and north uses
			// cosine. For example, angle 90 with radius 10 puts the point 10 east of the centre.
			tmppoint.dEast=baseline.CenterCoord.dEast+baseline.InnerRadius*Math.Sin(baseline .EndAngle/180.0*Math.PI);
			tmppoint.dNorth=baseline.CenterCoord.dNorth+baseline.InnerRadius*Math.Cos(baseline .EndAngle/180.0*Math.PI);
			HiMaxSys.CurrentCoord.xytoBL(tmppoint.dNorth,tmppoint.dEast,ref tmppoint.dNorth,ref tmppoint.dEast);
			pt=coord.CoordToScreen(tmppoint);
			tmppoint.dEast=baseline.CenterCoord.dEast+baseline.OutterRadius*Math.Sin(baseline .EndAngle/180.0*Math.PI);
			tmppoint.dNorth=baseline.CenterCoord.dNorth+baseline.OutterRadius*Math.Cos(baseline .EndAngle/180.0*Math.PI);
			HiMaxSys.CurrentCoord.xytoBL(tmppoint.dNorth,tmppoint.dEast,ref tmppoint.dNorth,ref tmppoint.dEast);
			p1=coord.CoordToScreen(tmppoint);

			Point[][] radiallines=Collector.AreaClip.ClipPolyline(new Point[]{pt,p1},ret);

			using(System.Drawing.Graphics p = Graphics.FromHdc(hdc))
			{
				if(baseline.Selected)
				{
					using(System.Drawing.Pen pens=new System.Drawing.Pen(Color.Red))
					{
						pens.DashStyle=DashStyle.Dot;
						// DrawArc measures clockwise from the +x axis, so adding 270 maps azimuth
						// 0 to straight up. When the start is not below the end, the sweep wraps
						// past 360: start 350 and end 10 give 10+360-350 = 20 degrees.
						if(baseline.StartAngle<baseline.EndAngle)
						{
							if(outrect.Width>0&&outrect.Height>0)
							{
								p.DrawArc(pens,outrect,(float)(baseline.StartAngle+270),(float)(baseline.EndAngle-baseline.StartAngle));
							}
							if(inrect.Width>0&&inrect.Height>0)
							{
								p.DrawArc(pens,inrect,(float)(baseline.StartAngle+270),(float)(baseline.EndAngle-baseline.StartAngle));
							}
						}
						else
						{
							if(outrect.Width>0&&outrect.Height>0)
							{
								p.DrawArc(pens,outrect,(float)(baseline.StartAngle+270),(float)Math.Abs(baseline.EndAngle+360-baseline.StartAngle));
							}
							if(inrect.Width>0&&inrect.Height>0)
							{
								p.DrawArc(pens,inrect,(float)(baseline.StartAngle+270),(float)Math.Abs(baseline.EndAngle+360-baseline.StartAngle));
							}
						}
						// The dotted radial edge at the end angle, already clipped to the layer.
						for(int j=0;j<radiallines.Length;j++)
						{
							p.DrawLines(pens,radiallines[j]);
						}
					}
				}
			}
		
			// Edge lines draw themselves in the baseline's width and colour whether or not it is
			// selected; any line on screen marks the baseline on screen.
			foreach(SurveyLib.Line line in baseline.Lines)
			{
				line.DrawLine((IntPtr)hdc,coord,baseline.Selected,(int)(baseline.LineWidth),baseline.LineColor);
				if(line.IsOnScreen==true)baseline.IsOnScreen=true;
			}

			return true;
		}

		public override bool DrawBaseLine(IntPtr hdc, CoordinateLayer coord)
		{
			// The centre marker is drawn only for a selected baseline.
			if(baseline.Selected==false)
			{
				return false;
			}

			PointXY point=new PointXY();
			HiMaxSys.CurrentCoord.xytoBL(baseline.CenterCoord.dNorth,baseline.CenterCoord.dEast ,ref point.dNorth,ref point.dEast); 
			Point po=coord.CoordToScreen(point);
			
			Rectangle ret=new Rectangle(new Point(),coord.LayerSize);
			// A centre outside the layer draws nothing and leaves IsOnScreen untouched, but the
			// method still returns true.
			if(ret.Contains(po))
			{
				baseline.IsOnScreen=true;
				using(System.Drawing.Graphics graph=Graphics.FromHdc(hdc))
				{
					graph.DrawEllipse(Pens.Red,new Rectangle(po.X-5,po.Y-5,10,10));
					graph.FillEllipse(Brushes.Pink,new Rectangle(po.X-5,po.Y-5,10,10));
				}
			}

			return true;
		}
	}
}
