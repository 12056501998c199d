using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DeviceConnect;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using Xunit;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.DeviceConnect
{
    /// <summary>
    /// The device connection window opened on a project in a temp folder, as the program shows it; its pages
    /// are reached through the tabs. Dispose closes it and puts the old project back.
    /// </summary>
    internal sealed class ConnectWindow : IDisposable
    {
        private readonly DisplayConfig oldDisplay = HiMaxSys.CurrentDisplayConfig;
        private readonly string oldFormats = HiMaxSys.UserFormatDirectoy;
        public readonly SurveyProject Project = new SurveyProject();
        public readonly ConnectMainForm Main;

        public ConnectWindow()
        {
            HiMaxSys.CurrentDisplayConfig = new DisplayConfig();
            HiMaxSys.UserFormatDirectoy = Project.Folder.Path + "/";
            Main = new ConnectMainForm { StartPosition = FormStartPosition.Manual, Location = new Point(10, 10) };
            Main.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Selects the tab and gives the page it holds, once the page has loaded (its Load fills the lists and
        /// selects the saved port: a port chosen before that would be reset).
        /// </summary>
        public T Page<T>(string tab) where T : Form
        {
            ConnectForm connect = Field<ConnectForm>(Main, "mConnectForm");
            Field<TabControl>(connect, "tbc_devs").SelectedTab = Field<TabPage>(connect, tab);
            Form page = Field<Form>(connect, "CurrForm");
            PropertyInfo loaded = typeof(Form).GetProperty("IsLoaded", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True(UiDriver.WaitFor(() => (bool)loaded.GetValue(page)));
            return (T)page;
        }

        /// <summary>
        /// Puts the test's device into a port list (as the system lists its ports) and selects it.
        /// </summary>
        public static void ChoosePort(Form page, string list, string device)
        {
            ComboBox ports = Field<ComboBox>(page, list);
            ports.Items.Add(device);
            ports.SelectedItem = device;
        }

        public static bool Shows(Form page, string box, string text)
        {
            return UiDriver.WaitFor(() => Field<Control>(page, box).Text.Contains(text));
        }

        /// <summary>
        /// The project as saved in its file.
        /// </summary>
        public HiMaxTask Saved()
        {
            HiMaxTask saved = new HiMaxTask();
            saved.LoadParam(HiMaxSys.CurrentProjectPath);
            return saved;
        }

        public void Dispose()
        {
            if (!Main.IsDisposed)
            {
                Main.Close();
            }
            HiMaxSys.CurrentDisplayConfig = oldDisplay;
            HiMaxSys.UserFormatDirectoy = oldFormats;
            Project.Dispose();
        }
    }
}
