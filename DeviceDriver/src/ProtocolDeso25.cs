/*
 * Cuts DESO25 depth frames out of the shared receive buffer and publishes the depth from each.
 * SearchOne scans buf for a 'D' followed later by \r\n. It copies that span into the bytesData
 * field and removes the span, plus everything before it, from buf. Analyze then parses that copy
 * and clears the field, so it publishes nothing unless a SearchOne call has stored a frame first.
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
    ///水深数据输出格式名称:DESO25    特征字符串：24     0D 0A 等
    ///              D,,7315,M
    /// </summary>
    public class ProtocolDeso25 : ProtocolSounder
    {
        /// <summary>
        /// Holds the frame found by SearchOne until Analyze consumes it; null means no frame is
        /// waiting.
        /// </summary>
        byte[] bytesData = null;

        /// <summary>
        /// 水深数据输出格式名称:DESO25 
        /// </summary>
        public ProtocolDeso25()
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

                //1.考察是否找到D,结束符为\r\n
                for (i = 0; i < buf.Count; i++)
                {
                    if (StartFlag == 0)//2.是帧头，开启获取信息功能
                    {
                        if (buf[i] == 'D')
                        {
                            StartFlag = 1;
                            StarttoGet = i;
                        }
                        else
                            continue;
                    }
                    else if (StartFlag == 1)// ~开启获取功能中
                    {
                        //判断是否是\r\n，是则结束
                        if (buf[i] == '\r' && buf[i + 1] == '\n')
                        {
                            //认为找到结束符,该数据块返回并退出本函数调用。                        
                            bytesData = new byte[i + 1 - StarttoGet + 1];
                            // The length i - StarttoGet + 2 runs from the D through the \n. For
                            // example, a D at 3 and a \r at 12 give 11 bytes (3..13), and
                            // RemoveRange(0, 14) also drops the three bytes of noise before the D.
                            buf.CopyTo(StarttoGet, bytesData, 0, bytesData.Length);
                            buf.RemoveRange(0, i + 2);

                            StartFlag = 0;
                            // Setting i to -1 restarts the scan at index 0 of the shortened buffer
                            // after the loop's increment. A D with no later \r\n leaves buf as it
                            // is, so the frame can complete on a later call.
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
        /// Frame "D,,7315,M": comma fields, the depth in centimetres in field 2.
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
                string[] fields = Encoding.ASCII.GetString(bytesData).TrimEnd('\r', '\n').Split(',');
                // For D,,7315,M the split gives D, empty, 7315, M, so field 2 yields 7315 / 100 =
                // 73.15 m, published as one high-channel value with flag 1.
                PublishDepth(SounderInfo.SounderDataType.High, new double[] { Trans.ParseDouble(fields[2]) / 100 }, new byte[] { 1 });
            }
            catch
            {
                Msg.Reset();
            }
            finally
            {
                // Clearing in finally means a stored frame, parsed or not, is handled at most
                // once.
                bytesData = null;
            }
        }
    }
}
