/*
 * Handles the toolbar buttons that open tool windows (survey lines, layers, navigation, map
 * import, video preview) and the window-layout drop-down menu. The field currentToolForm holds the
 * open survey-line, layers, navigation or map-import window. Clicking the button of the window
 * already open closes it. Clicking a different button first closes the open window through
 * CloseCurrentToolForm, and stops if that returns false. The layout menu is rebuilt from the
 * layout directory on every click. Choosing, resetting or creating a layout updates
 * layoutPersistor and raises LayoutChange, LayoutReset or LayoutSave. The video preview is tracked
 * separately in cameraPreview and is shown docked.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using WeifenLuo.WinFormsUI.Docking;

#region 自定义程序集
using Survey.Controls;
using Survey;
using HCameraFuction;
using HCollector;
using HCollector.DataSturct;
using HCollector.Controls;
using Crom.Controls.Docking;
using HCollector.FunctionClass;
using Collector;
using SingleSurvey.Controls;
using SingleSurveyLib;
#endregion

using swf = System.Windows.Forms;
namespace SingleSurvey
{
    public partial class SurveyMainForm : Survey.BaseForm
    {
        #region 程序集服务对外接口

        #region 界面按钮点击事件
        /// <summary>
        /// 测线按钮点击
        /// </summary>
        protected virtual void toolStripButtonSurveyLine_Click(object sender, EventArgs e)
        {
            SurveyLine[] sls = null;
            // Toggle check: the type must match exactly (GetType() ==), so a subclass of
            // SurveyFilesFrm would not count as the same window.
            if (currentToolForm != null && currentToolForm.GetType() == typeof(SurveyFilesFrm))
            {
                CloseCurrentToolForm();
                return;
            }
            // When CloseCurrentToolForm reports that the open window could not be closed, that
            // window stays and no new one opens.
            if (!CloseCurrentToolForm())
            {
                return;
            }

            // The hard cast throws InvalidCastException if surveyLineManager is any other manager
            // type.
            sls = ((SingleSurveyLineManager)surveyLineManager).SurveyLines;//加上测线，否则导航的测线去掉画布中的
            currentToolForm = new SurveyFilesFrm(sls);
            currentToolForm.Owner = this;

            // The custom button is made visible only when the software runs as SystemManager.
            if (HiMaxSys.SoftwareType == HiMaxType.SystemManager)
            {
                ((SurveyFilesFrm)currentToolForm).buttonCustom.Visible = true;
            }

            // These subscriptions are undone in SurveyFilesFrm_FormClosed, which also clears
            // currentToolForm.
            currentToolForm.FormClosed += new FormClosedEventHandler(SurveyFilesFrm_FormClosed);
            ((SurveyFilesFrm)currentToolForm).LinesVisibleChanged += new EventHandler(SurveyMainForm_LinesVisibleChanged);
            ((SurveyFilesFrm)currentToolForm).SurveyLineGoto += new SurveyFilesFrm.SurveyLineGotoHandler(SurveyFilesFrm_GotoSurveyLineChanged);
            currentToolForm.Show();
        }

        /// <summary>
        /// This handler casts currentToolForm, so it relies on the field still pointing at this
        /// SurveyFilesFrm when it closes. Removing freshly created delegates works because delegate
        /// equality compares target and method.
        /// </summary>
        private void SurveyFilesFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((SurveyFilesFrm)currentToolForm).LinesVisibleChanged -= new EventHandler(SurveyMainForm_LinesVisibleChanged);
            ((SurveyFilesFrm)currentToolForm).SurveyLineGoto -= new SurveyFilesFrm.SurveyLineGotoHandler(SurveyFilesFrm_GotoSurveyLineChanged);
            // Clearing the field lets the next button click create a new window instead of
            // toggling.
            currentToolForm = null;
            // After the survey-line window closes, the chart returns to feature selection and any
            // measurement graphics are cleared.
            this.chartLayersViewer.SwitchOperationMode(Collector.Operation.SelectFeature);
            this.chartLayersViewer.ClearAllMeasureGraphics();
        }

        #region 图层
        /// <summary>
        /// 图层按钮
        /// </summary>
        protected virtual void toolStripButtonLayers_Click(object sender, EventArgs e)
        {
            if (currentToolForm != null && currentToolForm.GetType() == typeof(LayersForm))
            {
                CloseCurrentToolForm();
                return;
            }
            if (!CloseCurrentToolForm())
            {
                return;
            }

            // The layers window gets both layer lists and the viewer, and reports edits back
            // through LayerChanged and LayerVisibleChanged.
            currentToolForm = new LayersForm(chartLayerList, chartLayerListDefult, chartLayersViewer);
            currentToolForm.Owner = this;
            currentToolForm.FormClosed += new FormClosedEventHandler(this.currentToolForm_FormClosed);
            ((LayersForm)currentToolForm).LayerChanged += new EventHandler(SurveyMainForm_LayerChanged);
            ((LayersForm)currentToolForm).LayerVisibleChanged -= new EventHandler(this.SurveyMainForm_LayerVisibleChanged);
            ((LayersForm)currentToolForm).LayerVisibleChanged += new EventHandler(this.SurveyMainForm_LayerVisibleChanged);
            currentToolForm.Show();

            // Unlike the survey-line window, the chart mode is reset here as soon as the layers
            // window opens.
            this.chartLayersViewer.SwitchOperationMode(Collector.Operation.SelectFeature);
            this.chartLayersViewer.ClearAllMeasureGraphics();
        }
        #endregion

        #region 导航

        /// <summary>
        /// 导航
        /// </summary>
        private void toolStripButtonNav_Click(object sender, EventArgs e)
        {
            if (currentToolForm != null && currentToolForm.GetType() == typeof(Survey.Controls.NavigationForm))
            {
                CloseCurrentToolForm();
                return;
            }
            if (!CloseCurrentToolForm())
            {
                return;
            }

            // The shared userEventArgs instance is handed to the navigation window, and state
            // changes come back through NavigationStateChange.
            currentToolForm = new Survey.Controls.NavigationForm(userEventArgs);
            currentToolForm.Owner = this;
            currentToolForm.FormClosed += new FormClosedEventHandler(this.currentToolForm_FormClosed);
            ((Survey.Controls.NavigationForm)currentToolForm).NavigationStateChange += new EventHandler<Survey.Controls.UserEventArgs>(NavigationStateChange);
            currentToolForm.Show();
        }
        #endregion

        #region 视频
        /// <summary>
        /// 视频按钮点击
        /// </summary>
        private void toolStripButtonVideo_Click(object sender, EventArgs e)
        {
            // While a preview exists, further clicks do nothing. Unlike the other buttons, this
            // one does not toggle the window.
            if (cameraPreview != null)
            {
                return;
            }

            this.cameraPreview = new HCameraFuction.Preview();
            cameraPreview.Owner = this;
            cameraPreview.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.cameraPreview.FormClosed += new FormClosedEventHandler(this.cameraPreview_FormClosed);
            // The preview is shown as a docked form instead of being stored in currentToolForm, so
            // it can stay open alongside a tool window.
            ShowDockForm(cameraPreview, e);
        }
        #endregion

        #region 地图导入
        /// <summary>
        ///地图按钮点击
        /// </summary>
        private void toolStripButtonMapImport_Click(object sender, EventArgs e)
        {
            if (currentToolForm != null && currentToolForm.GetType() == typeof(MapImport.MapImportForm))
            {
                CloseCurrentToolForm();
                return;
            }
            if (!CloseCurrentToolForm())
            {
                return;
            }

            MapImport.MapImportForm mapImportForm = new MapImport.MapImportForm();
            currentToolForm = mapImportForm;
            mapImportForm.MaximizeBox = false;
            mapImportForm.MinimizeBox = false;
            mapImportForm.ShowIcon = false;
            mapImportForm.Dock = System.Windows.Forms.DockStyle.Fill;
            currentToolForm.ShowInTaskbar = false;
            currentToolForm.TopMost = false;
            // StartPosition is assigned again a few lines below. The later CenterScreen value is
            // the one in effect when the dialog opens.
            currentToolForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            currentToolForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            currentToolForm.BackColor = System.Drawing.SystemColors.Control;
            currentToolForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            currentToolForm.Font = System.Windows.Forms.Control.DefaultFont;
            currentToolForm.FormClosed += new FormClosedEventHandler(this.currentToolForm_FormClosed);
            // ShowDialog blocks until the import window closes, so MapImortReset runs only
            // afterwards, whatever the dialog result.
            currentToolForm.ShowDialog();

            if (MapImortReset != null)
            {
                MapImortReset();
            }
        }
        #endregion

        /// <summary>
        /// 窗体布局按钮
        /// </summary>
        protected void toolStripButtonWindowsLayout_Click(object sender, EventArgs e)
        {
            // The menu is rebuilt on every click, so layouts added or removed on disk show up
            // without a restart.
            BuildWindowsLayoutMenu(ref windowsLayoutMenu);
            // The x offset is the sum of the widths of the toolbar items before the button. For
            // example, items 40 and 60 wide before it give 100. The menu then opens just below the
            // toolbar at that x.
            int offset = GetToolStripItemOffset(toolStripButtonWindowsLayout);
            windowsLayoutMenu.Show(toolStrip1.PointToScreen(new Point(offset, toolStrip1.Height)));
        }

        private int GetToolStripItemOffset(ToolStripButton button)
        {
            // If the button is not found in toolStrip1.Items, the loop runs to the end and returns
            // the total width of all items.
            int i = 0;
            foreach (ToolStripItem m in toolStrip1.Items)
            {
                if (m == button)
                {
                    break;
                }
                i += m.Width;
            }
            return i;
        }

        /// <summary>
        /// 绘制二级菜单 windowsLayoutMenu
        /// </summary>
        private void BuildWindowsLayoutMenu(ref System.Windows.Forms.ContextMenuStrip ctm)
        {
            // The entries come from LayoutPersistor.GetDirFileList over the layout directory under
            // the layout base dir.
            List<string> dirNames = LayoutPersistor.GetDirFileList(FileOperationService.GetLayoutBaseDir() + Survey.Constants.LayoutDir);

            FillWindowsLayoutMenu(dirNames);
        }

        private void FillWindowsLayoutMenu(List<string> dirNames)
        {
            // Clearing first and re-adding the three fixed items keeps them at the top, above the
            // dynamic layout entries.
            windowsLayoutMenu.Items.Clear();

            windowsLayoutMenu.Items.Add(toolStripMenuItemWindowLayoutSet);
            windowsLayoutMenu.Items.Add(toolStripMenuItemWindowLayoutNew);
            windowsLayoutMenu.Items.Add(toolStripMenuItemWindowLayoutReset);

            // CurDisplay is refreshed from the current display config before its CurrentLayoutName
            // is read, so the check mark reflects the active display.
            layoutPersistor.CurDisplay = HiMaxSys.CurrentDisplayConfig;

            ToolStripMenuItem menuItem;
            string currentLayout = layoutPersistor.CurDisplay.CurrentLayoutName;//当前布局名

            //动态添加布局菜单项
            foreach (String name in dirNames)
            {
                menuItem = new System.Windows.Forms.ToolStripMenuItem();
                menuItem.Name = name;
                menuItem.Font = new System.Drawing.Font(FontDefs.Name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                // The default entry shows a localized caption, but Name keeps the raw entry name,
                // which LayoutMenuItem_Click uses to build the file path.
                if (name == Survey.Constants.DefaultLayoutItemName)//"默认加载项"
                {
                    menuItem.Text = SingleSurvey.Properties.Resources.menDefaultLayoutName;
                }
                else
                {
                    menuItem.Text = name;
                }

                // Only the entry equal to the current layout name gets the check image.
                if (name == currentLayout)//当前布局菜单项显示默认图标
                {
                    menuItem.Image = SingleSurvey.Properties.Resources.successfulcheck;
                }
                menuItem.Click += new System.EventHandler(LayoutMenuItem_Click);

                windowsLayoutMenu.Items.Add(menuItem);
            }
        }

        /// <summary>
        /// This settings window is not stored in currentToolForm, so it does not take part in the
        /// one-tool-window toggling and can be opened repeatedly.
        /// </summary>
        private void toolStripMenuItemWindowLayoutSet_Click(object sender, EventArgs e)
        {
            var lset = new HCollector.Controls.Layout.LayoutSetting();

            lset.LayoutSetCurrent += new Action<string>(LayoutSetting_LayoutSetCurrent);
            lset.LayoutReset += new Action(LayoutSetting_LayoutReset);

            lset.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            lset.StartPosition = FormStartPosition.CenterScreen;

            lset.Owner = this;
            lset.Show();
        }

        private void LayoutSetting_LayoutReset()
        {
            // PerformClick routes the reset through the menu handler, so ResetActionType runs
            // before LayoutReset, just as for a menu click.
            toolStripMenuItemWindowLayoutReset.PerformClick();
        }

        private void toolStripMenuItemWindowLayoutNew_Click(object sender, EventArgs e)
        {
            var lsave = new HCollector.Controls.Layout.LayoutSave();
            lsave.LayoutNew += new Action<string>(LayoutSave_LayoutNew);
            lsave.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            lsave.StartPosition = FormStartPosition.CenterScreen;

            lsave.Owner = this;
            lsave.Show();
        }

        //重置布局
        private void toolStripMenuItemWindowLayoutReset_Click(object sender, EventArgs e)
        {
            ResetActionType();//先置为无效果默认状态，以免在主菜单工具栏重置布局休整到编辑状态

            // Copying the event to a local before the null check avoids a race with unsubscription
            // between the check and the call.
            Action reset = LayoutReset;
            if (reset != null) reset();
        }

        /// <summary>
        /// Unlike the menu reset, this raises LayoutReset without calling ResetActionType first.
        /// </summary>
        public void ResetDefaultLayout()
        {
            Action reset = LayoutReset;
            if (reset != null) reset();
        }

        /// <summary>
        /// 布局子菜单项单击事件
        /// </summary>
        private void LayoutMenuItem_Click(object sender, EventArgs e)
        {
            string name = ((ToolStripMenuItem)sender).Name;
            // Selecting the layout that is already current does nothing.
            if (name == layoutPersistor.CurDisplay.CurrentLayoutName)
            {
                return;
            }

            // The new name is stored before loading. If loading fails, CurrentLayoutName still
            // holds that name while the default layout is restored.
            layoutPersistor.CurDisplay.CurrentLayoutName = name;
            // Path is base dir, layout folder, then name plus extension. For example, name "A"
            // gives <base>/<folder>/A followed by the extension constant.
            string layoutFile = Path.Combine(FileOperationService.GetLayoutBaseDir(), Survey.Constants.LayoutFolderName, layoutPersistor.CurDisplay.CurrentLayoutName + Survey.Constants.LayoutFileExtension);
            ResetActionType();

            if (layoutPersistor.LoadLayout(layoutFile))
            {
                Action<string> action = LayoutChange;
                if (action != null)
                {
                    action(name);
                }
            }
            else
            {
                // On a failed load the default layout is restored first, and then the failure
                // message is shown.
                ResetDefaultLayout();
                MessageBox.Show(LayoutPersistor.LoadFailedMessage);
            }
        }

        private void LayoutSetting_LayoutSetCurrent(string e)
        {
            // Same flow as LayoutMenuItem_Click. The difference is that a failed load here only
            // shows the message and does not restore the default layout.
            if (e == layoutPersistor.CurDisplay.CurrentLayoutName)
            {
                return;
            }

            layoutPersistor.CurDisplay.CurrentLayoutName = e;
            string layoutFile = Path.Combine(FileOperationService.GetLayoutBaseDir(), Survey.Constants.LayoutFolderName, layoutPersistor.CurDisplay.CurrentLayoutName + Survey.Constants.LayoutFileExtension);
            ResetActionType();

            if (layoutPersistor.LoadLayout(layoutFile))
            {
                Action<string> action = LayoutChange;
                if (action != null)
                {
                    action(e);
                }
            }
            else
            {
                MessageBox.Show(LayoutPersistor.LoadFailedMessage);
            }
        }
        #endregion

        #endregion

        #region Function 方法

        private void LayoutSave_LayoutNew(string newLayoutName)
        {
            // Forwards the name entered in LayoutSave to subscribers of LayoutSave. Nothing
            // happens if there are none.
            LayoutSave?.Invoke(newLayoutName);
        }
        #endregion
    }
}
