using HCollector.DataSturct;

namespace HCollector.FunctionClass
{
    public partial class HiMaxTask
    {
        /// <summary>Where the project's GNSS receiver is connected.</summary>
        public GpsDevice DeviceGPS = new GpsDevice();
    }
}
