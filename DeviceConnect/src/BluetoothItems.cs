namespace DeviceConnect
{
    /// <summary>
    /// Plain mutable holder of two public string fields.
    /// </summary>
    public class BluetoothItems
    {
        /// <summary>
        /// Both fields start empty, not null, until assigned.
        /// </summary>
        public string Name = "";
        public string Adress = "";
    }
}
