using DeviceDriver.GpsDriver;
using QUADATIA.CommunicationLibrary;

namespace SingleSurveyLib
{
    /// <summary>Checks on the data of a heading receiver.</summary>
    public static class SingleSurveyLibUtility
    {
        /// <summary>Whether the receiver's position is fresh (delivered and not yet timed out).</summary>
        public static bool HeadingGpsTimeOK(RealTimeDataEx<GpsPoint> position)
        {
            return position.GetNew;
        }
    }
}
