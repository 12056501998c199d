using System.Collections.Generic;
using System.Globalization;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// A device protocol. SearchOne cuts complete frames out of the received bytes and keeps them; Analyze
    /// turns the kept frames into Msg. The receiver (Receive / ReceiveEx) calls both from its read loop.
    /// </summary>
    public class Protocol<T> where T : IDataType, new()
    {
        protected T msg = new T();

        public Protocol()
        {
        }

        public Protocol(ICommunication comm)
        {
            Comm = comm;
        }

        /// <summary>
        /// The message this protocol fills.
        /// </summary>
        public T Msg
        {
            get { return msg; }
        }

        /// <summary>
        /// The link commands are written to; the receiver sets it to its own link when it opens.
        /// </summary>
        public ICommunication Comm { get; set; }

        /// <summary>
        /// Takes the complete frames out of buf; bytes of an unfinished frame stay for the next call.
        /// </summary>
        public virtual void SearchOne(List<byte> buf)
        {
        }

        /// <summary>
        /// Parses the frames SearchOne kept into Msg.
        /// </summary>
        public virtual void Analyze()
        {
        }

        /// <summary>
        /// Sends the device what the protocol needs once the link is open.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Sends a text command followed by CR LF.
        /// </summary>
        public virtual void WriteLine(string text)
        {
            if (Comm != null && Comm.IsOpen)
            {
                Comm.WriteLine(text);
            }
        }

        /// <summary>
        /// A number field of a sentence; an empty or bad field gives 0.
        /// </summary>
        public double MyParse(string field)
        {
            double value;
            return double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        protected static bool IsHexChar(byte b)
        {
            return (b >= '0' && b <= '9') || (b >= 'A' && b <= 'F') || (b >= 'a' && b <= 'f');
        }
    }
}
