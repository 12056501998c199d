/*
 * Keeps a temporary overlay layer that shows a line being laid out. The overlay's Tag holds the
 * list of points. Events from drawPLContainer replace that list and force a repaint. The layer's
 * redraw event then draws squares and connecting segments with GDI calls. CatchLayout snaps a
 * touch position to a nearby overlay point, or else defers to planLineLayer. LineLayoutLayer_Init
 * must run before the point-change handlers, because they cast the layer's Tag to the list it
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Collector;
using Survey;
using Survey.Controls;
using System.Drawing;
using PlanLine.FunctionClass;

namespace SingleSurvey
{
	public partial class SurveyMainForm : BaseForm
	{
		#region 顶部菜单事件

		void toolStripMenuItemDrawLine_Click(object sender, EventArgs e)
		{
			// Unchecks the draw button, opens the layout form, and stores the chosen menu item in
			// the layout button's Tag, image and text, so the button shows the item picked last.
			toolStripButtonDrawLine.Checked = false;
			toolStripButtonLayout.Checked = true;
			ShowLineLayouForm(DrawLineOperation.DoPlanLine);
			toolStripButtonLayout.Tag = sender;
			toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
			toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
		}

		void toolStripMenuItemDrawAlongRoad_Click(object sender, EventArgs e)
		{
			// Does exactly the same as the draw-line handler, including passing DoPlanLine, so
			// both items open the same layout mode.
			toolStripButtonDrawLine.Checked = false;
			toolStripButtonLayout.Checked = true;
			ShowLineLayouForm(DrawLineOperation.DoPlanLine);
			toolStripButtonLayout.Tag = sender;
			toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
			toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
		}

		protected void LineLayoutLayer_MouseMove(PointXY pos)
		{
			if (drawPLContainer != null)
			{
				drawPLContainer.CurPosition = pos;
			}
			// TopLayer.Tag carries the cursor position for the live track. The point-change
			// handlers set it to null to clear the track.
			chartLayersViewer.TopLayer.Tag = pos;
			chartLayersViewer.ShowTrack();
		}
		#endregion

		#region 方便图层相关事件

		protected void LineLayoutLayer_Init()
		{
			// Any existing overlay is removed and disposed first, so repeated calls leave one
			// layer with one subscribed RedrawEvent.
			if (chartLayer != null)
			{
				chartLayersViewer.RemoveChartLayer(chartLayer);
				chartLayer.Dispose();
				chartLayer = null;
			}
			chartLayer = chartLayersViewer.CreateChartLayer();
			chartLayer.RedrawEvent += LineLayoutLayer_CanPointBreated;
			chartLayer.Tag = new List<PointXY>();
			chartLayersViewer.AddChartLayer(chartLayer);
			chartLayersViewer.TopLayer.Tag = null;
		}

		protected void LineLayoutLayer_Dispose()
		{
			if (chartLayer != null)
			{
				chartLayersViewer.RemoveChartLayer(chartLayer);
				chartLayer.Dispose();
				chartLayer = null;
				chartLayersViewer.TopLayer.Clear();
				chartLayersViewer.TopLayer.Tag = null;
				chartLayersViewer.Refresh();
			}
			// The current tool form is closed only when it is a PlanDrawForm, after planDrawform
			// has been told that drawing finished.
			if (currentToolForm != null)
			{
				if (currentToolForm is PlanDrawForm)
				{
					planDrawform.FinishedDrawPL();
					CloseCurrentToolForm();
				}
			}
		}
		#endregion

		#region 响应要素图层菜单中启动绘制线路命令情况

		void drawPLContainer_Closed(object sender, EventArgs e)
		{
			// Resets the viewer to no operation and forgets the tool form once the container
			// closes.
			chartLayersViewer.Operation = Collector.Operation.None;
			currentToolForm = null;
		}

		void drawPLContainer_PointsChanged(object sender, PointXY[] points)
		{
			if (chartLayer == null)
				return;
			List<PointXY> l = (List<PointXY>)chartLayer.Tag;
			// Replaces the stored list rather than appending to it, so the overlay always mirrors
			// the container's current points.
			l.Clear();
			l.AddRange(points);
			chartLayer.Invalidate();
			chartLayersViewer.TopLayer.Tag = null;
			chartLayersViewer.TopLayer.Invalidate();
			chartLayersViewer.Refresh();
		}

		void drawPLContainer_PointChanged(object sender, PointXY point)
		{
			if (chartLayer == null)
				return;
			List<PointXY> l = (List<PointXY>)chartLayer.Tag;
			// A single changed point replaces the whole list, leaving one point to draw.
			l.Clear();
			l.Add(point);
			chartLayer.Invalidate();
			chartLayersViewer.TopLayer.Tag = null;
			chartLayersViewer.TopLayer.Invalidate();
			chartLayersViewer.Refresh();
		}

		/// <summary>
		/// 点的捕获响应操作
		/// </summary>
		/// <param name="pos">触屏的屏幕坐标</param>
		/// <param name="cpXY">捕获坐标点信息</param>
		/// <returns>如果捕获到点信息，则返回true，否则返回false</returns>
		private bool CatchLayout(Point pos, ref PointXY cpXY)
		{
			if (chartLayer != null)
			{
				List<PointXY> l = (List<PointXY>)chartLayer.Tag;
				// The loop stops before the final list entry. Example: touch (100,100) against a
				// point drawn at (105,97) differs by 5 and 3, so it is caught; at (110,100) the X
				// difference is 10, which is not under 10, so it is not.
				for (int k = 0; k < l.Count - 1; k++)
				{
					PointXY fpt = l[k];
					//求屏幕的XY
					Point pp = chartLayersViewer.CoordinateLayer.CoordToScreen(fpt);
					Rectangle bounds = chartLayersViewer.ClientRectangle;
					if (bounds.Contains(pp) && Math.Abs(pp.X - pos.X) < 10 && Math.Abs(pp.Y - pos.Y) < 10)
					{
						cpXY = fpt;
						return true;
					}
				}
			}
			// Reached when no overlay point lies within range, or when no overlay exists.
			return planLineLayer.CatchPort(pos, ref cpXY);
		}


		/// <summary>
		/// 快速布设数据的鼠标行为发生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="pos">触屏处的NE坐标</param>
		void CanLayout_Mouse(object sender, PointXY pos)
		{
			chartLayersViewer.TopLayer.Invalidate();
			// Draws the catch marker at the screen position of the NE coordinate onto the top
			// layer.
			IntPtr G = chartLayersViewer.TopLayer.GetHdc();
			Point pp = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
			DrawCatchPoint(G, pp);
			chartLayersViewer.Refresh();
		}

		/// <summary>
		/// 重绘布设图层中的点和线
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void LineLayoutLayer_CanPointBreated(object sender, EventArgs e)
		{
			List<PointXY> l = (List<PointXY>)chartLayer.Tag;
			IntPtr G = chartLayer.GetHdc();
			if (l.Count == 1)
			{
				PlotPoint(G, l[0]);
			}
			else if (l.Count > 1)
			{
				for (int k = 0; k < l.Count; k++)
				{
					PlotPoint(G, l[k]);
					if (k > 0)
						drawLine(G, l[k - 1], l[k]);
				}
			}
			// Clears the redraw flag once the points and segments are painted.
			chartLayer.NeedRedraw = false;
		}

		#region 函数功能集

		private void PlotPoint(IntPtr G, PointXY pt)
		{
			Point pp = chartLayersViewer.CoordinateLayer.CoordToScreen(pt);

			int pen = WindowsAPI.GDI.CreatePen(0, 1, WindowsAPI.GDI.RGB(252, 127, 68));
			int oldPen = WindowsAPI.GDI.SelectObject(G, pen);
			int brush = WindowsAPI.GDI.CreateSolidBrush(WindowsAPI.GDI.RGB(252, 127, 68));
			int oldBrush = WindowsAPI.GDI.SelectObject(G, brush);
			WindowsAPI.GDI.Rectangle(G, pp.X - 5, pp.Y - 5, pp.X + 5, pp.Y + 5);
			// The old pen and brush are selected back before the new ones are deleted, because GDI
			// objects still selected into a device context should not be deleted.
			WindowsAPI.GDI.SelectObject(G, oldPen);
			WindowsAPI.GDI.SelectObject(G, oldBrush);
			WindowsAPI.GDI.DeleteObject(pen);
			WindowsAPI.GDI.DeleteObject(brush);
		}

		void drawLine(IntPtr G, PointXY pt1, PointXY pt2)
		{
			Point pp1 = chartLayersViewer.CoordinateLayer.CoordToScreen(pt1);
			Point pp2 = chartLayersViewer.CoordinateLayer.CoordToScreen(pt2);
			int p = WindowsAPI.GDI.CreatePen(0, 2, WindowsAPI.GDI.RGB(252, 127, 68));
			int oldPen = WindowsAPI.GDI.SelectObject(G, p);
			// Mode 1 is TRANSPARENT, so the gaps in the 2-pixel line leave the background
			// untouched. The old mode is restored afterwards.
			int oldMode = WindowsAPI.GDI.SetBkMode(G, 1);
			WindowsAPI.GDI.MoveTo(G, pp1.X, pp1.Y);
			WindowsAPI.GDI.LineTo(G, pp2.X, pp2.Y);
			WindowsAPI.GDI.SetBkMode(G, oldMode);
			WindowsAPI.GDI.SelectObject(G, oldPen);
			WindowsAPI.GDI.DeleteObject(p);
		}
		#endregion
		#endregion
	}
}
