namespace BriveBex.Threading
{
    public partial class EventWaitHandle
    {
        /// <summary>
        /// A new event, or the existing one of that name.
        /// </summary>
        public EventWaitHandle(bool initialState, EventResetMode mode, string name) : this(initialState, mode, name, out bool createdNew)
        {
        }
    }
}
