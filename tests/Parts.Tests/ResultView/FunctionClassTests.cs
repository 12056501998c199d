using System;
using System.Collections.Generic;
using System.Linq;
using Collector;
using ResultView.FunctionClass;
using Xunit;

namespace Parts.Tests.ResultView
{
    public class FunctionClassTests
    {
        [Fact]
        public void TriangulationIsDelaunayOverEveryPoint()
        {
            // Grid (north, east) positions of the results window: in the east, and in the west, where
            // east is negative and larger than north.
            foreach (double[] origin in new[] { new double[] { 3460000, 13360000 }, new double[] { 4870000, -8240000 } })
            {
                Random random = new Random(7);
                Triangulation mesh = new Triangulation();
                for (int i = 0; i < 80; i++)
                    mesh.AddARecord(origin[0] + random.NextDouble() * 300, origin[1] + random.NextDouble() * 300, random.NextDouble());
                mesh.AddARecord(mesh.Vertexs[0]);
                mesh.Triangulate();

                Assert.True(mesh.IsTriangled);
                Assert.Equal(80, mesh.Vertexs.Length);
                Triangle[] triangles = mesh.Triangles;
                Assert.Equal(mesh.Vertexs.OrderBy(v => v.X), triangles.SelectMany(t => new[] { t.Vertex1, t.Vertex2, t.Vertex3 }).Distinct().OrderBy(v => v.X));
                // No point lies inside the circle through the corners of any triangle.
                foreach (Triangle t in triangles)
                {
                    // The circle's centre, worked out from the first corner.
                    double bx = t.Vertex2.X - t.Vertex1.X, by = t.Vertex2.Y - t.Vertex1.Y, cx = t.Vertex3.X - t.Vertex1.X, cy = t.Vertex3.Y - t.Vertex1.Y;
                    double d = 2 * (bx * cy - by * cx);
                    double ux = (cy * (bx * bx + by * by) - by * (cx * cx + cy * cy)) / d;
                    double uy = (bx * (cx * cx + cy * cy) - cx * (bx * bx + by * by)) / d;
                    double r = Math.Sqrt(ux * ux + uy * uy);
                    foreach (Vertex v in mesh.Vertexs)
                    {
                        double vx = v.X - t.Vertex1.X - ux, vy = v.Y - t.Vertex1.Y - uy;
                        Assert.True(Math.Sqrt(vx * vx + vy * vy) > r - 1e-6);
                    }
                }
            }
        }

        [Fact]
        public void ContoursAroundAPeakAreClosedRings()
        {
            // A cone: 10 at the middle, 1 less every 10 m out.
            Triangulation mesh = new Triangulation();
            for (int i = -10; i <= 10; i++)
                for (int j = -10; j <= 10; j++)
                    mesh.AddARecord(1000 + i * 5, 2000 + j * 5, 10 - Math.Sqrt(i * i + j * j) * 0.5);
            mesh.Triangulate();
            ContourTrace trace = new ContourTrace(mesh);
            trace.TraceContourLine(2);

            ContourObj[] rings = trace.ContourLines.Where(c => c.ContourValue == 8).ToArray();
            Assert.Single(rings);
            Assert.Equal(ContourType.Closed, rings[0].Type);
            Assert.True(rings[0].InnerCurve.VertexCount > 8);
            foreach (Vertex v in rings[0].InnerCurve.Items)
                Assert.Equal(20, Math.Sqrt((v.X - 1000) * (v.X - 1000) + (v.Y - 2000) * (v.Y - 2000)), 0);
        }

        private static GridFunction Grid(IEnumerable<PointXY> soundings)
        {
            GridFunction grid = new GridFunction();
            grid.AddData(soundings.Select(p => new GridData { GPoint = p, Height = -(p.dNorth - 3320000) * 0.1 }).ToArray());
            grid.CreateChildGrid();
            return grid;
        }

        [Fact]
        public void GridGivesAPointTheHeightOfTheSoundingsAroundIt()
        {
            GridData result;
            // A 10 m square, a sounding every 0.5 m.
            GridFunction small = Grid(Enumerable.Range(0, 21 * 21).Select(i => new PointXY(3320000 + i / 21 * 0.5, 500000 + i % 21 * 0.5)));
            Assert.True(small.GetInsertData(new PointXY(3320003.2, 500004.3), out result));
            Assert.Equal(-0.3, result.Height, 1);
            // Soundings on one line due north, a metre apart.
            GridFunction line = Grid(Enumerable.Range(0, 21).Select(i => new PointXY(3320000 + i, 500000)));
            Assert.True(line.GetInsertData(new PointXY(3320005.2, 500000), out result));

            // A 200 m square of 10 m cells. The point 1 m into the second row takes in the first row's
            // soundings; one on the far edge takes those of the last row.
            GridFunction large = Grid(new[] { new PointXY(3320000, 500000), new PointXY(3320005, 500005), new PointXY(3320012, 500005),
                new PointXY(3320196, 500199), new PointXY(3320200, 500200) });
            Assert.True(large.GetInsertData(new PointXY(3320011, 500005), out result));
            Assert.True(large.GetInsertData(new PointXY(3320200, 500195), out result));
            Assert.Equal(-19.8, result.Height, 1);
        }

        [Fact]
        public void NodeSpacingAddsACrossSectionAtTheBend()
        {
            SectionBaseStruct line = new SectionBaseStruct(null);
            line.AddNode(new[] { new PointXY(0, 0), new PointXY(30, 0), new PointXY(30, 40) }, false);
            Func<HorizonSectionProcessType, string[]> labels = type =>
            {
                SectionHorizonStruct sections = new SectionHorizonStruct(null) { Interval = 20, LeftLength = 5, RightLength = 5, ProcessType = type };
                sections.BaseVerticalSection = line;
                sections.GetHorizonSections();
                return sections.HorizonSections.Select(s => s.Lable).ToArray();
            };
            Assert.Equal(new[] { "K0+000.000", "K0+020.000", "K0+040.000", "K0+060.000", "K0+070.000" }, labels(HorizonSectionProcessType.Equidistant));
            Assert.Equal(new[] { "K0+000.000", "K0+020.000", "K0+030.000", "K0+040.000", "K0+060.000", "K0+070.000" }, labels(HorizonSectionProcessType.Node));
        }
    }
}
