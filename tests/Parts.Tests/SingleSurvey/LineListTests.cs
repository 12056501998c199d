using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HCollector.DataSturct;
using Parts.Tests.UIComponents;
using SingleSurvey.Controls;
using SingleSurveyLib;
using Xunit;

namespace Parts.Tests.SingleSurvey
{
    public class LineListTests
    {
        /// <summary>A recorded line of n soundings (every fifth marked) northwards from 30°N 120°E, written as the window writes it.</summary>
        internal static void RecordLine(string name, int n)
        {
            SingleSurveyLineManager manager = new SingleSurveyLineManager();
            Assert.True(manager.AddSurveyLine(name));
            DateTime start = DateTime.Today.AddHours(8);
            for (int i = 0; i < n; i++)
            {
                SingleRecord record = new SingleRecord
                {
                    Time = start.AddSeconds(i),
                    SampleB = 30.0 + i * 0.00005,
                    SampleL = 120.0,
                    SampleNorth = 3320000 + i * 5.5,
                    SampleEast = 500000,
                    SampleDepthH = 12 + 0.1 * i,
                    SampleQuality = i % 5 == 0 ? SingleRecord.DepthQuality.Mark : SingleRecord.DepthQuality.None
                };
                Assert.True(manager.AddRecord(record));
            }
            manager.EndLine();
        }

        private static SurveyFilesFrm OpenList(SurveyWindow window)
        {
            window.Form.GetType().GetMethod("toolStripButtonSurveyLine_Click", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)
                .Invoke(window.Form, new object[] { window.Form, EventArgs.Empty });
            Application.DoEvents();
            return Application.OpenForms.OfType<SurveyFilesFrm>().Single();
        }

        [Fact]
        public void HiddenLinesStayHiddenWhenTheLinesAreReadAgain()
        {
            using (SurveyWindow window = new SurveyWindow(task => { }))
            {
                RecordLine("A", 10);
                RecordLine("B", 10);
                SingleSurveyLineManager shown = SurveyWindow.Field<SingleSurveyLineManager>(window.Form, "surveyLineManager");
                shown.LoadRecordData();
                SurveyFilesFrm list = OpenList(window);
                ListView items = SurveyWindow.Field<ListView>(list, "lvFiles");
                Assert.Equal(new[] { "A", "B" }, items.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                items.Items.Cast<ListViewItem>().Single(i => i.Text == "A").Checked = true;
                SurveyWindow.Field<Button>(list, "btnHideAllLine").PerformClick();

                SingleSurveyLineManager reread = new SingleSurveyLineManager();
                reread.LoadRecordData();
                Assert.False(reread.SurveyLines.Single(l => l.FileName == "A").bShow);
                Assert.True(reread.SurveyLines.Single(l => l.FileName == "B").bShow);
                list.Close();
            }
        }

        [Fact]
        public void TheTextExportWritesTheChosenColumnsOfEachLine()
        {
            using (SurveyWindow window = new SurveyWindow(task => { }))
            {
                RecordLine("A", 10);
                string[] lines = ExportLineA(window, new[] { "North", "Depth H", "Depth D" }, 11);
                Assert.Equal("North,Depth H,Depth D", lines[0]);
                Assert.Equal("3320000.000,12.000,-12.000", lines[1]);
                Assert.Equal("3320049.500,12.900,-12.900", lines[10]);
            }
        }

        [Fact]
        public void TheTextExportDropsAHeadingAndAnAttitudeOnceTheyAreStale()
        {
            using (SurveyWindow window = new SurveyWindow(task => { }))
            {
                // A heading of 45 degrees and a roll of 3 degrees at the line's start, then five soundings a second apart northwards.
                SingleSurveyLineManager manager = new SingleSurveyLineManager();
                Assert.True(manager.AddSurveyLine("A"));
                DateTime start = DateTime.Today.AddHours(8);
                Assert.True(manager.AddRecord(new HeadingInfo { Time = start, Heading = 45 }));
                Assert.True(manager.CompassResolve(new CompassInfo { Time = start, Roll = 3 }));
                for (int i = 0; i < 5; i++)
                    Assert.True(manager.AddRecord(new SingleRecord { Time = start.AddSeconds(i), SampleB = 30.0 + i * 0.00005, SampleL = 120.0, SampleNorth = 3320000 + i * 5.5, SampleEast = 500000 }));
                manager.EndLine();
                // The roll goes after the row 2 s on (over 1 s old), the heading after the row 3 s on (over 2 s old);
                // the last row's heading is then the course between the soundings.
                Assert.Equal(new[] { "Heading,Roll", "45.0,3.0", "45.0,3.0", "45.0,3.0", "45.0,", "0.000," }, ExportLineA(window, new[] { "Heading", "Roll" }, 6));
            }
        }

        /// <summary>Exports line A with the given columns, one file per line, and gives the file's rows once it has them all.</summary>
        private static string[] ExportLineA(SurveyWindow window, string[] columns, int rows)
        {
            string folder = window.Project.Folder.File("out");
            Directory.CreateDirectory(folder);
            using (SurveysExportFrm export = new SurveysExportFrm(new[] { "A" }))
            {
                export.Show();
                Application.DoEvents();
                ListBox all = SurveyWindow.Field<ListBox>(export, "lstAtt");
                ListBox chosen = SurveyWindow.Field<ListBox>(export, "lstAttIndex");
                foreach (string column in columns)
                    chosen.Items.Add(all.Items.Cast<object>().Single(i => i.ToString() == column));
                SurveyWindow.Field<CheckBox>(export, "chkOneFile").Checked = false;
                SurveyWindow.Field<CheckBox>(export, "chkOnlyMark").Checked = false;
                SurveyWindow.Field<TextBox>(export, "txtSavePath").Text = folder;
                Dialogs.AnswerMessageBox(DialogResult.OK);
                SurveyWindow.Field<Button>(export, "btnExport").PerformClick();
                string file = Path.Combine(folder, "A.txt");
                Assert.True(UiDriver.WaitFor(() => File.Exists(file) && File.ReadAllLines(file).Length == rows));
                // The export thread tells the window it is done; the window stays until it has.
                Assert.True(UiDriver.WaitFor(() => !SurveyWindow.Field<bool>(export, "isExporting")));
                return File.ReadAllLines(file);
            }
        }

        /// <summary>Gives the next file dialog (Mono's own dialog window) a file name and saves.</summary>
        internal static void AnswerSaveDialog(string file)
        {
            Dialogs.Answer(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm", dialog =>
            {
                dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = file;
                Button save = dialog.Controls.OfType<Button>().First(b => b.Text == "Save");
                dialog.BeginInvoke(new MethodInvoker(save.PerformClick));
            }, DialogResult.None);
        }

        [Fact]
        public void TheDxfExportDrawsEachLineAsAPolylineInPlaneCoordinates()
        {
            using (SurveyWindow window = new SurveyWindow(task => { }))
            {
                RecordLine("A", 10);
                string dxf = window.Project.Folder.File("lines.dxf");
                using (Dialogs.AnswerMessageBoxes(DialogResult.OK))
                using (SurveyDXFExport export = new SurveyDXFExport(new[] { "A" }))
                {
                    export.Show();
                    Application.DoEvents();
                    SurveyWindow.Field<CheckBox>(export, "checkBox2").Checked = true;
                    AnswerSaveDialog(dxf);
                    SurveyWindow.Field<Button>(export, "button1").PerformClick();
                }
                // DXFReader's writer writes its entity names and group codes from a hidden table (blank
                // lines); the polyline's own name and its vertices' plane coordinates are its own.
                string[] text = File.ReadAllLines(dxf);
                Assert.Single(text, l => l == "LWPOLYLINE");
                double north = 0, east = 0;
                HiMaxSys.CurrentCoord.BLtoxy(30.0 + 9 * 0.00005, 120.0, ref north, ref east);
                int at = Array.IndexOf(text, "LWPOLYLINE");
                Assert.True(text.Contains(north.ToString("0.000000")), north.ToString("0.000000") + " in " + string.Join("|", text.Skip(at).Take(60)));
            }
        }
    }
}
