namespace DeviceConnectE
{
    /// <summary>
    /// The network sounder page's hidden string table (SounderNetForm.GetResourceString): the model names
    /// of the Oem and Overseas builds and the fixed addresses and ports of the first two models. Its text
    /// is not decoded here: every entry is empty.
    /// </summary>
    internal static class ResourceLoader
    {
        internal static object GetString(int id)
        {
            return string.Empty;
        }
    }
}
