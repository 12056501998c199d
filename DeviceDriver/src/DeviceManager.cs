/*
 * Turns stored device configurations into driver objects for GPS receivers, heading sensors,
 * sounders, attitude and heading units, water-level gauges and integrated units. Each method gets
 * an instance from a factory and writes a "port:baud" or "ip:port" string into DeviceSetting. For
 * serial links it also copies the framing settings onto the SerialPort reached through the
 * driver's Comm, then turns message mode off and calls Open. If Open fails, it shows a message box
 * and returns a new, unopened instance from the factory instead of null. Several methods return an
 * unopened default instance at once, with no message, when the port name is exactly "COM3". No
 * state is kept between calls.
 */
using System.IO.Ports;
using System.Windows.Forms;
using DeviceDriver.GpsDriver;
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;
using DeviceDriver.IntegratedDriver;

using HCollector.FunctionClass;


namespace DeviceDriver
{
    /// <summary>
    /// 设备管理类
    /// </summary>
    public class DeviceManager
    {
        #region "打开GPS实例"

        /// <summary>
        /// 功能描述	打开GPS对象	
        ///	</summary>
        /// <param name="gpsSetting">输入参数	GPS连接参数，包括串口打开类型、
        /// 串口名、波特率、网络类型、远程IP地址和端口、网络模式等参数</param>	
        /// <param name="comType">输入参数	通讯类型</param>	
        /// <returns>返回值	返回GPS驱动对象</returns>
        public static QuadatiaGpsEx OpenQuadatiaGps(GpsDevice gpsSetting, QuadatiaCommunication comType)
        {
            #region "初始化GPS实例"

            //创建GPS实例，并覆盖配置字符串
            QuadatiaGpsEx quadatiaGpsInstance =
                (QuadatiaGpsEx)QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGpsNmea, comType);

            #endregion

            #region "打开GPS"
            //打开GPS
            if (comType == QuadatiaCommunication.Serial)
            {
                // Only an alias; the settings object is read, never changed.
                GpsDevice gpsDevice = gpsSetting;

                // These three resource strings are the values that mean no usable port is chosen;
                // any of them stops the open before anything touches the hardware.
                if (gpsDevice.PortName == Properties.Resources.PortNone
                    || gpsDevice.PortName == Properties.Resources.PortEmpty
                    || gpsDevice.PortName == Properties.Resources.PortClosed)
                {
                    // The user is told the port is not set. The instance created above is then
                    // dropped without being opened or configured.
                    MessageBox.Show(Properties.Resources.GpsPortNotSet, Properties.Resources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                      MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    // A new serial NMEA instance is returned in place of null, so the caller gets
                    // a GPS object that was never opened.
                    return (QuadatiaGpsEx)QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGpsNmea, QuadatiaCommunication.Serial);
                }

                // For example, PortName "COM4" and BaudRate 4800 give the DeviceSetting
                // "COM4:4800".
                quadatiaGpsInstance.DeviceSetting = gpsDevice.PortName + ":" + gpsDevice.BaudRate;

                #region "COM口串口设置示例"

                //遍历串口参数，配置串口对象
                SerialPort port = ((SystemSerialPort)quadatiaGpsInstance.Comm)._innerComm;
                // The cast to SystemSerialPort depends on the factory having built a serial
                // channel for this comType. All eight properties are copied so the real port uses
                // the stored framing and flow control, not its defaults.
                port.PortName = gpsDevice.PortName;//设置端口号
                port.BaudRate = gpsDevice.BaudRate;//设置波特率
                port.DataBits = gpsDevice.Settings.DataBits;//设置数据位
                port.StopBits = gpsDevice.Settings.StopBits;//设置停止位
                port.Parity = gpsDevice.Settings.Parity;//设置校验位
                port.Handshake = gpsDevice.Settings.Handshake;//设置数据流控制模式
                port.DtrEnable = gpsDevice.Settings.DtrEnable;//设置Dtr状态
                port.RtsEnable = gpsDevice.Settings.RtsEnable;//设置Rts状态

                #endregion

                // Message mode is turned off before Open, so the driver is opened with it already
                // disabled.
                quadatiaGpsInstance.IsMessageMode = false;//设置不触发短语委托
            }
            else if (comType == QuadatiaCommunication.Net)
            {
                // The GpsDevice parameter goes through object to GNSSDeviceNet. This works only
                // when the runtime object really is a GNSSDeviceNet; otherwise the cast throws
                // InvalidCastException. The Net type uses the local address and port.
                GNSSDeviceNet set = (GNSSDeviceNet)(object)gpsSetting;
                quadatiaGpsInstance.DeviceSetting = set.localIPAddress + ":" + set.localPort;
            }
            else
            {
                // Any comType other than Serial or Net reaches this branch and uses the remote
                // address and port. This is the reverse of the compass methods, where only
                // NetClient uses the remote pair.
                GNSSDeviceNet netSetting = (GNSSDeviceNet)(object)gpsSetting;
                quadatiaGpsInstance.DeviceSetting = netSetting.remoteIPAddress + ":" + netSetting.remotePort;
            }

            // On failure the configured instance is dropped without Close. A new instance of the
            // same comType, never opened, is returned after the message.
            if (!quadatiaGpsInstance.Open())
            {

                MessageBox.Show(Properties.Resources.Gpsopenfail, Properties.Resources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                return (QuadatiaGpsEx)QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGpsNmea, comType);
            }

            #endregion

            // The configured instance is returned only after Open has succeeded.
            return quadatiaGpsInstance;
        }

        /// <summary>
        /// 功能描述	打开罗经仪对象	
        ///	</summary>
        /// <param name="gpsSetting">输入参数	GPS连接参数，包括串口打开类型、
        /// 串口名、波特率、网络类型、远程IP地址和端口、网络模式等参数</param>	
        /// <param name="compassSetting">输入参数	头向仪输入接口，包括串口打开类型、
        /// 串口名、波特率、网络类型、远程IP地址和端口、网络模式等参数</param>		
        /// <returns>返回值	返回GPS驱动对象</returns>
        public static QuadatiaGpsEx OpenHeadingGps(GpsDevice gpsSetting, PRHDevice compassSetting)
        {
            #region "打开罗经仪"
            //打开罗经仪
            if (compassSetting.PortName == "COM3")
            {
                // The match is exact and case-sensitive, so "com3" does not trigger it. For "COM3"
                // an unopened serial NMEA instance comes back with no message and no port setup.
                return (QuadatiaGpsEx)QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGpsNmea, QuadatiaCommunication.Serial);
            }

            #region 打开GPS的头向仪

            //创建头向仪（属于GPS的对象）
            QuadatiaGpsEx quadatiaGpsInstance =
                (QuadatiaGpsEx)QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGpsNmea, QuadatiaCommunication.Serial/*串口类型*/);

            #endregion

            // The heading sensor always uses a serial channel, so its DeviceSetting is built from
            // the compass port and baud rate, e.g. "COM5:9600".
            quadatiaGpsInstance.DeviceSetting = compassSetting.PortName + ":" + compassSetting.BaudRate;

            #region "COM口串口设置示例"

            //遍历串口参数，配置串口对象
            PRHDevice PRHDevice = compassSetting;

            // The cast is valid because the instance was created with QuadatiaCommunication.Serial
            // just above.
            SerialPort port = ((SystemSerialPort)quadatiaGpsInstance.Comm)._innerComm;
            port.PortName = PRHDevice.PortName;//设置端口号
            port.BaudRate = PRHDevice.BaudRate;//设置波特率
            port.DataBits = PRHDevice.Settings.DataBits;//设置数据位
            port.StopBits = PRHDevice.Settings.StopBits;//设置停止位
            port.Parity = PRHDevice.Settings.Parity;//设置校验位
            port.Handshake = PRHDevice.Settings.Handshake;//设置数据流控制模式
            port.DtrEnable = PRHDevice.Settings.DtrEnable;//设置Dtr状态
            port.RtsEnable = PRHDevice.Settings.RtsEnable;//设置Rts状态

            #endregion

            // Message mode is disabled before Open, as in the other open methods.
            quadatiaGpsInstance.IsMessageMode = false;//设置不触发短语委托

            // A failed Open gives the same "Gpsopenfail" message as OpenQuadatiaGps.
            if (!quadatiaGpsInstance.Open())
            {
                MessageBox.Show(Properties.Resources.Gpsopenfail, Properties.Resources.Alert,
                                  MessageBoxButtons.OK, MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                // The failed instance is left unclosed, and a new unopened serial NMEA instance
                // takes its place.
                return (QuadatiaGpsEx)QuadatiaGpsFactoryEx.CreateQuadatiaGps(GpsMessageType.QuadatiaGpsNmea, QuadatiaCommunication.Serial);
            }

            #endregion

            #region "返回GPS"

            // Only an instance that opened successfully reaches this return.
            return quadatiaGpsInstance;

            #endregion
        }
        #endregion

        #region "打开测深仪实例"

        /// <summary>
        /// 功能描述	打开测深仪对象	
        ///	</summary>
        /// <param name="sounderSetting">输入参数	测深仪连接参数，包括串口打开类型、
        /// 串口名、波特率、网络类型、远程IP地址和端口、网络模式、换能器吃水等参数</param>	
        /// <returns>返回值	返回测深仪驱动对象</returns>
        public static QuadatiaSounder OpenQuadatiaSounder(SounderDevice sounderSetting)
        {
            #region "打开测深仪"
            //打开测深仪
            if (sounderSetting.PortName == "COM3")
            {
                // For "COM3" the result is always a Dyb-type sounder, whatever DeviceType is set
                // in the settings, and it is never opened.
                return (QuadatiaSounder)QuadatiaSounderFactory.CreateQuadatiaSounder(SounderMessageType.QuadatiaSounderDyb);
            }

            #region "初始化测深仪实例"

            //创建测深仪实例，并覆盖配置字符串
            QuadatiaSounder quadatiaSounderInstance = (QuadatiaSounder)QuadatiaSounderFactory.CreateQuadatiaSounder(sounderSetting.DeviceType);

            #endregion

            // With PortName "COM2" and BaudRate 9600, DeviceSetting becomes "COM2:9600".
            quadatiaSounderInstance.DeviceSetting = sounderSetting.PortName + ":" + sounderSetting.BaudRate;

            #region "COM口串口设置示例"

            //遍历串口参数，配置串口对象
            SounderDevice SounderDevice = sounderSetting;

            // This assumes the factory gives every sounder type a SystemSerialPort channel; no
            // comType is passed here.
            SerialPort port = ((SystemSerialPort)quadatiaSounderInstance.Comm)._innerComm;
            port.PortName = SounderDevice.PortName;//设置端口号
            port.BaudRate = SounderDevice.BaudRate;//设置波特率
            port.DataBits = SounderDevice.Settings.DataBits;//设置数据位
            port.StopBits = SounderDevice.Settings.StopBits;//设置停止位
            port.Parity = SounderDevice.Settings.Parity;//设置校验位
            port.Handshake = SounderDevice.Settings.Handshake;//设置数据流控制模式
            port.DtrEnable = SounderDevice.Settings.DtrEnable;//设置Dtr状态
            port.RtsEnable = SounderDevice.Settings.RtsEnable;//设置Rts状态

            #endregion

            // Turned off before Open, like every other driver built in this class.
            quadatiaSounderInstance.IsMessageMode = false;//设置不触发短语委托

            // If Open fails, the "Sounderopenfail" message is shown, then the fallback path
            // follows.
            if (!quadatiaSounderInstance.Open())
            {

                MessageBox.Show(Properties.Resources.Sounderopenfail, Properties.Resources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                // The fallback is a new Dyb sounder, whatever DeviceType was requested, and it is
                // not opened.
                return (QuadatiaSounder)QuadatiaSounderFactory.CreateQuadatiaSounder(SounderMessageType.QuadatiaSounderDyb);
            }

            #endregion


            // The returned sounder is configured and open.
            return quadatiaSounderInstance;
        }

        #endregion

        #region "打开罗经仪实例"

        /// <summary>
        /// 功能描述	打开姿态仪对象	
        ///	</summary>
        /// <param name="compassSetting">输入参数	姿态仪连接参数，包括串口打开类型、
        /// 串口名、波特率、网络类型、远程IP地址和端口、网络模式等参数</param>
        /// <param name="comType">输入参数	通讯类型和gps是一样的，网络串口选项等，非法用串口类型</param>	
        /// <returns>返回值	返回姿态仪驱动对象</returns>
        public static QuadatiaCompass OpenQuadatiaCompass(AttitudeDeviceNet compassSetting, QuadatiaCommunication comType)
        {
            #region "初始化姿态仪实例"

            //创建姿态仪实例，并覆盖配置字符串
            QuadatiaCompass quadatiaCompassInstance = (QuadatiaCompass)QuadatiaCompassFactory.CreateQuadatiaCompass(compassSetting.AttitudeDeviceType, comType);

            #endregion

            #region "打开姿态仪"

            //打开姿态仪
            if (comType == QuadatiaCommunication.Serial)
            {
                //遍历串口参数，配置串口对象
                PRHDevice PRHDevice = compassSetting;

                // Assigning AttitudeDeviceNet to a PRHDevice variable compiles, so the network
                // settings type carries the serial fields as well. Only those fields are read on
                // this branch.
                quadatiaCompassInstance.DeviceSetting = PRHDevice.PortName + ":" + PRHDevice.BaudRate;

                #region "COM口串口设置示例"

                // The cast depends on the factory having built a serial channel because comType is
                // Serial.
                SerialPort port = ((SystemSerialPort)quadatiaCompassInstance.Comm)._innerComm;
                port.PortName = PRHDevice.PortName;//设置端口号
                port.BaudRate = PRHDevice.BaudRate;//设置波特率
                port.DataBits = PRHDevice.Settings.DataBits;//设置数据位
                port.StopBits = PRHDevice.Settings.StopBits;//设置停止位
                port.Parity = PRHDevice.Settings.Parity;//设置校验位
                port.Handshake = PRHDevice.Settings.Handshake;//设置数据流控制模式
                port.DtrEnable = PRHDevice.Settings.DtrEnable;//设置Dtr状态
                port.RtsEnable = PRHDevice.Settings.RtsEnable;//设置Rts状态

                #endregion
            }
            else if (comType == QuadatiaCommunication.NetClient)
            {
                quadatiaCompassInstance.DeviceSetting = compassSetting.remoteIPAddress + ":" + compassSetting.remotePort;
            }
            else
            {
                // Every other non-serial comType, including Net, uses the local endpoint.
                quadatiaCompassInstance.DeviceSetting = compassSetting.localIPAddress + ":" + compassSetting.localPort;
            }

            // Disabled for serial and network links alike, before Open.
            quadatiaCompassInstance.IsMessageMode = false;//设置不触发短语委托

            // A single Open call covers serial and network links; the branch above only decides
            // what DeviceSetting holds.
            if (!quadatiaCompassInstance.Open())
            {

                MessageBox.Show(Properties.Resources.Compassopenfail, Properties.Resources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                // The fallback uses the overload without a comType, so it is a CN7310 compass,
                // whatever type and channel were requested.
                return (QuadatiaCompass)QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompassCN7310);
            }

            #endregion

            // The returned compass is configured and open.
            return quadatiaCompassInstance;
        }


        /// <summary>
        /// 功能描述	打开姿态仪对象	
        ///	</summary>
        /// <param name="compassSetting">输入参数	姿态仪连接参数，包括串口打开类型、
        /// 串口名、波特率、网络类型、远程IP地址和端口、网络模式等参数</param>
        /// <param name="comType">输入参数	通讯类型和gps是一样的，网络串口选项等，非法用串口类型</param>	
        /// <returns>返回值	返回姿态仪驱动对象</returns>
        public static QuadatiaCompass OpenQuadatiaHeading(HeadingDeviceNet compassSetting, QuadatiaCommunication comType)
        {
            #region "初始化姿态仪实例"
            // The instance type comes from HeadingDeviceType, not from the attitude type used by
            // OpenQuadatiaCompass.
            QuadatiaCompass quadatiaCompassInstance;

            //创建姿态仪实例，并覆盖配置字符串

            quadatiaCompassInstance = (QuadatiaCompass)QuadatiaCompassFactory.CreateQuadatiaCompass(
                compassSetting.HeadingDeviceType, comType);

            #endregion

            #region "打开姿态仪"

            //打开姿态仪
            if (comType == QuadatiaCommunication.Serial)
            {
                //遍历串口参数，配置串口对象
                PRHDevice PRHDevice = compassSetting;

                // The serial branch reads the shared PRHDevice fields, e.g. "COM6:19200" for
                // PortName COM6 and BaudRate 19200.
                quadatiaCompassInstance.DeviceSetting = PRHDevice.PortName + ":" + PRHDevice.BaudRate;

                #region "COM口串口设置示例"

                // Valid only while the factory builds a serial channel for the Serial comType.
                SerialPort port = ((SystemSerialPort)quadatiaCompassInstance.Comm)._innerComm;
                port.PortName = PRHDevice.PortName;//设置端口号
                port.BaudRate = PRHDevice.BaudRate;//设置波特率
                port.DataBits = PRHDevice.Settings.DataBits;//设置数据位
                port.StopBits = PRHDevice.Settings.StopBits;//设置停止位
                port.Parity = PRHDevice.Settings.Parity;//设置校验位
                port.Handshake = PRHDevice.Settings.Handshake;//设置数据流控制模式
                port.DtrEnable = PRHDevice.Settings.DtrEnable;//设置Dtr状态
                port.RtsEnable = PRHDevice.Settings.RtsEnable;//设置Rts状态

                #endregion
            }
            else if (comType == QuadatiaCommunication.NetClient)
            {
                // Only an alias; the typed local adds nothing beyond compassSetting.
                HeadingDeviceNet netSetting = compassSetting;
                // As in OpenQuadatiaCompass, only NetClient uses the remote pair.
                quadatiaCompassInstance.DeviceSetting = netSetting.remoteIPAddress + ":" + netSetting.remotePort;
            }
            else
            {
                // Net and any other non-serial, non-NetClient value use the local address and
                // port.
                quadatiaCompassInstance.DeviceSetting = compassSetting.localIPAddress + ":" + compassSetting.localPort;
            }

            // Turned off before Open, in line with the other methods.
            quadatiaCompassInstance.IsMessageMode = false;//设置不触发短语委托

            // On failure the same compass message as OpenQuadatiaCompass is shown, even though
            // this is a heading device.
            if (!quadatiaCompassInstance.Open())
            {
                MessageBox.Show(Properties.Resources.Compassopenfail, Properties.Resources.Alert,
                                  MessageBoxButtons.OK, MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                // The fallback is a CN7310 compass, not a heading-type instance, and it is not
                // opened.
                return (QuadatiaCompass)QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompassCN7310);
            }

            #endregion

            // The returned heading instance is configured and open.
            return quadatiaCompassInstance;
        }



        /// <summary>
        /// 功能描述	打开姿态仪对象	
        ///	</summary>
        /// <param name="compassSetting">输入参数	姿态仪连接参数，包括串口打开类型、
        /// 串口名、波特率、网络类型、远程IP地址和端口、网络模式等参数</param>	
        /// <returns>返回值	返回姿态仪驱动对象</returns>
        public static QuadatiaCompass OpenQuadatiaCompass(PRHDevice compassSetting)
        {
            #region "打开姿态仪"

            //打开姿态仪
            if (compassSetting.PortName == "COM3")
            {
                // For "COM3" an unopened CN7310 compass comes back with no message, whatever
                // DeviceType is set.
                return (QuadatiaCompass)QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompassCN7310);
            }

            #region "初始化姿态仪实例"

            //创建姿态仪实例，并覆盖配置字符串
            QuadatiaCompass quadatiaCompassInstance = (QuadatiaCompass)QuadatiaCompassFactory.CreateQuadatiaCompass(compassSetting.DeviceType);

            #endregion

            // This serial-only overload always writes "port:baud", e.g. "COM7:4800".
            quadatiaCompassInstance.DeviceSetting = compassSetting.PortName + ":" + compassSetting.BaudRate;

            #region "COM口串口设置示例"

            //遍历串口参数，配置串口对象
            PRHDevice PRHDevice = compassSetting;

            // No comType is passed to the factory, so this cast assumes each compass DeviceType
            // gets a serial channel.
            SerialPort port = ((SystemSerialPort)quadatiaCompassInstance.Comm)._innerComm;
            port.PortName = PRHDevice.PortName;//设置端口号
            port.BaudRate = PRHDevice.BaudRate;//设置波特率
            port.DataBits = PRHDevice.Settings.DataBits;//设置数据位
            port.StopBits = PRHDevice.Settings.StopBits;//设置停止位
            port.Parity = PRHDevice.Settings.Parity;//设置校验位
            port.Handshake = PRHDevice.Settings.Handshake;//设置数据流控制模式
            port.DtrEnable = PRHDevice.Settings.DtrEnable;//设置Dtr状态
            port.RtsEnable = PRHDevice.Settings.RtsEnable;//设置Rts状态

            #endregion

            // Disabled before Open, as in the other methods.
            quadatiaCompassInstance.IsMessageMode = false;//设置不触发短语委托

            // A failed Open leaves this instance unclosed; the message and fallback follow.
            if (!quadatiaCompassInstance.Open())
            {

                MessageBox.Show(Properties.Resources.Compassopenfail, Properties.Resources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                // The fallback is always a new CN7310 compass, whatever DeviceType was requested.
                return (QuadatiaCompass)QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompassCN7310);
            }

            #endregion

            // The returned compass is configured and open.
            return quadatiaCompassInstance;
        }

        /// <summary>
        /// 功能描述	打开水位仪对象	
        ///	</summary>
        /// <param name="compassSetting">输入参数	水位仪连接参数，包括串口打开类型、
        /// 串口名、波特率、网络类型、远程IP地址和端口、网络模式等参数</param>	
        /// <returns>返回值	返回水位仪驱动对象</returns>
        public static QuadatiaCompass OpenWateLevelGauge(PRHDevice compassSetting)
        {
            #region "打开姿态仪"

            //打开姿态仪
            if (compassSetting.PortName == "COM3")
            {
                // The water-level gauge is built through the compass factory and returns a
                // QuadatiaCompass. Port COM3 short-circuits to an unopened CN7310 instance.
                return (QuadatiaCompass)QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompassCN7310);
            }

            #region "初始化姿态仪实例"

            //创建姿态仪实例，并覆盖配置字符串
            QuadatiaCompass quadatiaCompassInstance = (QuadatiaCompass)QuadatiaCompassFactory.CreateQuadatiaCompass(compassSetting.DeviceType);

            #endregion

            // With PortName "COM8" and BaudRate 9600, DeviceSetting becomes "COM8:9600".
            quadatiaCompassInstance.DeviceSetting = compassSetting.PortName + ":" + compassSetting.BaudRate;

            #region "COM口串口设置示例"

            //遍历串口参数，配置串口对象
            PRHDevice PRHDevice = compassSetting;

            // The gauge's channel is cast to SystemSerialPort, just as for the compass, since it
            // comes from the same factory.
            SerialPort port = ((SystemSerialPort)quadatiaCompassInstance.Comm)._innerComm;
            port.PortName = PRHDevice.PortName;//设置端口号
            port.BaudRate = PRHDevice.BaudRate;//设置波特率
            port.DataBits = PRHDevice.Settings.DataBits;//设置数据位
            port.StopBits = PRHDevice.Settings.StopBits;//设置停止位
            port.Parity = PRHDevice.Settings.Parity;//设置校验位
            port.Handshake = PRHDevice.Settings.Handshake;//设置数据流控制模式
            port.DtrEnable = PRHDevice.Settings.DtrEnable;//设置Dtr状态
            port.RtsEnable = PRHDevice.Settings.RtsEnable;//设置Rts状态

            #endregion

            // Disabled before Open, as for every device in this class.
            quadatiaCompassInstance.IsMessageMode = false;//设置不触发短语委托

            // A failed Open shows the compass failure message, not a gauge-specific one.
            if (!quadatiaCompassInstance.Open())
            {

                MessageBox.Show(Properties.Resources.Compassopenfail, Properties.Resources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                // As with the COM3 case, a failure returns a new, unopened CN7310 compass.
                return (QuadatiaCompass)QuadatiaCompassFactory.CreateQuadatiaCompass(PRHMessageType.QuadatiaCompassCN7310);
            }

            #endregion

            // The returned gauge is configured and open.
            return quadatiaCompassInstance;
        }
        #endregion

        #region "打开一体机实例"

        /// <summary>
        /// 功能描述	打开一体机对象	
        ///	</summary>
        /// <param name="integratedSetting">输入参数	一体机连接参数，包括串口打开类型、
        /// 串口名、波特率、网络类型、远程IP地址和端口、网络模式等参数</param>	
        /// <returns>返回值	返回一体机驱动对象</returns>
        public static IntegratedDevice OpenIntegratedDevice(IntegratedDeviceConfig integratedSetting)
        {
            #region "打开一体机"
            //打开一体机
            if (integratedSetting.PortName == "COM3")
            {
                // For "COM3" an unopened LiangDuo integrated unit comes back with no message,
                // whatever DeviceType is set.
                return (IntegratedDevice)IntegratedFactory.CreateIntegratedDevice(IntegratedDeviceType.IntegratedLiangDuo);
            }

            #region "初始化集成设备实例"

            //创建一体机实例，并覆盖配置字符串
            IntegratedDevice integratedInstance = (IntegratedDevice)IntegratedFactory.CreateIntegratedDevice(integratedSetting.DeviceType);

            #endregion

            // For example, PortName "COM9" and BaudRate 115200 give "COM9:115200".
            integratedInstance.DeviceSetting = integratedSetting.PortName + ":" + integratedSetting.BaudRate;

            #region "COM口串口设置示例"

            //遍历串口参数，配置串口对象
            IntegratedDeviceConfig integratedDevice = integratedSetting;

            // The integrated factory gets no channel type either, so the cast assumes each
            // DeviceType has a serial channel.
            SerialPort port = ((SystemSerialPort)integratedInstance.Comm)._innerComm;
            port.PortName = integratedDevice.PortName;//设置端口号
            port.BaudRate = integratedDevice.BaudRate;//设置波特率
            port.DataBits = integratedDevice.Settings.DataBits;//设置数据位
            port.StopBits = integratedDevice.Settings.StopBits;//设置停止位
            port.Parity = integratedDevice.Settings.Parity;//设置校验位
            port.Handshake = integratedDevice.Settings.Handshake;//设置数据流控制模式
            port.DtrEnable = integratedDevice.Settings.DtrEnable;//设置Dtr状态
            port.RtsEnable = integratedDevice.Settings.RtsEnable;//设置Rts状态

            #endregion

            // Disabled before Open, in line with the other devices.
            integratedInstance.IsMessageMode = false;//设置不触发短语委托

            // If Open fails, the instance is dropped without Close.
            if (!integratedInstance.Open())
            {
                // The "IntegratedOpenFail" message appears, then the LiangDuo fallback is built.
                MessageBox.Show(Properties.Resources.IntegratedOpenFail, Properties.Resources.Alert, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                // The fallback is a new LiangDuo unit, whatever DeviceType was requested, and it
                // is not opened.
                return (IntegratedDevice)IntegratedFactory.CreateIntegratedDevice(IntegratedDeviceType.IntegratedLiangDuo);
            }

            #endregion


            // Only a successfully opened integrated unit reaches this return.
            return integratedInstance;
        }

        #endregion
    }
}
