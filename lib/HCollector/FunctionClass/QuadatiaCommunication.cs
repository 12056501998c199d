namespace HCollector.FunctionClass
{
    /// <summary>
    /// How a device is linked: a serial port, a TCP connection or UDP. Each factory and form names the three
    /// kinds its own way; a kind has one value under all of them.
    /// </summary>
    public enum QuadatiaCommunication
    {
        /// <summary>
        /// Serial port ("COM1:9600").
        /// </summary>
        Serial = 0,
        SERIAL = Serial,
        SerialPort = Serial,
        SerialComm = Serial,
        CommSerialPort = Serial,
        CommunicationSerialPort = Serial,
        DbSerialPort = Serial,
        COM = Serial,
        Null = Serial,
        Close = Serial,
        ByFile = Serial,
        串口 = Serial,

        /// <summary>
        /// TCP: the program connects to the device's remote address.
        /// </summary>
        TCP = 1,
        Tcp = TCP,
        TcpClient = TCP,
        TCPNet = TCP,
        NetClient = TCP,
        NetWork = TCP,
        Socket = TCP,
        CommunicationTcpClient = TCP,
        网络 = TCP,

        /// <summary>
        /// UDP: the program takes the datagrams sent to its local address (the compass forms listen there as a
        /// TCP server).
        /// </summary>
        UDP = 2,
        Udp = UDP,
        UDPNet = UDP,
        Net = UDP,
        CommNet = UDP,
        Socket_Udp = UDP,
        CalibrationPort = UDP,
        CommunicationUdpClient = UDP,
        通信模块 = UDP,
    }
}
