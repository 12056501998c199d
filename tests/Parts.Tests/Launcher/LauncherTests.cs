using System.Linq;
using System.Windows.Forms;
using DataProcess;
using Launcher;
using Parts.Tests.DataProcess;
using Parts.Tests.ResultView;
using Parts.Tests.UIComponents;
using ResultView;
using DataCorrect;
using ChartENC;
using QUADATIA.TalsaTec.SounderCollection;
using SounderParams;
using TideCorrect;
using Xunit;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.Launcher
{
    public class LauncherTests
    {
        /// <summary>Chooses the list entry of the window class and presses Open.</summary>
        internal static void Choose<T>(LauncherForm launcher) where T : Form
        {
            ListBox list = Field<ListBox>(launcher, "windowList");
            list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(n => n.EndsWith("(" + typeof(T).Name + ")"));
            Click(launcher, "openButton");
            Application.DoEvents();
        }

        /// <summary>Chooses the window and returns it, opened with the start as its Owner.</summary>
        internal static T Open<T>(LauncherForm launcher) where T : Form
        {
            Choose<T>(launcher);
            return launcher.OwnedForms.OfType<T>().Single();
        }

        [Fact]
        public void TheChosenWindowOpensOwnedByTheStartWhichComesBackWhenItIsDone()
        {
            using (ResultProject project = new ResultProject())
            using (LauncherForm launcher = new LauncherForm())
            {
                launcher.Show();
                // A container tells its Owner with message 0x720 that its window has closed.
                ResultFormContainer container = Open<ResultFormContainer>(launcher);
                Assert.True(container.Visible);
                Assert.False(launcher.Visible);
                Field<ResultForm>(container, "resultForm").Close();
                Assert.True(launcher.Visible);
                container.Close();

                // A window that sends no message brings the start back by closing.
                HeightCorrectFrm window = Open<HeightCorrectFrm>(launcher);
                Assert.Same(launcher, window.Owner);
                Assert.False(launcher.Visible);
                window.Close();
                Assert.True(launcher.Visible);
            }
        }

        [Fact]
        public void DataProcessingOpensFromTheStartWorksOnTheProjectsFilesAndBringsTheStartBack()
        {
            using (ProcessWindow window = new ProcessWindow())
            using (LauncherForm launcher = new LauncherForm())
            {
                SurveyData.Write(window.Record("L01"), 40);
                launcher.Show();
                window.Container = Open<DataProcessFormContainer>(launcher);
                Assert.False(launcher.Visible);
                Assert.True(UiDriver.WaitFor(() => window.Files.Items.Count == 1));
                window.OpenFile("L01");
                Assert.Equal(40, window.Depth.DepthData.Length);
                window.Container.Close();
                Assert.True(launcher.Visible);
            }
        }

        [Fact]
        public void OnANewProjectTheTideAndHeightWindowsFindTheFoldersTheyList()
        {
            using (NewProject project = new NewProject())
            using (LauncherForm launcher = new LauncherForm())
            {
                launcher.Show();
                TideCorrectForm tide = Open<TideCorrectForm>(launcher);
                // The correction page lists the tide-corrected results.
                Field<TabControl>(tide, "xTabControl").SelectedIndex = 2;
                Application.DoEvents();
                Assert.IsType<CompositeForm>(Field<Form>(tide, "SetLastTopLevelForm"));
                tide.Close();
                Open<HeightCorrectFrm>(launcher).Close();
                Assert.Empty(project.Messages);
            }
        }

        [Fact]
        public void AWindowThatThrowsWhileItOpensIsReportedAndTheStartOpensTheNext()
        {
            using (NewProject project = new NewProject())
            using (LauncherForm launcher = new LauncherForm())
            {
                launcher.Show();
                // Its Load lists files by a hidden (empty) pattern, which Mono's GetFiles refuses.
                Open<DelayCorrectFrm>(launcher).Close();
                Assert.NotEmpty(Assert.Single(project.Messages));
                Assert.True(launcher.Visible);
                Open<HeightCorrectFrm>(launcher).Close();
                Assert.True(launcher.Visible);
            }
        }

        [Fact]
        public void ChartsWithoutALicenceSaySoAndCloseWhileTheStartStays()
        {
            using (NewProject project = new NewProject())
            using (LauncherForm launcher = new LauncherForm())
            {
                launcher.Show();
                // The chart window closes its Owner to close itself.
                Choose<ChartForm>(launcher);
                Assert.Equal(new[] { "No licence dongle found." }, project.Messages);
                Assert.True(Application.OpenForms.OfType<ChartForm>().All(f => f.IsDisposed));
                Assert.False(launcher.IsDisposed);
                Assert.True(launcher.Visible);
            }
        }

        [Fact]
        public void TheSounderSettingsWindowsShowTheNewProjectsSettingsAndReadBackWhatOneSaved()
        {
            using (NewProject project = new NewProject())
            using (LauncherForm launcher = new LauncherForm())
            {
                launcher.Show();
                FormSounderSet single = Open<FormSounderSet>(launcher);
                // The velocity profiler's type.
                Field<ComboBox>(single, "comboSounderVName").SelectedIndex = 2;
                single.Close();
                SounderConfig.Ports.SounderVName = 0;

                DFParamSetForm dual = Open<DFParamSetForm>(launcher);
                TabPage page = Field<TabPage>(dual, "VelocityTab");
                Field<TabControl>(dual, "tabControl1").SelectedTab = page;
                Application.DoEvents();
                Assert.Equal(2, Field<ComboBox>(page.Controls.OfType<DFVelocitySetForm>().Single(), "comboBoxSvpType").SelectedIndex);
                dual.Close();
                Assert.Empty(project.Messages);
            }
        }
    }
}
