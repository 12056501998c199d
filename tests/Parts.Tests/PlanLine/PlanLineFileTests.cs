using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;
using NetTopologySuite.Features;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using GeometryFactory = NetTopologySuite.Geometries.GeometryFactory;
using NetTopologySuite.IO.Esri;
using Parts.Tests.SurveyLib;
using PlanLine;
using SurveyLib;
using Xunit;

namespace Parts.Tests.PlanLine
{
    public class PlanLineFileTests
    {
        /// <summary>
        /// Picks a file type and a file in the next file dialog (Mono's own dialog window) once it shows. Mono's
        /// dialog opens in the folder it used last (kept in its settings file), and typing a name into it hangs
        /// when that folder is gone, so the dialog is first pointed at the answer's folder.
        /// </summary>
        internal static void AnswerFileDialog(int filterIndex, string file)
        {
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig")
                .GetMethod("SetValue", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, new object[] { "FileDialog", "LastFolder", Path.GetDirectoryName(file) });
            UIComponents.UiDriver.WhenShown<Form>(dialog =>
            {
                ComboBox[] boxes = dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).ToArray();
                boxes[1].SelectedIndex = filterIndex - 1;
                boxes[0].Text = file;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            }, UIComponents.UiDriver.IsFileDialog);
        }

        private static PointXY BL(double x, double y)
        {
            PointXY pos = new PointXY();
            HiMaxSys.CurrentCoord.xytoBL(y, x, ref pos.dNorth, ref pos.dEast);
            return pos;
        }

        [Fact]
        public void ShapefileLinesAndAreasReplaceThePlanLines()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                window.AddLine(new Point(100, 100), new Point(200, 100));
                string shp = window.Project.Folder.File("lines.shp");
                GeometryFactory geometry = new GeometryFactory();
                AttributesTable id = new AttributesTable();
                id.Add("id", 1);
                Shapefile.WriteAllFeatures(new IFeature[]
                {
                    new Feature(geometry.CreateLineString(new[] { new Coordinate(500000, 3320000), new Coordinate(500100, 3320050) }), id),
                    new Feature(geometry.CreateLineString(new[] { new Coordinate(500300, 3320000), new Coordinate(500400, 3320000), new Coordinate(500400, 3320100) }), id),
                }, shp, null, global::System.Text.Encoding.UTF8);
                AnswerFileDialog(2, shp);
                window.Field<ToolStripButton>("mi_OpenFile").PerformClick();

                Assert.Equal(2, window.Manager.BaseLinesCount);
                PointXY[] second = window.Manager[1][0].LinePoints;
                Assert.Equal(3, second.Length);
                Assert.Equal(BL(500400, 3320100).dNorth, second[2].dNorth, 9);
                Assert.Equal(BL(500400, 3320100).dEast, second[2].dEast, 9);
                Assert.False(window.Manager.NeedSave);
                Assert.Equal(1, window.Messages);
            }
        }

        [Fact]
        public void MapInfoLinesPolylinesAndRegionsReplaceThePlanLines()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                window.AddLine(new Point(100, 100), new Point(200, 100));
                string mif = window.Project.Folder.File("lines.mif");
                File.WriteAllText(mif, string.Join("\n", new[]
                {
                    "Version 300", "Delimiter \",\"", "CoordSys NonEarth Units \"m\" Bounds (0, 0) (10000000, 10000000)",
                    "Columns 1", "  ID Integer", "Data", "",
                    "Pline Multiple 2", "  2", "500000 3320000", "500100 3320050", "  2", "500200 3320000", "500300 3320000", "    Pen (1,2,0)",
                    "Region 1", "  4", "500000 3320100", "500100 3320100", "500100 3320200", "500000 3320200", "    Pen (1,2,0)", "    Brush (2,16777215,16777215)",
                    "Line 500000 3320300 500100 3320300", "    Pen (1,2,0)", ""
                }));
                AnswerFileDialog(3, mif);
                window.Field<ToolStripButton>("mi_OpenFile").PerformClick();

                Assert.Equal(4, window.Manager.BaseLinesCount);
                // The region's ring is closed on its first point.
                PointXY[] ring = window.Manager[2][0].LinePoints;
                Assert.Equal(5, ring.Length);
                Assert.Equal(ring[0].dNorth, ring[4].dNorth, 12);
                Assert.Equal(BL(500100, 3320300).dEast, window.Manager[3][0].LinePoints[1].dEast, 9);
                Assert.Equal(1, window.Messages);
            }
        }

        [Fact]
        public void ALineFileThatCantBeReadLeavesThePlanLinesAsTheyWere()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                CommonBaseLine line = window.AddLine(new Point(100, 100), new Point(200, 100));
                string mif = window.Project.Folder.File("broken.mif");
                File.WriteAllText(mif, "Version 300\nData\nPline\n  3\n500000 3320000\n");
                AnswerFileDialog(3, mif);
                window.Field<ToolStripButton>("mi_OpenFile").PerformClick();
                Assert.Same(line, Assert.Single(window.Manager.BaseLines));
                Assert.Equal(1, window.Messages);
            }
        }

        [Fact]
        public void DxfExportWritesEachLineAsAPolylineInPlaneCoordinates()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                CommonBaseLine line = window.AddLine(new Point(100, 100), new Point(200, 150), new Point(300, 100));
                string dxf = window.Project.Folder.File("plan.dxf");
                AnswerFileDialog(1, dxf);
                window.Field<ToolStripButton>("CtBtn_SavePlanline").PerformClick();

                string[] text = File.ReadAllLines(dxf);
                Assert.Single(text, l => l == "LWPOLYLINE");
                double x = 0, y = 0;
                HiMaxSys.CurrentCoord.BLtoxy(line.BaseLines[1].dNorth, line.BaseLines[1].dEast, ref y, ref x);
                int vertex = Array.IndexOf(text, x.ToString("0.000000"));
                Assert.True(vertex > 0);
                Assert.Equal("20", text[vertex + 1]);
                Assert.Equal(y.ToString("0.000000"), text[vertex + 2]);
            }
        }

        [Fact]
        public void PlanLinesAreKeptWithTheProjectAndLoadedBackAsTheirOwnKinds()
        {
            ProgramFolder.Run(typeof(PlanLineFileTests).FullName, nameof(KindsScenario));
        }

        internal static void KindsScenario()
        {
            Point[] picks = { new Point(200, 200), new Point(450, 230), new Point(600, 380), new Point(300, 420) };
            using (PlanLineWindow window = new PlanLineWindow())
            {
                foreach (string tool in new[] { "channel", "area", "sector", "semi" })
                {
                    window.Field<ToolStripMenuItem>(tool + "LineMenuItem").PerformClick();
                    foreach (Point p in picks)
                        window.Click(p);
                    window.Field<Form>("planDrawform").Close();
                    Application.DoEvents();
                }
                PLManager loaded = new PLManager();
                Assert.True(loaded.Load());
                Assert.Equal(4, loaded.BaseLinesCount);
                for (int i = 0; i < 4; i++)
                {
                    BaseLine drawn = window.Manager[i];
                    Assert.IsType(drawn.GetType(), loaded[i]);
                    Assert.Equal(drawn.lineType, loaded[i].lineType);
                    Assert.Equal(drawn.ParameterToStream(), loaded[i].ParameterToStream());
                    Assert.Equal(drawn.LinesDataToStream(true), loaded[i].LinesDataToStream(true));
                }
            }
        }

        [Fact]
        public void OpenedByItsContainerTheWindowShowsThePlanLinesKeptWithTheProject()
        {
            ProgramFolder.Run(typeof(PlanLineFileTests).FullName, nameof(ContainerScenario));
        }

        internal static void ContainerScenario()
        {
            HiMaxSys.CurrentDisplayConfig = new SCollector.FunctionClass.SingleDisplayConfig();
            using (new SurveyProject())
            {
                PLManager kept = new PLManager();
                CommonBaseLine line = new CommonBaseLine();
                line.AddBasePoints(new[] { new PointXY(30.0, 120.0), new PointXY(30.01, 120.01) });
                line.ReCompute();
                kept.Add(line);
                Assert.True(kept.Save());

                using (Form owner = new Form())
                using (PlanLineFormContainer container = new PlanLineFormContainer())
                {
                    container.Owner = owner;
                    container.Show();
                    PlanLineMainForm window = Parts.Tests.UserTools.ToolHelpers.Field<PlanLineMainForm>(container, "mainForm");
                    Parts.Tests.UIComponents.UiDriver.WaitFor(() => Parts.Tests.UserTools.ToolHelpers.Field<PLineLayer>(window, "planLineLayer") != null);
                    PLManager shown = Parts.Tests.UserTools.ToolHelpers.Field<PLineLayer>(window, "planLineLayer").PlanManager;
                    Assert.IsType<CommonBaseLine>(Assert.Single(shown.BaseLines));
                    Assert.Equal(120.01, shown[0].BaseLines[1].dEast, 9);
                    container.Close();
                }
            }
        }

        [Fact]
        public void UndoAndRedoStepThroughTheSavedStatesOfThePlanLines()
        {
            ProgramFolder.Run(typeof(PlanLineFileTests).FullName, nameof(UndoScenario));
        }

        internal static void UndoScenario()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                window.AddLine(new Point(100, 100), new Point(200, 100));
                window.AddLine(new Point(100, 300), new Point(200, 300));
                ToolStripButton undo = window.Field<ToolStripButton>("toolStripButtonUndo");
                Assert.True(undo.Enabled);
                undo.PerformClick();
                Assert.Equal(1, window.Manager.BaseLinesCount);
                PLManager onDisk = new PLManager();
                onDisk.Load();
                Assert.Equal(1, onDisk.BaseLinesCount);
                window.Field<ToolStripButton>("toolStripButtonRedo").PerformClick();
                Assert.Equal(2, window.Manager.BaseLinesCount);
            }
        }

        [Fact]
        public void CglExportIsALineFileTheLinesReadBackFrom()
        {
            ProgramFolder.Run(typeof(PlanLineFileTests).FullName, nameof(CglScenario));
        }

        internal static void CglScenario()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                window.Field<ToolStripMenuItem>("verticalLineMenuItem").PerformClick();
                window.Click(new Point(200, 300));
                window.Click(new Point(600, 300));
                window.Field<Form>("planDrawform").Close();
                Application.DoEvents();
                string cgl = window.Project.Folder.File("plan.cgl");
                AnswerFileDialog(2, cgl);
                window.Field<ToolStripButton>("CtBtn_SavePlanline").PerformClick();

                BaseLine[] read = BaseLine.FromFile(cgl);
                BaseLine line = Assert.Single(read);
                Assert.IsType<global::PlanLine.FunctionClass.ParrCrossBaseLine>(line);
                Assert.Equal(window.Manager[0].LinesDataToStream(true), line.LinesDataToStream(true));
            }
        }
    }
}
