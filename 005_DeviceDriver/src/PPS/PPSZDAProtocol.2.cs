using System;
using QUADATIA.DataProcessCenter;
using QUADATIA.CommunicationLibrary;
using QUADATIA.BaseToolsLibrary;
using HCollector.DataSturct;
using System.Runtime.CompilerServices;

namespace DeviceDriver.PPS
{
    /// <summary>
    /// void $GPZDA,hhmmss.ss,dd,mm,yyyy,xx,yy*CC
    ///　　<CR><LF>
    ///
    ///　　hhmmss.ss = UTC
    /// 　　dd,mm,yyyy = Day, Month, Year
    /// 　　xx = local zone hours –13 to +13
    /// 　　yy = local zone minutes 0 to +59
    /// 　　*CC = checksum
    ///</summary>
    public class PPSZDAProtocol : PPSInfo, IDataType
    {
        public delegate void GetNewDataHandle(PPSInfo Info);

        public event GetNewDataHandle GetNewData;

        /// <summary>
        /// Raises GetNewData with this object as the parsed info; does nothing when no handler is
        /// attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnGetNewData()
        {
            if (GetNewData != null)
            {
                GetNewData(this);
            }
        }

        /// <summary>
        /// Clears the parsed time, validity and flag so stale values are not reported after a
        /// failed or partial message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            Time = default(DateTime);
            Valid = false;
            Flag = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PPSZDAProtocol()
            : base()
        {
        }
    }
}
