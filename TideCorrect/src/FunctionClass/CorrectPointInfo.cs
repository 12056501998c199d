using System;
using Collector;
using System.Runtime.CompilerServices;
namespace TideCorrect.FunctionClass {
    /// <summary>
    /// 各个开始日期下的校正值
    /// </summary>
    public partial class CorrectPointInfo
    {
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime Time;

        /// <summary>
        /// 角点的坐标
        /// </summary>
        public PointXY Position;

        /// <summary>
        /// 角点在各个开始时间下的校正值
        /// </summary>
        public float CorrectValue;
    
	/// <summary>
	/// Holds one correction value for a corner point at one start date.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public  CorrectPointInfo(){}
    }
}
