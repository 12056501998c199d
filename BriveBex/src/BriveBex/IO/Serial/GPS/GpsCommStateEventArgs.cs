using System;

namespace BriveBex.IO.Serial.GPS
{
    /// <summary>
    /// NMEA Communication event arguments
    /// </summary>
    public class GpsCommStateEventArgs : EventArgs
    {
        /// <summary>
        /// The current state
        /// </summary>
        public States State { get; private set; }

        /// <summary>
        /// Creates a new <see cref="GpsCommStateEventArgs"/> object.
        /// </summary>
        /// <param name="state">The <see cref="States"/> state.</param>
        public GpsCommStateEventArgs(States state)
        {
            // Set only here, since the setter is private, so every listener sees the state
            // captured when the event was raised.
            this.State = state;
        }
    }    
}
