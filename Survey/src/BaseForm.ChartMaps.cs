using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        private void InitChartMapParams()
        {
            // The display settings start with the world map turned off, and the change handler is
            // attached only after these starting values are applied.
            chartMapParams = new Mariner.ParamGather(false);
            Collector.MapParams mapParams = nEfhENSnHmRc3OYTHa(chartMapParams);
            mapParams.ShowWorldMap = false;
            ehp5p4gvdQhGcb8AHB(chartMapParams, mapParams);
            PrWNKQqMj2a12p0r71(chartMapParams);
            taX6qxu2b4WZPWHl0q(chartMapParams, new Mariner.ParamGather.UpdateParamsHandler(chartMapParams_ApplyUpdataParams));
        }

        private void GoToUserPosition_Click(object sender, EventArgs e)
        {
            UW7pyRCU2jteJjyEHI(chartLayersViewer, Collector.Operation.goToUserPosition);
        }

        protected void mapManager_ViewToChangedEvent(Collector.PointXY pos, int scale)
        {
            // The scale is passed on doubled.
            Bsdky1L4JMGCNiYR2l(chartLayersViewer, pos.dNorth, pos.dEast, scale * 2);
        }

        private void ChartMapsButton_Click(object sender, EventArgs e)
        {
            // Pressing the button while the chart list window is open closes it, so the button
            // works as a toggle.
            if (currentToolForm != null && currentToolForm.GetType() == typeof(Survey.Controls.ChartMapsForm))
            {
                CloseCurrentToolForm();
                return;
            }
            // If the current tool window refuses to close, no new window is opened, so only one
            // tool window exists at a time.
            if (!CloseCurrentToolForm())
                return;
            currentToolForm = new Survey.Controls.ChartMapsForm(mapManager, chartMapParams);
            VTPrxfOaSYOB3O4iaj(currentToolForm, this);
            // The window is placed at the bottom left of the work area, shifted by the stored
            // offset. Its height is subtracted so that its bottom edge sits on the work area's
            // bottom.
            TUH60fiavqik82ZBay(currentToolForm, egaqHOId8NN76IAiL0(this, new Point(workArea.Left + currentToolFormOffset.X, workArea.Bottom - TZacqWsvpmFlkgI7Xg(currentToolForm) + currentToolFormOffset.Y)));
            C6bikno5k4LH1AZPCF(currentToolForm, currentToolFormWidth);
            YwH5RfyIRV3glewjb0(currentToolForm, new FormClosedEventHandler(currentToolForm_FormClosed));
            m85HM74bTVCLppjBMm(currentToolForm);
        }

        protected void mapManager_MapLibChangedEvent(Collector.MapInfo[] maps)
        {
            if ((object)chartViewerLayer == null)
                return;
            KJjvujZFr8Sim5e9JA(chartViewerLayer, maps);
            // The chart set is stored only after the null check above, so while no chart layer
            // exists the stored set is not updated.
            mapInfos = maps;
            // The chart layer stays visible while at least one chart is loaded or the world map is
            // on. It is hidden only when both are absent.
            if (mapInfos.Length != 0 || nEfhENSnHmRc3OYTHa(chartMapParams).ShowWorldMap)
            {
                M1njUcYZGVYFhHVtZ3(chartViewerLayer, true);
            }
            else
            {
                M1njUcYZGVYFhHVtZ3(chartViewerLayer, false);
            }
            EqCBSZcSCYfZREPXLi(chartLayersViewer);
        }

        protected void chartMapParams_ApplyUpdataParams()
        {
            // This is the same visibility rule as when the chart set changes, so changing the
            // settings never shows an empty layer. It reads the last stored chart set, so that set
            // must be assigned before settings are applied.
            if (mapInfos.Length != 0 || nEfhENSnHmRc3OYTHa(chartMapParams).ShowWorldMap)
            {
                M1njUcYZGVYFhHVtZ3(chartViewerLayer, true);
            }
            else
            {
                M1njUcYZGVYFhHVtZ3(chartViewerLayer, false);
            }
            l2mfJvWr3vJZUj4QPv(chartViewerLayer, nEfhENSnHmRc3OYTHa(chartMapParams).depthSetting.DeepContour);
            aojl9fz1k1NEEpZpvv(chartViewerLayer, nEfhENSnHmRc3OYTHa(chartMapParams).depthSetting.DeepTwoColor);
            i6l0GAtwP7CFMSZc4ZF(chartViewerLayer, nEfhENSnHmRc3OYTHa(chartMapParams).depthSetting.SafeWater);
            AD3VlQttRGxlDKhxdvX(chartViewerLayer, nEfhENSnHmRc3OYTHa(chartMapParams).LightShowInf);
            IjFBjjthkr27T8ZVIdx(chartViewerLayer, nEfhENSnHmRc3OYTHa(chartMapParams).ShallowFill);
            chartViewerLayer.ShownPrimitive = nEfhENSnHmRc3OYTHa(chartMapParams).ShowPrimitive;
            chartViewerLayer.Chartgroup = nEfhENSnHmRc3OYTHa(chartMapParams).chartGroup;
            GTWt5QtMOdLWpKPLDbj(chartViewerLayer, nEfhENSnHmRc3OYTHa(chartMapParams).SymbolStyle);
            Aw7FOltR9TCbb4RVxeu(chartViewerLayer, nEfhENSnHmRc3OYTHa(chartMapParams).ShowMode);
            WbfpjrtUisQuCIw3m94(chartViewerLayer, nEfhENSnHmRc3OYTHa(chartMapParams).MapColorMode);
            chartViewerLayer.TextDisplayParam = nEfhENSnHmRc3OYTHa(chartMapParams).textDisplay;
            chartViewerLayer.showDeepWaterWay = nEfhENSnHmRc3OYTHa(chartMapParams).ShowDeepWaterWay;
            chartViewerLayer.ShowWorldMap = nEfhENSnHmRc3OYTHa(chartMapParams).ShowWorldMap;
            // Every display setting is copied onto the layer before it is refreshed, so one
            // refresh shows all the changes together.
            rNjQqCtxHFlypCAaSsF(chartViewerLayer);
            EqCBSZcSCYfZREPXLi(chartLayersViewer);
        }

        private void FeatureSelected(object sender, EncViewer.FeatureQue feature)
        {
            if ((object)JLikd9Q67P == null)
                return;
            JLikd9Q67P.Tag = feature;
            rNjQqCtxHFlypCAaSsF(JLikd9Q67P);
            EqCBSZcSCYfZREPXLi(chartLayersViewer);
        }

        private void ClearHighlight(object sender, EventArgs e)
        {
            if ((object)JLikd9Q67P == null)
                return;
            dANxdQt5rA4c1uxNHHP(chartLayersViewer, JLikd9Q67P);
            z0AFontGq4ieLiymBHa(JLikd9Q67P);
            // The highlight layer is removed from the viewer and released, then cleared here so
            // that later selections and paints see no layer and return early.
            JLikd9Q67P = null;
            EqCBSZcSCYfZREPXLi(chartLayersViewer);
        }

        private void HighlightLayer_Paint(object sender, EventArgs e)
        {
            // Nothing is drawn until a feature has been selected and stored in the tag.
            if ((object)JLikd9Q67P.Tag == null)
                return;
            AGqHLutmb7y1TjuVEnN(JLikd9Q67P, false);
            EncViewer.FeatureQue feature = (EncViewer.FeatureQue)JLikd9Q67P.Tag;

            if (feature.Type == Collector.FeatureType.fPOINT)
            {
                // Points with code 129 hold 3D vertices, while other points hold 2D vertices. Only
                // the first vertex gives the marker position.
                if (feature.Code == 129)
                {
                    Collector.Vector3DPoint[] soundings = (Collector.Vector3DPoint[])feature.vectorPoints;
                    DrawPositionMarker(CyiPJAtBXX7Hve2jEcT(JLikd9Q67P), cakS4vt8cVdXPB8aKd6(VCjQ7Jpq27fJ1HFm7d(chartLayersViewer), new Collector.PointXY(soundings[0].B, soundings[0].L)));
                }
                else
                {
                    Collector.Vector2DPoint[] points = (Collector.Vector2DPoint[])feature.vectorPoints;
                    DrawPositionMarker(CyiPJAtBXX7Hve2jEcT(JLikd9Q67P), cakS4vt8cVdXPB8aKd6(VCjQ7Jpq27fJ1HFm7d(chartLayersViewer), new Collector.PointXY(points[0].B, points[0].L)));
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
                    ((Collector.CoordinateLayer)VCjQ7Jpq27fJ1HFm7d(chartLayersViewer)).CoordToScreen(vertex.B, vertex.L, ref screenPoint);
                    if (sUeVKetl3vCmuKHH62o(linePoints) <= 0)
                    {
                        linePoints.Add(screenPoint);
                    }
                    else
                    {
                        // The comparison is with the last kept point, not the previous vertex, so
                        // several short steps in a row add up until one passes the threshold.
                        Point lastPoint = linePoints[sUeVKetl3vCmuKHH62o(linePoints) - 1];
                        int dx = screenPoint.X - lastPoint.X;
                        int dy = screenPoint.Y - lastPoint.Y;
                        // Vertices closer than 4 pixels on both axes to the last kept point are
                        // dropped, so a zoomed-out line is not drawn through many coincident
                        // points. For example, a step of (3, 2) is skipped and a step of (4, 0) is
                        // kept.
                        if (dt2LqddPObAmPx3mIO(dx) > 3 || dt2LqddPObAmPx3mIO(dy) > 3)
                            linePoints.Add(screenPoint);
                    }
                }
                DrawPolylines(CyiPJAtBXX7Hve2jEcT(JLikd9Q67P), (Point[][])A3rGFatvyEV14uDg8OW(p4uHoktdUoPFFGPobly(linePoints), jMsqcEt0M8HOhLgRG8Y(chartLayersViewer)));
                dgEgBXtK5pCCUPBv7Kb(linePoints);
            }
            else if (feature.Type == Collector.FeatureType.fAREA)
            {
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
                        ((Collector.CoordinateLayer)VCjQ7Jpq27fJ1HFm7d(chartLayersViewer)).CoordToScreen(vertex.B, vertex.L, ref screenPoint);
                        if (sUeVKetl3vCmuKHH62o(ringPoints) <= 0)
                        {
                            ringPoints.Add(screenPoint);
                        }
                        else
                        {
                            Point lastPoint = ringPoints[sUeVKetl3vCmuKHH62o(ringPoints) - 1];
                            int dx = screenPoint.X - lastPoint.X;
                            int dy = screenPoint.Y - lastPoint.Y;
                            if (dt2LqddPObAmPx3mIO(dx) > 3 || dt2LqddPObAmPx3mIO(dy) > 3)
                                ringPoints.Add(screenPoint);
                        }
                    }
                    // Thinning happens before clipping, so the clip works on the reduced point
                    // list.
                    Point[] clippedRing = (Point[])p4uHoktdUoPFFGPobly(ringPoints);
                    Collector.AreaClip.ClipPolygon(ref clippedRing, jMsqcEt0M8HOhLgRG8Y(chartLayersViewer));
                    // Rings with three or fewer points after clipping are left out, so a ring that
                    // thins or clips down to a sliver is not filled or outlined.
                    if (clippedRing.Length > 3)
                        screenRings.Add(clippedRing);
                }

                List<Point> fillPoints = new List<Point>();
                List<Point> returnPoints = new List<Point>();
                for (int i = 0; i < DpJlCctrloAJPcBd60P(screenRings); i++)
                {
                    if (screenRings[i].Length == 0)
                        continue;
                    fillPoints.AddRange(screenRings[i]);
                    // Each ring's first point is put at the front of this list, so after all rings
                    // it holds the first points in reverse order. Appending it after the rings
                    // walks back through every ring start, joining all rings into one closed
                    // outline so one fill call covers the area.
                    returnPoints.Insert(0, screenRings[i][0]);
                }
                fillPoints.AddRange(returnPoints);
                FillHatchPolygon(CyiPJAtBXX7Hve2jEcT(JLikd9Q67P), (Point[])p4uHoktdUoPFFGPobly(fillPoints));
                DrawPolylines(CyiPJAtBXX7Hve2jEcT(JLikd9Q67P), (Point[][])RDo2FBtbQwqx6RxNNYE(HWrOVItVgdYesKvEpfx(screenRings), jMsqcEt0M8HOhLgRG8Y(chartLayersViewer)));
            }
        }

        /// <summary>
        /// Draws four L-shaped corner brackets, each 5 pixels long on a side, at plus and minus 10
        /// pixels around the centre, using a blue pen 1 pixel wide. The pen that was selected
        /// before is put back before the new pen is released.
        /// </summary>
        private void DrawPositionMarker(nint hdc, Point center)
        {
            int pen = WxVZkHtalGF1N440XTN(0, 1, quQMpLtN7fa2EfPtVe1(0, 0, 255));
            int oldPen = gZBTiNtXvridxMHxK7A(hdc, pen);

            fRuUZntDev4n1UcsDhi(hdc, center.X - 10, center.Y - 5);
            Yh3PejtnmA9jwFacbe3(hdc, center.X - 10, center.Y - 10);
            Yh3PejtnmA9jwFacbe3(hdc, center.X - 5, center.Y - 10);

            fRuUZntDev4n1UcsDhi(hdc, center.X + 10, center.Y - 5);
            Yh3PejtnmA9jwFacbe3(hdc, center.X + 10, center.Y - 10);
            Yh3PejtnmA9jwFacbe3(hdc, center.X + 5, center.Y - 10);

            fRuUZntDev4n1UcsDhi(hdc, center.X - 10, center.Y + 5);
            Yh3PejtnmA9jwFacbe3(hdc, center.X - 10, center.Y + 10);
            Yh3PejtnmA9jwFacbe3(hdc, center.X - 5, center.Y + 10);

            fRuUZntDev4n1UcsDhi(hdc, center.X + 10, center.Y + 5);
            Yh3PejtnmA9jwFacbe3(hdc, center.X + 10, center.Y + 10);
            Yh3PejtnmA9jwFacbe3(hdc, center.X + 5, center.Y + 10);

            gZBTiNtXvridxMHxK7A(hdc, oldPen);
            JXq966tAcxbbUFHFv4c(pen);
        }
    }
}
