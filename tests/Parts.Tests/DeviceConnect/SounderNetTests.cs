using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DeviceConnectE;
using HCollector.DataSturct;
using Parts.Tests.SurveyLib;
using QUADATIA.TalsaTec.SounderCollection;
using Xunit;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.DeviceConnect
{
    public class SounderNetTests
    {
        /// <summary>
        /// A project whose folder holds the sounder settings shipped with Parts, and display settings in it.
        /// </summary>
        private sealed class SounderProject : IDisposable
        {
            private readonly DisplayConfig oldDisplay = HiMaxSys.CurrentDisplayConfig;
            private readonly HiMaxType oldType = HiMaxSys.SoftwareType;
            public readonly SurveyProject Project = new SurveyProject();

            public SounderProject()
            {
                string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SounderSettings");
                Directory.CreateDirectory(Project.Folder.File("Setting"));
                File.Copy(Path.Combine(shipped, "SounderParam.ini"), Project.Folder.File("SounderParam.ini"));
                File.Copy(Path.Combine(shipped, "Setting", "USB Serial Port"), Path.Combine(Project.Folder.File("Setting"), "USB Serial Port"));
                HiMaxSys.CurrentDisplayConfig = new DisplayConfig { displayFilePath = Project.Folder.File("DisplayConfig.ini") };
            }

            /// <summary>
            /// Opens the network sounder window and gives its page.
            /// </summary>
            public SounderNetForm Open(out EConnectMainForm main)
            {
                main = new EConnectMainForm { StartPosition = FormStartPosition.Manual, Location = new Point(10, 10) };
                main.Show();
                Application.DoEvents();
                return Field<SounderNetForm>(Field<EConnectForm>(main, "_connectWindow"), "sounderNetForm");
            }

            public void Dispose()
            {
                HiMaxSys.CurrentDisplayConfig = oldDisplay;
                HiMaxSys.SoftwareType = oldType;
                Project.Dispose();
            }
        }

        private static int FreeTcpPort()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        [Fact]
        public void ModelAddressesAndPortsAreSavedToTheSounderSettingsAndReadBack()
        {
            using (SounderProject project = new SounderProject())
            {
                int dataPort = FreeTcpPort();
                EConnectMainForm main;
                SounderNetForm page = project.Open(out main);
                Field<ComboBox>(page, "comboBoxProductType").SelectedIndex = 4;
                Field<ComboBox>(page, "comboBoxLocalip").Text = "127.0.0.1";
                Field<TextBox>(page, "textBoxDataPort").Text = dataPort.ToString();
                Field<TextBox>(page, "textBoxRemoteIP").Text = "127.0.0.2";
                Field<TextBox>(page, "textBoxRemoteport").Text = "4100";
                main.Close();
                Assert.True(main.IsDisposed);

                SounderConfig.Ports.RemotePort = 1;
                SounderConfig.Ports.RemoteIPAdress = IPAddress.Loopback;
                HiMaxSys.CurrentDisplayConfig = new DisplayConfig { displayFilePath = HiMaxSys.CurrentDisplayConfig.displayFilePath };
                HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = true;
                HiMaxSys.CurrentDisplayConfig.LoadParam();
                Assert.True(HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow);
                Assert.False(HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow);

                page = project.Open(out main);
                try
                {
                    Assert.Equal(4, Field<ComboBox>(page, "comboBoxProductType").SelectedIndex);
                    Assert.Equal("127.0.0.2", Field<TextBox>(page, "textBoxRemoteIP").Text);
                    Assert.Equal("4100", Field<TextBox>(page, "textBoxRemoteport").Text);
                    Assert.Equal(dataPort.ToString(), Field<TextBox>(page, "textBoxDataPort").Text);
                }
                finally
                {
                    main.Close();
                }
            }
        }

        [Fact]
        public void TheWindowStaysOpenWhileItsDataPortIsTaken()
        {
            using (SounderProject project = new SounderProject())
            {
                TcpListener taken = new TcpListener(IPAddress.Loopback, 0);
                taken.Start();
                EConnectMainForm main;
                SounderNetForm page = project.Open(out main);
                try
                {
                    Field<ComboBox>(page, "comboBoxProductType").SelectedIndex = 4;
                    Field<TextBox>(page, "textBoxDataPort").Text = ((IPEndPoint)taken.LocalEndpoint).Port.ToString();
                    EConnectForm window = Field<EConnectForm>(main, "_connectWindow");
                    AnswerMessageBox();
                    window.Close();
                    Assert.False(page.IsDisposed);
                    Assert.False(window.IsDisposed);
                }
                finally
                {
                    taken.Stop();
                    main.Close();
                }
                Assert.True(main.IsDisposed);
            }
        }

        [Fact]
        public void TheDualFrequencyModelWithAControlPortSwitchesTheProductAndShowsBothDepths()
        {
            using (SounderProject project = new SounderProject())
            {
                HiMaxSys.ProjectTask.DeviceSounder.BaudRate = 38400;
                EConnectMainForm main;
                SounderNetForm page = project.Open(out main);
                try
                {
                    Field<ComboBox>(page, "comboBoxProductType").SelectedIndex = 3;
                    Assert.Equal(HiMaxType.DFSounder, HiMaxSys.SoftwareType);
                    Assert.True(Field<ComboBox>(page, "comboBoxBaud").Visible);
                    Assert.Equal("38400", Field<ComboBox>(page, "comboBoxBaud").Text);
                    Assert.Equal(SounderDevice.SounderFamily.S2V, HiMaxSys.ProjectTask.DeviceSounder.Family);
                    Assert.True(HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow);
                    Field<ComboBox>(page, "comboBoxBaud").SelectedIndex = 3;
                    Assert.Equal(115200, HiMaxSys.ProjectTask.DeviceSounder.BaudRate);
                }
                finally
                {
                    // The window stays open while its data port is taken: the settings' port may be in use on this machine.
                    Field<TextBox>(page, "textBoxDataPort").Text = FreeTcpPort().ToString();
                    main.Close();
                }
            }
        }
    }
}
