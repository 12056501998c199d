using System;
using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using TideCorrect.FunctionClass;
using Xunit;
using static Parts.Tests.TideCorrect.TideHelpers;

namespace Parts.Tests.TideCorrect
{
    public class TideCorrectMethodsTests
    {
        // Levels on a plane: 1.0 at (0, 0), 2.0 at (100, 0), 3.0 at (0, 100), i.e. 1 + 0.01 X + 0.02 Y, at 08:00 and 08:30 alike.
        private static readonly TideFile A = Station("a", "A", 0, 0, 0, 1.0, 30, 1.0);
        private static readonly TideFile B = Station("b", "B", 100, 0, 0, 2.0, 30, 2.0);
        private static readonly TideFile C = Station("c", "C", 0, 100, 0, 3.0, 30, 3.0);

        private static CorrectPointInfo At(double north, double east, int minutes = 10)
        {
            CorrectPointInfo point = new CorrectPointInfo();
            point.Time = SurveyDay.AddHours(8).AddMinutes(minutes);
            point.Position = new PointXY(north, east);
            return point;
        }

        private static float Multi(CorrectPointInfo point, params TideFile[] stations)
        {
            Assert.True(TideCorrectMethods.MultiStations(stations, ref point));
            return point.CorrectValue;
        }

        [Fact]
        public void OneStationInterpolatesInTime()
        {
            TideFile s = Station("s", "S", 0, 0, 0, 1.20, 30, 1.50);
            Assert.Equal(1.30f, Multi(At(5, 5, 10), s), 4);
            CorrectPointInfo late = At(5, 5, 31);
            Assert.False(TideCorrectMethods.MultiStations(new[] { s }, ref late));
            CorrectPointInfo none = At(5, 5);
            Assert.False(TideCorrectMethods.MultiStations(new TideFile[0], ref none));
        }

        [Fact]
        public void TwoStationsWeighAlongTheBaselineAndTakeTheNearerBeyondIt()
        {
            Assert.Equal(1.3f, Multi(At(30, 5), A, B), 4);
            Assert.Equal(2.0f, Multi(At(150, 0), A, B), 4);
            Assert.Equal(1.0f, Multi(At(-60, 0), A, B), 4);
        }

        [Fact]
        public void ThreeStationsFitAPlaneAndMoreUseTheNearestThree()
        {
            Assert.Equal(2.5f, Multi(At(50, 50), A, B, C), 4);
            TideFile far = Station("d", "D", 10000, 10000, 0, 100.0, 30, 100.0);
            Assert.Equal(2.5f, Multi(At(50, 50), far, A, B, C), 4);
            // Three stations on one line: the one farthest along A-B is dropped.
            TideFile onLine = Station("e", "E", 200, 0, 0, 4.0, 30, 4.0);
            Assert.Equal(1.5f, Multi(At(50, 0), A, B, onLine), 4);
        }

        [Fact]
        public void AreaModelsPickTheirMethodAndNeedTheirStations()
        {
            TideArea area = new TideArea();
            area.TideFiles = new[] { A, B, C };
            CorrectPointInfo point = At(50, 50);
            area.Model = AreaModel.OneStation;
            Assert.True(TideCorrectMethods.AreaCorrect(area, ref point));
            Assert.Equal(1.0f, point.CorrectValue, 4);
            area.Model = AreaModel.ThreeStation;
            Assert.True(TideCorrectMethods.AreaCorrect(area, ref point));
            Assert.Equal(2.5f, point.CorrectValue, 4);
            area.Model = AreaModel.MultiStation;
            area.TideFiles = new[] { A, B };
            Assert.False(TideCorrectMethods.AreaCorrect(area, ref point));
        }

        [Fact]
        public void TwoStationGridMethodWeighsByTheCoTidalGrid()
        {
            CoordConvert old = HiMaxSys.CurrentCoord;
            try
            {
                HiMaxSys.CurrentCoord = new CoordConvert(120.0);
                double x = 0, y = 0;
                // Stations at 119 E and 121 E on 30 N, the point at 119.4 E: grid values 1, 3 and 1.4.
                HiMaxSys.CurrentCoord.BLtoxy(30, 119, ref x, ref y);
                TideFile west = Station("w", "W", x, y, 0, 1.0, 30, 1.0);
                HiMaxSys.CurrentCoord.BLtoxy(30, 121, ref x, ref y);
                TideFile east = Station("e", "E", x, y, 0, 3.0, 30, 3.0);
                HiMaxSys.CurrentCoord.BLtoxy(30, 119.4, ref x, ref y);
                TideArea area = new TideArea();
                area.Model = AreaModel.TwoStationCJ;
                area.TideFiles = new[] { west, east };
                CorrectPointInfo point = At(x, y);
                Assert.True(TideCorrectMethods.AreaCorrect(area, ref point));
                Assert.Equal(1.4f, point.CorrectValue, 3);
            }
            finally
            {
                HiMaxSys.CurrentCoord = old;
            }
        }
    }
}
