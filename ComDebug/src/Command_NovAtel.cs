using System;
using System.Linq;
using System.Text;

namespace ComDebug
{
    /// <summary>
    /// 诺瓦泰尔 的命令 用于在串口发送
    /// </summary>
    public static class Command_NovAtel
    {

        // 如命令：
        // LOG THISPORT GPGGA ONTIME 1
        // 表示1秒发送一组GPGGA

        static string[] customStr = new string[] { "COM1", "COM2", "COM3", "COM4"};


        /// <summary>
        /// 设置波特率
        /// </summary>
        /// <param name="boudRate"></param>
        /// <returns></returns>
        public static string GetBoudRateCmd(string boudrate,int port)
        {
            // Example: port 1 with "9600" gives "COM COM1 9600" plus a line break. Port must be 1
            // to 4.
            return string.Format(@"COM {0} {1}" + Environment.NewLine, customStr[port-1], boudrate);
           
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataHead">数据头 比如GPGGA,GPDSU</param>
        /// <param name="frequency"></param>
        /// <returns></returns>
        public static string RequstGpsData(string dataHead, int frequency, int port)
        {
            StringBuilder sb = new StringBuilder();

            // Named heads map to fixed strings and skip the LOG format entirely.
            if (dataHead == @"SPECIAL_A")
            {
                return @"SPECIAL_A_CMD";
            }
            if (dataHead == @"SPECIAL_B")
            {
                return @"SPECIAL_B_CMD";
            }
            if (dataHead == @"CLOSE")
            {
                return CloseAllOutPut(port);
            }
            if (dataHead == @"GPSIO")
            {
                return @"GPSIO_CMD";
            }

           // LOG THISPORT GPGGA ONTIME 1

            // 频率变换为秒
            sb.Append(@"LOG THISPORT " + dataHead.ToLower() + " ONTIME ");

            try
            {
                // Divides the value by 1000 rather than dividing 1000 by it. Example: 1 gives
                // 0.001, and 1000 gives 1.
                float t = (float)frequency / 1000;

                if (t >= 1)
                {
                    // Values of 1 or more are rounded half to even. Example: 2500 gives 2.5, which
                    // is written as 2.
                    sb.Append(Convert.ToInt32(t).ToString());
                }
                else if (t != 0)
                {
                    // Fractions such as 0.05 are written with a point, whatever the culture.
                    sb.Append(t.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    sb.Append(Convert.ToInt32(t).ToString());
                }
            }
            catch
            {
                sb.Append("1");
            }
        
            sb.Append(Environment.NewLine);// 换行 结束

            return sb.ToString();



        }

        /// <summary>
        ///  输出的频率全部为0
        /// </summary>
        /// <returns></returns>
        public static string CloseAllOutPut(int port)
        {
           
            // Example: port 3 gives "UNLOGALL COM3" plus a line break.
            return @"UNLOGALL COM" + port.ToString() + Environment.NewLine;

        }

    }

}
