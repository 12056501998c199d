/*
 * Holds the state decoded from one ZDA time record, and the constructor calls Reset so a new
 * instance starts invalid.
 */
using System;
using System.Runtime.CompilerServices;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;

namespace DeviceDriver.PPS
{
    /// <summary>
    /// 格式：
    /// ZDA 时间格式
    /// </summary>
    public partial class PPSZDAProtocol : PPSInfo, IDataType
    {
        /// <summary>
        /// The driver calls this before each record and after any failure, so Valid is true only
        /// after a successful parse.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            Valid = false;
            Flag = 0;
            Time = DateTime.MinValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PPSZDAProtocol()
        {
            Reset();
        }
    }
}
