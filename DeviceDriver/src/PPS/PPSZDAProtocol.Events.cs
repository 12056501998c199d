using System;
using QUADATIA.CommunicationLibrary;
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
    public partial class PPSZDAProtocol : PPSInfo, IDataType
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
    }
}
