/*
 * Parses the DS200 binary depth frame. SearchOne extracts checksum-verified frames from the shared
 * receive buffer into DsInfo. Analyze then decodes that frame into per-channel depths, publishes
 * them and clears DsInfo, so SearchOne must run before each Analyze.
 */
namespace DeviceDriver.SounderDriver
{
    using HCollector.DataSturct;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using QUADATIA.CommunicationLibrary;

    public class ProtocolDS200 : ProtocolSounder
    {
        /// <summary>
        /// Whole last verified frame, including sync, length and checksum; null when nothing is
        /// pending.
        /// </summary>
        private byte[] DsInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProtocolDS200()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void SearchOne(List<byte> buf)
        {
            base.SearchOne(buf);
            try
            {
                // Four bytes is the smallest frame: two sync bytes, the length and the checksum.
                while (buf.Count >= 4)
                {
                    // 170 and 160 are the AA A0 sync bytes. On any mismatch, one byte is dropped
                    // and the scan tries again.
                    if (buf[0] != 170)
                    {
                        buf.RemoveAt(0);
                        continue;
                    }
                    if (buf[1] != 160)
                    {
                        buf.RemoveAt(0);
                        continue;
                    }
                    byte dataByteLength = buf[2];
                    // A partial frame stays in the buffer until more bytes arrive.
                    if (buf.Count < (dataByteLength + 4))
                    {
                        break;
                    }
                    byte checkSum = 0;
                    // XOR covers sync, length and data. With N=4, bytes 0 to 6 are folded and
                    // compared with byte 7.
                    for (int i = 0; i < (dataByteLength + 3); i++)
                    {
                        checkSum = (byte) (checkSum ^ buf[i]);
                    }
                    if (checkSum != buf[dataByteLength + 3])
                    {
                        // A bad checksum drops the whole claimed frame rather than resyncing
                        // inside it.
                        buf.RemoveRange(0, dataByteLength + 4);
                        continue;
                    }
                    // When several frames are buffered, each overwrites DsInfo, so only the last
                    // is analysed.
                    this.DsInfo = new byte[dataByteLength + 4];
                    buf.CopyTo(0, this.DsInfo, 0, dataByteLength + 4);
                    buf.RemoveRange(0, dataByteLength + 4);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Frame AA A0 N data xor: the data is one depth per channel in centimetres, 16 bits little-endian;
        /// two channels are high then low frequency.
        /// </summary>
        public override void Analyze()
        {
            base.Analyze();
            if (DsInfo == null)
            {
                return;
            }
            try
            {
                // Each channel takes two bytes: N=4 gives 2 channels, and an odd N leaves its last
                // byte unused.
                int count = DsInfo[2] / 2;
                double[] depth = new double[count];
                byte[] quality = new byte[count];
                for (int i = 0; i < count; i++)
                {
                    // Bytes 10 27 read as 10000, which is 100.00 metres.
                    depth[i] = BitConverter.ToUInt16(DsInfo, 3 + 2 * i) / 100.0;
                    quality[i] = 1;
                }
                // A single channel is published as High; two or more are published as DF.
                PublishDepth(count > 1 ? SounderInfo.SounderDataType.DF : SounderInfo.SounderDataType.High, depth, quality);
            }
            catch
            {
                Msg.Reset();
            }
            finally
            {
                // Clearing in finally ensures each frame is published at most once, even after a
                // failed decode.
                DsInfo = null;
            }
        }
    }
}
