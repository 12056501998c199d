using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using HCollector.DataSturct;
using Parts.Tests.DeviceDriver;
using Parts.Tests.Sounder;
using Parts.Tests.UIComponents;
using QUADATIA.TalsaTec.SounderCollection;
using QUADATIA.TalsaTec.SounderDataIO;
using SounderCollection._1.Controls.NewLabel;
using SounderCollection.DataStructs;
using SounderGraph._1.WaveImage;
using Xunit;

namespace Parts.Tests.SounderMain
{
    public class SounderFormTests
    {
        [Fact]
        public void UdpPingsReachBothEchogramsTheDepthsAndTheAutoLabels()
        {
            using (SounderWindow w = new SounderWindow(SounderModle.Hydrography))
            {
                int loadedThreshold = SounderConfig.H_AutoControl.Threshold;
                Label high = w.Field<Label>("depthLabel"), low = w.Field<Label>("bottomDepthLabel");
                w.SendPings(20);
                Assert.True(UiDriver.WaitFor(() => w.DepthCount >= 10 && low.Text != ""));
                // The depth text is renewed at most every 900 ms, by the ping that comes first.
                UiDriver.WaitFor(() => false, 950);
                w.SendPings(1, withLow: false);
                Assert.True(UiDriver.WaitFor(() => high.Text != ""));

                // The survey gets the high and the last low depth of each ping; the depth labels show the same.
                SounderInfo last = w.Depths.Last();
                Assert.Equal(SounderInfo.SounderDataType.SBP, last.Type);
                Assert.Equal(last.Depth[0].ToString("0.00"), high.Text);
                Assert.Equal(last.Depth[1].ToString("0.00"), low.Text);
                Assert.True(w.Field<EchoDisplay>("echoDisplay").FrameCount > 0 && w.Field<EchoDisplay>("bottomEchoDisplay").FrameCount > 0);

                // The auto labels follow the pings and store what they show in the auto-control settings.
                Func<string, double> label = name => w.Field<StautusLabel>(name).Value;
                Assert.Equal(new double[] { SounderConfig.H_AutoControl.Power, SounderConfig.H_AutoControl.Gain, SounderConfig.H_AutoControl.Threshold },
                    new[] { label("autoPowerLabel"), label("autoGainLabel"), label("autoThresholdLabel") });
                Assert.Equal(new double[] { SounderConfig.L_AutoControl.Power, SounderConfig.L_AutoControl.Gain, SounderConfig.L_AutoControl.Threshold },
                    new[] { label("bottomThirdLabel"), label("bottomSecondLabel"), label("bottomFirstLabel") });
                Assert.NotEqual(loadedThreshold, SounderConfig.H_AutoControl.Threshold);
            }
        }
    }
}
