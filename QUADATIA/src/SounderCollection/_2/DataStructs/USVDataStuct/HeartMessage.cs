namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// 平台位置信息
    /// </summary>
    public struct HeartMessage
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
        /// 艏向
        /// </summary>
        public double H;
    }
}
