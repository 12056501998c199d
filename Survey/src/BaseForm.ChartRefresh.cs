/*
 * Event handlers that redraw the chart or overlay on demand or on timer ticks, and reveal the maps
 * toolbar button. Each redraw sets chartRedrawing or overlayRedrawing, passes SurveyInfo to the
 * drawing method and clears the flag when that call returns. The timer handlers also store the
 * millisecond tick of the last finished redraw.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using ControlLib;
using SurveyLib;
using Collector;
using Mariner;
using WindowsAPI;
namespace Survey
{
    public partial class BaseForm : DockContent
    {
        #region 基础显示框架
        #region 功能显示

        /// <summary>
        /// 刷新海图显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChartRefresh_Click(object sender, EventArgs e)
        {
            // The manual refresh sets the same flag as the timers but leaves lastChartRedrawTick
            // unchanged, so the stored time reflects only timer-driven redraws.
            chartRedrawing = true;
            RefreshChartView(SurveyInfo);
            chartRedrawing = false;
        }

        /// <summary>
        /// 海图显示自动刷新，并记录刷新时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChartTimer_Tick(object sender, EventArgs e)
        {
            chartRedrawing = true;
            RefreshChartView(SurveyInfo);
            // The tick is read after drawing finishes. Environment.TickCount counts milliseconds
            // since system start and wraps to negative after about 24.9 days.
            lastChartRedrawTick = Environment.TickCount;
            chartRedrawing = false;
        }

        /// <summary>
        /// 刷新叠加显示，并记录刷新时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OverlayTimer_Tick(object sender, EventArgs e)
        {
            overlayRedrawing = true;
            UpdateOverlayToScreen(SurveyInfo);
            lastOverlayRedrawTick = Environment.TickCount;
            overlayRedrawing = false;
        }

        /// <summary>
        /// 刷新海图显示，并记录刷新时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChartRefresh_Tick(object sender, EventArgs e)
        {
            // These are the same steps as ChartTimer_Tick.
            chartRedrawing = true;
            RefreshChartView(SurveyInfo);
            lastChartRedrawTick = Environment.TickCount;
            chartRedrawing = false;
        }

        /// <summary>
        /// 海图按钮显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowMapsButton(object sender, EventArgs e)
        {
            // This handler only shows the button and never hides it.
            toolStripButtonMaps.Visible = true;
        }

        #endregion
        #endregion
    }
}
