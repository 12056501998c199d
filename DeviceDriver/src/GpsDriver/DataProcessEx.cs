/*
 * Provides a GPS protocol whose device-command overrides do nothing, so the board is driven only
 * through a communication channel supplied by the caller, plus a receiver class that binds that
 * protocol to the same channel. The configuration and logging overrides are empty, the setup and
 * board-information queries report false, and TestConnect reports true. Reset and Analyze defer to
 * the base protocol. QuadatiaGpsEx passes the channel and protocol to its ReceiveEx base and adds
 * a parameterless Open.
 */
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System.Windows.Forms;

namespace DeviceDriver.GpsDriver
{
    /// <summary>
    /// 采用的是客户自己的通讯方式时，使用该类数据处理类
    /// </summary>
    public class ProtocolGpsEx : ProtocolGpsBase
    {
        public ProtocolGpsEx(ICommunication comm)
        {
            // The stored channel is the same instance the receiver base is given; the factory
            // passes one object to both.
            Comm = comm;
        }

        public override void SetRefType(RefType newType)
        {
        }

        public override void SetEcutoff(int ecutoff)
        {
        }

        public override bool SetBase(BaseProperty baseSet, ref string strLastErr)
        {
            // Returning false tells callers the base setup was not applied, and strLastErr is left
            // unchanged.
            return false;
        }

        public override bool SetRover(RoverProperty roverProperty)
        {
            return false;
        }

        public override void Reset()
        {
            base.Reset();
        }
        public override void ResetRTK()
        {
        }

        public override void Initialize()
        {
        }

        public override bool GetBoardInformation(ref GpsInformation GpsInfo)
        {
            return false;
        }
        public override bool GetBordInformationNoCmd(GPSProperty GpsInfo, string firmware)
        {
            return false;
        }

        public override void LogClear()
        {
        }

        public override void LogPos(QUADATIA.CommunicationLibrary.LogType logType, float intervalSecond)
        {
        }
        public override void LogEphemeris(QUADATIA.CommunicationLibrary.LogType logType, float intervalSecond)
        {
        }

        public override void LogPdop(QUADATIA.CommunicationLibrary.LogType logType, float intervalSecond)
        {
        }

        public override void LogBasePos(LogType logType, float intervalSecond, bool hold)
        {
        }

        public override void LogDateTime(LogType logType, float intervalSecond)
        {
        }

        public void SuiteMixLog(QUADATIA.CommunicationLibrary.ProtocolISuite.SuiteLogType mlt)
        {
        }

        public override void MixLog(RequestLog[] rs)
        {
        }

        public override bool TestConnect()
        {
            // Returning true without touching the channel means a connection test passes even when
            // nothing is attached.
            return true;
        }

        public override void Analyze()
        {
            // Parsing is left to the base protocol, and this class adds no handling of its own.
            base.Analyze();
        }
    }

    /// <summary>
    /// 用于ZHD系列定位板使用的GPS类
    /// 使用ProtocolGpsEx可以做到灵活的使用通讯方式
    /// </summary>
    public class QuadatiaGpsEx : ReceiveEx<ProtocolGpsEx, GpsDataEx>
    {
        public QuadatiaGpsEx(ICommunication comm, ProtocolGpsEx ps) : base(comm, ps)
        {
        }

        public override bool Close()
        {
            return base.Close();
        }

        //继续使用基类的Open
        public bool Open()
        {
            return Open(null, null);
        }
    }
}
