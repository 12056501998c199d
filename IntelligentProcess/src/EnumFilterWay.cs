namespace IntelligentProcess
{
	/// <summary>
	/// Description of EnumFilterWay.
	/// </summary>
    public enum EnumFilterWay : byte
    {
        Median=0x00,       // 中值滤波法
        WeightAverage = 0x01,       // 基于距离倒数的加权法
        /// <summary>
        /// The numeric values are stored as bytes, so keep them stable and in step with
        /// SmoothModel.
        /// </summary>
        Statistics = 0x02               // 剔除野点+滑动加权平均法
    }

}
