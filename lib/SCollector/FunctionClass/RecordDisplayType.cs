namespace SCollector.FunctionClass
{
    /// <summary>
    /// Marker drawn for a numbered sounding. The survey-line layer names them by another scheme:
    /// CirclePoint (a triangle with the depth), DiamondPoint (a square) and NormalLine (a circle).
    /// </summary>
    public enum RecordDisplayType
    {
        Point = 0,
        CirclePoint = Point,
        Rect = 1,
        DiamondPoint = Rect,
        Circle = 2,
        NormalLine = Circle,
    }
}
