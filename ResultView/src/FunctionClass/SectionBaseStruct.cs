/*
 * Holds one section line as a polyline whose nodes are kept twice, as BL pairs and as projected XY
 * pairs, together with a label, inserted data points and channel data. A map layer can draw it,
 * hit-test it, take its bounds, save it and copy it. AddNode fills both node lists in one step
 * through HiMaxSys.CurrentCoord, so index i in one list matches index i in the other. Drawing,
 * selection and bounds all use the BL list, mapped to the screen by the layer's Coord, while the
 * label location and insert positions are stored as XY and turned into BL before mapping. Write
 * and Read share one fixed binary record, and Clone copies a section by writing it to memory and
 * reading it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Collector;
using System.Drawing;
using System.IO;
using HCollector.DataSturct;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ResultView.FunctionClass
{
    public class SectionBaseStruct : Section
    {
        string m_Name;
        string m_Lable;
        double m_LableAngle;
        /// <summary>
        /// Stored as projected XY in dNorth and dEast; Draw converts it to BL before mapping it to
        /// the screen.
        /// </summary>
        PointXY m_LableLocation;
        int m_Number;
        /// <summary>
        /// The two node lists stay parallel because each AddNode call puts the BL and XY forms of
        /// one node at the same index. In a BL point, dNorth holds B and dEast holds L.
        /// </summary>
        List<PointXY> m_NodesBL = new List<PointXY>();
        List<PointXY> m_NodesXY = new List<PointXY>();
        /// <summary>
        /// Positions are held as XY. Draw shows them as red circles, and only for HorizonInner
        /// sections.
        /// </summary>
        List<SectionDataStruct> m_InsertDatas = new List<SectionDataStruct>();
        /// <summary>
        /// Saved and loaded with the record and replaced as a whole through Channel; Draw does not
        /// use it.
        /// </summary>
        List<SectionDataStruct> m_Channel = new List<SectionDataStruct>();

        public SectionDataStruct[] Channel
        {
            get { return m_Channel.ToArray(); }
            // The setter clears the list before AddRange, so if AddRange fails, the channel is
            // left empty rather than unchanged.
            set
            {
                m_Channel.Clear();
                m_Channel.AddRange(value);
            }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Lable
        {
            get { return m_Lable; }
            set { m_Lable = value; }
        }

        public double LableAngle
        {
            get { return m_LableAngle; }
            set { m_LableAngle = value; }
        }

        public PointXY LableLocation
        {
            get { return m_LableLocation; }
            set { m_LableLocation = value; }
        }

        public int Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

        /// <summary>
        /// Each get returns a new array, so editing it does not change the section; nodes only
        /// enter through AddNode or Read.
        /// </summary>
        public PointXY[] NodesBL
        {
            get { return m_NodesBL.ToArray(); }
        }


        public PointXY[] NodesXY
        {
            get { return m_NodesXY.ToArray(); }
        }

        public SectionDataStruct[] Datas
        {
            get { return m_InsertDatas.ToArray(); }
        }

        /// <summary>
        /// An empty section line in the view of coord, with empty name and label (Write needs both).
        /// </summary>
        public SectionBaseStruct(CoordinateLayer coord)
            : base(coord)
        {
            m_Name = "";
            m_Lable = "";
        }

        /// <summary>
        /// Draws txt in red at locatation, rotated to the direction from p1 to p2, with the text's
        /// near edge and bottom line at that point.
        /// </summary>
        private void DrawLabel(Graphics e, string txt, Point locatation, Point p1, Point p2)
        {
            Font font = new Font("宋体", 10.5f);
            try
            {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Far;
                PointF pf = new PointF(locatation.X, locatation.Y);
                double l = DistBtPts(p1, p2);
                // Acos gives only 0 to π, so the sign of the Y step picks the half turn. For
                // example, p1 (0,0) and p2 (10,-10) give l ≈ 14.14 and acos(0.707) = π/4; the Y
                // step is negative, so the angle becomes 7π/4, which is 315 degrees.
                double angle = Math.Acos((p2.X - p1.X) / l);
                if (p2.Y - p1.Y < 0)
                    angle = 2 * Math.PI - angle;
                // StringStream.DrawString is given the rotation in degrees, converted from the
                // radians above.
                float faglr = (float)(angle / Math.PI * 180);
                StringStream.DrawString(e, txt, Brushes.Red, font, pf, faglr, format);
            }
            finally { if (font != null) ((IDisposable)font).Dispose(); }
        }

        private double DistBtPts(Point p1, Point p2)
        {
            return Math.Sqrt(Math.Pow(p2.Y - p1.Y, 2) + Math.Pow(p2.X - p1.X, 2));
        }

        

        /// <summary>
        /// 增加断面点
        /// </summary>
        /// <param name="node">节点坐标</param>
        /// <param name="isBL">是否为BL坐标</param>
        public void AddNode(PointXY node, bool isBL)
        {
            if (isBL)
            {
                m_NodesBL.Add(node);
                double n = 0, e = 0;
                // Converting with HiMaxSys.CurrentCoord ties the stored XY to the coordinate
                // system active at the time of adding. A later change of system does not update
                // it.
                HiMaxSys.CurrentCoord.BLtoxy(node.dNorth, node.dEast, ref n, ref e);
                m_NodesXY.Add(new PointXY(n, e));
            }
            else
            {
                double b = 0, l = 0;
                HiMaxSys.CurrentCoord.xytoBL(node.dNorth, node.dEast, ref b, ref l);
                m_NodesBL.Add(new PointXY(b, l));
                m_NodesXY.Add(node);
            }
        }

        /// <summary>
        /// Works like the single-node overload. The whole array goes into the list matching its
        /// kind, and each node is then converted into the other list in the same order, keeping the
        /// lists aligned.
        /// </summary>
        public void AddNode(PointXY[] nodes, bool isBL)
        {
            if (isBL)
            {
                m_NodesBL.AddRange(nodes);
                foreach (PointXY node in nodes)
                {
                    double n = 0, e = 0;
                    HiMaxSys.CurrentCoord.BLtoxy(node.dNorth, node.dEast, ref n, ref e);
                    m_NodesXY.Add(new PointXY(n, e));
                }
            }
            else
            {
                m_NodesXY.AddRange(nodes);
                foreach (PointXY node in nodes)
                {
                    double b = 0, l = 0;
                    HiMaxSys.CurrentCoord.xytoBL(node.dNorth, node.dEast, ref b, ref l);
                    m_NodesBL.Add(new PointXY(b, l));
                }
            }
        }

        public void AddInsertPoint(SectionDataStruct data)
        {
            m_InsertDatas.Add(data);
        }

        /// <summary>
        /// Maps every BL node to the screen and joins them with one polyline. Only HorizonInner
        /// sections go on to draw the start marker, the label and the insert points.
        /// </summary>
        public override void Draw(Graphics grh)
        {
            List<Point> m_nodes = new List<Point>();
            foreach (PointXY pt in m_NodesBL)
            {
                Point p = Coord.CoordToScreen(pt);
                m_nodes.Add(p);
            }
            grh.DrawLines(Pens.Blue, m_nodes.ToArray());
            // A selected section is drawn a second time in lime over the blue line.
            if (Selected)
                grh.DrawLines(Pens.Lime, m_nodes.ToArray());
            // The steps below read m_nodes[0] and m_nodes[1], so a HorizonInner section needs at
            // least two nodes to draw.
            if (Type != SectionType.HorizonInner)
                return;

            // The 5 by 5 marker has its top-left corner on the first node, not its centre.
            grh.FillEllipse(Brushes.Green, m_nodes[0].X, m_nodes[0].Y, 5, 5);
            double la = 0;
            double lo = 0;
            HiMaxSys.CurrentCoord.xytoBL(m_LableLocation.dNorth, m_LableLocation.dEast, ref la, ref lo);
            Point lablePoint = Coord.CoordToScreen(new PointXY(la, lo));
            DrawLabel(grh, m_Lable, lablePoint, m_nodes[0], m_nodes[1]);

            foreach (SectionDataStruct data in m_InsertDatas)
            {
                double dataLa = 0;
                double dataLo = 0;
                HiMaxSys.CurrentCoord.xytoBL(data.Position.dNorth, data.Position.dEast, ref dataLa, ref dataLo);
                Point p = Coord.CoordToScreen(new PointXY(dataLa, dataLo));
                grh.DrawEllipse(Pens.Red, p.X, p.Y, 5, 5);
            }
        }

        /// <summary>
        /// Tests each segment between consecutive BL nodes and stops at the first hit. A miss
        /// leaves Selected as it was.
        /// </summary>
        public override bool Select(Point pt)
        {
            if (m_NodesBL.Count < 2)
                return false;
            Rectangle rect = new Rectangle(new Point(), Coord.LayerSize);
            for (int i = 1; i < m_NodesBL.Count; i++)
            {
                Point p1 = Coord.CoordToScreen(m_NodesBL[i - 1]);
                Point p2 = Coord.CoordToScreen(m_NodesBL[i]);
                // The segment's screen bounding box must meet the layer area before the finer
                // SelectLine test runs. Segments fully off the layer are skipped that way.
                Rectangle rect1 = new Rectangle(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Abs(p1.X - p2.X), Math.Abs(p1.Y - p2.Y));
                if (rect.IntersectsWith(rect1) && Collector.FunctionOfLine.SelectLine(p1, p2, pt))
                {
                    Selected = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Bounds of the BL nodes: North and South from dNorth, East and West from dEast. For nodes
        /// (30,110) and (31,109), North is 31, South 30, East 110 and West 109. The section needs
        /// at least one node, since m_NodesBL[0] is read first.
        /// </summary>
        public override AreaRect GetAreaRect()
        {
            AreaRect rect = new AreaRect();
            rect.ToEast = m_NodesBL[0].dEast;
            rect.ToWest = m_NodesBL[0].dEast;
            rect.ToNorth = m_NodesBL[0].dNorth;
            rect.ToSouth = m_NodesBL[0].dNorth;
            foreach (PointXY node in m_NodesBL)
            {
                if (rect.ToNorth < node.dNorth)
                    rect.ToNorth = node.dNorth;
                if (rect.ToSouth > node.dNorth)
                    rect.ToSouth = node.dNorth;
                if (rect.ToEast < node.dEast)
                    rect.ToEast = node.dEast;
                if (rect.ToWest > node.dEast)
                    rect.ToWest = node.dEast;
            }
            return rect;
        }

        /// <summary>
        /// Reads the record in the order Write produces it. Nodes and data are appended to the
        /// existing lists, not replacing them. If an exception occurs, it returns false, and fields
        /// already read keep their new values.
        /// </summary>
        public override bool Read(BinaryReader br)
        {
            try
            {
                int count = br.ReadInt32();
                // The prefix is a byte count, not a character count. Unicode here is UTF-16, so a
                // two-character name has a prefix of 4.
                m_Name = Encoding.Unicode.GetString(br.ReadBytes(count));
                count = br.ReadInt32();
                m_Lable = Encoding.Unicode.GetString(br.ReadBytes(count));
                m_LableAngle = br.ReadDouble();
                m_LableLocation = new PointXY(br.ReadDouble(), br.ReadDouble());
                m_Number = br.ReadInt32();

                count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                    m_NodesBL.Add(new PointXY(br.ReadDouble(), br.ReadDouble()));

                count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                    m_NodesXY.Add(new PointXY(br.ReadDouble(), br.ReadDouble()));

                // Each inserted item and each channel item takes four doubles: mileage, north,
                // east and height.
                count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    SectionDataStruct data = new SectionDataStruct();
                    data.Milleage = br.ReadDouble();
                    data.Position = new PointXY(br.ReadDouble(), br.ReadDouble());
                    data.Height = br.ReadDouble();
                    m_InsertDatas.Add(data);
                }

                count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    SectionDataStruct data = new SectionDataStruct();
                    data.Milleage = br.ReadDouble();
                    data.Position = new PointXY(br.ReadDouble(), br.ReadDouble());
                    data.Height = br.ReadDouble();
                    m_Channel.Add(data);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Record layout: name and label as length-prefixed UTF-16, label angle, label north and
        /// east, number, then BL nodes, XY nodes, inserted data and channel data, each list
        /// preceded by its count. Type and Selected are not part of the record.
        /// </summary>
        public override bool Write(BinaryWriter bw)
        {
            try
            {
                // The whole record is built in memory and written in one call at the end, so a
                // failure before that call writes nothing to bw.
                List<byte> bytes = new List<byte>();
                byte[] nameBytes = Encoding.Unicode.GetBytes(m_Name);
                bytes.AddRange(BitConverter.GetBytes(nameBytes.Length));
                bytes.AddRange(nameBytes);
                byte[] lableBytes = Encoding.Unicode.GetBytes(m_Lable);
                bytes.AddRange(BitConverter.GetBytes(lableBytes.Length));
                bytes.AddRange(lableBytes);
                bytes.AddRange(BitConverter.GetBytes(m_LableAngle));
                bytes.AddRange(BitConverter.GetBytes(m_LableLocation.dNorth));
                bytes.AddRange(BitConverter.GetBytes(m_LableLocation.dEast));
                bytes.AddRange(BitConverter.GetBytes(m_Number));

                bytes.AddRange(BitConverter.GetBytes(m_NodesBL.Count));
                foreach (PointXY node in m_NodesBL)
                {
                    bytes.AddRange(BitConverter.GetBytes(node.dNorth));
                    bytes.AddRange(BitConverter.GetBytes(node.dEast));
                }

                bytes.AddRange(BitConverter.GetBytes(m_NodesXY.Count));
                foreach (PointXY node in m_NodesXY)
                {
                    bytes.AddRange(BitConverter.GetBytes(node.dNorth));
                    bytes.AddRange(BitConverter.GetBytes(node.dEast));
                }

                bytes.AddRange(BitConverter.GetBytes(m_InsertDatas.Count));
                foreach (SectionDataStruct data in m_InsertDatas)
                {
                    bytes.AddRange(BitConverter.GetBytes(data.Milleage));
                    bytes.AddRange(BitConverter.GetBytes(data.Position.dNorth));
                    bytes.AddRange(BitConverter.GetBytes(data.Position.dEast));
                    bytes.AddRange(BitConverter.GetBytes(data.Height));
                }

                bytes.AddRange(BitConverter.GetBytes(m_Channel.Count));
                foreach (SectionDataStruct channelData in m_Channel)
                {
                    bytes.AddRange(BitConverter.GetBytes(channelData.Milleage));
                    bytes.AddRange(BitConverter.GetBytes(channelData.Position.dNorth));
                    bytes.AddRange(BitConverter.GetBytes(channelData.Position.dEast));
                    bytes.AddRange(BitConverter.GetBytes(channelData.Height));
                }

                bw.Write(bytes.ToArray(), 0, bytes.Count);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A hit when a node lies inside the screen rectangle; like Select(Point), a hit sets Selected.
        /// </summary>
        public override bool Select(Rectangle rect)
        {
            // Only nodes are tested. A rectangle that crosses a segment between two nodes without
            // containing either node is not a hit.
            foreach (PointXY node in m_NodesBL)
            {
                if (rect.Contains(Coord.CoordToScreen(node)))
                {
                    Selected = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>A copy with its own lists, made through the same record that Write and Read use.</summary>
        public override Section Clone()
        {
            // The copy shares this section's Coord. Type is set here because the record does not
            // carry it, and Selected is not copied.
            SectionBaseStruct copy = new SectionBaseStruct(Coord);
            copy.Type = Type;
            using (MemoryStream stream = new MemoryStream())
            {
                Write(new BinaryWriter(stream));
                // Rewinding to the start lets Read consume the record just written.
                stream.Position = 0;
                copy.Read(new BinaryReader(stream));
            }
            return copy;
        }
    }
}
