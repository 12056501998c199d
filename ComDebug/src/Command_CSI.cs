/*
 * Builds the text commands sent over a serial port for the custom protocol: a baud-rate command,
 * and a data-output request whose rate field comes from an output frequency. The port number picks
 * a suffix letter from a shared table. RequstGpsData returns fixed strings for the CLOSE and GPSIO
 * heads before building the general form.
 */
using System;
using System.Linq;
using System.Text;

namespace ComDebug
{
    /// <summary>
    /// 自定义协议命令 
    /// 
    /// 以后定义的界面发送的数据
    /// </summary>
    public static class Command_CSI
    {
        /// <summary>
        /// Indexed by port-1, so only ports 1 to 4 are valid; any other port throws
        /// IndexOutOfRangeException.
        /// </summary>
        static string[] customStr = new string[] { "A","B","C","D"};

        /// <summary>
        /// 设置波特率
        /// </summary>
        /// <param name="boudRate"></param>
        /// <returns></returns>
        public static string GetBoudRateCmd(string boudRate,int port)
        {
            // Example: baud "115200" on port 2 gives "$BPS,115200B" and a newline.
            return   string.Format( @"$BPS,{0}{1}" + Environment.NewLine, boudRate, customStr[port-1]);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataHead">如CSICOM3.UDP数据GPCSI</param>
        /// <param name="frequency">1,5,10,20,50,100,输出的数据频率，设置为0相当于关闭</param>
        /// <returns></returns>
        public static string RequstGpsData(string dataHead, int frequency, int port)
        {
            StringBuilder sb = new StringBuilder();

            if (dataHead == @"CLOSE")
            {
                return CloseAllOutPut(port);
            }

            if (dataHead == @"GPSIO")
            {
                return @"$CONFIG,IO,GGA,NAVSAT,1.0,TCP,3002,4002,255.255.255.255,192.168.1.111,234.3.4.5,2,2,2,19200,19200,19200,0,0,0,0";
            }

            sb.Append(@"$" + dataHead + @",");

            try
            {


                // 频率统一转化为秒
                float freq = 1;

                if (frequency != 0)
                {
                    // Turns the frequency into a period of 1000/frequency; for example, 20 gives
                    // 50.
                    freq = 1000f / frequency;
                }
                else
                {
                    freq = 0;
                }

                if (freq == 0)
                {
                    sb.Append(Convert.ToInt32(freq).ToString());
                }
                else if (freq >= 1)
                {
                    // Rounds to the nearest whole number, so 1000/3 is written as 333.
                    sb.Append((Convert.ToInt32(freq)).ToString());
                }
                else
                {
                    // Frequencies above 1000 give a fraction here; for example, 2000 gives 0.5.
                    sb.Append(freq.ToString());
                }
                
            }
            catch
            {
                sb.Append(@"0");
            }

            // Example: head "GPGGA" at frequency 10 gives "$GPGGA,100*", with no newline at the
            // end.
            sb.Append(@"*");


            return sb.ToString();

        }
        /// <summary>
        ///  输出的频率全部为0
        /// </summary>
        /// <param name="port">端口 与$CXC</param>
        /// <returns></returns>
        public static string CloseAllOutPut(int port)
        {
            // $CXC去除所有输出
            return @"$CXC*";
         
        }

    }

}
