namespace ResultView.FunctionClass
{
    /// <summary>
    /// 横断面预处理选项
    /// </summary>
    public enum HorizonSectionProcessType
    {
        /// <summary>
        /// 节点等分
        /// </summary>
        Node,
        /// <summary>
        /// 距离等分
        /// </summary>
        Equidistant,
        /// <summary>
        /// 距离等分、节点等分
        /// </summary>
        NodeAndEquidistant,
        /// <summary>
        /// Equal spacing restarted at every node, so no spacing carries over a bend.
        /// </summary>
        Fixed
    }
}
