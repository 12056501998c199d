namespace HCollector.FunctionClass.DataStruct
{
    /// <summary>
    /// A point both ways: B, L (degrees), H (metres) and its grid x, y, h in the current coordinate system.
    /// </summary>
    public class Position
    {
        public double B;
        public double L;
        public double H;
        public double x;
        public double y;
        public double h;
    }

    /// <summary>
    /// A correction server a receiver's mobile network reaches: its name, APN, address and port.
    /// </summary>
    public class Server
    {
        public string Name = string.Empty;
        public string Apn = string.Empty;
        public string IP = string.Empty;
        public int Port;
    }

    /// <summary>
    /// An NMEA sentence a receiver is to output ("$GPGGA") and its interval in milliseconds.
    /// </summary>
    public class NMEA
    {
        public string Type = string.Empty;
        public int Interval;
    }
}
