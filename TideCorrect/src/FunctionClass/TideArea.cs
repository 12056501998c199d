/*
 * Represents a tide area as a polygon of PointXY vertices, together with its model, name and tide
 * files. Contain copies the vertices and rejects polygons with fewer than three points. It then
 * closes the ring by repeating the first vertex and asks AreaClip.PtInPolygon whether the point
 * lies inside. Clone copies the field references, so the copy shares the same Area and TideFiles
 * arrays.
 */
using System.Collections.Generic;
using Collector;
using System.Runtime.CompilerServices;

namespace TideCorrect.FunctionClass
{
    /// <summary>
    /// 潮汐区域
    /// </summary>
    public partial class TideArea
    {
        /// <summary>
        /// 潮汐区域的范围
        /// </summary>
        public PointXY[] Area;

        /// <summary>
        /// 潮汐区域采用的模型
        /// </summary>
        public AreaModel Model;

        /// <summary>
        /// 潮汐区域名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 潮位资料
        /// </summary>
        public TideFile[] TideFiles;

        /// <summary>
        /// 判断一个点是否在区域范围内
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contain(PointXY pt)
        {
            // A copy is made so that appending the closing vertex never alters Area itself.
            var points = new List<PointXY>();
            points.AddRange(Area);
            // Two or fewer vertices cannot enclose a region. An empty Area, for example, gives 0
            // and returns false.
            if (CountPoints(points) <= 2)
                return false;
            // A four-corner square becomes five points, with the last equal to the first.
            points.Add(points[0]);
            return IsPointInArea(pt, ToPointArray(points));
        }

        /// <summary>
        /// 创建实例
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TideArea Clone()
        {
            // Area and TideFiles are shared arrays, so editing an element through the clone also
            // changes the original.
            return new TideArea
            {
                Area = Area,
                Model = Model,
                Name = Name,
                TideFiles = TideFiles
            };
        }

        /// <summary>
        /// 初始化潮汐区域类
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TideArea()
        {
            // With empty arrays, Contain on a new instance returns false instead of failing on
            // null.
            Area = new PointXY[0];
            Name = "";
            TideFiles = new TideFile[0];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountPoints(object points)
        { return ((List<PointXY>)points).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToPointArray(object points)
        { return ((List<PointXY>)points).ToArray(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPointInArea(PointXY point, object polygon)
        { return AreaClip.PtInPolygon(point, (PointXY[])polygon); }
    }
}
