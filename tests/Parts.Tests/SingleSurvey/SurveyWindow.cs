using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using SCollector.FunctionClass;
using Parts.Tests.Licence;
using Parts.Tests.SCollectorFunctionClass;
using Parts.Tests.SurveyLib;
using SingleSurvey;
using SingleSurveyLib;
using WeifenLuo.WinFormsUI.Docking;

namespace Parts.Tests.SingleSurvey
{
    /// <summary>
    /// SingleSurvey's survey window as its container opens it (SurveyMainForm(bool) as a document of a themed DockPanel,
    /// its survey, dongle and yaw events taken, the windows it sends floated), in a project of its own with a plugged dongle and display
    /// settings in a temp file. Dispose closes it and puts the old settings back.
    /// </summary>
    internal sealed class SurveyWindow : IDisposable
    {
        public readonly SurveyProject Project = new SurveyProject();
        public readonly DongleRecords Dongle = new DongleRecords();
        private readonly TempFolder display = new TempFolder();
        private readonly DisplayConfig oldDisplay = HiMaxSys.CurrentDisplayConfig;
        public readonly Form Host;
        public readonly SurveyMainForm Form;
        public SingleSurveyInfo Survey;
        public bool? DogEnabled;

        public SurveyWindow(Action<HCollector.FunctionClass.HiMaxTask> setup = null, Action<SingleDisplayConfig> settings = null, bool plugDongle = true, bool topLevel = false)
        {
            // The window reads the ship's outline from <program>\Image\<contour>: the template ship.
            Project.Task.BoatShape.ContourName = @"..\Template\DefaultShip.nmx";
            if (setup != null)
                setup(Project.Task);
            if (plugDongle)
                DongleRecords.PlugSuperDog(DongleRecords.SuperDogRecord(7, 0xFF, (byte)(DateTime.Now.Year - 2000 + 1), 12, 31));
            SingleDisplayConfig config = new SingleDisplayConfig();
            config.displayFilePath = display.File("DisplayConfig.ini");
            if (settings != null)
                settings(config);
            HiMaxSys.CurrentDisplayConfig = config;
            Host = new Form { ClientSize = new Size(1000, 700), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            DockPanel dock = new DockPanel { Dock = DockStyle.Fill, Theme = new DockPanelTheme(), DocumentStyle = DocumentStyle.DockingWindow };
            Host.Controls.Add(dock);
            Host.Show();
            Form = new SurveyMainForm(false);
            Form.SurveyEvent += info => Survey = info;
            Form.DogEvent += enabled => DogEnabled = enabled;
            Form.YawEvent += yaw => { };
            // The windows it hands on (the alarm list, the camera preview) float over the panel as SounderSurvey's container shows them.
            Form.SendDockForm += (sender, e) =>
            {
                DockContent content = (DockContent)sender;
                content.TopLevel = false;
                content.FormBorderStyle = FormBorderStyle.FixedSingle;
                content.Show(dock, new Rectangle(200, 100, 480, 320));
            };
            if (topLevel)
                Form.Show();
            else
                Form.Show(dock, DockState.Document);
            Application.DoEvents();
        }

        /// <summary>The window's survey information (its SurveyInfo).</summary>
        public SingleSurveyInfo Info { get { return Field<SingleSurveyInfo>(Form, "SurveyInfo"); } }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public void Dispose()
        {
            // A window closed while it records asks first: it is told to exit.
            if (!Form.IsDisposed)
            {
                Dialogs.AnswerMessageBox(DialogResult.Yes);
                Form.Close();
            }
            Host.Close();
            Host.Dispose();
            Application.DoEvents();
            HiMaxSys.CurrentDisplayConfig = oldDisplay;
            display.Dispose();
            Dongle.Dispose();
            Project.Dispose();
        }
    }
}
