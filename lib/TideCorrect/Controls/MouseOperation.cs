namespace TideCorrect.Controls
{
    /// <summary>What a mouse press does on DrawArea.</summary>
    public enum MouseOperation
    {
        Nothing,
        PanView,
        MovePoint,
        DrawArea,
    }
}
