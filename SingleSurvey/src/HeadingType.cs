namespace SingleSurvey
{
    /// <summary>
    /// 航向来源类型
    /// </summary>
    public enum HeadingType
    {
        /// <summary>
        /// 采用双GPS
        /// </summary>
        headingDoubleGPS,
        /// <summary>
        /// 人工输入
        /// </summary>
        headingInput,
        /// <summary>
        /// 根据其他仪器的航向计算
        /// </summary>
        headingOther,
    }
}
