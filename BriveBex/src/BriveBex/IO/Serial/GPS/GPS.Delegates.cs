/*
 * Declares the delegate signatures nested in the GPS class for communication-state, sentence,
 * status, movement, position, satellite, error and port auto-discovery callbacks.
 */
using BriveBex.IO.Serial;
using System;
using System.IO;
using System.Windows.Forms;
using BriveBex.Win32;

namespace BriveBex.IO.Serial.GPS
{
	public partial class GPS
	{
		#region Delegates

		public delegate void GpsCommStateEventHandler(object sender, GpsCommStateEventArgs e);
		public delegate void GpsSentenceEventHandler(object sender, GpsSentenceEventArgs e);

		/// <summary>
		/// Being private, this raw-string signature can only be used from within GPS.
		/// </summary>
		private delegate void DataEventHandler(object sender, string data);

		public delegate void GpsStatusEventHandler(object sender, StatusType GpsStatus);
		public delegate void MovementEventHandler(object sender, Movement mov);
		public delegate void PositionEventHandler(object sender, Position pos);
		public delegate void SatelliteEventHandler(object sender, Satellite[] satellites);

		/// <summary>
		/// Takes the exception, a message and a gps_data string as separate arguments instead of
		/// one EventArgs object.
		/// </summary>
		public delegate void ErrorEventHandler(object sender, System.Exception exception, string message, string gps_data);

		public delegate void GpsAutoDiscoveryEventHandler(object sender, AutoDiscoverStates state, string port, BaudRates bauds);

		#endregion
	}
}
