namespace SounderCollection._3.FunctionClass
{
    /// <summary>
    /// 测深仪当前状态
    /// </summary>
    public enum SounderStatus
    {
        /// <summary>
        /// 测深中
        /// </summary>
        Sounding,
        /// <summary>
        /// 录制中
        /// </summary>
        Recording,
        /// <summary>
        /// 回放中
        /// </summary>
        PlayingBack,
    }
}
