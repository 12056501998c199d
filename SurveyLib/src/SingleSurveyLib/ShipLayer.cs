/*
 * Draws the survey boat on a chart layer at the antenna position, turned by the heading.
 * Invalidate redraws the layer under the layer lock, choosing between a simple fixed hull icon and
 * a shape loaded from a file. Both drawing paths work the same way: a body-frame offset is turned
 * by the heading, added to the antenna's planar position from CoordConvert, converted back through
 * xyToBL and mapped to screen pixels by the coordinate layer. ResetBoat supplies the boat size and
 * device offsets that LoadBoatShape and both drawing paths read, so a shape loaded earlier is
 * scaled to whatever boat was set at that moment.
 */
using System;
using System.Collections.Generic;
using Collector;
using SurveyLib.Properties;
using WindowsAPI;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System.Drawing;
namespace SingleSurveyLib
{
	public class ShipLayer : ChartLayer
	{
		/// <summary>
		/// Antenna position. DrawBoatShape passes it straight to CoordToScreen, and CoordConvert
		/// turns it into the planar origin of the boat.
		/// </summary>
		private PointXY antennaPos;

		/// <summary>
		/// Heading in degrees. It is turned into the cos/sin pair that Rotate uses.
		/// </summary>
		private double heading;

		/// <summary>
		/// Shape primitives from LoadBoatShape, already scaled to the boat. While this is null the
		/// fixed hull icon is drawn.
		/// </summary>
		private BoatObject[] boatObjects;

		private NormalBoat boat;

		private DevicePosition devicePosition;

		private CoordinateLayer coordinateLayer;

		/// <summary>
		/// Counts redraws. Its parity makes the antenna marker change colour on every other
		/// Invalidate.
		/// </summary>
		private int invalidateCount;

		public ShipLayer(IntPtr hdc, CoordinateLayer coordinateLayer, int idLayer)
			: base(hdc, coordinateLayer, idLayer)
		{
			this.coordinateLayer = coordinateLayer;
		}

		public PointXY AntennaPos
		{
			get
			{
				return this.antennaPos;
			}
			set
			{
				this.antennaPos = value;
			}
		}

		/// <summary>
		/// Heading as set by the caller, wrapped by a single 360-degree step in each direction: 370
		/// becomes 10 and -30 becomes 330, but 730 becomes 370.
		/// </summary>
		public double Heading
		{
			get
			{
				return this.heading;
			}
			set
			{
				this.heading = value;
				if (this.heading > 360.0)
				{
					this.heading -= 360.0;
				}
				if (this.heading < 0.0)
				{
					this.heading += 360.0;
				}
			}
		}

		public override string LayerName
		{
			get
			{
				return (string)Resources.IE6CpUby0Q();
			}
		}

		/// <summary>
		/// Redraws the layer under LayerDCLock so the DC is not drawn on while it is being reset.
		/// The ShowFixShip setting forces the simple icon; otherwise DrawBoatShape may still fall
		/// back to it. The counter is bumped after the lock is released.
		/// </summary>
		public override void Invalidate()
		{
			lock (base.LayerDCLock)
			{
				base.Invalidate();
				Rectangle bounds = new Rectangle(default(Point), base.LayerSize);
				if (!HiMaxSys.CurrentDisplayConfig.ShowFixShip)
				{
					this.DrawBoatShape(base.LayerDC, bounds);
				}
				else
				{
					this.DrawFixedShip(base.LayerDC);
				}
				// Marks the layer as holding content after each redraw.
				base.IsNull = false;
			}
			this.invalidateCount++;
		}

		/// <summary>
		/// Draws the fixed icon: a closed eight-point hull outline, a bow-to-stern centre line, a
		/// cross bar, and a small hollow circle marking the transducer. All of it is centred on the
		/// transducer, not on the antenna.
		/// </summary>
		private void DrawFixedShip(IntPtr dc)
		{
			// The hull coordinates below are multiples of this value, so the outline's size
			// follows whatever GetDistance returns for 1.0.
			double scale = this.coordinateLayer.GetDistance(1.0);
			// Hull in body frame: north is fore-aft, with the bow at +30 and the stern from -8 to
			// +8 across at -30. The first and last points match, which closes the Polyline.
			PointXY[] shape = new PointXY[]
			{
				new PointXY(30.0 * scale, 0.0),
				new PointXY(20.0 * scale, -6.0 * scale),
				new PointXY(5.0 * scale, -10.0 * scale),
				new PointXY(-30.0 * scale, -8.0 * scale),
				new PointXY(-30.0 * scale, 8.0 * scale),
				new PointXY(5.0 * scale, 10.0 * scale),
				new PointXY(20.0 * scale, 6.0 * scale),
				new PointXY(30.0 * scale, 0.0)
			};
			CoordConvert distanceConvert = new CoordConvert(this.antennaPos.dEast);
			PointXY origin = distanceConvert.BLtoxy(this.antennaPos.dNorth, this.antennaPos.dEast);
			double cosValue = Math.Cos(this.heading / 180.0 * 3.141592653589793);
			double sinValue = Math.Sin(this.heading / 180.0 * 3.141592653589793);
			// Transducer offset from the GPS antenna, turned by the heading and then moved to the
			// antenna's planar position. The hull is drawn around this point.
			PointXY transducer = this.Rotate(new PointXY((double)(this.devicePosition.TransducerPosX - this.devicePosition.GpsPosX), (double)(this.devicePosition.TransducerPosY - this.devicePosition.GpsPosY)), cosValue, sinValue);
			transducer.dNorth += origin.dNorth;
			transducer.dEast += origin.dEast;
			List<Point> list = new List<Point>();
			for (int i = 0; i < shape.Length; i++)
			{
				PointXY pointXY = this.Rotate(shape[i], cosValue, sinValue);
				pointXY.dNorth += transducer.dNorth;
				pointXY.dEast += transducer.dEast;
				list.Add(this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(pointXY.dNorth, pointXY.dEast)));
			}
			int lineColor = HiMaxSys.CurrentDisplayConfig.ShipParam.LineColor;
			int lineWidth = (int)HiMaxSys.CurrentDisplayConfig.ShipParam.LineWidth;
			// Stores the pen that was selected before drawing, so the final restore puts it back
			// after the two selections that follow.
			int oldDcPen = GDI.SelectObject(dc, GDI.GetStockObject(19));
			int pen = GDI.CreatePen(0, lineWidth, lineColor);
			int oldPen = GDI.SelectObject(dc, pen);
			GDI.Polyline(dc, list.ToArray(), list.Count);
			GDI.SetDCPenColor(dc, GDI.RGB(0, 0, 255));
			Point transducerPoint = this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(transducer.dNorth, transducer.dEast));
			int oldBrush = GDI.SelectObject(dc, GDI.GetStockObject(5));
			// TalsaTec0_Blue builds skip the transducer circle; the pens and brushes are still
			// selected and released.
			if (HiMaxSys.SoftwareType != HiMaxType.TalsaTec0_Blue)
			{
				GDI.Ellipse(dc, transducerPoint.X - 5, transducerPoint.Y - 5, transducerPoint.X + 5, transducerPoint.Y + 5);
			}
			GDI.SelectObject(dc, oldDcPen);
			GDI.SelectObject(dc, oldBrush);
			GDI.SelectObject(dc, oldPen);
			// The pen is deleted only after another pen has been selected into the DC.
			GDI.DeleteObject(pen);
			int centerPen = GDI.CreatePen(0, lineWidth, lineColor);
			int oldCenterPen = GDI.SelectObject(dc, centerPen);
			// Indices 3 and 4 are the two stern corners, so the midpoint of those two points is
			// the centre of the stern. The line from list[0], the bow, to this point is the centre
			// line.
			Point sternCenter = new Point((list[3].X + list[4].X) / 2, (list[3].Y + list[4].Y) / 2);
			GDI.MoveTo(dc, list[0].X, list[0].Y);
			GDI.LineTo(dc, sternCenter.X, sternCenter.Y);
			// Cross bar running ±9.714×scale across the beam, through the transducer point.
			PointXY crossStartOffset = new PointXY(0.0, -9.714285714285714 * scale);
			PointXY crossEndOffset = new PointXY(0.0, 9.714285714285714 * scale);
			PointXY crossEnd = this.Rotate(crossEndOffset, cosValue, sinValue);
			crossEnd.dNorth += transducer.dNorth;
			crossEnd.dEast += transducer.dEast;
			Point crossEndPoint = this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(crossEnd.dNorth, crossEnd.dEast));
			PointXY crossStart = this.Rotate(crossStartOffset, cosValue, sinValue);
			crossStart.dNorth += transducer.dNorth;
			crossStart.dEast += transducer.dEast;
			Point crossStartPoint = this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(crossStart.dNorth, crossStart.dEast));
			GDI.MoveTo(dc, crossStartPoint.X, crossStartPoint.Y);
			GDI.LineTo(dc, crossEndPoint.X, crossEndPoint.Y);
			GDI.SelectObject(dc, oldCenterPen);
			GDI.DeleteObject(centerPen);
		}

		/// <summary>
		/// Draws the loaded shape primitives, then the transducer and antenna markers. Each is
		/// tested against clip, which Invalidate sets to the whole layer.
		/// </summary>
		private void DrawBoatShape(IntPtr dc, Rectangle clip)
		{
			// If no shape is loaded, the fixed icon is drawn instead.
			if (this.boatObjects == null)
			{
				this.DrawFixedShip(dc);
				return;
			}
			// Falls back only when both dimensions render under 20 screen units. For example, a
			// boat shown 15 long and 6 wide gets the icon, while one shown 25 long and 6 wide gets
			// the full shape.
			if (this.coordinateLayer.GetScreenLength(this.boat.Length) < 20.0 && this.coordinateLayer.GetScreenLength(this.boat.Width) < 20.0)
			{
				this.DrawFixedShip(dc);
				return;
			}
			CoordConvert distanceConvert = new CoordConvert(this.antennaPos.dEast);
			PointXY origin = distanceConvert.BLtoxy(this.antennaPos.dNorth, this.antennaPos.dEast);
			double cosValue = Math.Cos(this.heading / 180.0 * 3.141592653589793);
			double sinValue = Math.Sin(this.heading / 180.0 * 3.141592653589793);
			// The device offsets are shifted by half the boat's length and width to match the
			// frame of the shape points. Subtracting gpsPos from a shape point then gives its
			// offset from the GPS antenna.
			PointXY halfSize = new PointXY(this.boat.Length / 2.0, this.boat.Width / 2.0);
			PointXY transducerPos = new PointXY(this.devicePosition.TransducerPosX + halfSize.dNorth, this.devicePosition.TransducerPosY + halfSize.dEast);
			PointXY gpsPos = new PointXY(this.devicePosition.GpsPosX + halfSize.dNorth, this.devicePosition.GpsPosY + halfSize.dEast);
			BoatObject[] objects = this.boatObjects;
			for (int i = 0; i < objects.Length; i++)
			{
				BoatObject boatObject = objects[i];
				int color = GDI.RGB(boatObject.Color.R, boatObject.Color.G, boatObject.Color.B);
				if (boatObject is BoatPolygon)
				{
					List<Point> points = new List<Point>();
					PointXY[] shapePoints = ((BoatPolygon)boatObject).Points;
					for (int j = 0; j < shapePoints.Length; j++)
					{
						PointXY pointXY = this.Rotate(new PointXY(shapePoints[j].dNorth - gpsPos.dNorth, shapePoints[j].dEast - gpsPos.dEast), cosValue, sinValue);
						pointXY.dNorth += origin.dNorth;
						pointXY.dEast += origin.dEast;
						points.Add(this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(pointXY.dNorth, pointXY.dEast)));
					}
					Point[] polygon = points.ToArray();
					// Clipping can change the vertex count. Only polygons that keep more than
					// three vertices are filled, so a clipped triangle is skipped.
					AreaClip.ClipPolygon(ref polygon, clip);
					if (polygon.Length > 3)
					{
						// Filled with the object colour through the DC brush; the stock pen is
						// selected with it.
						int oldBrush = GDI.SelectObject(dc, GDI.GetStockObject(18));
						int oldPen = GDI.SelectObject(dc, GDI.GetStockObject(8));
						GDI.SetDCBrushColor(dc, color);
						GDI.Polygon(dc, polygon, polygon.Length);
						GDI.SelectObject(dc, oldBrush);
						GDI.SelectObject(dc, oldPen);
					}
				}
				else if (boatObject is BoatLine)
				{
					List<Point> points = new List<Point>();
					PointXY[] linePoints = ((BoatLine)boatObject).Points;
					for (int j = 0; j < linePoints.Length; j++)
					{
						PointXY pointXY = this.Rotate(new PointXY(linePoints[j].dNorth - gpsPos.dNorth, linePoints[j].dEast - gpsPos.dEast), cosValue, sinValue);
						pointXY.dNorth += origin.dNorth;
						pointXY.dEast += origin.dEast;
						points.Add(this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(pointXY.dNorth, pointXY.dEast)));
					}
					// Clipping can split one polyline into several pieces. Each piece with at
					// least two points is drawn with the configured ship line colour and width,
					// not with the object colour.
					Point[][] lines = AreaClip.ClipPolyline(points.ToArray(), clip);
					if (lines.Length != 0)
					{
						int oldPen = GDI.SelectObject(dc, GDI.GetStockObject(19));
						int lineColor = HiMaxSys.CurrentDisplayConfig.ShipParam.LineColor;
						int lineWidth = (int)HiMaxSys.CurrentDisplayConfig.ShipParam.LineWidth;
						int pen = GDI.CreatePen(0, lineWidth, lineColor);
						int oldDcPen = GDI.SelectObject(dc, pen);
						for (int j = 0; j < lines.Length; j++)
						{
							Point[] line = lines[j];
							if (line.Length > 1)
							{
								GDI.Polyline(dc, line, line.Length);
							}
						}
						GDI.SelectObject(dc, oldPen);
						GDI.SelectObject(dc, oldDcPen);
						GDI.DeleteObject(pen);
					}
				}
				else if (boatObject is BoatCircle)
				{
					PointXY center = ((BoatCircle)boatObject).CenterPoint;
					PointXY pointXY = this.Rotate(new PointXY(center.dNorth - gpsPos.dNorth, center.dEast - gpsPos.dEast), cosValue, sinValue);
					pointXY.dNorth += origin.dNorth;
					pointXY.dEast += origin.dEast;
					Point centerPoint = this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(pointXY.dNorth, pointXY.dEast));
					// The radius is converted to pixels by mapping a point Radius to the north of
					// the centre and measuring the screen distance back to the centre. A zoom or
					// projection change therefore changes the pixel radius.
					Point edgePoint = this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(pointXY.dNorth + ((BoatCircle)boatObject).Radius, pointXY.dEast));
					int radius = (int)Math.Sqrt((double)((centerPoint.X - edgePoint.X) * (centerPoint.X - edgePoint.X) + (centerPoint.Y - edgePoint.Y) * (centerPoint.Y - edgePoint.Y)));
					Rectangle rectangle = new Rectangle(new Point(centerPoint.X - radius, centerPoint.Y - radius), new Size(radius * 2, radius * 2));
					// Skipped when the bounding square misses the clip rectangle. Circles are
					// drawn as outlines in the object colour using the DC pen.
					if (rectangle.IntersectsWith(clip))
					{
						int oldBrush = GDI.SelectObject(dc, GDI.GetStockObject(5));
						int oldPen = GDI.SelectObject(dc, GDI.GetStockObject(19));
						GDI.SetDCPenColor(dc, color);
						GDI.Ellipse(dc, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
						GDI.SelectObject(dc, oldBrush);
						GDI.SelectObject(dc, oldPen);
					}
				}
				else if (boatObject is BoatRound)
				{
					PointXY center = ((BoatRound)boatObject).CenterPoint;
					PointXY pointXY = this.Rotate(new PointXY(center.dNorth - gpsPos.dNorth, center.dEast - gpsPos.dEast), cosValue, sinValue);
					pointXY.dNorth += origin.dNorth;
					pointXY.dEast += origin.dEast;
					Point centerPoint = this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(pointXY.dNorth, pointXY.dEast));
					Point edgePoint = this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(pointXY.dNorth + ((BoatRound)boatObject).Radius, pointXY.dEast));
					int radius = (int)Math.Sqrt((double)((centerPoint.X - edgePoint.X) * (centerPoint.X - edgePoint.X) + (centerPoint.Y - edgePoint.Y) * (centerPoint.Y - edgePoint.Y)));
					Rectangle rectangle = new Rectangle(new Point(centerPoint.X - radius, centerPoint.Y - radius), new Size(radius * 2, radius * 2));
					// Round objects use the same radius mapping but are filled with the object
					// colour, with a stock pen selected instead of the coloured DC pen.
					if (rectangle.IntersectsWith(clip))
					{
						int oldBrush = GDI.SelectObject(dc, GDI.GetStockObject(18));
						int oldPen = GDI.SelectObject(dc, GDI.GetStockObject(8));
						GDI.SetDCBrushColor(dc, color);
						GDI.Ellipse(dc, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
						GDI.SelectObject(dc, oldBrush);
						GDI.SelectObject(dc, oldPen);
					}
				}
				else if (boatObject is BoatText)
				{
					string context = ((BoatText)boatObject).Context;
					PointXY textPos = ((BoatText)boatObject).Point;
					PointXY pointXY = this.Rotate(new PointXY(textPos.dNorth - gpsPos.dNorth, textPos.dEast - gpsPos.dEast), cosValue, sinValue);
					pointXY.dNorth += origin.dNorth;
					pointXY.dEast += origin.dEast;
					Point textPoint = this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(pointXY.dNorth, pointXY.dEast));
					// Text is drawn only when its anchor point is inside clip. The zero-size
					// rectangle pins the text to that anchor.
					if (clip.Contains(textPoint))
					{
						int font = GDI.CreateFont(16, 0, "");
						int oldFont = GDI.SelectObject(dc, font);
						int oldBkMode = GDI.SetBkMode(dc, 1);
						int oldTextColor = GDI.SetTextColor(dc, color);
						RECT rect = default(RECT);
						rect.Right = textPoint.X;
						rect.Left = textPoint.X;
						rect.Bottom = textPoint.Y;
						rect.Top = textPoint.Y;
						GDI.DrawText(dc, context, StringStream.GetByteCount(context), ref rect, 288);
						GDI.SetTextColor(dc, oldTextColor);
						GDI.SetBkMode(dc, oldBkMode);
						GDI.SelectObject(dc, oldFont);
						GDI.DeleteObject(font);
					}
				}
			}
			// The antenna marker is placed from antennaPos directly. The transducer goes through
			// the same offset-rotate-translate path as the shape points.
			Point antennaPoint = this.coordinateLayer.CoordToScreen(this.antennaPos);
			PointXY transducer = this.Rotate(new PointXY(transducerPos.dNorth - gpsPos.dNorth, transducerPos.dEast - gpsPos.dEast), cosValue, sinValue);
			transducer.dNorth += origin.dNorth;
			transducer.dEast += origin.dEast;
			Point transducerPoint = this.coordinateLayer.CoordToScreen(distanceConvert.xyToBL(transducer.dNorth, transducer.dEast));
			// Draws a 10×10 filled square at the transducer and a resource-string label beside it.
			// Both are skipped on TalsaTec0_Blue builds, but the brush and font are still created
			// and deleted.
			if (clip.Contains(transducerPoint))
			{
				int brush = GDI.CreateSolidBrush(GDI.RGB(0, 128, 255));
				RECT transducerRect = default(RECT);
				transducerRect.Left = transducerPoint.X - 5;
				transducerRect.Right = transducerPoint.X + 5;
				transducerRect.Top = transducerPoint.Y - 5;
				transducerRect.Bottom = transducerPoint.Y + 5;
				if (HiMaxSys.SoftwareType != HiMaxType.TalsaTec0_Blue)
				{
					GDI.FillRect(dc, ref transducerRect, brush);
				}
				GDI.DeleteObject(brush);
				string transducerText = (string)Resources.OmiCReH8qj();
				int font = GDI.CreateFont(18, 0, "");
				int oldFont = GDI.SelectObject(dc, font);
				int oldBkMode = GDI.SetBkMode(dc, 1);
				int oldTextColor = GDI.SetTextColor(dc, GDI.RGB(0, 128, 255));
				transducerRect.Right = transducerPoint.X + 5;
				transducerRect.Left = transducerPoint.X + 5;
				transducerRect.Bottom = transducerPoint.Y - 5;
				transducerRect.Top = transducerPoint.Y - 5;
				if (HiMaxSys.SoftwareType != HiMaxType.TalsaTec0_Blue)
				{
					// The format value is chosen by comparing the screen X of the antenna and the
					// transducer, so the label's alignment to its anchor changes when the two
					// markers swap sides.
					if (antennaPoint.X <= transducerPoint.X)
					{
						GDI.DrawText(dc, transducerText, StringStream.GetByteCount(transducerText), ref transducerRect, 296);
					}
					else
					{
						GDI.DrawText(dc, transducerText, StringStream.GetByteCount(transducerText), ref transducerRect, 298);
					}
				}
				GDI.SetTextColor(dc, oldTextColor);
				GDI.SetBkMode(dc, oldBkMode);
				GDI.SelectObject(dc, oldFont);
				GDI.DeleteObject(font);
			}
			if (clip.Contains(antennaPoint))
			{
				int oldPen = GDI.SelectObject(dc, GDI.GetStockObject(8));
				int oldBrush = GDI.SelectObject(dc, GDI.GetStockObject(18));
				int brushColor = GDI.RGB(0, 128, 64);
				// Even counts use light grey and odd counts use green, so the antenna marker
				// changes colour on every other redraw. The first redraw, with count 0, shows
				// grey.
				if (this.invalidateCount % 2 == 0)
				{
					brushColor = GDI.RGB(225, 225, 225);
				}
				GDI.SetDCBrushColor(dc, brushColor);
				if (HiMaxSys.SoftwareType != HiMaxType.TalsaTec0_Blue)
				{
					GDI.Ellipse(dc, antennaPoint.X - 5, antennaPoint.Y - 5, antennaPoint.X + 5, antennaPoint.Y + 5);
				}
				GDI.SelectObject(dc, oldBrush);
				GDI.SelectObject(dc, oldPen);
				string antennaText = "";
				// Bold label font with weight 700. Its alignment is chosen by the same X
				// comparison as the transducer label, with the opposite choice.
				int font = GDI.CreateFont(18, 0, 0, 0, 700, 0, 0, 0, 0, 0, 0, 0, 32, "");
				int oldFont = GDI.SelectObject(dc, font);
				int oldBkMode = GDI.SetBkMode(dc, 1);
				int oldTextColor = GDI.SetTextColor(dc, GDI.RGB(0, 128, 64));
				RECT antennaRect = default(RECT);
				antennaRect.Right = antennaPoint.X + 5;
				antennaRect.Left = antennaPoint.X + 5;
				antennaRect.Bottom = antennaPoint.Y + 5;
				antennaRect.Top = antennaPoint.Y + 5;
				if (HiMaxSys.SoftwareType != HiMaxType.TalsaTec0_Blue)
				{
					if (antennaPoint.X > transducerPoint.X)
					{
						GDI.DrawText(dc, antennaText, StringStream.GetByteCount(antennaText), ref antennaRect, 288);
					}
					else
					{
						GDI.DrawText(dc, antennaText, StringStream.GetByteCount(antennaText), ref antennaRect, 290);
					}
				}
				GDI.SetTextColor(dc, oldTextColor);
				GDI.SetBkMode(dc, oldBkMode);
				GDI.SelectObject(dc, oldFont);
				GDI.DeleteObject(font);
			}
		}

		/// <summary>
		/// Turns a (north, east) offset by the heading. At 90°, where cos is 0 and sin is 1, the
		/// bow point (30, 0) becomes (0, 30), so the bow faces east.
		/// </summary>
		private PointXY Rotate(PointXY point, double cosValue, double sinValue)
		{
			PointXY result = default(PointXY);
			result.dNorth = point.dNorth * cosValue - point.dEast * sinValue;
			result.dEast = point.dEast * cosValue + point.dNorth * sinValue;
			return result;
		}

		/// <summary>
		/// Replaces the loaded shape. If reading fails, boatObjects is left null and false is
		/// returned, so the layer falls back to the fixed icon. If reading succeeds, the shape is
		/// scaled to the boat's current length and width.
		/// </summary>
		public bool LoadBoatShape(string shipFile)
		{
			this.boatObjects = HCollector.FunctionClass.BoatShape.ReadFile(shipFile);
			if (this.boatObjects == null)
			{
				return false;
			}
			this.boatObjects = HCollector.FunctionClass.BoatShape.ResetBoatShape(this.boatObjects, this.boat.Length, this.boat.Width);
			return true;
		}

		/// <summary>
		/// Only stores the boat and the device offsets. A shape that is already loaded keeps its
		/// earlier scaling until LoadBoatShape runs again.
		/// </summary>
		public void ResetBoat(HCollector.DataSturct.NormalBoat boat, HCollector.DataSturct.DevicePosition devicePosition)
		{
			this.boat = boat;
			this.devicePosition = devicePosition;
		}
	}
}
