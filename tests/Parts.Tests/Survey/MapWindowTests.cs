using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Collector;
using DeviceDriver.GpsDriver;
using HCollector.DataSturct;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using Survey.Controls;
using SurveyLib;
using Xunit;

namespace Parts.Tests.Survey
{
    public class MapWindowTests
    {
        private static readonly DateTime T0 = new DateTime(2024, 5, 1, 8, 0, 0);

        private static void Click(Control control, Point p) { UiDriver.Click(control, p.X, p.Y); }
        private static void DoubleClick(Control control, Point p) { UiDriver.DoubleClick(control, p.X, p.Y); }

        private static MarkForm OpenMarkWindow(MapWindow map)
        {
            map.MarksButton.PerformClick();
            MarkForm marks = Assert.IsType<MarkForm>(map.ToolWindow);
            // The window hands over its style once the map window has hooked it up.
            Application.DoEvents();
            return marks;
        }

        [Fact]
        public void MarksAddedThroughTheMarkWindowAreSavedWithTheProject()
        {
            using (SurveyProject project = new SurveyProject())
            using (MapWindow map = MapWindow.Open())
            {
                MarkForm marks = OpenMarkWindow(map);
                MapWindow.Field<Button>(marks, "button1").PerformClick();
                Assert.Equal(Operation.MarkPoint, map.Viewer.Operation);
                Click(map.Viewer, map.At(30.005, 120.004));

                MapWindow.Field<TabControl>(marks, "tabControl").SelectedIndex = 1;
                MapWindow.Field<RadioButton>(marks, "lineTypeRadioButton1").Checked = true;
                Click(map.Viewer, map.At(30.006, 120.004));
                Click(map.Viewer, map.At(30.006, 120.005));
                DoubleClick(map.Viewer, map.At(30.007, 120.005));

                MapWindow.Field<TabControl>(marks, "tabControl").SelectedIndex = 2;
                Click(map.Viewer, map.At(30.003, 120.004));
                Click(map.Viewer, map.At(30.003, 120.005));
                Click(map.Viewer, map.At(30.004, 120.005));
                DoubleClick(map.Viewer, map.At(30.004, 120.004));

                // Leaving the adding hands the drawn marks to the mark layer, which saves them with the project.
                MapWindow.Field<Button>(marks, "button2").PerformClick();
                Assert.Equal(Operation.Edit, map.Viewer.Operation);

                MarkManager saved = new MarkManager();
                saved.Load();
                Assert.Equal(3, saved.Marks.Length);
                MarkPoint point = Assert.IsType<MarkPoint>(saved.Marks[0]);
                Assert.Equal(30.005, point.Position.dNorth, 4);
                Assert.Equal(120.004, point.Position.dEast, 4);
                Assert.Equal(90u, point.MarkType);
                Assert.Equal(1.0, point.Scale);
                MarkLine line = Assert.IsType<MarkLine>(saved.Marks[1]);
                Assert.Equal(MarkLineShape.PolyLine, line.ShapeType);
                Assert.Equal(3, line.PointsCount);
                MarkArea area = Assert.IsType<MarkArea>(saved.Marks[2]);
                Assert.Equal(MarkAreaShape.Polygon, area.ShapeType);
                Assert.Equal(4, area.PointsCount);
                Assert.Equal(MarkAreaStyle.Patten, area.AreaStyle);

                // The delete button: a click on a mark deletes it, and the rest are saved.
                MapWindow.Field<Button>(marks, "button4").PerformClick();
                Assert.Equal(Operation.Delete, map.Viewer.Operation);
                Click(map.Viewer, map.At(30.005, 120.004));
                saved = new MarkManager();
                saved.Load();
                Assert.Equal(2, saved.Marks.Length);
                Assert.DoesNotContain(saved.Marks, m => m is MarkPoint);
            }
        }

        [Fact]
        public void AMarkPickedForEditingOpensItsToolWindowWhoseDeleteRemovesIt()
        {
            using (SurveyProject project = new SurveyProject())
            using (MapWindow map = MapWindow.Open())
            {
                MarkForm marks = OpenMarkWindow(map);
                MapWindow.Field<Button>(marks, "button1").PerformClick();
                Click(map.Viewer, map.At(30.005, 120.005));
                MapWindow.Field<Button>(marks, "button2").PerformClick();

                Click(map.Viewer, map.At(30.005, 120.005));
                MarkPointToolForm tool = MapWindow.OpenWindow<MarkPointToolForm>();
                Assert.NotNull(tool);
                // The mark window shows the picked mark and holds its buttons until the edit ends.
                Assert.False(MapWindow.Field<Panel>(marks, "buttonPanel").Enabled);
                Assert.Equal(0, MapWindow.Field<TabControl>(marks, "tabControl").SelectedIndex);

                LinkLabel delete = MapWindow.Field<LinkLabel>(tool, "lblDeletePoint");
                UiDriver.Click(delete, 5, 5);
                Assert.Empty(map.MarkLayer.MarkLayerData.Marks);
                Assert.True(tool.IsDisposed);
            }
        }

        [Fact]
        public void TheRulerKeepsTheClickedPointsAndMeasuresBetweenThem()
        {
            using (SurveyProject project = new SurveyProject())
            using (MapWindow map = MapWindow.Open())
            {
                map.RulerButton.PerformClick();
                Assert.Equal(Operation.MeasureDistance, map.Viewer.Operation);
                Click(map.Viewer, map.At(30.004, 120.004));
                Click(map.Viewer, map.At(30.006, 120.006));
                ChartLayer layer = MapWindow.Field<ChartLayer>(map, "measureLayer");
                List<PointXY> line = ((List<List<PointXY>>)layer.Tag)[0];
                Assert.Equal(2, line.Count);
                // About 286 m between the two clicks (0.002° north, 0.002° east at 30°N).
                double expected = Math.Sqrt(Math.Pow(0.002 * 110850, 2) + Math.Pow(0.002 * 96490, 2));
                Assert.InRange(map.Measure(line[0], line[1]), expected * 0.99, expected * 1.01);

                // A double click ends the line; the next click starts another one.
                DoubleClick(map.Viewer, map.At(30.006, 120.006));
                Assert.Equal(2, ((List<List<PointXY>>)layer.Tag).Count);
                map.PanButton.PerformClick();
                Assert.Null(MapWindow.Field<ChartLayer>(map, "measureLayer"));
            }
        }

        private static GpsDataEx Fix(DateTime time, double b, double l, QUADATIA.GpsPositionType type)
        {
            GpsDataEx data = new GpsDataEx();
            data.Time.Data = time;
            data.Position.Data.Blh84.B = b * Math.PI / 180;
            data.Position.Data.Blh84.L = l * Math.PI / 180;
            data.Position.Data.PositionType = type;
            return data;
        }

        [Fact]
        public void TheSecondAntennaGivesTheHeadingWhenBothFixesShareTheirSecond()
        {
            using (SurveyProject project = new SurveyProject())
            using (MapWindow map = MapWindow.Open())
            {
                HiMaxSys.CurrentDisplayConfig.TimeZone = 0;
                map.LastPosition = new GPSInfo { Time = T0, Latitude = 30.0, Longitude = 120.0, Quality = GPSInfo.GPSQuality.RtkFixed };

                // The heading antenna 20 m north of the position antenna, then east of it.
                map.SecondAntenna(Fix(T0.AddMilliseconds(200), 30.00018, 120.0, QUADATIA.GpsPositionType.Fixed));
                Assert.Equal(0.0, map.Survey.Heading.Heading, 2);
                Assert.Equal(T0.AddMilliseconds(200), map.Survey.Heading.Time);
                map.SecondAntenna(Fix(T0.AddMilliseconds(600), 30.0, 120.0002, QUADATIA.GpsPositionType.Fixed));
                Assert.Equal(90.0, map.Survey.Heading.Heading, 1);

                // A fix of another second, or one without a solution, gives no heading.
                int count = map.Survey.HeadingInfoBuffer.Length;
                map.SecondAntenna(Fix(T0.AddSeconds(1), 30.00018, 120.0, QUADATIA.GpsPositionType.Fixed));
                map.SecondAntenna(Fix(T0.AddMilliseconds(800), 30.00018, 120.0, QUADATIA.GpsPositionType.NoSolution));
                Assert.Equal(count, map.Survey.HeadingInfoBuffer.Length);
            }
        }

        [Fact]
        public void CompassReadingsAreTimedFromTheLastPulsePerSecond()
        {
            using (SurveyProject project = new SurveyProject())
            using (MapWindow map = MapWindow.Open())
            {
                map.Compass(new CompassInfo { Heading = 45, HeadingValid = true, Time = T0, Flag = 5000, Quality = RPHInfo.RPHQuality.Common });
                Assert.Equal(T0, map.Survey.Heading.Time);

                map.Survey.PPS = new PPSInfo { Time = T0.AddSeconds(10), Flag = 10000, Valid = true };
                CompassInfo compass = new CompassInfo { Heading = 46, HeadingValid = true, Time = T0, Flag = 10350, Roll = 1, Quality = RPHInfo.RPHQuality.Common };
                map.Compass(compass);
                Assert.Equal(T0.AddSeconds(10).AddMilliseconds(350), map.Survey.Heading.Time);
                Assert.Equal(46, map.Survey.Heading.Heading);
                // The attitude half of the reading takes the same time.
                Assert.Equal(T0.AddSeconds(10).AddMilliseconds(350), compass.Time);
            }
        }

        [Fact]
        public void TheChartWindowListsTheChartsAndItsDisplaySettingsReachTheChart()
        {
            using (SurveyProject project = new SurveyProject())
            using (MapWindow map = MapWindow.Open())
            {
                map.MapsButton.PerformClick();
                ChartMapsForm charts = Assert.IsType<ChartMapsForm>(map.ToolWindow);
                Application.DoEvents();
                global::ChartENC.ChartListForm list = Assert.IsType<global::ChartENC.ChartListForm>(MapWindow.Field<Form>(charts, "childForm"));
                Assert.True(list.ShowPositionButton);

                MapWindow.Field<TabControl>(charts, "mapsTabControl").SelectedIndex = 1;
                Application.DoEvents();
                MapSettingForm settings = Assert.IsType<MapSettingForm>(MapWindow.Field<Form>(charts, "childForm"));
                Assert.True(list.IsDisposed);
                MapWindow.Field<ComboBox>(settings, "comboBox_mapcolor").SelectedIndex = 2;
                Assert.Equal(ColorMode.night, map.Chart.ColorDisplayMode);

                // The button closes the window it opened.
                map.MapsButton.PerformClick();
                Assert.Null(map.ToolWindow);
            }
        }
    }
}
