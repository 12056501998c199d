using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Parts.Tests.UIComponents;
using Parts.Tests.UserTools;
using QUADATIA.TalsaTec.SounderCollection;
using SounderGraph._1.WaveImage;
using Xunit;

namespace Parts.Tests.SounderGraph
{
    public class EchoDisplayTests
    {
        private static EchoDisplay Show(out Form form)
        {
            EchoDisplay display = new EchoDisplay { Dock = DockStyle.Fill };
            form = UiDriver.Host(display, 240, 540);
            return display;
        }

        [Fact]
        public void TheRulerHasAMarkEachMetreAndTenthsBetweenOnAFittingRange()
        {
            EchoDisplay display = Show(out Form form);
            using (form)
            {
                // 0 to 10 m over 540 pixels: 54 pixels a metre leaves room for marks every 0.1 m.
                Assert.Equal(540, display.RectLayerRuler.Height);
                RulerMark[] main = display.RulerMarkList.Where(m => m.type == MarkType.MainScale).ToArray();
                Assert.Equal(Enumerable.Range(0, 10).Select(i => (double)i), main.Select(m => m.scale));
                Assert.Equal(Enumerable.Range(0, 10).Select(i => i * 54), main.Select(m => m.offset));
                RulerMark[] between = display.RulerMarkList.Where(m => m.scale > 2 && m.scale < 3).OrderBy(m => m.scale).ToArray();
                Assert.Equal(9, between.Length);
                Assert.Equal(MarkType.MidSubscale, between[4].type);
                Assert.Equal(2.5, between[4].scale, 6);
                Assert.Equal(2 * 54 + 27, between[4].offset);
            }
        }

        [Fact]
        public void ZoomAndShiftMoveTheRulerRangeInHalfMetreSteps()
        {
            EchoDisplay display = Show(out Form form);
            using (form)
            {
                display.RulerRange = new Range(0, 2000);
                display.GearDown();
                Assert.Equal(new Range(0, 1500), display.RulerRange);
                display.RulerDown();
                Assert.Equal(new Range(500, 2000), display.RulerRange);
                display.GearUp();
                Assert.Equal(new Range(500, 2500), display.RulerRange);
                // It moves up no further than the surface.
                display.RulerUp();
                display.RulerUp();
                Assert.Equal(new Range(0, 2000), display.RulerRange);
                // Zoomed in to a 5 m span, the ruler moves by 2.5 m and zooms in no further.
                display.RulerRange = new Range(1000, 1500);
                display.GearDown();
                display.RulerUp();
                Assert.Equal(new Range(750, 1250), display.RulerRange);
                // A range across the surface or upside down is not taken: the ruler shows 0 to 10 m.
                display.RulerRange = new Range(-100, 900);
                Assert.Equal(new Range(0, 1000), display.RulerRange);
            }
        }

        [Fact]
        public void AGradientHardnessBetweenTwoColoursTakesMostOfTheNearerOne()
        {
            EchoDisplay display = Show(out Form form);
            using (form)
            {
                // The default ramp: blue, cyan, green, yellow, red. Hardness 3 of 58 lies a fifth of the way
                // from blue to cyan, so the green channel is 255 * 0.21.
                SounderConfig.ColorSet.GradientColorSingal = new ColorScheme().GradientColorSingal;
                display.WaveColorList = SounderConfig.ColorSet.GradientColorSingal;
                Assert.Equal(Color.FromArgb(255, 0, 52, 255), (Color)ToolHelpers.Call(display, "GetGradientColor", 3));
            }
        }
    }
}
