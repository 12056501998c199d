/*
 * Declares two event delegate types and an event-args class whose only content is an integer
 * signal id, fixed when the object is constructed.
 */
using HCollector.FunctionClass;
using HCollector.Log;
using System;
using QUADATIA.CommunicationLibrary;
using QUADATIA.CommunicationLibrary.Commu;
using QUADATIA.CommunicationLibrary.Data;
using QUADATIA.Data;

namespace ComDebug
{
	public delegate void ShowInfromationEventHandel(object sender, ShowInfromationEventArgs e);

	/// <summary>
	/// With a bool return and several handlers attached, an invocation returns only the last
	/// handler's result.
	/// </summary>
	public delegate bool UpdataVersionEventHandel(object sender, string str);

	public class ShowInfromationEventArgs : EventArgs
	{
		private int signalID = 0;

		public int SignalID
		{
			get
			{
				return this.signalID;
			}
		}

		public ShowInfromationEventArgs(int signalID)
		{
			this.signalID = signalID;
		}
	}
}
