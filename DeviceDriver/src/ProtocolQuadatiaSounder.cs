/*
 * Finds and decodes a vendor depth frame on top of the NMEA sentences that the base sounder
 * protocol handles. SearchOne lets the base take its sentences out of the buffer first, then cuts
 * the last complete "DT"…CR LF frame into quadatiaFrame. Analyze lets the base publish first, then
 * turns that frame into one or two depths and clears it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;
using Collector;
using System.Text;

namespace DeviceDriver
{
    public class ProtocolQuadatiaSounder : ProtocolSounder
    {
        /// <summary>
        /// QUADATIA
        /// </summary>
        private byte[] quadatiaFrame;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProtocolQuadatiaSounder()
        {
        }

        /// <summary>
        /// NMEA0183语句分析 QUADATIA
        /// </summary>
        /// <param name="buf"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SearchOne(List<byte> buf)
        {
            //父类解析
            base.SearchOne(buf);

            try
            {
                int i;

                byte state = 0;

                int frameStart = -1;

                for (i = 0; i < buf.Count; i++)
                {
                    //查找帧头
                    if (state == 0)
                    {
                        // At the last byte, buf[i + 1] throws, and the empty catch ends the scan
                        // with the unfinished bytes left in buf.
                        if (buf[i] == 'D' && buf[i + 1] == 'T')
                        {
                            state = 1;

                            frameStart = i;
                        }
                    }
                    //查找帧中断
                    else if (state == 1)
                    {
                        if (buf[i] == 0x0D && buf[i + 1] == 0x0A)
                        {
                            // A header at 0 and a CR at 11 give 11 + 1 - 0 + 1 = 13 bytes, through
                            // the LF; removing i + 2 items also drops any bytes before the header.
                            quadatiaFrame = new byte[i + 1 - frameStart + 1];    //一数据帧长度
                            buf.CopyTo(frameStart, quadatiaFrame, 0, quadatiaFrame.Length);
                            buf.RemoveRange(0, i + 2);

                            state = 0;

                            i = -1;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Frame "DT" + quality (1 good) + the depth in centimetres as eight digits, and for a dual-channel
        /// sounder a second quality and depth: "DT100001234\r\n" is 12.34 m.
        /// </summary>
        public override void Analyze()
        {
            base.Analyze();
            if (quadatiaFrame == null)
            {
                return;
            }
            try
            {
                // Skips "DT", leaving the quality digit at 0 and eight centimetre digits at 1..8;
                // fewer than nine characters make Substring throw, and the catch resets Msg.
                string text = Encoding.ASCII.GetString(quadatiaFrame, 2, quadatiaFrame.Length - 2).TrimEnd('\r', '\n');
                double first = Trans.ParseDouble(text.Substring(1, 8)) / 100;
                if (text.Length >= 18)
                {
                    PublishDepth(SounderInfo.SounderDataType.DF, new double[] { first, Trans.ParseDouble(text.Substring(10, 8)) / 100 },
                        new byte[] { (byte)(text[0] == '1' ? 1 : 0), (byte)(text[9] == '1' ? 1 : 0) });
                }
                else
                {
                    PublishDepth(SounderInfo.SounderDataType.High, new double[] { first }, new byte[] { (byte)(text[0] == '1' ? 1 : 0) });
                }
            }
            catch
            {
                Msg.Reset();
            }
            finally
            {
                quadatiaFrame = null;
            }
        }
    }
}
