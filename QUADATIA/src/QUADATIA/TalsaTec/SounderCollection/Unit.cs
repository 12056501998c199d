namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 深度单位
    /// </summary>
    public enum Unit
    {
        /// <summary>
        /// 米
        /// </summary>
        Meter = 0,
        /// <summary>
        /// 英尺
        /// </summary>
        foot = 1,
    }
}
