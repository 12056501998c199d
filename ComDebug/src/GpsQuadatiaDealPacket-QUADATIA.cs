/*
 * Declares delegates for an information event and a version-update event, plus the event-args
 * class that carries a read-only integer signal id.
 */
using System;
using QUADATIA.Data;
using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
    public delegate void ShowInfromationEventHandel(object sender, ShowInfromationEventArgs e);

    /// <summary>
    /// Returns a bool, and for a multicast invocation only the last handler's result reaches the
    /// caller.
    /// </summary>
    public delegate bool UpdataVersionEventHandel(object sender, string str);

    public class ShowInfromationEventArgs : EventArgs
    {
        private int signalID = 0;

        public int SignalID
        {
            get
            {
                return signalID;
            }
        }

        public ShowInfromationEventArgs(int signalID)
        {
            this.signalID = signalID;
        }
    }
}
