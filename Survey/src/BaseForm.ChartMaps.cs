/*
 * Drives the chart-map part of the form. It builds the map parameter set, opens or toggles the
 * chart-maps tool form, and reloads charts when the map library changes. When parameters change it
 * pushes every setting onto chartViewerLayer and refreshes the viewer. For a selected feature it
 * paints a highlight overlay: FeatureSelected puts the feature in highlightLayer.Tag, and
 * HighlightLayer_Paint reads it back, converts B/L coordinates to screen pixels, drops crowded
 * vertices, clips to the viewer rectangle and draws. mapInfos is written by
 * mapManager_MapLibChangedEvent and read by chartMapParams_ApplyUpdataParams to decide the chart
 * layer's visibility.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// Builds the parameter set with the world map switched off, stores and applies it, and
        /// only then registers chartMapParams_ApplyUpdataParams, so later parameter changes reach
        /// the chart layer through that handler.
        /// </summary>
        private void InitChartMapParams()
        {
            chartMapParams = new Mariner.ParamGather(false);
            Collector.MapParams mapParams = GetMapParams(chartMapParams);
            mapParams.ShowWorldMap = false;
            SetMapParams(chartMapParams, mapParams);
            ApplyMapParams(chartMapParams);
            AddApplyParamsHandler(chartMapParams, new Mariner.ParamGather.UpdateParamsHandler(chartMapParams_ApplyUpdataParams));
        }

        private void GoToUserPosition_Click(object sender, EventArgs e)
        {
            // Only switches the viewer into the goToUserPosition operation; the movement itself is
            // left to the viewer.
            SetViewerOperation(chartLayersViewer, Collector.Operation.goToUserPosition);
        }

        protected void mapManager_ViewToChangedEvent(Collector.PointXY pos, int scale)
        {
            // Passes north before east and doubles the requested scale, so a scale of 5000 flies
            // the viewer to 10000.
            ViewerFlyTo(chartLayersViewer, pos.dNorth, pos.dEast, scale * 2);
        }

        private void ChartMapsButton_Click(object sender, EventArgs e)
        {
            // Acts as a toggle: clicking while a ChartMapsForm is already the current tool form
            // just closes it.
            if (currentToolForm != null && currentToolForm.GetType() == typeof(Survey.Controls.ChartMapsForm))
            {
                CloseCurrentToolForm();
                return;
            }
            // Any other open tool form is closed first, and if CloseCurrentToolForm returns false
            // no new form is opened.
            if (!CloseCurrentToolForm())
                return;
            currentToolForm = new Survey.Controls.ChartMapsForm(mapManager, chartMapParams);
            SetFormOwner(currentToolForm, this);
            // Anchors the form's bottom-left corner to the work area, shifted by the offset; with
            // workArea.Bottom 600, form height 200 and offset Y -10, the top lands at 390 before
            // the conversion to screen coordinates.
            SetFormLocation(currentToolForm, ControlToScreen(this, new Point(workArea.Left + currentToolFormOffset.X, workArea.Bottom - GetFormHeight(currentToolForm) + currentToolFormOffset.Y)));
            SetFormWidth(currentToolForm, currentToolFormWidth);
            // Registers currentToolForm_FormClosed to run when this tool form closes.
            AddFormClosedHandler(currentToolForm, new FormClosedEventHandler(currentToolForm_FormClosed));
            ShowForm(currentToolForm);
        }

        protected void mapManager_MapLibChangedEvent(Collector.MapInfo[] maps)
        {
            // Before the chart layer exists the event is ignored, and mapInfos keeps its previous
            // value.
            if ((object)chartViewerLayer == null)
                return;
            ViewerLoadChart(chartViewerLayer, maps);
            mapInfos = maps;
            // The layer stays visible while at least one chart is loaded or the world map is
            // enabled; it is hidden only when both are absent.
            if (mapInfos.Length != 0 || GetMapParams(chartMapParams).ShowWorldMap)
            {
                SetLayerVisible(chartViewerLayer, true);
            }
            else
            {
                SetLayerVisible(chartViewerLayer, false);
            }
            RefreshViewer(chartLayersViewer);
        }

        /// <summary>
        /// Reapplies every map setting to the chart layer, using the chart list last stored by
        /// mapManager_MapLibChangedEvent for the same visibility rule.
        /// </summary>
        protected void chartMapParams_ApplyUpdataParams()
        {
            if (mapInfos.Length != 0 || GetMapParams(chartMapParams).ShowWorldMap)
            {
                SetLayerVisible(chartViewerLayer, true);
            }
            else
            {
                SetLayerVisible(chartViewerLayer, false);
            }
            SetDeepContour(chartViewerLayer, GetMapParams(chartMapParams).depthSetting.DeepContour);
            SetTwoShades(chartViewerLayer, GetMapParams(chartMapParams).depthSetting.DeepTwoColor);
            SetSafeDepth(chartViewerLayer, GetMapParams(chartMapParams).depthSetting.SafeWater);
            SetLightsViewer(chartViewerLayer, GetMapParams(chartMapParams).LightShowInf);
            SetShallowPattern(chartViewerLayer, GetMapParams(chartMapParams).ShallowFill);
            chartViewerLayer.ShownPrimitive = GetMapParams(chartMapParams).ShowPrimitive;
            chartViewerLayer.Chartgroup = GetMapParams(chartMapParams).chartGroup;
            SetChartShowStyle(chartViewerLayer, GetMapParams(chartMapParams).SymbolStyle);
            SetChartShowStandard(chartViewerLayer, GetMapParams(chartMapParams).ShowMode);
            SetColorDisplayMode(chartViewerLayer, GetMapParams(chartMapParams).MapColorMode);
            chartViewerLayer.TextDisplayParam = GetMapParams(chartMapParams).textDisplay;
            chartViewerLayer.showDeepWaterWay = GetMapParams(chartMapParams).ShowDeepWaterWay;
            chartViewerLayer.ShowWorldMap = GetMapParams(chartMapParams).ShowWorldMap;
            // The layer is redrawn before the viewer refresh so the viewer composes the new
            // settings.
            RefreshLayer(chartViewerLayer);
            RefreshViewer(chartLayersViewer);
        }

        private void FeatureSelected(object sender, EncViewer.FeatureQue feature)
        {
            // Selections are ignored while no highlight layer exists.
            if ((object)highlightLayer == null)
                return;
            highlightLayer.Tag = feature;
            RefreshLayer(highlightLayer);
            RefreshViewer(chartLayersViewer);
        }

        private void ClearHighlight(object sender, EventArgs e)
        {
            if ((object)highlightLayer == null)
                return;
            // The layer is removed from the viewer before it is disposed, and the field is nulled
            // so FeatureSelected and ClearHighlight return early afterwards.
            ViewerDeleteLayer(chartLayersViewer, highlightLayer);
            DisposeLayer(highlightLayer);
            highlightLayer = null;
            RefreshViewer(chartLayersViewer);
        }

        private void HighlightLayer_Paint(object sender, EventArgs e)
        {
            if ((object)highlightLayer.Tag == null)
                return;
            // Clears the layer first so an earlier highlight does not remain under the new one.
            ClearLayer(highlightLayer, false);
            EncViewer.FeatureQue feature = (EncViewer.FeatureQue)highlightLayer.Tag;

            if (feature.Type == Collector.FeatureType.fPOINT)
            {
                // Features with code 129 carry 3D sounding points and the others carry 2D points;
                // only the first point gets a marker.
                if (feature.Code == 129)
                {
                    Collector.Vector3DPoint[] soundings = (Collector.Vector3DPoint[])feature.vectorPoints;
                    DrawPositionMarker(GetLayerHdc(highlightLayer), LayerCoordToScreen(GetViewerCoordinateLayer(chartLayersViewer), new Collector.PointXY(soundings[0].B, soundings[0].L)));
                }
                else
                {
                    Collector.Vector2DPoint[] points = (Collector.Vector2DPoint[])feature.vectorPoints;
                    DrawPositionMarker(GetLayerHdc(highlightLayer), LayerCoordToScreen(GetViewerCoordinateLayer(chartLayersViewer), new Collector.PointXY(points[0].B, points[0].L)));
                }
            }
            else if (feature.Type == Collector.FeatureType.fLINE)
            {
                List<Point> linePoints = new List<Point>();
                Collector.Vector2DPoint[] vertices = (Collector.Vector2DPoint[])feature.vectorPoints;
                for (int i = 0; i < vertices.Length; i++)
                {
                    Collector.Vector2DPoint vertex = vertices[i];
                    Point screenPoint = default(Point);
                    ((Collector.CoordinateLayer)GetViewerCoordinateLayer(chartLayersViewer)).CoordToScreen(vertex.B, vertex.L, ref screenPoint);
                    // A vertex is kept only if it moves more than 3 pixels on either axis from the
                    // last kept one. After (100,100), (102,103) is dropped and (104,100) is kept.
                    // The first vertex is always kept.
                    if (GetPointCount(linePoints) <= 0)
                    {
                        linePoints.Add(screenPoint);
                    }
                    else
                    {
                        Point lastPoint = linePoints[GetPointCount(linePoints) - 1];
                        int dx = screenPoint.X - lastPoint.X;
                        int dy = screenPoint.Y - lastPoint.Y;
                        if (IntAbs(dx) > 3 || IntAbs(dy) > 3)
                            linePoints.Add(screenPoint);
                    }
                }
                // The thinned line is clipped to the viewer's pixel rectangle before drawing.
                DrawPolylines(GetLayerHdc(highlightLayer), (Point[][])ClipPolylineToRect(PointsToArray(linePoints), GetPixRectangle(chartLayersViewer)));
                ClearPointList(linePoints);
            }
            else if (feature.Type == Collector.FeatureType.fAREA)
            {
                // Each ring is thinned the same way as a line, then clipped as a polygon.
                Collector.Vector2DPoint[][] rings = (Collector.Vector2DPoint[][])feature.vectorPoints;
                List<Point[]> screenRings = new List<Point[]>();
                for (int ringIndex = 0; ringIndex < rings.Length; ringIndex++)
                {
                    List<Point> ringPoints = new List<Point>();
                    Collector.Vector2DPoint[] ring = rings[ringIndex];
                    for (int i = 0; i < ring.Length; i++)
                    {
                        Collector.Vector2DPoint vertex = ring[i];
                        Point screenPoint = default(Point);
                        ((Collector.CoordinateLayer)GetViewerCoordinateLayer(chartLayersViewer)).CoordToScreen(vertex.B, vertex.L, ref screenPoint);
                        if (GetPointCount(ringPoints) <= 0)
                        {
                            ringPoints.Add(screenPoint);
                        }
                        else
                        {
                            Point lastPoint = ringPoints[GetPointCount(ringPoints) - 1];
                            int dx = screenPoint.X - lastPoint.X;
                            int dy = screenPoint.Y - lastPoint.Y;
                            if (IntAbs(dx) > 3 || IntAbs(dy) > 3)
                                ringPoints.Add(screenPoint);
                        }
                    }
                    Point[] clippedRing = (Point[])PointsToArray(ringPoints);
                    Collector.AreaClip.ClipPolygon(ref clippedRing, GetPixRectangle(chartLayersViewer));
                    // Rings left with three or fewer points after clipping are dropped.
                    if (clippedRing.Length > 3)
                        screenRings.Add(clippedRing);
                }

                // Chains all rings into one fill path and then appends each ring's first point in
                // reverse ring order, so rings A, B, C give A…, B…, C…, C0, B0, A0 and the path
                // walks back through every ring start to A's start.
                List<Point> fillPoints = new List<Point>();
                List<Point> returnPoints = new List<Point>();
                for (int i = 0; i < GetRingCount(screenRings); i++)
                {
                    if (screenRings[i].Length == 0)
                        continue;
                    fillPoints.AddRange(screenRings[i]);
                    returnPoints.Insert(0, screenRings[i][0]);
                }
                fillPoints.AddRange(returnPoints);
                FillHatchPolygon(GetLayerHdc(highlightLayer), (Point[])PointsToArray(fillPoints));
                // Ring outlines are drawn over the hatch fill as separate clipped polylines.
                DrawPolylines(GetLayerHdc(highlightLayer), (Point[][])ClipRingsToRect(RingListToArray(screenRings), GetPixRectangle(chartLayersViewer)));
            }
        }

        /// <summary>
        /// Draws four L-shaped corner brackets on a 20×20 square around center, each arm 5 pixels
        /// long. For center (50,50) the top-left bracket runs (40,45) to (40,40) to (45,40).
        /// </summary>
        private void DrawPositionMarker(nint hdc, Point center)
        {
            int pen = GdiCreatePen(0, 1, GdiRgb(0, 0, 255));
            // Keeps the previously selected pen so it can be put back in the device context before
            // the created pen is deleted at the end.
            int oldPen = GdiSelectObject(hdc, pen);

            GdiMoveTo(hdc, center.X - 10, center.Y - 5);
            GdiLineTo(hdc, center.X - 10, center.Y - 10);
            GdiLineTo(hdc, center.X - 5, center.Y - 10);

            GdiMoveTo(hdc, center.X + 10, center.Y - 5);
            GdiLineTo(hdc, center.X + 10, center.Y - 10);
            GdiLineTo(hdc, center.X + 5, center.Y - 10);

            GdiMoveTo(hdc, center.X - 10, center.Y + 5);
            GdiLineTo(hdc, center.X - 10, center.Y + 10);
            GdiLineTo(hdc, center.X - 5, center.Y + 10);

            GdiMoveTo(hdc, center.X + 10, center.Y + 5);
            GdiLineTo(hdc, center.X + 10, center.Y + 10);
            GdiLineTo(hdc, center.X + 5, center.Y + 10);

            GdiSelectObject(hdc, oldPen);
            GdiDeleteObject(pen);
        }
    }
}
