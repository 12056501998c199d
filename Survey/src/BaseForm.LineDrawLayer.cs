/*
 * Handles edits to plan lines and the drawing of a free line on the chart. When the line settings
 * change, the plan manager removes, recomputes or adds a line and the layers redraw.
 * LineDrawLayer_Init creates a temporary chart layer whose Tag holds a List<PointXY>.
 * OnFinishPoint appends points to that list, and m_panel_OnPaintEvent draws them as polylines with
 * dot markers. LineDrawLayer_Dispose removes the layer, so Init must run before the other handlers
 * read its Tag. Each drawing method creates, selects, restores and deletes its own GDI pens and
 * brushes.
 */
using Collector;
using ControlLib;
using Survey.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;

namespace Survey
{
	public partial class BaseForm : DockContent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void lineSetForm_DataChangeEventHander(object sender, BaseLineArgs e)
		{
			// Without a plan line layer the change is ignored, and neither the manager nor the
			// view is touched.
			if (planLineLayer != null)
			{
				if (e.IsDelete)
				{
					// A line that is still new was never added to the manager, so only an existing
					// line is removed.
					if (!e.IsNewLine)
					{
						planLineLayer.PlanManager.Remove(editBaseLine);
					}
					planLineLayer.PlanManager.CurrentBaseLine = null;
					editBaseLine = null;
				}
				else
				{
					// The sender must be a BaseLine or the cast throws. Only a new line is added
					// and saved here; an edited existing line is just recomputed.
					planLineLayer.PlanManager.ReComputeLines((BaseLine)sender);
					if (e.IsNewLine)
					{
						planLineLayer.PlanManager.Add(editBaseLine);
						planLineLayer.PlanManager.Save();
					}
				}
				planLineLayer.Refresh();
				chartLayersViewer.Refresh();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void formContainer_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing the form while a plan-center or plan-closest tool is active sets the tool to
			// None and then to Pan.
			if (chartLayersViewer.CurrentLayerTool == Operation.PLanCenter || chartLayersViewer.CurrentLayerTool == Operation.PLanClosest)
			{
				chartLayersViewer.CurrentLayerTool = Operation.None;
				chartLayersViewer.CurrentLayerTool = Operation.Pan;
			}
		}

		/// <summary>
		/// Draws four corner brackets inside a 20 by 20 box with 5 px arms. For pt (100,100) the
		/// top-left bracket runs (90,95) to (90,90) to (95,90).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void DrawFocusedPoint(IntPtr hdc, Point pt)
		{
			IntPtr intPtr = IntPtr.Zero;
			int crColor = PInvokeWindowGdi.COLORREF(0, 0, 255);
			intPtr = PInvokeWindowGdi.CreatePen(0, 1, crColor);
			IntPtr oldPen = PInvokeWindowGdi.SelectObject(hdc, intPtr);
			PInvokeWindowGdi.MoveToEx(hdc, pt.X - 10, pt.Y - 5);
			PInvokeWindowGdi.LineTo(hdc, pt.X - 10, pt.Y - 10);
			PInvokeWindowGdi.LineTo(hdc, pt.X - 5, pt.Y - 10);
			PInvokeWindowGdi.MoveToEx(hdc, pt.X + 10, pt.Y - 5);
			PInvokeWindowGdi.LineTo(hdc, pt.X + 10, pt.Y - 10);
			PInvokeWindowGdi.LineTo(hdc, pt.X + 5, pt.Y - 10);
			PInvokeWindowGdi.MoveToEx(hdc, pt.X - 10, pt.Y + 5);
			PInvokeWindowGdi.LineTo(hdc, pt.X - 10, pt.Y + 10);
			PInvokeWindowGdi.LineTo(hdc, pt.X - 5, pt.Y + 10);
			PInvokeWindowGdi.MoveToEx(hdc, pt.X + 10, pt.Y + 5);
			PInvokeWindowGdi.LineTo(hdc, pt.X + 10, pt.Y + 10);
			PInvokeWindowGdi.LineTo(hdc, pt.X + 5, pt.Y + 10);
			PInvokeWindowGdi.SelectObject(hdc, oldPen);
			PInvokeWindowGdi.DeleteObject(intPtr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void DrawCatchPoint(IntPtr hdc, Point pt)
		{
			IntPtr intPtr = IntPtr.Zero;
			int crColor = PInvokeWindowGdi.COLORREF(0, 0, 255);
			intPtr = PInvokeWindowGdi.CreatePen(0, 2, crColor);
			IntPtr oldPen = PInvokeWindowGdi.SelectObject(hdc, intPtr);
			// With the null brush, Ellipse draws only a 2 px outline of radius 10 around pt.
			IntPtr gdiobj = PInvokeWindowGdi.SelectObject(hdc, PInvokeWindowGdi.GetStockObject(StockObject.NULL_BRUSH));
			PInvokeWindowGdi.Ellipse(hdc, pt.X - 10, pt.Y - 10, pt.X + 10, pt.Y + 10);
			// The old brush and pen are selected back before the pen is deleted, because it must
			// not be deleted while still selected.
			PInvokeWindowGdi.SelectObject(hdc, gdiobj);
			PInvokeWindowGdi.SelectObject(hdc, oldPen);
			PInvokeWindowGdi.DeleteObject(intPtr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DynamicLineLayer_MouseMove(object l, PointXY pos)
		{
			chartLayersViewer.LayerTemp.Refresh();
			IntPtr hDC = chartLayersViewer.LayerTemp.GetHDC();
			Point pt = chartLayersViewer.CurrentView.PixPointTranslate(pos);
			// The focus marker is drawn at the pixel position of pos after the temp layer is
			// refreshed.
			DrawFocusedPoint(hDC, pt);
			chartLayersViewer.Refresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dynamicLineLayer_MouseDoubleClick(object sender, EventArgs e)
		{
			LineDrawLayer_MouseDoubleClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NewDynamicLineLayer_OnFinishLine(object sender, EventArgs e)
		{
			// After a line is finished, the viewer goes back to the normal layer tool and the tool
			// form reference is dropped.
			chartLayersViewer.CurrentLayerTool = Operation.LayerNormal;
			currentToolForm = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NewDynamicLineLayer_OnFinishPoint(object sender, PointXY[] points)
		{
			if (lineChartLayer == null)
			{
				return;
			}
			// The Tag must be the list set by LineDrawLayer_Init, or the cast fails.
			List<PointXY> list = (List<PointXY>)lineChartLayer.Tag;
			list.AddRange(points);
			lineChartLayer.Refresh();
			// Clearing LayerTemp.Tag drops the cursor position stored by LineDrawLayer_MouseMove.
			chartLayersViewer.LayerTemp.Tag = null;
			chartLayersViewer.LayerTemp.Refresh();
			chartLayersViewer.Refresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void LineDrawLayer_Init()
		{
			// On a second call the old layer is disposed first, so only one drawing layer exists
			// at a time.
			if (lineChartLayer != null)
			{
				chartLayersViewer.DisposeTempLayer(lineChartLayer);
				lineChartLayer.FinishAll();
				lineChartLayer = null;
			}
			lineChartLayer = (ChartLayer)chartLayersViewer.AddINewtLayerTemp();
			lineChartLayer.RedrawEvent += m_panel_OnPaintEvent;
			List<PointXY> list = new List<PointXY>();
			lineChartLayer.Tag = list;
			chartLayersViewer.ShowTempLayer(lineChartLayer);
			chartLayersViewer.LayerTemp.Tag = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void LineDrawLayer_Dispose()
		{
			if (lineChartLayer != null)
			{
				if (planDrawform != null)
				{
					planDrawform.Stop();
				}
				chartLayersViewer.DisposeTempLayer(lineChartLayer);
				lineChartLayer.FinishAll();
				lineChartLayer = null;
				chartLayersViewer.LayerTemp.Clear();
				chartLayersViewer.LayerTemp.Tag = null;
				chartLayersViewer.Refresh();
			}
			// A PlanDrawForm tool form is closed even when no drawing layer exists.
			if (currentToolForm != null && currentToolForm is PlanDrawForm)
			{
				CloseCurrentToolForm();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void m_panel_OnPaintEvent(object g, EventArgs e)
		{
			// Points are kept in map coordinates and turned into pixels on every paint, so the
			// drawing follows pan and zoom.
			List<PointXY> list = (List<PointXY>)lineChartLayer.Tag;
			List<Point> list2 = new List<Point>();
			foreach (PointXY item in list)
			{
				list2.Add(chartLayersViewer.CurrentView.PixPointTranslate(item));
			}
			IntPtr hdc = lineChartLayer.GetHDC();
			lineChartLayer.AutoRefresh = false;
			int crColor = PInvokeWindowGdi.COLORREF(252, 127, 68);
			IntPtr intPtr = PInvokeWindowGdi.CreatePen(0, 1, crColor);
			IntPtr oldPen = PInvokeWindowGdi.SelectObject(hdc, intPtr);
			// The pixel points are split into parts against the viewer rectangle, and each part is
			// drawn as its own polyline.
			Point[][] array = ChartLayer.PixPartPointsTranslate(list2.ToArray(), chartLayersViewer.PixRectangle);
			for (int i = 0; i < array.Length; i++)
			{
				Point[] array3 = array[i];
				PInvokeWindowGdi.Polyline(hdc, array3, array3.Length);
			}
			// Dots use the line colour and are drawn only when inside the viewer rectangle. For pt
			// (50,40) the ellipse spans (47,37) to (53,43).
			IntPtr brush = PInvokeWindowGdi.CreateSolidBrush(crColor);
			IntPtr oldBrush = PInvokeWindowGdi.SelectObject(hdc, brush);
			foreach (Point pt in list2)
			{
				if (chartLayersViewer.PixRectangle.Contains(pt))
				{
					PInvokeWindowGdi.Ellipse(hdc, pt.X - 3, pt.Y - 3, pt.X + 3, pt.Y + 3);
				}
			}
			// The originals are restored before the pen and brush are deleted.
			PInvokeWindowGdi.SelectObject(hdc, oldPen);
			PInvokeWindowGdi.SelectObject(hdc, oldBrush);
			PInvokeWindowGdi.DeleteObject(intPtr);
			PInvokeWindowGdi.DeleteObject(brush);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void LineDrawLayer_MouseMove(PointXY pos)
		{
			if (drawPLContainer != null)
			{
				drawPLContainer.CurPosition = pos;
			}
			// The temp layer Tag holds the current cursor position until a finished point clears
			// it.
			chartLayersViewer.LayerTemp.Tag = pos;
			chartLayersViewer.RefreshTempLayer();
		}
	}
}
