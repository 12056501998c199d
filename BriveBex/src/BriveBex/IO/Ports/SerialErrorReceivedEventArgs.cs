using System;
using System.IO.Ports;

namespace BriveBex.IO.Ports
{
	/// <summary>
	/// Provides data for the <see cref="SerialPort.ErrorReceived"/> event.
	/// </summary>
    public class SerialErrorReceivedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Assigned only in the internal constructor and exposed read-only through EventType, so
        /// every handler sees the same error type.
        /// </summary>
        private SerialError eventType;

		/// <summary>
		/// Creates a new instance of the <see cref="SerialErrorReceivedEventArgs"/> class.
		/// </summary>
		/// <param name="eventCode">A <see cref="SerialError"/> value representing the event.</param>
        internal SerialErrorReceivedEventArgs(SerialError eventCode)
            : base()
        {
            this.eventType = eventCode;
        }

		/// <summary>
		/// The type of serial error that occured.
		/// </summary>
		public SerialError EventType
        {
            get
            {
                return eventType;
            }
        }
    }
}
