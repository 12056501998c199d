using System.IO;
using System.Linq;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using MapImport;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using Xunit;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.MapImport
{
    /// <summary>
    /// The map import window as the survey window opens it: the drawings of the project's ShowingInfo folder,
    /// their ticks kept in the project file, and drawings copied in and deleted.
    /// </summary>
    public class MapImportTests
    {
        [Fact]
        public void TicksAreSavedInTheProjectAndComeBackOnReopen()
        {
            using (SurveyProject project = new SurveyProject())
            {
                string shown = ShowingInfo(project);
                foreach (string name in new[] { "a.dxf", "b.TIF", "c.png", "d.txt" })
                    File.WriteAllText(Path.Combine(shown, name), "x");
                project.Task.MapParam.FilesName = new[] { "b.TIF" };

                using (MapImportForm form = Open())
                {
                    ListView list = Field<ListView>(form, "listView_FileList");
                    // The survey window's constructor lists TIF and DXF drawings only.
                    Assert.Equal(new[] { "a.dxf", "b.TIF" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n));
                    Assert.True(Row(list, "b.TIF").Checked);
                    Assert.False(Row(list, "a.dxf").Checked);
                    Row(list, "a.dxf").Checked = true;
                    Row(list, "b.TIF").Checked = false;
                    form.Close();
                }

                HiMaxTask saved = new HiMaxTask().CreateFromFile(HiMaxSys.CurrentProjectPath);
                Assert.Equal(new[] { "a.dxf" }, saved.MapParam.FilesName);
                HiMaxSys.ProjectTask = saved;
                using (MapImportForm form = Open())
                {
                    ListView list = Field<ListView>(form, "listView_FileList");
                    Assert.True(Row(list, "a.dxf").Checked);
                    Assert.False(Row(list, "b.TIF").Checked);
                }
            }
        }

        [Fact]
        public void ReplaceCopiesADrawingInOnceAndDeleteRemovesIt()
        {
            using (SurveyProject project = new SurveyProject())
            using (TempFolder source = new TempFolder())
            using (MapImportForm form = Open())
            {
                string drawing = source.File("m.tif");
                string copy = Path.Combine(ShowingInfo(project), "m.tif");
                ListView list = Field<ListView>(form, "listView_FileList");
                File.WriteAllText(drawing, "one");
                AnswerFileDialog(drawing);
                Click(form, "btn_ReplaceFile2");
                Assert.Equal("one", File.ReadAllText(copy));

                // The same name again: the prompt is answered yes, the copy is overwritten and keeps its row.
                File.WriteAllText(drawing, "two");
                AnswerFileDialog(drawing);
                AnswerMessageBox();
                Click(form, "btn_ReplaceFile2");
                Assert.Equal("two", File.ReadAllText(copy));
                Assert.Equal(new[] { "m.tif" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                Row(list, "m.tif").Selected = true;
                Click(form, "btn_DeleteFileList");
                Assert.False(File.Exists(copy));
                Assert.Empty(list.Items);
                Assert.True(File.Exists(drawing));
            }
        }

        private static string ShowingInfo(SurveyProject project)
        {
            string path = Path.Combine(project.Folder.Path, "ShowingInfo");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Opens the window the way the survey window does (its parameterless constructor).</summary>
        private static MapImportForm Open()
        {
            MapImportForm form = new MapImportForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static ListViewItem Row(ListView list, string name)
        {
            return list.Items.Cast<ListViewItem>().Single(i => i.Text == name);
        }

        /// <summary>Picks the file in the next open-file dialog (Mono's own dialog window) once it shows.</summary>
        private static void AnswerFileDialog(string file)
        {
            UiDriver.WhenShown<Form>(dialog =>
            {
                dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = file;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            }, UiDriver.IsFileDialog);
        }
    }
}
