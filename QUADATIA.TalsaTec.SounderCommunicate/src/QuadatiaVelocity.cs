/*
 * Binds the generic receiver to the sound-velocity protocol and data type, exposing Close and an
 * argument-free Open, and defines an event-argument struct that pairs a UDPDataType tag with an
 * untyped payload.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using QUADATIA.TalsaTec.SounderCollection;

namespace QUADATIA.TalsaTec.SounderCommunicate
{
    /// <summary>
    /// 声速
    /// </summary>
    public class QuadatiaVelocity : Receive<ProtocolVelocity, VelocityInfo>
    {
        /// <summary>
        /// 关闭内核
        /// </summary>
        /// <returns></returns>
        public override bool Close()
        {
            return base.Close();
        }

        /// <summary>
        /// 打开内核
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            // Calls the base Open with null for both of its arguments.
            return base.Open(null, null);
        }
    }

    /// <summary>
    /// 事件 :新数据信息到达后发送的事件
    /// </summary>
    public struct EventReceiveDataArgs
    {
        public UDPDataType Type;
        public object Data;

        public EventReceiveDataArgs(UDPDataType type, object data)
        {
            Type = type;
            Data = data;
        }
    }
}
