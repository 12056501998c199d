namespace IntelligentProcess.Controls
{
    /// <summary>
    /// The depth filter's settings dialog (IntelligentForm's depth filter button): the same method and level
    /// lists as the height filter's, on a copy of the setting.
    /// </summary>
    public class WaterFilter : LevelFilter
    {
        public WaterFilter(FilterConfig filterConfig)
            : base(filterConfig)
        {
            Text = "Depth filter";
        }

        /// <summary>The setting as edited.</summary>
        public FilterConfig FilterCfg => FilterWay;
    }
}
