/*
 * Adds a "$GPS"-headed NMEA sentence to the base sounder protocol. SearchOne lets the base remove
 * its DPT and DBS sentences first, then cuts the last complete "$GPS" sentence into sdeFrame.
 * Analyze publishes the base frames, then publishes field 1 of that sentence as one High-type
 * depth with quality 1, and clears it.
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
    public class ProtocolSouthSDE : ProtocolSounder
    {
        /// <summary>
        /// NMEA SDE
        /// </summary>
        private byte[] sdeFrame;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProtocolSouthSDE()
        {

        }


        /// <summary>
        /// NMEA0183语句分析
        /// </summary>
        /// <param name="buf"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SearchOne(List<byte> buf)
        {
            //父类解析
            base.SearchOne(buf);
            // The base removes every byte up to the end of each sentence it takes, so a "$GPS"
            // sentence that comes before the last of them never reaches this scan.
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
                        // Near the buffer's end, the look-ahead to buf[i + 3] throws, and the
                        // empty catch ends the scan, leaving those bytes in buf for the next call.
                        if (buf[i] == '$' && buf[i + 1] == 'G' && buf[i + 2] == 'P' && buf[i + 3] == 'S')
                        {
                            state = 1;
                            //记录帧开始标记
                            frameStart = i;
                        }
                    }
                    //查找帧中断
                    else if (state == 1)
                    {
                        if (buf[i] == 0x0D && buf[i + 1] == 0x0A)
                        {
                            sdeFrame = new byte[i + 1 - frameStart + 1];    //一数据帧长度
                            buf.CopyTo(frameStart, sdeFrame, 0, sdeFrame.Length);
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
        /// Sentence "$GPS..,depth,velocity,draft,..*hh": comma fields, the depth in metres in field 1.
        /// </summary>
        public override void Analyze()
        {
            base.Analyze();
            if (sdeFrame == null)
            {
                return;
            }
            try
            {
                // Splitting on '*' as well keeps the checksum out of the last field, so
                // "$GPS..,3.75,0.2,0.5*hh" gives fields[1] = "3.75". A sentence with no comma
                // makes fields[1] throw, which resets Msg.
                string[] fields = Encoding.ASCII.GetString(sdeFrame).Split(',', '*');
                PublishDepth(SounderInfo.SounderDataType.High, new double[] { Trans.ParseDouble(fields[1]) }, new byte[] { 1 });
            }
            catch
            {
                Msg.Reset();
            }
            finally
            {
                sdeFrame = null;
            }
        }
    }


} 
