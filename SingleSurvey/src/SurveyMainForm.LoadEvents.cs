/*
 * Handlers on the survey main form that refresh the theme, heading, layers and toolbar state, load
 * the saved docking layout, and build the chart viewer's layers when the form loads. The load
 * handler creates the projection-map and grid layers, wires layer events, copies the viewer's
 * layers into two lists and then recentres and rotates the chart. Several handlers end by
 * invalidating chartLayersViewer, so changes show only on the next repaint.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Collector;
using HCollector;
using HCollector.DataSturct;
using SCollector.FunctionClass;
using SingleSurveyLib;
using Survey;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using Crom.Controls.Docking;
using HCollector.FunctionClass;
using Survey.Controls;
using QUADATIA.CoordLib;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// Calls myOwn before invalidating, so the repaint that follows uses the updated theme;
        /// RefreshTheme_Changed below does the same.
        /// </summary>
        private void RefreshTheme_Click(object sender, EventArgs e)
        {
            myOwn();
            chartLayersViewer.Invalidate();
        }

        private void RefreshTheme_Changed(object sender, EventArgs e)
        {
            myOwn();
            chartLayersViewer.Invalidate();
        }

        /// <summary>
        /// All four UpdateSurveyInfo handlers do the same thing: pass the current SurveyInfo to
        /// RaiseHeadingChanged, whichever event fired.
        /// </summary>
        private void UpdateSurveyInfo_Click(object sender, EventArgs e)
        {
            RaiseHeadingChanged(SurveyInfo);
        }

        private void UpdateSurveyInfo_Changed(object sender, EventArgs e)
        {
            RaiseHeadingChanged(SurveyInfo);
        }

        private void UpdateSurveyInfo_Applied(object sender, EventArgs e)
        {
            RaiseHeadingChanged(SurveyInfo);
        }

        private void UpdateSurveyInfo_Closed(object sender, EventArgs e)
        {
            RaiseHeadingChanged(SurveyInfo);
        }

        /// <summary>
        /// The null check skips the ship layer's visibility when shipLayer has not been assigned,
        /// while the record button is still enabled.
        /// </summary>
        private void EnableRecord(object sender, EventArgs e)
        {
            toolStripButtonRecord.Enabled = true;

            if (shipLayer != null)
                shipLayer.Visible = true;
        }

        /// <summary>
        /// Forwards to the file save handler with this form as sender and a new, empty EventArgs.
        /// </summary>
        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            ToolStripButtonFileSave_Click(this, new EventArgs());
        }

        /// <summary>
        /// The changed flag makes the viewer map invalidate once, and only when at least one of the
        /// two layers exists; with both null nothing is redrawn.
        /// </summary>
        private void ResetLayers(object sender, EventArgs e)
        {
            bool changed = false;

            if (surveyLineLayer != null)
            {
                InvalidateLayer(surveyLineLayer);
                changed = true;
            }

            if (proMapLayer != null)
            {
                InvalidateLayer(proMapLayer);
                changed = true;
            }

            if (changed)
                InvalidateViewerMap(chartLayersViewer);
        }

        private void InitLayoutEvent()
        {
            // CallSurveyInit always runs; LoadLayout is attached through IcmNTOlXKlI8tPmS73o only
            // when fIAmkuqzI34CuQvaObL returns true.
            CallSurveyInit(this);

            if (fIAmkuqzI34CuQvaObL(this))
                IcmNTOlXKlI8tPmS73o(this, new EventHandler(LoadLayout));
        }

        private void LoadLayout(object sender, EventArgs e)
        {
            // Any exception from device initialisation is swallowed so the layout still loads.
            try
            {
                CallInitDevices(this);
            }
            catch
            {
            }

            // Returns before the persistor's display is set or any layout file is read.
            if (isShowAsCode)
            {
                return;
            }

            SetCurrentDisplay(layoutPersistor, HiMaxSys.CurrentDisplayConfig);

            // The path is the layout base folder, a fixed sub-path, and the current display's
            // layout name with a fixed suffix appended.
            string layoutFileName = (string)CombineLayoutPath(GetLayoutBaseFolder(), YsQADVep6TfJ95nwuhs(642), (string)GetDisplayLayoutName(GetPersistorDisplay(layoutPersistor)) + YsQADVep6TfJ95nwuhs(668));
            // On a failed load the default layout is applied and LayoutShowAsXML is not raised.
            if (!LoadLayoutFile(layoutPersistor, layoutFileName))
            {
                ResetDefaultLayout();
                return;
            }

            if (LayoutShowAsXML != null)
                LayoutShowAsXML();
        }

        private void SurveyMainForm_Load(object sender, EventArgs e)
        {
            CallChartMapInit(this);
            // The data is loaded first because proMapLayerData is passed to the ProMapLayer
            // constructor on the next line.
            proMapLayerData.LoadData();

            //创建动态地图
            proMapLayer = new ProMapLayer(chartLayersViewer.DataProcessHandle, (CoordinateLayer)chartLayersViewer.BaseLayer, proMapLayerData, chartLayersViewer.Layers[0].ChartLayerID + 1);
            chartLayersViewer.AddLayer(proMapLayer);

            //加载layerviewer里的layer
            RecordInit();

            AddLayers();

            //标点功能
            CallMarkToolInit(this);
            LoadMarks(markLayerData);

            //加入测线图层
            planLineLayerData.Load();  //加载测线数据
            ((PLManager)planLineLayer.PlanManager).BaseLineRemove += new Action<BaseLine>(PlanLineRemoved);

            // The grid's layer id is six past the first layer's, the projection map layer's one past
            // it, so the two are not created with the same value.
            gridLayer = new GridLayer(chartLayersViewer.DataProcessHandle, (CoordinateLayer)chartLayersViewer.BaseLayer, chartLayersViewer.Layers[0].ChartLayerID + 6);
            gridLayer.Visible = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.IsShowGrid;

            //设置网格类型
            gridLayer.CoordType = ((SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig).RecordParam.ShowBLHGrid ? GridCoordType.Type_BLH : GridCoordType.Type_XYZ;
            //设置十字架类型
            gridLayer.DrawType = ((SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig).RecordParam.ShowCrossGrid ? GridDrawType.Type_Cross : GridDrawType.Type_Dot;
            //设置网格图层
            chartLayersViewer.AddLayer(gridLayer);

            ((CoordinateLayer)chartLayersViewer.BaseLayer).ScaleChanged += new EventHandler(CoordinateLayer_ScaleChanged);
            chartLayersViewer.CursorLayer.RedrawEvent += new EventHandler(CursorLayer_RedrawEvent);

            ((CoordinateLayer)chartLayersViewer.BaseLayer).MinScale = 20;

            // Runs after the grid layer is added, so both lists include every layer created above.
            foreach (ChartLayer layer in chartLayersViewer.Layers)
            {
                chartLayerList.Add(layer);

                chartLayerListDefult.Add(layer);
            }

            //计算电子海图北方向偏移量
            double rotation = 0;
            // Only true north rotates the chart; azimuthOffset in degrees becomes radians, e.g.
            // 1.5 → 1.5 / 180 × π ≈ 0.0262; otherwise rotation stays 0.
            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
                rotation = azimuthOffset / 180d * Math.PI;

            // PPs.Lo is converted from radians to degrees; if the view's east value lies more than
            // 3 from that central longitude, east is replaced by it, e.g. central 117 and east 121
            // gives 117.
            PointXY p = chartLayersViewer.CenterAbsXY;
            PointXY center = p;

            //获得地图控件高斯投影中央范围
            double centralLongitude = HCollector.DataSturct.HiMaxSys.CurrentCoord.PPs.Lo / Math.PI * 180;

            //如果如果偏移角度大于投影范围
            if (p.dEast < centralLongitude - 3 || p.dEast > centralLongitude + 3)
                center.dEast = centralLongitude;

            // Keeps the base layer's current scale and applies only the new centre and rotation.
            chartLayersViewer.ManualCenterAndScale(center.dNorth, center.dEast, chartLayersViewer.BaseLayer.Scale, rotation);
        }

        private void InitIconTheme(object sender, EventArgs e)
        {
            ApplyThemeColors();
            // Applies the colours now and on each later ThemeChange; every call adds another
            // subscription.
            ThemeChange += new MyOwn(ApplyThemeColors);
        }

        private void chartLayersViewer_Refresh(object sender, EventArgs e)
        {
            chartLayersViewer.Invalidate();
        }
    }
}
