using System;
using System.IO.Ports;

namespace BriveBex.IO.Ports
{
	/// <summary>
	/// Provides data for the <see cref="BriveBex.IO.Ports.SerialPort.DataReceived"/> event.
	/// </summary>
    public class SerialDataReceivedEventArgs : System.EventArgs
    {
        /// <summary>
        /// This field is internal and not read-only, so code in this assembly can change it after
        /// construction. EventType only reads it.
        /// </summary>
        internal SerialData EventCode;

		/// <summary>
		/// Creates a new instance of the <see cref="SerialDataReceivedEventArgs"/> class.
		/// </summary>
		/// <param name="eventCode">A <see cref="SerialData"/> value representing the event.</param>
        internal SerialDataReceivedEventArgs(SerialData eventCode)
            : base()
        {
            EventCode = eventCode;
        }

		/// <summary>
		/// Gets the data event type.
		/// </summary>
		public SerialData EventType
        {
            get
            {
                return EventCode;
            }
        }
    }
}
