namespace BriveBex.IO.Serial
{
    /// <summary>
    /// The serial port a GPS receiver is read from; GPS only keeps it.
    /// </summary>
    public class Port
    {
    }

    /// <summary>
    /// The baud rates a GPS port is opened or auto-discovered at; GPS only keeps them.
    /// </summary>
    public enum BaudRates
    {
    }
}
