/*
 * Finds one fixed 14-byte binary HCM50 frame in a shared receive buffer and decodes its pitch,
 * roll and heading into Msg. SearchOne looks for the header bytes 68 0D and 84, copies the frame
 * into FrameContent and removes it and anything before it from the buffer. Analyze then decodes
 * three BCD fields through GetDoubleValue and clears FrameContent, so it must follow a successful
 * SearchOne to do anything.
 */
namespace DeviceDriver.CompassDriver
{
    using System;
    using System.Collections.Generic;
    using HCollector.FunctionClass;
    using HCollector.DataSturct;
    using QUADATIA.CommunicationLibrary;

    /// <summary>
    /// HCM50罗经数据协议
    /// </summary>
    public class ProtocolHcm50 : ProtocolCompass
    {
        /// <summary>
        /// 单次数据包信息
        /// </summary>
        private byte[] FrameContent { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProtocolHcm50() : base()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="comm"></param>
        public ProtocolHcm50(ICommunication comm) : base(comm)
        {
        }

        /// <summary>
        /// 查找单帧数据
        /// </summary>
        /// <param name="buf"></param>
        public override void SearchOne(List<byte> buf)
        {
            try
            {
                for (int i = 0; i < buf.Count; i++)
                {
                    // The byte at i + 2 is not checked. The length check comes after the indexing,
                    // so a header near the end of the buffer throws, the catch swallows it, and
                    // the bytes stay for a later call.
                    if (buf[i] == 0x68 && buf[i + 1] == 0x0D && buf[i + 3] == 0x84 && buf.Count >= i + 14)
                    {
                        FrameContent = new byte[14];
                        buf.CopyTo(i, FrameContent, 0, FrameContent.Length);
                        // i is not reset, so scanning carries on at the same index in the
                        // shortened buffer.
                        buf.RemoveRange(0, i + 14);
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Double格式数据处理
        /// </summary>
        /// <param name="val">数据格式</param>
        /// <param name="start">起始点</param>
        /// <returns>数据值</returns>
        private double GetDoubleValue(byte[] val, int start)
        {
            double value = 0;

            // The low nibble of the first byte gives hundreds, and the next two bytes give tens,
            // units, tenths and hundredths. For example, 01 23 45 gives 100 + 20 + 3 + 0.4 + 0.05
            // = 123.45. The first digit is read from val and the rest from FrameContent; Analyze
            // passes FrameContent, so both are the same array.
            value = (val[start] & 0x0f) * 100 + ((FrameContent[start + 1] & 0xf0) >> 4) * 10 + (FrameContent[start + 1] & 0x0f) +
                    ((FrameContent[start + 2] & 0xf0) >> 4) * 0.1 + (FrameContent[start + 2] & 0x0f) * 0.01;
            // Any non-zero high nibble in the first byte makes the value negative, so 11 23 45
            // gives -123.45.
            if ((FrameContent[start] & 0xf0) > 0)
                value *= -1;

            return value;
        }

        /// <summary>
        /// Frame 68 0D address 84, then pitch, roll and heading as three BCD bytes each (sign nibble, then
        /// hundreds to hundredths), then a checksum.
        /// </summary>
        public override void Analyze()
        {
            base.Analyze();
            if (FrameContent == null)
            {
                return;
            }
            try
            {
                // Fields start at 4, 7 and 10, each three bytes long, after the four header bytes.
                // Byte 13 is not read here.
                Msg.Pitch = GetDoubleValue(FrameContent, 4);
                Msg.Roll = GetDoubleValue(FrameContent, 7);
                Msg.Heading = GetDoubleValue(FrameContent, 10);
                Msg.HeadingValid = true;
                Msg.Quality = RPHInfo.RPHQuality.RollValid | RPHInfo.RPHQuality.PitchValid;
                Stamp();
            }
            catch
            {
                Msg.HeadingValid = false;
                Msg.Quality = RPHInfo.RPHQuality.Invalid;
            }
            finally
            {
                // Cleared in every case, so each frame is decoded once.
                FrameContent = null;
            }
        }
    }
}
