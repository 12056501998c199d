namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// A byte link to a device: a serial port (SystemSerialPort) or a socket (SocketStreamEx). A receiver
    /// opens it with its device setting, reads what the device sends and writes commands to it.
    /// </summary>
    public interface ICommunication
    {
        bool IsOpen { get; }

        /// <summary>
        /// Bytes waiting to be read.
        /// </summary>
        int BytesToRead { get; }

        /// <summary>
        /// Opens the link. The setting is "port:baud" for a serial port ("COM1:9600") and "address:port" for a
        /// socket; ':', ';' or ',' separates the two parts. A null or empty setting keeps the link's own fields.
        /// </summary>
        bool Open(string setting);

        void Close();

        /// <summary>
        /// Reads what has arrived; returns 0 when nothing came within the link's short read timeout.
        /// </summary>
        int Read(byte[] buffer, int offset, int count);

        void Write(byte[] buffer, int offset, int count);

        void Write(string text);

        /// <summary>
        /// Writes the text followed by CR LF, the line end of device commands.
        /// </summary>
        void WriteLine(string text);
    }

    /// <summary>
    /// Marks the message type a protocol fills (Protocol&lt;T&gt;.Msg).
    /// </summary>
    public interface IDataType
    {
    }
}
