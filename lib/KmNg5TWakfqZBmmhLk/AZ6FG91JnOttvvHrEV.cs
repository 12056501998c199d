namespace KmNg5TWakfqZBmmhLk
{
    /// <summary>
    /// A self-crossing of the track in DelayCorrectFrm's latency search: the indices of the first
    /// points of the two segments that cross (names as the obfuscated callers use them).
    /// </summary>
    public struct AZ6FG91JnOttvvHrEV
    {
        public int rTsdORcwV2;
        public int BAGdgJOIrc;
    }
}
