namespace ResultView.FunctionClass
{
    /// <summary>
    /// 等值线类型
    /// </summary>
    public enum ContourType
    {
        /// <summary>
        /// 高置中
        /// </summary>
        HighCenter,
        /// <summary>
        /// 低置中
        /// </summary>
        LowCenter,
        /// <summary>
        /// 闭合
        /// </summary>
        Closed,
        /// <summary>
        /// 自由
        /// </summary>
        Opened
    }
}
