using System.Text;

namespace SingleSurvey
{
    /// <summary>The receiver's raw data for the paired Bluetooth device (SurveyMainForm.LayerAndUsbEvents.cs MOnReceivedGpsDataBytes).</summary>
    public partial class SurveyMainForm
    {
        /// <summary>The packet as the text it carries (the same decoding the window parses it with).</summary>
        private static string GetBluetoothData(byte[] data)
        {
            return Encoding.Default.GetString(data);
        }

        private static void SendBluetoothData(string data, string address)
        {
            BluetoothRadio.Send(address, data);
        }
    }
}
