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

        /// <summary>
        /// Whose command set a receiver takes: this maker's own (QUADATIA) or only the board maker's
        /// (Common).
        /// </summary>
        public enum QUADATIA_Type
        {
            QUADATIA = 0,
            Common = 1,
        }

        /// <summary>
        /// The maker of the receiver's board, which decides the protocol its sentences and commands follow.
        /// </summary>
        public enum OEM_Type
        {
            QUADATIA = 0,
            Unicore = 1,
            Novatel = 2,
            Csi = 3,
        }
    }
}
