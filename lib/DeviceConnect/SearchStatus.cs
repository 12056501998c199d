namespace DeviceConnect
{
    /// <summary>
    /// What the Bluetooth search dialog waits for from the module: nothing, the answer to its test
    /// command, the addresses found, a device's name, or the answer to a connect.
    /// </summary>
    public enum SearchStatus
    {
        none,
        restart,
        searching,
        searchingName,
        connecting,
    }
}
