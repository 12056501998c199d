using System;

namespace ResultView.FunctionClass
{
    /// <summary>
    /// 横断面图分类
    /// </summary>
    public enum SectionType
    {
        /// <summary>
        /// 单个横断面
        /// </summary>
        Single,
        /// <summary>
        /// 扇形横断面
        /// </summary>
        Horizon,
        /// <summary>
        /// 扇形横断面，统一以最小深度为基准
        /// </summary>
        HorizonInner,
        /// <summary>
        /// 纵断面
        /// </summary>
        Vertical
    };
}
