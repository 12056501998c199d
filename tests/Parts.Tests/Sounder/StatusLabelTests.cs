using System.Linq;
using System.Windows.Forms;
using Parts.Tests.UIComponents;
using SounderCollection._1.Controls.NewLabel;
using Xunit;

namespace Parts.Tests.Sounder
{
    public class StatusLabelTests
    {
        [Fact]
        public void StatusLabelsStepClampAndSwitchToAuto()
        {
            StautusLabel label = new StautusLabel { CapText = "Gain", MinValue = 0, MaxValue = 10 };
            DFStautusLabel dfLabel = new DFStautusLabel { CapText = "Power", MinValue = 1, MaxValue = 15 };
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Controls.Add(label);
            panel.Controls.Add(dfLabel);
            using (Form form = UiDriver.Host(panel))
            {
                int changes = 0;
                label.ValueChanged += () => changes++;
                label.Value = 9;
                Button[] buttons = label.Controls.OfType<Button>().ToArray();
                buttons.First(b => b.Name == "LabelAuto").PerformClick();
                buttons.First(b => b.Name == "LabelAuto").PerformClick();
                Assert.Equal(10, label.Value);
                buttons.First(b => b.Name == "btnminus").PerformClick();
                Assert.Equal(9, label.Value);
                // The second plus asks for 11, which is clamped to 10 and still reported.
                Assert.Equal(4, changes);

                label.IsAuto = true;
                Assert.Equal(5, changes);
                Assert.All(buttons, b => Assert.False(b.Visible));
                Assert.Equal("Gain", label.CapText);

                dfLabel.Value = -3;
                Assert.Equal(1, dfLabel.Value);
                dfLabel.Controls.OfType<Button>().First(b => b.Name == "upButton").PerformClick();
                Assert.Equal(2, dfLabel.Value);
                Assert.Equal("Power", dfLabel.CapText);
                UiDriver.Click(dfLabel.Controls.OfType<Label>().First(), 2, 2);
                Assert.True(dfLabel.IsAuto);
            }
        }
    }
}
