/*
 * Draws the line-stakeout preview on the chart's cursor layer and turns mouse clicks into plan
 * input while a plan tool form is open. On redraw, the cursor position kept in the cursor layer's
 * Tag may snap to a nearby point. A rubber-band line then runs from the last plan point to the
 * cursor; area mode adds a closing line back to the first point. A click either picks a base line
 * near the cursor or appends the clicked coordinate to the plan, depending on the plan form's
 * mode. A helper sums polyline length.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Runtime.CompilerServices;


using Crom.Controls.Docking;
using WeifenLuo.WinFormsUI.Docking;

using Survey;
using Collector;
using SurveyLib;
using DeviceDriver;
using Survey.Controls;
using ControlLib;
using PlanLine;



namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 字段

        /// <summary>
        /// Its Tag holds the List&lt;PointXY&gt; of plan points entered so far; the redraw reads
        /// the last point as the rubber band's anchor.
        /// </summary>
        private ChartLayer LineLayoutLayer;//放样图层

        #endregion

        #region 事件
        public event TrackRecordHandler TrackRecordChanged;
        public event ResetMapImportEventHandler MapImortReset;
        public event Action LayoutReset;
        public event Action<string> LayoutChange;
        public event EventHandler SendDockForm;
        #endregion

        #region 线路放样
        /// <summary>
        /// 线路放样图层绘制
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LineLayoutLayer_CursorRedraw()
        {
            if (currentToolForm == null)
            {
                return;
            }
            if (chartLayersViewer.CursorLayer.Tag == null)
            {
                return;
            }
            chartLayersViewer.CursorLayer.Clear(false);

            PointXY sxy = (PointXY)chartLayersViewer.CursorLayer.Tag; //站心坐标
            IntPtr hdc = chartLayersViewer.CursorLayer.Hdc;

            if (CanCatchPort)
            {
                // CatchPoint gets sxy by ref, so on a catch the lines below start from the snapped
                // coordinate instead of the raw cursor.
                if (CatchPoint(chartLayersViewer.CoordinateLayer.CoordToScreen(sxy), ref sxy))
                {
                    DrawCatchPoint(hdc, chartLayersViewer.CoordinateLayer.CoordToScreen(sxy));
                }
            }

            // Sector base-line mode shows only the catch marker, with no rubber-band lines.
            if (currentToolForm is SectorBaseLineForm)
            {
                return;
            }

            List<PointXY> points = (List<PointXY>)(LineLayoutLayer.Tag);
            if (points.Count <= 0)
            {
                return;
            }

            Point pos = chartLayersViewer.CoordinateLayer.CoordToScreen(points[points.Count - 1]);
            Point p = chartLayersViewer.CoordinateLayer.CoordToScreen(sxy);

            // GDI pen style 1 is a dashed pen, width 1; background mode 1 below is transparent, so
            // gaps in the dashes are not filled.
            int pen = WindowsAPI.GDI.CreatePen(1, 1, WindowsAPI.GDI.RGB(252, 127, 68));
            int oldPen = WindowsAPI.GDI.SelectObject(hdc, pen);
            int oldMode = WindowsAPI.GDI.SetBkMode(hdc, 1);

            //直接draw line
            WindowsAPI.GDI.MoveTo(hdc, pos.X, pos.Y);
            WindowsAPI.GDI.LineTo(hdc, p.X, p.Y);

            // In area mode, a second line from the first point to the cursor previews how the
            // polygon closes; it needs at least two points.
            if (planDrawform is AreaSetForm)
            {
                if (points.Count > 1)
                {
                    Point first_pos = chartLayersViewer.CoordinateLayer.CoordToScreen(points[0]);
                    WindowsAPI.GDI.MoveTo(hdc, first_pos.X, first_pos.Y);
                    WindowsAPI.GDI.LineTo(hdc, p.X, p.Y);
                }
            }

            // The old mode and pen are put back before DeleteObject, because GDI should not delete
            // a pen that is still selected into the device context.
            WindowsAPI.GDI.SetBkMode(hdc, oldMode);
            WindowsAPI.GDI.SelectObject(hdc, oldPen);
            WindowsAPI.GDI.DeleteObject(pen);

            DrawAsisitElement(chartLayersViewer.CursorLayer.Hdc, points[points.Count - 1], (PointXY)chartLayersViewer.CursorLayer.Tag);
        }

        #region 计算放样方案

        /// <summary>
        /// Sums straight-line segment lengths in north/east units; for (0,0),(3,4),(3,10) it
        /// returns 5 + 6 = 11, and fewer than two points give 0.
        /// </summary>
        private double CalculatePlanDistance(PointXY[] points)
        {
            double dis = 0;
            for (int i = 0; i < points.Length; i++)
            {

                // The last index has no following point, so the loop stops there.
                if (i >= (points.Length - 1))
                {
                    break;
                }
                dis += (Math.Sqrt(

                    (points[i].dNorth - points[i + 1].dNorth) * (points[i].dNorth - points[i + 1].dNorth)
                            + (points[i].dEast - points[i + 1].dEast) * (points[i].dEast - points[i + 1].dEast)));
            }
            return dis;
        }
        #endregion
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LineLayoutLayer_MouseDown(PointXY pos)
        {
            if (currentToolForm != null)
            {
                if (currentToolForm is PlanDrawForm)
                {
                    // In base-line mode a click only selects a line; it adds no plan point.
                    if (planDrawform.IsSelectBaseLine)
                    {
                        //线路模式，检查是否被捕捉到了基线
                        BaseLine bbase = null;

                        // Catching is tested in screen pixels, so the clicked coordinate is
                        // converted first.
                        Point ppp = chartLayersViewer.CoordinateLayer.CoordToScreen(pos);
                        // If no base line is caught, the click is ignored.
                        if (this.planLineLayer.CatchCommmonBaseLine(ppp, ref bbase))
                        {
                            planDrawform.SetSelectBaseLine(bbase);
                        }
                    }
                    else
                    {
                        planDrawform.AddPlanPoint(pos);
                    }
                }
            }
        }
    }
}
