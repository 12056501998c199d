/*
 * Extracts ODEM Echotrac lines that start with ET or et and end at \r, and publishes each depth on
 * the channel chosen by the case of the start. SearchOne stores the line in bytesData and cuts it,
 * plus any earlier bytes, from buf. Analyze parses the stored line and then clears it.
 */
using System;
using System.Collections.Generic;
using HCollector.DataSturct;
using System.Net.Sockets;
using HCollector.FunctionClass;
using System.Text;
using QUADATIA.CommunicationLibrary;

namespace DeviceDriver
{
    /// <summary>
    /// 水深数据输出格式名称:ODEM echotrac    特征字符串:5  0D 0A
    /// DT  2  5.64  M
    /// </summary>
    public class ProtocolOdomEchoTrac : ProtocolSounder
    {
        byte[] bytesData = null;

        /// <summary>
        /// 水深数据输出格式名称:ODEM echotrac
        /// </summary>
        public ProtocolOdomEchoTrac()
            : base()
        {
        }

        public override void SearchOne(List<Byte> buf)
        {
            base.SearchOne(buf);
            try
            {
                int i = 0;
                //调用终止符和结束符判断算法
                byte StartFlag = 0;     //0:未读到起始符,1:读到起始符,还没有读到结束符
                int StarttoGet = -1;      //记录读到的起始符位置
                //考察是否找到ET,et结束符为0D
                for (i = 0; i < buf.Count; i++)
                {
                    if (StartFlag == 0)//2.是帧头，开启获取信息功能
                    {
                        // Only the two exact cases start a frame; Et or eT are skipped as noise.
                        if (buf[i] == 'E' && buf[i + 1] == 'T')
                        {
                            StartFlag = 1;
                            StarttoGet = i;
                        }
                        else if (buf[i] == 'e' && buf[i + 1] == 't')
                        {
                            StartFlag = 1;
                            StarttoGet = i;
                        }
                        else
                            continue;
                    }
                    else if (StartFlag == 1)// ~开启获取功能中
                    {
                        //判断是否是\r，是则结束
                        if (buf[i] == '\r')
                        {

                            // The end is a single \r, so the copy is i - StarttoGet + 1 bytes,
                            // from the E or e through the \r. The \n of a \r\n pair stays in buf
                            // and is skipped as noise on the next scan.
                            bytesData = new byte[i  - StarttoGet + 1];
                            buf.CopyTo(StarttoGet, bytesData, 0, bytesData.Length);
                            buf.RemoveRange(0, i + 1);

                            StartFlag = 0;
                            // Setting i to -1 restarts the scan at the front of the trimmed
                            // buffer. A line with no \r yet is kept in buf.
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
        /// Frame "ET  2  5.64  M" (high frequency) or "et ..." (low): space-separated, the depth in metres
        /// is the third item.
        /// </summary>
        public override void Analyze()
        {
            base.Analyze();
            if (bytesData == null)
            {
                return;
            }
            try
            {
                // For ET  2  5.64  M\r the split gives ET, 2, 5.64, M, so items[2] is 5.64.
                string[] items = Encoding.ASCII.GetString(bytesData).Split(new char[] { ' ', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                // Byte 0 is E for an upper-case frame, which gives High. A lower-case e gives Low.
                PublishDepth(bytesData[0] == 'E' ? SounderInfo.SounderDataType.High : SounderInfo.SounderDataType.Low,
                    new double[] { Trans.ParseDouble(items[2]) }, new byte[] { 1 });
            }
            catch
            {
                Msg.Reset();
            }
            finally
            {
                bytesData = null;
            }
        }
    }
}
