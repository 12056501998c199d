namespace Survey
{
    /// <summary>Whether one of the map window's tools is in use.</summary>
    public enum ToolState
    {
        Off,
        On
    }
}
