using SCollector.FunctionClass;
using Xunit;

namespace Parts.Tests.SCollectorFunctionClass
{
    public class ResFileInfoTests
    {
        private static ResPointData Point()
        {
            ResPointData p = new ResPointData { TideCorrect = 11f, DelayCorrect = 0.25f, HeightCorrect = 0.5f, DraftCorrect = 0.75f, VelocityCorrect = -0.5f };
            p.OrgData.WaterHeight = 10.0;
            p.OrgData.Height = 30.0;
            p.OrgData.SampleDepthH = 3.0;
            p.OrgData.SampleDepthL = 4.0;
            return p;
        }

        [Fact]
        public void CorrectionsApplyOnlyForTheirFlags()
        {
            ResFileInfo info = new ResFileInfo { bHeightCorrect = true, bDraftCorrect = true };
            ResPointData p = Point();

            Assert.Equal(10.5 - 3.75, info.GetReslut(p, true), 5);
            Assert.Equal(10.5 - 4.75, info.GetReslut(p, false), 5);
            Assert.Equal(30.5 - 3.75, info.GetReslutWGS84(p, true), 5);
            Assert.Equal(3.75, info.GetDepth(p, true), 5);
            Assert.Equal(10.5, info.GetEditLocalHeight(p, true), 5);

            info.bDelayCorrect = info.bVelocityCorrect = true;
            Assert.Equal(3.5, info.GetDepth(p, true), 5);
        }

        [Fact]
        public void TideReplacesTheSurfaceAndAZeroDepthStaysZero()
        {
            ResFileInfo info = new ResFileInfo { bHeightCorrect = true, bTideCorrect = true };
            ResPointData p = Point();

            Assert.Equal(11.0, info.GetEditLocalHeight(p, true), 5);
            Assert.Equal(11.0 - 3.0, info.GetReslut(p, true), 5);

            p.OrgData.SampleDepthL = 0;
            Assert.Equal(0.0, info.GetReslut(p, false));
            Assert.Equal(0.0, info.GetDepth(p, false));
        }
    }
}
