namespace HCollector.DataSturct
{
    public static partial class HiMaxSys
    {
        /// <summary>
        /// The address of the Bluetooth device the GNSS page's search chose ("" for none): the survey window
        /// sends its Bluetooth data there.
        /// </summary>
        public static string BlutoothAdress = string.Empty;
    }
}
