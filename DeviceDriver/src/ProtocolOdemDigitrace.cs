/*
 * Extracts ODEM Digitrace lines, from DT to the next \r\n, out of the receive buffer and publishes
 * the first depth of each as a high-channel value. SearchOne stores one line in bytesData and
 * removes it, along with any bytes before it, from buf. Analyze parses the stored line and resets
 * the field to null, so each line is published once.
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
    /// 水深数据输出格式名称:ODEM Digitrace    特征字符串:5  10  0D 0A
    ///     DT  D  10.22 DBS  33.53DBT  10.97DBM  5.58DBF  1.82
    /// </summary>
    public class ProtocolOdemDigitrace : ProtocolSounder
    {
        byte[] bytesData = null;

        /// <summary>
        /// 水深数据输出格式名称:ODEM Digitrace  
        /// </summary>
        public ProtocolOdemDigitrace()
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

                //1.考察是否找到DT
                for (i = 0; i < buf.Count; i++)
                {
                    if (StartFlag == 0)//2.是帧头，开启获取信息功能
                    {
                        // Both bytes must match, so a D followed by anything other than T is
                        // skipped as noise while no frame is open.
                        if (buf[i] == 'D' && buf[i + 1] == 'T')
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
                            // The copy holds i - StarttoGet + 2 bytes, from the DT through the \n.
                            buf.CopyTo(StarttoGet, bytesData, 0, bytesData.Length);
                            buf.RemoveRange(0, i + 2);

                            StartFlag = 0;
                            // Restarting at index 0 lets several lines in one buffer be cut out in
                            // turn. An unfinished line stays in buf for a later call.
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
        /// Frame "DT  D  10.22 DBS  33.53...": space-separated, the depth in metres is the third item.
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
                // Removing empty entries collapses the runs of spaces. DT  D  10.22 DBS ... gives
                // DT, D, 10.22, so items[2] is 10.22 m, and later readings such as 33.53 are not
                // used.
                string[] items = Encoding.ASCII.GetString(bytesData).Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                PublishDepth(SounderInfo.SounderDataType.High, new double[] { Trans.ParseDouble(items[2]) }, new byte[] { 1 });
            }
            catch
            {
                // A line too short to have a third item, or one whose third item is not a number,
                // ends here unpublished.
                Msg.Reset();
            }
            finally
            {
                bytesData = null;
            }
        }
    }
}
