namespace NMEA0183Data
{
    /// <summary>
    /// Whether a SerialPortEx receives data: nothing for a while (OffLine), good sentences (OnLine), or
    /// sentences it can't take (Error).
    /// </summary>
    public enum DataReceivedStatus
    {
        OffLine,
        OnLine,
        Error
    }
}
