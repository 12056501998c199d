/*
 * Extracts SDH13D lines that start with DT and end at \r from the receive buffer, and publishes
 * the depth in each as a high-channel value. SearchOne keeps one line in bytesData and removes it,
 * along with any earlier bytes, from buf. Analyze parses that line and resets the field to null.
 */
using System;
using System.Collections.Generic;
using HCollector.DataSturct;
using System.Net.Sockets;
using Collector;
using System.Text;
using QUADATIA.CommunicationLibrary;

namespace DeviceDriver
{
    /// <summary>
    ///水深数据输出格式名称:SDH13D    特征字符串：3 ～8      0D  0A等
    ///              "DT,,16.6,M,2016091424,"   
    /// </summary>
    public class ProtocolSdh13D : ProtocolSounder
    {
        byte[] bytesData = null;

        /// <summary>
        /// 水深数据输出格式名称:SDH13D 
        /// </summary>
        public ProtocolSdh13D()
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

                //1.考察是否找到DT,结束符为\r
                for (i = 0; i < buf.Count; i++)
                {
                    if (StartFlag == 0)//2.是帧头，开启获取信息功能
                    {
                        // A start needs D immediately followed by T, and this test runs only while
                        // no frame is open.
                        if (buf[i] == 'D' && buf[i+1] == 'T')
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
                        if (buf[i] == '\r' )
                        {
                            //认为找到结束符,该数据块返回并退出本函数调用。                        
                            bytesData = new byte[i - StarttoGet + 1];
                            // Ending at \r gives i - StarttoGet + 1 bytes with the \r last. A
                            // following \n stays in buf and is passed over by the next scan.
                            buf.CopyTo(StarttoGet, bytesData, 0, bytesData.Length);
                            buf.RemoveRange(0, i + 1);

                            StartFlag = 0;
                            // Setting i to -1 restarts at index 0 of the trimmed buffer. A line
                            // with no \r yet is kept for a later call.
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
        /// Frame "DT,,16.6,M,2016091424,": comma fields, the depth in metres in field 2.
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
                string[] fields = Encoding.ASCII.GetString(bytesData).TrimEnd('\r').Split(',');
                // For DT,,16.6,M,2016091424, the split yields DT, empty, 16.6, M, 2016091424 and
                // an empty last field, so fields[2] gives 16.6 m with flag 1.
                PublishDepth(SounderInfo.SounderDataType.High, new double[] { Trans.ParseDouble(fields[2]) }, new byte[] { 1 });
            }
            catch
            {
                // A frame that is too short or not numeric falls here and is not published.
                Msg.Reset();
            }
            finally
            {
                bytesData = null;
            }
        }
    }
}
