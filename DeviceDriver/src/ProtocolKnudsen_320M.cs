/*
 * Extracts Knudsen 320M $PKEL sentences from the receive buffer and publishes one or two depths
 * from each. SearchOne matches the five bytes $PKEL, copies through the next \r\n into bytesData,
 * and removes the sentence and everything before it from buf. Analyze strips the checksum and
 * reads the last two comma fields. It chooses dual-frequency or high-only output by whether the
 * low field parses, then clears bytesData.
 */
using System;
using System.Collections.Generic;
using HCollector.DataSturct;
using System.Net.Sockets;
using Collector;
using System.Text;
using QUADATIA.CommunicationLibrary;
using System.Globalization;

namespace DeviceDriver
{
    /// <summary>
    ///水深数据输出格式名称:美国Knudsen 320M    特征字符串：11     0C  0B  0A  09  08 07  
    ///           以 $PKEL 开头包括岩性信息
    /// </summary>
    public class ProtocolKnudsen_320M : ProtocolSounder
    {
        byte[] bytesData = null;

        /// <summary>
        /// 水深数据输出格式名称:美国Knudsen 320M  
        /// </summary>
        public ProtocolKnudsen_320M()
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

                //1.考察是否找到$PKEL,结束符为\r\n
                for (i = 0; i < buf.Count; i++)
                {                    
                    if (StartFlag == 0)//2.是帧头，开启获取信息功能
                    {                        
                        // The whole five-byte prefix must match, so a $ that opens any other
                        // sentence does not start a frame.
                        if (buf[i] == '$' && buf[i+1] == 'P' && buf[i+2] == 'K' && buf[i+3] == 'E' && buf[i+4] == 'L')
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
                            bytesData = new byte[i + 1 - StarttoGet+1];
                            // The span is i - StarttoGet + 2 bytes, from the $ through the \n.
                            // RemoveRange(0, i + 2) cuts exactly up to the byte after the \n.
                            buf.CopyTo(StarttoGet , bytesData, 0, bytesData.Length);
                            buf.RemoveRange(0, i + 2);

                            StartFlag = 0;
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
        /// Sentence "$PKEL..,low,high*hh": the low-frequency then the high-frequency depth in metres as the
        /// last two fields; a single-channel sounder leaves the low field without a number.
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
                string text = Encoding.ASCII.GetString(bytesData);
                int star = text.IndexOf('*');
                // Cutting at the * keeps the checksum out of the last field. When there is no *,
                // only the line end is trimmed.
                string[] fields = (star < 0 ? text.TrimEnd('\r', '\n') : text.Substring(0, star)).Split(',');
                double high = Trans.ParseDouble(fields[fields.Length - 1]);
                double low;
                // For example, $PKEL,x,3.10,12.40*hh splits into $PKEL, x, 3.10, 12.40, giving
                // high 12.40 and low 3.10. If the low field is empty, TryParse fails and only the
                // high depth is sent. Invariant culture reads the dot as the decimal separator.
                if (fields.Length > 2 && double.TryParse(fields[fields.Length - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out low))
                {
                    // The array order is high then low, the reverse of the order in the sentence,
                    // with flag 1 for each value.
                    PublishDepth(SounderInfo.SounderDataType.DF, new double[] { high, low }, new byte[] { 1, 1 });
                }
                else
                {
                    PublishDepth(SounderInfo.SounderDataType.High, new double[] { high }, new byte[] { 1 });
                }
            }
            catch
            {
                // A missing or unreadable high field ends here without publishing.
                Msg.Reset();
            }
            finally
            {
                bytesData = null;
            }
        }
    }
}
