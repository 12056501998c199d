/*
 * Holds the port settings for a sounder link: a serial port with its baud rate and an enable flag,
 * plus local and remote IP addresses and ports. The serial port name, baud rate and enable flag
 * are properties that raise PortsParamChange only when the new value differs from the stored one.
 * The other fields are plain and raise nothing. The two constructors fill either the general
 * address pair with LocalPort and RemotePort, or the DF addresses with their control and data
 * ports. Each constructor leaves the other set unassigned, so its addresses stay null and its
 * ports stay zero.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 端口配置参数
    /// </summary>
    public partial class PortsParam
    {
        #region 变量

        //声纳端口地址
        private string svpport;
        //声纳波特率
        private int svpbaudrate;
        //声纳类型
        public SVPType SounderVName;
        public bool IsUseWave;
        //是否使用带有声纳的串口
        private bool isUseSounderV;

        public IPAddress LocalIPAdress;
        public IPAddress DFLocalIPAdress;
        public int LocalPort;
        public int DFControlPort;

        public IPAddress RemoteIPAdress;
        public IPAddress DFRemoteIPAdress;
        public int RemotePort;
        public int DFDataPort;


        public string selectMode;//选择的模式


        /// <summary>
        /// 发送串口改变事件
        /// </summary>
        public event Action PortsParamChange;
        /// <summary>
        /// 声纳依赖端口改变
        /// </summary>
        public string SVPPort
        {
            get { return svpport; }
            set
            {
                bool isChange = (svpport != value);
                if (!isChange) return;
                svpport = value;
                // The delegate is copied to a local before the null check, so the call cannot fail
                // if the last handler unsubscribes between the check and the call.
                Action action = PortsParamChange;
                if (action != null) action();
            }
        }
        /// <summary>
        /// 声纳依赖波特率
        /// </summary>
        public int SVPBaudrate
        {
            get
            {
                return svpbaudrate;
            }
            set
            {
                bool isChange = (svpbaudrate != value);
                if (!isChange) return;
                svpbaudrate = value;
                Action action = PortsParamChange;
                if (action != null) action();
            }
        }
        /// <summary>
        /// 是否使用声纳
        /// </summary>
        public bool IsUseSounderV
        {
            get
            {
                return isUseSounderV;
            }
            set
            {
                bool isChange = (isUseSounderV != value);
                if (!isChange) return;
                isUseSounderV = value;
                Action action = PortsParamChange;
                if (action != null) action();
            }
        }


        #endregion

        #region 构造函数
        public PortsParam()
        {
            // These assignments go through the setters, but no handler can be attached while the
            // constructor runs, so nothing fires.
            SVPPort ="COM1";
            SVPBaudrate = 19200;
            IsUseSounderV = false;

            LocalIPAdress = IPAddress.Parse("0.0.0.0");
            RemoteIPAdress = IPAddress.Parse("0.0.0.0");
            LocalPort = 1068;
            RemotePort = 1055;
            SounderVName = SVPType.AML;
            IsUseWave = false;
        }


        /// <summary>
        /// The isDf value is never read; choosing this overload is what selects the DF address set.
        /// </summary>
        public PortsParam(bool isDf)
        {
            SVPPort = "COM1";
            SVPBaudrate = 19200;
            IsUseSounderV = false;

            DFLocalIPAdress = IPAddress.Parse("192.168.0.2");
            DFRemoteIPAdress = IPAddress.Parse("192.168.0.3");
            DFControlPort = 3000;
            DFDataPort = 4001;
            SounderVName = SVPType.AML;
            IsUseWave = false;
        }
        #endregion
    }
}
