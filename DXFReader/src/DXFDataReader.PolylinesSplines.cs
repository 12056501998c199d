/*
 * Turns a stream of DXF code/value pairs into DXFPolyline and DXFSpline objects and appends them
 * to the shared polylines and splines lists. Both methods use the shared currentPair field and
 * test its value before reading the next pair, so the caller must leave currentPair on the pair
 * just before the entity body. Each method leaves currentPair on the last pair it consumed. Codes
 * are matched against strings from LookupString, and properties are set through Set/Get helpers.
 * An entity is added only when its finishing code is reached; every other exit drops it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DXFReader
{
    public partial class DXFDataReader // reads the DXF data into objects 
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParsePolylines()
        {
            DXFPolyline vPolyline = new DXFPolyline();
            string vColor = "";
            float vWidth = 0.1f;
            List<DXFVertex> vVertexList;
            DXFVertex vDXFVertex;
            string vCode;
            string vVertexCode;

            // The test runs on the pair read in the previous pass, or on the pair the caller left.
            // Leaving the loop this way returns without adding the polyline.
            while (StringNotEquals(currentPair[1], LookupString(138)) && StringNotEquals(currentPair[1], LookupString(864)))
            {
                currentPair = ReadCodeValuePair();
                vCode = currentPair[0];

                if (StringEquals(vCode, LookupString(180)))
                {
                    vColor = currentPair[1];
                }
                else if (StringEquals(vCode, LookupString(188)))
                {
                    SetLayerLineType(vPolyline, currentPair[1]);
                }
                else if (StringEquals(vCode, LookupString(174)))
                {
                    // The list is created fresh here, so only vertices from this vertex section
                    // reach the polyline.
                    vVertexList = new List<DXFVertex>();
                    vDXFVertex = new DXFVertex();
                    if (StringEquals(currentPair[1], LookupString(848)))
                    {
                        // The inner loop reads again before inspecting anything, so the pair read
                        // here is never examined.
                        currentPair = ReadCodeValuePair();
                        while (StringNotEquals(currentPair[1], LookupString(864)))
                        {
                            currentPair = ReadCodeValuePair();
                            vVertexCode = currentPair[0];
                            // X, Y and the widths build up on the pending vertex, and only the
                            // LookupString(466) code commits it to the list. That pair must
                            // therefore come after the vertex's other values, and any values read
                            // after the last commit are discarded.
                            if (StringEquals(vVertexCode, LookupString(450)))
                            {
                                vDXFVertex.X = ParseDouble(currentPair[1]);
                            }
                            else if (StringEquals(vVertexCode, LookupString(458)))
                            {
                                vDXFVertex.Y = ParseDouble(currentPair[1]);
                            }
                            else if (StringEquals(vVertexCode, LookupString(466)))
                            {
                                // Every committed vertex gets VertexType 8, whatever the file
                                // says.
                                vDXFVertex.VertexType = 8;
                                vDXFVertex.H = ParseDouble(currentPair[1]);
                                vVertexList.Add(vDXFVertex);
                                // A new object is needed here because the committed vertex is
                                // still held by the list, and writing to it again would change
                                // that vertex.
                                vDXFVertex = new DXFVertex();
                            }
                            else if (StringEquals(vVertexCode, LookupString(554)))
                            {
                                vDXFVertex.StartWidth = ParseDouble(currentPair[1]);
                            }
                            else if (StringEquals(vVertexCode, LookupString(474)))
                            {
                                vDXFVertex.EndWidth = ParseDouble(currentPair[1]);
                            }
                        }
                        // The colour is resolved only once the vertex section has ended. A colour
                        // pair counts only if it came before the section, and ResolveColor also
                        // receives the layer name.
                        SetLayerColor(vPolyline, ResolveColor(vColor, (string)GetLayerName(vPolyline)));
                        SetPolylineVertices(vPolyline, ListVerticesToArray(vVertexList));
                        polylines.Add(vPolyline);
                        return;
                    }
                }
                else if (StringEquals(vCode, LookupString(444)))
                {
                    SetLayerName(vPolyline, currentPair[1]);
                }
                else if (StringEquals(vCode, LookupString(840)))
                {
                    SetPolylineSmoothType(vPolyline, ParseInt(currentPair[1]));
                }
                else if (StringEquals(vCode, LookupString(732)))
                {
                    SetPolylineFlag(vPolyline, ParseInt(currentPair[1]));
                }
                else if (StringEquals(vCode, LookupString(194)))
                {
                    // A positive width is scaled by 28/1000, so 50 gives 1.4. Zero or a negative
                    // value gives 0.1 instead.
                    vWidth = ParseFloat(currentPair[1]);
                    if (vWidth > 0) SetLayerLineWidth(vPolyline, vWidth / 1000f * 28f);
                    else SetLayerLineWidth(vPolyline, 0.1f);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParseSplines()
        {
            DXFSpline vCurrentSpline = new DXFSpline();
            string vColor = "";
            float vWidth = 0.1f;
            List<PointD> vControlPoints;
            double x10;
            double n20;
            List<PointD> vFitPoints;
            double x11;
            double n21;
            string vCode;

            // Unlike polylines, only LookupString(138) ends the loop, and leaving this way drops
            // the spline.
            while (StringNotEquals(currentPair[1], LookupString(138)))
            {
                currentPair = ReadCodeValuePair();
                vCode = currentPair[0];

                if (StringEquals(vCode, LookupString(180)))
                {
                    vColor = currentPair[1];
                }
                else if (StringEquals(vCode, LookupString(188)))
                {
                    SetLayerLineType(vCurrentSpline, currentPair[1]);
                }
                else if (StringEquals(vCode, LookupString(174)))
                {
                    // The LookupString(174) code finishes the spline: the colour is resolved from
                    // the colour pair seen so far and the layer name, and the spline is added.
                    SetLayerColor(vCurrentSpline, ResolveColor(vColor, (string)GetLayerName(vCurrentSpline)));
                    splines.Add(vCurrentSpline);
                    return;
                }
                else if (StringEquals(vCode, LookupString(444)))
                {
                    SetLayerName(vCurrentSpline, currentPair[1]);
                }
                else if (StringEquals(vCode, LookupString(194)))
                {
                    vWidth = ParseFloat(currentPair[1]);
                    // This uses the same scaling as for polylines: a positive width w becomes
                    // w/1000*28, otherwise 0.1.
                    if (vWidth > 0) SetLayerLineWidth(vCurrentSpline, vWidth / 1000f * 28f);
                    else SetLayerLineWidth(vCurrentSpline, 0.1f);
                }
                else if (StringEquals(vCode, LookupString(732)))
                {
                    SetSplineFlag(vCurrentSpline, ParseInt(currentPair[1]));
                }
                else if (StringEquals(vCode, LookupString(570)))
                {
                    // This count bounds the control-point loop below, so its pair must come before
                    // the first control point.
                    SetSplineControlPointCount(vCurrentSpline, ParseInt(currentPair[1]));
                }
                else if (StringEquals(vCode, LookupString(880)))
                {
                    SetSplineFittingPointCount(vCurrentSpline, ParseInt(currentPair[1]));
                }
                else if (StringEquals(vCode, LookupString(610)))
                {
                    ((PointD)GetSplineStartVertex(vCurrentSpline)).X = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(vCode, LookupString(626)))
                {
                    ((PointD)GetSplineStartVertex(vCurrentSpline)).Y = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(vCode, LookupString(618)))
                {
                    ((PointD)GetSplineEndVertex(vCurrentSpline)).X = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(vCode, LookupString(634)))
                {
                    ((PointD)GetSplineEndVertex(vCurrentSpline)).Y = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(vCode, LookupString(450)))
                {
                    // The first X value arrives here. The next pair is taken as its Y without
                    // checking the code.
                    vControlPoints = new List<PointD>();
                    x10 = ParseDouble(currentPair[1]);
                    currentPair = ReadCodeValuePair();
                    n20 = ParseDouble(currentPair[1]);
                    vControlPoints.Add(new PointD(x10, n20, 0d));
                    // This pair is overwritten by the read at the top of the loop before it is
                    // inspected, so it is skipped.
                    currentPair = ReadCodeValuePair();

                    int vPointIndex = 1;
                    // The loop starts at 1 because one point is already stored. With a count of 3,
                    // two more X/Y pairs are collected, and a count of 0 or 1 leaves a single
                    // point.
                    while (vPointIndex < GetSplineControlPointCount(vCurrentSpline))
                    {
                        currentPair = ReadCodeValuePair();
                        // An X value is held until its Y arrives, and only the Y pair adds a point
                        // and advances the count.
                        if (StringEquals(currentPair[0], LookupString(450)))
                        {
                            x10 = ParseDouble(currentPair[1]);
                        }
                        else if (StringEquals(currentPair[0], LookupString(458)))
                        {
                            n20 = ParseDouble(currentPair[1]);
                            vControlPoints.Add(new PointD(x10, n20, 0d));
                            vPointIndex++;
                        }
                        else if (StringNotEquals(currentPair[1], LookupString(138)))
                        {
                            return;
                        }
                    }
                    SetSplineControlPoints(vCurrentSpline, ListPointsToArray(vControlPoints));
                    // When the flag is exactly 11, the next three pairs are read and not examined.
                    if (GetSplineFlag(vCurrentSpline) == 11)
                    {
                        for (int i = 0; i < 3; i++)
                            currentPair = ReadCodeValuePair();
                    }
                }
                else if (StringEquals(vCode, LookupString(530)))
                {
                    // This mirrors the control-point path, but uses the fit-point codes and the
                    // count set by LookupString(880).
                    vFitPoints = new List<PointD>();
                    x11 = ParseDouble(currentPair[1]);
                    // As with control points, this pair is taken as Y without its code being
                    // checked, and the read on the next line is skipped by the loop.
                    currentPair = ReadCodeValuePair();
                    n21 = ParseDouble(currentPair[1]);
                    vFitPoints.Add(new PointD(x11, n21, 0d));
                    currentPair = ReadCodeValuePair();

                    int vPointIndex = 1;
                    // With a fitting count of 4, the first point plus three more X/Y pairs end up
                    // in the list.
                    while (vPointIndex < GetSplineFittingPointCount(vCurrentSpline))
                    {
                        currentPair = ReadCodeValuePair();
                        if (StringEquals(currentPair[0], LookupString(530)))
                        {
                            x11 = ParseDouble(currentPair[1]);
                        }
                        else if (StringEquals(currentPair[0], LookupString(538)))
                        {
                            n21 = ParseDouble(currentPair[1]);
                            vFitPoints.Add(new PointD(x11, n21, 0d));
                            vPointIndex++;
                        }
                        else if (StringNotEquals(currentPair[1], LookupString(138)))
                        {
                            return;
                        }
                    }
                    SetSplineFittingPoints(vCurrentSpline, ListPointsToArray(vFitPoints));
                    // The same flag-11 rule applies here, so three pairs are skipped after the fit
                    // points as well.
                    if (GetSplineFlag(vCurrentSpline) == 11)
                    {
                        for (int i = 0; i < 3; i++)
                            currentPair = ReadCodeValuePair();
                    }
                }
            }
        }
    }
}
