/*
 * Holds one B-spline entity read from a DXF file, adding a flag, point counts, fitting and control
 * points, and end tangents to the DXFLayer base. The point lists stay private and are exposed as
 * arrays, so each get returns a fresh copy and each set replaces the whole list. The count
 * properties are set on their own and are not derived from these lists.
 */
#region Using

using System.Collections.Generic;

#endregion

namespace DXFReader
{
    /// <summary>
    /// 表示B样条曲线类
    /// </summary>
    public class DXFSpline : DXFLayer
    {
        /// <summary>
        /// Backing store for FittingPoints; changing an array returned by the getter does not
        /// change this list.
        /// </summary>
        private List<PointD> m_FittingPoints;
        /// <summary>
        /// Backing store for ControlPoints, filled only through that property's setter.
        /// </summary>
        private List<PointD> m_ControlPoints;

        #region 属性

        /// <summary>
        /// 标志符,复合码：其值为70表示B样条曲线类型
        /// </summary>
        public int Flag { get; set; }

        /// <summary>
        /// 拟合点的个数，复合码：其值为74
        /// </summary>
        public int FittingPointCount { get; set; }

        /// <summary>
        /// 拟合点坐标，复合码：其值为11
        /// </summary>
        public PointD[] FittingPoints { get { return this.m_FittingPoints.ToArray(); } set { this.m_FittingPoints = new List<PointD>(); this.m_FittingPoints.AddRange(value); } }

        /// <summary>
        /// 控制点的个数，复合码：其值为73
        /// </summary>
        public int ControlPointCount { get; set; }

        /// <summary>
        /// 控制点的坐标,,复合码：其值为10
        /// </summary>
        public PointD[] ControlPoints { get { return this.m_ControlPoints.ToArray(); } set { this.m_ControlPoints = new List<PointD>(); this.m_ControlPoints.AddRange(value); } }

        /// <summary>
        /// 曲线起始点的切向量，DXF文件没有赋值，建议不要引用该属性
        /// </summary>
        public PointD StartVertor { get; set; } = new PointD();

        /// <summary>
        /// 曲线结束点的切向量，DXF文件没有赋值，建议不要引用该属性
        /// </summary>
        public PointD EndVertor { get; set; } = new PointD();

        #endregion
    }
}
