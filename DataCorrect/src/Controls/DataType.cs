using System;

namespace DataCorrect.Controls
{
    /// <summary>
    /// 範圍類型數據管理
    /// </summary>
    public struct Range
    {
        /// <summary>
        /// 高值
        /// </summary>
        public double Max;
        /// <summary>
        /// 低值
        /// </summary>
        public double Min;
    }

    /// <summary>
    /// 數據類型
    /// </summary>
    public enum DataType:int
    {
        /// <summary>
        /// 整數類型
        /// </summary>
        DataInt,
        /// <summary>
        /// double值類型
        /// </summary>
        DataDouble,
        /// <summary>Heights (DataProcess's sampling editor).</summary>
        Height
    }
}
