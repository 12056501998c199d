/*
 * Displays a map of tide data in world coordinates (dNorth, dEast) and lets the user pan, zoom,
 * and draw or reshape the outline of one selected tide area. Drawing happens in two layers.
 * Invalidate renders the static content (control-region rectangle, station lines, tide file
 * points, other areas and scale bar) into a cached background bitmap. Refresh lays the selected
 * area's outline over a copy of that background and shows the result as the picture. Mouse
 * handlers either change the view (center point and zoom scale) and then call RefreshLine and
 * Invalidate, or change only the working point list and call Refresh. Edits stay in the working
 * list and are written back to the selected area only when it holds at least three points.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TideCorrect.FunctionClass;
using Collector;
using System.ComponentModel;
using System.IO;

namespace TideCorrect.Controls
{
    public class DrawArea : PictureBox
    {
        /// <summary>
        /// 鼠标坐标位置更改事件
        /// </summary>
        /// <param name="pt">鼠标坐标</param>
        public delegate void MousePosChangedHandle(PointXY pt);
        /// <summary>
        /// 鼠标坐标位置更改事件
        /// </summary>
        public event MousePosChangedHandle MousePosChanged;
        #region 成员变量
        /// <summary>
        /// The area being edited. Invalidate skips it when drawing the other areas, and Refresh
        /// draws it in red from the working copy instead.
        /// </summary>
        private TideArea m_CurrentArea;
        /// <summary>
        /// Current mouse mode. Set it through the property so that leaving a mode commits or
        /// restores the outline.
        /// </summary>
        private MouseOperation m_MouseOperation;

        /// <summary>
        /// Last cursor position in pixels. In DrawArea mode it is the end of the rubber band; in
        /// PanView mode it is the press location used to compute the drag on release. It is reset
        /// to (0,0) on every mode change.
        /// </summary>
        private Point m_OldPosition;

        /// <summary>
        /// Station lines in world coordinates. RefreshLine projects them into m_TidalEstimation for
        /// drawing.
        /// </summary>
        private List<DrawLineStruct> m_OriLineData;
        private DirectoryInfo m_DirInfo;
        private TideArea[] m_TideAreas;
        private FunctionClass.TideFile[] m_TideFiles;
        /// <summary>
        /// Bounds of the control region. It is drawn as a rectangle when not empty, and Init uses
        /// it to set the center and scale.
        /// </summary>
        private AreaRect m_AreaRect;
        /// <summary>
        /// Pixels per world unit. It is only assigned in the constructor and the clamping setter,
        /// so it stays between 0.00001 and 100.
        /// </summary>
        private double m_ZoomScale;
        /// <summary>
        /// World point drawn at the middle of the control. Panning and cursor-anchored zooming move
        /// it.
        /// </summary>
        private PointXY m_CenterPoint;
        /// <summary>
        /// Cached static layer built by Invalidate. This control disposes it whenever it is
        /// replaced or released.
        /// </summary>
        private Bitmap m_Background;
        /// <summary>
        /// Working copy of the selected area's outline in world coordinates. Mouse edits change
        /// only this list until a commit copies it into CurrentArea.Area.
        /// </summary>
        private List<PointXY> m_CurrentPoints;
        /// <summary>
        /// 鼠标移动点。如果大于等于0，则为鼠标移动的点在点集中的索引值
        /// </summary>
        int m_MoveIndex;
        #endregion
        #region 成员属性
        /// <summary>
        /// 设置台站点的数据
        /// </summary>
        public TideArea[] TideAreas
        {
            get
            {
                return m_TideAreas;
            }
            set
            {             
                m_TideAreas = value;
                // Rebuilds the background so the new set of areas is drawn.
                this.Invalidate();
            }
        } 
        /// <summary>
        /// 当前选中的潮区
        /// </summary>
        public TideArea CurrentArea
        {
            get { return m_CurrentArea; }
            set
            {
                // Re-selecting the same area returns early, so the working copy is not reloaded
                // and unsaved edits survive.
                if (value == m_CurrentArea)
                    return;
                TideArea old = m_CurrentArea;
                // An outline with fewer than three points is not written back, so the old area
                // keeps its stored outline.
                if (old != null && m_CurrentPoints.Count > 2)
                {
                    old.Area = m_CurrentPoints.ToArray();
                }
                m_CurrentArea = value;
                // The working list is reloaded from the newly selected area, or left empty when
                // the selection is cleared.
                m_CurrentPoints.Clear();
                if (m_CurrentArea != null)
                {
                    m_CurrentPoints.AddRange(m_CurrentArea.Area);
                }
                // Invalidate redraws the background, where the previously selected area now
                // appears in blue, and then refreshes the overlay.
                this.Invalidate();
            }
        }
        /// <summary>
        /// 当前用户操作状态
        /// </summary>
        public MouseOperation MouseOperation
        {
            get { return m_MouseOperation; }
            set
            {
                if (m_MouseOperation != value)
                {
                    // Leaving a mode commits the edited outline to the current area, again only
                    // when it has at least three points; otherwise the working copy is restored
                    // from the stored outline.
                    if (m_CurrentArea != null)
                    {
                        if (m_CurrentPoints.Count > 2)
                        {
                            m_CurrentArea.Area = m_CurrentPoints.ToArray();
                        }
                        else
                        {
                            m_CurrentPoints.Clear();
                            m_CurrentPoints.AddRange(m_CurrentArea.Area);
                        }
                        
                    }
                    m_MouseOperation = value;
                    // Clearing the drag index stops a vertex from following the cursor after the
                    // switch.
                    m_MoveIndex = -1;
                    m_OldPosition = new Point();
                    if (MouseOperation == MouseOperation.PanView)
                        this.Cursor = Cursors.Hand;
                    else if (MouseOperation == MouseOperation.MovePoint)
                        this.Cursor = Cursors.NoMove2D;
                    else if (MouseOperation == MouseOperation.DrawArea)
                    {
                        // Entering DrawArea empties the working outline so left clicks build a new
                        // one from scratch. The stored Area stays unchanged until a later commit
                        // with at least three points.
                        m_CurrentPoints.Clear();
                        this.Cursor = Cursors.Cross;
                    }
                    else
                        this.Cursor = Cursors.Default;
                    // Only the overlay changes here, so Refresh is enough and the cached
                    // background is kept.
                    this.Refresh();
                }
            }
        }
        /// <summary>
        /// 文件世界（组合数据包）的目录
        /// </summary>
        public DirectoryInfo DirInfo
        {
            get { return m_DirInfo; }
            set { m_DirInfo = value; }
        }
        /// <summary>
        /// 设置需要显示的位置标记线集合
        /// </summary>
        public List<DrawLineStruct> OriLineData
        {
            get { return m_OriLineData; }
            set
            {
                m_OriLineData = value;
                // Projects the lines into screen coordinates now; they appear once Invalidate next
                // rebuilds the background.
                RefreshLine();
            }
        }
        /// <summary>
        /// 地图放大比例
        /// </summary>
        public double ZoomScale
        {
            get { return m_ZoomScale; }
            set
            {
                // Clamps the scale but does not redraw; redrawing is left to the caller. Example:
                // 0.05 × 1.2 = 0.06 passes unchanged, while 90 × 1.2 = 108 is stored as 100.
                m_ZoomScale = value;
                //地图等比放大时最大为100
                if (m_ZoomScale > 100)
                    m_ZoomScale = 100;
                if (m_ZoomScale < 0.00001)
                    m_ZoomScale = 0.00001;
            }
        }
        #endregion
        /// <summary>
        /// 刷新位置标记线
        /// </summary>
        private void RefreshLine()
        {
            // Any exception is swallowed, and the previously projected lines are kept.
            try
            {
                if (m_OriLineData != null)
                {
                    // A new list is built on every call because screen positions depend on scale,
                    // center and control size. This is why zoom, pan and resize call this method
                    // before Invalidate.
                    List<DrawLineStruct> dls = new List<DrawLineStruct>();
                    int i;
                    List<PointF> pts;
                    int j;
                    DrawLineStruct Line;
                    for (i = 0; i < m_OriLineData.Count; i++)
                    {
                        pts = new List<PointF>();
                        // A line without points still gets an entry with an empty array so its
                        // name is kept; Invalidate skips entries with fewer than two points.
                        if (m_OriLineData[i].Line != null)
                        {
                            for (j = 0; j < m_OriLineData[i].Line.Length; j++)
                            {
                                pts.Add((PointF)ToVirtrualPoint(new PointXY(m_OriLineData[i].Line[j].X, m_OriLineData[i].Line[j].Y)));
                            }
                        }
                        Line = new DrawLineStruct();
                        Line.Line = pts.ToArray();
                        Line.Name = m_OriLineData[i].Name;
                        dls.Add(Line);
                    }
                    // The new list is swapped in only after every line has converted, so a failure
                    // part way through leaves the old list in place.
                    m_TidalEstimation = dls;
                }
            }
            catch (Exception ex)
            {
            }
        }
        public DrawArea()
        {
            m_CurrentPoints = new List<PointXY>();
            m_OriLineData = new List<DrawLineStruct>();
            // Starting scale, used until Init fits the view to the control region.
            m_ZoomScale = 0.05;
            m_MoveIndex = -1;
            m_OldPosition = new Point();
            m_TidalEstimation = new List<DrawLineStruct>();
            InitializeComponent();
            this.BackColor = Color.White;
            // Screen positions depend on Width and Height, so a resize re-projects the station
            // lines and rebuilds the background.
            this.ClientSizeChanged += new EventHandler(DrawArea_ClientSizeChanged);
        }
        void DrawArea_ClientSizeChanged(object sender, EventArgs e)
        {
            RefreshLine();
            this.Invalidate();
        }
        #region 函数
        /// <summary>
        /// 初始化地图
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="tides"></param>
        /// <param name="areas"></param>
        public void Init(AreaRect rect, FunctionClass.TideFile[] tides, TideArea[] areas)
        {
            // Only the array references are stored, so later changes to these arrays show on the
            // next redraw.
            m_TideAreas = areas;
            m_TideFiles = tides;
            m_AreaRect = rect;
            // A rectangle with a zero side leaves the scale unchanged, which avoids dividing by
            // zero.
            if (m_AreaRect.Height != 0 && m_AreaRect.Width != 0)
            {
                // Takes the smaller of the vertical and horizontal pixel-per-unit ratios so the
                // whole rectangle fits in both directions. The result still passes through the
                // clamp in the setter.
                this.ZoomScale = Math.Min(this.Height / m_AreaRect.Height, this.Width / m_AreaRect.Width);
            }
            // Centering on the region places it in the middle of the view.
            m_CenterPoint = rect.CenterPoint;
            this.Invalidate();
        }
        /// <summary>
        /// 地图放大操作（中心不变）
        /// </summary>
        public void ZoomInView()
        {
            // Each step multiplies the scale by 1.2 and keeps the center, e.g. 0.05 becomes 0.06.
            ZoomScale = ZoomScale * 1.2;
            RefreshLine();
            this.Invalidate();
        }
        /// <summary>
        /// 地图放大操作
        /// </summary>
        /// <param name="center">放大中心点（视图虚拟坐标）</param>
        public void ZoomInView(Point center)
        {
            // Keeps the world point under the cursor fixed by reading it at the old and new scale
            // and shifting the center by the difference. Example: with Width 800, cursor X 600,
            // scale 0.05 and center east 2000, the cursor maps to east 6000 before and about
            // 5333.33 after at 0.06. The center therefore moves to about 2666.67, and X 600 maps
            // to 6000 again.
            PointXY oldCenter = ToNormalPoint(center);
            ZoomScale = ZoomScale * 1.2;
            PointXY newCenter = ToNormalPoint(center);
            double dNorth = newCenter.dNorth - oldCenter.dNorth;
            double dEast = newCenter.dEast - oldCenter.dEast;

            m_CenterPoint.dNorth = m_CenterPoint.dNorth - dNorth;
            m_CenterPoint.dEast = m_CenterPoint.dEast - dEast;

            RefreshLine();
            this.Invalidate();
        }
        /// <summary>
        /// 地图缩小操作（中心不变）
        /// </summary>
        public void ZoomOutView()
        {
            ZoomScale = ZoomScale / 1.2;
            RefreshLine();
            this.Invalidate();
        }
        /// <summary>
        /// 地图缩小操作
        /// </summary>
        /// <param name="center">缩小中心点（视图虚拟坐标）</param>
        public void ZoomOutView(Point center)
        {
            // Same cursor-anchored shift as ZoomInView(Point), with the scale divided by 1.2, so
            // the center moves the other way.
            PointXY oldCenter = ToNormalPoint(center);
            ZoomScale = ZoomScale / 1.2;
            PointXY newCenter = ToNormalPoint(center);
            double dNorth = newCenter.dNorth - oldCenter.dNorth;
            double dEast = newCenter.dEast - oldCenter.dEast;

            m_CenterPoint.dNorth = m_CenterPoint.dNorth - dNorth;
            m_CenterPoint.dEast = m_CenterPoint.dEast - dEast;

            RefreshLine();
            this.Invalidate();
        }
        /// <summary>
        /// 刷新当前地图
        /// </summary>
        public void Invalidate()
        {
            // A zero-sized control gets no new bitmap, since Bitmap rejects a zero width or
            // height.
            if (this.Width != 0 && this.Height != 0)
            {
                Bitmap bmp = new Bitmap(this.Width, this.Height);
                Graphics g = Graphics.FromImage(bmp);
                try
                {
                    g.FillRectangle(Brushes.White, this.ClientRectangle);
                    using (Font f = new Font("微软雅黑", 8))
                    {
                        //控制区（感潮站）点集
                        if (!m_AreaRect.IsEmpty)
                        {
                            // Four corners of the rectangle in screen coordinates, with the first
                            // repeated at the end so DrawLines closes the outline.
                            Point[] areaPoints = new Point[5];
                            areaPoints[0] = ToVirtrualPoint(new PointXY(m_AreaRect.ToNorth, m_AreaRect.ToWest));
                            areaPoints[1] = ToVirtrualPoint(new PointXY(m_AreaRect.ToNorth, m_AreaRect.ToEast));
                            areaPoints[2] = ToVirtrualPoint(new PointXY(m_AreaRect.ToSouth, m_AreaRect.ToEast));
                            areaPoints[3] = ToVirtrualPoint(new PointXY(m_AreaRect.ToSouth, m_AreaRect.ToWest));
                            areaPoints[4] = areaPoints[0];
                            using (Pen p = new Pen(Color.Black, 2))
                            {
                                try
                                {
                                    // If drawing throws, the method returns early: the finally
                                    // block disposes the Graphics, and the previous background
                                    // stays in place.
                                    g.DrawLines(p, areaPoints);
                                }
                                catch
                                { return; }
                            }
                            g.DrawString("感潮站控制区", f, Brushes.Black, new Point(areaPoints[0].X + 3, areaPoints[0].Y + 3));
                        }
                        using (Pen p = new Pen(Color.Black))
                        {
                            // Station lines from RefreshLine are already in screen coordinates, so
                            // they are drawn without conversion.
                            if (m_TidalEstimation != null)
                            {
                                try
                                {
                                    for (int i = 0; i < m_TidalEstimation.Count; i++)
                                    {
                                        PointF[] ps = m_TidalEstimation[i].Line;
                                        if (ps.Length >= 2)
                                        {
                                            string name = m_TidalEstimation[i].Name;
                                            // A line whose ends are more than 5 pixels apart is
                                            // drawn with its name at both ends. Otherwise,
                                            // including any closed line, it collapses to a
                                            // 10-pixel circle at the first point. For example,
                                            // ends at (100,100) and (103,104) are exactly 5 apart,
                                            // so a circle is drawn.
                                            if (Math.Sqrt(Math.Pow(ps[0].X - ps[ps.Length - 1].X, 2) + Math.Pow(ps[0].Y - ps[ps.Length - 1].Y, 2)) > 5)
                                            {
                                                try
                                                {
                                                    g.DrawLines(p, ps);
                                                }
                                                catch
                                                {
                                                    return;
                                                }
                                                // Only the file name without directory or extension
                                                // is shown as the label.
                                                g.DrawString(Path.GetFileNameWithoutExtension(name), f, Brushes.Black, new PointF(ps[0].X + 3, ps[0].Y + 3));
                                                g.DrawString(Path.GetFileNameWithoutExtension(name), f, Brushes.Black, new PointF(ps[ps.Length - 1].X + 3, ps[ps.Length - 1].Y + 3));
                                            }
                                            else
                                            {
                                                g.DrawEllipse(p, ps[0].X, ps[0].Y, 10, 10);
                                            }
                                        }
                                    }
                                }
                                catch { }
                            }
                            if (m_TideFiles != null)
                            {
                                using (Pen p2 = new Pen(Color.Green))
                                {
                                    for (int i = 0; i < m_TideFiles.Length; i++)
                                    {
                                        // Each station has its own try block so one failing entry
                                        // does not stop the rest from drawing.
                                        try
                                        {
                                            // Each station is marked with a 5-pixel green circle
                                            // whose top-left corner is at the projected point,
                                            // with its name beside it.
                                            Point ps = ToVirtrualPoint(new PointXY(m_TideFiles[i].X, m_TideFiles[i].Y));
                                            g.DrawEllipse(p2, ps.X, ps.Y, 5, 5);
                                            g.DrawString(m_TideFiles[i].StationName, f, Brushes.Green, new Point(ps.X + 3, ps.Y + 3));
                                        }
                                        catch { }
                                    }
                                }
                            }
                            if (m_TideAreas != null)
                            {
                                //绘制感潮河段
                                using (Pen p3 = new Pen(Color.Blue, 1))
                                {
                                    for (int i = 0; i < m_TideAreas.Length; i++)
                                    {
                                        // The selected area is left out here because Refresh draws
                                        // it in red from the working copy, which may differ from
                                        // its stored outline.
                                        if (m_TideAreas[i] == m_CurrentArea)
                                            continue;
                                        List<Point> ps = new List<Point>();
                                        for (int j = 0; j < m_TideAreas[i].Area.Length; j++)
                                        {
                                            ps.Add(ToVirtrualPoint(m_TideAreas[i].Area[j]));
                                        }
                                        // At least two points are needed to draw; the extra
                                        // DrawLine closes the outline from the last point back to
                                        // the first.
                                        if (ps.Count > 1)
                                        {
                                            g.DrawLines(p3, ps.ToArray());
                                            g.DrawLine(p3, ps[0], ps[ps.Count - 1]);
                                            g.DrawString(m_TideAreas[i].Name, f, Brushes.Black, new Point(ps[0].X - 12, ps[0].Y - 12));
                                        }
                                    }
                                }
                            }
                        }
                        // The scale bar is a fixed 30-pixel line labeled with 30 / ZoomScale; at
                        // scale 0.05 it reads 600.00 km.
                        g.DrawString((30 / ZoomScale).ToString("f2") + " km", f, Brushes.Black, new Point(this.Width - 70, this.Height - 35));
                        g.DrawLine(new Pen(Color.Black), new Point(this.Width - 70, this.Height - 20), new Point(this.Width - 40, this.Height - 20));
                    }
                }
                finally
                {
                    g.Dispose();
                }
                // The old background is disposed only after the new one is complete, and then
                // Refresh composes the overlay on top.
                if (m_Background != null)
                {
                    m_Background.Dispose();
                }
                m_Background = bmp;
                this.Refresh();
            }
        }
        /// <summary>
        /// 刷新地图显示
        /// </summary>
        public override void Refresh()
        {
            // Builds a fresh frame on each call from a copy of the background plus the selected
            // area's outline, so the cached background itself is never drawn on.
            Bitmap bmp = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bmp);
            try
            {
                if (m_Background != null)
                    g.DrawImage(m_Background, new Point());
                if (m_CurrentArea != null)
                {
                    List<Point> pts = new List<Point>();
                    for (int i = 0; i < m_CurrentPoints.Count; i++)
                        pts.Add(ToVirtrualPoint(m_CurrentPoints[i]));
                    // In DrawArea mode the outline is left open, and two rubber-band lines join
                    // its last and first points to the cursor to preview how the polygon will
                    // close.
                    if (this.MouseOperation == MouseOperation.DrawArea)
                    {
                        //画潮区域
                        using (Pen p = new Pen(Color.Red, 1))
                        {
                            if (pts.Count > 1)
                            {
                                g.DrawLines(p, pts.ToArray());
                                g.DrawLine(p, pts[pts.Count - 1], m_OldPosition);
                                g.DrawLine(p, pts[0], m_OldPosition);
                            }
                            else if (pts.Count == 1)
                            {
                                // With only one vertex, just the line from it to the cursor is
                                // drawn.
                                g.DrawLine(p, pts[0], m_OldPosition);
                            }
                        }
                    }
                    else if (this.MouseOperation == MouseOperation.MovePoint)
                    {
                        using (Pen p = new Pen(Color.Red, 1))
                        {
                            if (pts.Count > 1)
                            {
                                g.DrawLines(p, pts.ToArray());
                                g.DrawLine(p, pts[0], pts[pts.Count - 1]);
                            }
                        }
                        using (Pen p = new Pen(Color.Black))
                        {
                            // Each vertex gets a 10-pixel handle centered on it, which covers the
                            // area searched by the hit test in OnMouseDown.
                            for (int i = 0; i < pts.Count; i++)
                            {
                                g.DrawRectangle(p, new Rectangle(pts[i].X - 5, pts[i].Y - 5, 10, 10));
                            }
                        }
                        using (Pen p = new Pen(Color.Blue))
                        {
                            // The vertex being dragged has its handle redrawn in blue; -1 means no
                            // vertex is selected.
                            if (m_MoveIndex < pts.Count)
                                if (m_MoveIndex >= 0)
                                    g.DrawRectangle(p, new Rectangle(pts[m_MoveIndex].X - 5, pts[m_MoveIndex].Y - 5, 10, 10));
                        }
                    }
                    else
                    {
                        if (pts.Count > 1)
                        {
                            using (Pen p = new Pen(Color.Red, 1))
                            {
                                g.DrawLines(p, pts.ToArray());
                                g.DrawLine(p, pts[0], pts[pts.Count - 1]);
                            }
                        }
                    }
                    if (pts.Count > 0)
                    {
                        using (Font f2 = new Font("微软雅黑", 8))
                        {
                            g.DrawString(m_CurrentArea.Name, f2, Brushes.Black, new PointF(pts[0].X - 12, pts[0].Y - 12));
                        }
                    }
                }
            }
            finally
            {
                g.Dispose();
            }
            // The previous picture is disposed only after the new one is assigned, so the control
            // never holds a disposed image.
            Image img = this.Image;
            base.Image = bmp;
            if (img != null)
                img.Dispose();
        }
        /// <summary>
        /// 设置当前潮区域范围
        /// </summary>
        /// <param name="points">点集</param>
        public void SetCurrentAreaPoints(PointXY[] points)
        {
            // With fewer than three points, or no selected area, nothing changes.
            if (points.Length > 2 && m_CurrentArea != null)
            {
                m_CurrentPoints.Clear();
                m_CurrentPoints.AddRange(points);
                // Unlike mouse edits, this writes straight to the area's stored outline.
                m_CurrentArea.Area = m_CurrentPoints.ToArray();
                this.Refresh();
            }
        }
        /// <summary>
        /// 清空资源
        /// </summary>
        public void Release()
        {
            // Commits pending edits before the cached background is freed.
            if (m_CurrentPoints.Count > 2)
            {
                if (m_CurrentArea != null)
                {
                    m_CurrentArea.Area = m_CurrentPoints.ToArray();
                }
            }
            if (m_Background != null)
                m_Background.Dispose();
            m_Background = null;
        }
        #endregion
        #region 计算函数
        /// <summary>
        /// 计算点对应在视图界面中的虚拟坐标
        /// </summary>
        /// <param name="a">坐标点</param>
        /// <returns>虚拟坐标</returns>
        private Point ToVirtrualPoint(PointXY a)
        {
            // Screen X grows eastward and Y grows southward, both measured from the control's
            // middle. Example: with an 800×600 control, scale 0.05 and center north 1000, east
            // 2000, the point north 1200, east 2400 maps to (420, 290).
            Point p = new Point();
            p.X = (int)(this.Width / 2 + (a.dEast - m_CenterPoint.dEast) * ZoomScale);
            p.Y = (int)(this.Height / 2 - (a.dNorth - m_CenterPoint.dNorth) * ZoomScale);
            return p;
        }
        /// <summary>
        /// 计算虚拟坐标对应在椭球面中的坐标
        /// </summary>
        /// <param name="a">虚拟坐标</param>
        /// <returns>椭球面坐标</returns>
        private PointXY ToNormalPoint(Point a)
        {
            PointXY p = new PointXY();
            // Inverse of ToVirtrualPoint, returning fractional world coordinates: pixel (420, 290)
            // under the same settings gives north 1200, east 2400. Because ToVirtrualPoint
            // truncates to whole pixels, a round trip can drift by less than 1 / ZoomScale world
            // units.
            p.dNorth = (this.Height / 2 - a.Y) / ZoomScale + m_CenterPoint.dNorth;
            p.dEast = m_CenterPoint.dEast - (this.Width / 2 - a.X) / ZoomScale;
            return p;
        }
        #endregion
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Reports the cursor's world coordinates on every move, whatever the mode.
            if (MousePosChanged != null)
            {
                MousePosChanged(ToNormalPoint(e.Location));
            }
            if (this.MouseOperation == MouseOperation.DrawArea)
            {
                // The rubber band is tracked only once the first vertex exists.
                if (m_CurrentPoints.Count > 0)
                {
                    m_OldPosition = e.Location;
                    this.Refresh();
                }
            }
            else if (m_MouseOperation == MouseOperation.MovePoint)
            {
                // While a vertex is selected it follows the cursor, so the outline updates live
                // during the drag.
                if (m_MoveIndex >= 0 && m_MoveIndex < m_CurrentPoints.Count)
                {
                    m_CurrentPoints[m_MoveIndex] = ToNormalPoint(e.Location);
                    this.Refresh();
                }
            }
            base.OnMouseMove(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.MouseOperation == MouseOperation.DrawArea)
                {
                    // Left clicks add vertices in world coordinates only while an area is
                    // selected. m_OldPosition is set to the click so the rubber band starts with
                    // zero length.
                    if (m_CurrentArea != null)                  //添加节点
                    {
                        m_OldPosition = e.Location;
                        m_CurrentPoints.Add(ToNormalPoint(e.Location));
                        this.Refresh();
                    }
                }
                else if (m_MouseOperation == MouseOperation.MovePoint)
                {
                    // Searches vertices in list order and selects the first one within 4 pixels on
                    // both axes. A click away from every vertex leaves m_MoveIndex at -1.
                    m_MoveIndex = -1;
                    if (CurrentArea != null)
                    {
                        for (int i = 0; i < m_CurrentPoints.Count; i++)
                        {
                            Point p = ToVirtrualPoint(m_CurrentPoints[i]);
                            if (Math.Abs(p.X - e.X) < 5)
                            {
                                if (Math.Abs(p.Y - e.Y) < 5)
                                {
                                    m_MoveIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                    this.Refresh();
                }
                else if (m_MouseOperation == MouseOperation.PanView)
                {
                    // Panning only records the press position here; the view moves once, on
                    // release.
                    m_OldPosition = e.Location;
                }
            }
            else if (e.Button == MouseButtons.Right)            //创建感潮河段
            {
                // A right click finishes editing: an outline of at least three points is saved,
                // otherwise the working copy goes back to the stored outline. The mode then
                // switches to Nothing.
                if (m_CurrentArea != null)
                {
                    if (this.m_CurrentPoints.Count > 2)
                    {
                        m_CurrentArea.Area = m_CurrentPoints.ToArray();
                    }
                    else
                    {
                        m_CurrentPoints.Clear();
                        m_CurrentPoints.AddRange(m_CurrentArea.Area);
                    }
                }
                this.MouseOperation = MouseOperation.Nothing;
            }
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (MouseOperation == MouseOperation.MovePoint)
            {
                if (m_MoveIndex >= 0 && m_MoveIndex < m_CurrentPoints.Count)
                {
                    // The final position is taken from the release point, and the selection is
                    // cleared so later moves no longer drag the vertex.
                    m_CurrentPoints[m_MoveIndex] = ToNormalPoint(e.Location);
                    m_MoveIndex = -1;
                    this.Refresh();
                }
            }
            else if (MouseOperation == MouseOperation.PanView)
            {
                Point newPos = e.Location;
                // The map moves with the drag. For example, at scale 0.05 a drag 20 pixels right
                // and 10 down moves the center 400 units west and 200 north.
                int dX = newPos.X - m_OldPosition.X;
                int dY = newPos.Y - m_OldPosition.Y;
                m_CenterPoint.dNorth = m_CenterPoint.dNorth + dY / ZoomScale;
                m_CenterPoint.dEast = m_CenterPoint.dEast - dX / ZoomScale;

                RefreshLine();
                this.Invalidate();
            }
            base.OnMouseUp(e);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            // Taking focus on entry lets the control receive wheel events, which WinForms sends to
            // the focused control.
            this.Focus();
            base.OnMouseEnter(e);
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Any positive delta zooms in one 1.2 step around the cursor whatever its size, any
            // negative delta zooms out one step, and zero does nothing.
            if (e.Delta > 0)
            {
                ZoomInView(e.Location);

            }
            if(e.Delta<0)
            {
                ZoomOutView(e.Location);
            }
            base.OnMouseWheel(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components;
        /// <summary>
        /// Station lines from m_OriLineData projected into screen coordinates by RefreshLine. They
        /// stay valid only for the scale, center and control size at the time they were built.
        /// </summary>
        List<DrawLineStruct> m_TidalEstimation;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
