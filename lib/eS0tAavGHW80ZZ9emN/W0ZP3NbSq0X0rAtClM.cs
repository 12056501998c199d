namespace eS0tAavGHW80ZZ9emN
{
    /// <summary>
    /// A hidden string table of the old Bluetooth dialog (BlueTooth.LoadString): the module's commands,
    /// the settings and device-list file names and their separators. Its text is not decoded here: every
    /// entry is empty.
    /// </summary>
    internal static class W0ZP3NbSq0X0rAtClM
    {
        internal static object n9mK2VdZQi(int id)
        {
            return string.Empty;
        }
    }
}
