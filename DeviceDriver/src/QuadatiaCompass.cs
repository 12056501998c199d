/*
 * Wraps a ProtocolCompass or one of its subclasses in the ReceiveEx receive pipeline, so a compass
 * device can be opened and closed and its readings arrive as CompassInfo.
 */
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace DeviceDriver
{
    public class QuadatiaCompass : ReceiveEx<ProtocolCompass, CompassInfo>
    {
        public QuadatiaCompass(ProtocolCompass protocol)
            : base(protocol)
        {
        }

        #region 公共方法

        /// <summary>
        /// Parameterless shortcut that passes null for both arguments of the inherited Open.
        /// </summary>
        public bool Open()
        {
            return this.Open(null, null);
        }

        public override bool Close()
        {
            return base.Close();
        }

        #region 虚方法



        #endregion

        #endregion

        #region 内边变量

        #endregion

        #region 内部方法

        #endregion

    }
}
