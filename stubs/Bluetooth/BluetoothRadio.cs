// Stand-in for the computer's Bluetooth radio, which the survey window sends the receiver's raw data through to
// the paired device (the address the GNSS page's Bluetooth search chose, HiMaxSys.BlutoothAdress). A device is
// not rebuilt: there is no radio, so no device is reached and Send reports that nothing was sent.
namespace SingleSurvey
{
    internal static class BluetoothRadio
    {
        /// <summary>Sends text to the device at a Bluetooth address; false: there is no radio to send it with.</summary>
        public static bool Send(string address, string data)
        {
            return false;
        }
    }
}
