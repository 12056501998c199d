/*
 * Builds the map view when the form loads. It adds a plan-line layer and then a grid layer to the
 * chart viewer, loads plan lines with redo and save handling, and flies the view to the current
 * screen center at the current scale. The two theme handlers both reapply the theme, and the
 * refresh one also redraws the viewer.
 */
using System;
using System.Windows.Forms;

using Survey;
using Collector;
using SurveyLib;
using ControlLib;

using QUADATIA.CoordLib;
using HCollector.Controls;
using HCollector.DataSturct;

namespace PlanLine
{
    public partial class PlanLineMainForm : Survey.BaseForm
    {
        private void InitializeForm()
        {
            ApplyThemeOnChange(this);
        }

        private void PlanLineMainForm_Load(object sender, EventArgs e)
        {
            ApplyThemeOnRefresh(this);
            AddClickHandler(toolStripButtonZoomAll, new EventHandler(AreaReset_Click));
            InitToolStripOf(this);
            #region 地图
            PlanLineLayer = new SurveyLib.ProMapLayer(GetMemoryGraph(chartLayersViewer), chartLayersViewer.CoordinateLayer, proMapLayerData);
            chartLayersViewer.AddLayer(PlanLineLayer);
            #endregion
            SetUpPlanLineLayer(this);
            LoadPlanLines(planLineLayerData);
            SetEnableRedo(planLineLayer.PlanManager, true);
            AddSaveHandler(planLineLayer.PlanManager, new EventHandler(PlanManager_SaveEvent));

            SurveyLib.GridLayer gridLayer = new SurveyLib.GridLayer(GetMemoryGraph(chartLayersViewer), chartLayersViewer.CoordinateLayer);
            chartLayersViewer.AddLayer(gridLayer);
            ((Collector.CoordinateLayer)chartLayersViewer.CoordinateLayer).MinScale = 20;

            double azimuth = 0d;
            if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.GridNorth)
            {
                // The offset is converted from degrees to radians, so 180 becomes π. Outside grid
                // north the view keeps zero rotation.
                azimuth = azimuthOffset / 180d * Math.PI;
            }

            Collector.PointXY center = ChartScreenToCoord(chartLayersViewer.CoordinateLayer, GetClientCenter(chartLayersViewer));
            Collector.PointXY target = center;
            // The datum's Lo is in radians; it is converted to degrees here so it can be compared
            // with the center's east value.
            double centralMeridian = GetDatumPar(HiMaxSys.CurrentCoord).PPs.Lo / Math.PI * 180d;
            // The center is pulled back only when it is more than 3 degrees from the meridian. For
            // example, with a meridian of 117 and a center east of 121, the center lies outside
            // 114 to 120, so the target east becomes 117 and north is kept.
            if (center.dEast < centralMeridian - 3d || center.dEast > centralMeridian + 3d)
            {
                target.dEast = centralMeridian;
            }
            FlyViewerTo(chartLayersViewer, target.dNorth, target.dEast, GetLayerScale(chartLayersViewer.CoordinateLayer), azimuth);
        }

        private void ThemeStyle_Changed(object sender, EventArgs e)
        {
            ThemeSet();
        }

        private void ThemeStyle_Refresh(object sender, EventArgs e)
        {
            ThemeSet();
            RefreshViewer(chartLayersViewer);
        }
    }
}
