using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using DXFReader;
using DXFReader.BLOCKS;
using DXFReader.DataStruct;
using Xunit;

namespace Parts.Tests.DXFReader
{
    /// <summary>
    /// The section and entity dispatch of DXFDataReader compares against its hidden string table, which
    /// returns no text; the parsers below it are driven here with the pairs the reader hands them.
    /// </summary>
    public class DXFReaderTests
    {
        private static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            return method.Invoke(target, args);
        }

        private static List<string[]> Pairs(params string[] items)
        {
            List<string[]> pairs = new List<string[]>();
            for (int i = 0; i < items.Length; i += 2)
                pairs.Add(new[] { items[i], items[i + 1] });
            return pairs;
        }

        private static DXFLayer Layer(string name, Color color)
        {
            return new DXFLayer { LayerName = name, LayerColor = color };
        }

        [Fact]
        public void Save2004WritesEachEntityWithItsHandleLayerColourAndCoordinates()
        {
            string path = Path.Combine(Path.GetTempPath(), "dxf-save2004-test.dxf");
            DXFWritter writer = new DXFWritter();
            writer.pro_LayerList = new[] { Layer("Road", Color.Green) };
            writer.pro_PointList = new[] { new DXFPoint { LayerName = "Road", LayerColor = Color.FromArgb(250, 130, 5), Point = new PointD(1, 2, 3) } };
            writer.pro_TextList = new[] { new DXFText { LayerName = " ", Text = "A\\PB", Position = new PointD(4, 5, 0) } };
            writer.pro_LineList = new[] { new DXFLine { LayerName = "Road", LayerColor = Color.Red,
                StartPoint = new PointD(1.5, 2, 0), EndPoint = new PointD(3.25, -4, 0) } };

            Assert.True(writer.DXFSave2004(path));
            string[] lines = File.ReadAllLines(path);

            Assert.Contains("Road", lines.TakeWhile(l => l != "POINT"));
            string[] point = lines.SkipWhile(l => l != "POINT").Take(3).ToArray();
            Assert.Equal(new[] { "POINT", "5", "17E84" }, point);
            string[] text = lines.SkipWhile(l => l != "TEXT").ToArray();
            // A blank layer is written as layer 0, a text without height gets 20, paragraph marks go.
            Assert.Equal("0", text[text.ToList().IndexOf("8") + 1]);
            Assert.Equal("20.000000", text[text.ToList().IndexOf("40") + 1]);
            Assert.Contains("AB", text);
            string[] line = lines.SkipWhile(l => l != "LINE").ToArray();
            Assert.Equal("17E86", line[2]);
            // Code 62 holds the colour index: red is 1, an unlisted orange the nearest, 30.
            Assert.Equal("30", lines.SkipWhile(l => l != "POINT").SkipWhile(l => l != "62").ElementAt(1));
            Assert.Equal(new[] { "8", "Road", "62", "1", "100", "AcDbLine",
                "10", "1.500000", "20", "2.000000", "30", "0", "11", "3.250000", "21", "-4.000000" },
                line.Skip(7).Take(16).ToArray());
        }

        [Fact]
        public void LightPolylineTakesItsLayerColourOrItsColourIndexAndClosesItsRing()
        {
            DXFDataReader reader = new DXFDataReader("missing.dxf");
            reader.pro_LayerList = new[] { Layer("Road", Color.Green) };

            Call(reader, "ParsePolyline", Pairs("8", "Road", "90", "3", "70", "1",
                "10", "0", "20", "0", "10", "10", "20", "0", "42", "0.5", "10", "10", "20", "10"));
            Call(reader, "ParsePolyline", Pairs("8", "Road", "62", "30", "10", "0", "20", "0", "0", "SEQEND"));

            DXFLWPolyline[] polylines = reader.pro_LwpolylineList;
            Assert.Equal(Color.Green, polylines[0].LayerColor);
            Assert.Equal(4, polylines[0].NodePoint.Length);
            Assert.Same(polylines[0].NodePoint[0], polylines[0].NodePoint[3]);
            Assert.Equal(new[] { 0, 0.5, 0, 0 }, polylines[0].Converxity);
            Assert.Equal(Color.FromArgb(255, 127, 0).ToArgb(), polylines[1].LayerColor.ToArgb());
            Assert.Equal(256, DXFColorValueReader.ACIandColor.Count);
            Assert.False(reader.DXFOpen());
        }

        [Fact]
        public void BlocksGatherTheirBasePointAndEntitiesWithLayerColours()
        {
            // The blocks section goes to the reader's block assembly, which shares the reader's layers.
            DXFDataReader reader = new DXFDataReader("missing.dxf");
            reader.pro_LayerList = new[] { Layer("Road", Color.Green) };
            DXFBlockAssemble blocks = reader.Blocks;

            blocks.GetBlocks(Pairs("2", "BLOCKS",
                "0", "BLOCK", "8", "0", "2", "Mark", "70", "0", "10", "5", "20", "6", "30", "0", "3", "Mark",
                "0", "LINE", "8", "Road", "10", "0", "20", "0", "11", "1", "21", "2",
                "0", "ARC", "8", "Road", "62", "1", "10", "1", "20", "1", "40", "2", "50", "0", "51", "90",
                "0", "POLYLINE", "8", "Road", "66", "1", "10", "0", "20", "0",
                "0", "VERTEX", "10", "3", "20", "4", "0", "VERTEX", "10", "5", "20", "6", "0", "SEQEND",
                "0", "DIMENSION", "8", "Road", "13", "0", "23", "0", "14", "5", "24", "0", "50", "0",
                "0", "ENDBLK", "8", "0"));

            DXFBlockElement block = blocks.Blocks["Mark"];
            Assert.Equal(new[] { 5d, 6d }, new[] { block.BasePosition.X, block.BasePosition.Y });
            DXFLayer[] data = block.BlockData;
            DXFLine line = (DXFLine)data[0];
            Assert.Equal(new[] { 1d, 2d }, new[] { line.EndPoint.X, line.EndPoint.Y });
            Assert.Equal(Color.Green, line.LayerColor);
            DXFArc arc = (DXFArc)data[1];
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), arc.LayerColor.ToArgb());
            Assert.Equal(new[] { -1d, 3d, 3d, -1d, 90d }, new[] { arc.StartPoint.X, arc.StartPoint.Y, arc.EndPoint.X, arc.EndPoint.Y, arc.EndAngle });
            DXFVertex[] vertices = ((DXFPolyline)data[2]).Vertexs;
            Assert.Equal(new[] { 3d, 4d, 5d, 6d }, new[] { vertices[0].X, vertices[0].Y, vertices[1].X, vertices[1].Y });
            Assert.Equal(5d, ((DXFDimension)data[3]).EndPoint.X);
            Assert.Equal(4, data.Length);
        }

        [Fact]
        public void DotDecimalsAreReadAndWrittenUnderACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                DXFDataReader reader = new DXFDataReader("missing.dxf");
                reader.pro_LayerList = new[] { Layer("Road", Color.Green) };
                Call(reader, "ParsePolyline", Pairs("8", "Road", "10", "1.5", "20", "-2.25"));
                PointD node = reader.pro_LwpolylineList[0].NodePoint[0];
                Assert.Equal(new[] { 1.5, -2.25 }, new[] { node.X, node.Y });

                string path = Path.Combine(Path.GetTempPath(), "dxf-comma-test.dxf");
                DXFWritter writer = new DXFWritter();
                writer.pro_LineList = new[] { new DXFLine { LayerName = "Road", StartPoint = new PointD(1.5, 2, 0), EndPoint = new PointD(3.25, -4, 0) } };
                Assert.True(writer.DXFSave2004(path));
                Assert.Contains("1.500000", File.ReadAllLines(path));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EncodingFollowsTheByteOrderMark()
        {
            DXFDataReader reader = new DXFDataReader("missing.dxf");
            Assert.Equal(Encoding.UTF8, Call(reader, "DetectEncoding", new MemoryStream(new byte[] { 239, 187, 191, 48 })));
            Assert.Equal(Encoding.Unicode, Call(reader, "DetectEncoding", new MemoryStream(new byte[] { 255, 254, 48, 0 })));
            Assert.Equal(Encoding.BigEndianUnicode, Call(reader, "DetectEncoding", new MemoryStream(new byte[] { 254, 255, 0, 48 })));
            Assert.Equal(Encoding.Default, Call(reader, "DetectEncoding", new MemoryStream(new byte[] { 48, 13, 10 })));
        }
    }
}
