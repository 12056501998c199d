using HCollector.DataSturct;
using Collector.DataSturct;
using Collector.GeoOperation;
using HCollector;
using HCollector.Controls;
using MapLib.Glt;
using SingleSurvey.Properties;
using SurveyLib;
using SurveyLib.Ser;
using MapLib;
using Collector;
using System.Runtime.CompilerServices;

namespace SingleSurvey.DataStruct
{
    /// <summary>
    /// Heading and offset values for a track line, together with the current, start and end
    /// distances along it.
    /// </summary>
    public class YawData
    {
        public double BoatHeading;
        public double PLineHeading;
        public double AngleOffset;
        public double CurrentDistance;
        public double StartDistance;
        public double EndDistance;
    }
}
