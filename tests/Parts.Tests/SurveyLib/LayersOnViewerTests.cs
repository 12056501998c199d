using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Collector;
using ControlLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Parts.Tests.UIComponents;
using SCollector.FunctionClass;
using SingleSurveyLib;
using SurveyLib;
using Xunit;

namespace Parts.Tests.SurveyLib
{
    public class LayersOnViewerTests
    {
        [Fact]
        public void PlanLineMapGridMarkAndShipLayersDrawOnTheViewer()
        {
            DisplayConfig oldDisplay = HiMaxSys.CurrentDisplayConfig;
            HiMaxSys.CurrentDisplayConfig = new SingleDisplayConfig();
            using (SurveyProject project = new SurveyProject())
            {
                // The viewer as Survey's form builds it.
                LayerViewer viewer = new LayerViewer();
                viewer.Operation = Operation.Selection;
                viewer.Layers = new ChartLayer[0];
                viewer.Name = "chartLayersViewer";
                viewer.Dock = DockStyle.Fill;
                Form form = UiDriver.Host(viewer, 400, 300);
                try
                {
                    PLManager plans = new PLManager();
                    CommonBaseLine plan = new CommonBaseLine();
                    plan.AddBasePoints(new[] { new PointXY(30.0045, 120.0045), new PointXY(30.0055, 120.0055) });
                    plan.ReCompute();
                    plan.Selected = true;
                    plans.Add(plan);
                    PLineLayer planLayer = new PLineLayer(viewer.MemoryGraph, viewer.CoordinateLayer, plans, 5);

                    MarkManager marks = new MarkManager();
                    marks.AddNewMark(new MarkPoint { Position = new PointXY(30.005, 120.0045), MarkType = 3, Scale = 1, Message = "A" });
                    MarkLayer markLayer = new MarkLayer(viewer.Handle, viewer.CoordinateLayer, marks, 4);

                    string folder = project.Folder.File("ShowingInfo");
                    Directory.CreateDirectory(folder);
                    double x = 0, y = 0;
                    HiMaxSys.CurrentCoord.BLtoxy(30.005, 120.0055, ref x, ref y);
                    ProjectMapFile.WriteDepFile(Path.Combine(folder, "a.DEP"), new[] { new PointNED { Code = 1, X = x, Y = y, Depth = 4.2 } });
                    project.Task.MapParam.FilesName = new[] { "a.DEP" };
                    ProMapManager map = new ProMapManager();
                    Assert.True(map.LoadData());
                    ProMapLayer mapLayer = new ProMapLayer(viewer.Handle, viewer.CoordinateLayer, map, 1);

                    GridLayer gridLayer = new GridLayer(viewer.Handle, viewer.CoordinateLayer, 6);

                    ShipLayer shipLayer = new ShipLayer(viewer.DataProcessHandle, viewer.CoordinateLayer, 3);
                    shipLayer.ResetBoat(new NormalBoat { Length = 30, Width = 8 }, project.Task.DevicePositionParam);
                    Assert.True(shipLayer.LoadBoatShape(HiMaxSys.DefaultShipFile));
                    shipLayer.AntennaPos = new PointXY(30.005, 120.005);
                    shipLayer.Heading = 45;

                    foreach (ChartLayer layer in new ChartLayer[] { mapLayer, shipLayer, markLayer, planLayer, gridLayer })
                        viewer.AddLayer(layer);
                    viewer.FlyTo(30.005, 120.005, 2000);
                    viewer.Refresh();

                    foreach (ChartLayer layer in new ChartLayer[] { mapLayer, shipLayer, markLayer, planLayer, gridLayer })
                        Assert.False(layer.IsNull, layer.GetType().Name);
                    Assert.True(plan.IsOnScreen);
                    // Looking for a plan line about a point tests each plan line, whatever the number of containers.
                    Line near = null;
                    planLayer.OnLine(new PointXY(30.005, 120.005), 10, ref near);

                    // The selected plan line's first base point gets its marker on the screen.
                    Point first = viewer.CoordinateLayer.CoordToScreen(plan.BaseLines[0]);
                    using (Bitmap screen = new Bitmap(viewer.Width, viewer.Height))
                    {
                        viewer.DrawToBitmap(screen, new Rectangle(0, 0, viewer.Width, viewer.Height));
                        Assert.Equal(Color.WhiteSmoke.ToArgb(), screen.GetPixel(first.X + 2, first.Y + 2).ToArgb());
                    }

                    // Catching the plan line nearest a point selects that line and no farther one.
                    CommonBaseLine farther = new CommonBaseLine();
                    farther.AddBasePoints(new[] { new PointXY(30.0052, 120.0045), new PointXY(30.0052, 120.0055) });
                    farther.ReCompute();
                    plans.Add(farther);
                    Line caught = null;
                    Assert.True(planLayer.CatchLine(new PointXY(30.005, 120.005), 50, ref caught));
                    Assert.Same(plan[0], caught);
                    Assert.True(caught.Selected);
                    Assert.False(farther[0].Selected);
                }
                finally
                {
                    form.Close();
                    form.Dispose();
                    HiMaxSys.CurrentDisplayConfig = oldDisplay;
                }
            }
        }
    }
}
