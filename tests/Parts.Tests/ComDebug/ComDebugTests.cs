using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ComDebug;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Parts.Tests.DeviceDriver;
using Parts.Tests.UIComponents;
using QUADATIA.CommunicationLibrary;
using Xunit;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.ComDebug
{
    public class ComDebugTests
    {
        private const byte NovAtelBoard = 1;
        private const byte Mb2Board = 2;
        private const byte TrimbleBoard = 5;

        /// <summary>
        /// Opens the debugger as the program does (its main window hosting the debug form) on a project;
        /// alone: started on its own, with the language choice.
        /// </summary>
        internal static GpsComDebugForm Open(bool alone = false)
        {
            File.Delete(Path.Combine(Application.StartupPath, "ParamSetting.ini"));
            HiMaxSys.ProjectTask = new HiMaxTask();
            HiMaxSys.CurrentDisplayConfig = new DisplayConfig();
            GpsComDebugMainForm main = alone ? new GpsComDebugMainForm(true) : new GpsComDebugMainForm();
            main.StartPosition = FormStartPosition.Manual;
            main.Location = new Point(10, 10);
            main.Show();
            Application.DoEvents();
            return Field<GpsComDebugForm>(main, "m_machineForm");
        }

        /// <summary>
        /// A field of the object declared in its class or a base class, private or public.
        /// </summary>
        internal static T Member<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>
        /// Acts on the next window of type T once it shows (a dialog that blocks the caller).
        /// </summary>
        internal static void OnShown<T>(Action<T> act) where T : Form
        {
            UiDriver.WhenShown(act);
        }

        /// <summary>
        /// Connects the debugger to the receiver as the user does: Connect, the receiver's port and model.
        /// </summary>
        internal static QuadatiaGps Connect(GpsComDebugForm form, ReceiverPeer receiver, int deviceType)
        {
            OnShown<FrmConnect>(dialog =>
            {
                ComboBox port = Field<ComboBox>(dialog, "cmb_Port");
                port.Items.Add(receiver.Device);
                port.SelectedItem = receiver.Device;
                Field<ComboBox>(dialog, "cmb_Device").SelectedIndex = deviceType < 11 ? deviceType : deviceType - 1;
                Click(dialog, "btn_OK");
            });
            Click(form, "buttonGPSConnect");
            return Field<QuadatiaGps>(form, "gps");
        }

        [Fact]
        public void ConnectDetectsTheBoardAndTheInformationPanelShowsTheReceiversData()
        {
            using (ReceiverPeer receiver = new ReceiverPeer())
            {
                receiver.AnswerAsReceiver(NovAtelBoard, 10, 0, "K9");
                GpsComDebugForm form = Open(true);
                try
                {
                    QuadatiaGps gps = Connect(form, receiver, 5);
                    Assert.True(gps.IsConnected);
                    Assert.IsType<ProtocolNovatel>(gps.DataAnalyzer);
                    Assert.Equal(10.0, gps.QuadatiaCmd.Setting.HardwareVersion);
                    Assert.Equal("FW-1.02", gps.DataAnalyzer.Msg.GpsInformation.Data.Firmware);
                    Assert.True(gps.DataAnalyzer.Msg.GpsInformation.Data.Glonass);
                    Assert.Equal(DataLinKMode.Network, gps.QuadatiaCmd.Setting.DateLink);
                    Assert.Equal("K9", ((GpsPropertyEx)gps.QuadatiaCmd.Setting.GpsProperty).Deveice);
                    // Time, position and (a heading receiver) heading are asked for once a second.
                    receiver.Line(l => l == "$GPZDA,1000*");
                    receiver.Line(l => l == "$GPGGA,1000*");
                    receiver.Line(l => l == "$GPHDT,1000*");
                    Assert.Contains("2025", Field<Label>(form, "labelgpsrovernowdatalimit").Text);
                    Assert.True(Field<Button>(form, "BarButtonItemBaseSeting").Enabled);

                    // The information panel asks for the satellites and shows the fix and the sky.
                    FrmGpsInformation panel = Field<FrmGpsInformation>(form, "childForm");
                    receiver.Line(l => l == "LOG GPGSV ONTIME 5");
                    receiver.Send(Frames.Nmea("GPGGA,123456.78,3130.0000,N,12115.0000,E,4,12,0.8,10.5,M,8.5,M,1.5,0001")
                        + Frames.Nmea("GPGSV,1,1,02,01,45,120,40,02,30,200,35"));
                    Assert.True(UiDriver.WaitFor(() => Field<Label>(panel, "lbl_GetSolution").Text == "Fixed solution"));
                    Assert.True(UiDriver.WaitFor(() => Field<ListView>(panel, "lst_GpsInformation").Items.Count == 2));
                    Assert.Equal("12", Field<Label>(panel, "lbl_GpsSat").Text);

                    // The data panel shows what the receiver sends and sends it a typed command.
                    Click(form, "BttonDebugSoft");
                    FrmDataDebug data = Field<FrmDataDebug>(form, "childForm");
                    receiver.Send(Frames.Nmea("GPZDA,123456.78,15,06,2024,00,00"));
                    Assert.True(UiDriver.WaitFor(() => Member<TextBox>(data, "txtReceived").Text.Contains("$GPZDA,123456.78,15,06,2024")));
                    Member<TextBox>(data, "txtCommand").Text = "LOG VERSIONA ONCE";
                    Member<Button>(data, "btnSend").PerformClick();
                    receiver.Line(l => l == "LOG VERSIONA ONCE");
                }
                finally
                {
                    form.Owner.Close();
                }
            }
        }

        [Fact]
        public void BasePanelAveragesSetsAndKeepsTheBase()
        {
            SurveyLib.ProgramFolder.Run(typeof(ComDebugTests).FullName, nameof(BaseScenario));
        }

        /// <summary>
        /// Averages three fixes into the base position, adds an antenna height and the radio link, sends the
        /// base and finds it again in the panel opened anew (ParamSetting.ini beside the program).
        /// </summary>
        internal static void BaseScenario()
        {
            using (ReceiverPeer receiver = new ReceiverPeer())
            {
                receiver.AnswerAsReceiver(NovAtelBoard, 10, 0, "K9");
                GpsComDebugForm form = Open();
                Connect(form, receiver, 0);
                Click(form, "BarButtonItemBaseSeting");
                FrmBaseSetting_QUADATIA panel = Field<FrmBaseSetting_QUADATIA>(form, "childForm");

                OnShown<FrmSmooth>(smooth =>
                {
                    // One fix at a time, as a receiver sends them a second apart (the protocol keeps the newest of each kind).
                    for (int i = 0; i < 3; i++)
                    {
                        receiver.Send(Frames.Nmea("GPGGA,12345" + i + ".00,3130.0000,N,12115.00" + (3 * i) + "0,E,4,12,0.8,10." + i + ",M,0.0,M,1.5,0001"));
                        Assert.True(UiDriver.WaitFor(() => Field<Label>(smooth, "lblCount").Text == "Fixes: " + (i + 1)));
                    }
                    Click(smooth, "btnOK");
                });
                Click(panel, "btnFilt");
                Assert.Equal(31.5, Field<CoordTextBox>(panel, "txtBaseB").Value, 9);
                Assert.Equal(121.25 + 0.003 / 60, Field<CoordTextBox>(panel, "txtBaseL").Value, 9);
                Assert.Equal(10.1m, Field<NumericUpDown>(panel, "txtBaseH").Value);

                Field<NumericUpDown>(panel, "txtH").Value = 1.8m;
                Field<NumericUpDown>(panel, "txtBaseH").Value = 12.5m;
                Field<NumericUpDown>(panel, "udcEbutOff").Value = 15;
                Field<RadioButton>(panel, "rbQiMa").Checked = true;
                Field<CheckBox>(panel, "chkUseGLONASS").Checked = true;
                OnShown<FrmRadioChannel>(radio =>
                {
                    Field<NumericUpDown>(radio, "numChannel").Value = 7;
                    Field<ComboBox>(radio, "cbBaute").SelectedItem = SkyBaute.Baud9600;
                    Click(radio, "btnOK");
                });
                Click(panel, "btnRadioPara");
                AnswerMessageBox();
                Click(panel, "btnSet");

                // The board fixes its position (height plus antenna); the receiver becomes a base and
                // sends its corrections by its radio on channel 7 at 9600.
                receiver.Line(l => l == "FIX POSITION 31.500000000 121.250050000 14.3000");
                receiver.Line(l => l == "ECUTOFF 15");
                Assert.Equal(0, receiver.Frame("IS")[0]);
                byte[] link = receiver.Frame("DS");
                Assert.Equal(new byte[] { 1, 7, 1 }, link.Take(3).ToArray());
                Assert.Equal(1.8, HiMaxSys.ProjectTask.BoatShape.AntennaHeight);

                Click(form, "buttonGpsInformation");
                Click(form, "BarButtonItemBaseSeting");
                panel = Field<FrmBaseSetting_QUADATIA>(form, "childForm");
                Assert.Equal(31.5, Field<CoordTextBox>(panel, "txtBaseB").Value, 9);
                Assert.Equal(12.5m, Field<NumericUpDown>(panel, "txtBaseH").Value);
                Assert.Equal(15, Field<NumericUpDown>(panel, "udcEbutOff").Value);
                Assert.True(Field<RadioButton>(panel, "rbQiMa").Checked);
                Assert.True(Field<CheckBox>(panel, "chkUseGLONASS").Checked);
                form.Owner.Close();
            }
        }

        /// <summary>
        /// Chooses in the NMEA dialog: GGA every second, nothing else.
        /// </summary>
        internal static void GgaEverySecond()
        {
            OnShown<FrmNMEASetting>(nmea =>
            {
                foreach (string other in new[] { "HDT", "GSV", "VTG", "ZDA" })
                {
                    Field<CheckBox>(nmea, "cbox" + other + "Enable").Checked = false;
                }
                Field<CheckBox>(nmea, "cboxGGAEnable").Checked = true;
                Field<ComboBox>(nmea, "cboxGGAInterval").SelectedIndex = 1;
                Click(nmea, "btnSave");
            });
        }

        /// <summary>
        /// The Trimble packet asking for a sentence (its name from byte 5, the interval's code at 13).
        /// </summary>
        private static byte[] SentencePacket(ReceiverPeer receiver, string sentence)
        {
            byte[] found = null;
            UiDriver.WaitFor(() => (found = receiver.BinaryFrames.Where(f => f.Key == "STX" && Encoding.ASCII.GetString(f.Value, 5, 8).TrimEnd('\0') == sentence)
                .Select(f => f.Value).FirstOrDefault()) != null);
            return found;
        }

        [Fact]
        public void K9RoverSendsItsNetworkLinkSentencesAndHeading()
        {
            SurveyLib.ProgramFolder.Run(typeof(ComDebugTests).FullName, nameof(K9Scenario));
        }

        internal static void K9Scenario()
        {
            using (ReceiverPeer receiver = new ReceiverPeer())
            {
                receiver.AnswerAsReceiver(NovAtelBoard, 10, 0, "K9");
                GpsComDebugForm form = Open();
                Connect(form, receiver, 5);
                Click(form, "BarButtonItemRoverSetting");
                FrmRoverSetting_K9 panel = Field<FrmRoverSetting_K9>(form, "childForm");

                Field<RadioButton>(panel, "rBtnDiffNetwork").Checked = true;
                OnShown<FrmWirelessSetting>(wireless =>
                {
                    Field<ComboBox>(wireless, "cmbServerType").SelectedIndex = 1;
                    Field<TextBox>(wireless, "txtApn").Text = "cmnet";
                    Field<TextBox>(wireless, "txtIP").Text = "10.1.2.3";
                    Field<TextBox>(wireless, "txtPort").Text = "2101";
                    Field<ComboBox>(wireless, "cmbCorsNode").Text = "MOUNT1";
                    Click(wireless, "btnOK");
                });
                Click(panel, "btnWireless");
                GgaEverySecond();
                Click(panel, "btnNMEASetting");
                Field<ComboBox>(panel, "cboRef").SelectedIndex = 5;
                Field<NumericUpDown>(panel, "numSatCutoff").Value = 10;
                Field<NumericUpDown>(panel, "numHeading").Value = 12.5m;
                AnswerMessageBox();
                Click(panel, "btnOk");

                receiver.Line(l => l == "FIX NONE");
                receiver.Line(l => l == "ECUTOFF 10");
                receiver.Line(l => l == "LOG GPGGA ONTIME 5");
                byte[] link = receiver.Frame("DS");
                Assert.Equal(new byte[] { 3, 0, 0, 0, 0, 1, 10, 1, 2, 3, 0x08, 0x35, 0 }, link.Take(13).ToArray());
                Assert.Equal("cmnet", Encoding.ASCII.GetString(link, 13, 5));
                Assert.Equal(3, SentencePacket(receiver, "$GPGGA")[13]);
                byte[] heading = null;
                UiDriver.WaitFor(() => (heading = receiver.BinaryFrames.Where(f => f.Key == "STX" && f.Value[2] == 14).Select(f => f.Value).FirstOrDefault()) != null);
                Assert.Equal(12.5f, BitConverter.ToSingle(heading, 4));

                Click(form, "buttonGpsInformation");
                Click(form, "BarButtonItemRoverSetting");
                panel = Field<FrmRoverSetting_K9>(form, "childForm");
                Assert.True(Field<RadioButton>(panel, "rBtnDiffNetwork").Checked);
                Assert.Equal(5, Field<ComboBox>(panel, "cboRef").SelectedIndex);
                Assert.Equal(12.5m, Field<NumericUpDown>(panel, "numHeading").Value);
                form.Owner.Close();
            }
        }

        [Fact]
        public void CsiRoverSendsItsSentencesSbasSatellitesAndRadio()
        {
            SurveyLib.ProgramFolder.Run(typeof(ComDebugTests).FullName, nameof(CsiScenario));
        }

        internal static void CsiScenario()
        {
            using (ReceiverPeer receiver = new ReceiverPeer())
            {
                receiver.AnswerAsReceiver(NovAtelBoard, 10, 0, "8000");
                GpsComDebugForm form = Open();
                Connect(form, receiver, 10);
                Click(form, "BarButtonItemRoverSetting");
                FrmRoverSetting_CSI panel = Field<FrmRoverSetting_CSI>(form, "childForm");

                Field<RadioButton>(panel, "rbSbas").Checked = true;
                OnShown<FrmSbasSetting>(sbas =>
                {
                    ListView satellites = Field<ListView>(sbas, "lvSbasSat");
                    satellites.Items[0].Checked = true;
                    satellites.Items[2].Checked = true;
                    Click(sbas, "btnOK");
                });
                Click(panel, "btnSetSbas");
                GgaEverySecond();
                Click(panel, "btnNMEA");
                Field<NumericUpDown>(panel, "nup_CutoffAngle").Value = 10;
                AnswerMessageBox();
                Click(panel, "btnOK");
                receiver.Line(l => l == "$GPGGA,1");
                receiver.Line(l => l == "120,126");
                receiver.Line(l => l == "10");

                // An 8000x radio's channel and air rate go out in the radio frame.
                Field<RadioButton>(panel, "rbRTD").Checked = true;
                OnShown<FrmRadioChannel>(radio =>
                {
                    Field<NumericUpDown>(radio, "numChannel").Value = 5;
                    Field<ComboBox>(radio, "cbBaute").SelectedItem = SkyBaute.Baud19200;
                    Click(radio, "btnOK");
                });
                Click(panel, "btnChanSkyBaute");
                AnswerMessageBox();
                Click(panel, "btnOK");
                Assert.Equal(new byte[] { 1, 0, 0, 5, 4, 2, 255 }, receiver.Frame("SI"));
                form.Owner.Close();
            }
        }

        [Fact]
        public void Mb2RoverSendsItsSystemsRadioHeadingAndSentences()
        {
            SurveyLib.ProgramFolder.Run(typeof(ComDebugTests).FullName, nameof(Mb2Scenario));
        }

        internal static void Mb2Scenario()
        {
            using (ReceiverPeer receiver = new ReceiverPeer())
            {
                receiver.AnswerAsReceiver(Mb2Board, 10, 0, "GPS123");
                GpsComDebugForm form = Open();
                QuadatiaGps gps = Connect(form, receiver, 8);
                Assert.IsType<ProtocolMB2>(gps.DataAnalyzer);
                Click(form, "BarButtonItemRoverSetting");
                FrmRoverSetting_MB2 panel = Field<FrmRoverSetting_MB2>(form, "childForm");
                Assert.Equal(12, Field<NumericUpDown>(panel, "gpsEcutOff").Value);

                Field<RadioButton>(panel, "rbBuilt_in").Checked = true;
                OnShown<FrmRadioChannel_K18>(radio =>
                {
                    Member<NumericUpDown>(radio, "numChannel").Value = 9;
                    Member<ComboBox>(radio, "cbBaute").SelectedItem = SkyBaute.Baud9600;
                    Field<ComboBox>(radio, "cbPower").SelectedItem = QUADATIA.CommunicationLibrary.V30Module.RadioPower.High;
                    Field<ComboBox>(radio, "cbRadioType").SelectedItem = VideoType.SOUTH;
                    Member<Button>(radio, "btnOK").PerformClick();
                });
                Click(panel, "btnSetRadio");
                Field<CheckBox>(panel, "chk_ContainGlonass").Checked = true;
                Field<CheckBox>(panel, "chk_ContainBeidou").Checked = false;
                Field<CheckBox>(panel, "chk_ContainGalileo").Checked = true;
                Field<NumericUpDown>(panel, "numHeading").Value = 12.5m;
                GgaEverySecond();
                Click(panel, "btnSetNMEA");
                AnswerMessageBox();
                Click(panel, "btnSet");

                Assert.Equal(new byte[] { 4, 0, 1, 0, 1, 9, 1, 0, 0, 0 }, receiver.Frame("JT"));
                byte[] setup = receiver.Frame("IS");
                Assert.Equal(1, setup[0]);
                Assert.Equal(16 + 4 + 1, setup[4]);
                Assert.Equal(new byte[] { 1, 9, 1 }, receiver.Frame("DS").Take(3).ToArray());
                receiver.Line(l => l == "$PDKSET,GLOASAV=OFF");
                receiver.Line(l => l == "$HEADING,12.50");
                receiver.Line(l => l == "$NMEA,$GPGGA,1");

                // A batch of one sentence (NMEA 4.1, with the signal field) is shown, and a GLONASS satellite
                // that left the view leaves the list.
                Click(form, "buttonGpsInformation");
                ListView sky = Field<ListView>(Field<FrmGpsInformation>(form, "childForm"), "lst_GpsInformation");
                receiver.Send(Frames.Nmea("GLGSV,1,1,01,70,45,120,40,1"));
                Assert.True(UiDriver.WaitFor(() => sky.Items.Count == 1 && sky.Items[0].Text == "270"));
                receiver.Send(Frames.Nmea("GLGSV,1,1,01,71,30,200,35,1"));
                Assert.True(UiDriver.WaitFor(() => sky.Items.Count == 1 && sky.Items[0].Text == "271"));
                form.Owner.Close();
            }
        }

        [Fact]
        public void TrimbleRoverSendsItsRadioLinkAndSentencesAndKeepsThem()
        {
            SurveyLib.ProgramFolder.Run(typeof(ComDebugTests).FullName, nameof(TrimbleScenario));
        }

        internal static void TrimbleScenario()
        {
            using (ReceiverPeer receiver = new ReceiverPeer())
            {
                receiver.AnswerAsReceiver(TrimbleBoard, 10, 0, "R");
                GpsComDebugForm form = Open();
                Connect(form, receiver, 0);
                Click(form, "BarButtonItemRoverSetting");
                FrmRoverSetting_Trimble panel = Field<FrmRoverSetting_Trimble>(form, "childForm");

                Field<RadioButton>(panel, "radioButton_Elec").Checked = true;
                OnShown<FrmRadioChannel>(radio =>
                {
                    Field<NumericUpDown>(radio, "numChannel").Value = 3;
                    Click(radio, "btnOK");
                });
                Click(panel, "button_radio");
                Field<ComboBox>(panel, "comboBox_RefType").SelectedIndex = 3;
                Field<CheckBox>(panel, "checkBoxSendGGA").Checked = true;
                Field<ComboBox>(panel, "comboBox_SendGGA").SelectedIndex = 1;
                GgaEverySecond();
                Click(panel, "button_NMEA");
                AnswerMessageBox();
                Click(panel, "btOk");

                Assert.Equal(new byte[] { 1, 3, 0 }, receiver.Frame("DS").Take(3).ToArray());
                Assert.Equal(3, SentencePacket(receiver, "$GPGGA")[13]);

                Click(form, "buttonGpsInformation");
                Click(form, "BarButtonItemRoverSetting");
                panel = Field<FrmRoverSetting_Trimble>(form, "childForm");
                Assert.True(Field<RadioButton>(panel, "radioButton_Elec").Checked);
                Assert.Equal(3, Field<ComboBox>(panel, "comboBox_RefType").SelectedIndex);
                Assert.True(Field<CheckBox>(panel, "checkBoxSendGGA").Checked);
                Assert.Equal("5", Field<ComboBox>(panel, "comboBox_SendGGA").Text);

                // Ok on the reopened panel sends the kept radio channel, though its dialog was not opened.
                AnswerMessageBox();
                Click(panel, "btOk");
                Assert.Equal(new byte[] { 1, 3, 0 }, receiver.Frame("DS", 1).Take(3).ToArray());
                form.Owner.Close();
            }
        }

        [Fact]
        public void RegistrationDialogsSendTheCodesAndShowTheReceiversKey()
        {
            using (ReceiverPeer receiver = new ReceiverPeer())
            {
                receiver.AnswerAsReceiver(Mb2Board, 10, 0, "GPS123");
                receiver.Answers["ES"] = code => Encoding.ASCII.GetString(code) == "ABC123DEF456GHI789JKL000" ? new byte[] { 1, 30, 0 } : new byte[] { 0 };
                GpsComDebugForm form = Open(true);
                try
                {
                    Connect(form, receiver, 8);
                    FrmGpsInformation information = Field<FrmGpsInformation>(form, "childForm");
                    OnShown<FrmGPSRegister>(register =>
                    {
                        string code = "ABC123DEF456GHI789JKL000";
                        for (int i = 0; i < 8; i++)
                        {
                            Member<TextBox>(register, "txtCode" + (i + 1)).Text = code.Substring(i * 3, 3);
                        }
                        AnswerMessageBox();
                        Click(register, "btnRegister");
                    });
                    Click(information, "btn_Register");
                    Assert.Equal("ABC123DEF456GHI789JKL000", Encoding.ASCII.GetString(receiver.Frame("ES")));
                    // The end day is asked again once the dialog closes.
                    Assert.True(UiDriver.WaitFor(() => receiver.BinaryFrames.Count(f => f.Key == "EQ") == 2));

                    Click(form, "BarButtonItemRoverSetting");
                    FrmRoverSetting_MB2 panel = Field<FrmRoverSetting_MB2>(form, "childForm");
                    Field<RadioButton>(panel, "rbRTX").Checked = true;
                    OnShown<FrmRTXRegister>(rtx =>
                    {
                        receiver.Line(l => l == "$JSKREMAIN");
                        receiver.Send(Frames.Nmea("JSKREMAINRES,1,2,3,4,AABBCCDD"));
                        Assert.True(UiDriver.WaitFor(() => Field<Label>(rtx, "lbKey").Text == "CCDDBBAA"));
                        Field<TextBox>(rtx, "t1").Text = "98765432";
                        Click(rtx, "ok");
                        rtx.Close();
                    });
                    Click(panel, "btnRegisterRTX");
                    receiver.Line(l => l == "$JSECREGISTER98765432");
                    Assert.True(UiDriver.WaitFor(() => receiver.Lines.Count(l => l == "$JSKREMAIN") == 2));
                }
                finally
                {
                    form.Owner.Close();
                }
            }
        }

        [Fact]
        public void BeaconDialogTunesTheBeaconShowsItsFixesAndKeepsTheMode()
        {
            SurveyLib.ProgramFolder.Run(typeof(ComDebugTests).FullName, nameof(BeaconScenario));
        }

        internal static void BeaconScenario()
        {
            using (ReceiverPeer receiver = new ReceiverPeer())
            {
                receiver.AnswerAsReceiver(NovAtelBoard, 10, 0, "K5");
                GpsComDebugForm form = Open();
                Connect(form, receiver, 12);
                Click(form, "BarButtonItemRoverSetting");
                FrmRoverSetting_CSI panel = Field<FrmRoverSetting_CSI>(form, "childForm");
                Field<RadioButton>(panel, "rbBeacon").Checked = true;
                OnShown<FrmBeaconSetting>(beacon =>
                {
                    Field<RadioButton>(beacon, "rbtModeYY").Checked = true;
                    Field<ComboBox>(beacon, "cbxFrequency").Text = "298.5";
                    Field<ComboBox>(beacon, "cbxRate").SelectedIndex = 1;
                    Click(beacon, "btnOK");
                    receiver.Line(l => l == "$GPMSK,298.5,M,200,M,1");

                    // A station's frequency comes from the station table.
                    Field<RadioButton>(beacon, "rbtModeCR").Checked = true;
                    Field<ComboBox>(beacon, "cbxStation").SelectedItem = "Beacon 301.0 kHz";
                    Click(beacon, "btnOK");
                    receiver.Line(l => l == "$GPMSK,301,M,200,M,1");

                    receiver.Send(Frames.Nmea("GNGGA,ROW0,x,x,3130.0,N,12115.0,E,2,08,1.0,10.0,M,0.0,M"));
                    Assert.True(UiDriver.WaitFor(() => Field<ListView>(beacon, "lvRTCM").Items[0].SubItems[1].Text == "3130.0"));
                    beacon.Close();
                });
                Click(panel, "btnSetBeacon");
                receiver.Line(l => l == "$GPMSK,,,,,0");
                receiver.Line(l => l == "$CXC*");

                OnShown<FrmBeaconSetting>(beacon =>
                {
                    Assert.True(Field<RadioButton>(beacon, "rbtModeCR").Checked);
                    Assert.Equal("Beacon 301.0 kHz", Field<ComboBox>(beacon, "cbxStation").Text);
                    beacon.Close();
                });
                Click(panel, "btnSetBeacon");
                form.Owner.Close();
            }
        }

        [Fact]
        public void ChoosingALanguageRebuildsTheWindowInIt()
        {
            global::System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            GpsComDebugForm form = Open(true);
            Form main = form.Owner;
            try
            {
                Assert.True(Field<ComboBox>(form, "comboBoxLanguage").Visible);
                Field<ComboBox>(form, "comboBoxLanguage").SelectedIndex = 1;
                GpsComDebugForm rebuilt = null;
                Assert.True(UiDriver.WaitFor(() => (rebuilt = Field<GpsComDebugForm>(main, "m_machineForm")) != form));
                Assert.True(form.IsDisposed);
                Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.True(rebuilt.Visible);
                Assert.Equal(1, Field<ComboBox>(rebuilt, "comboBoxLanguage").SelectedIndex);
            }
            finally
            {
                main.Close();
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void ASilentReceiverIsRefusedUnlessItIsUserDefined()
        {
            using (ReceiverPeer receiver = new ReceiverPeer())
            {
                GpsComDebugForm form = Open(true);
                try
                {
                    OnShown<FrmConnect>(dialog =>
                    {
                        ComboBox port = Field<ComboBox>(dialog, "cmb_Port");
                        port.Items.Add(receiver.Device);
                        port.SelectedItem = receiver.Device;
                        ComboBox device = Field<ComboBox>(dialog, "cmb_Device");
                        device.SelectedIndex = 0;
                        AnswerMessageBox();
                        Click(dialog, "btn_OK");
                        Assert.True(dialog.Visible);
                        Assert.Null(Field<QuadatiaGps>(dialog, "m_Gps"));

                        device.SelectedIndex = device.Items.Count - 1;
                        Click(dialog, "btn_OK");
                    });
                    Click(form, "buttonGPSConnect");
                    QuadatiaGps gps = Field<QuadatiaGps>(form, "gps");
                    Assert.True(gps.IsConnected);
                    Assert.False(ProtocolQuadatiaGps.SupportQuadatiaCommand);
                    Assert.False(Field<Button>(form, "BarButtonItemBaseSeting").Enabled);
                    Assert.False(Field<Button>(form, "BarButtonItemRoverSetting").Enabled);
                    Assert.True(Field<Button>(form, "BttonDebugSoft").Enabled);
                }
                finally
                {
                    form.Owner.Close();
                }
            }
        }
    }
}
