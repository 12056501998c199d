/*
 * Cuts sound-velocity frames out of a shared receive buffer and parses the speed value into Msg,
 * choosing both framing and parsing by SVP_Type. SearchOne picks the framer: Self_Control and
 * Real_ADDR take frames that start with a space, and Real_CHN and Real_FGP take frames that start
 * with "$P", all ending with CR LF. The framed bytes are held in Buf, which Analyze hands to the
 * matching parser, so SearchOne is expected to run before each Analyze. Each parser clears Buf
 * once consumed and calls Msg.Reset if parsing throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QUADATIA.CommunicationLibrary;
using QUADATIA.TalsaTec.SounderCollection;

/// <summary>
/// 多波束通讯 - 声速 - 协议
/// </summary>
namespace QUADATIA.TalsaTec.SounderCommunicate
{
    public class ProtocolVelocity : Protocol<VelocityInfo>
    {
        /// <summary>
        /// Selects both framer and parser; a value outside the four handled cases leaves Buf and
        /// Msg untouched.
        /// </summary>
        public SVPType SVP_Type;
        /// <summary>
        /// Frame from the last SearchOne, or an empty array if none was found; set to null once a
        /// parser has consumed it.
        /// </summary>
        private byte[] Buf;

        /// <summary>
        /// 搜索一个完整的数据包
        /// 委托给缓冲区,传入的协议对象中含有用来查找包头包尾的索引
        /// </summary>
        /// <param name="buf">缓冲区</param>
        public override void SearchOne(List<byte> buf)
        {
            base.SearchOne(buf);
            switch (SVP_Type)
            {
                case SVPType.Self_Control:
                case SVPType.Real_ADDR:
                    Buf = SearchValuePacket(buf);
                    break;
                case SVPType.Real_CHN:
                case SVPType.Real_FGP:
                    Buf = SearchSentencePacket(buf);
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// 分析数据包
        /// VelocityInfo对象从ProtocolVelocity对象继承了Date
        /// </summary>
        public override void Analyze()
        {
            base.Analyze();
            switch (SVP_Type)
            {
                case SVPType.Self_Control:
                    AnalyzeSelfControl();
                    break;
                case SVPType.Real_ADDR:
                    AnalyzeRealAddr();
                    break;
                case SVPType.Real_CHN:
                    AnalyzeRealChn();
                    break;
                case SVPType.Real_FGP:
                    AnalyzeRealFgp();
                    break;
                default:
                    break;
            }
        }

        #region  对信息包进行解码

        /// <summary>
        /// 截取包里一段以空格开头、回车换行结尾的声速报文
        /// </summary>
        /// <param name="e">缓冲区的引用</param>
        /// <returns></returns>
        private byte[] SearchValuePacket(List<byte> e)
        {
            // Stays empty when no complete frame is found, and an empty frame later makes the
            // parser throw and reset Msg.
            byte[] re = new byte[0];
            try
            {
                int index = 0;
                byte byt = 0;
                int startIndex = -1;
                for (; index < e.Count; index++)
                {
                    // byt is the scan state: 0 looks for a leading space (32), 1 looks for CR LF
                    // (13, 10) after it.
                    if (byt == 0)
                    {
                        if (e[index] == 32)
                        {
                            byt = 1;
                            startIndex = index;
                        }
                    }
                    else if (byt == 1)
                    {
                        // If a CR is the last byte, e[index + 1] throws, and the empty catch then
                        // returns whatever frame was already taken.
                        if (e[index] == 13 && e[index + 1] == 10)
                        {
                            // Length runs from the space through the LF; for example, a space at 0
                            // and a CR at 7 give 7 + 2 - 0 = 9 bytes.
                            re = new byte[index + 2 - startIndex];
                            e.CopyTo(startIndex, re, 0, re.Length);
                            // Removing the frame and setting index to -1 restarts the scan at 0
                            // after the increment, so a later frame overwrites re and only the
                            // last one found is returned, while earlier ones are dropped from the
                            // buffer.
                            e.RemoveRange(startIndex, re.Length);
                            byt = 0;
                            index = -1;
                        }
                    }
                }
            }
            catch { }
            return re;
        }

        /// <summary>
        /// 截取包里的一段数据报文
        /// </summary>
        /// <param name="e">缓冲区的引用</param>
        /// <returns></returns>
        private byte[] SearchSentencePacket(List<byte> e)
        {
            byte[] re = new byte[0];
            try
            {
                int index = 0;
                byte byt = 0;
                int startIndex = -1;
                for (; index < e.Count; index++)
                {
                    if (byt == 0)
                    {
                        // A frame starts at '$' (36) followed by 'P' (80); bytes before that start
                        // are not removed from the buffer.
                        if (e[index] == 36 && e[index + 1] == 80)
                        {
                            byt = 1;
                            startIndex = index;
                        }
                    }
                    else if (byt == 1)
                    {
                        if (e[index] == 13 && e[index + 1] == 10)
                        {
                            re = new byte[index + 2 - startIndex];
                            e.CopyTo(startIndex, re, 0, re.Length);
                            e.RemoveRange(startIndex, re.Length);
                            byt = 0;
                            index = -1;
                        }
                    }
                }
            }
            catch { }
            return re;
        }
        #endregion

        #region  解析信息包s

        #region  声速

        /// <summary>
        /// 直接读取报文中的声速值
        /// </summary>
        private void AnalyzeSelfControl()
        {
            try
            {
                if (Buf != null)
                {
                    {
                        #region  解析到 数据

                        {
                            // Skips the leading space and takes Length - 2 bytes, up to and
                            // including the CR; " 1500.5\r\n" (9 bytes) gives "1500.5\r", and
                            // double.Parse accepts the trailing CR as white space.
                            Msg.SounderVelocity = double.Parse(Encoding.ASCII.GetString(Buf, 1, Buf.Length - 2));
                            // new DateTime() is DateTime.MinValue, not the current time.
                            Msg.VDate = new DateTime();
                            // Only this path sets IsDataNormal; the other parsers leave it as it
                            // was.
                            Msg.IsDataNormal = true;
                        }

                        #endregion  解析到 数据
                    }
                    // Clearing Buf keeps the same frame from being parsed twice.
                    Buf = null;
                }
            }
            catch
            {
                Buf = null;
                // Any parse failure, including an empty frame, returns Msg to 1445 and not-normal.
                Msg.Reset();
            }
        }

        /// <summary>
        /// 直接读取报文中的声速值
        /// </summary>
        private void AnalyzeRealAddr()
        {
            try
            {
                if (Buf != null)
                {
                    {
                        #region  解析到 数据

                        {
                            // Uses the same slice as the self-control parser, but IsDataNormal is
                            // not set here.
                            Msg.SounderVelocity = double.Parse(Encoding.ASCII.GetString(Buf, 1, Buf.Length - 2));
                            Msg.VDate = new DateTime();
                        }

                        #endregion  解析到 数据
                    }
                    Buf = null;
                }
            }
            catch
            {
                Buf = null;
                Msg.Reset();
            }
        }

        /// <summary>
        /// 按分隔符拆分报文后读取声速值
        /// </summary>
        private void AnalyzeRealChn()
        {
            try
            {
                if (Buf != null)
                {
                    // The whole frame, including CR LF, is decoded and then split on '*'.
                    string[] s = Encoding.ASCII.GetString(Buf, 0, Buf.Length).Split('*');
                    {
                        #region  解析到 数据

                        {
                            // s[1] is the text between the first and second '*', or to the end;
                            // "$P*1500.2\r\n" gives "1500.2\r\n", which parses with its trailing
                            // white space. A frame with no '*' throws here and goes to the catch.
                            Msg.SounderVelocity = double.Parse(s[1]);
                            Msg.VDate = new DateTime();
                        }

                        #endregion  解析到 数据
                    }
                    Buf = null;
                }
            }
            catch
            {
                Buf = null;
                Msg.Reset();
            }
        }

        /// <summary>
        /// 按分隔符拆分报文后读取声速值
        /// </summary>
        private void AnalyzeRealFgp()
        {
            try
            {
                if (Buf != null)
                {
                    string[] s = Encoding.ASCII.GetString(Buf, 0, Buf.Length).Split('*');
                    {
                        #region  解析到 数据

                        {
                            // Same parse as the Real_CHN path.
                            Msg.SounderVelocity = double.Parse(s[1]);
                            Msg.VDate = new DateTime();
                        }

                        #endregion  解析到 数据
                    }
                    Buf = null;
                }
            }
            catch
            {
                Buf = null;
                Msg.Reset();
            }
        }
        #endregion
        #endregion
    }
}
