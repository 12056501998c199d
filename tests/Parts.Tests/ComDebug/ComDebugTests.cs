using System;
using System.Linq;
using System.Windows.Forms;
using ComDebug;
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
        /// Opens the debugger as the program does (its main window hosting the debug form) on a project.
        /// </summary>
        internal static GpsComDebugForm Open()
        {
            HiMaxSys.ProjectTask = new HiMaxTask();
            HiMaxSys.CurrentDisplayConfig = new DisplayConfig();
            GpsComDebugMainForm main = new GpsComDebugMainForm(true);
            main.Show();
            Application.DoEvents();
            return Field<GpsComDebugForm>(main, "m_machineForm");
        }

        /// <summary>
        /// Acts on the next window of type T once it shows (a dialog that blocks the caller).
        /// </summary>
        internal static void OnShown<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 30 };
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
                GpsComDebugForm form = Open();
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
    }
}
