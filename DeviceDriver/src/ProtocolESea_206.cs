/*
 * Extracts E-Sea 206 depth frames from the receive buffer and publishes each one as a low-channel
 * depth. SearchOne looks for an 'E' and the next \r\n, stores that span in bytesData, and cuts it
 * from buf together with any bytes before it. Analyze reads the stored frame once and then sets
 * the field back to null.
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
    /// 水深数据输出格式名称:E-Sea 206D    特征字符串:2  20  0D 0A 等
    ///          Echosounder ES206
    /// </summary>
    public class ProtocolESea_206 : ProtocolSounder
    {
        byte[] bytesData = null;

        /// <summary>
        /// 水深数据输出格式名称:E-Sea 206D  
        /// </summary>
        public ProtocolESea_206()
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

                //1.考察是否找到E
                for (i = 0; i < buf.Count; i++)
                {
                    if (StartFlag == 0)//2.是帧头，开启获取信息功能
                    {
                        if (buf[i] == 'E')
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
                            // The copy includes the E and the closing \r\n, which is i -
                            // StarttoGet + 2 bytes. Any other E before the \r\n is read as frame
                            // content, not as a new start.
                            buf.CopyTo(StarttoGet, bytesData, 0, bytesData.Length);
                            buf.RemoveRange(0, i + 2);

                            StartFlag = 0;
                            // Setting i to -1 restarts the scan from the front of the trimmed
                            // buffer. An E with no later \r\n stays in buf for the next call.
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
        /// Frame "E12.34m": the second channel's good depth in metres between the E and the m (the
        /// channel lines are "SD" + quality letter + depth + "m"; E marks the second channel, good).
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
                // Skipping byte 0 drops the E. For E12.34m\r\n the text is 12.34m\r\n, the m sits
                // at index 5, and Substring gives 12.34.
                string text = Encoding.ASCII.GetString(bytesData, 1, bytesData.Length - 1);
                int unit = text.IndexOf('m');
                // Without an m, the whole text is parsed after Trim strips the \r\n; the value
                // goes out on the low channel with flag 1.
                PublishDepth(SounderInfo.SounderDataType.Low, new double[] { Trans.ParseDouble((unit < 0 ? text : text.Substring(0, unit)).Trim()) }, new byte[] { 1 });
            }
            catch
            {
                // Any parse failure, such as a frame with no number in it, lands here and nothing
                // is published.
                Msg.Reset();
            }
            finally
            {
                bytesData = null;
            }
        }
    }
}
