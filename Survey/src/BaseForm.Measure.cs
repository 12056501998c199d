/*
 * Measuring on the chart uses a dedicated measure layer. Its Tag holds a list of point lists; the
 * first list holds the picked points, with latitude in dNorth and longitude in dEast.
 * MeasureLayer_Init must run before the other members that read measureLayer. Each redraw of that
 * layer marks the picked points, joins them with lines and sums their distances. Distance, Area
 * and Azimuth project the points to plane coordinates before doing flat geometry on them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HCollector.FunctionClass;
using WeifenLuo.WinFormsUI.Docking;
using Collector;
using ControlLib;
using WindowsAPI;
using static HCollector.DataSturct.HiMaxSys;

namespace Survey
{
	public partial class BaseForm : DockContent
	{
		/// <summary>
		/// Converts a length in meters at a point into a length in pixels. It projects the point,
		/// moves it north by the given meters, converts it back, and then measures the pixel
		/// distance between the two positions. The zone is chosen from the point's longitude.
		/// </summary>
		private double GetScreenLength(PointXY point, double meters, CoordinateLayer layer)
		{
			CoordConvert coordConvert = new CoordConvert(point.dEast);
			PointXY pointXY = coordConvert.Blh2xy(point.dNorth, point.dEast);
			PointXY pointXY2 = new PointXY(pointXY.dNorth + meters, pointXY.dEast);
			PointXY pointXY3 = coordConvert.xy2Blh(pointXY2.dNorth, pointXY2.dEast);
			Point screen = layer.StdWorldCoordinate2Screen(point);
			Point screen2 = layer.StdWorldCoordinate2Screen(pointXY3);
			double num = screen.X - screen2.X;
			double num2 = screen.Y - screen2.Y;
			return Math.Sqrt(num * num + num2 * num2);
		}

		protected void MeasureLayer_Init()
		{
			// Replacing an existing layer keeps repeated calls from stacking measure layers in the
			// viewer.
			if (this.measureLayer != null)
			{
				this.chartLayersViewer.RemoveChartLayer(this.measureLayer);
				this.measureLayer.Dispose();
				this.measureLayer = null;
			}
			this.measureLayer = (ChartLayer)this.chartLayersViewer.CreateChartLayer();
			this.measureLayer.RedrawEvent += this.MeasureLayer_OperationChanged;
			// The layer starts with a single empty point list, so later code can always read
			// list[0].
			List<List<PointXY>> list = new List<List<PointXY>>();
			list.Add(new List<PointXY>());
			this.measureLayer.Tag = list;
			this.chartLayersViewer.AddChartLayer(this.measureLayer);
			((ChartLayer)this.chartLayersViewer.GetCurrentChartLayer()).Tag = null;
		}

		private void MeasureDistance_Click(object e, EventArgs h)
		{
			this.chartLayersViewer.SetState(Operation.MeasureDistance);
		}

		private void MeasureLayer_OperationChanged(object e, EventArgs h)
		{
			List<List<PointXY>> list = (List<List<PointXY>>)this.measureLayer.Tag;
			IntPtr dc = this.measureLayer.GetMap_DC();
			this.measureLayer.SetMap_DC(false);
			// With no points nothing is drawn, and a single point gets only its marker.
			if (list[0].Count <= 1)
			{
				if (list[0].Count != 1)
				{
					return;
				}
				this.DrawPointLabel(dc, list[0][0]);
				return;
			}
			this.DrawPointLabel(dc, list[0][0]);
			double num = 0.0;
			int num2 = 1;
			// Each pass adds the segment from point num2-1 to point num2. For points A, B and C,
			// the total is AB + BC, and two lines are drawn.
			while (num2 < list[0].Count)
			{
				num += this.Distance(list[0][num2 - 1].dNorth, list[0][num2 - 1].dEast, list[0][num2].dNorth, list[0][num2].dEast);
				this.DrawMeasureLine(dc, list[0][num2 - 1], list[0][num2]);
				num2++;
			}
			// The distance label is drawn only when the Tag holds more than one list.
			if (list.Count <= 1)
			{
				return;
			}
			Point labelPos = this.chartLayersViewer.CorrectLabelPos();
			Point point = this.chartLayersViewer.CurrentChartLayer.StdWorldCoordinate2Screen(list[0][list[0].Count - 1]);
			string text = Properties.Resources.Distance + ":" + HCollector.DataSturct.Units.ToFormatDistance(num, CurrentDisplayConfig.DisplayUnits.DistanceUnit);
			int hFont = GDI.CreateFont(18, 0, 0, 0, 400, 0, 0, 0, 1, 0, 0, 0, 32, "宋体");
			int hBrush = GDI.CreateSolidBrush(WindowsAPI.GDI.RGB(255, 255, 225));
			int hPen = GDI.CreatePen(0, 1, WindowsAPI.GDI.RGB(255, 0, 0));
			int oldPen = GDI.SelectObject(dc, hPen);
			int oldBrush = GDI.SelectObject(dc, hBrush);
			int oldFont = GDI.SelectObject(dc, hFont);
			int oldBkMode = GDI.SetBkMode(dc, 1);
			// The rect starts zeroed. After the text call below, its width and height are used as
			// the label size.
			RECT rect = default(RECT);
			GDI.DrawText(this.measureLayer.GetMap_DC(), text, text.Length, ref rect, 1024);
			// The label goes on whichever side of the last point faces the position from
			// CorrectLabelPos, offset 10 pixels from the point.
			if (point.X > labelPos.X)
			{
				rect.Left = point.X - 10 - (rect.Right - rect.Left);
				rect.Right = point.X - 10;
			}
			else
			{
				rect.Left += point.X + 10;
				rect.Right += point.X + 10;
			}
			if (point.Y > labelPos.Y)
			{
				rect.Top = point.Y - 10 - (rect.Bottom - rect.Top);
				rect.Bottom = point.Y - 10;
			}
			else
			{
				rect.Top += point.Y + 10;
				rect.Bottom += point.Y + 10;
			}
			GDI.Rectangle(dc, rect.Left - 5, rect.Top - 5, rect.Right + 5, rect.Bottom + 5);
			GDI.DrawText(dc, text, text.Length, ref rect, 288);
			// The saved objects are selected back before the created pen, brush and font are
			// deleted, so nothing is deleted while still selected in the DC.
			GDI.SetBkMode(dc, oldBkMode);
			GDI.SelectObject(dc, oldFont);
			GDI.SelectObject(dc, oldBrush);
			GDI.SelectObject(dc, oldPen);
			GDI.DeleteObject(hFont);
			GDI.DeleteObject(hBrush);
			GDI.DeleteObject(hPen);
		}

		/// <summary>
		/// Reverses MeasureLayer_Init. It expects measureLayer to be non-null and leaves it null.
		/// </summary>
		protected void MeasureLayer_Dispose()
		{
			this.chartLayersViewer.RemoveChartLayer(this.measureLayer);
			this.measureLayer.Dispose();
			this.measureLayer = null;
			this.chartLayersViewer.GetCurrentChartLayer().Refresh();
			((ChartLayer)this.chartLayersViewer.GetCurrentChartLayer()).Tag = null;
			this.chartLayersViewer.StatusBar_ResetMessageInfo();
		}

		protected double Distance(double B1, double L1, double B2, double L2)
		{
			// Both points are projected in the zone taken from L1, so that their difference is a
			// flat distance.
			CoordConvert coordConvert = new CoordConvert(L1);
			PointXY pointXY = coordConvert.Blh2xy(B1, L1);
			PointXY pointXY2 = coordConvert.Blh2xy(B2, L2);
			double num = pointXY.dNorth - pointXY2.dNorth;
			double num2 = pointXY.dEast - pointXY2.dEast;
			return Math.Sqrt(num * num + num2 * num2);
		}

		/// <summary>
		/// Computes the polygon area with the shoelace formula over the picked points, plus the
		/// current layer's Tag point when one is set. The modulo closes the ring back to the first
		/// vertex. For the unit square (0,0), (1,0), (1,1), (0,1), the cross terms sum to 2, giving
		/// an area of 1. With fewer than three vertices the result is 0.
		/// </summary>
		protected double Area()
		{
			List<List<PointXY>> list = (List<List<PointXY>>)this.measureLayer.Tag;
			List<PointXY> list2 = new List<PointXY>();
			list2.AddRange(list[0]);
			if (((ChartLayer)this.chartLayersViewer.GetCurrentChartLayer()).Tag != null)
			{
				list2.Add((PointXY)((ChartLayer)this.chartLayersViewer.GetCurrentChartLayer()).Tag);
			}
			double num = 0.0;
			for (int i = 0; i < list2.Count; i++)
			{
				PointXY pointXY = default(PointXY);
				CurrentCoord.BLtoxy(list2[i].dNorth, list2[i].dEast, ref pointXY.dNorth, ref pointXY.dEast);
				int index = (i + 1) % list2.Count;
				PointXY pointXY2 = default(PointXY);
				CurrentCoord.BLtoxy(list2[index].dNorth, list2[index].dEast, ref pointXY2.dNorth, ref pointXY2.dEast);
				num += pointXY.dNorth * pointXY2.dEast - pointXY.dEast * pointXY2.dNorth;
			}
			return 0.5 * Math.Abs(num);
		}

		protected double Azimuth(double B1, double L1, double B2, double L2)
		{
			PointXY pointXY = this.chartLayersViewer.CurrentChartLayer.blTogeo(B1, L1);
			PointXY pointXY2 = this.chartLayersViewer.CurrentChartLayer.blTogeo(B2, L2);
			double num = pointXY2.dNorth - pointXY.dNorth;
			double num2 = pointXY2.dEast - pointXY.dEast;
			double num3 = Math.Sqrt(num * num + num2 * num2);
			// Points closer than 0.0001 give an azimuth of 0.
			if (num3 < 0.0001)
			{
				return 0.0;
			}
			// Acos alone gives only 0 to 180 degrees, so a westward difference is mirrored. For dN
			// = 0 and dE = -1, acos gives 90 degrees, which the mirror turns into 270. The result
			// is in degrees, clockwise from north.
			double num4 = Math.Acos(num / num3);
			if (num2 < 0.0)
			{
				num4 = Math.PI * 2.0 - num4;
			}
			return num4 / Math.PI * 180.0;
		}

		private void DrawPointLabel(IntPtr hDC, PointXY arcPtXY)
		{
			Point screen = this.chartLayersViewer.CurrentChartLayer.StdWorldCoordinate2Screen(arcPtXY);
			Point point = this.chartLayersViewer.CorrectLabelPos();
			int hpen = GDI.CreatePen(0, 2, WindowsAPI.GDI.RGB(255, 0, 0));
			int oldPen = GDI.SelectObject(hDC, hpen);
			// Selecting a stock object as the brush leaves the circle's interior to that object,
			// while the 2-pixel red pen draws its outline.
			int oldBrush = GDI.SelectObject(hDC, GDI.GetStockObject(0));
			GDI.Ellipse(hDC, screen.X - 5, screen.Y - 5, screen.X + 5, screen.Y + 5);
			GDI.SelectObject(hDC, oldPen);
			GDI.SelectObject(hDC, oldBrush);
			GDI.DeleteObject(hpen);
			string text = string.Empty;
			int hFont = GDI.CreateFont(16, 0, 0, 0, 400, 0, 0, 0, 1, 0, 0, 0, 32, "宋体");
			int hBrush = GDI.CreateSolidBrush(WindowsAPI.GDI.RGB(255, 255, 225));
			oldPen = GDI.SelectObject(hDC, GDI.GetStockObject(7));
			oldBrush = GDI.SelectObject(hDC, hBrush);
			int oldFont = GDI.SelectObject(hDC, hFont);
			int oldBkMode = GDI.SetBkMode(hDC, 1);
			int oldTextColor = GDI.SetTextColor(hDC, WindowsAPI.GDI.RGB(122, 122, 122));
			RECT rect = default(RECT);
			GDI.DrawText(hDC, text, text.Length, ref rect, 1024);
			// This uses the same side-placement rule as the distance label, but the box here is
			// padded 3 pixels instead of 5.
			if (screen.X > point.X)
			{
				rect.Left = screen.X - 10 - (rect.Right - rect.Left);
				rect.Right = screen.X - 10;
			}
			else
			{
				rect.Left += screen.X + 10;
				rect.Right += screen.X + 10;
			}
			if (screen.Y > point.Y)
			{
				rect.Top = screen.Y - 10 - (rect.Bottom - rect.Top);
				rect.Bottom = screen.Y - 10;
			}
			else
			{
				rect.Top += screen.Y + 10;
				rect.Bottom += screen.Y + 10;
			}
			GDI.Rectangle(hDC, rect.Left - 3, rect.Top - 3, rect.Right + 3, rect.Bottom + 3);
			GDI.DrawText(hDC, text, text.Length, ref rect, 288);
			GDI.SetTextColor(hDC, oldTextColor);
			GDI.SetBkMode(hDC, oldBkMode);
			GDI.SelectObject(hDC, oldFont);
			GDI.SelectObject(hDC, oldBrush);
			GDI.SelectObject(hDC, oldPen);
			GDI.DeleteObject(hFont);
			GDI.DeleteObject(hBrush);
		}
	}
}
