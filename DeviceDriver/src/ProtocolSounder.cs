/*
 * Splits NMEA depth sentences out of a byte buffer and publishes each one as a depth reading on
 * Msg. SearchOne looks for a '$' header shaped like DPT or DBS, sorts each complete CR
 * LF-terminated sentence into one of three frame fields by its fifth byte, and removes it from the
 * buffer. Analyze resets Msg, then publishes pending frames in the order DPT, DBS, other, clearing
 * each after use. Derived protocols call both methods first, then handle their own frames through
 * PublishDepth.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;
using Collector;

namespace DeviceDriver
{
    public class ProtocolSounder : Protocol<DepthInfo>
    {
        /// <summary>
        /// DPT NMEA0183
        /// </summary>
        private byte[] dptFrame;
        /// <summary>
        /// DBS NMEA0183
        /// </summary>
        private byte[] dbsFrame;
        /// <summary>
        /// 其他深度语句 NMEA0183
        /// </summary>
        private byte[] otherFrame;

        /// <summary>
        /// NMEA0183语句分析
        /// </summary>
        /// <param name="buf"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SearchOne(List<byte> buf)
        {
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
                        // The look-ahead reaches buf[i + 5]; near the buffer's end it throws, and
                        // the empty catch leaves the partial sentence in buf. In "$SDDPT", '$' is
                        // at 0, 'D' at 3, 'P' at 4 and 'T' at 5.
                        if (buf[i] == '$' && buf[i + 3] == 'D' && buf[i + 5] == 'T')   //$DDDPT  同$SDDPT
                        {
                            state = 1;

                            frameStart = i;
                        }
                        else if (buf[i] == '$' && buf[i + 3] == 'D' && buf[i + 4] == 'B' && buf[i + 5] == 'S')//$DDBS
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
                            // Offset 4 decides the field: 'P' (0x50) for DPT, 'B' (0x42) for DBS,
                            // and any other byte, which only the first header test lets through,
                            // for otherFrame. Each branch removes every byte up to the LF, and a
                            // later sentence of the same kind overwrites an earlier one.
                            if (buf[frameStart + 4] == 0x50)
                            {
                                //0x50 $SDDPT模式
                                dptFrame = new byte[i + 1 - frameStart + 1];

                                buf.CopyTo(frameStart, dptFrame, 0, dptFrame.Length);

                                buf.RemoveRange(0, i + 2);
                            }
                            else if (buf[frameStart + 4] == 0x42) //0x42 $DBS模式
                            {
                                dbsFrame = new byte[i + 1 - frameStart + 1];

                                buf.CopyTo(frameStart, dbsFrame, 0, dbsFrame.Length);

                                buf.RemoveRange(0, i + 2);
                            }
                            else  //其他深度语句
                            {
                                otherFrame = new byte[i + 1 - frameStart + 1];

                                buf.CopyTo(frameStart, otherFrame, 0, otherFrame.Length);

                                buf.RemoveRange(0, i + 2);
                            }
                            state = 0;

                            i = -1;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 按照指定的通讯协议解析一个缓冲区，并生成物理量  
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Analyze()
        {
            // Msg is cleared once before all frames; each published frame then overwrites its
            // fields and raises OnGetNewData separately.
            string[] arrX = null;

            (Msg as DepthInfo).Reset();

            try
            {
                //$SDDPT模式
                if (dptFrame != null)
                {
                    // For DPT, field 1 holds the depth. Fewer than 2 fields causes a return, and
                    // the frame stays set for the next Analyze.
                    arrX = Encoding.ASCII.GetString(dptFrame, 0, dptFrame.Length).Split(',');

                    // An early return here also skips the DBS and other frames in this call. For
                    // example, "$SDDPT,3.75,0.5*hh" splits into three fields with arrX[1] =
                    // "3.75".
                    if (arrX.Length < 2)
                        return;

                    (Msg as SounderInfo).Depth = new double[] { TransferTools.StrToDouble(arrX[1]) };
                    (Msg as SounderInfo).Quality = new byte[] { 1 };
                    (Msg as SounderInfo).Flag = Environment.TickCount;
                    (Msg as SounderInfo).Type = SounderInfo.SounderDataType.MultiSounder;
                    (Msg as SounderInfo).Time = DateTime.Now;
                    (Msg as DepthInfo).OnGetNewData();

                    // The frame is cleared only after publishing, so a throw above reaches the
                    // catch, which drops every pending frame.
                    dptFrame = null;
                }

                //$DBS模式
                if (dbsFrame != null)
                {
                    arrX = Encoding.ASCII.GetString(dbsFrame, 0, dbsFrame.Length).Split(',');

                    // A standard "$SDDBS,12.3,f,3.75,M,2.0,F*hh" splits into seven fields with the
                    // metres value "3.75" at arrX[3]. Fewer fields return early, which keeps this
                    // frame and skips otherFrame.
                    if (arrX.Length < 7)
                        return;

                    (Msg as SounderInfo).Depth = new double[] { TransferTools.StrToDouble(arrX[3]) };
                    (Msg as SounderInfo).Quality = new byte[] { 1 };
                    (Msg as SounderInfo).Flag = Environment.TickCount;
                    (Msg as SounderInfo).Type = SounderInfo.SounderDataType.SDDBS;
                    (Msg as SounderInfo).Time = DateTime.Now;
                    (Msg as DepthInfo).OnGetNewData();

                    dbsFrame = null;
                }

                //其他深度语句
                if (otherFrame != null)
                {
                    arrX = Encoding.ASCII.GetString(otherFrame, 0, otherFrame.Length).Split(',');

                    // Other sentences need at least five fields and also take arrX[3] as the
                    // depth.
                    if (arrX.Length < 5)
                        return;

                    (Msg as SounderInfo).Depth = new double[] { TransferTools.StrToDouble(arrX[3]) };
                    (Msg as SounderInfo).Quality = new byte[] { 1 };
                    (Msg as SounderInfo).Flag = Environment.TickCount;
                    (Msg as SounderInfo).Type = SounderInfo.SounderDataType.MultiSounder;
                    (Msg as SounderInfo).Time = DateTime.Now;
                    (Msg as DepthInfo).OnGetNewData();

                    otherFrame = null;
                }
            }
            catch
            {
                // A parse failure discards all three frames, including ones not reached yet, so a
                // bad sentence is not retried.
                dptFrame = null;
                dbsFrame = null;
                otherFrame = null;
                //发生异常则初始化
                (Msg as DepthInfo).Reset();
            }
        }

        /// <summary>
        /// Publishes a depth read from a vendor frame: depths in metres, one quality per depth (1 good).
        /// </summary>
        protected void PublishDepth(SounderInfo.SounderDataType type, double[] depth, byte[] quality)
        {
            // Sets the same fields the NMEA path sets, but from arrays built by the caller, so
            // subclasses publish in the same way.
            Msg.Depth = depth;
            Msg.Quality = quality;
            Msg.Type = type;
            Msg.Flag = Environment.TickCount;
            Msg.Time = DateTime.Now;
            Msg.OnGetNewData();
        }
    }
}
