/*
 * Defines two value types: a geographic point (latitude, longitude, height) and a depth range with
 * minimum and maximum bounds.
 */
using System;
using System.Windows.Forms;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 点坐标
    /// </summary>
    public struct PointBLH
    {
        public double Lat, Lon, H;
        public PointBLH(double b, double l, double h)
        {
            Lat = b; Lon = l; H = h;
        }
    }

    /// <summary>
    /// 深度范围
    /// </summary>
    public struct Range
    {
        public double Max, Min;
        /// <summary>
        /// Takes min before max, and nothing checks their order.
        /// </summary>
        public Range(double min ,double max )
        {
            Min = min; Max = max;
        }
    }
}
