/*
 * Positions the boat on the chart and sets the chart's rotation and panning, and handles the
 * toolbar buttons that change those settings. UpdateBoatPos sets the ship symbol's heading and
 * picks a rotation angle from the north-up, line-up or head-up mode. It then recenters, rotates or
 * only repaints the chart, depending on the LockBoat and FollowBoat flags. The boat button toggles
 * LockBoat and copies it into surveyLineLayer.FollowMode. The up-mode handlers set IsNorthUp and
 * IsLineUp and store the chosen menu item in toolStripButtonUpMode.Tag, so the main up-mode button
 * can repeat that choice. The parameter button opens or closes a single ParamsForm and connects
 * its change events to this form's handlers.
 */
#pragma warning disable 1591
#define QSINGLE
#define QSURVEY
#define QPLANLINE

using Collector;
using HCameraFuction;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SingleSurvey.Controls;
using SingleSurvey.Properties;
using Survey;
using SurveyLib;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey
{
	/// <summary>
	/// 测量主界面
	/// </summary>
	public partial class SurveyMainForm : BaseForm
	{
		/// <summary>
		/// Added to the lock and unlock tooltips for every software type except FastSwathType.
		/// </summary>
		private const string BoatButtonTextSuffix = "";

		#region 重写了关闭方法
		#endregion

		#region 界面上上按钮响应方法集
		#endregion

		#region 界面展示方法集

		/// <summary>
		/// 更新船的位置
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="heading"></param>
		/// <param name="centerPSO"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void UpdateBoatPos(PointXY pos, double heading, PointXY centerPSO)
		{
			Rectangle showRegion;
			Rectangle showShrinkRegion;
			Point showRegionAreaCenter;
			Point targetPoint;
			bool needUpdate = false;
			double currAngle = 0;  //从正北顺时针转到的角度
			// The ship symbol's heading depends on headingType: the measured heading plus
			// HeadingCorrect, a fixed HeadingInput, or the raw heading.
			shipLayer.AntennaPos = pos;
			if (headingType == HeadingType.headingOther)
			{
				//船首向和罗经修正
				shipLayer.Heading = heading + this.HeadingCorrect;
			}
			else if (headingType == HeadingType.headingInput)
			{
				shipLayer.Heading = this.HeadingInput;
			}
			else
			{
				shipLayer.Heading = heading;
			}
			showRegion = new Rectangle(new Point(0, 0), chartLayersViewer.MapSize);
			// The chart area shrunk by 50 pixels on each side. For an 800x600 map it is
			// (50,50,700,500), with its centre at (400,300) and its bottom centre at (400,550).
			showShrinkRegion = new Rectangle(showRegion.Left + 50, showRegion.Top + 50, showRegion.Width - 100, showRegion.Height - 100);
			showRegionAreaCenter = chartLayersViewer.CoordinateLayer.CoordToScreen(centerPSO);
			// Defaults to the view centre. The mode branches below may move it to where the boat
			// should appear on screen.
			targetPoint = chartLayersViewer.CenterDevicePoint;
			if (IsNorthUp)
			{
				if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
					currAngle = azimuthOffset;
				if (!LockBoat)
					AreaClip.GetRadialPoint(showShrinkRegion, chartLayersViewer.CenterDevicePoint, heading + 180.0, ref targetPoint);
			}
			else if (CatchPlanLine != null && CatchPlanLine.Count > 1 && IsLineUp)
			{
				//查找离船最近的测线段
				int currentLineIndex = 0;
				double minDistance = 0;
				// The loop starts at 1 because each pass measures segment [index-1, index]. Lines
				// with fewer than two points do not reach this branch.
				for (int index = 1; index < CatchPlanLine.Count; index++)
				{
					// All three points are projected with a converter built from the boat's
					// easting, so the segment distances are compared in one projection.
					HCollector.FunctionClass.CoordConvert converter = new HCollector.FunctionClass.CoordConvert(pos.dEast);
					PointXY proPointTemp1 = converter.XYToPSO(pos.dNorth, pos.dEast);
					PointXY proPointTemp2 = converter.XYToPSO(CatchPlanLine[index - 1].dNorth, CatchPlanLine[index - 1].dEast);
					PointXY proPointTemp3 = converter.XYToPSO(CatchPlanLine[index].dNorth, CatchPlanLine[index].dEast);
					double distance = FunctionOfLine.msDistancePointToSegment(proPointTemp1.dNorth, proPointTemp1.dEast, proPointTemp2.dNorth, proPointTemp2.dEast, proPointTemp3.dNorth, proPointTemp3.dEast);
					// Because minDistance starts at 0, the index == 1 test makes the first segment
					// set the starting minimum.
					if (index == 1 || minDistance > distance)
					{
						minDistance = distance;
						currentLineIndex = index;
					}
				}
				PointXY point1 = CatchPlanLine[currentLineIndex - 1];
				PointXY point2 = CatchPlanLine[currentLineIndex];
				currAngle = RadianToDegree(GetLineAzimuth(point1.dNorth, point1.dEast, point2.dNorth, point2.dEast));
				// Only one turn is removed, so the result is expected to be below 720 degrees.
				if (currAngle > 360.0)
					currAngle -= 360.0;
			}
			else
			{
				// Head-up mode puts the boat at the bottom centre of the shrunken area, so most of
				// the screen shows the area ahead.
				currAngle = heading;
				targetPoint = new Point((showShrinkRegion.Left + showShrinkRegion.Right) / 2, showShrinkRegion.Bottom);
			}
			// Converts degrees to radians, because the viewer calls take radians. For example, 90
			// becomes π/2.
			currAngle = currAngle / 180.0 * Math.PI;
			if (LockBoat)
			{
				chartLayersViewer.SuspendRedraw();
				// Centres on centerPSO at the current scale and angle, then pans that centre to
				// the middle of the shrunken area. Redraw is suspended so only one refresh
				// happens.
				chartLayersViewer.SetView(centerPSO.dNorth, centerPSO.dEast, chartLayersViewer.CurrentRegion.Scale, currAngle);
				this.chartLayersViewer.PanByDevicePoint(chartLayersViewer.CenterDevicePoint, new Point((showShrinkRegion.Left + showShrinkRegion.Right) / 2, (showShrinkRegion.Top + showShrinkRegion.Bottom) / 2));
				chartLayersViewer.RefreshMap();
				needUpdate = true;
			}
			else if (FollowBoat)
			{
				// While centerPSO is still on screen, the chart is only rotated about its centre.
				// Once it leaves the map, the view is rebuilt around it and panned to targetPoint.
				if (showRegion.Contains(showRegionAreaCenter))
				{
					chartLayersViewer.ChangeAzimuth(currAngle, chartLayersViewer.CenterDevicePoint);
				}
				else
				{
					chartLayersViewer.SuspendRedraw();
					chartLayersViewer.SetView(centerPSO.dNorth, centerPSO.dEast, chartLayersViewer.CurrentRegion.Scale, currAngle);
					this.chartLayersViewer.PanByDevicePoint(chartLayersViewer.CenterDevicePoint, targetPoint);
					chartLayersViewer.RefreshMap();
					needUpdate = true;
				}
			}
			// When no full refresh ran, the survey-line buffer and the layers are still repainted,
			// so the boat moves on a chart that stays put.
			if (!needUpdate)
			{
				surveyLineLayer.DrawBufferRecords();
				shipLayer.Invalidate();
				surveyLineLayer.Invalidate();
				this.chartLayersViewer.InvalidateMap();
			}
		}
		#endregion

		#region 参数设置

		/// <summary>
		/// 工具栏中的编辑值点击方法响应
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void toolStripButtonSurveyParam_Click(object sender, EventArgs e) //(增加设置部分的参数)
		{
			// If the parameter window is already the current tool window, it is closed and no
			// second ParamsForm is created.
			if (this.currentToolForm != null && this.currentToolForm.GetType() == typeof(ParamsForm))
			{
				CloseCurrentToolForm();
				return;
			}
			// A tool window that refuses to close stops the window from opening.
			if (!CloseCurrentToolForm())
				return;
			this.currentToolForm = new ParamsForm(outPortFormats);
			this.currentToolForm.Owner = this;
			// The closed handler is added before Show, so closing the window is always reported
			// back to this form.
			this.currentToolForm.FormClosed += new FormClosedEventHandler(this.currentToolForm_FormClosed);
			((ParamsForm)this.currentToolForm).RecordDisplayChanged += new EventHandler(SurveyMainForm_LinesVisibleChanged);
			((ParamsForm)this.currentToolForm).GridShowChanged += new EventHandler(CheckToolStripButtonGridline_CheckedChanged);
			((ParamsForm)this.currentToolForm).NorthChanged += new EventHandler(NorthType_Changed);
			((ParamsForm)this.currentToolForm).SerialPortChanged += new EventHandler(MOnUsbChange);
			this.currentToolForm.Show();
		}
		#endregion

		#region 单波束界面业务逻辑
		#endregion

		#region 侧扫界面业务逻辑

		#endregion 侧扫界面业务逻辑

		#region 工具栏按钮点击处理
		#region 界面显示
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void toolStripButtonBoat_Click(object sender, EventArgs e)
		{
			ToolStripButton sd = (ToolStripButton)sender;
			// Each click flips the lock, and the image and tooltip always match the new state.
			if (LockBoat)
			{
				LockBoat = false;
				sd.Image = global::SingleSurvey.Properties.Resources.toolButtonBoatUnlock;
				if (HiMaxSys.SoftwareType == HiMaxType.FastSwathType)
				{
					sd.ToolTipText = global::SingleSurvey.Properties.Resources.StrBoatUnlock;
				}
				else
				{
					sd.ToolTipText = global::SingleSurvey.Properties.Resources.StrBoatUnlock + BoatButtonTextSuffix;
				}
			}
			else
			{
				LockBoat = true;
				sd.Image = global::SingleSurvey.Properties.Resources.toolButtonBoatLock;
				if (HiMaxSys.SoftwareType == HiMaxType.FastSwathType)
				{
					sd.ToolTipText = global::SingleSurvey.Properties.Resources.StrBoatLock;
				}
				else
				{
					sd.ToolTipText = global::SingleSurvey.Properties.Resources.StrBoatLock + BoatButtonTextSuffix;
				}
			}
			// The survey line layer follows the boat only while the boat is locked. FollowBoat
			// alone does not set this.
			surveyLineLayer.FollowMode = LockBoat;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void toolStripButtonUpMenu_Click(object sender, EventArgs e)
		{
			// Sums the widths of the visible items in front of the drop-down button to find its x
			// offset. With visible widths of 23, 23 and 30, the menu opens at x = 76, just below
			// the strip. If the button is not found, the offset is the total width of all visible
			// items.
			int ix = 0;
			foreach (ToolStripItem tm in toolStrip1.Items)
			{
				if (tm == this.toolStripButtonUpModeMenu)
					break;
				if (!tm.Visible)
					continue;
				ix += tm.Width;
			}
			toolUpModeMenu.Show(toolStrip1.PointToScreen(new System.Drawing.Point(ix, toolStrip1.Bottom)));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolStripMenuItemUpMode_Click(object sender, EventArgs e)
		{
			// Repeats the up mode stored in Tag. If Tag holds none of the three items, nothing
			// happens.
			if (toolStripButtonUpMode.Tag == toolStripMenuItemUp)
				toolStripMeauItemUp_Click(sender, e);
			else if (toolStripButtonUpMode.Tag == toolStripMenuItemHeadUp)
				toolStripMeauItemHeadUp_Click(sender, e);
			else if (toolStripButtonUpMode.Tag == toolStripMenuItemLineUp)
				toolStripMeauItemLineUp_Click(sender, e);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void itemUpModeMenu_MouseEnter(object sender, EventArgs e)
		{
			// Both up-mode buttons are enabled only while the pointer is over the menu, and they
			// are disabled again when it leaves.
			this.toolStripButtonUpMode.Enabled = true;
			this.toolStripButtonUpModeMenu.Enabled = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void itemUpModeMenu_MouseLeave(object sender, EventArgs e)
		{
			this.toolStripButtonUpMode.Enabled = false;
			this.toolStripButtonUpModeMenu.Enabled = false;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void toolStripMeauItemUp_Click(object sender, EventArgs e)
		{
			double angle = 0;
			// Head-up and line-up are cleared so that UpdateBoatPos takes the north-up branch.
			IsNorthUp = true;
			IsLineUp = false;
			DataStruct.NaviRender.IsHeadUp = false;
			if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
			{
				// For true north, the chart is rotated by the azimuth offset instead of 0. For
				// example, 2 degrees becomes about 0.0349 radians.
				angle = azimuthOffset / 180.0 * Math.PI;
			}
			chartLayersViewer.ChangeAzimuth(angle, chartLayersViewer.CenterDevicePoint);
			// The chosen menu item is stored in toolStripButtonUpMode.Tag.
			toolStripButtonUpMode.Tag = toolStripMenuItemUp;
			this.toolStripButtonUpMode.Image = global::SingleSurvey.Properties.Resources.toolButtonUp;
			this.toolStripButtonUpMode.ToolTipText = global::SingleSurvey.Properties.Resources.StrNorthUp;
		}
		#endregion
		#endregion
		
		
		#region 工具窗口响应处理
		#endregion
	}
}
