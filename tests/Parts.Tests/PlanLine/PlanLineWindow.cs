using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Collector;
using ControlLib;
using HCollector.DataSturct;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using Parts.Tests.UserTools;
using PlanLine;
using SCollector.FunctionClass;
using SurveyLib;

namespace Parts.Tests.PlanLine
{
    /// <summary>
    /// The plan-line window open over a project (Gauss-Krueger about 120°E), its chart centred on 30°N 120°E,
    /// with the mouse driven on the chart as the window system would. Message boxes are closed and counted.
    /// </summary>
    internal sealed class PlanLineWindow : IDisposable
    {
        public const int WM_RBUTTONDOWN = 0x204;
        public readonly SurveyProject Project = new SurveyProject();
        public readonly PlanLineMainForm Form;
        public readonly LayerViewer Viewer;
        public int Messages;
        private readonly DisplayConfig oldDisplay = HiMaxSys.CurrentDisplayConfig;
        private readonly Timer messageGuard;

        /// <summary>Opens the window as the survey window does (over the layer surveyLayer makes, once the project is open) or as its container does.</summary>
        public PlanLineWindow(Func<PLineLayer> surveyLayer = null, Action<SurveyProject> before = null)
        {
            HiMaxSys.CurrentDisplayConfig = new SingleDisplayConfig();
            messageGuard = UiDriver.Watch(() =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(UiDriver.IsMessageBox).ToList())
                {
                    Messages++;
                    box.Close();
                }
                return false;
            });
            if (before != null)
                before(Project);
            Form = surveyLayer == null ? new PlanLineMainForm() : new PlanLineMainForm(surveyLayer());
            Form.StartPosition = FormStartPosition.Manual;
            Form.Location = new Point(0, 0);
            Form.Show();
            Viewer = Field<LayerViewer>("chartLayersViewer");
            UiDriver.WaitFor(() => Field<object>("chartViewerLayer") != null);
            Viewer.FlyTo(30.0, 120.0, 20000);
            Application.DoEvents();
        }

        public T Field<T>(string name)
        {
            return ToolHelpers.Field<T>(Form, name);
        }

        public PLineLayer Layer
        {
            get { return Field<PLineLayer>("planLineLayer"); }
        }

        public PLManager Manager
        {
            get { return Layer.PlanManager; }
        }

        /// <summary>A plan line of one segment through chart pixels, as the window's own lines are (latitude/longitude).</summary>
        public CommonBaseLine AddLine(params Point[] pixels)
        {
            CommonBaseLine line = new CommonBaseLine();
            line.AddBasePoints(pixels.Select(Coord).ToArray());
            line.ReCompute();
            Manager.Add(line);
            Manager.Save();
            Layer.Refresh();
            return line;
        }

        public PointXY Coord(Point pixel)
        {
            return Viewer.CoordinateLayer.ScreenToCoord(pixel);
        }

        public Point Pixel(PointXY pos)
        {
            return Viewer.CoordinateLayer.CoordToScreen(pos);
        }

        public void Press(Point p)
        {
            Move(p);
            UiDriver.Send(Viewer, UiDriver.WM_LBUTTONDOWN, UiDriver.MK_LBUTTON, p.X | (p.Y << 16));
            Application.DoEvents();
        }

        /// <summary>A move the window takes: it skips moves closer than 25 ms to the last one.</summary>
        public void Move(Point p)
        {
            global::System.Threading.Thread.Sleep(30);
            UiDriver.Send(Viewer, UiDriver.WM_MOUSEMOVE, 0, p.X | (p.Y << 16));
            Application.DoEvents();
        }

        public void Release(Point p)
        {
            UiDriver.Send(Viewer, UiDriver.WM_LBUTTONUP, 0, p.X | (p.Y << 16));
            Application.DoEvents();
        }

        public void Click(Point p)
        {
            Press(p);
            Release(p);
        }

        public void Drag(Point from, Point to)
        {
            Press(from);
            Move(new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
            Move(to);
            Release(to);
        }

        public void RightClick(Point p)
        {
            UiDriver.Send(Viewer, WM_RBUTTONDOWN, 2, p.X | (p.Y << 16));
            Application.DoEvents();
        }

        public void Dispose()
        {
            Form.Close();
            Application.DoEvents();
            messageGuard.Dispose();
            HiMaxSys.CurrentDisplayConfig = oldDisplay;
            Project.Dispose();
        }
    }
}
