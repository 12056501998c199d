using System;
using System.Globalization;
using System.Threading;
using DataProcessLib;
using HCollector;
using Xunit;

namespace Parts.Tests.DataProcessLib
{
    public class TideFileTests
    {
        [Fact]
        public void TideStationFileKeepsVersionPositionAndReadings()
        {
            using (TempFolder dir = new TempFolder())
            {
                TideFile written = new TideFile(dir.File("Station7.tid")) { X = 3334444.12345, Y = 500123.4 };
                written.Add(new TideData { TideDatatime = new DateTime(2024, 5, 6, 7, 0, 0), Tide = 1.25 });
                written.Add(new TideData { TideDatatime = new DateTime(2024, 5, 6, 7, 10, 0), Tide = -0.5 });
                Assert.True(written.WritFile());

                TideFile read = new TideFile(written.FilePath);
                Assert.True(read.ReadFile());
                Assert.Equal("V1.0.0", read.Version);
                Assert.Equal("Station7", read.ToString());
                Assert.Equal(3334444.123, read.X);
                Assert.Equal(500123.4, read.Y);
                Assert.Equal(2, read.DataCount);
                Assert.Equal(new DateTime(2024, 5, 6, 7, 10, 0), read[1].TideDatatime);
                Assert.Equal(-0.5, read[1].Tide);

                Assert.False(new TideFile(dir.File("none.tid")).ReadFile());
            }
        }

        [Fact]
        public void TideStationFileReadsBackUnderADecimalCommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (TempFolder dir = new TempFolder())
                {
                    TideFile written = new TideFile(dir.File("Station8.tid")) { X = 3334444.5, Y = 500123.25 };
                    written.Add(new TideData { TideDatatime = new DateTime(2024, 5, 6, 7, 0, 0), Tide = 1.25 });
                    Assert.True(written.WritFile());

                    TideFile read = new TideFile(written.FilePath);
                    Assert.True(read.ReadFile());
                    Assert.Equal(3334444.5, read.X);
                    Assert.Equal(500123.25, read.Y);
                    Assert.Equal(1.25, read[0].Tide);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
