/*
 * Pulls one frame of AT201 compass text out of a shared receive buffer, then parses its pitch,
 * roll and heading into Msg. SearchOne must run before Analyze: it scans for a 'P'…CR LF frame,
 * copies it into FrameContent and removes the consumed bytes from the buffer. Analyze reads
 * FrameContent with a regular expression, fills Msg and then clears FrameContent. Each frame is
 * therefore analysed at most once, and Analyze does nothing until SearchOne has found another
 * frame.
 */
namespace DeviceDriver.CompassDriver
{
    using System;
    using System.Collections.Generic;
    using HCollector.FunctionClass;
    using HCollector.DataSturct;
    using QUADATIA.CommunicationLibrary;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// AT201罗经数据协议
    /// </summary>
    public class ProtocolAt201 : ProtocolCompass
    {
        /// <summary>
        /// 单次数据包信息
        /// </summary>
        private byte[] FrameContent { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProtocolAt201() : base()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="comm"></param>
        public ProtocolAt201(ICommunication comm) : base(comm)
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
                // State 0 looks for the 'P' that starts a frame; state 1 looks for the CR LF that
                // ends it. prstart holds the index of that 'P'.
                byte state = 0;
                int prstart = -1;
                for (int i = 0; i < buf.Count; i++)
                {
                    if (state == 0)
                    {
                        if (buf[i] == 'P')
                        {
                            state = 1;
                            prstart = i;
                        }
                    }
                    else if (state == 1)
                    {
                        // If CR is the last buffered byte, buf[i + 1] throws and the catch below
                        // leaves the buffer unchanged, so the frame is picked up on a later call
                        // once LF has arrived.
                        if (buf[i] == 13 && buf[i + 1] == 10)
                        {
                            // Length runs from 'P' through the LF. For example, with prstart 2 and
                            // CR at 20, the length is 20 + 1 - 2 + 1 = 20 bytes, covering indices
                            // 2 to 21.
                            FrameContent = new byte[i + 1 - prstart + 1];
                            buf.CopyTo(prstart, FrameContent, 0, FrameContent.Length);
                            // Any noise before the 'P' is discarded along with the frame.
                            // Resetting i to -1 rescans the shortened buffer from its start, so if
                            // several frames are buffered, the last one found is the one kept.
                            buf.RemoveRange(0, i + 2);
                            state = 0;
                            i = -1;
                        }
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Frame "P1.50R-2.25H123.40": pitch (P), roll (R) and heading (H) in degrees, each a letter and its
        /// number.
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
                // Each letter-number pair is one match; "P1.50R-2.25H123.40" gives three. Because
                // the letter group admits only P, R or H, the default case below is always H.
                foreach (Match item in Regex.Matches(Encoding.ASCII.GetString(FrameContent), @"([PRH])\s*([-+]?\d+(?:\.\d+)?)"))
                {
                    double value = Trans.ParseDouble(item.Groups[2].Value);
                    switch (item.Groups[1].Value)
                    {
                        case "P":
                            Msg.Pitch = value;
                            break;
                        case "R":
                            Msg.Roll = value;
                            break;
                        default:
                            Msg.Heading = value;
                            Msg.HeadingValid = true;
                            break;
                    }
                }
                // This is set whenever parsing does not throw, including when the text held no
                // matching pairs.
                Msg.Quality = RPHInfo.RPHQuality.RollValid | RPHInfo.RPHQuality.PitchValid;
                Stamp();
            }
            catch
            {
                // Any exception from parsing or conversion marks the heading and quality invalid.
                Msg.HeadingValid = false;
                Msg.Quality = RPHInfo.RPHQuality.Invalid;
            }
            finally
            {
                // Runs on success, failure or early exception alike, so the same frame is never
                // parsed twice.
                FrameContent = null;
            }
        }
    }
}
