using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UIComponents;
using Xunit;

namespace Parts.Tests.UIComponents
{
    public class XPPanelTests
    {
        [Fact]
        public void ACaptionClickCollapsesAndExpandsThePanelStepByStep()
        {
            var panel = new XPPanel { Caption = "Survey", Size = new Size(200, 150) };
            var child = new Button { Location = new Point(10, 60) };
            panel.Controls.Add(child);
            int steps = 0;
            panel.PanelStateChange += (s, e) => steps++;
            using (UiDriver.Host(panel))
            {
                Assert.Equal(150, panel.ExpandedHeight);

                UiDriver.Click(panel, 20, 5);
                Assert.True(panel.IsActive);
                Assert.True(UiDriver.WaitFor(() => !panel.IsActive));
                Assert.Equal(XPPanelState.Collapsed, panel.PanelState);
                Assert.InRange(panel.Height, 10, 40);
                Assert.True(steps > 3);

                UiDriver.Click(panel, 20, 5);
                Assert.True(UiDriver.WaitFor(() => !panel.IsActive));
                Assert.Equal(XPPanelState.Expanded, panel.PanelState);
                Assert.Equal(150, panel.Height);
                Assert.True(child.Visible);
                // The fade ends at full opacity.
                Assert.Equal(255, panel.PanelGradient.StartColor.A);
                Assert.Equal(255, panel.OutlineColor.A);

                // A click on the body does nothing.
                UiDriver.Click(panel, 20, 100);
                Assert.False(panel.IsActive);
            }
        }

        [Fact]
        public void PaintsTheCaptionImageOfItsStateAndTheVisibleTextElements()
        {
            var images = new ImageSet(new Size(16, 16), Color.Empty);
            images.Images.Add(Solid(Color.Red));
            images.Images.Add(Solid(Color.Blue));
            images.Images.Add(Solid(Color.Lime));
            var panel = new XPPanel { Caption = "Lines", Size = new Size(200, 120) };
            panel.CaptionImages.ImageSet = images;
            panel.CaptionImages[0] = 0;
            panel.CaptionImages[1] = 1;
            var style = new TextStyle { TextColor = Color.Magenta, ImageSet = images };
            panel.TextElements.Add(new TextElement(style) { Prefix = "Depth", Text = "12.5 m", ImageIndex = 2 });
            panel.TextElements.Add(new TextElement("Hidden", "x", Solid(Color.Blue)) { Visible = false });

            using (UiDriver.Host(panel))
            {
                panel.PanelState = XPPanelState.Collapsed;
                int captionHeight = panel.Height;
                panel.PanelState = XPPanelState.Expanded;
                using (var bitmap = Draw(panel))
                {
                    // Caption image at the right, red while expanded.
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(panel.Width - 16, captionHeight / 2).ToArgb());
                    // The element's image from its style's set, then its text in the style's colour.
                    Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(12, captionHeight + 8).ToArgb());
                    Assert.True(Pixels(bitmap, new Rectangle(28, captionHeight, 150, 20)).Any(c => c.R > 180 && c.B > 180 && c.G < 100));
                    // The hidden element is not drawn.
                    Assert.DoesNotContain(Pixels(bitmap, new Rectangle(0, captionHeight, panel.Width, panel.Height - captionHeight)), c => c.ToArgb() == Color.Blue.ToArgb());
                }

                panel.PanelState = XPPanelState.Collapsed;
                using (var bitmap = Draw(panel))
                    Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(panel.Width - 16, captionHeight / 2).ToArgb());
            }
        }

        private static Bitmap Solid(Color color)
        {
            var bitmap = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        private static Bitmap Draw(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        private static IEnumerable<Color> Pixels(Bitmap bitmap, Rectangle area)
        {
            for (int y = area.Top; y < area.Bottom && y < bitmap.Height; y++)
                for (int x = area.Left; x < area.Right && x < bitmap.Width; x++)
                    yield return bitmap.GetPixel(x, y);
        }
    }
}
