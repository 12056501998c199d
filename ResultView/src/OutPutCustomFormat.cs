namespace ResultView
{
    /// <summary>
    /// Members take implicit values from 0 (code) upward. Inserting or reordering one renumbers
    /// every member after it.
    /// </summary>
    public enum OutPutDepthAttr
    {
        /// <summary>
        /// 站标志
        /// </summary>
        code,
        /// <summary>
        /// 帧号
        /// </summary>
        RecNum,
        /// <summary>
        /// 时间
        /// </summary>
        Time,
        /// <summary>
        /// 相对大地北坐标
        /// </summary>
        North, 
        /// <summary>
        /// 相对大地东坐标
        /// </summary>
        East,
        /// <summary>
        /// 纬度
        /// </summary>
        B, 
        /// <summary>
        /// 经度
        /// </summary>
        L,
        /// <summary>
        /// 海面高
        /// </summary>
        BottomHighLocal,
        /// <summary>
        /// Has no summary, unlike its neighbours.
        /// </summary>
        BottomLowLocal,
        /// <summary>
        /// 深度
        /// </summary>
        DepthHigh, 
        /// <summary>
        /// 深度
        /// </summary>
        DepthLow,
        /// <summary>
        /// 海面高
        /// </summary>
        WaterHeightWGS84,
        /// <summary>
        /// 海面高
        /// </summary>
        WaterHeightLocal,
        RelativeHeight,
        RelativeHeightLow,
        DepthDiff,
        BottomHighWGS84, 
        BottomLowWGS84,
        Status,
        /// <summary>
        /// 主测线名
        /// </summary>
        LineName,
        OriginSampleH,
        OriginSampleL, 
        OriginHeightWGS84,
        OriginHeightLocal
    }
    /// <summary>
    /// 自定义输出格式
    /// </summary>
    public struct OutPutCustomFormat
    {
        /// <summary>
        /// Exported columns follow this array's order. A default struct leaves it null and
        /// Separator '\0'.
        /// </summary>
        public OutPutDepthAttr[] data;
        /// <summary>
        /// 列分隔符
        /// </summary>
        public char Separator;
    }
}
