using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using HCollector.DataSturct;
using SCollector.FunctionClass;
using Xunit;

namespace Parts.Tests.SCollectorFunctionClass
{
    public class ProjectMapFileExTests
    {
        private static ResPointData Point(int code, double depthH, GPSInfo.GPSQuality quality)
        {
            ResPointData p = new ResPointData { Code = code, TideCorrect = 1.25f, DelayCorrect = -0.05f, HeightCorrect = 0.5f, DraftCorrect = 0.75f, VelocityCorrect = 0.1f };
            p.OrgData.Time = new DateTime(2024, 5, 6, 7, 8, 9, 250);
            p.OrgData.SampleB = 30.12345678;
            p.OrgData.SampleL = 114.87654321;
            p.OrgData.Height = 12.345;
            p.OrgData.SampleNorth = 3334444.123;
            p.OrgData.SampleEast = 500123.45;
            p.OrgData.WaterHeight = 20.5;
            p.OrgData.SampleDepthH = depthH;
            p.OrgData.SampleDepthL = depthH + 0.3;
            p.OrgData.GpsQuality = quality;
            p.OrgData.OriginSampleH = depthH - 0.1;
            p.OrgData.OriginSampleL = depthH + 0.2;
            return p;
        }

        [Fact]
        public void ResultFileKeepsItsCorrectionFlagsAndPoints()
        {
            using (TempFolder dir = new TempFolder())
            {
                string file = dir.File("line.res");
                ResFileInfo info = new ResFileInfo
                {
                    RecordTime = "2024-05-06 07:08:09",
                    bTideCorrect = true,
                    bDraftCorrect = true,
                    bVelocityCorrect = true,
                    bPPKCorrect = true,
                    EchoType = 2,
                    Points = new[] { Point(1, 8.5, GPSInfo.GPSQuality.Fixed), Point(3, 9.25, GPSInfo.GPSQuality.Float) },
                };

                Assert.True(ProjectMapFileEx.WriteResFile(file, info));

                ResFileInfo head = ProjectMapFileEx.ReadResFileHead(file);
                Assert.Null(head.Points);
                Assert.Equal("2024-05-06 07:08:09", head.RecordTime);
                Assert.True(head.bTideCorrect && head.bDraftCorrect && head.bVelocityCorrect && head.bPPKCorrect);
                Assert.False(head.bDelayCorrect || head.bCoordCorrect || head.bHeightCorrect || head.bPointCorrect);
                Assert.Equal(2, head.EchoType);

                ResFileInfo read = ProjectMapFileEx.ReadResFile(file);
                Assert.True(read.isNew);
                Assert.Equal(2, read.Points.Length);
                ResPointData p = read.Points[1];
                Assert.Equal(3, p.Code);
                Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9, 250), p.OrgData.Time);
                Assert.Equal(30.12345678, p.OrgData.SampleB, 8);
                Assert.Equal(114.87654321, p.OrgData.SampleL, 8);
                Assert.Equal(3334444.123, p.OrgData.SampleNorth, 3);
                Assert.Equal(9.25, p.OrgData.SampleDepthH, 2);
                Assert.Equal(9.55, p.OrgData.SampleDepthL, 2);
                Assert.Equal(GPSInfo.GPSQuality.Float, p.OrgData.GpsQuality);
                Assert.Equal(9.15, p.OrgData.OriginSampleH, 2);
                Assert.Equal(1.25f, p.TideCorrect);
                Assert.Equal(0.1f, p.VelocityCorrect, 2);

                // Saved and read where the decimal separator is a comma, the rows keep their fields.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    Assert.True(ProjectMapFileEx.WriteResFile(file, info));
                    read = ProjectMapFileEx.ReadResFile(file);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
                Assert.Equal(30.12345678, read.Points[1].OrgData.SampleB, 8);
                Assert.Equal(9.15, read.Points[1].OrgData.OriginSampleH, 2);
            }
        }

        [Fact]
        public void OlderResultHeaderWithEchoTypeAfterVelocityFlagIsRead()
        {
            using (TempFolder dir = new TempFolder())
            {
                string file = dir.File("old.res");
                File.WriteAllLines(file, new[]
                {
                    "Res file v1", "RecordTime=t", "bTideCorrect=False", "bDelayCorrect=True", "bCoordCorrect=False",
                    "bHeightCorrect=False", "bDraftCorrect=False", "bVelocityCorrect=False", "EchoType=1",
                    "5," + Units.ToDateTime(new DateTime(2024, 1, 2)) + ",1,2,3,4,5,6,7.5,8.5,0,0.25,0,0,0,4,7.4,8.4",
                });

                ResFileInfo info = ProjectMapFileEx.ReadResFile(file);

                Assert.Equal(1, info.EchoType);
                Assert.False(info.bPPKCorrect);
                Assert.Equal(5, info.Points[0].Code);
                Assert.Equal(7.75, info.GetDepth(info.Points[0], true), 5);
                Assert.Null(ProjectMapFileEx.ReadResFileHead(dir.File("missing.res")));
            }
        }

        [Fact]
        public void TempFileKeepsPointsCorrectionsAndMarks()
        {
            using (TempFolder dir = new TempFolder())
            {
                string file = dir.File("line.mapf");
                TempPointData a = new TempPointData { HighCorrect = 8.4f, LowCorrect = 8.9f, SpeedCorrect = 0.5f, HeightCorrect = -0.25f, IsSampled = true };
                a.OrgData.SampleQuality = SingleRecord.DepthQuality.HeavyDepth | SingleRecord.DepthQuality.Mark;
                a.OrgData.Time = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
                a.OrgData.SampleDepthH = 8.5;
                a.OrgData.RecordNumber = 42;
                a.OrgData.MarkStr = "7";
                TempPointData b = new TempPointData();

                Assert.True(ProjectMapFileEx.WriteTempFile(file, new[] { a, b }));
                Assert.Equal(8 + 2 * 117, new FileInfo(file).Length);

                TempPointData[] read = ProjectMapFileEx.ReadTempFile(file);
                Assert.Equal(2, read.Length);
                Assert.Equal(a.OrgData.SampleQuality, read[0].OrgData.SampleQuality);
                Assert.Equal(a.OrgData.Time, read[0].OrgData.Time);
                Assert.Equal(DateTimeKind.Utc, read[0].OrgData.Time.Kind);
                Assert.Equal(8.5, read[0].OrgData.SampleDepthH);
                Assert.Equal(42, read[0].OrgData.RecordNumber);
                Assert.Equal(8.4f, read[0].HighCorrect);
                Assert.Equal(-0.25f, read[0].HeightCorrect);
                Assert.True(read[0].IsSampled);
                Assert.Equal("7", read[0].OrgData.MarkStr);
                Assert.Equal("0", read[1].OrgData.MarkStr);

                a.OrgData.MarkStr = "A1";
                Assert.False(ProjectMapFileEx.WriteTempFile(file, new[] { a }));
                Assert.Equal(2, ProjectMapFileEx.ReadTempFile(file).Length);

                // An older layout: the eight-byte cookie FORMAT_A, then records without velocity, number or mark.
                using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
                {
                    writer.Write("FORMAT_A".ToCharArray());
                    writer.Write(1);
                    writer.Write(0);
                    writer.Write(0L);
                    for (int i = 0; i < 10; i++)
                        writer.Write(i + 0.5);
                    writer.Write(true);
                }
                read = ProjectMapFileEx.ReadTempFile(file);
                Assert.Equal(7.5, read.Single().OrgData.SampleDepthL);
                Assert.Equal(9.5f, read[0].LowCorrect);
                Assert.True(read[0].IsSampled);
            }
        }
    }
}
