/*
 * Models rectangular grid cells anchored at a base point, with height along the north axis and
 * width along the east axis, each holding a list of GridData entries. ChildGrid adds entries and
 * clears the IsNull flag as it does.
 */
using System.Collections.Generic;
using System.Linq;
using Collector;

namespace ResultView.FunctionClass
{
    public class ChildGrid : Grid
    {
        public void AddData(GridData data)
        {
            m_Datas.Add(data);
            // IsNull stays true from construction until the first entry is added here.
            m_IsNull = false;
        }
    }

    public class Grid
    {
        protected PointXY m_BasePoint;
        protected double m_Width;
        protected double m_Height;
        protected List<GridData> m_Datas;
        protected bool m_IsNull = true;
        protected PointXY m_CenterPoint;

        public PointXY BasePoint
        {
            get => m_BasePoint;
            set => m_BasePoint = value;
        }

        public double Width
        {
            get => m_Width;
            set => m_Width = value;
        }

        public double Height
        {
            get => m_Height;
            set => m_Height = value;
        }

        /// <summary>
        /// Builds a new array on each read, so changing it leaves the grid's list untouched.
        /// </summary>
        public GridData[] Datas => m_Datas.ToArray();
        public PointXY CenterPoint
        {
            get
            {
                // Recomputed on each read so it follows later BasePoint or size changes; base
                // (10,20) with height 6 and width 4 gives (13,22).
                m_CenterPoint = new PointXY(m_BasePoint.dNorth + m_Height / 2, m_BasePoint.dEast + m_Width / 2);
                return m_CenterPoint;
            }
        }

        /// <summary>
        /// 监测点是否位于当前栅栏中
        /// </summary>
        public bool Contain(PointXY p)
        {
            // All four edges are inclusive: with base (10,20), height 5 and width 4, the point
            // (15,24) counts as inside.
            if (p.dNorth >= m_BasePoint.dNorth)
            {
                if (p.dNorth <= m_BasePoint.dNorth + m_Height)
                {
                    if (p.dEast >= m_BasePoint.dEast)
                    {
                        if (p.dEast <= m_BasePoint.dEast + m_Width)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool IsNull
        {
            get => m_IsNull;
            set => m_IsNull = value;
        }

        public Grid()
        {
            SetDefault();
        }

        private void SetDefault()
        {
            // The list must exist before AddData or Datas runs.
            m_Datas = new List<GridData>();
            m_IsNull = true;
        }
    }

    public class GridData
    {
        public PointXY GPoint;
        public double Height;
        public object Tag;

        public GridData()
        {
        }
    }
}
