/*
 * Takes one TSS text frame from a shared receive buffer and parses heave, roll, pitch and a status
 * flag into Msg. SearchOne marks a start at ':' or '=', ends the frame at CR LF, copies it into
 * FrameContent and removes the consumed bytes. Analyze reads each number at a fixed character
 * offset, sets Quality from the case of the status letter, and clears FrameContent. Heading and
 * HeadingValid are never set on success, and Analyze only acts after SearchOne has stored a frame.
 */
namespace DeviceDriver.CompassDriver
{
    using System;
    using System.Collections.Generic;
    using HCollector.FunctionClass;
    using HCollector.DataSturct;
    using QUADATIA.CommunicationLibrary;
    using System.Text;

    /// <summary>
    /// TSS罗经数据协议
    /// </summary>
    public class ProtocolTSS : ProtocolCompass
    {
        /// <summary>
        /// 单次数据包信息
        /// </summary>
        private byte[] FrameContent { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProtocolTSS() : base()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="comm"></param>
        public ProtocolTSS(ICommunication comm) : base(comm)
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
                byte state = 0;
                int prstart = -1;
                for (int i = 0; i < buf.Count; i++)
                {
                    if (state == 0)
                    {
                        // Both start characters lead to the same state, and Analyze parses frames
                        // from either with the same offsets.
                        if (buf[i] == ':')
                        {
                            state = 1;
                            prstart = i;
                        }
                        else if (buf[i] == '=')
                        { 
                            state = 1;
                            prstart = i;
                        }
                    }
                    else if (state == 1)
                    {
                        // A CR that is the last buffered byte makes buf[i + 1] throw, and the
                        // catch keeps the buffer for a later call.
                        if (buf[i] == 13 && buf[i + 1] == 10)
                        {
                            // The frame spans from the start character through the LF. Removing up
                            // to i + 2 and resetting i rescans the buffer, so the last complete
                            // frame found is the one kept.
                            FrameContent = new byte[i + 1 - prstart + 1];
                            buf.CopyTo(prstart, FrameContent, 0, FrameContent.Length);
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
        /// TSS1 frame ":XXAAAA MHHHHQMRRRR MPPPP": accelerations in hex, then heave in centimetres, the
        /// status letter (lower case while settling), roll and pitch in hundredths of a degree, each number after
        /// its sign (space or -).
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
                string text = Encoding.ASCII.GetString(FrameContent);
                // Offsets: 8 is the heave sign and 9–12 its digits; 13 is the status letter; 14 is
                // the roll sign and 15–18 its digits; 20 is the pitch sign and 21–24 its digits.
                // For example, "-0012" at 8–12 gives 12 / 100 × -1 = -0.12.
                Msg.Heave = int.Parse(text.Substring(9, 4)) / 100.0 * (text[8] == '-' ? -1 : 1);
                Msg.Roll = int.Parse(text.Substring(15, 4)) / 100.0 * (text[14] == '-' ? -1 : 1);
                Msg.Pitch = int.Parse(text.Substring(21, 4)) / 100.0 * (text[20] == '-' ? -1 : 1);
                // An upper-case status gives Common and a lower-case one Invalid. The flag is
                // taken only from this character, not from how the numbers parsed.
                Msg.Quality = char.IsUpper(text[13]) ? RPHInfo.RPHQuality.Common : RPHInfo.RPHQuality.Invalid;
                Stamp();
            }
            catch
            {
                // A frame shorter than 25 characters, or digits that are not numeric, make
                // Substring or int.Parse throw and end up here.
                Msg.HeadingValid = false;
                Msg.Quality = RPHInfo.RPHQuality.Invalid;
            }
            finally
            {
                // Cleared on every path, so a frame is never parsed twice.
                FrameContent = null;
            }
        }
    }
}
