/*
 * Implements a chart layer that draws marks and lets the mouse pick them. All marks come from the
 * shared MarkManager, and every hit test first turns map coordinates into screen pixels through
 * the CoordinateLayer. CatchMark picks one mark by a type priority, and SelectMark also raises
 * MarkSelected. Invalidate redraws every mark under the layer's DC lock and skips crowded point
 * marks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using SurveyLib.Properties;

namespace SurveyLib
{
    /// <summary>A mark was caught with the mouse.</summary>
    public delegate void MarkSelectedHandler(Mark mark);

    /// <summary>A point mark that the layer catches before any other mark under the mouse.</summary>
    public class MarkCenter : MarkPoint
    {
    }

    public partial class MarkLayer : ChartLayer
    {
        /// <summary>
        /// Every screen conversion and every Mark hit test or draw call in this layer uses this
        /// coordinate layer.
        /// </summary>
        private CoordinateLayer m_CoordinateLayer;
        private MarkManager m_MarkManager;

        /// <summary>
        /// Uses layer id 0.
        /// </summary>
        public MarkLayer(IntPtr hdc, CoordinateLayer coordinateLayer, MarkManager markManager)
            : this(hdc, coordinateLayer, markManager, 0)
        {
        }

        public MarkLayer(IntPtr hdc, CoordinateLayer coordinateLayer, MarkManager markManager, int idLayer)
            : base(hdc, coordinateLayer, idLayer)
        {
            m_CoordinateLayer = coordinateLayer;
            m_MarkManager = markManager;
        }

        public event MarkSelectedHandler MarkSelected = null;       //マーカ選択イベント

        public MarkManager MarkLayerData
        {
            get { return m_MarkManager; }
        }

        public override string LayerName
        {
            get { return Resources.MarkLayerName; }
        }

        /// <summary>
        /// Returns an empty AreaRect when there are no marks. Otherwise the bounds start from the
        /// first mark's rect and are widened by every mark's rect, so the first mark is visited
        /// twice.
        /// </summary>
        public AreaRect GetAreaRect()
        {
            Mark[] marks = m_MarkManager.Marks;

            if (marks.Length == 0)
                return new AreaRect();

            AreaRect rect = marks[0].GetAreaRect(m_CoordinateLayer);

            for (int i = 0; i < marks.Length; i++)
            {
                AreaRect area = marks[i].GetAreaRect(m_CoordinateLayer);

                if (rect.ToWest > area.ToWest)
                    rect.ToWest = area.ToWest;

                if (rect.ToSouth > area.ToSouth)
                    rect.ToSouth = area.ToSouth;

                if (rect.ToEast < area.ToEast)
                    rect.ToEast = area.ToEast;

                if (rect.ToNorth < area.ToNorth)
                    rect.ToNorth = area.ToNorth;
            }

            return rect;
        }

        /// <summary>
        /// MarkSelected is raised only when a mark was caught. The caught mark is returned either
        /// way.
        /// </summary>
        public Mark SelectMark(PointXY pos)
        {
            Mark mark = CatchMark(pos);

            if (mark != null && MarkSelected != null)
            {
                MarkSelected(mark);
            }

            return mark;
        }

        /// <summary>
        /// Only marks of exactly MarkPoint, MarkLine or MarkCenter type can win. Later loops
        /// overwrite earlier ones, so a MarkCenter beats a MarkLine, which beats a MarkPoint. For
        /// example, with a point and a line both under the mouse, the line is returned. Only the
        /// winner gets IsSeleted set, and the flags of other marks are left as they are.
        /// </summary>
        public Mark CatchMark(PointXY pos)
        {
            Mark nextmark = null;
            Point pt = m_CoordinateLayer.CoordToScreen(pos);
            List<Mark> list = new List<Mark>();
            Mark[] marks = m_MarkManager.Marks;

            for (int i = 0; i < marks.Length; i++)
            {
                Mark mark = marks[i];

                if (mark.Select(pt, m_CoordinateLayer))
                {
                    list.Add(mark);
                }
            }

            if (list.Count > 0)
            {
                foreach (Mark mark in list)
                {
                    if (mark.GetType() == typeof(MarkPoint))
                    {
                        nextmark = mark;
                        break;
                    }
                }
                foreach (Mark mark in list)
                {
                    if (mark.GetType() == typeof(MarkLine))
                    {
                        nextmark = mark;
                        break;
                    }
                }
                foreach (Mark mark in list)
                {
                    if (mark.GetType() == typeof(MarkCenter))
                    {
                        nextmark = mark;
                        break;
                    }
                }
            }

            if (nextmark != null)
                nextmark.IsSeleted = true;

            return nextmark;
        }

        public Mark[] CatchMarks(PointXY point1, PointXY point2)
        {
            Point p1 = m_CoordinateLayer.CoordToScreen(point1);
            Point p2 = m_CoordinateLayer.CoordToScreen(point2);
            // Puts the corners in order so the width and height are never negative. For example,
            // p1 (30,50) and p2 (10,20) give x 10, y 20, width 20, height 30.
            Rectangle rect = new Rectangle(p1.X < p2.X ? p1.X : p2.X,
                                            p1.Y < p2.Y ? p1.Y : p2.Y,
                                            Math.Abs(p2.X - p1.X),
                                            Math.Abs(p2.Y - p1.Y));

            return CatchMarks(rect);
        }

        public Mark[] CatchMarks(Rectangle rect)
        {
            List<Mark> list = new List<Mark>();
            Mark[] marks = m_MarkManager.Marks;

            for (int i = 0; i < marks.Length; i++)
            {
                Mark mark = marks[i];

                if (mark.Select(rect, m_CoordinateLayer))
                {
                    list.Add(mark);
                }
            }

            if (list.Count > 0)
                return list.ToArray();

            // Returns an empty array rather than null when nothing is inside the rectangle.
            return new Mark[0];
        }

        /// <summary>
        /// The search box is 20 by 20 pixels, centred on the screen point. Only exact MarkLine
        /// marks are tried, in order. The first one that catches an end point returns true, and pos
        /// may have been changed through ref.
        /// </summary>
        public bool CatchEndPoint(ref PointXY pos)
        {
            Point pt = m_CoordinateLayer.CoordToScreen(pos);
            Rectangle rect = new Rectangle(pt.X - 10, pt.Y - 10, 20, 20);
            Mark[] marks = m_MarkManager.Marks;

            for (int i = 0; i < marks.Length; i++)
            {
                Mark mark = marks[i];

                if (mark.GetType() == typeof(MarkLine) &&
                    ((MarkLine)mark).CatchEndPoint(ref pos, rect, m_CoordinateLayer))
                    return true;
            }

            return false;
        }

        public override void Invalidate()
        {
            // The lock keeps the base clear and every draw on LayerDC together as one step.
            lock (LayerDCLock)
            {
                base.Invalidate();

                Point pt = new Point();
                bool is_on = false;

                Mark[] marks = m_MarkManager.Marks;

                for (int i = 0; i < marks.Length; i++)
                {
                    Mark mark = marks[i];

                    // Each exact MarkPoint is compared only with the last point drawn. It is
                    // skipped when it lies within 20 pixels of it on both axes. For example, with
                    // the last point at (100,100), a point at (115,90) is skipped, while one at
                    // (125,100) is drawn and becomes the new reference.
                    if (mark.GetType() == typeof(MarkPoint))
                    {
                        Point ptemp = m_CoordinateLayer.CoordToScreen(((MarkPoint)mark).Position);

                        if (is_on)
                        {
                            if (Math.Abs(ptemp.X - pt.X) < 20 &&
                                Math.Abs(ptemp.Y - pt.Y) < 20)
                                continue;
                        }
                        else
                        {
                            is_on = true;
                        }

                        pt = ptemp;
                    }

                    mark.Draw(this.LayerDC, m_CoordinateLayer);

                    // IsNull is cleared only when at least one drawn mark is shown. Skipped points
                    // do not count.
                    if (mark.IsShown)
                        IsNull = false;
                }
            }
        }
    }
}
