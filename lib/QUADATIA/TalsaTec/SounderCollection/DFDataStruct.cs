using System;
using System.Collections.Generic;
using System.Text;
using DeviceDriver.GpsDriver;
using HCollector.DataSturct;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// One ping of the dual-frequency sounder as DFSounderTCP hands it on (DFAutoMain, DFSounderForm): a
    /// "ZHDT" frame followed by the receive time stamp DFSounderTCP appends (its digits, timeLen bytes).
    /// Frame layout, little-endian:
    ///   0  "ZHDT"
    ///   4  uint   length of the whole frame in bytes
    ///   8  double ping time, milliseconds since 1970-01-01 (0: the sounder has no time yet)
    ///  16  float  water temperature
    ///  20  uint   PPS status
    ///  24  the high-frequency channel's "Wave" packet, then the low-frequency one's (DFWaveData layout;
    ///      their samples are 16-bit words, a channel the ping did not use has none)
    /// The frame carries no positioning block, so GpsData stays empty.
    /// </summary>
    public class DFDataStruct
    {
        private const int HeaderLength = 24;

        /// <summary>
        /// Raised when a ping arrives with no time, so that the sounder can be sent the time again.
        /// </summary>
        public static event Action PingTimeIsZero;

        public List<GpsDataEx> GpsData = new List<GpsDataEx>();
        public CompassInfo CompassInfo;
        public HeadingInfo HeadingInfo;

        /// <summary>
        /// The raw samples of the high- and low-frequency channels.
        /// </summary>
        public uint[] RawDataElementH = new uint[0];
        public uint[] RawDataElementL = new uint[0];

        /// <summary>
        /// The range of the ping (the high-frequency packet's).
        /// </summary>
        public uint Range;

        public double PingTime;
        public float Temp;
        public uint PPSStatus;

        /// <summary>
        /// The bytes after the frame: the receive time stamp.
        /// </summary>
        public int timeLen;

        /// <summary>
        /// Whether the bytes start with a whole dual-frequency data frame.
        /// </summary>
        public bool parseDFData(byte[] data)
        {
            if (data == null || data.Length < HeaderLength || Encoding.ASCII.GetString(data, 0, 4) != "ZHDT")
            {
                return false;
            }
            uint length = BitConverter.ToUInt32(data, 4);
            return length >= HeaderLength && length <= data.Length;
        }

        /// <summary>
        /// Fills the ping from the bytes; false when they are no whole frame or a channel packet is broken.
        /// </summary>
        public bool FromByte(byte[] data)
        {
            if (!parseDFData(data))
            {
                return false;
            }
            int length = (int)BitConverter.ToUInt32(data, 4);
            byte[] frame = new byte[length];
            Array.Copy(data, frame, length);
            DFWaveData high = new DFWaveData();
            if (!high.Analysis(Tail(frame, HeaderLength)))
            {
                return false;
            }
            int lowStart = HeaderLength + 44 + high.PingElement.Length;
            DFWaveData low = new DFWaveData();
            if (!low.Analysis(Tail(frame, lowStart)))
            {
                return false;
            }
            timeLen = data.Length - length;
            PingTime = BitConverter.ToDouble(frame, 8);
            Temp = BitConverter.ToSingle(frame, 16);
            PPSStatus = BitConverter.ToUInt32(frame, 20);
            Range = high.Range;
            RawDataElementH = Samples(high.PingElement);
            RawDataElementL = Samples(low.PingElement);
            if (PingTime == 0)
            {
                Action handler = PingTimeIsZero;
                if (handler != null)
                {
                    handler();
                }
            }
            return true;
        }

        private static byte[] Tail(byte[] bytes, int start)
        {
            if (start >= bytes.Length)
            {
                return new byte[0];
            }
            byte[] tail = new byte[bytes.Length - start];
            Array.Copy(bytes, start, tail, 0, tail.Length);
            return tail;
        }

        private static uint[] Samples(byte[] bytes)
        {
            uint[] samples = new uint[bytes.Length / 2];
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = BitConverter.ToUInt16(bytes, 2 * i);
            }
            return samples;
        }
    }
}
