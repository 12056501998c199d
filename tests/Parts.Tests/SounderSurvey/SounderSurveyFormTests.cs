using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using Parts.Tests.Licence;
using Parts.Tests.SingleSurvey;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using SCollector.FunctionClass;
using SingleSurveyLib;
using SounderSurvey;
using Survey;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Parts.Tests.SounderSurvey
{
    public class SounderSurveyFormTests
    {
        private const int WM_HOTKEY = 0x0312;

        /// <summary>
        /// F1 pressed in the sounder window reaches the survey window as its hot key (id 101): the first starts
        /// recording on the line named in the dialog, the second pauses the open line, the third resumes it.
        /// </summary>
        [Fact]
        public void SounderWindowsF1HotKeyStartsPausesAndResumesRecording()
        {
            using (SurveyProject project = new SurveyProject())
            using (DongleRecords dongle = new DongleRecords())
            using (TempFolder display = new TempFolder())
            {
                DisplayConfig oldDisplay = HiMaxSys.CurrentDisplayConfig;
                DongleRecords.PlugSuperDog(DongleRecords.SuperDogRecord(7, 0xFF, (byte)(DateTime.Now.Year - 2000 + 1), 12, 31));
                project.Task.BoatShape.ContourName = @"..\Template\DefaultShip.nmx";
                HiMaxSys.CurrentDisplayConfig = new SingleDisplayConfig { displayFilePath = display.File("DisplayConfig.ini") };
                // Docked as the container docks it.
                Form host = new Form { ClientSize = new Size(1000, 700), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
                DockPanel dock = new DockPanel { Dock = DockStyle.Fill, Theme = new DockPanelTheme(), DocumentStyle = DocumentStyle.DockingWindow };
                host.Controls.Add(dock);
                host.Show();
                SounderSurveyForm survey = new SounderSurveyForm(false);
                survey.SurveyEvent += info => { };
                bool dog = false;
                survey.DogEvent += enabled => dog = enabled;
                survey.YawEvent += yaw => { };
                try
                {
                    survey.Show(dock, DockState.Document);
                    SingleSurveyInfo info = SurveyWindow.Field<SingleSurveyInfo>(survey, "SurveyInfo");
                    ToolStripButton record = SurveyWindow.Field<ToolStripButton>(survey, "toolStripButtonRecord");
                    Assert.True(UiDriver.WaitFor(() => dog && record.Enabled, 20000), "dog " + dog + " record " + record.Enabled);
                    bool asked = false;
                    Dialogs.Answer(f => f is RecordNameFrm, f =>
                    {
                        asked = true;
                        SurveyWindow.Field<TextBox>(f, "Txtcurrintname").Text = "H1";
                        SurveyWindow.Field<Button>(f, "btnOK").PerformClick();
                    }, DialogResult.OK);
                    UiDriver.Send(survey, WM_HOTKEY, 101);
                    Assert.True(UiDriver.WaitFor(() => info.Recording, 20000), "asked " + asked);
                    Assert.True(asked);

                    UiDriver.Send(survey, WM_HOTKEY, 101);
                    Assert.True(UiDriver.WaitFor(() => !info.Recording, 20000));
                    UiDriver.Send(survey, WM_HOTKEY, 101);
                    Assert.True(UiDriver.WaitFor(() => info.Recording, 20000));
                }
                finally
                {
                    if (!survey.IsDisposed)
                    {
                        Dialogs.AnswerMessageBox(DialogResult.Yes);
                        survey.Close();
                    }
                    host.Close();
                    host.Dispose();
                    Application.DoEvents();
                    HiMaxSys.CurrentDisplayConfig = oldDisplay;
                }
            }
        }
    }
}
