using System;
using System.IO.Ports;

namespace BriveBex.IO.Ports
{
	/// <summary>
	/// Provides data for the <see cref="SerialPort.PinChanged"/> event.
	/// </summary>
    public class SerialPinChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Assigned only in the internal constructor and exposed read-only through EventType, so
        /// every handler sees the same pin change.
        /// </summary>
        private SerialPinChange eventType;

		/// <summary>
		/// Creates a new instance of the <see cref="SerialPinChangedEventArgs"/> class.
		/// </summary>
		/// <param name="eventCode">A <see cref="SerialPinChange"/> value representing the event.</param>
        internal SerialPinChangedEventArgs(SerialPinChange eventCode)
            : base()
        {
            this.eventType = eventCode;
        }

		/// <summary>
		/// Gets the pin changed event type.
		/// </summary>
		public SerialPinChange EventType
        {
            get
            {
                return eventType;
            }
        }
    }
}
