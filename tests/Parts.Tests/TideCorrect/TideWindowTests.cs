using System.IO;
using System.Linq;
using System.Windows.Forms;
using Collector;
using Parts.Tests.SurveyLib;
using TideCorrect;
using TideCorrect.Controls;
using TideCorrect.FunctionClass;
using Xunit;
using static Parts.Tests.TideCorrect.TideHelpers;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.TideCorrect
{
    public class TideWindowTests
    {
        private static void EditLevel(DataGridView grid, int row, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[2];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void StationAddedWithGeneratedLevelsCorrectsTheCheckedResultFiles()
        {
            using (SurveyProject project = new SurveyProject())
            {
                string dir = project.Folder.Path;
                Directory.CreateDirectory(Path.Combine(dir, "MapDB"));
                string line = Path.Combine(dir, "TideTimeSerialCorrect", "L1.res");
                Result(line, 3300000, 500000, 3300010, 500010, 3300020, 500020, 3300030, 500030, 3300040, 500040);
                using (TideCorrectForm window = new TideCorrectForm())
                {
                    window.Show();
                    Application.DoEvents();
                    TabControl tabs = Field<TabControl>(window, "xTabControl");
                    TideFileForm stations = Assert.IsType<TideFileForm>(tabs.TabPages[0].Controls[0]);
                    When<EditStationFrm>(d =>
                    {
                        Field<TextBox>(d, "nameBox").Text = "P1";
                        Field<TextBox>(d, "northBox").Text = "3300000";
                        Field<TextBox>(d, "eastBox").Text = "500000";
                        Click(d, "okButton");
                    });
                    Click(stations, "buttonAddStation");
                    ListView list = Field<ListView>(stations, "listViewTideFile");
                    Assert.Equal("P1", list.Items[0].Text);
                    list.Items[0].Selected = true;
                    When<DateTimeFrm>(d =>
                    {
                        Field<DateTimePicker>(d, "startPicker").Value = SurveyDay.AddHours(8);
                        Field<DateTimePicker>(d, "endPicker").Value = SurveyDay.AddHours(9.5);
                        Field<NumericUpDown>(d, "stepBox").Value = 30;
                        Click(d, "okButton");
                    });
                    Click(stations, "buttonGenerate");
                    DataGridView grid = Field<DataGridView>(stations, "dataGridViewTide");
                    Assert.Equal(3, grid.Rows.Count);
                    EditLevel(grid, 0, "1.2");
                    EditLevel(grid, 1, "1.5");
                    EditLevel(grid, 2, "x");
                    Assert.Equal("0.00", grid.Rows[2].Cells[2].Value);
                    EditLevel(grid, 2, "1.8");

                    // Leaving the station page saves the station.
                    tabs.SelectedIndex = 2;
                    Assert.Equal(new[] { "5551", "P1", "3300000,500000", "2024/05/06,08:00,1.2", "2024/05/06,08:30,1.5", "2024/05/06,09:00,1.8" },
                        File.ReadAllLines(Path.Combine(dir, "P1.dat")));
                    CompositeForm correct = Assert.IsType<CompositeForm>(tabs.TabPages[2].Controls[0]);
                    TideStationsFrm picker = Assert.IsType<TideStationsFrm>(Field<Panel>(correct, "formPanel").Controls[0]);
                    Field<ListView>(picker, "listViewTideFile").Items[0].Checked = true;
                    ListView files = Field<ListView>(correct, "resFilesListView");
                    files.Items[0].Checked = true;
                    Click(correct, "correctButton");
                    Assert.Equal(new[] { 1.2f, 1.3f, 1.4f, 1.5f, 1.6f }, Tides(line).Select(t => (float)global::System.Math.Round(t, 4)));
                    Assert.Equal("Corrected", files.Items[0].SubItems[1].Text);
                }
            }
        }

        [Fact]
        public void AreaDrawnInTheEditorIsSavedReloadedAndCorrectsPointsInsideIt()
        {
            using (SurveyProject project = new SurveyProject())
            {
                string dir = project.Folder.Path;
                string inside = Path.Combine(dir, "TideTimeSerialCorrect", "In.res");
                string outside = Path.Combine(dir, "TideTimeSerialCorrect", "Out.res");
                Result(inside, 30, 5, 50, 5, 70, 5);
                Result(outside, 30, 5, 500, 500);
                TideManager manager = new TideManager();
                manager.AddTide(Station(Path.Combine(dir, "TideData", "A.HiMAX"), "A", 0, 0, 0, 1.0, 60, 1.0));
                manager.AddTide(Station(Path.Combine(dir, "TideData", "B.HiMAX"), "B", 100, 0, 0, 2.0, 60, 2.0));
                AreaRect work = new AreaRect { ToSouth = -9.5, ToNorth = 109.5, ToWest = -9.5, ToEast = 19.5 };
                using (NewArea editor = new NewArea(work, manager))
                {
                    WhenMessageBox();
                    editor.Show();
                    Application.DoEvents();
                    When<EditAreaFrm>(d =>
                    {
                        Field<TextBox>(d, "nameBox").Text = "Bay";
                        Field<ComboBox>(d, "modelBox").SelectedIndex = 1;
                        Field<CheckedListBox>(d, "stationList").SetItemChecked(0, true);
                        Field<CheckedListBox>(d, "stationList").SetItemChecked(1, true);
                        Click(d, "okButton");
                    });
                    Field<ToolStripMenuItem>(editor, "编辑ToolStripMenuItem").PerformClick();
                    DataGridView rows = Field<DataGridView>(editor, "dataGridView1");
                    Assert.Equal(new object[] { "Bay", "Two stations", "A+B+" }, new[] { rows.Rows[0].Cells[0].Value, rows.Rows[0].Cells[1].Value, rows.Rows[0].Cells[2].Value });
                    Assert.Equal(2, rows.Rows.Count);
                    WhenMessageBox();
                    editor.Close();
                    Assert.True(File.Exists(Path.Combine(dir, "TideData", "name.tidename")));
                }
                using (NewArea editor = new NewArea(work, manager))
                {
                    editor.Show();
                    Application.DoEvents();
                    Assert.Equal("Bay", Field<DataGridView>(editor, "dataGridView1").Rows[0].Cells[0].Value);
                    WhenMessageBox();
                    editor.Close();
                }
                TideArea bay = Assert.Single(manager.TideAreas);
                Assert.Equal(new[] { new PointXY(110, -10), new PointXY(110, 20), new PointXY(-10, 20), new PointXY(-10, -10) }, bay.Area);

                using (CompositeForm correct = new CompositeForm(manager))
                {
                    correct.Show();
                    Application.DoEvents();
                    Field<ComboBox>(correct, "tideCorrectType").SelectedIndex = 1;
                    ListView files = Field<ListView>(correct, "resFilesListView");
                    foreach (ListViewItem item in files.Items)
                        item.Checked = true;
                    Click(correct, "correctButton");
                    Assert.Equal(new[] { 1.3f, 1.5f, 1.7f }, Tides(inside).Select(t => (float)global::System.Math.Round(t, 4)));
                    Assert.False(SCollector.FunctionClass.ProjectMapFileEx.ReadResFile(outside).bTideCorrect);
                    Assert.Equal(new[] { "Corrected", "Failed" }, files.Items.Cast<ListViewItem>().OrderBy(i => i.Text).Select(i => i.SubItems[1].Text));

                    Field<ComboBox>(correct, "tideCorrectType").SelectedIndex = 2;
                    FixTideFrm fix = Assert.IsType<FixTideFrm>(Field<Panel>(correct, "formPanel").Controls.OfType<FixTideFrm>().Single());
                    Field<NumericUpDown>(fix, "numInputValue").Value = 0.75m;
                    // A listed file that can no longer be read fails alone; the others are still corrected.
                    File.WriteAllText(inside, "damaged");
                    Click(correct, "correctButton");
                    Assert.All(Tides(outside), t => Assert.Equal(0.75f, t));
                    Assert.Equal(new[] { "Failed", "Corrected" }, files.Items.Cast<ListViewItem>().OrderBy(i => i.Text).Select(i => i.SubItems[1].Text));
                }
            }
        }

        [Fact]
        public void NewCorrectionWindowListsTheSavedAreas()
        {
            using (SurveyProject project = new SurveyProject())
            {
                TideManager manager = new TideManager();
                manager.AddArea(new TideArea { Name = "Bay", Model = AreaModel.OneStation });
                Assert.True(manager.SaveAreas());
                using (NewTideCorrectFm window = new NewTideCorrectFm())
                {
                    window.Show();
                    Application.DoEvents();
                    // The result list's folder and pattern are hidden (empty), so Load stops before it picks the fixed value.
                    Field<RadioButton>(window, "tAreas").Checked = true;
                    TideAreasFrm areas = Assert.IsType<TideAreasFrm>(Field<Form>(window, "tmp"));
                    Assert.Equal("Bay", Assert.Single(areas.SelectedAreas).Name);
                }
            }
        }
    }
}
