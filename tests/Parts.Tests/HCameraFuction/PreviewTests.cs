using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HCameraFuction;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using Xunit;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.HCameraFuction
{
    /// <summary>
    /// The camera window: its camera list in Config.ini, connecting and live view, the PTZ buttons, and
    /// playback and download of recordings, against the camera SDK stand-in.
    /// </summary>
    public class PreviewTests
    {
        private static readonly string ConfigFile = Path.Combine(Application.StartupPath, "Config.ini");

        [Fact]
        public void CameraListLoadsIsAddedToDeletedFromAndSaved()
        {
            using (new SurveyProject())
            using (new CameraList(Camera(1, "10.0.0.1", 8000, "admin", "pw1") + Camera(2, "10.0.0.2", 8001, "op", "pw2")))
            {
                using (Preview preview = Open())
                {
                    ComboBox cameras = Field<ComboBox>(preview, "deviceIpComboBox");
                    Assert.Equal(new[] { "10.0.0.1", "10.0.0.2" }, cameras.Items.Cast<string>());
                    Assert.Equal("8000", Field<TextBox>(preview, "portTextBox").Text);
                    Assert.Equal("admin", Field<TextBox>(preview, "userNameTextBox").Text);

                    Fill(preview, "10.0.0.3", "8002", "guest", "pw3");
                    Click(preview, "addButton");
                    cameras.SelectedIndex = 1;
                    Assert.Equal("8001", Field<TextBox>(preview, "portTextBox").Text);
                    Click(preview, "deleteButton");
                    Assert.Equal(new[] { "10.0.0.1", "10.0.0.3" }, cameras.Items.Cast<string>());
                    preview.Close();
                }

                string saved = File.ReadAllText(ConfigFile);
                Assert.Contains("[DVRIPADD2]", saved);
                Assert.DoesNotContain("[DVRIPADD3]", saved);
                using (Preview preview = Open())
                {
                    Assert.Equal(new[] { "10.0.0.1", "10.0.0.3" }, Field<ComboBox>(preview, "deviceIpComboBox").Items.Cast<string>());
                    Field<ComboBox>(preview, "deviceIpComboBox").SelectedIndex = 1;
                    Assert.Equal("8002", Field<TextBox>(preview, "portTextBox").Text);
                    Assert.Equal("guest", Field<TextBox>(preview, "userNameTextBox").Text);
                    Assert.Equal("pw3", Field<TextBox>(preview, "passwordTextBox").Text);
                }
            }
        }

        [Fact]
        public void ConnectLogsInStartsLiveViewAndPtzButtonsSendTheirCommands()
        {
            using (new SurveyProject())
            using (new CameraList(Camera(1, "127.0.0.1", 8000, "admin", "pw")))
            using (Preview preview = Open())
            {
                Click(preview, "connectButton");
                CHCNetSDK.Session session = CHCNetSDK.Sessions[Field<int>(preview, "userId")];
                Assert.Equal("127.0.0.1", session.Address);
                Assert.Equal(8000, session.Port);
                Assert.Equal("admin", session.UserName);
                int live = Field<int>(preview, "realPlayHandle");
                CHCNetSDK.Stream stream = CHCNetSDK.Streams[live];
                Assert.Equal(CHCNetSDK.StreamKind.Live, stream.Kind);
                Assert.Equal(1, stream.Channel);

                // Held down the camera tilts up at the chosen speed; let go it stops.
                Button up = Field<Button>(preview, "upButton");
                UiDriver.Send(up, UiDriver.WM_LBUTTONDOWN, UiDriver.MK_LBUTTON, 5 | (5 << 16));
                Assert.Equal(CHCNetSDK.TILT_UP, stream.PtzCommand);
                Assert.True(stream.PtzMoving);
                Assert.Equal(4u, stream.PtzSpeed);
                UiDriver.Send(up, UiDriver.WM_LBUTTONUP, 0, 5 | (5 << 16));
                Assert.False(stream.PtzMoving);

                Click(preview, "controlButton");
                Assert.Equal(CHCNetSDK.PAN_AUTO, stream.PtzCommand);
                Assert.True(stream.PtzMoving);
                Click(preview, "controlButton");
                Assert.False(stream.PtzMoving);

                preview.Close();
                Assert.False(CHCNetSDK.Streams.ContainsKey(live));
            }
        }

        [Fact]
        public void ConnectWithoutAPortIsRefusedAndPtzGoesNowhere()
        {
            using (new SurveyProject())
            using (new CameraList(Camera(1, "127.0.0.1", 8000, "admin", "pw")))
            using (Preview preview = Open())
            {
                Field<TextBox>(preview, "portTextBox").Text = "";
                AnswerMessageBox();
                Click(preview, "connectButton");
                Assert.Equal(-1, Field<int>(preview, "userId"));
                Assert.Equal(-1, Field<int>(preview, "realPlayHandle"));

                AnswerMessageBox();
                Click(preview, "controlButton");
                Assert.Equal(CHCNetSDK.NET_DVR_INVALID_HANDLE, CHCNetSDK.NET_DVR_GetLastError());
                Assert.False(Field<bool>(preview, "autoPan"));
            }
        }

        /// <summary>
        /// The playback tab is detached by the window's constructor, so its buttons' handlers are called
        /// directly.
        /// </summary>
        [Fact]
        public void PlaybackAndDownloadsByNameAndByTimeRunToTheirEnd()
        {
            string oldDirectory = Environment.CurrentDirectory;
            using (new SurveyProject())
            using (TempFolder folder = new TempFolder())
            using (new CameraList(Camera(1, "127.0.0.1", 8000, "admin", "pw")))
            using (Preview preview = Open())
            {
                Environment.CurrentDirectory = folder.Path;
                try
                {
                    Click(preview, "connectButton");
                    typeof(Preview).GetField("deviceIpAddress", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(preview, "rec01.mp4");

                    Call(preview, "OnStartPlaybackClick", preview, EventArgs.Empty);
                    Assert.Equal("rec01.mp4", CHCNetSDK.Streams[Field<int>(preview, "PlayHandle")].Name);
                    AnswerMessageBox();
                    Assert.True(UiDriver.WaitFor(() => Field<int>(preview, "PlayHandle") == -1));
                    Assert.Equal(100, Field<ProgressBar>(preview, "PlayProgress").Value);
                    Assert.False(Field<Timer>(preview, "playbackTimer").Enabled);

                    Call(preview, "OnDownloadClick", preview, EventArgs.Empty);
                    AnswerMessageBox();
                    Assert.True(UiDriver.WaitFor(() => Field<int>(preview, "DownloadHandle") == -1));
                    Assert.True(File.Exists(folder.File("rec01.mp4")));
                    Assert.Equal(100, Field<ProgressBar>(preview, "downloadProgressBar").Value);

                    Field<DateTimePicker>(preview, "StartTimePicker").Value = new DateTime(2024, 5, 6, 10, 20, 30);
                    Field<DateTimePicker>(preview, "StopTimePicker").Value = new DateTime(2024, 5, 6, 11, 22, 33);
                    Call(preview, "StartDownload", preview, EventArgs.Empty);
                    AnswerMessageBox();
                    Assert.True(UiDriver.WaitFor(() => Field<int>(preview, "DownloadHandle") == -1));
                    Assert.True(File.Exists(folder.File("102030112233")));
                }
                finally
                {
                    Environment.CurrentDirectory = oldDirectory;
                }
            }
        }

        private static string Camera(int n, string address, int port, string user, string password)
        {
            return "[DVRIPADD" + n + "]\nDVRIPAddress=" + address + "\nDVRPort=" + port + "\nDVRUserName=" + user + "\nDVRPassword=" + password + "\n";
        }

        private static Preview Open()
        {
            Preview preview = new Preview();
            preview.Show();
            Application.DoEvents();
            return preview;
        }

        private static void Fill(Preview preview, string address, string port, string user, string password)
        {
            Field<ComboBox>(preview, "deviceIpComboBox").Text = address;
            Field<TextBox>(preview, "portTextBox").Text = port;
            Field<TextBox>(preview, "userNameTextBox").Text = user;
            Field<TextBox>(preview, "passwordTextBox").Text = password;
        }

        /// <summary>The camera list file beside the program, written for a test and removed after it.</summary>
        private sealed class CameraList : IDisposable
        {
            public CameraList(string text)
            {
                File.WriteAllText(ConfigFile, text);
            }

            public void Dispose()
            {
                File.Delete(ConfigFile);
            }
        }
    }
}
