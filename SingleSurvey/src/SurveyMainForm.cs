using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using HCameraFuction;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using PlanLine;
using SurveyLib;
using Survey;
using Collector;
using HCollector;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using DeviceDriver.IntegratedDriver;
using DeviceDriver.PPS;
using SingleSurvey.DataStruct;
using SingleSurveyLib;
using Survey.Controls;
using SingleSurvey.Controls;
namespace SingleSurvey
{
	public partial class SurveyMainForm : BaseForm
	{
		private Survey.Controls.DrawPLContainer drawPLContainer;
		private PlanLine.PlanLineMainForm planLineMainForm;
		private Collector.ChartLayer chartLayer;
		private SurveyMainForm.TrackRecordHandler trackRecordHandler;
		private SurveyMainForm.ResetMapImportEventHandler resetMapImportHandler;
		public Action<string> LayoutSave;
		private Action layoutAction;
		private Action<string> layoutNameAction;
		private HCollector.FunctionClass.LayoutPersistor layoutPersistor;
		private HCollector.DataSturct.Alarms alarms;
		private int lastSpeedAlarmTick;
		private int lastShallowAlarmTick;
		private int lastMemoryAlarmTick;
		private int lastAlarmShowTick;
		private int lastRedrawTick;
		private int stateValue6;
		public Collector.PointXY CenterDeviation;
		/// <summary>
		/// Static flag, shared by every instance of the form rather than held per window.
		/// </summary>
		public static bool IsSave;
		public double OffsetX;
		public double OffsetY;
		private OperateDeceiveConfigXML deviceConfig;
		private double viewAngle;
		private double shipHeading;
		private double shipHeadingRadians;
		private double deviceOffsetEast;
		private double deviceOffsetNorth;
		protected bool trackRecordMode;
		protected SingleSurvey.Controls.AlertInfo alertInfo;
		protected HCameraFuction.Preview cameraPreview;
		protected bool isCancelRecord;
		protected bool isNormalOnlineRecord;
		protected HCollector.FunctionClass.HiMaxTask currentTask;
		protected Collector.PointXY lastShipPosition;
		protected byte[] waveData;
		protected byte[] usvData;
		protected byte[] allData;
		private EventHandler changedHandler;
		protected DeviceDriver.GpsDriver.QuadatiaGpsEx gps;
		protected System.IO.Ports.SerialPort PPSPulseDevcie;
		private HCollector.DataSturct.PPSInfo ppsInfo;
		private bool ppsFlag;
		protected DeviceDriver.QuadatiaSounder sounder;
		protected DeviceDriver.QuadatiaCompass compass;
		protected DeviceDriver.QuadatiaCompass compass2;
		protected DeviceDriver.GpsDriver.QuadatiaGpsEx headingGps;
		protected DeviceDriver.GpsDriver.QuadatiaGpsEx headingGps2;
		protected DeviceDriver.IntegratedDriver.IntegratedDevice integratedDevice;
		private string lastGgaSentence;
		private string lastRmcSentence;
		private List<SingleSurvey.Controls.OutPortFormat> outPortFormats;
		private System.Threading.Thread workerThread;
		private HCollector.DataSturct.SingleRecord singleRecord;
		private HCollector.DataSturct.TrackRecord trackRecord;
		private double recordedDistance;
		private double lastSpeed;
		private Survey.Controls.UserEventArgs userEventArgs;
		private Survey.Controls.UserEventArgs[] userEventArgsList;
		private SingleSurvey.DataStruct.NaviRender naviRender;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Timer timer2;
		private System.Threading.EventWaitHandle waitHandle;
		private System.Globalization.CultureInfo threadCulture;
		private System.Globalization.CultureInfo threadUICulture;
		private int redrawInterval;
		private int lastDisplayTick;
		private int lastSounderDisplayTick;
		private int lastMouseMoveTick;
		private int lastChartRefreshTick;
		private bool runtimeFlag1;
		private bool runtimeFlag2;
		private double runtimeDouble;
		private bool displayPaused;
		private StringBuilder textBuilder;
		public SingleSurveyLib.SingleSurveyInfo DisplayInfo;
		protected List<Collector.ChartLayer> chartLayerList;
		protected List<Collector.ChartLayer> chartLayerListDefult;
		private System.Threading.Thread secondThread;
#if STATUS_FORM
		// The status window of other versions (Controls/StatusForm*.cs, kept out of the build; nothing creates it).
		protected SingleSurvey.Controls.StatusForm statusForm;
#endif
		private bool pointFlag;
		private Point savedPoint;
		private SurveyMainForm.SurveyEventHandler surveyHandler;
		private SingleSurvey.DataStruct.YawData yawData;
		private SurveyMainForm.YawEventHandler yawHandler;
		private SurveyMainForm.DogEventHandler dogHandler;
		public SurveyMainForm.LayoutShowAsXMLEventHandler LayoutShowAsXML;
		protected SurveyLib.ProMapManager proMapLayerData;
		protected SurveyLib.ProMapLayer proMapLayer;
		protected SurveyLib.GridLayer gridLayer;
#if LINE_TOOL_2
		// Another version's line tool (LineTool2Form exists in no part; nothing creates it): kept out of the build.
		private Survey.Controls.LineTool2Form lineToolForm;
#endif
		private SurveyMainForm.MyOwn myOwn;
		private int ownValue;
		public bool IsSingleSurvey;
		private Point mousePoint;
		protected EditMode editMode;
		private int editValue;
		private Collector.PointXY editPoint;
		private DisplayMode displayMode;
		private System.ComponentModel.IContainer components;
		protected ToolStripSeparator toolStripSeparator;
		protected ToolStripSeparator toolStripSeparator1;
		protected ToolStripSeparator toolStripSeparator2;
		protected ToolStripSeparator toolStripSeparator3;
		protected ToolStripButton toolStripButtonLayoutMenu;
		protected ToolStripButton toolStripButtonLayout;
		protected ContextMenuStrip layoutMenu;
		protected ToolStripMenuItem toolStripMenuItemChannel;
		protected ToolStripMenuItem toolStripMenuItemArea;
		protected ToolStripMenuItem toolStripMenuItemParallel;
		protected ToolStripMenuItem toolStripMenuItemVerticlal;
		protected ToolStripMenuItem toolStripMenuItemSector;
		protected ToolStripMenuItem toolStripMenuItemSemi;
		protected ToolStripMenuItem toolStripMenuItemDrawLine;
		protected ToolStripMenuItem toolStripMenuItemPlanLineForm;
		protected ToolStripMenuItem toolStripMenuItemUp;
		protected ToolStripMenuItem toolStripMenuItemHeadUp;
		protected ToolStripMenuItem toolStripMenuItemLineUp;
		protected ToolStripButton toolStripButtonUpModeMenu;
		protected ToolStripButton toolStripButtonUpMode;
		protected ContextMenuStrip toolUpModeMenu;
		protected ToolStripButton toolStripButtonUp;
		protected ToolStripButton toolStripButtonLineUp;
		protected ToolStripButton toolStripButtonBoat;
		protected ToolStripButton toolStripButtonThemeChange;
		protected ToolStripMenuItem toolStripMenuItemSounderForm;
		protected ToolStripSplitButton toolStripSplitButtonView;
		protected ToolStripMenuItem toolStripMenuItemStatusForm;
		protected ToolStripMenuItem toolStripMenuItemYawForm;
		protected ToolStripMenuItem toolStripMenuItemAlarm;
		protected ToolStripMenuItem toolStripMenuItemCamera;
		protected ToolStripButton toolStripButtonSurveyParam;
		protected ToolStripButton toolStripButtonSurveyLine;
		protected ToolStripButton toolStripButtonLayers;
		protected ToolStripButton toolStripButtonCamera;
		protected ToolStripButton toolStripButtonDxf;
		protected ToolStripButton toolStripButtonWindowsLayout;
		protected ContextMenuStrip windowsLayoutMenu;
		protected ToolStripMenuItem toolStripMenuItemWindowLayoutSet;
		protected ToolStripMenuItem toolStripMenuItemWindowLayoutNew;
		protected ToolStripMenuItem toolStripMenuItemWindowLayoutReset;
		protected ToolStripButton toolStripButtonNavigation;
		protected ToolStripButton toolStripButtonSelectLine;
		protected ToolStripButton toolStripButtonPreLine;
		protected ToolStripButton toolStripButtonNextLine;
		protected ToolStripButton toolStripButtonReverse;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolStripMenuItemPlanLineForm_Click(object sender, EventArgs e)
		{
			// A new editor is built on every click. It works on the same planLineLayer as this
			// window, so its edits show up in the main chart.
			planLineMainForm = new PlanLine.PlanLineMainForm(planLineLayer);
			// Marks the editor as opened from the survey window rather than standalone.
			planLineMainForm.IsSurveyOpen = true;
			ApplyPlanLineFormSetting(planLineMainForm, GetPlanLineFormSetting());
			// OnPlanLineDrawn runs whenever the editor reports a drawn line, so the chart's layer
			// data and layer list stay current while the editor is open.
			AttachDrawHandler(planLineMainForm, new PlanLine.PlanLineMainForm.DrawHandler(OnPlanLineDrawn));
			planLineMainForm.FormBorderStyle = FormBorderStyle.Sizable;
			// Making this window the owner keeps the editor above it and ties the editor's
			// lifetime to this window.
			SetFormOwner(planLineMainForm, this);
			SetFormOption(planLineMainForm, true);
			ShowForm(planLineMainForm);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPlanLineDrawn()
		{
			// The layer data is refreshed before the viewer, so the viewer lists the updated layer
			// contents.
			RefreshLayerData(planLineLayerData);
			RefreshLayersViewer(chartLayersViewer);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PlanLineLayer_Changed(object sender, EventArgs e)
		{
			// Same refresh as OnPlanLineDrawn, run when the plan-line layer raises Changed outside
			// the editor callback.
			RefreshLayerData(planLineLayerData);
			RefreshLayersViewer(chartLayersViewer);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolStripButtonDrawLine_Click(object sender, EventArgs e)
		{
			// The opposite case of the exclusive pair: free drawing is checked and the layout tool
			// is unchecked.
			toolStripButtonDrawLine.Checked = true;
			toolStripButtonLayout.Checked = false;
			OpenDrawLineForm(this, new object(), new EventArgs());
		}

		/// <summary>
		/// The three drawing controls are always enabled together, so the layout button and its
		/// menu arrow never get out of step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnableDrawButtons(object sender, EventArgs e)
		{
			toolStripButtonLayout.Enabled = true;
			toolStripButtonLayoutMenu.Enabled = true;
			toolStripButtonDrawLine.Enabled = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisableDrawButtons(object sender, EventArgs e)
		{
			toolStripButtonLayout.Enabled = false;
			toolStripButtonLayoutMenu.Enabled = false;
			toolStripButtonDrawLine.Enabled = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void toolStripButtonLayoutMenu_Click(object sender, EventArgs e)
		{
			// Horizontal offset in toolbar coordinates where the layout menu should open. It is
			// the summed width of every visible item to the left of the menu button, so the menu
			// drops down below that button's left edge.
			int x = 0;
			foreach (ToolStripItem item in toolStrip1.Items)
			{
				// Stop before adding the menu button's own width, so x marks its left edge rather
				// than its right edge.
				if (item == toolStripButtonLayoutMenu)
				{
					break;
				}
				// Hidden items take no room on the strip, so counting their Width would push the
				// menu too far right. If the button is not in toolStrip1.Items, x ends up as the
				// width of all visible items.
				if (item.Visible)
				{
					x += item.Width;
				}
			}
			// The point is (x, toolbar height) in toolbar client coordinates, so the menu opens
			// just under the strip. For example, visible items 24 and 30 wide before the button on
			// a 25-high strip give (54, 25) before conversion to screen coordinates.
			layoutMenu.Show(toolStrip1.PointToScreen(new Point(x, toolStrip1.Height)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolStripButtonLayout_Click(object sender, EventArgs e)
		{
			// Tag holds the menu item last chosen from the layout menu, set by the item click
			// handlers below. The match is by reference against each menu item. If Tag is null or
			// holds anything else, no branch matches and the click does nothing.
			if (toolStripButtonLayout.Tag == toolStripMenuItemChannel)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoChannelLine);
			}
			else if (toolStripButtonLayout.Tag == toolStripMenuItemArea)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoAreaLine);
			}
			else if (toolStripButtonLayout.Tag == toolStripMenuItemParallel)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoParallelLine);
			}
			else if (toolStripButtonLayout.Tag == toolStripMenuItemVerticlal)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoVerticlalLine);
			}
			else if (toolStripButtonLayout.Tag == toolStripMenuItemSector)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoSectorLine);
			}
			else if (toolStripButtonLayout.Tag == toolStripMenuItemSemi)
			{
				ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoSemiLine);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolStripMenuItemChannel_Click(object sender, EventArgs e)
		{
			// The draw-line and layout buttons act as one exclusive pair: picking a layout tool
			// unchecks free drawing.
			toolStripButtonDrawLine.Checked = false;
			toolStripButtonLayout.Checked = true;
			ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoChannelLine);
			// The Tag, text and image are copied only after the tool has been shown. From then on
			// the layout button repeats this same choice and shows the chosen item's caption and
			// icon.
			toolStripButtonLayout.Tag = sender;
			// sender must be a ToolStripMenuItem, because the cast throws on any other type. This
			// handler is only meant to be wired to the Channel menu item.
			toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
			toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolStripMenuItemArea_Click(object sender, EventArgs e)
		{
			// Same pattern as the Channel handler, but it selects the polygon area layout and
			// remembers the Area item.
			toolStripButtonDrawLine.Checked = false;
			toolStripButtonLayout.Checked = true;
			ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoAreaLine);
			toolStripButtonLayout.Tag = sender;
			toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
			toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolStripMenuItemParallel_Click(object sender, EventArgs e)
		{
			// Same pattern as the Channel handler, but it selects the parallel-lines layout and
			// remembers the Parallel item.
			toolStripButtonDrawLine.Checked = false;
			toolStripButtonLayout.Checked = true;
			ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoParallelLine);
			toolStripButtonLayout.Tag = sender;
			toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
			toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolStripMenuItemVerticlal_Click(object sender, EventArgs e)
		{
			// Same pattern as the Channel handler, but it selects the perpendicular-lines layout
			// and remembers this menu item.
			toolStripButtonDrawLine.Checked = false;
			toolStripButtonLayout.Checked = true;
			ShowLineLayouForm(PlanLine.FunctionClass.DrawLineOperation.DoVerticlalLine);
			toolStripButtonLayout.Tag = sender;
			toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
			toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
		}
	}
}
