namespace SounerDataIO._2.DataPlayback
{
    /// <summary>
    /// State of a SounderPlayback: its timer runs (IsPlaying) or not (Stop).
    /// </summary>
    public enum PlaybackStatus
    {
        IsPlaying,
        Stop
    }
}
