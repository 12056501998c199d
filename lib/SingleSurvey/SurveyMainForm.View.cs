using System;
using System.Drawing;
using Collector;
using ControlLib;
using HCollector.FunctionClass;
using SingleSurveyLib;

namespace SingleSurvey
{
    /// <summary>
    /// The view helpers UpdateBoatPos (SurveyMainForm.BoatPosition.cs) calls: the ship layer's position and heading,
    /// the chart view's size, centre, scale and rotation, and plane geometry.
    /// </summary>
    public partial class SurveyMainForm
    {
        private static void SetShipPosition(ShipLayer layer, PointXY pos) { layer.AntennaPos = pos; }
        private static void SetShipHeading(ShipLayer layer, double heading) { layer.Heading = heading; }
        private static Size GetViewerSize(LayerViewer viewer) { return viewer.MapSize; }
        private static CoordinateLayer GetViewTransform(LayerViewer viewer) { return viewer.CoordinateLayer; }
        private static Point WorldToScreen(CoordinateLayer transform, PointXY pos) { return transform.CoordToScreen(pos); }
        private static Point GetViewCenter(LayerViewer viewer) { return viewer.CenterDevicePoint; }
        private static double GetViewScale(CoordinateLayer transform) { return transform.CurrentScale; }
        private static void ResetView(LayerViewer viewer) { viewer.ChangeAzimuth(0, viewer.CenterDevicePoint); }
        private static void SetViewPosition(LayerViewer viewer, double b, double l, double scale, double angle) { viewer.SetView(b, l, scale, angle); }
        private static void MoveView(LayerViewer viewer, Point from, Point to) { viewer.PanByDevicePoint(from, to); }
        private static void RefreshView(LayerViewer viewer) { viewer.RefreshMap(); }
        private static void RedrawView(LayerViewer viewer) { viewer.InvalidateMap(); }
        private static void RotateView(LayerViewer viewer, double angle, Point center) { viewer.ChangeAzimuth(angle, center); }
        private static void UpdateLayer(ChartLayer layer) { layer.Invalidate(); }
        private static void UpdatePlanLines(SurveyLineLayer layer) { layer.DrawBufferRecords(); }
        private static PointXY ConvertToPlane(CoordConvert convert, double b, double l) { return convert.BLtoxy(b, l); }
        private static double RadianToDegree(double angle) { return angle / Math.PI * 180.0; }

        /// <summary>Distance of the point (x, y) from the segment (x1, y1)-(x2, y2).</summary>
        private static double PointToLineDistance(double x, double y, double x1, double y1, double x2, double y2)
        {
            return FunctionOfLine.msDistancePointToSegment(x, y, x1, y1, x2, y2);
        }

        /// <summary>Azimuth in degrees, clockwise from north, from the first position to the second.</summary>
        private double GetAzimuth(double b1, double l1, double b2, double l2) { return Azimuth(b1, l1, b2, l2); }

        /// <summary>Distance in metres between two positions.</summary>
        private double GetDistance(double b1, double l1, double b2, double l2) { return Distance(b1, l1, b2, l2); }
        private double CalculateDistance(double b1, double l1, double b2, double l2) { return Distance(b1, l1, b2, l2); }
        private static double CalculateDistance(double x, double y, double x1, double y1, double x2, double y2) { return PointToLineDistance(x, y, x1, y1, x2, y2); }

        /// <summary>The line list's "go to": the chart fits the chosen line's extent, as DataProcess's chart window does.</summary>
        private void SurveyFilesFrm_GotoSurveyLineChanged(AreaRect rect) { chartLayersViewer.ZoomView(rect); }
    }
}
