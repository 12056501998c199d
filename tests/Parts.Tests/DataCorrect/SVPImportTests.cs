using System;
using System.IO;
using System.Linq;
using DataCorrect.FunctionClass;
using Xunit;

namespace Parts.Tests.DataCorrect
{
    public class SVPImportTests
    {
        private static ProfileStruct[] Load(SVPType type, string name, params string[] lines)
        {
            using (TempFolder folder = new TempFolder())
            {
                string path = folder.File(name);
                File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n");
                return SVPImportFunction.LoadSVP(path, type);
            }
        }

        private static void AssertNodes(ProfileStruct profile, params float[] depthVelocity)
        {
            Assert.Equal(depthVelocity.Where((v, i) => i % 2 == 0), profile.Data.Select(n => n.Depth));
            Assert.Equal(depthVelocity.Where((v, i) => i % 2 == 1), profile.Data.Select(n => n.Velocity));
            Assert.Equal(profile.Data.Length, profile.VelocityLayer);
        }

        [Theory]
        [InlineData(SVPType.MiniSVP, "mini.txt", "Now 06/05/2024 08:30:00|a|b|c|d|Latitude 30.25|e|f|g|1.0\t10.1\t1500.5|2.5\t25.2\t1501.25")]
        [InlineData(SVPType.HypackVEL, "cast.vel", "FTP NEW POS 30.25 120.5 08:30 06/05/2024|1.0 1500.5|2.5 1501.25")]
        [InlineData(SVPType.KongsbergASVP, "cast.asvp", "( SoundVelocity 1.0 0 x 202405060830 30.25 120.5|1.0 1500.5|2.5 1501.25")]
        [InlineData(SVPType.SeaCastCSV, "cast.csv", "Date=2024/05/06|Time=08:30:00|Latitude=30.25|Longitude=120.5|[Data]|Depth (m),Sound Speed (m/s),Temperature (C)|1.0,1500.5,20|2.5,1501.25,19")]
        [InlineData(SVPType.ValePortCSV, "vp.csv", "Valeport|Time,Depth,Temperature,Sound Velocity|t,1.0,20,1500.5|t,2.5,19,1501.25")]
        [InlineData(SVPType.ValeportVP2VPD, "cast.vp2", "[HEADER]|LATITUDE=30.25|LONGITUDE=120.5|TIME_STAMP=2024-05-06 08:30:00|[DATA]|DATE / TIME\tDEPTH;M\tSOUND VELOCITY;M/SEC\tTEMPERATURE;C|x\t1.0\t1500.5\t20|x\t2.5\t1501.25\t19")]
        public void EachSingleProfileLayoutGivesItsSamples(SVPType type, string name, string text)
        {
            ProfileStruct profile = Assert.Single(Load(type, name, text.Split('|')));
            Assert.Equal(Path.GetFileNameWithoutExtension(name), profile.Name);
            AssertNodes(profile, 1.0f, 1500.5f, 2.5f, 1501.25f);
            if (type != SVPType.ValePortCSV)
                Assert.Equal(30.25, profile.B, 6);
            if (type != SVPType.MiniSVP && type != SVPType.ValePortCSV)
            {
                Assert.Equal(120.5, profile.L, 6);
                Assert.Equal(new DateTime(2024, 5, 6, 8, 30, 0), profile.Time);
            }
        }

        [Fact]
        public void CarisProfileTakesItsDayOfYearAndSouthWestPosition()
        {
            ProfileStruct profile = Assert.Single(Load(SVPType.CarisSVP, "cast.svp",
                "[SVP_VERSION_2]", "cast.svp", ";-- 2024-127 08:30:00 -30:15:00 -120:30:00", "1.0 1500.5", "2.5 1501.25"));
            Assert.Equal(new DateTime(2024, 5, 6, 8, 30, 0), profile.Time);
            Assert.Equal(-30.25, profile.B, 6);
            Assert.Equal(-120.5, profile.L, 6);
            AssertNodes(profile, 1.0f, 1500.5f, 2.5f, 1501.25f);
        }

        [Fact]
        public void SeaCastFileWithPressureOnlyIsRefused()
        {
            Parts.Tests.TideCorrect.TideHelpers.WhenMessageBox();
            Assert.Empty(Load(SVPType.SeaCastCSV, "p.csv", "Date=2024/05/06", "[Data]", "Pressure (dBar),Sound Speed (m/s)", "1.0,1500.5"));
        }
    }
}
