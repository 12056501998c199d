namespace DeviceDriver.GpsDriver
{
    /// <summary>
    /// A hidden string table of the network GNSS driver (QuadatiaGpsNet.GetText). Its text is not decoded
    /// here: every entry is empty.
    /// </summary>
    internal static class GpsNetStrings
    {
        internal static object Get(int id)
        {
            return string.Empty;
        }
    }
}
