/*
 * Builds a QuadatiaCompass around a protocol parser picked from a message-type enum. The
 * PRHMessageType overload builds the parser alone. The attitude and heading overloads first build
 * an ICommunication from the QuadatiaCommunication value: a serial port, a client socket or a
 * server socket. They hand that one link to the chosen protocol constructor and wrap the protocol
 * in a QuadatiaCompass. For socket links they then switch the result to network mode. No state is
 * kept between calls, and each call creates new objects.
 */
using System.IO.Ports;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using System.Runtime.CompilerServices;
using QUADATIA.CommunicationLibrary;
using DeviceDriver.CompassDriver;


namespace DeviceDriver
{
    /// <summary>
    /// 罗盘协议工厂
    /// </summary>
    public static class QuadatiaCompassFactory 
    {
        /// <summary>
        /// 根据类型创建罗盘相关协议类
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static  QuadatiaCompass CreateQuadatiaCompass(PRHMessageType msgType)
        {
            // This base parser is the fallback for any msgType that matches no case, so the method
            // never hands QuadatiaCompass a null protocol.
            ProtocolCompass protocol = new ProtocolCompass();

            switch (msgType)
            {
                case PRHMessageType.ADHRS:
                    protocol = new ProtocolAt201();
                    break;
                case PRHMessageType.OCTANS:
                    protocol = new ProtocolOctans();
                    break;
                // D_THS and TSS1 through TSS8, like HDT further down, get the same base
                // ProtocolCompass as the fallback.
                case PRHMessageType.D_THS:
                case PRHMessageType.TSS1:
                case PRHMessageType.TSS2:
                case PRHMessageType.TSS3:
                case PRHMessageType.TSS4:
                case PRHMessageType.TSS5:
                case PRHMessageType.TSS6:
                case PRHMessageType.TSS7:
                case PRHMessageType.TSS8:
                    protocol = new ProtocolCompass();
                    break;
                // DTG is the value that yields ProtocolTSS; the TSS-numbered values above get the
                // base parser instead.
                case PRHMessageType.DTG:
                    protocol = new ProtocolTSS();
                    break;
                case PRHMessageType.ADGC:
                    protocol = new ProtocolAdgc();
                    break;
                case PRHMessageType.SGBROWN:
                    protocol = new ProtocolSgbrown();
                    break;
                case PRHMessageType.HHPR140:
                    protocol = new ProtocolHhpr();
                    break;
                case PRHMessageType.HDT:
                    protocol = new ProtocolCompass();
                    break;
                case PRHMessageType.HCM50:
                    protocol = new ProtocolHcm50();
                    break;
                case PRHMessageType.HR8600:
                    protocol = new ProtocolHr8600();
                    break;
            }

            // The parser made by this overload has no link passed in, unlike the overloads taking
            // a QuadatiaCommunication.
            return new QuadatiaCompass(protocol);
        }

        /// <summary>
        /// 根据类型创建罗盘相关协议类
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QuadatiaCompass CreateQuadatiaCompass(AttitudeMessageType msgType,QuadatiaCommunication comType)
        {
            // The null is only a starting value, since every branch of the switch below, default
            // included, assigns a link.
            ICommunication cum = null;
            switch (comType)
            {
                case QuadatiaCommunication.DbSerialPort:
                    cum = new SystemSerialPort();
                    break;
                case QuadatiaCommunication.NetWork:
                    SocketStreamEx type = new SocketStreamEx();
                    type.ConnectType = NetWorkType.Client;
                    cum = type;
                    break;
                case QuadatiaCommunication.CalibrationPort:
                    SocketStreamEx serverType = new SocketStreamEx();
                    serverType.ConnectType = NetWorkType.Server;
                    cum = serverType;
                    break;
                // Any other QuadatiaCommunication value is treated as a serial port, so it also
                // skips the network settings applied after construction.
                default:
                    cum = new SystemSerialPort();
                    break;
            }

            // Every branch below receives this same cum instance, so the protocol and the compass
            // share one link. Attitude types with no case keep this base parser.
            ProtocolCompass protocol = new ProtocolCompass(cum);
            switch (msgType)
            {
                case AttitudeMessageType.ADHRS:
                    protocol = new ProtocolAt201(cum);
                    break;
                case AttitudeMessageType.ADGC:
                    protocol = new ProtocolAdgc(cum);
                    break;
                case AttitudeMessageType.SGBROWN:
                    protocol = new ProtocolSgbrown(cum);
                    break;
                case AttitudeMessageType.HHPR140:
                    protocol = new ProtocolHhpr(cum);
                    break;
                case AttitudeMessageType.OCTANS:
                    protocol = new ProtocolOctans(cum);
                    break;
                // TSS1 is mapped explicitly, but it yields the same parser class as the fallback.
                case AttitudeMessageType.TSS1:
                    protocol = new ProtocolCompass(cum);
                    break;
                // As in the PRHMessageType overload, DTG selects ProtocolTSS.
                case AttitudeMessageType.DTG:
                    protocol = new ProtocolTSS(cum);
                    break;
                case AttitudeMessageType.HCM50:
                    protocol = new ProtocolHcm50(cum);
                    break;
            }

            var res = new QuadatiaCompass(protocol);
           

            // This runs after the QuadatiaCompass exists because it sets properties on that
            // instance; serial links keep whatever defaults QuadatiaCompass gives them.
            switch (comType)
            {
                case QuadatiaCommunication.NetWork:
                case QuadatiaCommunication.CalibrationPort:
                    res.CommunicationBy = GpsCfg.CommType.NetWork;
                    // Both socket kinds turn message mode off and mark the link as network; a new
                    // socket-based QuadatiaCommunication value must be added here too or it will
                    // keep the serial settings.
                    res.IsMessageMode = false;
                    break;
            }

            return res;
        }

        /// <summary>
        /// 根据类型创建罗盘相关协议类
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static  QuadatiaCompass CreateQuadatiaCompass(HeadingMessageType msgType, QuadatiaCommunication comType)
        {
            // The link is built the same way as in the attitude overload, so a change to one
            // switch needs the same change here.
            ICommunication cum = null;
            switch (comType)
            {
                case QuadatiaCommunication.DbSerialPort:
                    cum = new SystemSerialPort();
                    break;
                case QuadatiaCommunication.NetWork:
                    SocketStreamEx type = new SocketStreamEx();
                    type.ConnectType = NetWorkType.Client;
                    cum = type;
                    break;
                case QuadatiaCommunication.CalibrationPort:
                    SocketStreamEx serverType = new SocketStreamEx();
                    serverType.ConnectType = NetWorkType.Server;
                    cum = serverType;
                    break;
                default:
                    cum = new SystemSerialPort();
                    break;
            }

            ProtocolCompass protocol = new ProtocolCompass(cum);
            // Only three heading types are mapped. DTG4 gets ProtocolTSS, TSS_1 and HDT get the
            // base parser, and anything else falls through to the instance made above.
            switch (msgType)
            {
                case HeadingMessageType.TSS_1:
                    protocol = new ProtocolCompass(cum);
                    break;
                case HeadingMessageType.DTG4:
                    protocol = new ProtocolTSS(cum);
                    break;
                case HeadingMessageType.HDT:
                    protocol = new ProtocolCompass(cum);
                    break;
            }

            var res = new QuadatiaCompass(protocol);
            // These are the same after-construction settings as in the attitude overload. Both
            // socket kinds are marked as network and leave message mode.
            switch (comType)
            {
                case QuadatiaCommunication.NetWork:
                case QuadatiaCommunication.CalibrationPort:
                    res.CommunicationBy = GpsCfg.CommType.NetWork;
                    res.IsMessageMode = false;
                    break;
            }

            return res;
        }
    }
}
