namespace AutoCalibration
{
    /// <summary>
    /// The values of GatherData.GatherDataType: which header the echo packet had.
    /// </summary>
    public static class GatherDataType
    {
        /// <summary>
        /// Single-frequency echoes (header 00 FF 00 0F).
        /// </summary>
        public const int SingleFrequecny = 0;
    }
}
