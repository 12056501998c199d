/*
 * Bins measured points into a grid of square cells over their extent, and estimates the height at
 * any point by inverse-distance weighting of nearby samples. AddData passes points to the
 * ParentGrid, which holds the extent and BasePoint, and recomputes ChildSize from that extent.
 * CreateChildGrid then builds the ChildGrid array from ChildSize and files each point into its
 * cell. GetInsertData reads ChildGrid, ChildSize and ParentGrid together, so it needs
 * CreateChildGrid to have run after the last AddData, or the cell indices it computes will not
 * match the array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Collector;

namespace ResultView.FunctionClass
{
    public class GridFunction
    {
        private ParentGrid _ParentGrid;
        /// <summary>
        /// Indexed [row, column]: the first index steps north from BasePoint and the second steps
        /// east, each step one ChildSize.
        /// </summary>
        private ChildGrid[,] _ChildGrid;

        /// <summary>
        /// Side of each square cell; it stays 10 until AddData computes one from the extent.
        /// </summary>
        private double _ChildSize;

        public ParentGrid ParentGrid
        {
            get { return _ParentGrid; }
            set { _ParentGrid = value; }
        }

        public ChildGrid[,] ChildGrid
        {
            get { return _ChildGrid; }
            set { _ChildGrid = value; }
        }

        public double ChildSize
        {
            get { return _ChildSize; }
            set { _ChildSize = value; }
        }

        public GridFunction()
        {
            _ParentGrid = new ParentGrid();

            _ChildSize = 10;
        }

        /// <summary>
        /// 측정된 데이터를 추가해준다.
        /// </summary>
        /// <param name="datas">추가할 GridData배열</param>
        public void AddData(GridData[] datas)
        {
            _ParentGrid.AddData(datas);

            // Cell side is chosen so the extent splits into about 400 square cells, floored to a
            // whole number. Example: a 1000 x 400 extent gives sqrt(1000) ≈ 31.6, so the side is
            // 31. An extent under 400 in area keeps the unfloored side, and one with no area (one
            // point, or points on one north or east line) takes a side of 1.
            double side = Math.Sqrt((double)_ParentGrid.Width * _ParentGrid.Height / 400);
            _ChildSize = side >= 1 ? Math.Floor(side) : side > 0 ? side : 1;
        }

        /// <summary>
        /// 지형도 Grid 추가
        /// </summary>
        public void CreateChildGrid()
        {
            int XCelCount, YCelCount;

            int Ymin, Xmin;

            GridData data;

            // When the ParentGrid reports IsNull, nothing is built and any earlier ChildGrid stays
            // as it was.
            if (_ParentGrid.IsNull)
                return;

            PointXY stdPos = _ParentGrid.BasePoint;

            // Ceiling adds a partial cell when the extent is not a whole multiple of the cell
            // size, so the cells cover the whole extent; an extent of no width or height has one.
            XCelCount = Math.Max(1, (int)Math.Ceiling((double)_ParentGrid.Width / _ChildSize));
            YCelCount = Math.Max(1, (int)Math.Ceiling((double)_ParentGrid.Height / _ChildSize));

            ChildGrid cdata;
            // Replaces any earlier array, so cells from a previous call are dropped and every
            // point is filed again below.
            ChildGrid = new ChildGrid[YCelCount, XCelCount];

            for (int i = 0; i < YCelCount; i++)
            {
                for (int j = 0; j < XCelCount; j++)
                {
                    cdata = new ChildGrid();
                    cdata.Width = _ChildSize; // 사이즈 지정
                    cdata.Height = _ChildSize;
                    cdata.BasePoint = new PointXY(stdPos.dNorth + (i * _ChildSize),
                                    stdPos.dEast + (j * _ChildSize));


                    ChildGrid[i, j] = cdata;
                }
            }

            GridData[] dataArray = _ParentGrid.Datas;

            for (int i = 0; i < dataArray.Length; i++)
            {
                data = dataArray[i];

                // Row and column come from the offset to BasePoint divided by the cell side.
                // Example: with BasePoint north 0 and side 31, a north of 62 floors to row 2. A
                // point on the far north or east edge floors to one past the last cell and is
                // clamped into it.
                Ymin = (int)Math.Floor((data.GPoint.dNorth - stdPos.dNorth) / _ChildSize);

                Xmin = (int)Math.Floor((data.GPoint.dEast - stdPos.dEast) / _ChildSize);

                if (Ymin > YCelCount - 1)
                    Ymin = YCelCount - 1;

                if (Xmin > XCelCount - 1)
                    Xmin = XCelCount - 1;

                ChildGrid[Ymin, Xmin].AddData(data);
            }
        }

        /// <summary>
        /// 결과보기 지형도에서 지정한 점의 높이를 구한다.
        /// </summary>
        /// <param name="data">구할 위치</param>
        /// <param name="result">높이가 구해진 GridData</param>
        /// <returns>성공여부</returns>
        public bool GetInsertData(PointXY data, out GridData result)
        {
            int YValue, XValue;

            int NearY, NearX;

            List<GridData> Array;

            List<double[]> distance;
            double total;
            double weightSum;

            #region 지정한 점이 특정 로우이내에 잇는지 확인한다.
            // Points outside the ParentGrid extent are rejected before any cell index is computed.
            if (ParentGrid.Contain(data) == false)
            {
                result = null;
                return false;
            }
            #endregion

            #region Y가격을 구한다.
            // Example: with BasePoint north 0 and ChildSize 31, a query at north 50 gives
            // floor(1.61), which is row 1.
            YValue = (int)Math.Floor((data.dNorth - ParentGrid.BasePoint.dNorth) / ChildSize);
            #endregion

            #region X가격을 구한다.
            XValue = (int)Math.Floor((data.dEast - ParentGrid.BasePoint.dEast) / ChildSize);
            #endregion

            // A point on the far edge floors to one past the last cell; it belongs to the last
            // cell, as in CreateChildGrid.
            if (YValue > ChildGrid.GetLength(0) - 1)
                YValue = ChildGrid.GetLength(0) - 1;

            if (XValue > ChildGrid.GetLength(1) - 1)
                XValue = ChildGrid.GetLength(1) - 1;

            #region 주변셀의 데이터를 모은다.
            NearY = -1;
            NearX = -1;

            // The neighbour row lies on the side of the cell centre where the point falls. None is
            // picked when the point is level with the centre or that side is past the grid edge,
            // which leaves the index at -1. The same rule applies to columns, so a point can draw
            // on up to four cells.
            if (data.dNorth > ChildGrid[YValue, XValue].CenterPoint.dNorth && YValue + 1 < ChildGrid.GetLength(0))
                NearY = YValue + 1;
            else if (data.dNorth < ChildGrid[YValue, XValue].CenterPoint.dNorth)
                NearY = YValue - 1;

            if (data.dEast > ChildGrid[YValue, XValue].CenterPoint.dEast && XValue + 1 < ChildGrid.GetLength(1))
                NearX = XValue + 1;
            else if (data.dEast < ChildGrid[YValue, XValue].CenterPoint.dEast)
                NearX = XValue - 1;

            Array = new List<GridData>();
            Array.AddRange(ChildGrid[YValue, XValue].Datas);

            if (NearY >= 0)
            {
                if (NearY > ChildGrid.GetLength(0) - 1)
                    NearY = ChildGrid.GetLength(0) - 1;

                if (!ChildGrid[NearY, XValue].IsNull)
                    Array.AddRange(ChildGrid[NearY, XValue].Datas);
            }

            if (NearX >= 0)
            {
                if (NearX > ChildGrid.GetLength(1) - 1)
                    NearX = ChildGrid.GetLength(1) - 1;

                if (!ChildGrid[YValue, NearX].IsNull)
                    Array.AddRange(ChildGrid[YValue, NearX].Datas);
            }

            if (NearY >= 0 && NearX >= 0)
            {
                if (!ChildGrid[NearY, NearX].IsNull)
                    Array.AddRange(ChildGrid[NearY, NearX].Datas);
            }
            #endregion

            // Fewer than two samples across the gathered cells gives no estimate.
            if (Array.Count < 2)
            {
                result = null;
                return false;
            }

            result = new GridData();
            result.GPoint = data;

            #region 가중평균거리를 구해본다.

            distance = new List<double[]>();
            foreach (GridData temp in Array)
            {
                // Weight is the inverse of the distance. A sample exactly at the query point gives
                // 1/0, which is positive infinity in double arithmetic and so sorts first.
                double dis = (double)1 / CalDistance(temp.GPoint, data);

                distance.Add(new double[] { dis, temp.Height });
            }

            #region 내림차순 정렬(거리가 작을수록 수가높다.)
            distance.Sort(delegate(double[] x, double[] y) { return -x[0].CompareTo(y[0]); });
            #endregion

            total = 0;
            // A nearest sample closer than 1 unit (weight above 1), including one at distance
            // zero, supplies its height unchanged.
            if (distance[0][0] > 1)
            {
                total = distance[0][1];
            }
            else
            {
                weightSum = 0;
                // Indices 0 through 5 are used, so at most the six nearest samples are averaged.
                // Example: distances 2 and 4 give weights 0.5 and 0.25 with a sum of 0.75, so
                // heights 10 and 16 blend to 10·(2/3) + 16·(1/3) = 12.
                for (int j = 0; j < distance.Count && j <= 5; j++)
                {
                    weightSum += distance[j][0];
                }

                for (int j = 0; j < distance.Count && j <= 5; j++)
                {
                    total += distance[j][0] / weightSum * distance[j][1];
                }
            }

            result.Height = total;
            #endregion

            return true;
        }

        /// <summary>
        /// Euclidean distance in the north-east plane.
        /// </summary>
        private double CalDistance(PointXY p, PointXY p2)
        {
            return Math.Sqrt(Math.Pow(p2.dNorth - p.dNorth, 2)
                    + Math.Pow(p2.dEast - p.dEast, 2));
        }
    }
}
