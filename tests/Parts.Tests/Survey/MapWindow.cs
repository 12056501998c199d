using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ControlLib;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;

namespace Parts.Tests.Survey
{
    /// <summary>
    /// Survey's map window as the survey windows build on it: the chart, marks and plan lines set up, the tool
    /// buttons on its tool bar, shown as a document of a themed DockPanel. The display settings go to a temp
    /// file and come back on Dispose.
    /// </summary>
    internal sealed class MapWindow : global::Survey.BaseForm
    {
        private Form host;
        private DisplayConfig oldDisplay;
        private readonly TempFolder display = new TempFolder();

        public MapWindow()
        {
            InitBaseForm();
            InitViewerCursor();
            ChartMapInit();
            MarkToolInit();
            PlanLineInit();
            foreach (ToolStripItem item in new ToolStripItem[] { toolStripButtonSearch, toolStripButtonRuler, toolStripButtonNode, toolStripButtonDrawLine, toolStripButtonMaps })
                toolStrip1.Items.Add(item);
        }

        public static MapWindow Open()
        {
            DisplayConfig oldDisplay = HiMaxSys.CurrentDisplayConfig;
            DisplayConfig config = new DisplayConfig();
            HiMaxSys.CurrentDisplayConfig = config;
            MapWindow map = new MapWindow();
            map.oldDisplay = oldDisplay;
            config.displayFilePath = map.display.File("DisplayConfig.ini");
            map.host = new Form { ClientSize = new Size(800, 600), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            DockPanel dock = new DockPanel { Dock = DockStyle.Fill, Theme = new DockPanelTheme(), DocumentStyle = DocumentStyle.DockingWindow };
            map.host.Controls.Add(dock);
            map.host.Show();
            map.Show(dock, DockState.Document);
            Application.DoEvents();
            map.Viewer.FlyTo(30.005, 120.005, 2000);
            Application.DoEvents();
            return map;
        }

        public LayerViewer Viewer { get { return chartLayersViewer; } }
        public Form ToolWindow { get { return currentToolForm; } }
        public MarkLayer MarkLayer { get { return markLayer; } }
        public BaseSurveyInfo Survey { get { return SurveyInfo; } }
        public GPSInfo LastPosition { set { lastPositionInfo = value; } }
        public ToolStripButton MarksButton { get { return toolStripButtonNode; } }
        public ToolStripButton RulerButton { get { return toolStripButtonRuler; } }
        public ToolStripButton PanButton { get { return toolStripButtonPan; } }
        public ToolStripButton MapsButton { get { return toolStripButtonMaps; } }
        public EncViewer.ChartViewer Chart { get { return chartViewerLayer; } }

        public double Measure(Collector.PointXY a, Collector.PointXY b) { return Distance(a.dNorth, a.dEast, b.dNorth, b.dEast); }
        public void SecondAntenna(global::DeviceDriver.GpsDriver.GpsDataEx data) { HeadingGPSMessage(data); }
        public void Compass(CompassInfo info) { compassDeviceMessage(info); }

        /// <summary>The screen point of a latitude/longitude on the viewer.</summary>
        public Point At(double b, double l) { return Viewer.CoordinateLayer.CoordToScreen(new Collector.PointXY(b, l)); }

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

        public static T OpenWindow<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && host != null)
            {
                Form h = host;
                host = null;
                h.Close();
                h.Dispose();
                HiMaxSys.CurrentDisplayConfig = oldDisplay;
                display.Dispose();
            }
        }
    }
}
