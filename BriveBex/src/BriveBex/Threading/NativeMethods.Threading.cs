using System.Threading;

namespace BriveBex.Threading
{
    /// <summary>
    /// Describes the current execution state of a thread
    /// </summary>
    public enum ThreadState
    {
        /// <summary>
        /// The thread has been created but not yet started
        /// </summary>
        Unstarted,
        /// <summary>
        /// The thread has been started
        /// </summary>
        Running,
        /// <summary>
        /// The thread has been blocked, typically by a call to Thread.Sleep or Thread.Join
        /// </summary>
        WaitSleepJoin,
        /// <summary>
        /// The thread has been sent a request to suspend. This state persists until the operating
        /// system honors the request
        /// </summary>
        SuspendRequested,
        /// <summary>
        /// The thread has been suspended
        /// </summary>
        Suspended,
        /// <summary>
        /// The thread has been stopped using a call to Thread.Abort
        /// </summary>
        Stopped,
    }

    /// <summary>
    /// Defines the reset mode of an OpenNETCF.Threading.CEEvent
    /// </summary>
    public enum EventResetMode
    {
        /// <summary>
        /// The CEEvent reset itself after calling WaitOne or WaitAny
        /// </summary>
        AutoReset = 0x0,
        /// <summary>
        /// The CEEvent must be reset manually by calling Reset()
        /// </summary>
        ManualReset = 0x1
    }
}
