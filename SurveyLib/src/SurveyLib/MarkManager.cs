/*
 * Keeps an in-memory list of map marks (points, lines and areas), loads and saves them in a binary
 * file beside the current project, and turns them into DXF entities. All access to the list goes
 * through one lock object, and readers work on the array copy returned by Marks, so a save or
 * export sees one fixed set of marks. The constructor fixes the load path from the project open at
 * that moment. Save instead rebuilds the path each time and raises MarksSaved after a successful
 * write. OpenFile and SaveFile must agree byte for byte on the layout: a header, then three
 * counted sections for points, lines and areas, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using DXFReader;
using Collector;
using HCollector.FunctionClass;

namespace SurveyLib
{
    /// <summary>
    /// 图标管理类
    /// </summary>
    public partial class MarkManager
    {
        #region 内部属性


        /// <summary>
        /// 图标数据保存后激发的事件
        /// </summary>
        public event EventHandler MarksSaved;
        /// <summary>
        /// 同步锁
        /// </summary>
        private object markLock;
        /// <summary>
        /// 内部图标集合
        /// </summary>
        private List<Mark> markTables;
        /// <summary>
        /// 数据保存文件路径
        /// </summary>
        private string markFilePath;


        #endregion

        #region 对外接口

        /// <summary>
        /// 得到图标集合数组
        /// </summary>
        public Mark[] Marks
        {
            // Returns a new array copied under the lock, so callers can iterate it while other
            // threads add or remove marks; changes made later are not seen in an array already
            // returned.
            get { lock (markLock) { return markTables.ToArray(); } }
        }


        /// <summary>
        /// Holds the path worked out in the constructor, and is null when no project was open then;
        /// Load reads from this path, while Save does not use it.
        /// </summary>
        public string FilePath
        {
            get { return markFilePath; }
        }
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public MarkManager()
        {
            // The lock object and list are created before anything else, because every public
            // member locks on markLock and touches markTables.
            markLock = new object();
            markTables = new System.Collections.Generic.List<Mark>();

            string tmp = string.Empty;
            // With no current project, markFilePath stays null; Load then fails inside OpenFile
            // and adds nothing.
            if (HCollector.DataSturct.HiMaxSys.CurrentProjectPath != string.Empty)
            {
                // The file sits in the project file's folder under a fixed name, e.g. a project at
                // C:\Work\Site.prj gives C:\Work\MarkPoint.cm.
                tmp = Path.GetDirectoryName(HCollector.DataSturct.HiMaxSys.CurrentProjectPath) + "\\MarkPoint.cm";
                markFilePath = tmp;
            }
        }

        /// <summary>
        /// 从文件加载图标到到集合中
        /// </summary>
        public void Load()
        {
            // Loaded marks are appended to the marks already held, without clearing them first; if
            // the file is missing, empty or unreadable, OpenFile gives null and AddNewMarks
            // ignores it.
            AddNewMarks(OpenFile(markFilePath));
        }




        /// <summary>
        /// 添加新图标到集合中
        /// </summary>
        /// <param name="mk"></param>
        /// <returns></returns>
        public bool AddNewMark(Mark mk)
        {
            // The check and the add happen under one lock, so two threads cannot both pass the
            // Contains test and add the same mark twice.
            lock (markLock)
            {
                // List.Contains uses the mark's equality, so a mark equal to one already held is
                // rejected with false and the list is unchanged.
                if (markTables.Contains(mk))
                    return false;
                markTables.Add(mk);
            }

            return true;
        }
        /// <summary>
        /// 添加多个图标到集合中
        /// </summary>
        /// <param name="mks"></param>
        /// <returns></returns>
        public bool AddNewMarks(Mark[] mks)
        {

            // Null and empty input both report false; for any other array the result is true even
            // if every element was rejected as already present.
            if (mks == null)
                return false;
            if (mks.Length == 0)
                return false;
            // Each element takes the lock separately through AddNewMark, so other threads may
            // interleave between elements.
            for (int i = 0; i < mks.Length; i++)
            {
                Mark tmp = mks[i];
                this.AddNewMark(tmp);
            }
            return true;
        }
        /// <summary>
        /// 删除集合中的图标
        /// </summary>
        /// <param name="mk"></param>
        /// <returns></returns>
        public bool DeleteMark(Mark mk)
        {
            // Remove deletes only the first equal mark and returns false when none is found.
            lock (markLock)
            {
                return markTables.Remove(mk);
            }
        }
        /// <summary>
        /// 删除集合中的多个图标
        /// </summary>
        /// <param name="mks"></param>
        /// <returns></returns>
        public bool DeleteMarks(Mark[] mks)
        {
            // The whole batch is removed under one lock, so readers of Marks see either none or
            // all of these removals; mks must not be null.
            lock (markLock)
            {

                // Marks not in the list are skipped silently, and the method reports true either
                // way.
                for (int i = 0; i < mks.Length; i++)
                {
                    Mark tmp = mks[i];
                    markTables.Remove(tmp);
                }
            }
            return true;

        }
        /// <summary>
        /// 删除所有图标
        /// </summary>
        /// <returns></returns>
        public bool DeleteAllMark()
        {
            lock (markLock)
            {
                markTables.Clear();
            }
            return true;
        }
        /// <summary>
        /// 保存图标数据
        /// </summary>
        public void Save()
        {
            // The path is rebuilt from the current project each time, so saving writes beside the
            // project that is current now, which can differ from FilePath. With no project there is
            // no folder to write to, so nothing is saved.
            if (HCollector.DataSturct.HiMaxSys.CurrentProjectPath == string.Empty)
                return;
            // Marks is read once, so the file gets a consistent copy even if the list changes
            // during the write.
            string path = Path.GetDirectoryName(HCollector.DataSturct.HiMaxSys.CurrentProjectPath) + "\\MarkPoint.cm";
            bool saved = SaveFile(path, this.Marks);
            // The event is raised only when the file was written.
            if (saved && MarksSaved != null)
            {
                MarksSaved(this, new EventArgs());
            }
        }

        /// <summary>
        /// Converts each mark to DXF points, texts, polylines or arcs in the current coordinate
        /// system, and writes them to path with the writer's 2004 save; the result is whatever that
        /// save returns.
        /// </summary>
        public bool ExportToDxf(string path)
        {
            // The export works from a copy, so marks added or removed meanwhile are neither seen
            // nor disturb the loop.
            Mark[] tempmarks = Marks;
            List<DXFText> TextS = new List<DXFText>();
            List<DXFPolyline> PolylineS = new List<DXFPolyline>();
            List<DXFArc> ArcS = new List<DXFArc>();
            List<DXFPoint> PointS = new List<DXFPoint>();
            for (int i = 0; i < tempmarks.Length; i++)
            {
                Mark mark = tempmarks[i];
                // Type tests run in the order point, line, then area; every mark that is neither a
                // point nor a line is cast to MarkArea in the last branch.
                if (mark is MarkPoint)
                {
                    #region 点数据
                    MarkPoint mp = (MarkPoint)mark;
                    DXFPoint tmpPoint = new DXFPoint();
                    double x = 0;
                    double y = 0;
                    // BLtoxy turns the stored north/east pair into plane x and y using the
                    // system's current coordinate settings, so the output depends on which
                    // coordinate system is active at export time.
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(mp.Position.dNorth, mp.Position.dEast, ref x, ref y);
                    tmpPoint.LayerColor = ConvertTools.RgbToColor(mp.MarkColor);
                    tmpPoint.LayerName = "MarkLayer";
                    // The converter's second output becomes DXF X and its first becomes DXF Y; the
                    // vertex loops below get the same swap by passing dxf.Y before dxf.X.
                    tmpPoint.Point.X = y;
                    tmpPoint.Point.Y = x;
                    PointS.Add(tmpPoint);
                    // A text entity is added only for a non-empty message, placed at the same
                    // point as the mark.
                    if (mp.Message != "" && mp.Message != null)
                    {
                        DXFText text = new DXFText();
                        text.LayerColor = ConvertTools.RgbToColor(mp.MarkColor);
                        text.LayerName = "MarkLayer";
                        text.Position.X = y;
                        text.Position.Y = x;
                        text.Text = mp.Message;
                        // The text height grows with the mark's scale, e.g. a scale of 1.5 gives a
                        // height of 6.
                        text.TextHeight = 4 * mp.Scale;
                        TextS.Add(text);
                    }
                    #endregion
                }
                else if (mark is MarkLine)
                {
                    #region 线数据
                    MarkLine ml = (MarkLine)mark;
                    // Shape 0 (the enum's zero value) and Curve are both written as an open
                    // polyline through the stored points in order; line shapes other than these
                    // and Circle produce no entity.
                    if (ml.ShapeType == 0 || ml.ShapeType == MarkLineShape.Curve)
                    {
                        DXFPolyline ip = new DXFPolyline();
                        ip.LayerColor = ConvertTools.RgbToColor(ml.LineColor);
                        ip.LayerName = "MarkLayer";
                        ip.LayerLineType = "";
                        ip.LayerLineWidth = (float)ml.LineWidth;
                        List<DXFVertex> listdxfvertex = new List<DXFVertex>();
                        for (int p = 0; p < ml.PointsCount; p++)
                        {
                            DXFVertex dxf = new DXFVertex();
                            // Each point is converted straight into the vertex fields, in the same
                            // swapped order used for the single points above.
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(ml[p].dNorth, ml[p].dEast, ref dxf.Y, ref dxf.X);
                            listdxfvertex.Add(dxf);
                        }
                        ip.Vertexs = listdxfvertex.ToArray();
                        PolylineS.Add(ip);
                    }
                    else if (ml.ShapeType == MarkLineShape.Circle)
                    {
                        DXFArc ip = new DXFArc();
                        double x = 0;
                        double y = 0;
                        // For a circle, the first stored point is the centre and is converted like
                        // any other point.
                        HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(ml[0].dNorth, ml[0].dEast, ref x, ref y);
                        ip.Center.X = y;
                        ip.Center.Y = x;
                        ip.LayerColor = ConvertTools.RgbToColor(ml.LineColor);
                        // Start and end angles are both 0.
                        ip.StartAngle = 0;
                        ip.EndAngle = 0;
                        ip.LayerName = "MarkLayer";
                        // The radius comes from the second point's north field unconverted, so for
                        // circles that field holds a length rather than a coordinate; circles need
                        // at least two stored points.
                        ip.Radiu = ml[1].dNorth;
                        ArcS.Add(ip);
                    }
                    #endregion
                }
                else
                {
                    #region 面数据
                    MarkArea ml = (MarkArea)mark;
                    // An area of shape 0 becomes a polyline through its points, followed by a copy
                    // of the first vertex to close the ring.
                    if (ml.ShapeType == 0)
                    {
                        DXFPolyline ip = new DXFPolyline();
                        ip.LayerColor = ConvertTools.RgbToColor(ml.ColorLine);
                        ip.LayerName = "MarkLayer";
                        ip.LayerLineType = "";
                        ip.LayerLineWidth = (float)ml.LineWidth;
                        // Flag is set to 1 on every area polyline, including the rectangle case
                        // below, and never on line polylines.
                        ip.Flag = 1;
                        List<DXFVertex> listdxfvertex = new List<DXFVertex>();
                        for (int p = 0; p < ml.PointsCount; p++)
                        {
                            DXFVertex dxf = new DXFVertex();
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(ml[p].dNorth, ml[p].dEast, ref dxf.Y, ref dxf.X);
                            listdxfvertex.Add(dxf);
                            // After the last point the first vertex is appended again, e.g. points
                            // A, B, C give A, B, C, A; with no points nothing is added.
                            if (p == ml.PointsCount - 1)
                                listdxfvertex.Add(listdxfvertex[0]);
                        }
                        ip.Vertexs = listdxfvertex.ToArray();

                        PolylineS.Add(ip);
                    }
                    else if (ml.ShapeType == MarkAreaShape.Circle)
                    {
                        // A circular area is written like a circular line: centre from the first
                        // point, radius from the second point's north field.
                        DXFArc ip = new DXFArc();
                        double x = 0;
                        double y = 0;
                        HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(ml[0].dNorth, ml[0].dEast, ref x, ref y);
                        ip.Center.X = y;
                        ip.Center.Y = x;
                        ip.LayerColor = ConvertTools.RgbToColor(ml.ColorLine);
                        ip.StartAngle = 0;
                        ip.EndAngle = 0;
                        ip.LayerName = "MarkLayer";
                        ip.Radiu = ml[1].dNorth;
                        ArcS.Add(ip);
                    }
                    else
                    {
                        // Any other area shape is treated as an axis-aligned rectangle given by
                        // two opposite corners in the first two points.
                        DXFPolyline ip = new DXFPolyline();
                        ip.LayerColor = ConvertTools.RgbToColor(ml.ColorLine);
                        ip.LayerName = "MarkLayer";
                        ip.LayerLineType = "";
                        ip.LayerLineWidth = (float)ml.LineWidth;
                        ip.Flag = 1;
                        // The corners walk the rectangle and return to the start, e.g. (10,20) and
                        // (30,50) as (north,east) give (10,20), (10,50), (30,50), (30,20),
                        // (10,20); the corners are built before conversion, so the rectangle is
                        // aligned with the north/east axes.
                        List<Collector.PointXY> corners = new List<Collector.PointXY>();
                        corners.Add(ml[0]);
                        corners.Add(new Collector.PointXY(ml[0].dNorth, ml[1].dEast));
                        corners.Add(ml[1]);
                        corners.Add(new Collector.PointXY(ml[1].dNorth, ml[0].dEast));
                        corners.Add(ml[0]);
                        List<DXFVertex> listdxfvertex = new List<DXFVertex>();
                        for (int p = 0; p < corners.Count; p++)
                        {
                            DXFVertex dxf = new DXFVertex();
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(corners[p].dNorth, corners[p].dEast, ref dxf.Y, ref dxf.X);
                            listdxfvertex.Add(dxf);
                        }
                        ip.Vertexs = listdxfvertex.ToArray();

                        PolylineS.Add(ip);
                    }
                    #endregion
                }
            }
            // Each list is handed to the writer only when it holds something, so kinds with no
            // entities keep the writer's own default.
            DXFWritter dxfwriter = new DXFWritter();
            if (TextS.Count > 0)
                dxfwriter.pro_TextList = TextS.ToArray();
            if (PolylineS.Count > 0)
                dxfwriter.pro_PolylineList = PolylineS.ToArray();
            if (ArcS.Count > 0)
                dxfwriter.pro_ArcList = ArcS.ToArray();
            if (PointS.Count > 0)
                dxfwriter.pro_PointList = PointS.ToArray();
            return dxfwriter.DXFSave2004(path);
        }

        /// <summary>
        /// 得到图标的DXF数据
        /// </summary>
        /// <returns></returns>
        public DXFWritter GetMarkData()
        {
            // Builds exactly the same entities as ExportToDxf, from a copy of the marks, but
            // returns the filled writer instead of saving it, so a caller can add to it or save it
            // elsewhere.
            Mark[] tempmarks = Marks;
            List<DXFText> TextS = new List<DXFText>();
            List<DXFPolyline> PolylineS = new List<DXFPolyline>();
            List<DXFArc> ArcS = new List<DXFArc>();
            List<DXFPoint> PointS = new List<DXFPoint>();
            for (int i = 0; i < tempmarks.Length; i++)
            {
                Mark mark = tempmarks[i];
                if (mark is MarkPoint)
                {
                    #region 点数据
                    MarkPoint mp = (MarkPoint)mark;
                    DXFPoint tmpPoint = new DXFPoint();
                    double x = 0;
                    double y = 0;
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(mp.Position.dNorth, mp.Position.dEast, ref x, ref y);
                    tmpPoint.LayerColor = ConvertTools.RgbToColor(mp.MarkColor);
                    tmpPoint.LayerName = "MarkLayer";
                    tmpPoint.Point.X = y;
                    tmpPoint.Point.Y = x;
                    PointS.Add(tmpPoint);
                    if (mp.Message != "" && mp.Message != null)
                    {
                        DXFText text = new DXFText();
                        text.LayerColor = ConvertTools.RgbToColor(mp.MarkColor);
                        text.LayerName = "MarkLayer";
                        text.Position.X = y;
                        text.Position.Y = x;
                        text.Text = mp.Message;
                        text.TextHeight = 4 * mp.Scale;
                        TextS.Add(text);
                    }
                    #endregion
                }
                else if (mark is MarkLine)
                {
                    #region 线数据
                    MarkLine ml = (MarkLine)mark;
                    if (ml.ShapeType == 0 || ml.ShapeType == MarkLineShape.Curve)
                    {
                        DXFPolyline ip = new DXFPolyline();
                        ip.LayerColor = ConvertTools.RgbToColor(ml.LineColor);
                        ip.LayerName = "MarkLayer";
                        ip.LayerLineType = "";
                        ip.LayerLineWidth = (float)ml.LineWidth;
                        List<DXFVertex> listdxfvertex = new List<DXFVertex>();
                        for (int p = 0; p < ml.PointsCount; p++)
                        {
                            DXFVertex dxf = new DXFVertex();
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(ml[p].dNorth, ml[p].dEast, ref dxf.Y, ref dxf.X);
                            listdxfvertex.Add(dxf);
                        }
                        ip.Vertexs = listdxfvertex.ToArray();
                        PolylineS.Add(ip);
                    }
                    else if (ml.ShapeType == MarkLineShape.Circle)
                    {
                        DXFArc ip = new DXFArc();
                        double x = 0;
                        double y = 0;
                        HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(ml[0].dNorth, ml[0].dEast, ref x, ref y);
                        ip.Center.X = y;
                        ip.Center.Y = x;
                        ip.LayerColor = ConvertTools.RgbToColor(ml.LineColor);
                        ip.StartAngle = 0;
                        ip.EndAngle = 0;
                        ip.LayerName = "MarkLayer";
                        ip.Radiu = ml[1].dNorth;
                        ArcS.Add(ip);
                    }
                    #endregion
                }
                else
                {
                    #region 面数据
                    MarkArea ml = (MarkArea)mark;
                    if (ml.ShapeType == 0)
                    {
                        DXFPolyline ip = new DXFPolyline();
                        ip.LayerColor = ConvertTools.RgbToColor(ml.ColorLine);
                        ip.LayerName = "MarkLayer";
                        ip.LayerLineType = "";
                        ip.LayerLineWidth = (float)ml.LineWidth;
                        ip.Flag = 1;
                        List<DXFVertex> listdxfvertex = new List<DXFVertex>();
                        for (int p = 0; p < ml.PointsCount; p++)
                        {
                            DXFVertex dxf = new DXFVertex();
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(ml[p].dNorth, ml[p].dEast, ref dxf.Y, ref dxf.X);
                            listdxfvertex.Add(dxf);
                            if (p == ml.PointsCount - 1)
                                listdxfvertex.Add(listdxfvertex[0]);
                        }
                        ip.Vertexs = listdxfvertex.ToArray();

                        PolylineS.Add(ip);
                    }
                    else if (ml.ShapeType == MarkAreaShape.Circle)
                    {
                        DXFArc ip = new DXFArc();
                        double x = 0;
                        double y = 0;
                        HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(ml[0].dNorth, ml[0].dEast, ref x, ref y);
                        ip.Center.X = y;
                        ip.Center.Y = x;
                        ip.LayerColor = ConvertTools.RgbToColor(ml.ColorLine);
                        ip.StartAngle = 0;
                        ip.EndAngle = 0;
                        ip.LayerName = "MarkLayer";
                        ip.Radiu = ml[1].dNorth;
                        ArcS.Add(ip);
                    }
                    else
                    {
                        DXFPolyline ip = new DXFPolyline();
                        ip.LayerColor = ConvertTools.RgbToColor(ml.ColorLine);
                        ip.LayerName = "MarkLayer";
                        ip.LayerLineType = "";
                        ip.LayerLineWidth = (float)ml.LineWidth;
                        ip.Flag = 1;
                        List<Collector.PointXY> corners = new List<Collector.PointXY>();
                        corners.Add(ml[0]);
                        corners.Add(new Collector.PointXY(ml[0].dNorth, ml[1].dEast));
                        corners.Add(ml[1]);
                        corners.Add(new Collector.PointXY(ml[1].dNorth, ml[0].dEast));
                        corners.Add(ml[0]);
                        List<DXFVertex> listdxfvertex = new List<DXFVertex>();
                        for (int p = 0; p < corners.Count; p++)
                        {
                            DXFVertex dxf = new DXFVertex();
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(corners[p].dNorth, corners[p].dEast, ref dxf.Y, ref dxf.X);
                            listdxfvertex.Add(dxf);
                        }
                        ip.Vertexs = listdxfvertex.ToArray();

                        PolylineS.Add(ip);
                    }
                    #endregion
                }
            }
            DXFWritter dxfwriter = new DXFWritter();
            if (TextS.Count > 0)
                dxfwriter.pro_TextList = TextS.ToArray();
            if (PolylineS.Count > 0)
                dxfwriter.pro_PolylineList = PolylineS.ToArray();
            if (ArcS.Count > 0)
                dxfwriter.pro_ArcList = ArcS.ToArray();
            if (PointS.Count > 0)
                dxfwriter.pro_PointList = PointS.ToArray();
            // The writer is returned unsaved; lists with no entities were never set on it.
            return dxfwriter;
        }

        #region 不对外接口
        /// <summary>
        /// 从存档文件中载入图标
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private Mark[] OpenFile(string path)
        {
            try
            {
                List<Mark> tmpm = new List<Mark>();
                // OpenOrCreate creates an empty file when none exists, so a first Load on a new
                // project leaves an empty MarkPoint.cm and returns null below.
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate))
                {
                    using (BinaryReader bw = new BinaryReader(fs))
                    {
                        // PeekChar returns -1 for an empty stream, which yields null rather than
                        // an empty array.
                        if (bw.PeekChar() != -1)
                        {
                            // The first byte must be 'M'; ReadChar decodes it as a single byte
                            // because it is an ASCII character, matching the byte SaveFile writes.
                            if (bw.ReadChar() == 'M')
                            {
                                // The second byte is the format number and must equal 2, the value
                                // SaveFile writes; any other value makes the whole file yield
                                // null.
                                if (bw.ReadByte() != 2)
                                    return null;
                                // Eight bytes follow that SaveFile writes as zeros; they are read
                                // past and not used.
                                bw.ReadBytes(8);

                                // Sections are read in the same order SaveFile writes them:
                                // points, lines, areas, each preceded by a 32-bit count.
                                int Streamsize = bw.ReadInt32();
                                int step = 0;
                                while (step < Streamsize)
                                {
                                    MarkPoint tmpo = new MarkPoint();
                                    tmpo.MarkType = bw.ReadByte();
                                    tmpo.MarkColor = bw.ReadInt32();
                                    tmpo.Scale = bw.ReadDouble();
                                    // Arguments are evaluated left to right, so the first double
                                    // read is north and the second east, the order SaveFile writes
                                    // them.
                                    tmpo.Position = new Collector.PointXY(bw.ReadDouble(), bw.ReadDouble());
                                    // Message length is one byte giving a byte count, not a
                                    // character count; the bytes are decoded as UTF-16, e.g. a
                                    // length of 10 gives a 5-character message, and 0 leaves
                                    // Message unset.
                                    int msglen = bw.ReadByte();
                                    if (msglen != 0)
                                        tmpo.Message = System.Text.Encoding.Unicode.GetString(bw.ReadBytes(msglen));
                                    tmpm.Add(tmpo);
                                    step++;
                                }

                                step = 0;
                                Streamsize = bw.ReadInt32();
                                while (step < Streamsize)
                                {
                                    MarkLine tmpo = new MarkLine();
                                    // Style and shape are single bytes cast back to their enums;
                                    // values outside the enum ranges are kept as they are.
                                    tmpo.LineStyle = (System.Drawing.Drawing2D.DashStyle)bw.ReadByte();
                                    tmpo.ShapeType = (MarkLineShape)bw.ReadByte();
                                    tmpo.LineColor = bw.ReadInt32();
                                    tmpo.LineWidth = bw.ReadDouble();
                                    // Each line stores its own point count followed by that many
                                    // north/east pairs.
                                    int StreamPosisize = bw.ReadInt32();
                                    for (int j = 0; j < StreamPosisize; j++)
                                    {
                                        Collector.PointXY tmppos = new PointXY(bw.ReadDouble(), bw.ReadDouble());
                                        tmpo.AddNewPoint(tmppos);
                                    }
                                    tmpm.Add(tmpo);
                                    step++;
                                }

                                step = 0;
                                Streamsize = bw.ReadInt32();
                                while (step < Streamsize)
                                {
                                    MarkArea tmpo = new MarkArea();
                                    // Area records carry three style bytes, then area colour, line
                                    // colour and width, then their points, in the same order
                                    // SaveFile writes them.
                                    tmpo.AreaStyle = (MarkAreaStyle)bw.ReadByte();
                                    tmpo.ShapeType = (MarkAreaShape)bw.ReadByte();
                                    tmpo.LineStyle = (System.Drawing.Drawing2D.DashStyle)bw.ReadByte();
                                    tmpo.ColorArea = bw.ReadInt32();
                                    tmpo.ColorLine = bw.ReadInt32();
                                    tmpo.LineWidth = bw.ReadDouble();
                                    int StreamPosisize = bw.ReadInt32();
                                    for (int j = 0; j < StreamPosisize; j++)
                                    {
                                        Collector.PointXY tmppos = new PointXY(bw.ReadDouble(), bw.ReadDouble());
                                        tmpo.AddNewPoint(tmppos);
                                    }
                                    tmpm.Add(tmpo);
                                    step++;
                                }
                                // The array holds points first, then lines, then areas, regardless
                                // of the order they had when saved.
                                return tmpm.ToArray();
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            catch
            {
                // Any read error, such as a truncated file or a null path, discards everything
                // read so far and yields null, so a partly damaged file loads no marks at all.
                return null;
            }

        }
        /// <summary>
        /// 保存图标数据
        /// </summary>
        /// <param name="path">保存路径</param>
        /// <param name="marks">要保存的图标数据</param>
        private bool SaveFile(string path, Mark[] marks)
        {
            // Only marks whose runtime type is exactly one of the three classes are written, each
            // group into its own section; the grouping changes the saved order, as it is restored
            // by kind.
            Mark[] tpmp = Array.FindAll<Mark>(marks, m => m.GetType() == typeof(MarkPoint));
            Mark[] tpml = Array.FindAll<Mark>(marks, m => m.GetType() == typeof(MarkLine));
            Mark[] tpma = Array.FindAll<Mark>(marks, m => m.GetType() == typeof(MarkArea));

            // The whole file is built in memory first, so nothing is written unless every record
            // has been encoded.
            List<byte> tmpd = new List<byte>();
            // The header is 'M', the format number 2, and eight zero bytes, the layout OpenFile
            // checks for and skips.
            tmpd.Add((byte)'M');
            tmpd.Add((byte)2);
            tmpd.AddRange(new byte[8]);
            // Each section starts with a 32-bit count so OpenFile knows how many records to read
            // before the next section.
            tmpd.AddRange(BitConverter.GetBytes(tpmp.Length));
            {
                for (int i = 0; i < tpmp.Length; i++)
                {
                    MarkPoint one = tpmp[i] as MarkPoint;
                    tmpd.Add((byte)one.MarkType);
                    tmpd.AddRange(BitConverter.GetBytes(one.MarkColor));
                    tmpd.AddRange(BitConverter.GetBytes(one.Scale));
                    tmpd.AddRange(BitConverter.GetBytes(one.Position.dNorth));
                    tmpd.AddRange(BitConverter.GetBytes(one.Position.dEast));
                    // The message bytes must take the form OpenFile expects: one length byte, then
                    // that many UTF-16 bytes.
                    tmpd.AddRange(Collector.TransferTools.GetStringBytes(one.Message));
                }
            }
            // Line records hold dash style, shape, colour, width, point count, and each point's
            // north and east as doubles.
            tmpd.AddRange(BitConverter.GetBytes(tpml.Length));
            {
                for (int i = 0; i < tpml.Length; i++)
                {
                    MarkLine one = tpml[i] as MarkLine;
                    tmpd.Add((byte)(one.LineStyle));
                    tmpd.Add((byte)(one.ShapeType));
                    tmpd.AddRange(BitConverter.GetBytes(one.LineColor));
                    tmpd.AddRange(BitConverter.GetBytes(one.LineWidth));
                    tmpd.AddRange(BitConverter.GetBytes(one.PointsCount));
                    for (int j = 0; j < one.PointsCount; j++)
                    {
                        tmpd.AddRange(BitConverter.GetBytes(one[j].dNorth));
                        tmpd.AddRange(BitConverter.GetBytes(one[j].dEast));
                    }
                }
            }
            // The area section comes last, and OpenFile returns right after reading it.
            tmpd.AddRange(BitConverter.GetBytes(tpma.Length));
            {
                for (int i = 0; i < tpma.Length; i++)
                {
                    MarkArea one = tpma[i] as MarkArea;
                    tmpd.Add((byte)(one.AreaStyle));
                    tmpd.Add((byte)(one.ShapeType));
                    tmpd.Add((byte)(one.LineStyle));
                    tmpd.AddRange(BitConverter.GetBytes(one.ColorArea));
                    tmpd.AddRange(BitConverter.GetBytes(one.ColorLine));
                    tmpd.AddRange(BitConverter.GetBytes(one.LineWidth));
                    tmpd.AddRange(BitConverter.GetBytes(one.PointsCount));
                    for (int j = 0; j < one.PointsCount; j++)
                    {
                        tmpd.AddRange(BitConverter.GetBytes(one[j].dNorth));
                        tmpd.AddRange(BitConverter.GetBytes(one[j].dEast));
                    }
                }
            }
            try
            {
                // WriteAllBytes replaces any existing file at the path in one call.
                File.WriteAllBytes(path, tmpd.ToArray());
            }
            catch
            {
                // A failed write returns false, so Save does not raise MarksSaved.
                return false;
            }
            return true;
        }

        #endregion
    }
}
