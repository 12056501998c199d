/*
 * Carries the decoded pulse state that PPSPulseDriver fills in. Reset clears Valid, Flag and Time,
 * and OnGetNewPulse passes a decoded PosmvGroup7 to the GetPPSPulse delegate.
 */
using System;
using System.Runtime.CompilerServices;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;

namespace DeviceDriver.PPS
{
    /// <summary>
    /// 格式：
    /// posmv使用的格式
    /// </summary>
    public class PPSPulseProtocol : PPSInfo, IDataType
    {
        //当接收到一秒的数据容器时，调用该方法
        public Action<PosmvGroup7> GetPPSPulse;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnGetNewPulse(PosmvGroup7 grp7)
        {
            // Without a subscriber, the decoded record is dropped silently.
            if (GetPPSPulse != null)
                GetPPSPulse(grp7);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            Valid = false;
            Flag = 0;
            Time = DateTime.MinValue;
        }

        PosmvGroup7 pps;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PPSPulseProtocol()
        {
            // A new instance therefore starts with Valid false and Time at DateTime.MinValue.
            Reset();
        }
    }
}
