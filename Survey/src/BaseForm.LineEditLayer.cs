/*
 * Runs the plan-line editing mode. Init copies the edited line's points into the working list
 * editLinePoints, hides the original line, adds a chart layer that draws those points, and can
 * open a floating tool window whose operation changes reach EditToolClick. While editing, Reverse
 * flips the working list, Paint draws it, and MouseMove stores the cursor position in the operate
 * layer's Tag and repaints. Dispose writes the working points back to the line, or removes the
 * line if fewer than two points remain, then saves and tears the mode down.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Collector;
using ControlLib;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using Survey.Controls;

namespace Survey {
	/// <summary>
	/// 基本窗口类。包含一些基本操作
	/// </summary>
	public partial class BaseForm : DockContent {
		//编辑控件事件
		private void EditToolClick(object sender, EventArgs e) {
			// Delete acts at once on the stored line, Reverse acts at once on the working list,
			// and the other three only switch the mode that later mouse handling and the cursor
			// hint read.
			switch (lineToolForm.CurrentOperation) {
				case LineToolForm.Operation.Delete:
					if (EditLine == null) {
						return;
					}
					// Only the plan manager entry is removed here; the edit layer and working
					// points stay until Dispose.
					planLineLayer.PlanManager.Remove(EditLine);
					break;
				case LineToolForm.Operation.MovePoint:
					EditLineOperation = LineToolForm.Operation.MovePoint;
					chartLayersViewer.Cursor = chartViewerCursor[11];
					toolStripStatusLabelTip.Text = "按下左键拖动编辑单点位置。右击完成操作。";
					break;
				case LineToolForm.Operation.DeletePoint:
					EditLineOperation = LineToolForm.Operation.DeletePoint;
					chartLayersViewer.Cursor = chartViewerCursor[12];
					toolStripStatusLabelTip.Text = "单击选择操作点，单击图外选择点。右击完成操作。";
					break;
				case LineToolForm.Operation.SetPoint:
					EditLineOperation = LineToolForm.Operation.SetPoint;
					chartLayersViewer.Cursor = chartViewerCursor[13];
					toolStripStatusLabelTip.Text = "在主窗口上单击放置新设置点（右键结束添加点）";
					break;
				case LineToolForm.Operation.Reverse:
					ReverseEditLine();
					break;
			}
		}
		/// <summary>
		/// 反转编辑计划线数据
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected void ReverseEditLine() {
			if (editLinePoints == null)
				return;
			editLinePoints.Reverse();
			lineEditChartLayer.Refresh();
			chartLayersViewer.Refresh();
		}
		/// <summary>
		/// 初始化计划线编辑状态
		/// </summary>
		/// <param name="initForm">是否显示编辑工具窗口</param>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected void LineEditLayer_Init(Boolean initForm) {
			// An edit layer left over from an earlier Init is removed and disposed first, so
			// starting a new edit never stacks two edit layers on the viewer.
			if (lineEditChartLayer != null) {
				chartLayersViewer.RemoveLayer(lineEditChartLayer);
				lineEditChartLayer.Dispose();
				lineEditChartLayer = null;
			}
			if (EditLine == null)
				return;
			//初始化编辑状态
			editLinePoints = new List<PointXY>();
			editLinePoints.AddRange(EditLine.LinePoints);
			// The original line is hidden so only the edit layer's dashed copy is visible while
			// editing.
			EditLine.IsDisplay = false;
			EditLineOperation = LineToolForm.Operation.MovePoint;
			lineEditChartLayer = (ChartLayer)chartLayersViewer.CreateLayer();
			lineEditChartLayer.RedrawEvent += new EventHandler(LineEditLayer_Paint);
			lineEditChartLayer.Tag = null;
			chartLayersViewer.AddLayer(lineEditChartLayer);
			((ChartLayer)chartLayersViewer.OperateLayer).Tag = null;
			lineEditChartLayer.Refresh();
			planLineLayer.Refresh();
			chartLayersViewer.Refresh();
			if (initForm) {
				//初始化编辑控件事件
				lineToolForm = new LineToolForm();
				lineToolForm.Tag = this;
				// Centres the tool window horizontally over the work area, 5 pixels below its top.
				// For example, Left 0, Width 800 and a tool width of 200 give x = 300, which is
				// then converted to screen coordinates.
				lineToolForm.Location = PointToScreen(new Point(workArea.Left + workArea.Width / 2 - lineToolForm.Width / 2, workArea.Top + 5));
				lineToolForm.OperationChanged += new EventHandler(EditToolClick);
				lineToolForm.FormClosed += new FormClosedEventHandler(LineToolForm_FormClosed);
				lineToolForm.Show();
			}
			chartLayersViewer.Focus();
			ViewerCursorChanged += new EventHandler(LineEditLayer_ShowOperateActiveInfo);
		}
		/// <summary>
		/// 释放计划线编辑状态
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected void LineEditLayer_Dispose() {
			if (lineEditChartLayer != null) {
				if (editLinePoints != null) {
					// A plan line needs at least two points. If one point is left after deleting,
					// the whole line is removed instead of saved.
					if (editLinePoints.Count >= 2) {
						//编辑状态：保存所有对线的更改
						EditLine.Clear();
						EditLine.AddRange(editLinePoints.ToArray());
						EditLine.IsDisplay = true;
					}
					else {
						//点数不足：删除计划线
						planLineLayer.PlanManager.Remove(EditLine);
					}
					planLineLayer.Refresh();
					// Saving runs in both branches, so a deleted line is also persisted.
					planLineLayer.PlanManager.Save();
				}
				//清空状态
				chartLayersViewer.RemoveLayer(lineEditChartLayer);
				lineEditChartLayer.Dispose();
				lineEditChartLayer = null;
				editLinePoints = null;
				EditLine = null;
				chartLayersViewer.OperateLayer.Clear();
				((ChartLayer)chartLayersViewer.OperateLayer).Tag = null;
				chartLayersViewer.Refresh();
				// Removing with a new delegate works because delegates for the same method and
				// target compare equal.
				ViewerCursorChanged -= new EventHandler(LineEditLayer_ShowOperateActiveInfo);
			}
			//关闭编辑控件
			if (lineToolForm != null)
				lineToolForm.Close();
		}
		//设置提示
		void LineEditLayer_ShowOperateActiveInfo(object sender, EventArgs e) {
			// Hints apply only while the viewer is in the Custom operation; other viewer modes
			// keep their own cursor.
			if (chartLayersViewer.Operation != Collector.Operation.Custom)
				return;
			switch (EditLineOperation) {
				case LineToolForm.Operation.MovePoint:
					chartLayersViewer.Cursor = chartViewerCursor[11];
					toolStripStatusLabelTip.Text = "按下左键拖动编辑单点位置。右击完成操作。";
					break;
				case LineToolForm.Operation.DeletePoint:
					chartLayersViewer.Cursor = chartViewerCursor[12];
					toolStripStatusLabelTip.Text = "单击选择操作点，单击图外选择点。右击完成操作。";
					break;
				case LineToolForm.Operation.SetPoint:
					chartLayersViewer.Cursor = chartViewerCursor[13];
					toolStripStatusLabelTip.Text = "在主窗口上单击放置新设置点（右键结束添加点）";
					break;
			}
		}
		//绘制编辑层
		void LineEditLayer_Paint(object sender, EventArgs e) {
			if (editLinePoints == null)
				return;
			lineEditChartLayer.Clear(false);
			List<Point> ps = new List<Point>();
			foreach (PointXY p in editLinePoints) {
				ps.Add(chartLayersViewer.Transform.DbLToLayerPoint(p));
			}
			// Each returned part is drawn as its own polyline with the dashed pen.
			Point[][] parts = ChartLayer.PixPartPointsTranslate(ps.ToArray(), chartLayersViewer.GetWorkArea());
			using (Graphics g = Graphics.FromHdc(lineEditChartLayer.GetHdc())) {
				using (Pen pen = new Pen(Color.FromArgb(252, 127, 68), 2)) {
					pen.StartCap = LineCap.RoundAnchor;//线段开头是圆的
					//最后一点是箭头
					pen.EndCap = LineCap.ArrowAnchor;//箭头
					// The arrow cap marks the line's end, so the drawing shows the direction that
					// Reverse flips.
					pen.CustomEndCap = new AdjustableArrowCap(6, 8, true);
					//虚线
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					foreach (Point[] p in parts) {
						g.DrawLines(pen, p);
					}
				}
			}
			//按顺序绘制点
			foreach (Point p in ps) {
				// Points outside the work area get no marker, although the line segments toward
				// them are still drawn.
				if (!chartLayersViewer.GetWorkArea().Contains(p)) continue;
				DrawFocusedPoint(lineEditChartLayer.GetHdc(), p);
			}
		}

		//移动编辑画面中的点
		protected void LineEditLayer_MouseMove(PointXY pos) {
			((ChartLayer)chartLayersViewer.OperateLayer).Tag = pos;
			// Repaints the layers so the stored cursor position can be shown with the working
			// points.
			chartLayersViewer.LayerPaint();
		}
	}
}
