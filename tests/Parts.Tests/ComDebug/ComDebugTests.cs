using System;
using System.Drawing;
using System.IO;
using System.Linq;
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
        /// Acts on the next window of type T once it shows (a dialog that blocks the caller).
        /// </summary>
        internal static void OnShown<T>(Action<T> act) where T : Form
        {
            var timer = new global::System.Windows.Forms.Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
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
                    // One fix a second, as a receiver sends them (the protocol keeps the newest of each kind).
                    for (int i = 0; i < 3; i++)
                    {
                        Thread.Sleep(300);
                        receiver.Send(Frames.Nmea("GPGGA,12345" + i + ".00,3130.0000,N,12115.00" + (3 * i) + "0,E,4,12,0.8,10." + i + ",M,0.0,M,1.5,0001"));
                    }
                    Assert.True(UiDriver.WaitFor(() => Field<Label>(smooth, "lblCount").Text == "Fixes: 3"));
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
    }
}
