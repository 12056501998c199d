using QUADATIA.CommunicationLibrary;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// The survey software's device receiver: a Receive on the software's own protocols.
    /// </summary>
    public class ReceiveEx<P, D> : Receive<P, D>
        where P : Protocol<D>
        where D : IDataType, new()
    {
        public ReceiveEx(P analyzer)
            : base(analyzer)
        {
        }

        public ReceiveEx(ICommunication comm, P analyzer)
            : base(comm, analyzer)
        {
        }

        public ReceiveEx(P analyzer, ICommunication comm)
            : base(analyzer, comm)
        {
        }
    }
}
