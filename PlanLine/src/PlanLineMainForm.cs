/*
 * Manages a toolbar menu of line-drawing tools and a temporary chart layer that previews the
 * points of a line being drawn. Choosing a menu item opens the line layout form for that operation
 * and stores the item in the main line button's Tag, so later button clicks repeat that operation.
 * Point-change callbacks rewrite the point list kept in the preview layer's Tag and force redraws,
 * and updateNearestPoint snaps a mouse position to a preview point or a port. The callbacks do
 * nothing until LineLayoutLayer_Init has created the layer, and LineLayoutLayer_Dispose removes it
 * and closes the drawing tool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Collector;
using HCollector;
using Survey;
using Survey.Controls;
using SurveyLib;

namespace PlanLine
{
	public partial class PlanLineMainForm : BaseForm
	{
		private DrawPLContainer PlanDrawContainer;

		/// <summary>
		/// Preview layer whose Tag holds the List&lt;PointXY&gt; created in LineLayoutLayer_Init;
		/// it is null when no layer exists, and the handlers below return early in that case.
		/// </summary>
		private ChartLayer m_LineLayout;

		private DrawHandler m_DrawHandler;

		public bool IsSurveyOpen = false;

		private IContainer components;

		private ContextMenuStrip cmsVerticalViewBtns;

		private ToolStripButton DoAreaLineTool;

		private ToolStripButton DoVerticalLineTool;

		private ToolStripButton lineToolDropButton;

		private ToolStripButton lineToolButton;

		private ContextMenuStrip contextMenuStrip1;

		private ToolStripMenuItem channelLineMenuItem;

		private ToolStripMenuItem areaLineMenuItem;

		private ToolStripMenuItem parallelLineMenuItem;

		private ToolStripMenuItem verticalLineMenuItem;

		private ToolStripMenuItem sectorLineMenuItem;

		private ToolStripMenuItem semiLineMenuItem;

		private ToolStripButton 矩形ToolStripButton;

		private ToolStripButton 平行线ToolStripButton;

		private ToolStripButton 封隔器ToolStripButton;

		private ToolStripSeparator toolStripSeparator1;

		private ProMapLayer PlanLineLayer;

		protected ProMapManager proMapLayerData;

		private Thread RevisionThread = null;

		protected AreaSelectedMode SelectedMode;

		private Action<Line[]> RevisionAction = null;

		private DisplayMode m_Display;

		private int m_offset = 0;

		private Point m_OffsetPoint = new Point(0, 0);

		private ToolStripSeparator toolStripSeparator2;

		/// <summary>
		/// The helper tool shows both line buttons, and onMapToolClick hides them again.
		/// </summary>
		private void onHelperToolClick(object e, EventArgs g)
		{
			lineToolButton.Visible = true;
			lineToolDropButton.Visible = true;
		}

		private void onMapToolClick(object e, EventArgs g)
		{
			lineToolButton.Visible = false;
			lineToolDropButton.Visible = false;
		}

		/// <summary>
		/// Adds up the widths of the toolbar items before lineToolDropButton so the menu opens
		/// under that button; if the button is not in the strip, the widths of all items are added.
		/// </summary>
		private void toolOpTab_MouseEnter(object e, EventArgs g)
		{
			int num = 0;
			foreach (ToolStripItem item in toolStrip1.Items)
			{
				if (item == lineToolDropButton)
				{
					break;
				}
				num += item.Width;
			}
			contextMenuStrip1.Show(PointToScreen(new Point(toolStrip1.Left + num, toolStrip1.Top)));
		}

		/// <summary>
		/// Repeats the operation recorded in the button's Tag; if the Tag is null or matches no
		/// menu item, nothing happens.
		/// </summary>
		private void CreateLineAreaEvent(object e, EventArgs g)
		{
			if (lineToolButton.Tag == channelLineMenuItem)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoChannelLine);
			}
			else if (lineToolButton.Tag == areaLineMenuItem)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoAreaLine);
			}
			else if (lineToolButton.Tag == parallelLineMenuItem)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoParallelLine);
			}
			else if (lineToolButton.Tag == verticalLineMenuItem)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoVerticlalLine);
			}
			else if (lineToolButton.Tag == sectorLineMenuItem)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoSectorLine);
			}
			else if (lineToolButton.Tag == semiLineMenuItem)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoSemiLine);
			}
		}

		/// <summary>
		/// Each menu handler opens the form first, then copies the clicked item into the button's
		/// Tag, image and text; the cast assumes the sender is a ToolStripMenuItem.
		/// </summary>
		private void channelLineMenuItem_Click(object e, EventArgs g)
		{
			ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoChannelLine);
			lineToolButton.Tag = e;
			lineToolButton.Image = ((ToolStripMenuItem)e).Image;
			lineToolButton.Text = ((ToolStripMenuItem)e).Text;
		}

		private void areaLineMenuItem_Click(object e, EventArgs g)
		{
			ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoAreaLine);
			lineToolButton.Tag = e;
			lineToolButton.Image = ((ToolStripMenuItem)e).Image;
			lineToolButton.Text = ((ToolStripMenuItem)e).Text;
		}

		private void parallelLineMenuItem_Click(object e, EventArgs g)
		{
			ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoParallelLine);
			lineToolButton.Tag = e;
			lineToolButton.Image = ((ToolStripMenuItem)e).Image;
			lineToolButton.Text = ((ToolStripMenuItem)e).Text;
		}

		private void verticalLineMenuItem_Click(object e, EventArgs g)
		{
			ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoVerticlalLine);
			lineToolButton.Tag = e;
			lineToolButton.Image = ((ToolStripMenuItem)e).Image;
			lineToolButton.Text = ((ToolStripMenuItem)e).Text;
		}

		private void sectorLineMenuItem_Click(object e, EventArgs g)
		{
			ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoSectorLine);
			lineToolButton.Tag = e;
			lineToolButton.Image = ((ToolStripMenuItem)e).Image;
			lineToolButton.Text = ((ToolStripMenuItem)e).Text;
		}

		private void semiLineMenuItem_Click(object e, EventArgs g)
		{
			ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoSemiLine);
			lineToolButton.Tag = e;
			lineToolButton.Image = ((ToolStripMenuItem)e).Image;
			lineToolButton.Text = ((ToolStripMenuItem)e).Text;
		}

		/// <summary>
		/// Redraws the focused chart and moves the cursor to the screen position of the reported
		/// coordinate, so the pointer follows the changed layout point.
		/// </summary>
		private void ChangeLineLayout_Event(object e, PointXY g)
		{
			chartLayersViewer.FocusedChart.Invalidate();
			IntPtr handle = chartLayersViewer.FocusedChart.Handle;
			Point point = chartLayersViewer.CoordinateLayer.CoordToScreen(g);
			MoveCursorTo(handle, point);
			chartLayersViewer.Refresh();
		}

		/// <summary>
		/// Returns the viewer to selection mode and clears currentToolForm, so a later check sees
		/// no tool open.
		/// </summary>
		private void ToolForm_Closed(object e, EventArgs g)
		{
			chartLayersViewer.Operation = Operation.Select;
			currentToolForm = null;
		}

		private void LinePoints_Changed(object e, PointXY[] g)
		{
			if (m_LineLayout == null)
			{
				return;
			}
			// The list is cleared and refilled in place, so the layer's Tag keeps the same list
			// object.
			List<PointXY> list = (List<PointXY>)m_LineLayout.Tag;
			list.Clear();
			list.AddRange(g);
			m_LineLayout.Invalidate();
			// Clearing the focused chart's Tag before it is invalidated makes the next paint start
			// without that stored value.
			chartLayersViewer.FocusedChart.Tag = null;
			chartLayersViewer.FocusedChart.Invalidate();
			chartLayersViewer.Refresh();
		}

		/// <summary>
		/// Single-point version: afterwards the preview list holds only the one point.
		/// </summary>
		private void LinePoint_Changed(object e, PointXY g)
		{
			if (m_LineLayout == null)
			{
				return;
			}
			List<PointXY> list = (List<PointXY>)m_LineLayout.Tag;
			list.Clear();
			list.Add(g);
			m_LineLayout.Invalidate();
			chartLayersViewer.FocusedChart.Tag = null;
			chartLayersViewer.FocusedChart.Invalidate();
			chartLayersViewer.Refresh();
		}

		/// <summary>
		/// Returns true and sets g when a snap target is found. The loop stops before the last
		/// point, so with 3 points only indices 0 and 1 are checked. A point must be visible and
		/// less than 10 pixels away on both axes, and the first such point wins. For example, a
		/// point at (100,100) matches a click at (109,95) but not one at (110,95).
		/// </summary>
		private bool updateNearestPoint(Point e, ref PointXY g)
		{
			if (m_LineLayout != null)
			{
				List<PointXY> list = (List<PointXY>)m_LineLayout.Tag;
				for (int i = 0; i < list.Count - 1; i++)
				{
					PointXY pointXY = list[i];
					Point point = chartLayersViewer.CoordinateLayer.CoordToScreen(pointXY);
					Rectangle clientRectangle = chartLayersViewer.ClientRectangle;
					if (!clientRectangle.Contains(point))
					{
						continue;
					}
					if (Math.Abs(point.X - e.X) >= 10)
					{
						continue;
					}
					if (Math.Abs(point.Y - e.Y) >= 10)
					{
						continue;
					}
					g = pointXY;
					return true;
				}
			}
			// Falls back to port catching when no preview point matched or when there is no
			// preview layer.
			return planLineLayer.CatchPort(e, ref g);
		}

		/// <summary>
		/// Calling this again replaces the layer: the old one is removed and destroyed before a new
		/// one is created, given an empty list and inserted.
		/// </summary>
		protected void LineLayoutLayer_Init()
		{
			if (m_LineLayout != null)
			{
				chartLayersViewer.RemoveChart(m_LineLayout);
				m_LineLayout.Destroy();
				m_LineLayout = null;
			}
			m_LineLayout = (ChartLayer)chartLayersViewer.CreateChart();
			m_LineLayout.RedrawEvent += PortLayer_Redraw;
			List<PointXY> value = new List<PointXY>();
			m_LineLayout.Tag = value;
			chartLayersViewer.InsertChart(m_LineLayout);
			chartLayersViewer.FocusedChart.Tag = null;
		}

		/// <summary>
		/// The tool form is checked even when no layer exists. When the active tool form is a
		/// PlanDrawForm, the drawing tool is closed and the default tool is restored.
		/// </summary>
		protected void LineLayoutLayer_Dispose()
		{
			if (m_LineLayout != null)
			{
				chartLayersViewer.RemoveChart(m_LineLayout);
				m_LineLayout.Destroy();
				m_LineLayout = null;
				chartLayersViewer.FocusedChart.Clear();
				chartLayersViewer.FocusedChart.Tag = null;
				chartLayersViewer.Refresh();
			}
			if (currentToolForm != null && currentToolForm is PlanDrawForm)
			{
				planDrawform.CloseTool();
				RestoreDefaultTool();
			}
		}
	}
}
