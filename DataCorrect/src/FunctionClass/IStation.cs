using System;

namespace DataCorrect.FunctionClass
{
    /// <summary>
    /// 測量站位
    /// </summary>
    public interface IStation
    {
        /// <summary>
        /// 類型
        /// </summary>
        int Type { get; set; }
        /// <summary>
        /// 站位名
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// 緯度
        /// </summary>
        double B { get; set; }
        /// <summary>
        /// 經度
        /// </summary>
        double L { get; set; }
        /// <summary>
        /// 北坐標
        /// </summary>
        double N { get; set; }
        /// <summary>
        /// 東坐標
        /// </summary>
        double E { get; set; }
    }
}
