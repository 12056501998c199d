namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 标记数据
    /// </summary>
    public class MarkStruct
    {
        /// <summary>
        /// 标记编号
        /// </summary>
        public int Number;
        /// <summary>
        /// 时间
        /// </summary>
        public string Time;
        /// <summary>
        /// 深度
        /// </summary>
        public double Depth;
        /// <summary>
        /// 构造函数
        /// </summary>
        public MarkStruct()
        {
            // Time starts as an empty string, not null, so callers can read it before any mark is
            // set.
            Number = 0;
            Time = "";
            Depth = 0;
        }
    }
}
