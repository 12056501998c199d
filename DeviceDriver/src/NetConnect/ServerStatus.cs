/*
 * Lists three status values: idle, listening and closed.
 */
namespace DeviceDriver.NetConnect
{
    public enum ServerStatus
    {
        /// <summary>
        /// As the first member, this is zero and the enum's default value.
        /// </summary>
        statusIdle,
        statusListening,
        statusClosed
    }
}
