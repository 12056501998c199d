/*
 * Walks a DXF stream as group-code/value pairs, using the shared currentPair field as a cursor
 * that every method here reads and advances through ReadCodeValuePair. ReadSections finds section
 * markers and sends each recognised section to ReadAreaRect, ReadTables, ReadBlocks or
 * ReadEntities. Each of these consumes pairs up to the value LookupString(138) returns, then hands
 * its results on: the area rectangle to DxfHeader, DXFLayer objects to layers, collected pairs to
 * blocks or hatches, and entities to the Parse and Read methods. Because the cursor is shared, a
 * reader must leave currentPair on the pair the next step expects.
 */
using System.Collections.Generic;
using Collector;
using DXFReader.DataStruct;

namespace DXFReader
{
    /// <summary>
    /// Reads sections, layers, blocks and entities from a DXF file.
    /// </summary>
    public partial class DXFDataReader
    {
        #region All Blocks Reading Function

        /// <summary>
        /// Reading all sections of a DXF file.
        /// </summary>
        private void ReadSections()
        {
            // Runs until PeekChar reports -1 at the end of the stream. Pairs whose value is not
            // the section marker are skipped one at a time, so content outside a recognised
            // section is ignored.
            while (PeekChar(dxfReader) != -1)
            {
                currentPair = ReadCodeValuePair();
                if (!StringEquals(currentPair[1], LookupString(16)))
                    continue;

                // The pair after the marker holds the section name. A section not matched below is
                // skipped pair by pair by the outer loop.
                currentPair = ReadCodeValuePair();
                string sectionName = currentPair[1];
                if (StringEquals(sectionName, LookupString(34)))
                {
                    ReadAreaRect();
                }
                else if (StringEquals(sectionName, LookupString(50)))
                {
                    ReadTables();
                }
                else if (StringEquals(sectionName, LookupString(66)))
                {
                    ReadBlocks();
                }
                else if (StringEquals(sectionName, LookupString(82)))
                {
                    ReadEntities();
                }
            }
        }

        /// <summary>
        /// Reading the drawing extents of the header section.
        /// </summary>
        private void ReadAreaRect()
        {
            // Any side of rect whose variable is missing from the section is left at its default.
            // On entry currentPair holds the section-name pair.
            AreaRect rect = new AreaRect();

            while (currentPair[1] != LookupString(138))
            {
                currentPair = ReadCodeValuePair();
                string variableName = currentPair[1];

                // Each matched variable is followed by two pairs, read in that order as the first
                // and second coordinate. Their group codes are not checked, so the order in the
                // file decides which field gets which value.
                if (StringEquals(variableName, LookupString(102)))
                {
                    currentPair = ReadCodeValuePair();
                    rect.ToWest = ParseDouble(currentPair[1]);
                    currentPair = ReadCodeValuePair();
                    rect.ToSouth = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(variableName, LookupString(120)))
                {
                    currentPair = ReadCodeValuePair();
                    rect.ToEast = ParseDouble(currentPair[1]);
                    currentPair = ReadCodeValuePair();
                    rect.ToNorth = ParseDouble(currentPair[1]);
                }
            }

            // The rectangle is stored only after the terminator has been reached.
            SetHeaderRect(DxfHeader, rect);
        }

        /// <summary>
        /// Reading all layer information in a DXF file.
        /// </summary>
        private void ReadTables()
        {
            // A section that is already at its terminator has no tables to read.
            if (StringEquals(currentPair[1], LookupString(138)))
                return;

            // Skips forward to the pair with code LookupString(154) and value LookupString(160),
            // then on to the first pair with code LookupString(174) and the same value. That
            // second pair is where the first layer record starts.
            while (currentPair[0] != LookupString(154) || currentPair[1] != LookupString(160))
            {
                currentPair = ReadCodeValuePair();
            }

            while (currentPair[0] != LookupString(174) || currentPair[1] != LookupString(160))
            {
                currentPair = ReadCodeValuePair();
            }

            // Each ReadLayer call reads one record. ReadLayer stops on a pair matching this test,
            // which keeps this loop going for the next record. The loop ends once ReadLayer stops
            // on the value LookupString(204) instead.
            while (StringEquals(currentPair[0], LookupString(174))
                    && StringEquals(currentPair[1], LookupString(160)))
            {
                ReadLayer();
            }

            // Consumes the rest of the section so that ReadSections resumes after its terminator.
            while (currentPair[1] != LookupString(138))
            {
                currentPair = ReadCodeValuePair();
            }
        }

        /// <summary>
        /// Reading all block information in a DXF file.
        /// </summary>
        private void ReadBlocks()
        {
            // Collects the pair held on entry, which is the section-name pair, and every following
            // pair up to the terminator. The terminator itself is not added.
            List<string[]> singleBlockData = new List<string[]>();

            while (currentPair[1] != LookupString(138))
            {
                singleBlockData.Add(currentPair);
                currentPair = ReadCodeValuePair();
            }

            // An empty collection is not passed to blocks.
            if (GetPairCount(singleBlockData) <= 0)
                return;

            blocks.GetBlocks(singleBlockData);
        }

        #endregion

        #region Layer Reading Function

        /// <summary>
        /// Read Layer Section.
        /// </summary>
        private void ReadLayer()
        {
            // Reading starts with the pair after the record-start pair held in currentPair on
            // entry.
            DXFLayer _Layer = new DXFLayer();

            while (currentPair[1] != LookupString(204))
            {
                currentPair = ReadCodeValuePair();
                string groupCode = currentPair[0];

                if (StringEquals(groupCode, LookupString(154)))
                {
                    SetLayerName(_Layer, currentPair[1]);
                }
                else if (StringEquals(groupCode, LookupString(180)))
                {
                    // The colour is resolved with whatever name the layer holds at this point. If
                    // the name pair comes after the colour pair in the file, the name has not been
                    // set yet.
                    SetLayerColor(_Layer, ResolveColor(currentPair[1], (string)GetLayerName(_Layer)));
                }
                else if (StringEquals(groupCode, LookupString(188)))
                {
                    SetLayerLineType(_Layer, currentPair[1]);
                }
                else if (StringEquals(groupCode, LookupString(194)))
                {
                    float str_LineHeigh;
                    // A positive value is scaled by 28/1000. For example, 25 gives 25 / 1000 * 28
                    // = 0.7. Zero or a negative value gives a width of 0.1.
                    str_LineHeigh = ParseFloat(currentPair[1]);
                    if (str_LineHeigh > 0)
                    {
                        SetLayerLineWidth(_Layer, str_LineHeigh / 1000f * 28f);
                    }
                    else
                    {
                        SetLayerLineWidth(_Layer, 0.1f);
                    }
                }

                // This test runs after the pair has been handled. The pair that starts the next
                // record is left in currentPair for the ReadTables loop.
                if (StringEquals(currentPair[0], LookupString(174))
                        && StringEquals(currentPair[1], LookupString(160)))
                    break;
            }

            // The layer is added whichever way the loop ended.
            layers.Add(_Layer);
        }

        #endregion

        #region Content Reading Function

        /// <summary>
        /// Reading all ASCII data of interest.
        /// </summary>
        private void ReadEntities()
        {
            // No branch that calls another method advances currentPair itself. The loop depends on
            // the called method moving the cursor, or it would test the same name again.
            while (currentPair[1] != LookupString(138))
            {
                string entityName = currentPair[1];

                // When an entity's flag is off, ReadHeader is called instead of the parser.
                // m_IsReadText gates two different entity names.
                if (StringEquals(entityName, LookupString(246)))
                {
                    if (m_IsReadLine)
                        ParseLine();
                    else
                        ReadHeader();
                }
                else if (StringEquals(entityName, LookupString(220)))
                {
                    if (m_IsReadText)
                        ReadTextEntity();
                    else
                        ReadHeader();
                }
                else if (StringEquals(entityName, LookupString(234)))
                {
                    if (m_IsReadText)
                        ParseEntities();
                    else
                        ReadHeader();
                }
                else if (StringEquals(entityName, LookupString(258)))
                {
                    if (m_IsReadArc)
                        ReadArcEntity();
                    else
                        ReadHeader();
                }
                else if (StringEquals(entityName, LookupString(268)))
                {
                    if (m_IsReadCircle)
                        ParseCircle();
                    else
                        ReadHeader();
                }
                else if (StringEquals(entityName, LookupString(284)))
                {
                    if (m_IsReadEllipse)
                        ParseEllipse();
                    else
                        ReadHeader();
                }
                else if (StringEquals(entityName, LookupString(302)))
                {
                    if (m_IsReadDimension)
                    {
                        // This polyline branch is gated on m_IsReadDimension. It collects the
                        // pairs after the name pair up to the next pair with code
                        // LookupString(174). That pair stays in currentPair, so the loop sees it
                        // next as an entity name.
                        currentPair = ReadCodeValuePair();
                        List<string[]> polylineData = new List<string[]>();
                        while (currentPair[0] != LookupString(174))
                        {
                            polylineData.Add(currentPair);
                            currentPair = ReadCodeValuePair();
                        }
                        ParsePolyline(polylineData);
                    }
                    else
                    {
                        ReadHeader();
                    }
                }
                else if (StringEquals(entityName, LookupString(326)))
                {
                    if (m_IsReadDimension)
                    {
                        // Same collection pattern as above. The name pair is not included in
                        // dimensionData.
                        currentPair = ReadCodeValuePair();
                        List<string[]> dimensionData = new List<string[]>();
                        while (currentPair[0] != LookupString(174))
                        {
                            dimensionData.Add(currentPair);
                            currentPair = ReadCodeValuePair();
                        }
                        ParseDimension(dimensionData);
                    }
                    else
                    {
                        ReadHeader();
                    }
                }
                else if (StringEquals(entityName, LookupString(348)))
                {
                    if (m_IsReadLwopolyline)
                        ParsePolylines();
                    else
                        ReadHeader();
                }
                else if (StringEquals(entityName, LookupString(368)))
                {
                    if (m_IsReadSpline)
                        ParseSplines();
                    else
                        ReadHeader();
                }
                else if (StringEquals(entityName, LookupString(384)))
                {
                    // Insert and attribute entities are read whatever flags are set.
                    ReadInsertEntity();
                }
                else if (StringEquals(entityName, LookupString(400)))
                {
                    ReadAttribEntity();
                }
                else if (StringEquals(entityName, LookupString(416)))
                {
                    // Hatches are always parsed. Each one gets a new DXFHatch, and its result is
                    // added to hatches.
                    currentPair = ReadCodeValuePair();
                    List<string[]> hatchdata = new List<string[]>();
                    while (currentPair[0] != LookupString(174))
                    {
                        hatchdata.Add(currentPair);
                        currentPair = ReadCodeValuePair();
                    }
                    DXFHatch data = new DXFHatch();
                    hatches.Add(data.ReadAndGetHatchData(hatchdata));
                }
                else if (StringEquals(entityName, LookupString(430)))
                {
                    if (m_IsReadPoint)
                        ReadPointEntity();
                    else
                        ReadHeader();
                }
                else
                {
                    // An unrecognised name moves the cursor on by one pair. The pairs of an
                    // unknown entity are stepped through until a recognised value or the
                    // terminator comes up.
                    currentPair = ReadCodeValuePair();
                }
            }
        }

        #endregion
    }
}
