using System;
using System.Text;

namespace ComDebug
{
    /// <summary>
    /// The binary request packets of a Trimble board: STX, status, packet type, data length, the data, the
    /// checksum (GetCheckSum) and ETX.
    /// </summary>
    public static partial class Command_Trimble
    {
        /// <summary>
        /// Asks the board to output a sentence on a port at an interval (milliseconds): data = port, the
        /// sentence's name in 8 characters, the interval's code (byte 13: 0xFF for an interval it has none
        /// for).
        /// </summary>
        public static byte[] CreateCommand_RequestData(string dataHead, int interval, int port)
        {
            byte[] packet = new byte[16];
            packet[0] = 0x02;
            packet[2] = GetMessageType("$PASHS");
            packet[3] = 10;
            packet[4] = (byte)port;
            byte[] name = Encoding.ASCII.GetBytes(dataHead);
            Array.Copy(name, 0, packet, 5, Math.Min(name.Length, 8));
            packet[13] = ParseCommandFrequency(interval);
            packet[14] = GetCheckSum(packet);
            packet[15] = 0x03;
            return packet;
        }

        /// <summary>
        /// Sets the heading offset (degrees, a float in the board's byte order).
        /// </summary>
        public static byte[] GetHeadingSetCommand(float heading)
        {
            byte[] packet = new byte[10];
            packet[0] = 0x02;
            packet[2] = GetMessageType("$JPSHPO");
            packet[3] = 4;
            BitConverter.GetBytes(heading).CopyTo(packet, 4);
            packet[8] = GetCheckSum(packet);
            packet[9] = 0x03;
            return packet;
        }
    }
}
