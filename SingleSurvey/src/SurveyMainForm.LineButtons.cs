/*
 * Handles the main survey form's toolbar events, plan-line navigation and the ship navigation
 * overlay. The current plan line lives in CatchPlanLine. Every handler that changes it copies it
 * to planLineLayer.CatchPlanLine and then refreshes chartLayersViewer. NavigationStateChange
 * stores the latest UserEventArgs and device offsets, and attaches shipLayer_OnDrawShip to
 * shipLayer.RedrawEvent only while navigation is open; that draw handler reads those stored values
 * on every redraw. Survey data and state events are marshalled onto the UI thread, and the north
 * setting drives the chart rotation.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using Crom.Controls.Docking;
using HCollector;
using HCollector.DataSturct;
using Survey;
using Survey.Controls;
using SCollector.FunctionClass;
using SurveyLib;
using PlanLine;
using SingleSurveyLib;
using SingleSurvey;
using SingleSurvey.DataStruct;
using SingleSurvey.Controls;
using HCameraFuction;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 保存换图
        /// <summary>
        /// Updates the cached line's trace state on a worker thread while a modal loading form is
        /// shown. The worker closes that form when it is done.
        /// </summary>
        public void ResetMapImport()
        {
            LoadingForm loadF = new LoadingForm();
            loadF.Text = Properties.Resources.Loading;
            loadF.StartProgress = false;
            loadF.StartPosition = FormStartPosition.CenterScreen;
            Thread th = new Thread(() =>
            {
                //如果是采集状态，则在重置地图后，该线应该也变成采集状态，否则变成未采集状态；
                if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ShowDistCount == true)
                {
                    LinesViewer.CollectLines.ChangeTraceState(CatchPlanLine, SurveyLib.TraceStateType.Collected);
                }
                else
                {
                    LinesViewer.CollectLines.ChangeTraceState(CatchPlanLine, SurveyLib.TraceStateType.NoCollect);
                }
                // BeginInvoke posts Close to the UI thread that owns the form without waiting, so
                // the worker ends at once.
                this.BeginInvoke(new MethodInvoker(loadF.Close));
            });
            // The worker copies the calling thread's priority and background flag.
            th.Priority = Thread.CurrentThread.Priority;
            th.IsBackground = Thread.CurrentThread.IsBackground;
            th.Start();
            // ShowDialog blocks until the loading form is closed; the worker closes it when it
            // ends.
            loadF.ShowDialog();
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// 切换选线模式
        /// </summary>
        private void toolStripButtonSelectLine_Click(object sender, EventArgs e)
        {
            // Flips between only two modes, updating text, image and tooltip to match; any other
            // editMode leaves the button untouched.
            if (editMode == EditMode.Line)
            {
                editMode = EditMode.LineObject;
                toolStripButtonSelectLine.Text = Properties.Resources.SelectObject;
                toolStripButtonSelectLine.Image = Properties.Resources.select_object;
                toolStripButtonSelectLine.ToolTipText = Properties.Resources.SelectObject;
            }
            else if (editMode == EditMode.LineObject)
            {
                editMode = EditMode.Line;
                toolStripButtonSelectLine.Text = Properties.Resources.SelectLine;
                toolStripButtonSelectLine.Image = Properties.Resources.select_line;
                toolStripButtonSelectLine.ToolTipText = Properties.Resources.SelectLine;
            }
        }

        /// <summary>
        /// 计划线删除后，清除缓存的线
        /// </summary>
        private void PlanLineRemoved(SurveyLib.BaseLine line)
        {
            // The cache is cleared only when the removed line contains the cached one. The chart
            // still refreshes whenever any line is cached, even if another line was removed.
            if (CatchPlanLine != null)
            {
                if (CatchPlanLine.Container == line)
                {
                    CatchPlanLine = null;
                    planLineLayer.CatchPlanLine = CatchPlanLine;
                }
                chartLayersViewer.Refresh();
            }
        }

        /// <summary>
        /// 下一条计划线
        /// </summary>
        private void NextLine_Click(object sender, EventArgs e)
        {
            // CatchPlanLine may be null when passed to GetNextLine, and a null result stays null
            // through the cast. The layer's copy is updated before the redraw so both hold the
            // same line.
            CatchPlanLine = (SurveyLib.Line)planLineLayer.PlanManager.GetNextLine(CatchPlanLine);
            planLineLayer.CatchPlanLine = CatchPlanLine;
            chartLayersViewer.Refresh();
        }

        /// <summary>
        /// 反转当前计划线
        /// </summary>
        private void ReverseLine_Click(object sender, EventArgs e)
        {
            if (CatchPlanLine != null)
            {
                // The cached object is reversed in place and handed to the layer again before the
                // redraw.
                CatchPlanLine.Reverse();
                planLineLayer.CatchPlanLine = CatchPlanLine;
                chartLayersViewer.Refresh();
            }
        }

        /// <summary>
        /// 上一条计划线
        /// </summary>
        private void PreviousLine_Click(object sender, EventArgs e)
        {
            CatchPlanLine = (SurveyLib.Line)planLineLayer.PlanManager.GetPreLine(CatchPlanLine);
            planLineLayer.CatchPlanLine = CatchPlanLine;
            chartLayersViewer.Refresh();
        }

        /// <summary>
        /// 网格复选框事件
        /// </summary>
        private void CheckToolStripButtonGridline_CheckedChanged(object sender, EventArgs e)
        {
            // The event can fire before the grid layer exists, so it returns early. All grid
            // settings come from the global display config rather than the button state, and that
            // config must be a SingleDisplayConfig or the casts throw.
            if (gridLayer == null)
            {
                return;
            }
            gridLayer.Visible = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.IsShowGrid;
            gridLayer.CoordType = ((SingleDisplayConfig)HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig).RecordParam.ShowBLHGrid ? GridCoordType.Type_BLH : GridCoordType.Type_XYZ;
            gridLayer.DrawType = ((SingleDisplayConfig)HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig).RecordParam.ShowCrossGrid ? GridDrawType.Type_Cross : GridDrawType.Type_Dot;
            gridLayer.Invalidate();
            chartLayersViewer.UpdateLayers();
        }

        /// <summary>
        /// 当安防信息加载设备事件，加载后弹出安防信息窗体
        /// </summary>
        private void ToolStripMenuItemAlertInfo_Click(object sender, EventArgs e)
        {
            // Opens at most one alert window at a time. It opens only when survey info holds at
            // least one alarm text; closing the window clears the field so it can open again.
            if (alertInfo == null)
            {
                if (SurveyInfo != null && SurveyInfo.AlarmTexts != null && SurveyInfo.AlarmTexts.Length > 0)
                {
                    alertInfo = new AlertInfo(SurveyInfo);
                    alertInfo.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    alertInfo.FormClosed += new FormClosedEventHandler(AlertInfo_FormClosed);
                    ShowDockForm(alertInfo, e);
                }
            }
        }

        /// <summary>
        /// 安防信息窗体关闭事件，将窗体变量设为null
        /// </summary>
        private void AlertInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Shared close handler for the alert window and the camera preview. It clears
            // whichever field refers to the sender.
            if (sender == alertInfo)
            {
                alertInfo = null;
            }
            else if (sender == cameraPreview)
            {
                cameraPreview = null;
            }
        }

        /// <summary>
        /// 测线显示状态改变
        /// </summary>
        protected void SurveyMainForm_LinesVisibleChanged(object sender, EventArgs e)
        {
            if (surveyLineLayer != null)
            {
                surveyLineLayer.Invalidate();
                chartLayersViewer.UpdateLayers();
            }
        }
        #endregion

        #region 几何参数
        /// <summary>
        /// Only the portable system refreshes offsets. It passes the datum string read from
        /// EventWatch to deviceConfig, then picks work config 1 or 2 by getFWClickValue, or zero
        /// offsets otherwise; other systems keep the previous offsets.
        /// </summary>
        protected void NavigationStateChange(object sender, UserEventArgs e)
        {
            if (HCollector.DataSturct.HiMaxSys.SoftwareType == HiMaxType.PortableSys)
            {
                string datumPoint = SCollector.Plug.EventWatch.Singlton.get("RECEIVEALONGERROR") as string;
                deviceConfig.getRecvDatumDatas(datumPoint);
                switch (getFWClickValue())
                {
                    case 1:
                        OffsetY = deviceConfig.cfgWork1.DevicePosy;
                        OffsetX = deviceConfig.cfgWork1.DevicePosx;
                        break;
                    case 2:
                        OffsetY = deviceConfig.cfgWork2.DevicePosy;
                        OffsetX = deviceConfig.cfgWork2.DevicePosx;
                        break;
                    default:
                        OffsetY = 0;
                        OffsetX = 0;
                        break;
                }
            }
            userEventArgs = e;
            // Detaching before re-attaching keeps the draw handler from being subscribed twice. A
            // closed navigation state leaves it detached.
            shipLayer.RedrawEvent -= new EventHandler(shipLayer_OnDrawShip);
            if (userEventArgs.IsOpen)
            {
                shipLayer.RedrawEvent += new EventHandler(shipLayer_OnDrawShip);
            }
        }

        /// <summary>
        /// 绘制船状态
        /// </summary>
        private void shipLayer_OnDrawShip(object sender, EventArgs e)
        {
            Graphics g = null;
            try
            {
                g = Graphics.FromHdc(shipLayer.LayerDC);
                shipHeading = SurveyInfo.Heading.Heading;
                // Heading is in degrees, for example 90 becomes π/2 radians.
                shipHeadingRadians = (shipHeading / 180.0) * Math.PI;
                switch (getFWClickValue())
                {
                    case 1:
                    case 2:
                        // Rotates the device offset by the heading into east and north. For
                        // example, at heading 90 with OffsetX 2 and OffsetY 3, east = 2·0 + 3·1 =
                        // 3 and north = 3·0 − 2·1 = −2. Values other than 0, 1 and 2 keep the
                        // previous offsets.
                        deviceOffsetEast = OffsetX * Math.Cos(shipHeadingRadians) + OffsetY * Math.Sin(shipHeadingRadians);
                        deviceOffsetNorth = OffsetY * Math.Cos(shipHeadingRadians) - OffsetX * Math.Sin(shipHeadingRadians);
                        break;
                    case 0:
                        deviceOffsetEast = 0;
                        deviceOffsetNorth = 0;
                        break;
                }
                Collector.PointXY point = new Collector.PointXY();
                // Latitude and longitude go to plane coordinates so the metric offset can be
                // added, then back to B/L for screen mapping.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(SurveyInfo.Position.Latitude, SurveyInfo.Position.Longitude,
                    ref point.dNorth, ref point.dEast);
                double y = point.dEast + deviceOffsetEast;
                double x = point.dNorth + deviceOffsetNorth;
                Collector.PointXY shipBL = new Collector.PointXY();
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(x, y, ref shipBL.dNorth, ref shipBL.dEast);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                NaviInfo navinfo = new NaviInfo();
                SingleSurvey.DataStruct.NaviRender.BoatHeading = SurveyInfo.Heading.Heading;
                navinfo.shipPostion = chartLayersViewer.CoordinateLayer.CoordToScreen(new Collector.PointXY(shipBL.dNorth, shipBL.dEast));
                // An off-screen ship skips the drawing; the finally block still disposes the
                // Graphics.
                if (!isInChartLayerRenderView(navinfo.shipPostion))
                {
                    return;
                }
                // The navigation target, its radius in screen units, and the ship's distance,
                // azimuth and estimated time are all gathered for one render call.
                navinfo.naviPostion = chartLayersViewer.CoordinateLayer.CoordToScreen(new Collector.PointXY(userEventArgs.NavigationCoord.B, userEventArgs.NavigationCoord.L));
                navinfo.screenR = chartLayersViewer.ScreenR(new Collector.PointXY(userEventArgs.NavigationCoord.B, userEventArgs.NavigationCoord.L), userEventArgs.Radius);
                navinfo.distance = GetDistance(userEventArgs.NavigationCoord.B, userEventArgs.NavigationCoord.L, shipBL.dNorth, shipBL.dEast);
                navinfo.angle = GetAzimuth(shipBL.dNorth, shipBL.dEast, userEventArgs.NavigationCoord.B, userEventArgs.NavigationCoord.L);
                navinfo.time = GetSecond(navinfo.distance);
                naviRender.DrawSingleNavigationArea(g, navinfo, chartLayersViewer.ClientRectangle);
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }
        }

        /// <summary>
        /// Time is distance divided by current speed, truncated to an int, for example 125 / 10
        /// gives 12. A zero or negative speed yields 0 rather than dividing by zero.
        /// </summary>
        int GetSecond(double number)
        {
            int sec = 0;
            if (SurveyInfo.Position.Speed > 0)
            {
                sec = (int)(number / SurveyInfo.Position.Speed);
            }
            else
            {
                sec = 0;
            }
            return sec;
        }

        /// <summary>
        /// The point is in viewer client coordinates, as returned by CoordToScreen, so it is tested
        /// against ClientRectangle.
        /// </summary>
        bool isInChartLayerRenderView(System.Drawing.Point navPoiont)
        {
            return chartLayersViewer.ClientRectangle.Contains(navPoiont);
        }

        /// <summary>
        /// 更新缩放级别
        /// </summary>
        /// <param name="newAR"></param>
        void SetViewRectEx(Collector.AreaRect newAR)
        {
            // Passes the rectangle straight to the viewer, which sets the visible area and so the
            // zoom.
            chartLayersViewer.SetViewRect(newAR);
        }
        #endregion

        #region 系统方法
        private void SurveyInfo_DataUpdated(object sender, EventArgs e)
        {
            // Data updates arrive off the UI thread and are marshalled onto it; like the state
            // handler, updates before the handle exists are dropped.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(RefreshSurveyData));
            }
        }

        private void SurveyInfo_StateChanged(object sender, EventArgs e)
        {
            // Invoke is synchronous, so the thread raising the event waits until
            // RefreshSurveyState has run.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(RefreshSurveyState));
            }
        }

        /// <summary>
        /// 更新图面北向偏转
        /// </summary>
        private void NorthType_Changed(object sender, EventArgs e)
        {
            // Only true north applies a rotation; any other north type resets it to zero. The
            // offset is in degrees, for example 2 becomes about 0.0349 radians.
            double angle = 0;
            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == HCollector.DataSturct.NorthType.TrueNorth)
            {
                angle = azimuthOffset / 180.0 * Math.PI;
            }
            // The viewer layer may not exist yet. The chart rotation is applied regardless, around
            // the current rotate center.
            if (chartViewerLayer != null)
            {
                chartViewerLayer.NorthOffset = angle;
            }
            chartLayersViewer.SetRotate(angle, chartLayersViewer.RotateCenter);
        }
        #endregion
    }
}
