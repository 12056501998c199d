namespace SCollector.FunctionClass
{
    /// <summary>
    /// How soundings are coloured: one colour, two colours split at the depth threshold, the depth colour
    /// table, or a gradient between the minimum and maximum depth. The parts name the modes differently;
    /// the names of one mode share its value.
    /// </summary>
    public enum RecordColorMode
    {
        Single = 0,
        SingleColor = Single,
        FixColor = Single,
        Double = 1,
        DoubleColor = Double,
        Threshold = Double,
        ThreeColors = Double,
        ColorTable = 2,
        Gradient = 3,
        GradientColor = Gradient,
        MapByDepth = Gradient,
    }
}
