using System.Windows.Forms;


namespace DataProcess
{
    /// <summary>
    /// 测深波束模式
    /// </summary>
    public enum DepthModel
    {
        /// <summary>
        /// 单波束
        /// </summary>
        SingleModel,
        /// <summary>
        /// 双波束
        /// </summary>
        DoubleModel,
        /// <summary>
        /// 多波束
        /// </summary>
        MultiModel
    }

    /// <summary>
    /// 抽样线编辑模式
    /// </summary>
    public enum SamplingEditModel
    {
        /// <summary>
        /// Nothing has the value 0, so an uninitialized field of this type starts with no edit
        /// mode.
        /// </summary>
        Nothing,
        /// <summary>
        /// Values follow declaration order (0 to 6), so inserting or reordering members changes the
        /// integer every later name maps to.
        /// </summary>
        MoveHightDepth,
        MoveAutoDepth,
        AddSamplline,
        MoveLowDepth,
        MoveAutoDepthL,
        DeletMultiSampleline,
        /// <summary>
        /// Both frequencies' depths are edited (and smoothed) together.
        /// </summary>
        EditArea,


    }

    /// <summary>
    /// 抽稀方法
    /// </summary>
    public enum SamplingModel
    {
        /// <summary>
        /// Setdistance is 0 and is the default; members are numbered by position, so new ones
        /// belong at the end.
        /// </summary>
        Setdistance,
        SetTime,
        SetMark,
        SetdisShallowest,
        SetdisDeepest,
        SetMarkAndHand,
        SetAll,
        SetdisInsert,


    }

    /// <summary>
    /// 平滑方式
    /// </summary>
    public enum SmoothModel
    {
        /// <summary>
        /// 不平滑
        /// </summary>
        Default,
        /// <summary>
        /// 中值平滑
        /// </summary>
        MedianSmooth,
        /// <summary>
        /// 加权平滑
        /// </summary>
        WeighingSmooth,
        /// <summary>
        /// 统计平滑
        /// </summary>
        StatisticsSmooth,
    }
}
