/*
 * Static helpers that map receiver settings and message headers to one-byte codes and compute a
 * frame checksum. The close-output command is built by passing a fixed query string, 0 and the
 * port to CreateCommand_RequestData. The methods share no state and can be called in any order.
 */
using System.Windows.Forms;
using HCollector;
namespace ComDebug
{
    public static partial class Command_Trimble
    {
        ///<summary>
        /// 关闭所有端口输出
        ///</summary>
        public static byte[] CloseAllOutPut(int port)
        {
            return CreateCommand_RequestData(@"$PASHQ,BIN,ALL", 0, port);
        }
        /// <summary>
        /// Compares the whole header token exactly and case-sensitively against the listed headers.
        /// Any header not listed, and null, yields 0xff.
        /// </summary>
        public static byte GetMessageType(string msg)
        {
            if (msg == "$PASHS")
                return 6;
            if (msg == "$PASHR")
                return 7;
            if (msg == "$BDSEPH")
                return 8;
            if (msg == "$PASHQ")
                return 12;
            if (msg == "$PASHS")
                return 13;
            if (msg == "$JPSHPO")
                return 14;
            if (msg == "$PASHH")
                return 15;
            if (msg == "$PASHD")
                return 16;
            if (msg == "$PASHE")
                return 17;
            if (msg == "$PASHP")
                return 18;
            if (msg == "$PASHU")
                return 29;
            if (msg == "$PASHN")
                return 31;
            if (msg == "$PASHT")
                return 32;
            if (msg == "$PASHO")
                return 33;
            if (msg == "$PASHA")
                return 38;
            if (msg == "$PASHG")
                return 40;
            if (msg == "$PASHI")
                return 44;
            return 0xff;
        }

        /// <summary>
        /// Maps a baud rate to its code. The codes do not follow rate order: for example 9600 gives
        /// 3, while 600 gives 9.
        /// </summary>
        private static byte getBaud(int baud)
        {
            switch (baud)
            {
                case 38400:
                    return 5;
                case 19200:
                    return 4;
                case 9600:
                    return 3;
                case 4800:
                    return 2;
                case 2400:
                    return 1;
                case 600:
                    return 9;
                case 1200:
                    return 10;
                case 300:
                    return 8;
                case 115200:
                    return 7;
                case 57600:
                    return 6;

            }
            // Any rate not listed, such as 14400, yields 0.
            return 0;
        }
        public static byte GetCheckSum(byte[] message)
        {
            uint m_checkSum = 0;
            // Sums every byte except the first and the last two. For a 6-byte frame, that is
            // indices 1 to 3. A frame shorter than three bytes sums nothing and returns 0.
            for (int i = 1; i <= message.Length - 3; i++)
            {
                m_checkSum += (uint)message[i];
            }
            // Keeps the low byte of the sum. For example, a sum of 300 gives 44.
            m_checkSum %= 256;
            return (byte)m_checkSum;
        }

        /// <summary>
        /// Rounds the interval up to the nearest bracket and returns that bracket's code, which is
        /// not ordered by size. For example, 750 falls in the 1000 bracket and gives 3, and 120
        /// gives 2.
        /// </summary>
        public static byte ParseCommandFrequency(int interval)
        {
            // Zero maps to code 0, while any negative value passes the 50 test and gives 13.
            if (interval == 0)
                return (byte)0;
            else if (interval <= 50)
            {
                return (byte)13;
            }
            else if (interval <= 100)
            {
                return (byte)1;
            }
            else if (interval <= 200)
            {
                return (byte)2;
            }
            else if (interval <= 500)
            {
                return (byte)11;
            }
            else if (interval <= 1000)
            {
                return (byte)3;
            }
            else if (interval <= 2000)
            {
                return (byte)4;
            }
            else if (interval <= 5000)
            {
                return 5;
            }
            else if (interval <= 10000)
            {
                return 6;
            }
            else if (interval <= 15000)
            {
                return (byte)12;
            }
            else if (interval <= 30000)
            {
                return (byte)7;
            }
            else if (interval <= 60000)
            {
                return (byte)8;
            }
            else if (interval <= 300000)
            {
                return (byte)9;
            }
            else if (interval <= 600000)
            {
                return (byte)10;
            }

            // Intervals above 600000 have no code and yield 0xff.
            return 0xff;
        }
    }
};
