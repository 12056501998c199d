namespace DataCorrect
{
    /// <summary>
    /// A self-crossing of the track in DelayCorrectFrm's latency search: the indices of the first
    /// points of the two segments that cross.
    /// </summary>
    public struct TrackCrossing
    {
        public int FirstSegment;
        public int SecondSegment;
    }
}
