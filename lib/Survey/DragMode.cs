namespace Survey
{
    /// <summary>What dragging a handle of a mark being edited does: nothing, move it, or resize it.</summary>
    public enum DragMode
    {
        None,
        Move,
        Resize
    }
}
