using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ControlLib;
using HCollector.DataSturct;
using Parts.Tests.Survey;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using ResultView;
using SCollector.FunctionClass;

namespace Parts.Tests.ResultView
{
    /// <summary>
    /// An open project (SurveyProject) with result files in its Result folder, written with SCollector.FunctionClass's writer, and
    /// the display settings in a temp file. The soundings lie on a grid around 30°N 120°E (20 m apart unless
    /// said); the depth grows by 0.025 m a metre to the north and 0.0025 m a metre to the east. Open shows the result window
    /// the way the survey program does: its container, with an owner.
    /// </summary>
    internal sealed class ResultProject : IDisposable
    {
        private readonly DisplayConfig oldDisplay = HiMaxSys.CurrentDisplayConfig;
        public readonly SurveyProject Project = new SurveyProject();

        public ResultProject()
        {
            DisplayConfig display = new DisplayConfig();
            display.displayFilePath = Project.Folder.File("DisplayConfig.ini");
            HiMaxSys.CurrentDisplayConfig = display;
            Directory.CreateDirectory(ResultFolder);
        }

        public string ResultFolder
        {
            get { return Project.Folder.File("Result"); }
        }

        /// <summary>Writes a result file of rows x columns soundings, its south-west corner at the plane point.</summary>
        public ResFileInfo Write(string name, int rows, int columns, double north, double east, double spacing = 20)
        {
            ResPointData[] points = new ResPointData[rows * columns];
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    ResPointData p = new ResPointData { Code = r * columns + c + 1 };
                    p.OrgData.SampleNorth = north + r * spacing;
                    p.OrgData.SampleEast = east + c * spacing;
                    HiMaxSys.CurrentCoord.xytoBL(p.OrgData.SampleNorth, p.OrgData.SampleEast, ref p.OrgData.SampleB, ref p.OrgData.SampleL);
                    p.OrgData.Time = new DateTime(2024, 5, 6, 7, 0, 0).AddSeconds(p.Code);
                    p.OrgData.SampleDepthH = 5 + (p.OrgData.SampleNorth - 3320000) * 0.025 + (p.OrgData.SampleEast - 500000) * 0.0025;
                    p.OrgData.SampleDepthL = p.OrgData.SampleDepthH + 0.2;
                    p.OrgData.GpsQuality = GPSInfo.GPSQuality.Fixed;
                    points[r * columns + c] = p;
                }
            }
            ResFileInfo info = new ResFileInfo { RecordTime = "2024-05-06 07:00:00", Points = points };
            if (!ProjectMapFileEx.WriteResFile(Path.Combine(ResultFolder, name + ".res"), info))
                throw new IOException(name);
            return info;
        }

        public ResultFormContainer Container;
        public ResultForm Form;
        public LayerViewer Viewer;
        public ResultFileManagerForm Manager;
        private Form owner;

        public void Open(Form owner)
        {
            this.owner = owner;
            owner.Show();
            Container = new ResultFormContainer();
            Container.Owner = owner;
            Container.Show();
            Form = MapWindow.Field<ResultForm>(Container, "resultForm");
            Viewer = MapWindow.Field<LayerViewer>(Form, "chartLayersViewer");
            // The window opens its file manager once it is shown.
            UiDriver.WaitFor(() => (Manager = MapWindow.Field<ResultFileManagerForm>(Form, "resultFileManagerForm")) != null);
        }

        /// <summary>Clicks the button of the result window's tool bar with the text.</summary>
        public void Tool(string text)
        {
            MapWindow.Field<ToolStrip>(Form, "toolStrip1").Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
            Application.DoEvents();
        }

        /// <summary>The screen point of the viewer at a plane position of the project.</summary>
        public Point At(double north, double east)
        {
            double b = 0, l = 0;
            HiMaxSys.CurrentCoord.xytoBL(north, east, ref b, ref l);
            return Viewer.CoordinateLayer.CoordToScreen(new Collector.PointXY(b, l));
        }

        /// <summary>Presses and lets go a mouse button (left, or right with right) on the viewer.</summary>
        public void Click(Point p, bool right = false)
        {
            int point = p.X | (p.Y << 16);
            UiDriver.Send(Viewer, UiDriver.WM_MOUSEMOVE, 0, point);
            UiDriver.Send(Viewer, right ? 0x204 : UiDriver.WM_LBUTTONDOWN, right ? 2 : UiDriver.MK_LBUTTON, point);
            UiDriver.Send(Viewer, right ? 0x205 : UiDriver.WM_LBUTTONUP, 0, point);
            Application.DoEvents();
        }

        /// <summary>Types the file into the next file dialog (Mono's own dialog window) once it shows, and saves.</summary>
        public static void AnswerFileDialog(string file)
        {
            UiDriver.WhenShown<Form>(dialog =>
            {
                dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = file;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            }, UiDriver.IsFileDialog);
        }

        public void Dispose()
        {
            if (Container != null && !Container.IsDisposed)
                Container.Close();
            foreach (Form left in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace.StartsWith("ResultView")).ToArray())
                left.Close();
            if (owner != null)
                owner.Close();
            HiMaxSys.CurrentDisplayConfig = oldDisplay;
            Project.Dispose();
        }
    }
}
