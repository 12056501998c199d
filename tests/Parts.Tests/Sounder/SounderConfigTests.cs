using System.Drawing;
using QUADATIA.TalsaTec.SounderCollection;
using Xunit;

namespace Parts.Tests.Sounder
{
    public class SounderConfigTests
    {
        [Fact]
        public void SettingsLoadFromTheirFilesAndWhatSaveParamWroteLoadsBack()
        {
            using (SounderSettings settings = new SounderSettings())
            {
                Assert.True(SounderConfig.DFLoadParam(settings.Project));
                Assert.Equal("127.0.0.1", SounderConfig.DFPorts.DFRemoteIPAdress.ToString());
                Assert.Equal(4001, SounderConfig.DFPorts.DFDataPort);
                Assert.Equal(24000u, SounderConfig.DFControlCMD0.FrequencyL);
                Assert.Equal(1f, SounderConfig.DFAutoControl.LowBlindZone);
                Assert.Equal((byte)1, SounderConfig.DFAutoControl.IsPercentageGateH);
                Assert.Equal(2000, SounderConfig.DFSounderSet.RulerRange.Max);

                Assert.True(SounderConfig.LoadParam(settings.Project));
                Assert.Equal(1068, SounderConfig.Ports.LocalPort);
                Assert.Equal(Color.FromArgb(-65536).ToArgb(), SounderConfig.ShowSet.GridColor.ToArgb());
                Assert.Equal(25, SounderConfig.SounderSet.ValidRange.Min);
                Assert.Equal(100, SounderConfig.SounderSet.DepthChangeAlarm);

                SounderConfig.Ports.RemotePort = 2055;
                SounderConfig.H_AutoControl.IsAutoGain = false;
                SounderConfig.L_AutoControl.AutoThresholdValueH = 6;
                SounderConfig.DF_AutoControl.GainShift = 9;
                SounderConfig.MarkSet.SoundingLineColor = Color.FromArgb(255, 1, 2, 3);
                SounderConfig.Outputprm.UserInputedLineName = "L7";
                Assert.True(SounderConfig.SaveParam(settings.Project));

                SounderConfig.Ports.RemotePort = 1;
                SounderConfig.H_AutoControl.IsAutoGain = true;
                SounderConfig.L_AutoControl.AutoThresholdValueH = 0;
                SounderConfig.DF_AutoControl.GainShift = 0;
                SounderConfig.Outputprm.UserInputedLineName = "";
                Assert.True(SounderConfig.LoadParam(settings.Project));
                Assert.Equal(2055, SounderConfig.Ports.RemotePort);
                Assert.False(SounderConfig.H_AutoControl.IsAutoGain);
                Assert.Equal(6, SounderConfig.L_AutoControl.AutoThresholdValueH);
                Assert.Equal(9, SounderConfig.DF_AutoControl.GainShift);
                Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), SounderConfig.MarkSet.SoundingLineColor.ToArgb());
                Assert.Equal("L7", SounderConfig.Outputprm.UserInputedLineName);

                // Its file name, sections and keys sit in the hidden string table.
                Assert.True(SounderConfig.DFSaveParam(settings.Project));
            }
        }

        [Fact]
        public void MissingSettingsFilesLoadNothing()
        {
            using (TempFolder dir = new TempFolder())
            {
                Assert.False(SounderConfig.DFLoadParam(dir.Path));
                Assert.False(SounderConfig.LoadParam(dir.Path));
            }
        }
    }
}
