namespace ResultView
{
    //等值线
    /// <summary>
    /// 等值线画图参数结构体
    /// </summary>
    public struct CountourParameter
    {
        /// <summary>
        /// 等值线的步长
        /// </summary>
        public double Step;
        /// <summary>
        /// 是否绘制等值线
        /// </summary>
        public bool EnableDrawContour;
        /// <summary>
        /// 是否绘制渲染颜色
        /// </summary>
        public bool EnableFillRegion;
        /// <summary>
        /// 是否绘制等深量
        /// </summary>
        public bool EnableDrawMark;
    }
}
