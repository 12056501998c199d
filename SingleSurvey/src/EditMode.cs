
namespace SingleSurvey
{
    /// <summary>
    /// None comes last, so the default value of this enum is Line, not None.
    /// </summary>
    public enum EditMode
    {
        /// <summary>
        /// 编辑线
        /// </summary>
        Line,
        /// <summary>
        /// 编辑线上物
        /// </summary>
        LineObject,
        /// <summary>
        /// 无编辑
        /// </summary>
        None,
    }
}
