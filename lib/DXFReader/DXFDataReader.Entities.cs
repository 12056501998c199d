using System;
using System.Collections.Generic;
using DXFReader.DataStruct;

namespace DXFReader
{
    /// <summary>
    /// The multi-line text and arc readers that ReadEntities calls, in the shape of the other entity readers,
    /// and the reading of one entity of a block definition for DXFBlockElement.
    /// </summary>
    public partial class DXFDataReader
    {
        /// <summary>
        /// Reads one multi-line text entity into a DXFText. Its rotation comes in radians and is kept in
        /// degrees, like the other texts; the text is kept as written (paragraph marks included).
        /// </summary>
        private void ReadTextEntity()
        {
            DXFText text = new DXFText();
            string colorCode = "";
            while (StringNotEquals(currentPair[1], LookupString(138)))
            {
                currentPair = ReadCodeValuePair();
                string code = currentPair[0];
                if (StringEquals(code, LookupString(180)))
                {
                    colorCode = currentPair[1];
                }
                else if (StringEquals(code, LookupString(444)))
                {
                    SetLayerName(text, currentPair[1]);
                }
                else if (StringEquals(code, LookupString(188)))
                {
                    SetLayerLineType(text, currentPair[1]);
                }
                else if (StringEquals(code, LookupString(450)))
                {
                    ((PointD)GetTextPosition(text)).X = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(code, LookupString(458)))
                {
                    ((PointD)GetTextPosition(text)).Y = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(code, LookupString(466)))
                {
                    ((PointD)GetTextPosition(text)).Z = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(code, LookupString(518)))
                {
                    SetTextContent(text, currentPair[1]);
                }
                else if (StringEquals(code, LookupString(498)))
                {
                    SetTextAngle(text, ParseDouble(currentPair[1]) * 180 / Math.PI);
                }
                else if (StringEquals(code, LookupString(554)))
                {
                    double height = ParseDouble(currentPair[1]);
                    if (height > 0d)
                        SetTextHeight(text, height);
                }
                else if (StringEquals(code, LookupString(174)))
                {
                    SetLayerColor(text, ResolveColor(colorCode, (string)GetLayerName(text)));
                    texts.Add(text);
                    return;
                }
            }
        }

        /// <summary>
        /// Reads one arc entity. Angles are kept in degrees as read. When the entity ends, StartPoint and
        /// EndPoint are set to two opposite corners of the square around the arc's circle, as the ellipse
        /// reader does for its axes, since the map draws arcs from that box.
        /// </summary>
        private void ReadArcEntity()
        {
            DXFArc arc = new DXFArc();
            string colorValue = "";
            float width;
            while (StringNotEquals(currentPair[1], LookupString(138)))
            {
                currentPair = ReadCodeValuePair();
                string code = currentPair[0];
                if (StringEquals(code, LookupString(444)))
                {
                    SetLayerName(arc, currentPair[1]);
                }
                else if (StringEquals(code, LookupString(180)))
                {
                    colorValue = currentPair[1];
                }
                else if (StringEquals(code, LookupString(188)))
                {
                    SetLayerLineType(arc, currentPair[1]);
                }
                else if (StringEquals(code, LookupString(194)))
                {
                    width = ParseFloat(currentPair[1]);
                    if (width > 0f)
                        SetLayerLineWidth(arc, width / 1000f * 28f);
                    else
                        SetLayerLineWidth(arc, 0.1f);
                }
                else if (StringEquals(code, LookupString(450)))
                {
                    arc.Center.X = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(code, LookupString(458)))
                {
                    arc.Center.Y = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(code, LookupString(466)))
                {
                    arc.Center.Z = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(code, LookupString(554)))
                {
                    arc.Radiu = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(code, LookupString(498)))
                {
                    arc.StartAngle = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(code, LookupString(1050)))
                {
                    // The entry the arc writers put before the end angle.
                    arc.EndAngle = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(code, LookupString(174)))
                {
                    SetLayerColor(arc, ResolveColor(colorValue, (string)GetLayerName(arc)));
                    SetArcCorners(arc);
                    arcs.Add(arc);
                    return;
                }
            }
        }

        private static void SetArcCorners(DXFArc arc)
        {
            arc.StartPoint = new PointD(arc.Center.X - arc.Radiu, arc.Center.Y + arc.Radiu, 0d);
            arc.EndPoint = new PointD(arc.Center.X + arc.Radiu, arc.Center.Y - arc.Radiu, 0d);
        }

        /// <summary>
        /// Reads the pairs of one entity of a block definition, its type name in the first pair, into the
        /// entity objects it gives; colours by layer come from the reader's layers. Light polylines and
        /// dimensions go through the list parsers of the entities section, hatches through DXFHatch.
        /// </summary>
        internal DXFLayer[] ReadBlockEntity(List<string[]> data)
        {
            switch (data[0][1])
            {
                case "LWPOLYLINE":
                    ParsePolyline(data);
                    return Polylines.ToArray();
                case "DIMENSION":
                    ParseDimension(data);
                    return Dimensions.ToArray();
                case "HATCH":
                    return new DXFLayer[] { new DXFHatch().ReadAndGetHatchData(data) };
            }
            DXFLayer element;
            switch (data[0][1])
            {
                case "POINT": element = new DXFPoint(); break;
                case "LINE": element = new DXFLine(); break;
                case "ARC": element = new DXFArc(); break;
                case "POLYLINE": element = new DXFPolyline(); break;
                default: return new DXFLayer[0];
            }
            string colorValue = "";
            List<DXFVertex> vertices = new List<DXFVertex>();
            DXFVertex vertex = null;
            for (int i = 1; i < data.Count; i++)
            {
                string code = data[i][0];
                string value = data[i][1];
                if (code == "0")
                {
                    // Vertices of a polyline follow it as entities of their own up to its sequence end.
                    vertex = value == "VERTEX" ? new DXFVertex() : null;
                    if (vertex != null)
                        vertices.Add(vertex);
                    continue;
                }
                if (vertex != null)
                {
                    if (code == "10") vertex.X = ParseDouble(value);
                    else if (code == "20") vertex.Y = ParseDouble(value);
                    else if (code == "30") vertex.H = ParseDouble(value);
                    else if (code == "40") vertex.StartWidth = ParseDouble(value);
                    else if (code == "41") vertex.EndWidth = ParseDouble(value);
                    continue;
                }
                switch (code)
                {
                    case "8": element.LayerName = value; break;
                    case "6": element.LayerLineType = value; break;
                    case "62": colorValue = value; break;
                    case "370":
                        float width = ParseFloat(value);
                        element.LayerLineWidth = width > 0f ? width / 1000f * 28f : 0.1f;
                        break;
                    case "70":
                        if (element is DXFPolyline) ((DXFPolyline)element).Flag = ParseInt(value);
                        break;
                    case "10": case "20": case "30":
                        SetCoordinate(element is DXFPoint ? ((DXFPoint)element).Point
                            : element is DXFArc ? ((DXFArc)element).Center
                            : element is DXFLine ? ((DXFLine)element).StartPoint : null, code, value);
                        break;
                    case "11": case "21": case "31":
                        if (element is DXFLine) SetCoordinate(((DXFLine)element).EndPoint, code, value);
                        break;
                    case "40":
                        if (element is DXFArc) ((DXFArc)element).Radiu = ParseDouble(value);
                        break;
                    case "50":
                        if (element is DXFArc) ((DXFArc)element).StartAngle = ParseDouble(value);
                        break;
                    case "51":
                        if (element is DXFArc) ((DXFArc)element).EndAngle = ParseDouble(value);
                        break;
                }
            }
            element.LayerColor = ResolveColor(colorValue, element.LayerName);
            if (element is DXFArc)
                SetArcCorners((DXFArc)element);
            if (element is DXFPolyline)
                ((DXFPolyline)element).Vertexs = vertices.ToArray();
            return new DXFLayer[] { element };
        }

        /// <summary>
        /// Sets the X, Y or Z of a point from a 1x, 2x or 3x group code.
        /// </summary>
        private void SetCoordinate(PointD point, string code, string value)
        {
            if (point == null)
                return;
            if (code[0] == '1') point.X = ParseDouble(value);
            else if (code[0] == '2') point.Y = ParseDouble(value);
            else point.Z = ParseDouble(value);
        }
    }
}
