using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;
using Parts.Tests.UIComponents;
using ResultView;
using ResultView.FunctionClass;
using Parts.Tests.Survey;
using Xunit;

namespace Parts.Tests.ResultView
{
    public class ResultWindowTests
    {
        /// <summary>The plane position (north, east) of a point of the viewer's grid.</summary>
        private static PointXY Plane(ResultProject project, double gridNorth, double gridEast)
        {
            PointXY bl = project.Viewer.CoordinateLayer.GridToCoord(gridNorth, gridEast);
            double x = 0, y = 0;
            HiMaxSys.CurrentCoord.BLtoxy(bl.dNorth, bl.dEast, ref x, ref y);
            return new PointXY(x, y);
        }

        private static int ColouredPixels(ChartLayer layer)
        {
            int count = 0;
            lock (layer.LayerDCLock)
            {
                Bitmap picture = layer.FlushPicture();
                for (int x = 0; x < picture.Width; x += 4)
                {
                    for (int y = 0; y < picture.Height; y += 4)
                    {
                        Color c = picture.GetPixel(x, y);
                        if (c.ToArgb() != layer.TransparentColor.ToArgb() && (c.R != c.G || c.G != c.B))
                            count++;
                    }
                }
            }
            return count;
        }

        [Fact]
        public void CheckedResultFilesAreMappedAndContouredAtTheInterval()
        {
            using (ResultProject project = new ResultProject())
            {
                project.Write("c_line1", 12, 12, 3320000, 500000);
                project.Write("c_line2", 4, 4, 3320400, 500000);
                project.Open(new Form());
                ListView files = MapWindow.Field<ListView>(project.Manager, "fileListView");
                VertexCollcetion soundings = MapWindow.Field<VertexCollcetion>(project.Form, "vertices");
                Assert.Equal(new[] { "c_line1", "c_line2" }, files.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).OrderBy(n => n));
                Assert.Equal(160, soundings.Count);

                files.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "c_line2").Checked = false;
                Assert.Equal(144, soundings.Count);
                Assert.Equal(-11.05, soundings.ZRange.Min, 6);

                MapWindow.Field<TabControl>(project.Manager, "optionTabControl").SelectedIndex = 1;
                MapWindow.Field<Button>(project.Manager, "applyButton").PerformClick();
                ContourLayer contours = MapWindow.Field<ContourLayer>(project.Form, "contourLayer");
                ContourTrace trace = MapWindow.Field<ContourTrace>(contours, "contourTrace");
                // Levels from the floor of the shallowest result up by the 2 m interval, one past the deepest.
                Assert.Equal(new double[] { -12, -10, -8, -6, -4 }, trace.Values);
                Assert.Equal(new double[] { -10, -8, -6 }, trace.ContourLines.Select(c => c.ContourValue).Distinct().OrderBy(v => v));
                // The 8 m line runs where 5 + 0.5 a row + 0.05 a column is 8: 120 m north of the first row,
                // 0.1 m less for every metre east.
                foreach (ContourObj line in trace.ContourLines.Where(c => c.ContourValue == -8))
                {
                    foreach (Vertex v in line.InnerCurve.Items)
                    {
                        PointXY p = Plane(project, v.X, v.Y);
                        Assert.Equal(3320120 - 0.1 * (p.dEast - 500000), p.dNorth, 0);
                    }
                }
                Assert.True(contours.IsContourLineShown);
                Assert.Equal(0, ColouredPixels(contours));

                MapWindow.Field<CheckBox>(project.Manager, "fillRegionCheckBox").Checked = true;
                MapWindow.Field<CheckBox>(project.Manager, "drawMarkCheckBox").Checked = true;
                Assert.True(contours.IsFillRegionShown && contours.IsMarkMessageShown);
                Assert.True(ColouredPixels(contours) > 100);
            }
        }
    

        [Fact]
        public void CapturesSaveTheMapBandAndTheDraggedArea()
        {
            using (ResultProject project = new ResultProject())
            {
                project.Write("c_line1", 12, 12, 3320000, 500000);
                project.Open(new Form());
                MapWindow.Field<TabControl>(project.Manager, "optionTabControl").SelectedIndex = 1;

                // The whole screen width, as high as the map (when the window opened) less 8 pixels.
                string band = project.Project.Folder.File("band.png");
                ResultProject.AnswerFileDialog(band);
                MapWindow.Field<Button>(project.Manager, "captureButton").PerformClick();
                using (Image image = Image.FromFile(band))
                    Assert.Equal(new Size(Screen.PrimaryScreen.Bounds.Width, MapWindow.Field<int>(project.Manager, "scrollOffset") - 8), image.Size);
                Assert.True(project.Manager.Visible);

                // A rectangle dragged on the map while the file manager steps aside.
                MapWindow.Field<Button>(project.Manager, "handSelectButton").PerformClick();
                Assert.False(project.Manager.Visible);
                string area = project.Project.Folder.File("area.png");
                int from = 100 | (100 << 16), to = 300 | (250 << 16);
                UiDriver.Send(project.Viewer, UiDriver.WM_LBUTTONDOWN, UiDriver.MK_LBUTTON, from);
                UiDriver.Send(project.Viewer, UiDriver.WM_MOUSEMOVE, UiDriver.MK_LBUTTON, to);
                ResultProject.AnswerFileDialog(area);
                UiDriver.Send(project.Viewer, UiDriver.WM_LBUTTONUP, 0, to);
                using (Image image = Image.FromFile(area))
                    Assert.Equal(new Size(200 - 6, 150 - 22), image.Size);
                Assert.True(project.Manager.Visible);
                Assert.False(ResultFileManagerForm.isHandSelect || project.Viewer.IsHandSelect);
            }
        }

        /// <summary>A window that keeps the numbers of the messages it gets.</summary>
        private sealed class OwnerWindow : Form
        {
            public readonly global::System.Collections.Generic.List<int> Messages = new global::System.Collections.Generic.List<int>();

            protected override void WndProc(ref Message m)
            {
                Messages.Add(m.Msg);
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void ClosingTheResultWindowTellsItsOwner()
        {
            using (ResultProject project = new ResultProject())
            {
                OwnerWindow owner = new OwnerWindow();
                project.Open(owner);
                Assert.DoesNotContain(1824, owner.Messages);
                project.Container.Close();
                Assert.Contains(1824, owner.Messages);
                Assert.True(project.Form.IsDisposed);
                Assert.True(project.Manager.IsDisposed);
            }
        }
}
}
