/*
 * Holds six public double values with no behavior: two headings, an angle offset, and current,
 * start and end distances.
 */
using HCollector.DataSturct;
using HCollector;
using HCollector.Controls;
using SingleSurvey.Properties;
using SurveyLib;
using Collector;
using System.Runtime.CompilerServices;

namespace SingleSurvey.DataStruct
{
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
