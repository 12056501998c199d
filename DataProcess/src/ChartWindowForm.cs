/*
 * Shows a chart window whose map, survey-line, mark and polyline layers are stacked in one layer
 * viewer. OnLoad starts a background thread that reads the recorded survey lines and the azimuth
 * offset. That thread then has the UI thread build the layers in ApplyLayerSettings and waits for
 * it. It loads the map and extra map data, and asks the UI thread to repaint. The selected point
 * is stored in the cursor layer's Tag, and button2_Click draws a marker there on each cursor-layer
 * redraw. Clicking the chart shows the name of the survey line under the pointer in the status
 * bar.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataProcess
{
	public class ChartWindowForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays null until ApplyLayerSettings builds it on the UI thread, so View_RedrawEvent and
		/// chartLayersViewer_MouseDown rely on that having run.
		/// </summary>
		public SingleSurveyLib.SurveyLineLayer surveyLineLayer=null;	
		public SingleSurveyLib.SingleSurveyLineManager surveyLineManager=null;
		/// <summary>
		/// Copied into CursorLayer.Tag by the SelectedPoint setter, where button2_Click reads it
		/// back to place the marker.
		/// </summary>
		Collector.PointXY m_SelectedPoint;
		/// <summary>
		/// The loader thread started in OnLoad, aborted and joined in OnClosing.
		/// </summary>
		System.Threading.Thread m_LoadLayer = null;

		EncViewer.ChartViewer chartViewerLayer = null;
		Mariner.MapManager mapManager = null;
		SurveyLib.ProMapLayer proMapLayer = null;
		SurveyLib.ProMapManager proMapLayerData = null;
		/// <summary>
		/// Set in degrees on the loader thread before ApplyLayerSettings runs, which reads it to
		/// compute the head-up view rotation.
		/// </summary>
		double azimuthOffset = 0;

		/// <summary>
		/// Setting a point tags the cursor layer with it and centres the view on it at the current
		/// scale, without changing the zoom.
		/// </summary>
		public Collector.PointXY SelectedPoint
		{
			set
			{
				m_SelectedPoint = value;
				chartLayersViewer.CursorLayer.Tag = m_SelectedPoint;
				chartLayersViewer.FlyTo(m_SelectedPoint.dNorth, m_SelectedPoint.dEast,chartLayersViewer.CoordinateLayer.CurrentScale);
			}
			get
			{
				return m_SelectedPoint;
			}
		}

		/// <summary>
		/// 必需的设计器变量
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        protected ControlLib.LayerViewer chartLayersViewer;

		public ChartWindowForm()			
		{
			InitializeComponent();
			
			surveyLineManager = new SingleSurveyLib.SingleSurveyLineManager();						
		}


		/// <summary>
		/// Wired to the viewer's MouseEnter, so the viewer takes focus whenever the pointer enters
		/// it.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			chartLayersViewer.Focus();		
		}

		/// <summary>
		/// Wired to MouseUp despite its name: releasing the right button puts the viewer back into
		/// the ViewFirst operation.
		/// </summary>
		private void ChartWindowForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{		
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{	
				chartLayersViewer.CurrentOperation = Collector.Operation.ViewFirst;			
			}			
		}

		/// <summary>
		/// The loader copies the UI thread's cultures so that culture-dependent calls on it behave
		/// as on the UI thread. As a background thread it does not keep the process alive.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			m_LoadLayer = new System.Threading.Thread(new System.Threading.ThreadStart(this.LoadLayerThread));
			m_LoadLayer.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			m_LoadLayer.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			m_LoadLayer.IsBackground = true;
			m_LoadLayer.Start();
			base.OnLoad(e);
		}
		/// <summary>
		/// Update paints any pending invalid area at once rather than waiting for the message loop.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.Update();
		}

		private void LoadLayerThread()
		{
			InitLayerViewer();
		}

		/// <summary>
        /// 初始化图层，地图图层，航迹绘制层
        /// </summary>
		public void InitLayerViewer()
		{
			proMapLayerData = new SurveyLib.ProMapManager();
			mapManager = new Mariner.MapManager();
			// Resetting the layers to null lets the checks below tell whether ApplyLayerSettings
			// actually ran.
			chartViewerLayer = null;
			proMapLayer = null;
            // Read before the layers are built, because ApplyLayerSettings uses azimuthOffset when
            // it rotates the view.
            azimuthOffset = HCollector.DataSturct.HiMaxSys.CurrentCoord.ChangeUnEvenCoord();
			// The recorded lines are read first, so that setting up the layers can zoom to them.
			this.surveyLineManager.LoadRecordData();
			// Invoke needs a window handle. If the form's handle is not yet created, the layers
			// are never built on the UI thread, and chartViewerLayer and proMapLayer stay null for
			// the rest of this method. The call is posted and waited for, as Invoke does from
			// another thread: Mono raises this docked form's Load while it makes the window and
			// records the window's thread only after that, and an Invoke coming first ran the
			// layers' setup here, beside the UI thread.
			if (this.IsHandleCreated)
				this.EndInvoke(this.BeginInvoke(new EventHandler(this.ApplyLayerSettings)));
            //地图数据
			string s="";
			// CheckFunction fills s by reference, and s is then passed to mapManager.Init. With no
			// permission, no map data is loaded.
			if (HCollector.DataSturct.HiMaxSys.CurrentDog.CheckFunction(HCollector.FunctionClass.FunctionItem.面向对象文件夹对比, ref s))
			{
				int nDog=HCollector.DataSturct.HiMaxSys.CurrentDog.DogNumber;
				List<byte> mapBytes = new List<byte>();
				mapBytes.AddRange(Collector.StringStream.GetBytes(nDog.ToString()));
				// Only the last five bytes are kept. For example, seven bytes give RemoveRange(0,
				// 2), which drops the first two.
				if (mapBytes.Count > 5)
					mapBytes.RemoveRange(0, mapBytes.Count - 5);

				if (mapManager.Init(mapBytes.ToArray(), s))
				{
					// The layer is null when the handle did not exist earlier, so the map list is
					// then never attached.
					if (chartViewerLayer != null)
						chartViewerLayer.CurrentMaps = mapManager.MapsInformation;
				}
			}
			if (proMapLayer != null)
			{
				// The layer is shown only if LoadData reports success.
				proMapLayer.CanShow =proMapLayerData.LoadData();
			}

			// The repaint must run on the UI thread, and it is skipped when there is no handle to
			// marshal to.
			if (this.IsHandleCreated)
			{
				this.Invoke(new EventHandler(this.RefreshViewer));
			}
		}

        /// <summary>
        /// Runs on the UI thread. It adds the chart, extra-map, survey-line, mark and polyline
        /// layers in that order, then positions and zooms the view.
        /// </summary>
        private void ApplyLayerSettings(object sender, EventArgs e)
        {
            chartViewerLayer = new EncViewer.ChartViewer(chartLayersViewer.Handle, this.chartLayersViewer.CoordinateLayer);
            chartLayersViewer.AddLayer(chartViewerLayer);
            chartViewerLayer.CurrentMaps = mapManager.MapsInformation;
            //地中文字显示
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("ZH", StringComparison.OrdinalIgnoreCase))
                chartViewerLayer.LanguageMode = Collector.Language.中文;
            else
                chartViewerLayer.LanguageMode = Collector.Language.英文;

            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == HCollector.DataSturct.NorthType.HeadUp)
            {
                // Degrees are converted to radians, so 90 gives π/2. Only the head-up mode rotates
                // north.
                chartViewerLayer.NorthOffset = ((HCollector.DataSturct.HiMaxSys.CurrentCoord).ChangeUnEvenCoord()) / 180 * Math.PI;
            }

            Mariner.ParamGather allParams = new Mariner.ParamGather(false);

            chartViewerLayer.Deep_Contour = allParams.mapparams.depthSetting.DeepContour;
            chartViewerLayer.Two_shades = allParams.mapparams.depthSetting.DeepTwoColor;
            chartViewerLayer.SafeDepth = allParams.mapparams.depthSetting.SafeWater;
            chartViewerLayer.Lights_viewer = allParams.mapparams.LightShowInf;
            chartViewerLayer.Shallow_pattern = allParams.mapparams.ShallowFill;
            chartViewerLayer.ShownPrimitive = allParams.mapparams.ShowPrimitive;
            chartViewerLayer.Chartgroup = allParams.mapparams.chartGroup;
            chartViewerLayer.ChartShowSyle = allParams.mapparams.SymbolStyle;
            chartViewerLayer.ChartShowStandard = allParams.mapparams.ShowMode;
            chartViewerLayer.ColorDisplayMode = allParams.mapparams.MapColorMode;
            chartViewerLayer.TextDisplayParam = allParams.mapparams.textDisplay;
            chartViewerLayer.showDeepWaterWay = allParams.mapparams.ShowDeepWaterWay;
            chartViewerLayer.ShowWorldMap = allParams.mapparams.ShowWorldMap;

            this.proMapLayer = new SurveyLib.ProMapLayer(chartLayersViewer.Handle, this.chartLayersViewer.CoordinateLayer, proMapLayerData);
            this.chartLayersViewer.AddLayer(this.proMapLayer);

            this.surveyLineLayer = new SingleSurveyLib.SurveyLineLayer(chartLayersViewer.Handle, this.chartLayersViewer.CoordinateLayer, surveyLineManager);
            // The layer gets its own clone, so later edits to the display config reach it only
            // when View_RedrawEvent assigns a fresh copy.
            this.surveyLineLayer.CurrentDisplayParams = (SCollector.FunctionClass.RecordDisplay)HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.RecordParam.Clone();
            this.chartLayersViewer.AddLayer(this.surveyLineLayer);

            SurveyLib.MarkManager markManager = new SurveyLib.MarkManager();
            markManager.Load();
            SurveyLib.MarkLayer markLayer = new SurveyLib.MarkLayer(chartLayersViewer.Handle, this.chartLayersViewer.CoordinateLayer, markManager);
            this.chartLayersViewer.AddLayer(markLayer);

            SurveyLib.PLManager plManager = new SurveyLib.PLManager();
            plManager.Load();
            SurveyLib.PLineLayer pLineLayer = new SurveyLib.PLineLayer(chartLayersViewer.Handle, this.chartLayersViewer.CoordinateLayer, plManager);
            this.chartLayersViewer.AddLayer(pLineLayer);

            this.chartLayersViewer.CoordinateLayer.MinScale = 2;

            double offset = 0;
            // The offset stays 0 in any north type but head-up.
            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == HCollector.DataSturct.NorthType.HeadUp)
                offset = azimuthOffset / 180 * Math.PI;

            Collector.PointXY p = chartLayersViewer.CoordinateLayer.ScreenToCoord(chartLayersViewer.ClientCenter);

            // The datum's Lo is in radians and is converted to degrees here. For example, π/3
            // gives 60.
            double rOffset = ((HCollector.DataSturct.HiMaxSys.CurrentCoord).DatumPar).PPs.Lo / Math.PI * 180;

            //防止跳过180度经线无法绘制
            if (p.dEast < rOffset - 3 || p.dEast > rOffset + 3)
                p.dEast = rOffset;

            //定位到中心
            this.chartLayersViewer.FlyTo(p.dNorth, p.dEast, chartLayersViewer.CoordinateLayer.CurrentScale,offset);

            // TotalRect comes from LoadRecordData, which InitLayerViewer ran before this method.
            Collector.AreaRect rect = surveyLineManager.TotalRect;

            // If the rect is empty, do nothing. Otherwise zoom the view to the survey lines. 
            if (!rect.IsEmpty)
            {
                this.chartLayersViewer.ZoomView(rect);
            }

            // From here on, every cursor-layer redraw runs button2_Click to draw the
            // selected-point marker.
            this.chartLayersViewer.CursorLayer.RedrawEvent += new EventHandler(this.button2_Click);
        }

		private void RefreshViewer(object sender,EventArgs e)
		{
		chartLayersViewer.Invalidate();
		}

		/// <summary>
		/// Reloads a fresh clone of the record display settings into the survey-line layer and
		/// repaints, so config changes show up.
		/// </summary>
		public void View_RedrawEvent(object sender, EventArgs e)
		{
            SCollector.FunctionClass.RecordDisplay m=null;        

		    m =(SCollector.FunctionClass.RecordDisplay)HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.RecordParam.Clone();
			this.surveyLineLayer.CurrentDisplayParams = m ;
			chartLayersViewer.Invalidate();
		}

		public void LineGoto(Collector.AreaRect rect)
		{
			chartLayersViewer.ZoomView(rect);
		}

		/// <summary>
		/// Draws a red square, 2 pixels wide, spanning 5 pixels each side of the selected point, on
		/// the cursor layer's DC. It restores the previous pen and brush and deletes its own pen to
		/// avoid leaking GDI handles. If no point was ever selected, the Tag is null and nothing is
		/// drawn.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			if (chartLayersViewer.CursorLayer.Tag == null)
				return;
			Collector.PointXY pt = (Collector.PointXY)chartLayersViewer.CursorLayer.Tag;
			// The point is converted to screen pixels on each redraw, so the marker follows
			// panning and zooming.
			System.Drawing.Point point = chartLayersViewer.CoordinateLayer.CoordToScreen(pt);		
			IntPtr hdc = chartLayersViewer.CursorLayer.LayerDC;			
			int hPen = WindowsAPI.GDI.CreatePen(0, 2, WindowsAPI.GDI.RGB(255, 0, 0));
			int hLastPen = WindowsAPI.GDI.SelectObject(hdc, hPen);		
			int hBrush = WindowsAPI.GDI.SelectObject(hdc,WindowsAPI.GDI.GetStockObject(5));
			WindowsAPI.GDI.Rectangle(hdc,point.X - 5, point.Y - 5, point.X + 5, point.Y + 5);
			WindowsAPI.GDI.SelectObject(hdc, hBrush);
			WindowsAPI.GDI.SelectObject(hdc, hLastPen);
			WindowsAPI.GDI.DeleteObject(hPen);		
			// Marks the cursor layer as holding drawn content.
			chartLayersViewer.CursorLayer.IsNull = false;
		}

		private void chartLayersViewer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Hit-tests the survey-line layer at the click. A miss returns null and clears the
			// status text.
			SingleSurveyLib.SelectRecordValue r = (SingleSurveyLib.SelectRecordValue)this.surveyLineLayer.Select(e.Location);
			if (r == null)
				toolStripStatusLabel1.Text = "";
			else
				toolStripStatusLabel1.Text = DataProcess.Properties.Resources.SurveyLineCaption() + r.SureyLineName;
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{			
			if (m_LoadLayer != null)
			{
				try
				{
					// Abort stops the loader if it is still running, and Join waits for it to end.
					// Any exception they throw is ignored so the form can still close.
					m_LoadLayer.Abort();
					m_LoadLayer.Join();
				}
				catch
				{
				}
			}
			// The loader is stopped first, so it cannot touch the viewer or the line manager while
			// they are released.
			chartLayersViewer.Release();
            surveyLineManager.Dispose();
            base.OnClosing(e);
		}

        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
            }
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartWindowForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.chartLayersViewer = new ControlLib.LayerViewer();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.statusStrip1);
            this.panel1.Controls.Add(this.chartLayersViewer);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.AccessibleDescription = null;
            this.statusStrip1.AccessibleName = null;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.BackgroundImage = null;
            this.statusStrip1.Font = null;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AccessibleDescription = null;
            this.toolStripStatusLabel1.AccessibleName = null;
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.BackgroundImage = null;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // chartLayersViewer
            // 
            this.chartLayersViewer.AccessibleDescription = null;
            this.chartLayersViewer.AccessibleName = null;
            resources.ApplyResources(this.chartLayersViewer, "chartLayersViewer");
            this.chartLayersViewer.BackgroundImage = null;
            this.chartLayersViewer.CurrentOperation = Collector.Operation.ViewFirst;
            this.chartLayersViewer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chartLayersViewer.Font = null;
            this.chartLayersViewer.Name = "chartLayersViewer";
            this.chartLayersViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartLayersViewer_MouseDown);
            this.chartLayersViewer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChartWindowForm_MouseDown);
            this.chartLayersViewer.MouseEnter += new System.EventHandler(this.button1_Click);
            // 
            // ChartWindowForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChartWindowForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
    }
}
