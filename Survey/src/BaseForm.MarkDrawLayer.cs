/*
 * Drives map marking on the chart viewer: a marking panel sets the current mark type and options,
 * and mouse clicks build marks into a temporary display layer whose Tag holds the list of placed
 * marks. Disposing that layer hands the marks to the mark manager, which saves them. The top
 * layer's Tag carries the last mouse position so the cursor preview can be redrawn. The field
 * addMark holds the mark being built, and its runtime class must match markTp because the mouse
 * handlers cast it. A click query adds a highlight layer and a result window, and a few GDI
 * imports draw blue polylines and red hatched polygons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using EncViewer;
using Collector;
using SurveyLib;
using Survey.Controls;
using ControlLib;

namespace Survey
{
    /// <summary>
    /// 地图应用窗体基类
    /// </summary>
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// 用蓝色画笔绘制多条折线
        /// </summary>
        /// <param name="hdc">绘图设备句柄</param>
        /// <param name="lines">折线点集合</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawPolylines(IntPtr hdc, Point[][] lines)
        {
            // Creates a 2-pixel pen whose colour RGB(0, 0, 255) packs blue into the third byte,
            // giving 255 << 16 = 16711680.
            IntPtr pen = GdiNative.CreatePen(0, 2, GdiNative.RGB(0, 0, 255));
            // The previous pen is kept so the device context can be handed back as it was.
            IntPtr oldPen = GdiNative.SelectObject(hdc, pen);
            foreach (Point[] line in lines)
            {
                // Each point array is drawn as its own open polyline, so separate lines are not
                // joined to each other.
                GdiNative.Polyline(hdc, line, line.Length);
            }
            // The pen is deselected before DeleteObject because GDI does not delete an object that
            // is still selected into a device context.
            GdiNative.SelectObject(hdc, oldPen);
            GdiNative.DeleteObject(pen);
        }

        /// <summary>
        /// 用红色网格画刷填充多边形
        /// </summary>
        /// <param name="hdc">绘图设备句柄</param>
        /// <param name="points">多边形顶点</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillHatchPolygon(IntPtr hdc, Point[] points)
        {
            // Stock object 8 becomes the pen and the old pen is kept; stock objects are not
            // created here, which is why only the brush is deleted at the end.
            IntPtr oldPen = GdiNative.SelectObject(hdc, GdiNative.GetStockObject(8));
            // The previous background mode is saved so it can be put back after the fill.
            int oldBkMode = GdiNative.SetBkMode(hdc, 1);
            // Hatch style 5 in red; RGB(255, 0, 0) returns 255.
            IntPtr brush = GdiNative.CreateHatchBrush(5, GdiNative.RGB(255, 0, 0));
            IntPtr oldBrush = GdiNative.SelectObject(hdc, brush);
            // Polygon closes the outline itself, so the points need not repeat the first vertex.
            GdiNative.Polygon(hdc, points, points.Length);
            // Brush, pen and background mode are all restored before the brush is deleted, leaving
            // the device context in its prior state.
            GdiNative.SelectObject(hdc, oldBrush);
            GdiNative.SelectObject(hdc, oldPen);
            GdiNative.SetBkMode(hdc, oldBkMode);
            GdiNative.DeleteObject(brush);
        }

        /// <summary>
        /// 鼠标点击海图时，查询图层海图资料信息，提出信息窗口
        /// </summary>
        /// <param name="pos">点击位置</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void SearchChartMap(Point pos)
        {
            // A new highlight layer is made for each query; its Tag starts null and
            // HighlightLayer_Paint draws into it.
            highlightLayer = (ChartLayer)chartLayersViewer.NewLayer();
            highlightLayer.RedrawEvent += new EventHandler(HighlightLayer_Paint);
            highlightLayer.Tag = null;
            chartLayersViewer.InsertLayer(highlightLayer);
            // The chart features under the click are cast to MapQue[] and passed to the search
            // window.
            MapSearchForm formQue = new MapSearchForm((MapQue[])chartViewerLayer.GetChartByPoint(pos));
            // Choosing a result in the window calls FeatureSelected.
            formQue.QueResultSelectedEvent += FeatureSelected;
            formQue.Owner = chartLayersViewer.GetEncIndexFormByPos(pos);
            // Closing the window calls ClearHighlight, which pairs with the highlight layer
            // inserted above.
            formQue.FormClosed += new FormClosedEventHandler(ClearHighlight);
            // The window is shown by the click position.
            formQue.ShowBalloon(chartLayersViewer.PointToScreen(pos), false);
        }

        /// <summary>
        /// 窗体公共资料初始化
        /// </summary>
        /// <param name="fm">标绘面板</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void MarkForm_Load(MarkForm fm)
        {
            //初始化对象
            markTp = MarkType.Point;
            // Starting in point mode with a new MarkPoint keeps markTp and the class of addMark in
            // agreement, which the mouse handlers need when they cast addMark.
            addMark = new MarkPoint();
            // Point catching starts enabled each time the panel is opened.
            useMarkPointCatch = true;

            //增加标绘面板消息调用
            fm.MarkTypeChanged += new MarkForm.MarkTypeChangedHandler(SetMarkType);
            // Each panel event routes to this form, updating point, line or area settings, running
            // a mark layer operation, or setting the reform flag.
            fm.MarkPointStatusChanged += new MarkForm.MarkPointStatusChangedHandler(setPointMarkPropers);
            fm.MarkLineStatusChanged += new MarkForm.MarkLineStatusChangedHandler(setLineMarkPropers);
            fm.MarkAreaStatusChanged += new MarkForm.MarkAreaStatusChangedHandler(setAreaMarkPropers);
            fm.MarkOperationChanged += new MarkForm.MarkOperationHandler(markLayerOperation);
            fm.MarkLinePointCatchStatusChanged += new MarkForm.MarkLinePointCatchStatusChangedHandler(setReformFlag);
        }

        /// <summary>
        /// 标绘初始化
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void MarkToolInit()
        {
            //加载标绘管理类
            markLayerData = new MarkManager();

            //初始化标绘编辑图层
            MarkToolLayerInit();
        }

        /// <summary>
        /// 图层初始化
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void MarkToolLayerInit()
        {
            //初始化标绘编辑图层
            markLayer = new MarkLayer(
                chartLayersViewer.Handle,
                (CoordinateLayer)chartLayersViewer.FirstLayer,
                markLayerData,
                chartLayersViewer.Layers.Length + 4); //指定专题图图层顺序
            //显示标绘编辑图层
            chartLayersViewer.InsertLayer(markLayer);
        }

        /// <summary>
        /// 新标绘初始化
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MarkForm_Load(object sender, System.EventArgs e)
        {
            //标绘面板已打开时关闭面板
            if (currentToolForm != null && currentToolForm.GetType() == typeof(MarkForm))
            {
                // Opening the panel while it is already shown closes it instead, so the command
                // toggles the panel.
                CloseCurrentToolForm();
                return;
            }
            //关闭其它工具窗口
            if (!CloseCurrentToolForm())
                return;

            // The panel is created only after the previous tool form closed successfully, and it
            // receives the edit layer and the current editMark.
            currentToolForm = new MarkForm(markLayer, editMark);
            //父窗口
            ((MarkForm)currentToolForm).PdaWindow = this;
            //卸载标绘面板事件
            currentToolForm.FormClosed += new FormClosedEventHandler(currentToolForm_FormClosed);
            // Panel events are subscribed right after Show through the MarkForm overload, which
            // also resets markTp to Point and addMark to a new MarkPoint.
            currentToolForm.Show();
            MarkForm_Load((MarkForm)currentToolForm);
        }

        /// <summary>
        /// 重置标绘对象信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void MarkLayer_Reset()
        {
            // When a mark exists it is replaced by the result of Clone and the method returns
            // without looking at markTp; the switch runs only when addMark is null.
            if (addMark != null)
            {
                addMark = (Mark)addMark.Clone();
                return;
            }

            // With no mark, markTp picks the new class; for example markTp Line gives a new
            // MarkLine, while any unlisted value leaves addMark null.
            MarkType ty = markTp;
            switch (ty)
            {
                case MarkType.Point:
                    addMark = new MarkPoint();
                    break;
                case MarkType.Line:
                    addMark = new MarkLine();
                    break;
                case MarkType.Area:
                    addMark = new MarkArea();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 标绘显示图层初始化
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void MarkDrawLayer_Init()
        {
            //释放原有的标绘显示图层
            if (markChartLayer != null)
            {
                // Any earlier display layer is removed and disposed first, so only one exists;
                // marks in its list are dropped here rather than saved.
                chartLayersViewer.DeleteLayer(markChartLayer);
                markChartLayer.Dispose();
                markChartLayer = null;
            }

            //创建标绘的图层
            markChartLayer = (ChartLayer)chartLayersViewer.NewLayer();
            // markDrawLayer_Drawing redraws the marks listed in this layer's Tag.
            markChartLayer.RedrawEvent += new EventHandler(markDrawLayer_Drawing);
            List<Mark> marks = new List<Mark>();
            // The Tag holds the list of placed marks; click handlers add to it and
            // MarkDrawLayer_Dispose reads it back.
            markChartLayer.Tag = marks;
            // addMark is reset before the layer is inserted so it is ready for the first click.
            MarkLayer_Reset();
            this.chartLayersViewer.InsertLayer(markChartLayer);

            //清除鼠标位置
            ((ChartLayer)chartLayersViewer.TopLayer).Tag = null;
        }

        /// <summary>
        /// 标绘显示图层释放
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void MarkDrawLayer_Dispose()
        {
            //释放标绘显示图层
            if (markChartLayer != null)
            {
                // Tag is the list set by MarkDrawLayer_Init; an empty list skips adding and
                // saving, but the layer is still removed below.
                List<Mark> marks = (List<Mark>)markChartLayer.Tag;

                //将已有标绘加入标绘编辑图层
                if (marks.Count > 0)
                {
                    foreach (Mark item in marks)
                    {
                        // Only curve lines are passed to BreakLine before the marks are stored;
                        // points, areas and other lines go in unchanged.
                        if (item is MarkLine)
                        {
                            MarkLine ml = (MarkLine)item;
                            if (ml.LineShape == MarkLineShape.Curve)
                                BreakLine(ref ml);
                        }
                    }
                    // The marks are added to the manager, the edit layer is refreshed to show
                    // them, and the manager saves.
                    markLayer.MarkLayerData.AddNewMarks(marks.ToArray());
                    markLayer.Refresh();
                    markLayer.MarkLayerData.Save();
                }

                chartLayersViewer.DeleteLayer(markChartLayer);
                markChartLayer.Dispose();
                markChartLayer = null;

                //标绘编辑状态清除
                editMark = null;
                // editMark is cleared before the reset, then the top layer's drawing and stored
                // cursor position are cleared so no preview remains.
                MarkLayer_Reset();

                ((ChartLayer)chartLayersViewer.TopLayer).Clear();
                ((ChartLayer)chartLayersViewer.TopLayer).Tag = null;
                chartLayersViewer.RefreshScreen();
            }
        }

        /// <summary>
        /// 标绘显示
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void markDrawLayer_Drawing(object sender, EventArgs e)
        {
            // The list comes from the display layer's Tag, so only marks placed since the last
            // MarkDrawLayer_Init are drawn here.
            List<Mark> needDraws = (List<Mark>)markChartLayer.Tag;
            IntPtr hdc = markChartLayer.GetHdc();
            // With no marks nothing is drawn and the layer is not invalidated.
            if (needDraws.Count <= 0)
                return;
            //重绘已有标绘
            foreach (Mark item in needDraws)
            {
                // Each mark draws itself, given the first layer as its coordinate layer.
                item.Draw(hdc, (CoordinateLayer)chartLayersViewer.FirstLayer);
            }
            markChartLayer.Invalidate(false);
        }

        #region 窗口事件
        /// <summary>
        /// 鼠标点击标绘图层
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void markDrawLayer_MouseDown(PointXY pos)
        {
            // Clicks are ignored until MarkDrawLayer_Init has created the display layer.
            if (markChartLayer == null)
                return;

            MarkType ty = markTp;

            // addMark is cast to the class for markTp; if they disagree the cast throws
            // InvalidCastException, so markTp and addMark must change together.
            switch (ty)                 //切换标绘类型
            {
                case MarkType.Point:
                    MarkPoint markPt = (MarkPoint)addMark;
                    markDrawLayer_MouseDown_Point(pos, markPt);
                    break;
                case MarkType.Area:
                    MarkArea markArea = (MarkArea)addMark;
                    markDrawLayer_MouseDown_Area(pos, markArea);
                    break;
                case MarkType.Line:
                    MarkLine markLine = (MarkLine)addMark;
                    markDrawLayer_MouseDown_Line(pos, markLine);
                    break;
            }

            //重新绘制一次显示层
            markChartLayer.Refresh();
            // The display layer is refreshed before the whole viewer so the new mark shows at
            // once.
            chartLayersViewer.RefreshScreen();
        }

        /// <summary>
        /// 鼠标在标绘图层上移动
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void markDrawLayer_MouseMove(PointXY pos)
        {
            //记录鼠标当前点
            ((ChartLayer)chartLayersViewer.TopLayer).Tag = pos;
            // Only the top layer is refreshed; markDrawLayer_CursorRedraw reads the position
            // stored in its Tag to draw the preview.
            chartLayersViewer.RefreshTopLayer();
        }

        /// <summary>
        /// 鼠标点点击标绘点划点标识
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void markDrawLayer_MouseDown_Point(PointXY pos, MarkPoint markPt)
        {
            //划点标识
            List<Mark> needDraws = (List<Mark>)markChartLayer.Tag;
            // The position is set on the current object and that instance is added to the list;
            // the next line replaces addMark with a clone so a later click does not move the point
            // just placed.
            markPt.Pos = pos;
            needDraws.Add(markPt);
            //重新创建标绘对象
            addMark = (MarkPoint)markPt.Clone();
        }

        #endregion

        /// <summary>
        /// 重绘鼠标当前标绘样式
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void markDrawLayer_CursorRedraw()
        {
            // A null Tag means no mouse position is recorded, as right after init or dispose, so
            // there is no preview to draw.
            if (((ChartLayer)chartLayersViewer.TopLayer).Tag == null)
                return;

            //鼠标当前点
            Collector.PointXY pos = (Collector.PointXY)((ChartLayer)chartLayersViewer.TopLayer).Tag;
            ((ChartLayer)chartLayersViewer.TopLayer).Invalidate(false);

            MarkType ty = markTp;
            switch (ty)
            {
                // Point mode has no preview; area and line modes pass the cursor position to their
                // move handlers.
                case MarkType.Point:
                    break;
                case MarkType.Area:
                    MarkArea markArea = (MarkArea)addMark;
                    markDrawLayer_MouseMove_Area(pos, markArea);
                    break;
                case MarkType.Line:
                    MarkLine markLine = (MarkLine)addMark;
                    markDrawLayer_MouseMove_Line(pos, markLine);
                    break;
            }
        }

        #region 标绘对象的编辑操作
        /// <summary>
        /// 标绘对象编辑操作初始化
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void markDrawLayer_MouseDoubleClick(PointXY pos)
        {
            // A double-click in point mode places a point just like a single click, while area and
            // line modes hand the position to their double-click handlers.
            MarkType ty = markTp;

            switch (ty)
            {
                case MarkType.Point:
                    MarkPoint markPt = (MarkPoint)addMark;
                    markDrawLayer_MouseDown_Point(pos, markPt);
                    break;
                case MarkType.Area:
                    MarkArea markArea = (MarkArea)addMark;
                    markDrawLayer_MouseDoubleClick_Area(pos, markArea);
                    break;
                case MarkType.Line:
                    MarkLine markLine = (MarkLine)addMark;
                    markDrawLayer_MouseDoubleClick_Line(pos, markLine);

                    break;
            }
            //点击结束重画图层
            this.markLayer.Refresh();
            // Unlike a single click, this refreshes the edit layer markLayer rather than the
            // display layer.
            this.chartLayersViewer.RefreshScreen();
        }


        #endregion

        /// <summary>
        /// Imports of the GDI calls used by the two drawing helpers above.
        /// </summary>
        private static class GdiNative
        {
            [DllImport("gdi32.dll")]
            public static extern IntPtr CreatePen(int penStyle, int width, int color);

            [DllImport("gdi32.dll")]
            public static extern IntPtr CreateHatchBrush(int hatchStyle, int color);

            [DllImport("gdi32.dll")]
            public static extern IntPtr GetStockObject(int objectIndex);

            [DllImport("gdi32.dll")]
            public static extern IntPtr SelectObject(IntPtr hdc, IntPtr gdiObject);

            [DllImport("gdi32.dll")]
            public static extern bool DeleteObject(IntPtr gdiObject);

            [DllImport("gdi32.dll")]
            public static extern int SetBkMode(IntPtr hdc, int mode);

            [DllImport("gdi32.dll")]
            public static extern bool Polyline(IntPtr hdc, Point[] points, int count);

            [DllImport("gdi32.dll")]
            public static extern bool Polygon(IntPtr hdc, Point[] points, int count);

            public static int RGB(int r, int g, int b)
            {
                // Packs the channels into an int with red in the low byte, as in COLORREF:
                // RGB(255, 0, 0) = 255 and RGB(0, 0, 255) = 16711680; a channel above 255 would
                // spill into the next one since nothing masks it.
                return r | (g << 8) | (b << 16);
            }
        }
    }
}
