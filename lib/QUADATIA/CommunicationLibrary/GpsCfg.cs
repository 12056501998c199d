namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// Receiver configuration kinds.
    /// </summary>
    public static class GpsCfg
    {
        /// <summary>
        /// How a receiver is linked: by a serial line or by the network. Callers name each kind in several
        /// ways.
        /// </summary>
        public enum CommType
        {
            SerialPort = 0,
            Serial = SerialPort,
            RS232 = SerialPort,
            Net = 1,
            NetWork = Net,
            Network = Net,
        }
    }
}
