using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Parts.Tests.UIComponents;
using Parts.Tests.UserTools;
using QUADATIA.TalsaTec.SounderCollection;
using QUADATIA.TalsaTec.SounderCommunicate;
using SounderAutoControl.DFControlCMD;
using SounderParams;
using Xunit;

namespace Parts.Tests.SounderParams
{
    public class DFSounderSetFormTests
    {
        private static T Field<T>(object form, string name)
        {
            return ToolHelpers.Field<T>(form, name);
        }

        [Fact]
        public void EditsReachTheCommandTheSounderIsSentAndShowAgainOnReopening()
        {
            using (SettingsWindow settings = new SettingsWindow())
            {
                DFControlStruct control = SounderConfig.DFControlCMD0;
                int changes = 0;
                control.ParamChange += () => changes++;
                DFSounderSetForm editor = settings.Open<DFSounderSetForm>("SounderTab");

                // A fractional frequency is kept to the hertz.
                Field<NumericUpDown>(editor, "numLowPercent").Value = 2.5m;
                Assert.Equal(2500u, control.FrequencyH);
                Field<NumericUpDown>(editor, "numLowPercent").Value = 210;
                Field<ComboBox>(editor, "cmbLowGateMode").SelectedIndex = 3;
                Field<NumericUpDown>(editor, "numOffsetInput").Value = 33;
                Field<CheckBox>(editor, "autoCheckBox").Checked = true;
                Field<NumericUpDown>(editor, "depthInput").Value = 1.25m;
                Assert.Equal(210000u, control.FrequencyH);
                Assert.Equal(DFSounderParam.DFPulseModle.Custom, control.PulseWidthModleH);
                Assert.Equal(33u, control.PulseWidthH);
                Assert.Equal(1u, control.TrigOut);
                Assert.Equal(125, SounderConfig.DFSounderSet.Draft, 6);
                Assert.True(changes >= 3);
                // With external sync the trigger output is off limits, and the other way round.
                Assert.False(Field<CheckBox>(editor, "chkPercentEnable").Enabled);

                // What the sounder window sends on each change: the command frame built from these settings.
                DFSounderCMD command = new DFSounderCMD { trigIn = control.TrigIn, trigOut = control.TrigOut };
                command.SetHParam(control.FrequencyH, control.PulseWidthH, control.PowerH, control.GainManualH, control.GainTVGKH,
                    control.GainTVGBH, control.PowerAbsorbSwitchH, control.ElectricDetectSwitchH);
                DFSounderUDP udp = new DFSounderUDP();
                using (UdpClient sounder = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    int sounderPort = ((IPEndPoint)sounder.Client.LocalEndPoint).Port;
                    udp.UDPInit("127.0.0.1", FreeUdpPort(), "127.0.0.1", sounderPort);
                    Assert.True(udp.Start());
                    try
                    {
                        Assert.True(udp.SendCmd(command.CreateCMDDF(false)));
                        sounder.Client.ReceiveTimeout = 30000;
                        IPEndPoint from = null;
                        byte[] frame = sounder.Receive(ref from);
                        Assert.Equal(1u, BitConverter.ToUInt32(frame, 60));
                        Assert.Equal(210000u, BitConverter.ToUInt32(frame, 88));
                        Assert.Equal(33u, BitConverter.ToUInt32(frame, 92));
                    }
                    finally
                    {
                        udp.Dispose();
                    }
                }

                editor = settings.Open<DFSounderSetForm>("SounderTab");
                Assert.Equal(210, Field<NumericUpDown>(editor, "numLowPercent").Value);
                Assert.Equal(3, Field<ComboBox>(editor, "cmbLowGateMode").SelectedIndex);
                Assert.True(Field<CheckBox>(editor, "autoCheckBox").Checked);
                Assert.Equal(1.25m, Field<NumericUpDown>(editor, "depthInput").Value);
            }
        }

        private static int FreeUdpPort()
        {
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
        }

        [Fact]
        public void TheRangeSetsThePulseWidthsOfTheComputedModesAndLimitsThePingRate()
        {
            using (SettingsWindow settings = new SettingsWindow())
            {
                DFSounderSetForm editor = settings.Open<DFSounderSetForm>("SounderTab");
                Field<ComboBox>(editor, "cmbLowGateMode").SelectedIndex = 0;
                Field<ComboBox>(editor, "cmbGateType").SelectedIndex = 2;
                NumericUpDown range = Field<NumericUpDown>(editor, "cmdValueInput");

                range.Value = 300;
                Assert.Equal(300u, SounderConfig.DFControlCMD0.Range);
                Assert.Equal(75u, SounderConfig.DFControlCMD0.PulseWidthH);
                Assert.Equal(30u, SounderConfig.DFControlCMD0.PulseWidthL);
                // 600 / 300 m: at most 2 pings a second, stored in tenths.
                Assert.Equal(20u, SounderConfig.DFControlCMD0.PingRate);

                range.Value = 20;
                Assert.Equal(10u, SounderConfig.DFControlCMD0.PulseWidthH);
                Assert.Equal(10u, SounderConfig.DFControlCMD0.PulseWidthL);
                Assert.Equal(200u, SounderConfig.DFControlCMD0.PingRate);

                // A custom pulse keeps the width the user gives it.
                Field<ComboBox>(editor, "cmbGateType").SelectedIndex = 3;
                Field<NumericUpDown>(editor, "thresholdInput").Value = 17;
                range.Value = 100;
                Assert.Equal(17u, SounderConfig.DFControlCMD0.PulseWidthL);
                Assert.Equal(25u, SounderConfig.DFControlCMD0.PulseWidthH);

                // The form's wheel handler takes the wheel as Mono raises it.
                UiDriver.Send(Field<ComboBox>(editor, "cmbGateType"), 0x020A, 120 << 16);
            }
        }

        [Fact]
        public void TheTvgDialogsEditTheGainsOfTheirOwnTransducer()
        {
            using (SettingsWindow settings = new SettingsWindow())
            {
                SounderConfig.DFControlCMD0.GainTVGBH = 30;
                SounderConfig.DFControlCMD0.GainTVGKH = 2;
                SounderConfig.DFControlCMD0.GainTVGBL = 50;
                DFSounderSetForm editor = settings.Open<DFSounderSetForm>("SounderTab");
                int shownGain = 0;
                SettingsWindow.WhenShown<DFTVGForm>(dialog =>
                {
                    // The base gain is shown less the device's offset of 40.
                    shownGain = dialog.trackBarh.Value;
                    dialog.trackBarh.Value = 5;
                    dialog.trackBarTVG.Value = 7;
                    ToolHelpers.Click(dialog, "buttonOK");
                });
                ToolHelpers.Click(editor, "btnTrackReset");
                Assert.Equal(-10, shownGain);
                Assert.Equal(45u, SounderConfig.DFControlCMD0.GainTVGBH);
                Assert.Equal(7u, SounderConfig.DFControlCMD0.GainTVGKH);
                Assert.Equal(50u, SounderConfig.DFControlCMD0.GainTVGBL);
            }
        }

        [Fact]
        public void LengthsAreEnteredInTheChosenUnitAndKeptInMetres()
        {
            using (SettingsWindow settings = new SettingsWindow())
            {
                DFSounderSetForm editor = settings.Open<DFSounderSetForm>("SounderTab");
                Field<NumericUpDown>(editor, "depthInput").Value = 1.5m;
                Field<ComboBox>(editor, "unitCombo").SelectedIndex = 1;
                Assert.Equal(Unit.foot, SounderConfig.DFSounderSet.RulerUnit);
                // A switch of unit keeps the draft and shows it in the new unit.
                Assert.Equal(150, SounderConfig.DFSounderSet.Draft, 3);
                Assert.Equal(4.92m, Math.Round(Field<NumericUpDown>(editor, "depthInput").Value, 2));
                Field<NumericUpDown>(editor, "depthInput").Value = 10;
                Assert.Equal(304.8, SounderConfig.DFSounderSet.Draft, 6);
                Field<NumericUpDown>(editor, "limitInput").Value = 10;
                Assert.Equal(304u, SounderConfig.DFControlCMD0.CalibratePlateDepth);

                editor = settings.Open<DFSounderSetForm>("SounderTab");
                Assert.Equal(1, Field<ComboBox>(editor, "unitCombo").SelectedIndex);
                Assert.Equal(10m, Math.Round(Field<NumericUpDown>(editor, "depthInput").Value, 2));
            }
        }

        [Fact]
        public void OpeningInFeetShowsTheStoredLengthsAndKeepsThem()
        {
            using (SettingsWindow settings = new SettingsWindow())
            {
                SounderConfig.DFSounderSet.RulerUnit = Unit.foot;
                SounderConfig.DFAutoControl.HighBlindZone = 0.5f;
                SounderConfig.DFAutoControl.LowBlindZone = 1f;
                SounderConfig.DFControlCMD0.PulseWidthModleH = DFSounderParam.DFPulseModle.Auto;
                DFSounderSetForm editor = settings.Open<DFSounderSetForm>("SounderTab");
                Assert.Equal(1.64m, Math.Round(Field<NumericUpDown>(editor, "autoControlInput").Value, 2));
                Assert.Equal(0.5, SounderConfig.DFAutoControl.HighBlindZone, 4);
                Assert.Equal(1, SounderConfig.DFAutoControl.LowBlindZone, 4);
                Assert.Equal(40u, SounderConfig.DFControlCMD0.Range);
                // The pulse width and the ping rate limit follow the range in metres, as in a metre display.
                Assert.Equal(10u, SounderConfig.DFControlCMD0.PulseWidthH);
                Assert.Equal(100u, SounderConfig.DFControlCMD0.PingRate);
            }
        }
    }
}
