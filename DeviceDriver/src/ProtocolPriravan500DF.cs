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
    ///水深数据输出格式名称:Priravan500DF    特征字符串:2  0C  0A 等
    ///             $DAT1
    /// </summary>
    public class ProtocolPriravan500DF : ProtocolSounder
    {
        byte[] bytesData = null;

        /// <summary>
        /// 水深数据输出格式名称:Priravan500DF    
        /// </summary>
        public ProtocolPriravan500DF()
            : base()
        {
        }

        /// <summary>
        /// Cuts DT…\r\n messages from the front of buf. Bytes before the marker are dropped along
        /// with the message, and an unterminated tail stays for the next call.
        /// </summary>
        public override void SearchOne(List<Byte> buf)
        {
            base.SearchOne(buf);

            try
            {
                int i = 0;
                //调用终止符和结束符判断算法
                byte StartFlag = 0;     //0:未读到起始符,1:读到起始符,还没有读到结束符
                int StarttoGet = -1;      //记录读到的起始符位置            

                //考察是否找到DT，结束符为\r\n
                for (i = 0; i < buf.Count; i++)
                {
                    if (StartFlag == 0)//是帧头，开启获取信息功能
                    {
                        // Reads buf[i + 1]. A lone D at the end of buf throws into the empty
                        // catch, which ends the scan.
                        if (buf[i] == 'D' && buf[i + 1] == 'T')
                        {
                            StartFlag = 1;
                            StarttoGet = i;
                        }
                        else
                            continue;
                    }
                    else if (StartFlag == 1)// 开启获取功能中
                    {
                        //判断是否是\r\n，是则结束
                        if (buf[i] == '\r' && buf[i + 1] == '\n')
                        {
                            //认为找到结束符,该数据块返回并退出本函数调用。                        
                            bytesData = new byte[i + 1 - StarttoGet + 1];
                            // The copy runs from the D through the \n. Example:
                            // DT at 2 and \r at 10 copy 10 bytes, 2..11.
                            buf.CopyTo(StarttoGet, bytesData, 0, bytesData.Length);
                            // Removes 0..i+1 so the \n goes too.
                            buf.RemoveRange(0, i + 2);

                            StartFlag = 0;
                            // The loop's i++ makes this 0, so the scan starts again at the new
                            // index 0.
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
        /// Frame "DT..,A,A12.3M" (high frequency) or "..,A,12.3M" (low): the last field is the depth in
        /// metres before M, the high channel marked by a leading A; the field before ends with the quality, A
        /// good or V bad.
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
                string depth = fields[fields.Length - 1].TrimEnd('M');
                bool high = depth.StartsWith("A");
                byte quality = (byte)(fields[fields.Length - 2].EndsWith("A") ? 1 : 0);
                PublishDepth(high ? SounderInfo.SounderDataType.High : SounderInfo.SounderDataType.Low,
                    new double[] { Trans.ParseDouble(high ? depth.Substring(1) : depth) }, new byte[] { quality });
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
