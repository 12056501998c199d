using System;
using System.Linq;
using System.Windows.Forms;
using HCollector.DataSturct;
using Parts.Tests.Sounder;
using Parts.Tests.UIComponents;
using Parts.Tests.UserTools;
using QUADATIA.TalsaTec.SounderCollection;
using SounderParams;
using Xunit;

namespace Parts.Tests.SounderParams
{
    /// <summary>
    /// The sounder settings window (DFParamSetForm) opened over the settings as the program has them: loaded
    /// from the shipped files, with the range and sound speed the dual-frequency sounder reports once it is
    /// connected. A message box (a failed load) fails the test instead of blocking it.
    /// </summary>
    internal sealed class SettingsWindow : IDisposable
    {
        private readonly SounderSettings files = new SounderSettings();
        private readonly Timer messageGuard;
        private string message;
        public DFParamSetForm Window;

        public SettingsWindow(HiMaxType software = HiMaxType.SingleFrequency)
        {
            Assert.True(SounderConfig.DFLoadParam(files.Project));
            Assert.True(SounderConfig.LoadParam(files.Project));
            SounderConfig.DFControlCMD0.Range = 40;
            SounderConfig.DFControlCMD0.SoundSpeed = 14800;
            HiMaxSys.SoftwareType = software;
            messageGuard = UiDriver.Watch(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(UiDriver.IsMessageBox).ToList())
                {
                    message = "a message box showed";
                    form.Close();
                }
                return false;
            });
        }

        /// <summary>Opens the window (again) and shows the editor of one of its tabs.</summary>
        public T Open<T>(string tab) where T : Form
        {
            if (Window != null)
                Window.Close();
            Window = new DFParamSetForm();
            Window.Show();
            Application.DoEvents();
            TabControl tabs = ToolHelpers.Field<TabControl>(Window, "tabControl1");
            TabPage page = ToolHelpers.Field<TabPage>(Window, tab);
            tabs.SelectedTab = page;
            Application.DoEvents();
            Assert.Null(message);
            return page.Controls.OfType<T>().Single();
        }

        /// <summary>Does what the user does in the next dialog of type T once it shows (a modal dialog).</summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            UiDriver.WhenShown<T>(dialog =>
            {
                act(dialog);
                // A dialog the job failed to close is cancelled, so the test fails instead of waiting.
                if (dialog.DialogResult == DialogResult.None)
                    dialog.Close();
            });
        }

        public void Dispose()
        {
            if (Window != null)
                Window.Close();
            messageGuard.Dispose();
            HiMaxSys.SoftwareType = HiMaxType.SingleFrequency;
            files.Dispose();
            Assert.Null(message);
        }
    }
}
