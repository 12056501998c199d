/*
 * Reads line, circle and ellipse entities from the shared code/value pair stream and adds each
 * finished one to the Lines, Circles or Ellipses list. Every parser loops over ReadCodeValuePair,
 * hashes the code with ComputeHash and compares the code string exactly before writing one field
 * of the entity it is building. Color is held back until the finishing code arrives, then resolved
 * with the layer name. The caller must leave a pair in currentPair before calling, because each
 * loop tests that pair before reading the next one.
 */
using System;

namespace DXFReader
{
    public partial class DXFDataReader
    {
        /// <summary>
        /// Builds one DXFLine from the pairs that follow. It adds the line to Lines only when the
        /// pair whose code equals LookupString(174) is read. If a terminating value is reached
        /// first, the line is dropped.
        /// </summary>
        void ParseLine()
        {
            string colorValue = "";
            float curScale = 0.1f; //Default line weight
            string codeType;
            uint hash;

            DXFLine DXFLineRead = new DXFLine();
            // The condition tests the value of the pair read last, not the next one, so
            // currentPair must hold a pair on entry. The pair that matches one of the seven
            // terminators is still passed through the switch once before the loop exits.
            while (currentPair[1] != LookupString(138)
                && currentPair[1] != LookupString(650)
                && currentPair[1] != LookupString(220)
                && currentPair[1] != LookupString(326)
                && currentPair[1] != LookupString(670)
                && currentPair[1] != LookupString(302)
                && currentPair[1] != LookupString(700))
            {
                // currentPair is a shared field, so the pair that ends this loop is left there for
                // the caller to read.
                currentPair = ReadCodeValuePair();
                codeType = currentPair[0];
                // The hash only picks a case. Each case also compares the code string exactly, so
                // a different code whose hash collides with a case value falls through with no
                // effect.
                hash = ComputeHash(codeType);

                //Lines
                switch (hash)
                {  
                    case 1024243015u:
                        //Layer name
                        if (codeType == LookupString(444))
                        {
                            SetLayerName(DXFLineRead, currentPair[1]);
                            break;
                        }
                        break;     

                    case 401139041u: //Color
                        if (codeType == LookupString(180))
                        {
                            // The raw value is only kept here. It is resolved when the entity is
                            // finished, so it does not matter whether the color code comes before
                            // or after the layer name.
                            colorValue = currentPair[1];
                            break;
                        }
                        break;
                    case 856466825u: //Line type
                        if (codeType == LookupString(188))
                        {
                            SetLayerLineType(DXFLineRead, currentPair[1]);
                            break;
                        }
                        break;
                    case 3612840653u: //Line weight
                        if (codeType == LookupString(194))
                        {
                            // A positive weight becomes weight / 1000 * 28. For example, 50 gives
                            // 50 / 1000 * 28 = 1.4. Zero or a negative value gives the fixed width
                            // 0.1.
                            curScale = ParseFloat(currentPair[1]);
                            if (curScale > 0f)
                                SetLayerLineWidth(DXFLineRead, curScale / 1000f * 28f);
                            else
                                SetLayerLineWidth(DXFLineRead, 0.1f);
                            break;
                        }
                        break;
                    // The coordinate is written into the object the getter returns, so the getter
                    // must hand back the line's own point for the value to stick.
                    case 468396612u: //Position X
                        if (codeType == LookupString(450))
                        {
                            ((PointD)GetLineStartPoint(DXFLineRead)).X = ParseDouble(currentPair[1]);
                            break;
                        }
                        break;
                    case 2381486463u: //Position Y
                        if (codeType == LookupString(458))
                        {
                            ((PointD)GetLineStartPoint(DXFLineRead)).Y = ParseDouble(currentPair[1]);
                            break;
                        }
                        break;
                    case 485174231u://Position X
                        if (codeType == LookupString(530))
                        {
                            ((PointD)GetLineEndPoint(DXFLineRead)).X = ParseDouble(currentPair[1]);
                            break;
                        }
                        break;
                    case 2364708844u:
                        //Position Y
                        if (codeType == LookupString(538))
                        {
                            ((PointD)GetLineEndPoint(DXFLineRead)).Y = ParseDouble(currentPair[1]);
                            break;
                        }
                        break;
                    // Finishing code for the line. Color is resolved from the stored value and the
                    // layer name collected so far. The line is then added and the method returns,
                    // leaving the rest of the stream to the caller.
                    case 890022063u:
                        if (codeType == LookupString(174))
                        {
                            // If no color code was seen, ResolveColor gets the empty string that
                            // colorValue started with. If no layer code was seen, it gets whatever
                            // GetLayerName holds on a new line.
                            SetLayerColor(DXFLineRead, ResolveColor(colorValue, (string)GetLayerName(DXFLineRead)));
                            Lines.Add(DXFLineRead);
                            return;
                        }
                        break;

                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Builds one DXFCircle in the same way as ParseLine, but this parser also reads a Z
        /// coordinate and a radius. It stops on a single terminating value instead of seven.
        /// </summary>
        void ParseCircle()
        {
            string colorValue = "";
            float curScale = 0.1f; //Default line weight
            string codeType;
            uint hash;

            DXFCircle DXFCircleRead = new DXFCircle();
            while (currentPair[1] != LookupString(138))
            {
                currentPair = ReadCodeValuePair();
                codeType = currentPair[0];
                hash = ComputeHash(codeType);

                //Lines
                switch (hash)
                {
                    // Only the circle keeps a Z coordinate for its center. The ellipse parser
                    // ignores this code.
                    case 2280673654u:
                        //Position Z
                        if (codeType == LookupString(466))
                        {
                            ((PointD)GetCircleCenter(DXFCircleRead)).Z = ParseDouble(currentPair[1]);
                            break;
                        }
                        break;
                    case 468396612u: //Position X
                        if (codeType == LookupString(450))
                        {
                            ((PointD)GetCircleCenter(DXFCircleRead)).X = ParseDouble(currentPair[1]);
                            break;
                        }
                        break;
                    case 2381486463u: //Position Y
                        if (codeType == LookupString(458))
                        {
                            ((PointD)GetCircleCenter(DXFCircleRead)).Y = ParseDouble(currentPair[1]);
                            break;
                        }
                        break;
                    // The radius value replaces any earlier radius code in the same entity, so the
                    // last one read wins.
                    case 2313390249u:
                        if (codeType == LookupString(554))
                        {
                            //Update radius 
                            SetCircleRadius(DXFCircleRead, ParseDouble(currentPair[1]));
                            break;
                        }
                        break;                    
                    case 1024243015u:
                        //Layer name
                        if (codeType == LookupString(444))
                        {
                            SetLayerName(DXFCircleRead, currentPair[1]);
                            break;
                        }
                        break;
                    case 401139041u: //Color
                        if (codeType == LookupString(180))
                        {
                            colorValue = currentPair[1];
                            break;
                        }
                        break;
                    case 856466825u: //Line type
                        if (codeType == LookupString(188))
                        {
                            SetLayerLineType(DXFCircleRead, currentPair[1]);
                            break;
                        }
                        break;
                    case 3612840653u: //Line weight
                        if (codeType == LookupString(194))
                        {
                            curScale = ParseFloat(currentPair[1]);
                            if (curScale > 0f)
                                SetLayerLineWidth(DXFCircleRead, curScale / 1000f * 28f);
                            else
                                SetLayerLineWidth(DXFCircleRead, 0.1f);
                            break;
                        }
                        break;
                    case 890022063u:
                        if (codeType == LookupString(174))
                        {
                            // Until this code arrives, the circle is only local state. If the
                            // terminator comes first, the circle is discarded.
                            SetLayerColor(DXFCircleRead, ResolveColor(colorValue, (string)GetLayerName(DXFCircleRead)));
                            Circles.Add(DXFCircleRead);
                            return;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds one DXFEllipse from its center, delta, ratio and angles. When the finishing code
        /// arrives, it derives start and end points from the center and delta before adding the
        /// ellipse to Ellipses.
        /// </summary>
        void ParseEllipse()
        {
            DXFEllipse DXFEllipseRead = new DXFEllipse();
            string colorValue = "";
            float curScale = 0.1f; //Default line weight
            string codeType;
            uint hash;
            // Half-extents used only when the ellipse is finished: the horizontal offset from the
            // center and the vertical offset scaled from it.
            float xEllipseAdj;
            float yEllipseAdj;

            while (currentPair[1] != LookupString(138))
            {
                currentPair = ReadCodeValuePair();
                codeType = currentPair[0];
                hash = ComputeHash(codeType);

                //Lines
                switch (hash)
                {
                    // The ellipse uses the same two codes that the line parser uses for its end
                    // point, but here they fill the delta point.
                    case 485174231u:
                        //Delta X
                        if (codeType == LookupString(530))
                        {
                            ((PointD)GetEllipseDelta(DXFEllipseRead)).X = ParseDouble(currentPair[1]);
                            break;
                        }
                        break;     
                    case 2364708844u:
                        //Delta Y
                        if (codeType == LookupString(538))
                        {
                            ((PointD)GetEllipseDelta(DXFEllipseRead)).Y = ParseDouble(currentPair[1]);
                            break;
                        }
                        break;
                    // This value is stored as the ellipse's radius and later used as the
                    // multiplier from horizontal to vertical extent.
                    case 2313390249u:
                        if (codeType == LookupString(554))
                        {
                            SetEllipseRadius(DXFEllipseRead, ParseDouble(currentPair[1]));
                            break;
                        }
                        break;

                    // The angle is converted from radians to degrees by multiplying by 180 / π.
                    // For example, 1.5708 becomes about 90.
                    case 2296612630u:
                        if (codeType == LookupString(474))
                        {
                            SetEllipseStartAngle(DXFEllipseRead, ParseDouble(currentPair[1]) * 180 / Math.PI);
                            break;
                        }
                        break;
                    // Same radians-to-degrees conversion for the end angle.
                    case 2279835011u:
                        if (codeType == LookupString(482))
                        {
                            SetEllipseEndAngle(DXFEllipseRead, ParseDouble(currentPair[1]) * 180 / Math.PI);
                            break;
                        }
                        break;

                    case 468396612u: //Position X
                        if (codeType == LookupString(450))
                        {
                            ((PointD)GetEllipseCenter(DXFEllipseRead)).X = ParseDouble(currentPair[1]);
                            break;
                        }
                        break;
                    case 2381486463u: //Position Y
                        if (codeType == LookupString(458))
                        {
                            ((PointD)GetEllipseCenter(DXFEllipseRead)).Y = ParseDouble(currentPair[1]);
                            break;
                        }
                        break;
                    case 1024243015u:
                        //Layer name
                        if (codeType == LookupString(444))
                        {
                            SetLayerName(DXFEllipseRead, currentPair[1]);
                            break;
                        }
                        break;
                    case 401139041u: //Color
                        if (codeType == LookupString(180))
                        {
                            colorValue = currentPair[1];
                            break;
                        }
                        break;
                    case 856466825u: //Line type
                        if (codeType == LookupString(188))
                        {
                            SetLayerLineType(DXFEllipseRead, currentPair[1]);
                            break;
                        }
                        break;
                    case 3612840653u: //Line weight
                        if (codeType == LookupString(194))
                        {
                            curScale = ParseFloat(currentPair[1]);
                            if (curScale > 0f)
                                SetLayerLineWidth(DXFEllipseRead, curScale / 1000f * 28f);
                            else
                                SetLayerLineWidth(DXFEllipseRead, 0.1f);
                            break;
                        }
                        break;
                    // Finishing code for the ellipse. Start and end points are computed here, so
                    // the center and delta must already have been read.
                    case 890022063u:
                        if (codeType == LookupString(174))
                        {
                            SetLayerColor(DXFEllipseRead, ResolveColor(colorValue, (string)GetLayerName(DXFEllipseRead)));

                            // Only the absolute delta X is used, so a negative delta gives the
                            // same points as a positive one. Example: center (10, 5), delta X -4
                            // and radius 0.5 give xEllipseAdj 4 and yEllipseAdj 2.
                            xEllipseAdj = (float)AbsoluteValue(((PointD)GetEllipseDelta(DXFEllipseRead)).X);
                            yEllipseAdj = xEllipseAdj * (float)GetEllipseRadius(DXFEllipseRead);
                            // Continuing that example, start is (10 - 4, 5 + 2) = (6, 7) and end
                            // is (10 + 4, 5 - 2) = (14, 3). Z is set to 0 for both points.
                            SetEllipseStartPoint(DXFEllipseRead, new PointD(((PointD)GetEllipseCenter(DXFEllipseRead)).X - xEllipseAdj, ((PointD)GetEllipseCenter(DXFEllipseRead)).Y + yEllipseAdj, 0d));
                            SetEllipseEndPoint(DXFEllipseRead, new PointD(((PointD)GetEllipseCenter(DXFEllipseRead)).X + xEllipseAdj, ((PointD)GetEllipseCenter(DXFEllipseRead)).Y - yEllipseAdj, 0d));

                            // The ellipse is added only after its points are set, and then the
                            // method returns.
                            Ellipses.Add(DXFEllipseRead);
                            return;
                        }
                        break;

                    default:
                        break;
                }
            }
        }
    }
}
