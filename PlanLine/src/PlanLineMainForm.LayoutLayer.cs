/*
 * Draws the points picked for a plan line and the lines between them, plus a rubber-band line from
 * the last picked point to the mouse, using raw GDI calls on the chart layers' device contexts.
 * Two Tag fields carry shared state: m_LineLayout.Tag holds the List<PointXY> of picked points,
 * and RefChartLayer.Tag holds the latest mouse position written by LineLayoutLayer_MouseMove and
 * read by LineLayoutLayer_CursorRedraw. Mouse clicks go to planDrawform as either a line pick or a
 * point pick. The file also sums a polyline's length, wires the reference-layer redraw in both
 * constructors and applies the toolbar display mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Collector;
using Crom.Controls.Docking;
using Survey;
using Survey.Controls;
using SurveyLib;

namespace PlanLine
{
    /// <summary>
    /// 主窗口类
    /// </summary>
    public partial class PlanLineMainForm : BaseForm
    {
        #region 事件

        /// <summary>
        /// 进行绘制的参考点事件
        /// </summary>
        public event DrawHandler DrawRefEvent
        {
            // Subscribers go straight into the m_DrawHandler delegate.
            add { m_DrawHandler += value; }
            remove { m_DrawHandler -= value; }
        }

        /// <summary>
        /// 选中区域线的事件
        /// </summary>
        public event Action<Line[]> SeletedAreaLineEventHander
        {
            // Subscribers are chained onto the RevisionAction delegate, so invoking RevisionAction
            // reaches them.
            add { RevisionAction += value; }
            remove { RevisionAction -= value; }
        }

        /// <summary>
        /// 绘制已选取的点及其连线
        /// </summary>
        private void PortLayer_Redraw(object sender, EventArgs e)
        {
            // Tag must already hold a List<PointXY>. An empty list draws nothing and leaves
            // NeedRedraw unchanged.
            List<PointXY> portList = (List<PointXY>)m_LineLayout.Tag;
            IntPtr hdc = m_LineLayout.GetHdc();
            if (portList.Count > 1)
            {
                DrawPortMarker(hdc, portList[0]);
                // Each later point gets its marker and a segment back to the previous point, so n
                // points give n markers and n-1 segments; for 3 points that is segments 0-1 and
                // 1-2.
                for (int i = 1; i < portList.Count; i++)
                {
                    DrawPortMarker(hdc, portList[i]);
                    DrawPortLine(hdc, portList[i - 1], portList[i]);
                }
                m_LineLayout.NeedRedraw = false;
            }
            else if (portList.Count == 1)
            {
                DrawPortMarker(hdc, portList[0]);
                m_LineLayout.NeedRedraw = false;
            }
        }

        /// <summary>
        /// 绘制两点之间的连线
        /// </summary>
        private void DrawPortLine(IntPtr hdc, PointXY start, PointXY end)
        {
            ChartLayer dataLayer = chartLayersViewer.DataChartLayer;
            Point startPoint = dataLayer.FromPointXYToImagePos(start);
            Point endPoint = dataLayer.FromPointXYToImagePos(end);
            // Pen style 0 is the GDI solid style, 2 pixels wide; background mode 1 is transparent,
            // so gaps are not filled.
            IntPtr pen = GdiNative.CreatePen(0, 2, ColorTranslator.ToWin32(Color.FromArgb(252, 127, 68)));
            IntPtr oldPen = GdiNative.SelectObject(hdc, pen);
            int oldBkMode = GdiNative.SetBkMode(hdc, 1);
            GdiNative.MoveToEx(hdc, startPoint.X, startPoint.Y, IntPtr.Zero);
            GdiNative.LineTo(hdc, endPoint.X, endPoint.Y);
            // The old mode and pen are put back before DeleteObject, because GDI should not delete
            // a pen while it is still selected into the DC.
            GdiNative.SetBkMode(hdc, oldBkMode);
            GdiNative.SelectObject(hdc, oldPen);
            GdiNative.DeleteObject(pen);
        }

        /// <summary>
        /// 绘制点的标记
        /// </summary>
        private void DrawPortMarker(IntPtr hdc, PointXY pos)
        {
            Point point = chartLayersViewer.DataChartLayer.FromPointXYToImagePos(pos);
            int color = ColorTranslator.ToWin32(Color.FromArgb(252, 127, 68));
            IntPtr pen = GdiNative.CreatePen(0, 1, color);
            IntPtr oldPen = GdiNative.SelectObject(hdc, pen);
            IntPtr brush = GdiNative.CreateSolidBrush(color);
            IntPtr oldBrush = GdiNative.SelectObject(hdc, brush);
            // The box is 5 pixels on each side of the centre. A point at (100,40) fills the box
            // (95,35)-(105,45), giving a 10-pixel dot outlined by the 1-pixel pen.
            GdiNative.Ellipse(hdc, point.X - 5, point.Y - 5, point.X + 5, point.Y + 5);
            GdiNative.SelectObject(hdc, oldPen);
            GdiNative.SelectObject(hdc, oldBrush);
            GdiNative.DeleteObject(pen);
            GdiNative.DeleteObject(brush);
        }

        /// <summary>
        /// Ctrl_DrawContainer_OnMouseMove, 进行参考点绘制事件处理
        /// </summary>
        /// <param name="pos">Pos.</param>
        protected void LineLayoutLayer_MouseMove(PointXY pos)
        {
            if (PlanDrawContainer != null)
            {
                PlanDrawContainer.CurPosition = pos;
            }
            // LineLayoutLayer_CursorRedraw reads this stored position as the rubber-band end.
            chartLayersViewer.RefChartLayer.Tag = pos;
            chartLayersViewer.ChartMouseMove();
        }

        /// <summary>
        /// 增加十字光标绘制
        /// </summary>
        protected void LineLayoutLayer_CursorRedraw()
        {
            // The cursor overlay is drawn only while a PlanDrawForm tool is active.
            if (currentToolForm == null || !(currentToolForm is PlanDrawForm))
                return;

            ChartLayer dataLayer = chartLayersViewer.DataChartLayer;
            ChartLayer refLayer = chartLayersViewer.RefChartLayer;
            // A null Tag means no mouse position has been stored yet.
            if (refLayer.Tag == null)
                return;

            refLayer.NeedRedraw = false;
            PointXY roadPort = (PointXY)refLayer.Tag;
            IntPtr hdc = refLayer.GetHdc();

            // CatchPoint may replace roadPort with a caught point through ref. The line below then
            // ends at that point rather than at the raw mouse position.
            if (CanCatchPort && CatchPoint(dataLayer.FromPointXYToImagePos(roadPort), ref roadPort))
            {
                DrawCatchPoint(hdc, dataLayer.FromPointXYToImagePos(roadPort));
            }

            // The sector base line tool shows only the caught-point marker, with no rubber band.
            if (currentToolForm is SectorBaseLineForm)
                return;

            var porttag = (List<PointXY>)m_LineLayout.Tag;
            // With no picked points there is no start for the rubber band.
            if (porttag.Count <= 0)
                return;

            var portend = dataLayer.FromPointXYToImagePos(porttag[porttag.Count - 1]);
            var point = dataLayer.FromPointXYToImagePos(roadPort);
            // Pen style 1 is the GDI dashed style, which sets the preview apart from the solid
            // committed segments.
            IntPtr pen = GdiNative.CreatePen(1, 1, ColorTranslator.ToWin32(Color.FromArgb(252, 127, 68)));
            IntPtr oldPen = GdiNative.SelectObject(hdc, pen);
            int oldBkMode = GdiNative.SetBkMode(hdc, 1);
            GdiNative.MoveToEx(hdc, portend.X, portend.Y, IntPtr.Zero);
            GdiNative.LineTo(hdc, point.X, point.Y);
            // 区域设置时同时连接起点，形成闭合区域
            if (planDrawform is AreaSetForm && porttag.Count > 1)
            {
                var portstart = dataLayer.FromPointXYToImagePos(porttag[0]);
                GdiNative.MoveToEx(hdc, portstart.X, portstart.Y, IntPtr.Zero);
                GdiNative.LineTo(hdc, point.X, point.Y);
            }
            GdiNative.SetBkMode(hdc, oldBkMode);
            GdiNative.SelectObject(hdc, oldPen);
            GdiNative.DeleteObject(pen);

            // The label measures from the last picked point to the raw position in Tag, not to a
            // caught point.
            DrawDistanceLabel(refLayer.GetHdc(), porttag[porttag.Count - 1], (PointXY)refLayer.Tag);
        }

        /// <summary>
        /// 鼠标点击事件处理
        /// </summary>
        /// <param name="pos">Pos.</param>
        protected void LineLayoutLayer_MouseDown(PointXY pos)
        {
            if (currentToolForm == null || !(currentToolForm is PlanDrawForm))
                return;

            // In line-select mode the click counts only if a common base line is caught near its
            // image position. A miss is ignored.
            if (planDrawform.IsSelectLine)
            {
                BaseLine tmpLonInfo = null;
                Point ptImgPos = chartLayersViewer.DataChartLayer.FromPointXYToImagePos(pos);
                if (planLineLayer.CatchCommmonBaseLine(ptImgPos, ref tmpLonInfo))
                {
                    planDrawform.Controller_HandleLineSelect(tmpLonInfo);
                }
            }
            else
            {
                // Otherwise the map coordinate is passed on as a new point.
                planDrawform.Controller_HandlePointSelect(pos);
            }
        }

        #endregion

        /// <summary>
        /// Gets the dis.
        /// </summary>
        /// <returns>The dis.</returns>
        /// <param name="ptList">Point list.</param>
        private double GetDis(PointXY[] ptList)
        {
            double dis = 0, X, Y;
            // Sums straight-line distances between neighbouring points using dNorth and dEast.
            // (0,0),(3,4),(3,10) gives 5 + 6 = 11. Zero or one point returns 0.
            for (int i = 0; i < ptList.Length - 1; i++)
            {
                X = (ptList[i].dNorth - ptList[i + 1].dNorth) * (ptList[i].dNorth - ptList[i + 1].dNorth);
                Y = (ptList[i].dEast - ptList[i + 1].dEast) * (ptList[i].dEast - ptList[i + 1].dEast);
                dis = dis + Math.Sqrt(X + Y);
            }
            return dis;
        }

        #region 构造函数、初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public PlanLineMainForm()
        {
            // proMapLayerData is created before InitBaseForm runs.
            proMapLayerData = new ProMapManager();

            InitBaseForm();

            ChildType = 2;

            InitializeComponent();

            // Subscribed after InitializeComponent, so chartLayersViewer is in place.
            chartLayersViewer.RefChartLayer.RedrawEvent += RefChartLayer_Redraw;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PlanLineMainForm(SurveyLib.PLineLayer plLayer)
        {
            proMapLayerData = new ProMapManager();

            InitBaseForm();

            ChildType = 2;

            InitializeComponent();

            chartLayersViewer.RefChartLayer.RedrawEvent += RefChartLayer_Redraw;

            // planLineLayer is set only after initialization, so it is unset while
            // InitializeComponent runs.
            planLineLayer = plLayer;
        }

        #endregion

        #region 简单模式

        /// <summary>
        /// The setter stores the mode first, then applies it. The getter only returns the stored
        /// value and never re-applies it.
        /// </summary>
        public DisplayMode IsSimpleMode
        {
            set
            {
                m_Display = value;
                switch (m_Display)
                {
                    // Defualt and any unlisted value both restore the earlier display through
                    // ReplyOldDisplayMode.
                    case DisplayMode.Defualt:
                        ReplyOldDisplayMode();
                        break;
                    case DisplayMode.OnlyIcon:
                        SetToolStripStyle(new Size(23, 22), false); //将按钮设置为图标模式
                        break;
                    case DisplayMode.OnlyText:
                        ReSetFormDisplayItem(true);
                        break;
                    default:
                        ReplyOldDisplayMode();
                        break;
                }
            }
            get
            {
                return m_Display;
            }
        }

        #endregion

        /// <summary>
        /// P/Invoke entry points into gdi32. Every pen and brush created in this file is released
        /// with DeleteObject after the previous object is reselected.
        /// </summary>
        private static class GdiNative
        {
            [DllImport("gdi32.dll")]
            public static extern IntPtr CreatePen(int penStyle, int width, int color);

            [DllImport("gdi32.dll")]
            public static extern IntPtr CreateSolidBrush(int color);

            [DllImport("gdi32.dll")]
            public static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

            [DllImport("gdi32.dll")]
            public static extern bool DeleteObject(IntPtr obj);

            [DllImport("gdi32.dll")]
            public static extern int SetBkMode(IntPtr hdc, int mode);

            [DllImport("gdi32.dll")]
            public static extern bool MoveToEx(IntPtr hdc, int x, int y, IntPtr point);

            [DllImport("gdi32.dll")]
            public static extern bool LineTo(IntPtr hdc, int x, int y);

            [DllImport("gdi32.dll")]
            public static extern bool Ellipse(IntPtr hdc, int left, int top, int right, int bottom);
        }
    }
}
