/*
 * Extracts one HR8600 reply frame from a shared receive buffer and converts its heading, pitch and
 * roll into Msg. SearchOne waits for at least 11 buffered bytes, marks a start at the byte pair 03
 * 06, picks an end point, copies the span into FrameContent and drops the consumed bytes. Analyze
 * reads three big-endian 16-bit words at fixed offsets, scales them by 1/100 and clears
 * FrameContent, so it only acts after SearchOne has stored a frame.
 */
namespace DeviceDriver.CompassDriver
{
    using System;
    using System.Collections.Generic;
    using HCollector.FunctionClass;
    using HCollector.DataSturct;
    using QUADATIA.CommunicationLibrary;

    /// <summary>
    /// HR8600罗经数据协议
    /// </summary>
    public class ProtocolHr8600 : ProtocolCompass
    {
        /// <summary>
        /// 单次数据包信息
        /// </summary>
        private byte[] FrameContent { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProtocolHr8600() : base()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="comm"></param>
        public ProtocolHr8600(ICommunication comm) : base(comm)
        {
        }

        /// <summary>
        /// 查找单帧数据
        /// </summary>
        /// <param name="buf"></param>
        public override void SearchOne(List<byte> buf)
        {
            base.SearchOne(buf);

            try
            {
                // With fewer than 11 bytes buffered, nothing is scanned or removed.
                if (buf.Count >= 11)
                {
                    byte state = 0;
                    int prstart = -1;
                    for (int i = 0; i < buf.Count; i++)
                    {
                        if (state == 0)
                        {
                            // buf[i + 1] past the end throws and is swallowed by the catch,
                            // leaving the buffer unchanged.
                            if (buf[i] == 3 && buf[i + 1] == 6)
                            {
                                state = 1;
                                prstart = i;
                            }
                        }
                        else if (state == 1)
                        {
                            // The end is the first index after the start, beyond 9, whose
                            // following byte is 01; the frame runs from prstart through i + 1. For
                            // example, with prstart 0 and 01 at index 11, i is 10 and the length
                            // is 10 + 1 - 0 + 1 = 12 bytes.
                            if (buf.Count > 10 && buf[i + 1] == 1 && i > 9)
                            {
                                FrameContent = new byte[i + 1 - prstart + 1];
                                buf.CopyTo(prstart, FrameContent, 0, FrameContent.Length);
                                // Removes the frame and any bytes before it. i = -1 restarts the
                                // scan, so if several frames are present the last one found is
                                // kept.
                                buf.RemoveRange(0, i + 2);
                                state = 0;
                                i = -1;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reply 03 06 (read, six data bytes) of the device at address 01: heading, pitch and roll in
        /// hundredths of a degree, 16 bits big-endian (pitch and roll signed), then the CRC.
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
                // Heading is not cast to short, so it stays unsigned, from 0 to 655.35. For
                // example, bytes 46 50 give 0x4650 = 18000, which is 180.00.
                Msg.Heading = ((FrameContent[2] << 8) | FrameContent[3]) / 100.0;
                // The cast to short makes values from 0x8000 upward negative: FF 9C gives -100,
                // which is -1.00.
                Msg.Pitch = (short)((FrameContent[4] << 8) | FrameContent[5]) / 100.0;
                Msg.Roll = (short)((FrameContent[6] << 8) | FrameContent[7]) / 100.0;
                Msg.HeadingValid = true;
                Msg.Quality = RPHInfo.RPHQuality.RollValid | RPHInfo.RPHQuality.PitchValid;
                Stamp();
            }
            catch
            {
                // Reached when the frame is shorter than 8 bytes, because the indexing throws.
                Msg.HeadingValid = false;
                Msg.Quality = RPHInfo.RPHQuality.Invalid;
            }
            finally
            {
                // Cleared whether or not decoding succeeded, so the frame is handled once.
                FrameContent = null;
            }
        }
    }
}
