/*
 * Models an annular sector (a ring slice between an inner and outer radius, from a start to an end
 * angle, divided by an interval angle) as an editable plan line. The angles, radii and centre are
 * the source of truth. ReCompute turns them into the drawn lines and base points, and places the
 * handle coordinates that MouseDownS hit-tests. MouseMoveS changes angles, radii or centre
 * according to the handle that MouseDownS recorded in args, so ReCompute must run afterwards to
 * refresh the shapes. Parameters round-trip through a fixed sequence of 17 doubles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;
using SurveyLib;

namespace PlanLine.FunctionClass
{
	public class SectorBaseLine : BaseLine
	{
		/// <summary>
		/// While no renderer has been assigned, each get builds a new SectorBaseLineRender, so
		/// callers do not get the same instance back.
		/// </summary>
		public override LineRender UserRender
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (base.UserRender != null) ? base.UserRender : new SectorBaseLineRender(this);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.UserRender = value;
			}
		}

		/// <summary>
		/// Angles are in degrees, measured from north toward east, because UpdateHandleCoords puts
		/// east on the sine and north on the cosine; 0 points north and 90 points east.
		/// </summary>
		public double StartAngle;

		public double EndAngle;

		public double IntervalAngle;

		public double InnerRadius;

		public double OutterRadius;

		/// <summary>
		/// Centre and handle coordinates are kept in plane xy space and converted with xytoBL only
		/// for screen hit-tests and drawn points.
		/// </summary>
		public PointXY CenterCoord;

		public PointXY LeftCoord;

		public PointXY RightCoord;

		public PointXY IntervalCoord;

		public PointXY InnerRidusCoord;

		public PointXY OutteRidusrCoord;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] ParameterToStream()
		{
			List<byte> list = new List<byte>();
			list.AddRange(BitConverter.GetBytes(StartAngle));
			list.AddRange(BitConverter.GetBytes(EndAngle));
			list.AddRange(BitConverter.GetBytes(IntervalAngle));
			list.AddRange(BitConverter.GetBytes(InnerRadius));
			list.AddRange(BitConverter.GetBytes(OutterRadius));
			list.AddRange(BitConverter.GetBytes(LeftCoord.dNorth));
			list.AddRange(BitConverter.GetBytes(LeftCoord.dEast));
			list.AddRange(BitConverter.GetBytes(RightCoord.dNorth));
			list.AddRange(BitConverter.GetBytes(RightCoord.dEast));
			list.AddRange(BitConverter.GetBytes(CenterCoord.dNorth));
			list.AddRange(BitConverter.GetBytes(CenterCoord.dEast));
			list.AddRange(BitConverter.GetBytes(IntervalCoord.dNorth));
			list.AddRange(BitConverter.GetBytes(IntervalCoord.dEast));
			list.AddRange(BitConverter.GetBytes(InnerRidusCoord.dNorth));
			list.AddRange(BitConverter.GetBytes(InnerRidusCoord.dEast));
			list.AddRange(BitConverter.GetBytes(OutteRidusrCoord.dNorth));
			list.AddRange(BitConverter.GetBytes(OutteRidusrCoord.dEast));
			return list.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ReadParameter(BinaryReader br)
		{
			StartAngle = br.ReadDouble();
			EndAngle = br.ReadDouble();
			IntervalAngle = br.ReadDouble();
			InnerRadius = br.ReadDouble();
			OutterRadius = br.ReadDouble();
			LeftCoord.dNorth = br.ReadDouble();
			LeftCoord.dEast = br.ReadDouble();
			RightCoord.dNorth = br.ReadDouble();
			RightCoord.dEast = br.ReadDouble();
			CenterCoord.dNorth = br.ReadDouble();
			CenterCoord.dEast = br.ReadDouble();
			IntervalCoord.dNorth = br.ReadDouble();
			IntervalCoord.dEast = br.ReadDouble();
			InnerRidusCoord.dNorth = br.ReadDouble();
			InnerRidusCoord.dEast = br.ReadDouble();
			OutteRidusrCoord.dNorth = br.ReadDouble();
			OutteRidusrCoord.dEast = br.ReadDouble();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool MouseDownS(Point pos)
		{
			base.MouseDownS(pos);
			PointXY pointXY = default(PointXY);
			HiMaxSys.CurrentCoord.xytoBL(InnerRidusCoord.dNorth, InnerRidusCoord.dEast, ref pointXY.dNorth, ref pointXY.dEast);
			Point point = coordLayer.CoordToScreen(pointXY);
			Rectangle rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
			if (rectangle.Contains(pos))
			{
				args.IsPressing = true;
				args.PressType = PressingType.ScopeInInsert;
				return true;
			}
			HiMaxSys.CurrentCoord.xytoBL(OutteRidusrCoord.dNorth, OutteRidusrCoord.dEast, ref pointXY.dNorth, ref pointXY.dEast);
			point = coordLayer.CoordToScreen(pointXY);
			rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
			if (rectangle.Contains(pos))
			{
				args.IsPressing = true;
				args.PressType = PressingType.ScopeOutInsert;
				return true;
			}
			HiMaxSys.CurrentCoord.xytoBL(IntervalCoord.dNorth, IntervalCoord.dEast, ref pointXY.dNorth, ref pointXY.dEast);
			point = coordLayer.CoordToScreen(pointXY);
			rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
			if (rectangle.Contains(pos))
			{
				args.IsPressing = true;
				args.PressType = PressingType.ScopeRotateInterval;
				return true;
			}
			HiMaxSys.CurrentCoord.xytoBL(LeftCoord.dNorth, LeftCoord.dEast, ref pointXY.dNorth, ref pointXY.dEast);
			point = coordLayer.CoordToScreen(pointXY);
			rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
			if (rectangle.Contains(pos))
			{
				args.IsPressing = true;
				args.PressType = PressingType.ScopeRotateLeft;
				return true;
			}
			HiMaxSys.CurrentCoord.xytoBL(RightCoord.dNorth, RightCoord.dEast, ref pointXY.dNorth, ref pointXY.dEast);
			point = coordLayer.CoordToScreen(pointXY);
			rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
			if (rectangle.Contains(pos))
			{
				args.IsPressing = true;
				args.PressType = PressingType.ScopeRotateRight;
				return true;
			}
			HiMaxSys.CurrentCoord.xytoBL(CenterCoord.dNorth, CenterCoord.dEast, ref pointXY.dNorth, ref pointXY.dEast);
			point = coordLayer.CoordToScreen(pointXY);
			rectangle = new Rectangle(point.X - 5, point.Y - 5, 10, 10);
			if (rectangle.Contains(pos))
			{
				args.IsPressing = true;
				args.PressType = PressingType.ScopeMove;
				// The press point is saved so that MouseMoveS can move the centre by the pointer's
				// change since the last event.
				if ((object)coordLayer != null)
				{
					args.PrePressCoord = coordLayer.ScreenToCoord(pos);
				}
			}
			// Returns true after base.MouseDownS even when no handle was hit; args then keeps
			// whatever the base call set.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool MouseMoveS(PointXY pos)
		{
			if (!args.IsPressing)
			{
				return false;
			}
			PointXY pointXY = default(PointXY);
			HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref pointXY.dNorth, ref pointXY.dEast);
			if (args.PressType == PressingType.ScopeInInsert)
			{
				double radius = Math.Sqrt(Math.Pow(pointXY.dNorth - CenterCoord.dNorth, 2.0) + Math.Pow(pointXY.dEast - CenterCoord.dEast, 2.0));
				// A drag that would push the inner radius past the outer one is ignored, and the
				// radius keeps its last accepted value; the outer handle has the matching guard
				// below.
				if (radius <= OutterRadius)
				{
					InnerRadius = radius;
				}
			}
			else if (args.PressType == PressingType.ScopeOutInsert)
			{
				double radius = Math.Sqrt(Math.Pow(pointXY.dNorth - CenterCoord.dNorth, 2.0) + Math.Pow(pointXY.dEast - CenterCoord.dEast, 2.0));
				if (radius >= InnerRadius)
				{
					OutterRadius = radius;
				}
			}
			else if (args.PressType == PressingType.ScopeRotateInterval)
			{
				// The interval is stored relative to StartAngle and wrapped once. Example: start
				// 350, pointer at 20 gives 20 - 350 = -330, and +360 gives 30.
				IntervalAngle = SurveyLib.CoordOperation.Angle(CenterCoord, pointXY) - StartAngle;
				if (IntervalAngle < 0.0)
				{
					IntervalAngle += 360.0;
				}
			}
			else if (args.PressType == PressingType.ScopeRotateRight)
			{
				EndAngle = SurveyLib.CoordOperation.Angle(CenterCoord, pointXY);
			}
			else if (args.PressType == PressingType.ScopeRotateLeft)
			{
				StartAngle = SurveyLib.CoordOperation.Angle(CenterCoord, pointXY);
			}
			else if (args.PressType == PressingType.Move || args.PressType == PressingType.ScopeMove)
			{
				PointXY prePoint = default(PointXY);
				HiMaxSys.CurrentCoord.BLtoxy(args.PrePressCoord.dNorth, args.PrePressCoord.dEast, ref prePoint.dNorth, ref prePoint.dEast);
				double offsetNorth = pointXY.dNorth - prePoint.dNorth;
				double offsetEast = pointXY.dEast - prePoint.dEast;
				CenterCoord.dEast += offsetEast;
				CenterCoord.dNorth += offsetNorth;
				// Resetting the reference point makes each move event apply only the change since
				// the previous event, not since the press.
				args.PrePressCoord = pos;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ReCompute()
		{
			ClearLines();
			AppendSctorLines();
			UpdateHandleCoords();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AppendSctorLines()
		{
			List<PointXY[]> points = new List<PointXY[]>();
			List<SurveyLib.Line> list = new List<SurveyLib.Line>();
			SectorLine sectorLine = new SectorLine();
			sectorLine.SectorStartAngle = StartAngle;
			sectorLine.SectorEndAngle = EndAngle;
			sectorLine.SectorInnerR = InnerRadius;
			sectorLine.SectorOutR = OutterRadius;
			sectorLine.SectorInterval = IntervalAngle;
			sectorLine.Add(CenterCoord);
			// SectorLine fills points with one xy point array per segment; each array becomes a
			// double line numbered from 1, and its points are converted to BL.
			sectorLine.ComulateLine(ref points);
			long num = 0L;
			foreach (PointXY[] array in points)
			{
				num++;
				SurveyLib.Line line = new SurveyLib.Line();
				line.lineType = LineType.DoubleLine;
				line.LineNumber = num;
				line.addNum = num;
				for (int i = 0; i < array.Length; i++)
				{
					PointXY pointXY = default(PointXY);
					HiMaxSys.CurrentCoord.xytoBL(array[i].dNorth, array[i].dEast, ref pointXY.dNorth, ref pointXY.dEast);
					line.Add(pointXY);
				}
				list.Add(line);
			}
			AddLines(list.ToArray());
			// The base points trace the first two points of the first segment, then the last
			// segment's points [1] and [0] in reverse order. This needs at least one segment with
			// at least two points, or the indexing throws.
			BasePointClear();
			AddBasePoint(((PointXY[])list[0].LinePoints)[0]);
			AddBasePoint(((PointXY[])list[0].LinePoints)[1]);
			AddBasePoint(((PointXY[])list[list.Count - 1].LinePoints)[1]);
			AddBasePoint(((PointXY[])list[list.Count - 1].LinePoints)[0]);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateHandleCoords()
		{
			double middleAngle;
			// When End is not greater than Start, the sector crosses north. Example: start 300,
			// end 60 gives (360 + 60 - 300) / 2 + 300 = 360, so the handles point north.
			if (EndAngle > StartAngle)
			{
				middleAngle = ((EndAngle - StartAngle) / 2.0 + StartAngle) / 180.0 * Math.PI;
			}
			else
			{
				middleAngle = ((360.0 + EndAngle - StartAngle) / 2.0 + StartAngle) / 180.0 * Math.PI;
			}
			// The inner and outer handles sit on the bisector at their own radii. The left, right
			// and interval handles sit at the mid radius, which is 6.5 for the defaults 5 and 8.
			double middleRadius = (InnerRadius + OutterRadius) / 2.0;
			InnerRidusCoord.dEast = CenterCoord.dEast + InnerRadius * Math.Sin(middleAngle);
			InnerRidusCoord.dNorth = CenterCoord.dNorth + InnerRadius * Math.Cos(middleAngle);
			OutteRidusrCoord.dEast = CenterCoord.dEast + OutterRadius * Math.Sin(middleAngle);
			OutteRidusrCoord.dNorth = CenterCoord.dNorth + OutterRadius * Math.Cos(middleAngle);
			LeftCoord.dEast = CenterCoord.dEast + middleRadius * Math.Sin(StartAngle / 180.0 * Math.PI);
			LeftCoord.dNorth = CenterCoord.dNorth + middleRadius * Math.Cos(StartAngle / 180.0 * Math.PI);
			IntervalCoord.dEast = CenterCoord.dEast + middleRadius * Math.Sin((StartAngle + IntervalAngle) / 180.0 * Math.PI);
			IntervalCoord.dNorth = CenterCoord.dNorth + middleRadius * Math.Cos((StartAngle + IntervalAngle) / 180.0 * Math.PI);
			RightCoord.dEast = CenterCoord.dEast + middleRadius * Math.Sin(EndAngle / 180.0 * Math.PI);
			RightCoord.dNorth = CenterCoord.dNorth + middleRadius * Math.Cos(EndAngle / 180.0 * Math.PI);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsSelected(Point pos, CoordinateLayer cord)
		{
			// Without a coordinate layer the screen position cannot be mapped, so nothing is
			// selected.
			if ((object)cord == null)
			{
				return false;
			}
			PointXY pos2 = cord.ScreenToCoord(pos);
			// ScreenToCoord gives BL; it is converted to xy in place before distance and angle are
			// compared with the xy centre.
			HiMaxSys.CurrentCoord.BLtoxy(pos2.dNorth, pos2.dEast, ref pos2.dNorth, ref pos2.dEast);
			double num2 = SurveyLib.CoordOperation.Distance(pos2, CenterCoord);
			// The ring test includes points lying exactly on either radius; the angle test below
			// excludes the edge angles.
			if (num2 > OutterRadius)
			{
				return false;
			}
			if (num2 < InnerRadius)
			{
				return false;
			}
			double num3 = SurveyLib.CoordOperation.Angle(CenterCoord, pos2);
			if (StartAngle < EndAngle)
			{
				return num3 < EndAngle && num3 > StartAngle;
			}
			// Wrapped case, start 300 and end 60: an angle of 30 passes because 390 > 300, 320
			// passes the final test, and 200 fails. Equal start and end also land here and accept
			// every other angle.
			if (num3 < EndAngle)
			{
				return num3 + 360.0 > StartAngle;
			}
			return num3 > StartAngle && num3 < EndAngle + 360.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Form CreateLineForm()
		{
			return new SectorBaseLineForm(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SectorBaseLine()
		{
			// StartAngle stays at 0, so a new sector spans 0 to 90 degrees around the default
			// centre, with radii 5 to 8. The handles are placed at once so they can be hit before
			// the first ReCompute.
			EndAngle = 90.0;
			IntervalAngle = 10.0;
			InnerRadius = 5.0;
			OutterRadius = 8.0;
			UpdateHandleCoords();
		}
	}
}
