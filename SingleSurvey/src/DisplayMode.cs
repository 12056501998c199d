namespace SingleSurvey
{
    /// <summary>
    /// 工具栏的显示模式
    /// </summary>
    public enum DisplayMode
    { 
        /// <summary>
        /// 既显示图标又显示文字
        /// </summary>
        Defualt,
        /// <summary>
        /// 只显示图标
        /// </summary>
        OnlyIcon,
        /// <summary>
        /// 只显示文字
        /// </summary>
        OnlyText
    }
}
