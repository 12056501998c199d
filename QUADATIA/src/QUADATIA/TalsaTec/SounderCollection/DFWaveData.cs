using System;
using System.Text;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 原始数据报
    /// </summary>
    public class DFWaveData
    {
        /// <summary>
        /// 数据报头“Wave”
        /// </summary>
        private string head;
        /// <summary>
        /// 数据报头“Wave”
        /// </summary>
        public string Head
        {
            get { return head; }
        }

        /// <summary>
        /// Ping序号，4字节，Unsigned Int
        /// </summary>
        private uint pingNumber;
        /// <summary>
        /// Ping序号，4字节，Unsigned Int
        /// </summary>
        public uint PingNumber
        {
            get { return pingNumber; }
        }
        /// <summary>
        /// 数据种类 0-12比特数据 1-16比特数据，2字节，Unsigned Short
        /// </summary>
        private ushort dataType;
        /// <summary>
        /// 数据种类 0-12比特数据 1-16比特数据，2字节，Unsigned Short
        /// </summary>
        public ushort DataType
        {
            get { return dataType; }
        }
        /// <summary>
        /// 量程，2字节，Unsigned Short
        /// </summary>
        private ushort range;
        /// <summary>
        /// 量程，2字节，Unsigned Short
        /// </summary>
        public ushort Range
        {
            get { return range; }
        }

        /// <summary>
        /// 脉冲信号类型，2字节，Unsigned Short
        /// </summary>
        private ushort signalType;
        /// <summary>
        /// 脉冲信号类型，2字节，Unsigned Short
        /// </summary>
        public ushort SignalType
        {
            get { return signalType; }
        }

        /// <summary>
        /// 电池电压 2字节，Unsigned Short，扩大10倍
        /// </summary>
        private ushort cellVoltage;
        /// <summary>
        /// 电池电压 2字节，Unsigned Short，扩大10倍
        /// </summary>
        public ushort CellVoltage
        {
            get { return cellVoltage; }
        }

        /// <summary>
        /// 采样率低字节，2字节，Unsigned Short
        /// </summary>
        private ushort samplingRateL;
        /// <summary>
        /// 采样率低字节，2字节，Unsigned Short
        /// </summary>
        public ushort SamplingRateL
        {
            get { return samplingRateL; }
        }
        /// <summary>
        /// 采样率高字节，2字节，Unsigned Short
        /// </summary>
        private ushort samplingRateH;
        /// <summary>
        /// 采样率高字节，2字节，Unsigned Short
        /// </summary>
        public ushort SamplingRateH
        {
            get { return samplingRateH; }
        }

        /// <summary>
        /// 发射电压低位值，2字节，Unsigned Short
        /// </summary>
        private ushort launchVoltageL;
        /// <summary>
        /// 发射电压低位值，2字节，Unsigned Short
        /// </summary>
        public ushort LaunchVoltageL
        {
            get
            {
                return launchVoltageL;
            }
        }
        /// <summary>
        /// 发射电压高位值，2字节，Unsigned Short
        /// </summary>
        private ushort launchVoltageH;
        /// <summary>
        /// 发射电压高位值，2字节，Unsigned Short
        /// </summary>
        public ushort LaunchVoltageH
        {
            get
            {
                return launchVoltageH;
            }
        }
        /// <summary>
        /// 波形数据字节数，4字节，Unsigned Int
        /// </summary>
        private uint pingCount;
        /// <summary>
        /// 波形数据字节数，4字节，Unsigned Int
        /// </summary>
        public uint PingCount
        {
            get
            {
                return pingCount;
            }
        }


        /// <summary>
        /// 波形数据
        /// </summary>
        private byte[] pingElement;
        /// <summary>
        /// 波形数据
        /// </summary>
        public byte[] PingElement
        {
            get { return pingElement; }
        }

        /// <summary>
        /// 波形数据解析函数
        /// </summary>
        /// <param name="ping">波形数据</param>
        /// <returns></returns>
        public bool Analysis(byte[] ping)
        {
            // Any read past the end of the buffer throws ArgumentException or
            // ArgumentOutOfRangeException, and the method returns false. Fields already set by
            // this call stay set, so after false the object can mix this packet's values with the
            // previous packet's.
            try
            {
                int i = 0;
                // The head is not checked against "Wave". Any 4 bytes are accepted.
                head = Encoding.ASCII.GetString(ping, i, 4);
                i += 4;
                pingNumber = BitConverter.ToUInt32(ping, i); i += 4;
                dataType = BitConverter.ToUInt16(ping, i); i += 2;
                range = BitConverter.ToUInt16(ping, i);

                i += 2;
                signalType = BitConverter.ToUInt16(ping, i);
                i += 2;

                // The stored value is ten times the voltage. For example, 125 means 12.5.
                cellVoltage = BitConverter.ToUInt16(ping, i);
                i += 2;

                // The sample rate arrives as two 16-bit halves. Low comes first here, then high,
                // and the two are never combined in this class.
                samplingRateL = BitConverter.ToUInt16(ping, i);
                i += 2;

                samplingRateH = BitConverter.ToUInt16(ping, i);
                i += 2;

                // The launch voltage is split the same way, low half first. Callers combine the
                // two halves.
                launchVoltageL = BitConverter.ToUInt16(ping, i);
                i += 2;

                launchVoltageH = BitConverter.ToUInt16(ping, i);
                i += 2;

                // 16 bytes after launchVoltageH are skipped unread. This puts the length field at
                // offset 40 and the waveform at offset 44 (4+4+2×8+16 = 40, +4).
                i += 16;

                // pingCount is a byte count, not a sample count. With 16-bit data, 2 bytes form
                // one sample.
                pingCount = BitConverter.ToUInt32(ping, i);
                i += 4;
                // At this point ToUInt32 has succeeded at offset 40, so ping.Length ≥ 44 and the
                // subtraction cannot go negative before the cast. Example: a 1044-byte packet
                // allows pingCount up to 1000.
                if (pingCount > (uint)(ping.Length - i))
                {
                    return false;
                }
                // Bytes after pingCount are ignored. A zero count gives an empty array, not null.
                pingElement = new byte[pingCount];
                // The waveform is copied, so PingElement does not share storage with the caller's
                // buffer.
                Array.Copy(ping, i, pingElement, 0, pingCount);

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
