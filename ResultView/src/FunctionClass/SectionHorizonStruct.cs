/*
 * Builds a set of cross sections across a base polyline and serves as one drawable, selectable and
 * storable section. The caller sets the base line and the lengths, spacing and ProcessType, then
 * calls GetHorizonSections to lay cross sections along it, each two nodes long and labelled with
 * its chainage. GetInsertionPoint then fills every cross section with sample points. Drawing, hit
 * tests, bounds, cloning and binary storage all run over the base line and the list of cross
 * sections.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Collector;

namespace ResultView.FunctionClass
{
    public class SectionHorizonStruct : Section
    {

        /// <summary>
        /// Distance from the base line to the right end of each generated cross section. It is
        /// passed as the height to CalulatePoint and TranBisector.
        /// </summary>
        private double m_dRightLength;

        public double RightLength
        {
            get { return m_dRightLength; }
            set { m_dRightLength = value; }
        }
        /// <summary>
        /// Distance from the base line to the left end of each generated cross section. The left
        /// node is always added first.
        /// </summary>
        private double m_dLeftLength;

        public double LeftLength
        {
            get { return m_dLeftLength; }
            set { m_dLeftLength = value; }
        }

        /// <summary>
        /// Spacing along the base line between cross sections placed inside a segment. Only values
        /// above zero let the placing loop end.
        /// </summary>
        private double m_dInterval;

        public double Interval
        {
            get { return m_dInterval; }
            set { m_dInterval = value; }
        }
        /// <summary>
        /// Chainage of the first base line node. Every label is this plus the distance walked along
        /// the base line.
        /// </summary>
        private double m_dStartMilleage;

        public double StartMilleage
        {
            get { return m_dStartMilleage; }
            set { m_dStartMilleage = value; }
        }
        /// <summary>
        /// Step between sample points along each cross section in GetInsertionPoint.
        /// </summary>
        private double m_dDataInterval;

        public double DataInterval
        {
            get { return m_dDataInterval; }
            set { m_dDataInterval = value; }
        }
        /// <summary>
        /// Equidistant carries the leftover spacing across vertices and adds no vertex sections.
        /// Fixed restarts the spacing at each vertex and adds a section on each inner vertex. Any
        /// other value carries the spacing and also adds vertex sections.
        /// </summary>
        public HorizonSectionProcessType ProcessType;

        #region
        private SectionBaseStruct m_csCurrentSection;

        public SectionBaseStruct CurrentSection
        {
            get { return m_csCurrentSection; }
            // Clears Selected on the old section and sets it on the new one, so at most one
            // section here is marked. The event fires even when the value is null.
            set
            {
                if (m_csCurrentSection != null)
                    m_csCurrentSection.Selected = false;
                m_csCurrentSection = value;
                if (m_csCurrentSection != null)
                    m_csCurrentSection.Selected = true;
                if (OnCurrentSectionChange != null)
                    OnCurrentSectionChange(m_csCurrentSection);
            }
        }
        /// <summary>
        /// The polyline that cross sections are laid across. GetAreaRect and Write expect it to be
        /// set.
        /// </summary>
        private SectionBaseStruct m_csBaseVerticalSection;

        public SectionBaseStruct BaseVerticalSection
        {
            get { return m_csBaseVerticalSection; }
            set { m_csBaseVerticalSection = value; }
        }
        /// <summary>
        /// Returns a new array, so callers cannot change the list through it.
        /// </summary>
        public SectionBaseStruct[] HorizonSections
        {
            get { return m_listHorizonSection.ToArray(); }
        }
        private List<SectionBaseStruct> m_listHorizonSection;
        #endregion

        /// <summary>
        /// No base line and no cross sections yet; spaced by distance, as the settings window first offers.
        /// </summary>
        public SectionHorizonStruct(CoordinateLayer coord)
            : base(coord)
        {
            m_listHorizonSection = new List<SectionBaseStruct>();
            ProcessType = HorizonSectionProcessType.Equidistant;
        }
        /// <summary>
        /// Raised with the new current section, or with null, whenever CurrentSection is assigned.
        /// </summary>
        public delegate void OnCurrentSectionChangeEventHandler(SectionBaseStruct section);
        public event OnCurrentSectionChangeEventHandler OnCurrentSectionChange;

        /// <summary>
        /// Walks the base line nodes, summing the distance in dMilleage. It adds a start section,
        /// sections every Interval inside each segment, sections on inner vertices (unless
        /// ProcessType is Equidistant) and an end section. It returns false without a base line or
        /// with fewer than two nodes. New sections are appended to whatever the list already holds.
        /// </summary>
        public bool GetHorizonSections()
        {
            if (m_csBaseVerticalSection == null)
                return false;
            PointXY[] arrayPoint = m_csBaseVerticalSection.NodesXY;
            if (arrayPoint.Length < 2) return false;

            double dMilleage = 0;
            double dPosition = 0;
            double dSegment = 0;
            double dLength;
            double dRatioNorth;
            double dRatioEast;
            PointXY bpCenter;
            PointXY bpRight;
            PointXY bpLeft;
            SectionBaseStruct astrSection;
            for (int i = 0; i < arrayPoint.Length; i++)
            {
                if (i > 0)
                    dMilleage += DistanceTwoPoint(arrayPoint[i], arrayPoint[i - 1]);
                if (i == 0)
                {
                    // The start section faces the second node. A turn of -π/2 from the forward
                    // bearing gives the left side.
                    bpLeft = CalulatePoint(-Math.PI / 2, LeftLength, arrayPoint[i], arrayPoint[i + 1]);
                    bpRight = CalulatePoint(Math.PI / 2, RightLength, arrayPoint[i], arrayPoint[i + 1]);
                    astrSection = new SectionBaseStruct(Coord);
                    astrSection.AddNode(bpLeft, false);
                    astrSection.AddNode(bpRight, false);
                    astrSection.LableLocation = bpLeft;
                    // dMilleage is still zero here, so the first label is StartMilleage itself.
                    astrSection.Lable = TranLable(dMilleage + StartMilleage);
                    astrSection.Type = SectionType.HorizonInner;
                    m_listHorizonSection.Add(astrSection);
                }
                if (i > 0)
                {
                    // dSegment was reset to zero after the previous segment, so it equals this
                    // segment's length. dPosition is measured from node i-1.
                    dLength = DistanceTwoPoint(arrayPoint[i], arrayPoint[i - 1]);
                    dSegment += dLength;
                    dPosition += m_dInterval;
                    // The strict comparison places no section exactly on node i, which the vertex
                    // or end section covers.
                    while (dPosition < dSegment)
                    {
                        // Moves dPosition along the unit vector from node i-1 toward node i to
                        // find the cross section's centre.
                        dRatioNorth = (arrayPoint[i].dNorth - arrayPoint[i - 1].dNorth) / dLength * dPosition;
                        dRatioEast = (arrayPoint[i].dEast - arrayPoint[i - 1].dEast) / dLength * dPosition;
                        bpCenter = new PointXY(arrayPoint[i - 1].dNorth + dRatioNorth, arrayPoint[i - 1].dEast + dRatioEast);
                        // The bearing is taken back toward node i-1, so the signs flip compared
                        // with the start section while keeping the left end on the left of travel.
                        bpLeft = CalulatePoint(Math.PI / 2, LeftLength, bpCenter, arrayPoint[i - 1]);
                        bpRight = CalulatePoint(-Math.PI / 2, RightLength, bpCenter, arrayPoint[i - 1]);
                        astrSection = new SectionBaseStruct(Coord);
                        astrSection.AddNode(bpLeft, false);
                        astrSection.AddNode(bpRight, false);
                        astrSection.LableLocation = bpLeft;
                        // dMilleage already includes this segment, so subtracting its length gives
                        // the chainage at node i-1. Example: StartMilleage 1000, previous segments
                        // 300, segment 50, dPosition 20 gives 1000+350-50+20 = 1320, labelled
                        // "K1+320.000".
                        astrSection.Lable = TranLable(dPosition + StartMilleage + dMilleage
                            - DistanceTwoPoint(arrayPoint[i], arrayPoint[i - 1]));
                        astrSection.Type = SectionType.HorizonInner;
                        m_listHorizonSection.Add(astrSection);
                        dPosition += m_dInterval;
                    }
                    // After the loop dPosition is at least dSegment. Subtracting dSegment plus
                    // Interval, then adding Interval at the next segment, carries the remainder.
                    // Example: Interval 20, segment 50 leaves positions 20 and 40 and dPosition
                    // 60. 60-70 = -10, so the next segment starts at 10, keeping 20 across the
                    // vertex. Fixed instead restarts at Interval from the vertex.
                    if (ProcessType != HorizonSectionProcessType.Fixed)
                        dPosition -= dSegment + m_dInterval;
                    else
                        dPosition = 0;
                    dSegment = 0;
                }
                // Inner vertices only, since the bisector needs both neighbours.
                if (ProcessType != HorizonSectionProcessType.Equidistant && i > 0 && i < arrayPoint.Length - 1)
                {
                    // The section on a vertex lies along the bisector of the corner. Its label is
                    // the chainage at the vertex.
                    bpLeft = TranBisector(false, LeftLength, arrayPoint[i], arrayPoint[i - 1], arrayPoint[i + 1]);
                    bpRight = TranBisector(true, RightLength, arrayPoint[i], arrayPoint[i - 1], arrayPoint[i + 1]);
                    astrSection = new SectionBaseStruct(Coord);
                    astrSection.AddNode(bpLeft, false);
                    astrSection.AddNode(bpRight, false);
                    astrSection.LableLocation = bpLeft;
                    astrSection.Lable = TranLable(dMilleage + StartMilleage);
                    astrSection.Type = SectionType.HorizonInner;
                    m_listHorizonSection.Add(astrSection);
                }
                // The end section faces back toward the previous node. Its label carries the full
                // length of the base line.
                if (i == arrayPoint.Length - 1)
                {
                    bpLeft = CalulatePoint(Math.PI / 2, LeftLength, arrayPoint[i], arrayPoint[i - 1]);
                    bpRight = CalulatePoint(-Math.PI / 2, RightLength, arrayPoint[i], arrayPoint[i - 1]);
                    astrSection = new SectionBaseStruct(Coord);
                    astrSection.AddNode(bpLeft, false);
                    astrSection.AddNode(bpRight, false);
                    astrSection.LableLocation = bpLeft;
                    astrSection.Lable = TranLable(dMilleage + StartMilleage);
                    astrSection.Type = SectionType.HorizonInner;
                    m_listHorizonSection.Add(astrSection);
                }
            }
            return true;

        }
        /// <summary>
        /// For every cross section it adds sample points from node 0 toward node 1 every
        /// DataInterval, each with Milleage as its offset from node 0. It then adds node 1 itself
        /// at the full length. Example: length 25, step 10 gives offsets 0, 10, 20 and 25.
        /// </summary>
        public bool GetInsertionPoint()
        {
            double dDist = 0;
            double dPer = 0;
            SectionDataStruct datCurverPoint;
            SectionDataStruct datInsertPoint;
            foreach (SectionBaseStruct astrSection in m_listHorizonSection)
            {
                dDist = DistanceTwoPoint(astrSection.NodesXY[0], astrSection.NodesXY[1]);
                dPer = 0;
                // A do-while, so a zero-length section still gets its point at offset 0 before the
                // end point.
                do
                {
                    datInsertPoint = new SectionDataStruct();
                    datInsertPoint.Milleage = dPer;
                    datInsertPoint.Position = CalulatePoint(0, dPer, astrSection.NodesXY[0], astrSection.NodesXY[1]);
                    astrSection.AddInsertPoint(datInsertPoint);
                    dPer += this.DataInterval;
                } while (dPer < dDist);
                datCurverPoint = new SectionDataStruct();
                datCurverPoint.Milleage = dDist;
                datCurverPoint.Position = astrSection.NodesXY[1];
                astrSection.AddInsertPoint(datCurverPoint);
            }
            return true;
        }
        /// <summary>
        /// Splits a chainage in metres into whole kilometres and the remainder. Example: 1234.5
        /// gives i 1 and j 234.5, hence "K1+234.500". The cast truncates toward zero.
        /// </summary>
        private string TranLable(double dData)
        {
            int i = (int)(dData / 1000);
            double j = dData - i * 1000;
            return "K" + i.ToString() + "+" + j.ToString("000.000");

        }
        /// <summary>
        /// Returns the point at distance height from yard, along the bisector of the angle swept
        /// clockwise from the bearing to startPoint to the bearing to endPoint. Example: startPoint
        /// due south and endPoint due north give 180° and 360°, averaging 270°, due west. isLeft
        /// true turns it by π to the opposite side.
        /// </summary>
        private PointXY TranBisector(bool isLeft, double height, PointXY yard, PointXY startPoint
            , PointXY endPoint)
        {
            double dStart;
            double dEnd;
            double dAngle;
            double x;
            double y;

            // Bearings are measured clockwise from north, in 0 to 2π: acos gives 0 to π and a
            // westward point is mirrored.
            dStart = Math.Acos((startPoint.dNorth - yard.dNorth) / DistanceTwoPoint(yard, startPoint));
            dEnd = Math.Acos((endPoint.dNorth - yard.dNorth) / DistanceTwoPoint(yard, endPoint));
            if (startPoint.dEast - yard.dEast < 0)
                dStart = 2 * Math.PI - dStart;
            if (endPoint.dEast - yard.dEast < 0)
                dEnd = 2 * Math.PI - dEnd;
            // Makes dEnd at least dStart, so the average is taken across the clockwise sweep
            // rather than the wrap at north.
            if (dEnd < dStart)
                dEnd += 2 * Math.PI;
            dAngle = (dStart + dEnd) / 2;
            if (isLeft)
                dAngle += Math.PI;

            x = height * Math.Cos(dAngle);
            y = height * Math.Sin(dAngle);

            return new PointXY(yard.dNorth + x, yard.dEast + y);
        }
        /// <summary>
        /// Gets the bearing clockwise from north from yard to endPoint, turns it by angle and steps
        /// height along it. A positive π/2 lands on the right of the direction of travel, and angle
        /// 0 walks toward endPoint, as GetInsertionPoint uses it.
        /// </summary>
        private PointXY CalulatePoint(double angle, double height, PointXY yard, PointXY endPoint)
        {
            double dThread;
            double x = 0;
            double y = 0;
            dThread = Math.Acos((endPoint.dNorth - yard.dNorth)
                / DistanceTwoPoint(yard, endPoint));
            if (endPoint.dEast - yard.dEast < 0)
                dThread = 2 * Math.PI - dThread;

            // North takes the cosine and east the sine, matching bearings measured clockwise from
            // north.
            dThread += angle;

            x = height * Math.Cos(dThread);
            y = height * Math.Sin(dThread);

            return new PointXY(yard.dNorth + x, yard.dEast + y);
        }
        private double DistanceTwoPoint(PointXY point1, PointXY point2)
        {
            return Math.Sqrt(Math.Pow(point2.dNorth - point1.dNorth, 2)
                + Math.Pow(point2.dEast - point1.dEast, 2));
        }
        /// <summary>
        /// Draws the current section first, then the base line, then every cross section.
        /// </summary>
        public override void Draw(Graphics grh)
        {
            if (m_csCurrentSection != null)
                m_csCurrentSection.Draw(grh);
            if (m_csBaseVerticalSection != null)
                m_csBaseVerticalSection.Draw(grh);
            foreach (SectionBaseStruct var in m_listHorizonSection)
                var.Draw(grh);
        }
        /// <summary>
        /// The first cross section in list order that reports a hit becomes current and marks this
        /// whole section Selected. The base line is not tested.
        /// </summary>
        public override bool Select(Point pt)
        {
            bool bCon;
            bCon = false;
            foreach (SectionBaseStruct var in m_listHorizonSection)
            {
                if (var.Select(pt))
                {
                    CurrentSection = var;
                    Selected = true;
                    bCon = true;
                    break;
                }
            }
            return bCon;
        }
        /// <summary>
        /// Starts from the base line's rectangle and widens it by each cross section: ToSouth and
        /// ToWest take the minimum, ToNorth and ToEast the maximum.
        /// </summary>
        public override AreaRect GetAreaRect()
        {
            AreaRect SpaceRect;

            SpaceRect = m_csBaseVerticalSection.GetAreaRect();

            foreach (SectionBaseStruct var in m_listHorizonSection)
            {
                AreaRect cd = var.GetAreaRect();
                if (SpaceRect.ToSouth > cd.ToSouth)
                    SpaceRect.ToSouth = cd.ToSouth;

                if (SpaceRect.ToNorth < cd.ToNorth)
                    SpaceRect.ToNorth = cd.ToNorth;

                if (SpaceRect.ToEast < cd.ToEast)
                    SpaceRect.ToEast = cd.ToEast;

                if (SpaceRect.ToWest > cd.ToWest)
                    SpaceRect.ToWest = cd.ToWest;
            }

            return SpaceRect;
        }
        /// <summary>
        /// Reads the base line, an Int32 count, then that many cross sections, the same layout
        /// Write produces. A base line or cross section whose Read returns false is dropped, but
        /// reading goes on. Any exception returns false, leaving what was added so far.
        /// </summary>
        public override bool Read(BinaryReader br)
        {
            int iLineCount = 0, j;
            SectionBaseStruct section;

            try
            {
                SectionBaseStruct sec = new SectionBaseStruct(Coord);
                sec.Type = SectionType.Single;
                if (sec.Read(br))
                    m_csBaseVerticalSection = sec;

                iLineCount = br.ReadInt32();
                for (j = 0; j < iLineCount; j++)
                {
                    section = new SectionBaseStruct(Coord);
                    section.Type = SectionType.HorizonInner;
                    if (section.Read(br))
                        m_listHorizonSection.Add(section);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>The first cross section with a node inside the screen rectangle becomes current.</summary>
        public override bool Select(Rectangle rect)
        {
            foreach (SectionBaseStruct var in m_listHorizonSection)
            {
                if (var.Select(rect))
                {
                    CurrentSection = var;
                    Selected = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>A copy with the same settings and copies of the base line and the cross sections.</summary>
        public override Section Clone()
        {
            // MemberwiseClone copies the scalar settings and ProcessType. The selection and event
            // subscribers are cleared so the copy neither shares a selected section nor notifies
            // the original's listeners.
            SectionHorizonStruct copy = (SectionHorizonStruct)MemberwiseClone();
            copy.m_csCurrentSection = null;
            copy.OnCurrentSectionChange = null;
            if (m_csBaseVerticalSection != null)
                copy.m_csBaseVerticalSection = (SectionBaseStruct)m_csBaseVerticalSection.Clone();
            copy.m_listHorizonSection = new List<SectionBaseStruct>();
            foreach (SectionBaseStruct var in m_listHorizonSection)
                copy.m_listHorizonSection.Add((SectionBaseStruct)var.Clone());
            return copy;
        }

        /// <summary>
        /// Writes the base line, the cross section count as four bytes, then each cross section. It
        /// returns false only when an exception is thrown, not when a part's Write returns false.
        /// </summary>
        public override bool Write(BinaryWriter bw)
        {
            try
            {
                m_csBaseVerticalSection.Write(bw);
                // BitConverter gives the Int32 bytes that Read takes back with ReadInt32.
                byte[] bCount = BitConverter.GetBytes(m_listHorizonSection.Count);
                bw.Write(bCount, 0, bCount.Length);
                foreach (SectionBaseStruct var in m_listHorizonSection)
                    var.Write(bw);
                return true;
            }
            catch
            {
                return false;
            }


        }


    }
}
