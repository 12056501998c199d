/*
 * Holds a Bluetooth device's address, alias and connection flag, and builds one from a
 * comma-separated settings line, accepting only format version 1.0.
 */
using System;

namespace DeviceConnect
{
    public class BluetoothItem
    {
        public string Address;
        public string Alias;
        public bool IsConnectedNow;
        
        public override string ToString()
        {
            return string.Format("{0} {1}", Address, Alias);
        }

        public static bool TryParse(string Setting, double version, out BluetoothItem item)
        {
            item = null;
            if (Setting == null)
                return false;

            if (version == 1.0)
            {
                var pieces = Setting.Split(new char[] { ',' });

                // A line with no comma fails and leaves item null.
                if (pieces.Length < 2)
                    return false;
                
                item = new BluetoothItem();
                item.Address = pieces[0];
                // The alias is everything after the first comma, so commas inside it survive:
                // "AA:BB,My, Phone\r\n" gives "My, Phone".
                item.Alias = Setting.Substring(pieces[0].Length + 1).TrimEnd(new char[] { '\r', '\n' });
                
                return true;
            }
            else
                return false;
        }
    }
}
