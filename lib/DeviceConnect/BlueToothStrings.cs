namespace DeviceConnect
{
    /// <summary>
    /// A hidden string table of the old Bluetooth dialog (BlueTooth.LoadString): the module's commands,
    /// the settings and device-list file names and their separators. Its text is not decoded here: every
    /// entry is empty.
    /// </summary>
    internal static class BlueToothStrings
    {
        internal static object Get(int id)
        {
            return string.Empty;
        }
    }
}
