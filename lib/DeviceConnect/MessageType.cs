namespace DeviceConnect
{
    /// <summary>
    /// How a device page shows what comes in: the raw bytes as text or as hex, or the parsed result
    /// (Collected: the integrated unit's raw bytes as text).
    /// </summary>
    public enum MessageType
    {
        AscII,
        Hex,
        Result,
        Collected,
    }
}
