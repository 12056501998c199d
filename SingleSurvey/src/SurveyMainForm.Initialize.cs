/*
 * Builds and prepares the single-beam survey main form. The constructor creates the form's state
 * objects before InitializeComponent, and only after that call does it touch the designer
 * controls, wire events and register menu items with the layout persistor. OnLoad hands the survey
 * info to the hosting form when the form is embedded, then starts a background worker thread.
 * ApplyThemeColors repaints the map, toolbar, status bar, child controls and context menu for the
 * current theme. SurveyInit loads survey lines and, for a top-level window, queues three handlers
 * to run on first display. Much of the behaviour branches on TopLevel, that is, on whether the
 * form is embedded in another form or stands alone.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

using HCollector;
using HCollector.DataSturct;
using HCollector.Controls;
using HCollector.FunctionClass;
using SingleSurveyLib;

using Collector;

using WeifenLuo.WinFormsUI.Docking;

using SurveyLib;
using Survey.Controls;
using SingleSurvey.Controls;
using SingleSurvey.DataStruct;

namespace SingleSurvey
{
    public partial class SurveyMainForm : Survey.BaseForm
    {
        /// <summary>
        /// The state set up before InitializeComponent never references designer controls, because
        /// they do not exist until that call creates them. showAsCode is only stored, near the end.
        /// </summary>
        public SurveyMainForm(bool showAsCode)
        {
            this.layoutPersistor = new LayoutPersistor();
            this.alarms = HiMaxSys.CurrentDisplayConfig.AlarmsParam;

            #region INI
            this.deviceConfig = new OperateDeceiveConfigXML();
            #endregion

            this.IsNorthUp = true;
            this.IsLineUp = true;
            this.FollowBoat = true;
            this.headingType = HeadingType.headingOther;

            // 当前的工程参数设置
            this.currentTask = HiMaxSys.ProjectTask;
            this.ppsInfo = new PPSInfo();
            this.ppsFlag = true;

            #region 输出端口
            this.outPortFormats = new List<OutPortFormat>();
            #endregion

            this.userEventArgs = new Survey.Controls.UserEventArgs();
            // The event-args list starts as an empty array rather than null, so a loop over it
            // before any entries are added sees zero items.
            this.userEventArgsList = new Survey.Controls.UserEventArgs[0];
            this.naviRender = new NaviRender();

            this.timer1 = new System.Windows.Forms.Timer();
            this.timer2 = new System.Windows.Forms.Timer();

            // The handle is manual-reset and created unsignalled. Any thread waiting on it blocks
            // until Set is called, and once set it stays signalled for every waiter until Reset.
            this.waitHandle =
                new EventWaitHandle(false, EventResetMode.ManualReset);

            // Takes a snapshot of the cultures of the thread that constructs the form, which for a
            // WinForms form is normally the UI thread.
            this.threadCulture = Thread.CurrentThread.CurrentCulture;
            this.threadUICulture = Thread.CurrentThread.CurrentUICulture;

            #region 绘图
            this.redrawInterval = 200;
            this.textBuilder = new StringBuilder();

            this.chartLayerList = new List<ChartLayer>();
            this.chartLayerListDefult = new List<ChartLayer>();
            #endregion

            #region 数据存储
            this.yawData = new YawData();
            #endregion

            #region APL
            this.proMapLayerData = new ProMapManager();
            #endregion

            // 单波束测量
            this.IsSingleSurvey = true;

            // 报警窗口的 彈出前的位置紀錄
            this.ownValue = int.MaxValue;

            this.ChildType = 1;
            this.FormBorderStyle = FormBorderStyle.Sizable;

            // InitializeComponent creates the designer controls, so every statement below that
            // touches a toolstrip button or the layer viewer depends on it having run first.
            this.InitializeComponent();

            this.toolStripButtonStop.Enabled = false;
            this.chartLayersViewer.OnRedraw +=
                new ControlLib.LayerViewer.Redraw(FirstView);
            this.toolStripButtonZoomAll.Click +=
                new EventHandler(toolStripButtonZoomAll_Click);

            this.SurveyInfo = new SingleSurveyInfo();
            this.surveyLineManager = new SingleSurveyLineManager();
            this.chartLayersViewer.MouseWheelFrequencyLimit = 50;

            this.SetEvent();

            // The theme button shows the opposite mode's icon and tooltip. In High mode it offers
            // Normal, and in any other mode it offers High.
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.High)
            {
                this.toolStripButtonThemeChange.ToolTipText =
                    Properties.Resources.ThemeNormalTip;
                this.toolStripButtonThemeChange.Image =
                    Properties.Resources.ThemeNormal;
            }
            else
            {
                this.toolStripButtonThemeChange.ToolTipText =
                    Properties.Resources.ThemeHighTip;
                this.toolStripButtonThemeChange.Image =
                    Properties.Resources.ThemeHigh;
            }

            this.isShowAsCode = showAsCode;

            // PerformClickPersist is a dictionary keyed by the persist string (type name) of the
            // window a menu item opens, and Add throws on a duplicate key, so any earlier entry is
            // removed before the current menu item is registered.
            if (this.layoutPersistor.PerformClickPersist.ContainsKey(
                typeof(AlertInfo).ToString()))
            {
                this.layoutPersistor.PerformClickPersist.Remove(
                    typeof(AlertInfo).ToString());
            }

            this.layoutPersistor.PerformClickPersist.Add(
                typeof(AlertInfo).ToString(), toolStripMenuItemAlarm);

            if (this.layoutPersistor.PerformClickPersist.ContainsKey(
                typeof(HCameraFuction.Preview).ToString()))
            {
                this.layoutPersistor.PerformClickPersist.Remove(
                    typeof(HCameraFuction.Preview).ToString());
            }

            // The camera menu item is registered under the camera preview's type name in the same
            // remove-then-add way.
            this.layoutPersistor.PerformClickPersist.Add(
                typeof(HCameraFuction.Preview).ToString(), toolStripMenuItemCamera);
        }

        /// <summary>
        /// WinForms reads this property each time the window handle is created, so the added
        /// extended-style bit 0x200 is also present if the handle is recreated.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;
                createParams.ExStyle |= 0x00000200;
                return createParams;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // In the designer the method returns before base.OnLoad, so neither Load subscribers
            // nor anything below run at design time.
            if (this.DesignMode)
            {
                return;
            }

            base.OnLoad(e);

            #region 數據存儲與設置
            // Tagging is hooked up and the survey info handed on only when the form is hosted inside
            // another form (its container's status panel takes the survey info), not when it is a
            // top-level window, which has no one to take it.
            if (!this.TopLevel)
            {
                ((SingleSurveyInfo)this.SurveyInfo).Tagging += new EventHandler(SurveyInfo_Tagging);
                surveyHandler((SingleSurveyInfo)this.SurveyInfo);
            }
            #endregion

            #region 声纳定位
            // dogHandler is called only for an embedded form, under the same condition as the
            // block above.
            if (!this.TopLevel)
            {
                dogHandler(false);
            }
            #endregion

            this.chartLayersViewer.Refresh();

            #region 采集
            // The worker is a background thread, so it does not keep the process alive once the
            // foreground threads end. It gets the current thread's cultures so its number and text
            // formatting match the form's.
            secondThread = new Thread(new ThreadStart(WatchRecordDongle));
            secondThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            secondThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            secondThread.IsBackground = true;
            secondThread.Start();
            #endregion

            // Only the light software type continues past this point. Every other type ends OnLoad
            // here, after the worker thread has already started.
            if (HiMaxSys.SoftwareType != HiMaxType.LightType)
            {
                return;
            }

            this.toolStripButtonBoat.ToolTipText =
                this.toolStripButtonBoat.ToolTipText + "船在中央_DS.png";
            this.toolStripButtonUp.ToolTipText =
                this.toolStripButtonUp.ToolTipText + "船向上_DS.png";
            this.toolStripButtonZoomIn.ToolTipText =
                this.toolStripButtonZoomIn.ToolTipText + "放大_DS.png";
            this.toolStripButtonZoomOut.ToolTipText =
                this.toolStripButtonZoomOut.ToolTipText + "缩小_DS.png";
            this.toolStripButtonZoomAll.ToolTipText =
                this.toolStripButtonZoomAll.ToolTipText + "推远_DS.png";
        }

        #region 窗体颜色

        /// <summary>
        /// 各个窗体对应的颜色策略
        /// </summary>
        private void ApplyThemeColors()
        {
            // When the image layer is visible, it takes the base layer's transparent colour and is
            // themed on its own; otherwise the whole map viewer's client scheme is switched.
            // Normal mode maps to the night colour mode and High mode to day.
            if (this.chartViewerLayer.Visible)
            {
                this.chartViewerLayer.TransparentColor =
                    this.chartLayersViewer.BaseLayer.TransparentColor;

                // 切换主窗体影像层的配色方案
                if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Normal)
                {
                    this.chartViewerLayer.ColorDisplayMode = ColorMode.night;
                }
                else if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.High)
                {
                    this.chartViewerLayer.ColorDisplayMode = ColorMode.day;
                }
            }
            else
            {
                // 切换地图图层的配色方案
                this.chartLayersViewer.BackColor =
                    HiMaxSys.GetThemeBackColor(
                        HiMaxSys.themestyle);
            }

            #region 状态栏和工具栏
            // The back colour goes on the toolstrip's grandparent container (the host the window
            // is docked in), so the area around the toolbar matches the theme too. A top-level
            // window has no such container.
            if (this.toolStrip1.Parent.Parent != null)
                this.toolStrip1.Parent.Parent.BackColor =
                    HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
            // Only ToolStripButton and ToolStripSplitButton items are recoloured, so separators,
            // labels and other item kinds keep their existing colours.
            foreach (ToolStripItem item in
                this.toolStrip1.Items)
            {
                if (item is ToolStripButton)
                {
                    item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    item.BackColor = HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
                }
                else if (item is ToolStripSplitButton)
                {
                    item.ForeColor =
                        HiMaxSys.themestyle.Text_forecolor;
                    item.BackColor =
                        HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);

                    // 测线工具栏
                    if (item.Name == Properties.Resources.CircleButtonName)
                    {
                        // The split button whose name equals the CircleButtonName resource gets
                        // the circle icon, and every other split button gets circle_h.
                        item.Image = Properties.Resources.circle;
                    }
                    else
                    {
                        item.Image = Properties.Resources.circle_h;
                    }

                    // Each drop-down entry of a split button is themed as well, so the opened menu
                    // matches the toolbar.
                    foreach (ToolStripMenuItem itemChild in
                        ((ToolStripSplitButton)item).DropDownItems)
                    {
                        itemChild.ForeColor =
                            HiMaxSys.themestyle.Text_forecolor;
                        itemChild.BackColor =
                            HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
                    }
                }
            }

            // This runs after the toolbar loop, so while recording the red overrides the theme
            // fore colour just applied to the record button. When not recording, nothing here
            // changes that button.
            if (SurveyInfo.Recording)
            {
                this.toolStripButtonRecord.ForeColor = Color.Red;
            }

            this.statusStrip1.BackColor =
                HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
            foreach (ToolStripItem item in
                this.statusStrip1.Items)
            {
                // Only status labels get the theme colours, and other status strip item kinds are
                // left as they are. The strip itself is coloured just above.
                if (item is ToolStripStatusLabel)
                {
                    item.ForeColor =
                        HiMaxSys.themestyle.Text_forecolor;
                    item.BackColor =
                        HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
                }
            }
            #endregion

            // The loop visits only the form's direct child controls, so controls nested inside
            // them are not recoloured by it.
            foreach (Control item in
                this.Controls)
            {
                item.ForeColor =
                    HiMaxSys.themestyle.Text_forecolor;
                item.BackColor =
                    HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
            }

            // 右键菜单栏
            foreach (ToolStripItem item in
                this.layoutMenu.Items)
            {
                // Only menu items are recoloured, so separators in the context menu keep their
                // default colours.
                if (item is ToolStripMenuItem)
                {
                    item.ForeColor =
                        HiMaxSys.themestyle.Text_forecolor;
                    item.BackColor =
                        HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
                }
            }
        }
        #endregion

        /// <summary>
        /// The method is virtual, so a derived form can replace or extend this startup sequence.
        /// The Shown handlers are subscribed only for a top-level window, and on its first display
        /// they run in subscription order: UpdateSurveyInfo_Applied, then ResetLayers, then
        /// InitIconTheme. All of them run after the survey lines below have been loaded.
        /// </summary>
        protected virtual void SurveyInit()
        {
            if (this.TopLevel)
            {
                this.Shown += new EventHandler(UpdateSurveyInfo_Applied);
            }

            #region 数据加载
            // Survey lines are loaded synchronously, before the layout pass and before any of the
            // Shown handlers can run.
            this.surveyLineManager.Load();
            this.PerformLayout();
            #endregion

            if (this.TopLevel)
            {
                this.Shown += new EventHandler(ResetLayers);
            }

            #region APL Format
            // Both branches redraw the layer from the project map data it was built with, so the
            // number of map files has no effect on the result here.
            if (this.proMapLayer != null)
            {
                if (HiMaxSys.ProjectTask.MapParam.MapFiles.Length == 0)
                {
                    this.proMapLayer.Invalidate();
                }
                else
                {
                    this.proMapLayer.Invalidate();
                }
            }
            #endregion

            if (this.TopLevel)
            {
                this.Shown += new EventHandler(InitIconTheme);
            }
        }
    }
}
