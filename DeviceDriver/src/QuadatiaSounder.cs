/*
 * Binds a ProtocolSounder or a derived protocol to the ReceiveEx base; the parameterless Open
 * calls the base Open with null for both arguments, and Close only delegates.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using HCollector.FunctionClass;
using HCollector.DataSturct;

namespace DeviceDriver
{
    public class QuadatiaSounder : ReceiveEx<ProtocolSounder, DepthInfo>
    {
        public QuadatiaSounder(ProtocolSounder protocol)
            : base(protocol)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Close()
        {
            return base.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Open()
        {
            return Open(null, null);
        }

    }
}
