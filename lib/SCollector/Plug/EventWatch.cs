namespace SCollector.Plug
{
    /// <summary>
    /// Values a portable system's plug-ins publish by name. No plug-in runs in this program, so none is
    /// published and get answers null.
    /// </summary>
    public class EventWatch
    {
        public static readonly EventWatch Singlton = new EventWatch();

        public object get(string key)
        {
            return null;
        }
    }
}
