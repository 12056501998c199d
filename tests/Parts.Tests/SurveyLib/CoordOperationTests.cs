using System.Drawing;
using Collector;
using SurveyLib;
using Xunit;

namespace Parts.Tests.SurveyLib
{
    public class CoordOperationTests
    {
        // A route in the project plane (north, east): 100 m north, then 100 m east.
        private static readonly PointXY[] Route = { new PointXY(0, 0), new PointXY(100, 0), new PointXY(100, 100) };

        private static void AssertPoint(double north, double east, PointXY p)
        {
            Assert.Equal(north, p.dNorth, 6);
            Assert.Equal(east, p.dEast, 6);
        }

        [Fact]
        public void FootPointAndMileageOnTheRouteAndPastItsEnd()
        {
            using (new SurveyProject())
            {
                bool outOfLine = false, success = false;
                int index = 0;
                PointXY foot = CoordOperation.FootPoint(new PointXY(50, 10), Route, ref outOfLine, ref index, ref success);
                Assert.True(success);
                Assert.False(outOfLine);
                AssertPoint(50, 0, foot);
                Assert.Equal(50, CoordOperation.FootPointToStart(foot, Route, index), 6);

                foot = CoordOperation.FootPoint(new PointXY(105, 150), Route, ref outOfLine, ref index, ref success);
                Assert.True(outOfLine);
                Assert.Equal(Route.Length, index);
                AssertPoint(100, 150, foot);
                Assert.Equal(250, CoordOperation.FootPointToStart(foot, Route, index), 6);
            }
        }

        [Fact]
        public void SidesParallelAndPerpendicularLinesAndIntersection()
        {
            Assert.True(CoordOperation.IsLeft(Route[0], Route[1], new PointXY(50, -1)));
            Assert.False(CoordOperation.IsLeft(Route[0], Route[1], new PointXY(50, 1)));
            Assert.Equal(90, CoordOperation.Angle(Route[1], Route[2]), 9);

            PointXY[] left = null;
            CoordOperation.ComulateLeftParaLine(Route, 10, ref left);
            Assert.Equal(3, left.Length);
            AssertPoint(0, -10, left[0]);
            AssertPoint(110, -10, left[1]);
            AssertPoint(110, 100, left[2]);
            PointXY[] right = null;
            CoordOperation.ComulateRightParaLine(Route, 10, ref right);
            AssertPoint(90, 10, right[1]);

            PointXY[] cross = null;
            CoordOperation.ComulateLeftVerticalLine(Route[0], Route[1], 5, 7, ref cross);
            AssertPoint(0, -5, cross[0]);
            AssertPoint(0, 7, cross[1]);

            PointXY crossing = new PointXY();
            CoordOperation.calcIntersectionPoint(new PointXY(0, 0), new PointXY(10, 10), new PointXY(0, 10), new PointXY(10, 0), ref crossing);
            AssertPoint(5, 5, crossing);
            Assert.Equal(200, CoordOperation.ComulateMileage(Route), 9);
        }

        [Fact]
        public void AnOffsetAlongAStraightRunKeepsItsMiddleVertex()
        {
            PointXY[] run = { new PointXY(3320000, 500000), new PointXY(3320100, 500037), new PointXY(3320200, 500074) };
            PointXY[] left = null;
            CoordOperation.ComulateLeftParaLine(run, 10, ref left);
            Assert.Equal(10, CoordOperation.Distance(left[1], run[1]), 6);
        }

        [Fact]
        public void PointInPolygonAndLatLonToPlaneAndBack()
        {
            Point[] square = { new Point(0, 0), new Point(10, 0), new Point(10, 10), new Point(0, 10) };
            Assert.True(CoordOperation.IsInPolygon(new Point(5, 5), square));
            Assert.False(CoordOperation.IsInPolygon(new Point(15, 5), square));
            Assert.True(CoordOperation.InPolygon(new Point(5, 5), square));
            Assert.False(CoordOperation.InPolygon(new Point(15, 5), square));

            using (new SurveyProject())
            {
                PointXY[] bl = { new PointXY(30.0, 120.0), new PointXY(30.001, 120.001) };
                PointXY[] xy = CoordOperation.BLtoXY(bl);
                Assert.Equal(500000, xy[0].dEast, 3);
                Assert.InRange(CoordOperation.Distance(xy[0], xy[1]), 140, 150);
                PointXY[] back = CoordOperation.XYtoBL(xy);
                AssertPoint(30.001, 120.001, back[1]);
            }
        }
    }
}
