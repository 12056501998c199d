using System.IO;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using UserTools;
using Xunit;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.UserTools
{
    /// <summary>The tools window and the coordinate library it shows on one of its tabs.</summary>
    public class ToolWindowTests
    {
        [Fact]
        public void EachTabOpensItsTool()
        {
            NewProjectCoord();
            HiMaxSys.ProjectTask = new HiMaxTask();
            using (TempFolder folder = new TempFolder())
            using (UserToolsForm window = new UserToolsForm())
            {
                Field<PointFiles>(window, "pointFiles").DataPath = folder.Path + Path.DirectorySeparatorChar;
                window.Show();
                TabControl tabs = Field<TabControl>(window, "tabMain");
                Assert.IsType<CalcSeven>(tabs.TabPages[0].Controls[0]);
                tabs.SelectedIndex = 4;
                Assert.IsType<CoordTransfer>(tabs.TabPages[4].Controls[0]);
                tabs.SelectedIndex = 7;
                Assert.IsType<CoordLibraryForm>(tabs.TabPages[7].Controls[0]);
            }
        }

        [Fact]
        public void LibraryPointsArePickedWithTheirLatitudeAndLongitude()
        {
            CoordConvert coord = NewProjectCoord();
            using (TempFolder folder = new TempFolder())
            {
                CoordLibraryForm.LibraryFile = folder.File("CoordLibrary.txt");
                using (CoordLibraryForm tool = new CoordLibraryForm(true))
                {
                    tool.Show();
                    Field<TextBox>(tool, "nameBox").Text = "BM1";
                    Field<NumericUpDown[]>(tool, "valueBoxes")[0].Value = 3376000;
                    Field<NumericUpDown[]>(tool, "valueBoxes")[1].Value = 520500;
                    Click(tool, "addButton");
                }
                using (CoordLibraryForm dialog = new CoordLibraryForm(false))
                {
                    dialog.Show();
                    Field<ListView>(dialog, "pointList").Items[0].Selected = true;
                    Click(dialog, "okButton");
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    CoordLib point = Assert.Single(dialog.CoordData);
                    Assert.Equal("BM1", point.Name);
                    Assert.Equal(3376000, point.Coord.dNorth);
                    double x = 0, y = 0;
                    coord.BLtoxy(point.B, point.L, ref x, ref y);
                    Assert.Equal(520500, y, 3);
                }
            }
        }
    }
}
