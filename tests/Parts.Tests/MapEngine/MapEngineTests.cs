using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Collector;
using ControlLib;
using Parts.Tests.UIComponents;
using Xunit;

namespace Parts.Tests.MapEngine
{
    public class MapEngineTests
    {
        [Fact]
        public void TheViewTurnsScalesAndConvertsBack()
        {
            CoordinateLayer view = new CoordinateLayer();
            view.Resize(new Size(400, 300));
            view.CurrentOrgPt = view.CoordToGrid(30.0, 120.0);
            view.CurrentScale = 1000;
            Assert.Equal(new Point(200, 150), view.CoordToScreen(new PointXY(30.0, 120.0)));

            // Turned a quarter anticlockwise, north points to the left of the screen.
            view.CurrentAngle = Math.PI / 2;
            Point north = view.CoordToScreen(new PointXY(30.001, 120.0));
            Assert.True(north.X < 200 - 100 && Math.Abs(north.Y - 150) <= 1);
            Assert.Equal(200 - north.X, view.GetScreenLength(view.CoordToGrid(30.001, 120.0).dNorth - view.CurrentOrgPt.dNorth), 0);
            PointXY back = view.ScreenToCoord(north);
            Assert.Equal(30.001, back.dNorth, 5);
            Assert.Equal(120.0, back.dEast, 5);
            view.Dispose();
        }

        [Fact]
        public void PolylinesAndPolygonsAreCutAtTheEdges()
        {
            Rectangle screen = new Rectangle(0, 0, 100, 100);
            Point[][] parts = AreaClip.ClipPolyline(new[] { new Point(50, 50), new Point(150, 50), new Point(150, 80), new Point(50, 80) }, screen);
            Assert.Equal(2, parts.Length);
            Assert.Equal(new[] { new Point(50, 50), new Point(100, 50) }, parts[0]);
            Assert.Equal(new[] { new Point(100, 80), new Point(50, 80) }, parts[1]);
            Assert.Empty(AreaClip.ClipPolyline(new[] { new Point(-10, -10), new Point(-5, 200) }, screen));

            Point[] square = { new Point(50, 50), new Point(150, 50), new Point(150, 150), new Point(50, 150) };
            AreaClip.ClipPolygon(ref square, screen);
            Assert.Equal(new[] { new Point(50, 50), new Point(50, 100), new Point(100, 50), new Point(100, 100) },
                square.OrderBy(p => p.X).ThenBy(p => p.Y));
            Point[] inside = { new Point(10, 10), new Point(40, 10), new Point(40, 50), new Point(10, 10) };
            Point[] kept = (Point[])inside.Clone();
            AreaClip.ClipPolygon(ref kept, screen);
            Assert.Equal(inside, kept);

            PointXY[] ring = { new PointXY(0, 0), new PointXY(0, 10), new PointXY(10, 10), new PointXY(10, 0), new PointXY(0, 0) };
            Assert.True(AreaClip.PtInPolygon(new PointXY(5, 5), ring));
            Assert.True(AreaClip.PolylineCross(new[] { new PointXY(5, -5), new PointXY(5, 5) }, ring));
            Assert.False(AreaClip.PolylineCross(new[] { new PointXY(20, 20), new PointXY(30, 30) }, ring));
        }

        [Fact]
        public void TheMousePansAndZoomsTheViewer()
        {
            LayerViewer viewer = new LayerViewer();
            viewer.Dock = DockStyle.Fill;
            Form form = UiDriver.Host(viewer, 400, 300);
            try
            {
                viewer.FlyTo(30.0, 120.0, 1000);
                viewer.Operation = Operation.Pan;
                PointXY grabbed = viewer.CoordinateLayer.ScreenToCoord(new Point(100, 100));
                UiDriver.Send(viewer, UiDriver.WM_LBUTTONDOWN, UiDriver.MK_LBUTTON, 100 | (100 << 16));
                UiDriver.Send(viewer, UiDriver.WM_MOUSEMOVE, UiDriver.MK_LBUTTON, 160 | (120 << 16));
                UiDriver.Send(viewer, UiDriver.WM_LBUTTONUP, 0, 160 | (120 << 16));
                Assert.Equal(new Point(160, 120), viewer.CoordinateLayer.CoordToScreen(grabbed));

                viewer.Operation = Operation.ZoomIn;
                PointXY clicked = viewer.CoordinateLayer.ScreenToCoord(new Point(50, 60));
                UiDriver.Click(viewer, 50, 60);
                Assert.Equal(500, viewer.CoordinateLayer.CurrentScale);
                Assert.Equal(new Point(50, 60), viewer.CoordinateLayer.CoordToScreen(clicked));
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }
    }
}
