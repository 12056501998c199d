namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// 航点数据
    /// </summary>
    public struct HeadingPointData
    {
        /// <summary>
        /// 纬度
        /// </summary>
        public double B;
        /// <summary>
        /// 经度
        /// </summary>
        public double L;
        /// <summary>
        /// 航点转弯类型
        /// </summary>
        public ushort Type;

        /// <summary>
        /// 航线ID (一条航线对应一个单元,作为航线共有属性)[4byte]
        /// 航线速度 (一条航线对应一个单元, 作为航线共有属性)[4byte]
        /// </summary>
        public uint[] Param;

        /// <summary>
        /// Kept beside Param so both can carry the eight bytes of route ID and speed.
        /// </summary>
        public ulong Params;
    }
}
