/*
 * Loads survey drawings from DXF files and depth points from DEP files into one list per entity
 * kind, converts their plane coordinates in place to latitude and longitude, and works out a
 * geographic bounding rectangle for them. Either LoadData overload first clears the ready flag. It
 * then reads each file through ReadDxfFile or the DEP reader and appends the results to the shared
 * lists. Finally it calls CreateCoordRect and sets the flag from whether any file gave data.
 * CreateCoordRect keeps a set of converted entities and a running list of converted points across
 * calls, so entities from earlier loads are not converted twice and the extents cover everything
 * loaded so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Collector;
using DXFReader;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using DXFReader.DataStruct;
using DXFReader.BLOCKS;
namespace SurveyLib
{
    /// <summary>
    /// 工程图管理
    /// </summary>
    public class ProMapManager
    {
        #region 字段
        /// <summary>
        /// Geographic extents set by CreateCoordRect, either from the converted header rectangles
        /// of the DXF files or from the collected extent points; ToSouth and ToNorth receive
        /// latitude values, ToWest and ToEast longitude values.
        /// </summary>
        public AreaRect CoordRect;  //Dxf数据范围
        private List<DXFText> mTextList;
        private List<DXFArc> mArcList;
        private List<DXFCircle> mCircleList;
        private List<DXFEllipse> mEllipseList;
        private List<DXFLine> mLineList;
        private List<DXFLWPolyline> mLwPolylineList;
        private List<DXFPolyline> mPolylineList;
        private List<DXFSpline> mSplineList;
        private List<DXFPoint> mPointList;
        private List<DXFDimension> mDimensionList;
        private List<DXFInsert> mInsertList;
        private List<DXFAttrib> mAttribList;
        private List<DXFHatch> mHatchList;
        private List<PointNED> mDepthPoints;
        /// <summary>
        /// Running total added to after each list append in ReadDxfFile and after each DEP read;
        /// nothing in this class resets it, so it keeps growing over repeated loads.
        /// </summary>
        private int mObjectCount;
        private MapConfig mMapConfig;
        /// <summary>
        /// Folder the configured file names are resolved against, built in the constructor from the
        /// current project file's folder.
        /// </summary>
        private string mMapPath;
        /// <summary>
        /// Set false at the start of each load and true only when at least one file gave data; the
        /// array properties read it to choose between the stored list and an empty array.
        /// </summary>
        private bool mInit;
        /// <summary>
        /// True after a DXF file was processed and false after a DEP file, so after a multi-file
        /// load it reflects the last such file; CreateCoordRect uses it to decide whether the
        /// header rectangle counts.
        /// </summary>
        private bool mIsDxfData;
        private DXFBlockAssemble mBlocks;
        /// <summary>
        /// Every entity, block layer and depth point already converted to latitude and longitude;
        /// HashSet.Add returning false is how CreateCoordRect skips them on a later call.
        /// </summary>
        private HashSet<object> mConverted = new HashSet<object>();
        /// <summary>
        /// Converted points gathered by CreateCoordRect for the extent calculation; kept across
        /// calls, so the extents include all files loaded so far.
        /// </summary>
        private List<PointXY> mExtentPoints = new List<PointXY>();
        /// <summary>
        /// Union of the header rectangles of every DXF read so far, still in drawing units;
        /// mHasDxfRect records whether a first rectangle has been stored, so the starting value is
        /// never merged in.
        /// </summary>
        private AreaRect mDxfRect;
        private bool mHasDxfRect;
        #endregion

        #region 成员
        /// <summary>
        /// Dxf字符串
        /// </summary>
        public DXFText[] DxfTexts
        {
            get
            {
                // Returns a new empty array before a successful load, otherwise a new array copied
                // from the list on each call, so adding or removing items in the result leaves the
                // stored list unchanged.
                if (!this.mInit) return new DXFText[0];
                return mTextList.ToArray();
            }
        }
        /// <summary>
        /// Dxf圆弧线段
        /// </summary>
        public DXFArc[] DxfArcs
        {
            get
            {
                if (!this.mInit) return new DXFArc[0];
                return mArcList.ToArray();
            }
        }
        /// <summary>
        /// Dxf圆
        /// </summary>
        public DXFCircle[] DxfCircles
        {
            get
            {
                if (!this.mInit) return new DXFCircle[0];
                return mCircleList.ToArray();
            }
        }
        /// <summary>
        /// Dxf椭圆
        /// </summary>
        public DXFEllipse[] DxfEllipses
        {
            get
            {
                if (!this.mInit) return new DXFEllipse[0];
                return mEllipseList.ToArray();
            }
        }
        /// <summary>
        /// Dxf直线
        /// </summary>
        public DXFLine[] DxfLines
        {
            get
            {
                if (!this.mInit) return new DXFLine[0];
                return mLineList.ToArray();
            }
        }

        public DXFLWPolyline[] DxfLwPolylines
        {
            get
            {
                if (!this.mInit) return new DXFReader.DXFLWPolyline[0];
                return mLwPolylineList.ToArray();
            }
        }
        /// <summary>
        /// Dxf折线
        /// </summary>
        public DXFPolyline[] DxfPolylines
        {
            get
            {
                if (!this.mInit) return new DXFPolyline[0];
                return mPolylineList.ToArray();
            }
        }
        /// <summary>
        /// Dxf样条曲线
        /// </summary>
        public DXFSpline[] DxfSpline
        {
            get
            {
                if (!this.mInit) return new DXFSpline[0];
                return mSplineList.ToArray();
            }
        }
        /// <summary>
        /// Dxf插入符号块
        /// </summary>
        public DXFInsert[] DXFInsert
        {
            get
            {
                if (!this.mInit) return new DXFInsert[0];
                return mInsertList.ToArray();
            }
        }
        /// <summary>
        /// Dxf属性符号块
        /// </summary>
        public DXFAttrib[] DXFAttrib
        {
            get
            {
                if (!this.mInit) return new DXFAttrib[0];
                return mAttribList.ToArray();
            }
        }
        /// <summary>
        /// Dxf标注线
        /// </summary>
        public DXFDimension[] DxfDimension
        {
            get
            {
                if (!this.mInit) return new DXFDimension[0];
                return mDimensionList.ToArray();
            }
        }
        /// <summary>
        /// Dxf点符号
        /// </summary>
        public DXFPoint[] DxfPoint
        {
            get
            {
                if (!this.mInit) return new DXFPoint[0];
                return mPointList.ToArray();
            }
        }
        /// <summary>
        /// Dxf填充
        /// </summary>
        public DXFHatch[] DxfHatch
        {
            get
            {
                if (!this.mInit) return new DXFHatch[0];
                return mHatchList.ToArray();
            }
        }
        /// <summary>
        /// 水深点
        /// </summary>
        public PointNED[] DepthPoint
        {
            get
            {
                if (!this.mInit) return new PointNED[0];
                // The intermediate list is copied again by ToArray, so the result is an array
                // separate from the stored list.
                return new List<PointNED>(mDepthPoints).ToArray();
            }
        }
        private DXFHeader mDxfHeader;
        /// <summary>
        /// Dxf存储的元素数
        /// </summary>
        public int ObjectCount
        {
            get
            {
                // Not guarded by mInit, so it can be read during a load or after a failed one.
                return mObjectCount;
            }
        }
        /// <summary>
        /// 插入块列表
        /// </summary>
        public DXFBlockAssemble Blocks
        {
            get { return mBlocks; }
            // Replaces the whole assembly; ReadDxfFile merges into whatever assembly is held here
            // when the next file is read.
            set { mBlocks = value; }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// Project地图管理
        /// </summary>
        public ProMapManager()
        {
            this.mDxfHeader = new DXFHeader();
            this.mDepthPoints = new List<PointNED>();
            this.mLineList = new List<DXFLine>();
            this.mArcList = new List<DXFArc>();
            this.mPointList = new List<DXFPoint>();
            this.mCircleList = new List<DXFCircle>();
            this.mEllipseList = new List<DXFEllipse>();
            this.mLwPolylineList = new List<DXFLWPolyline>();
            this.mPolylineList = new List<DXFPolyline>();
            this.mSplineList = new List<DXFSpline>();
            this.mTextList = new List<DXFText>();
            this.mInsertList = new List<DXFInsert>();
            this.mAttribList = new List<DXFAttrib>();
            this.mDimensionList = new List<DXFDimension>();
            this.mHatchList = new List<DXFHatch>();
            // The map configuration is taken once here, so LoadData() uses the file names this
            // object held at construction.
            this.mMapConfig = HiMaxSys.ProjectTask.MapParam;
            // With no current project path mMapPath stays null; LoadData() then joins the
            // configured names onto an empty prefix, giving paths that begin with the separator.
            if (HiMaxSys.CurrentProjectPath != String.Empty)
            {
                this.mMapPath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\ShowingInfo";
            }
            this.mBlocks = new DXFBlockAssemble();
        }
        #endregion

        #region 读取数据函数
        /// <summary>
        /// 载入工程图节点
        /// </summary>
        /// <returns>读取成功返回TRUE</returns>
        public bool LoadData()
        {
            bool flag = false;
            // Clearing the flag first makes the array properties return empty arrays for the whole
            // load, and leaves it false if nothing is read.
            this.mInit = false;
            // With no configured names the method returns false without touching the lists or the
            // extents.
            if (this.mMapConfig.FilesName.Length == 0)
                return flag;
            string[] flist = this.mMapConfig.FilesName;
            for (int i = 0; i < flist.Length; i++)
            {
                string path = flist[i];
                // Extensions are compared in upper case, so "map.dxf" and "MAP.DXF" are both read;
                // names with any other extension are skipped.
                string ext = Path.GetExtension(path).ToUpper();
                // Configured names are taken as relative to the ShowingInfo folder beside the
                // project file.
                string fullPath = this.mMapPath + "\\" + path;
                if (ext == ".DEP")
                {
                    this.mIsDxfData = false;
                    HCollector.FunctionClass.PointNED[] points = HCollector.FunctionClass.ProjectMapFile.ReadDepFile(fullPath);
                    // A DEP file that yields null or no points is skipped without failing the
                    // load; only a file with points makes the result true.
                    if (points == null || points.Length == 0)
                        continue;
                    this.mDepthPoints.AddRange(points);
                    this.mObjectCount += this.mDepthPoints.Count;
                    flag = true;
                    continue;
                }
                if (ext != ".DXF") continue;
                //读取DXF文件
                if (this.ReadDxfFile(fullPath))
                {
                    flag = true;
                }
                // Set even when ReadDxfFile returned false, so a DXF name that failed to open
                // still marks the data as DXF for CreateCoordRect.
                this.mIsDxfData = true;
            }
            // Conversion runs over held entities not yet converted, so calling LoadData twice
            // leaves entities already in geographic units as they are.
            this.CreateCoordRect();
            // True if any one file gave data even when others failed; CreateCoordRect has already
            // run either way.
            this.mInit = flag;
            return flag;
        }
        public bool LoadData(string path)
        {
            bool flag = false;
            this.mInit = false;
            // Path.GetExtension returns null for a null path, which this check turns into a null
            // extension that matches neither branch, so the method returns false.
            object obj = System.IO.Path.GetExtension(path);
            string ext = obj == null ? null : (((string)obj).ToUpper());

            if (ext == ".DXF")
            {
                // Unlike the configured-files overload, the path is used exactly as given, with no
                // ShowingInfo prefix.
                if (this.ReadDxfFile(path))
                {
                    flag = true;
                }
                this.mIsDxfData = true;
            }
            else if (ext == ".DEP")
            {
                this.mIsDxfData = false;
                PointNED[] points = HCollector.FunctionClass.ProjectMapFile.ReadDepFile(path);
                if (points != null && points.Length != 0)
                {
                    this.mDepthPoints.AddRange(points);
                    this.mObjectCount += this.mDepthPoints.Count;
                    flag = true;
                }
            }
            // Runs even for an unrecognised extension, so entities from earlier loads that are not
            // yet converted are still processed.
            this.CreateCoordRect();
            this.mInit = flag;
            return flag;
        }
        /// <summary>
        /// Opens one DXF file, appends each kind of entity from the reader to the matching list,
        /// merges the block table and widens the stored header rectangle; returns false when the
        /// file cannot be opened.
        /// </summary>
        private bool ReadDxfFile(string fileName)
        {
            DXFDataReader reader = new DXFDataReader(fileName);
            // On failure nothing has been appended, so the lists, blocks and rectangles stay as
            // they were.
            if (!reader.DXFOpen())
                return false;
            this.mInsertList.AddRange(reader.InsertArray);
            this.mObjectCount += this.mInsertList.Count;
            this.mAttribList.AddRange(reader.AttribArray);
            this.mObjectCount += this.mAttribList.Count;
            this.mDimensionList.AddRange(reader.pro_Dimension);
            this.mObjectCount += this.mDimensionList.Count;
            this.mHatchList.AddRange(reader.pro_HatchList);
            this.mObjectCount += this.mHatchList.Count;
            this.mPointList.AddRange(reader.pro_PointList);
            this.mObjectCount += this.mPointList.Count;
            this.mLwPolylineList.AddRange(reader.pro_LwpolylineList);
            this.mObjectCount += this.mLwPolylineList.Count;
            this.mPolylineList.AddRange(reader.pro_PolylineList);
            this.mObjectCount += this.mPolylineList.Count;
            this.mTextList.AddRange(reader.pro_TextList);
            this.mObjectCount += this.mTextList.Count;
            this.mArcList.AddRange(reader.pro_ArcList);
            this.mObjectCount += this.mArcList.Count;
            this.mCircleList.AddRange(reader.pro_CircleList);
            this.mObjectCount += this.mCircleList.Count;
            this.mEllipseList.AddRange(reader.pro_EllipseList);
            this.mObjectCount += this.mEllipseList.Count;
            this.mLineList.AddRange(reader.pro_LineList);
            this.mObjectCount += this.mLineList.Count;
            this.mSplineList.AddRange(reader.pro_SplineList);
            this.mObjectCount += this.mSplineList.Count;
            // Block tables are merged and header extents are combined across the drawings read.
            // A merged copy replaces the table, so a drawing pass going through the old one is not disturbed.
            if (this.mBlocks.Blocks == null)
                this.mBlocks.Blocks = reader.Blocks.Blocks;
            else if (reader.Blocks.Blocks != null)
            {
                // For a block name present in both tables, the block from the drawing just read
                // replaces the earlier one.
                var blocks = new Dictionary<string, DXFBlockElement>(this.mBlocks.Blocks);
                foreach (var key in reader.Blocks.Blocks.Keys)
                    blocks[key] = reader.Blocks.Blocks[key];
                this.mBlocks.Blocks = blocks;
            }
            AreaRect rect = reader.DxfHeader.DXFRect;
            // Example: an earlier rectangle with South 100, West 200, North 500, East 900 and a
            // new one with South 50, West 300, North 400, East 1000 combine to South 50, West 200,
            // North 500, East 1000.
            if (this.mHasDxfRect)
            {
                rect.ToSouth = Math.Min(rect.ToSouth, this.mDxfRect.ToSouth);
                rect.ToWest = Math.Min(rect.ToWest, this.mDxfRect.ToWest);
                rect.ToNorth = Math.Max(rect.ToNorth, this.mDxfRect.ToNorth);
                rect.ToEast = Math.Max(rect.ToEast, this.mDxfRect.ToEast);
            }
            this.mDxfRect = rect;
            this.mHasDxfRect = true;
            // Only the header of the last file read is kept.
            this.mDxfHeader = reader.DxfHeader;
            return true;
        }
        /// <summary>
        /// 创建有效范围坐标
        /// </summary>
        private void CreateCoordRect()
        {
            // Converts every entity not yet converted from plane coordinates to latitude and
            // longitude in place, then sets CoordRect. For each point, xytoBL is given its Y and
            // then its X, and writes lat and lon, which are stored back into X and Y respectively.
            HCollector.FunctionClass.CoordConvert hiMaxCoord = HiMaxSys.CurrentCoord;
            double lat = 0;
            double lon = 0;
            // Points are appended to the shared extent list, so points from earlier loads remain
            // part of the extent calculation.
            List<PointXY> l = this.mExtentPoints;

            foreach (DXFText dxfText in this.mTextList)
            {
                if (!this.mConverted.Add(dxfText))
                    continue;
                hiMaxCoord.xytoBL(dxfText.Position.Y, dxfText.Position.X, ref lat, ref lon);
                dxfText.Position.X = lat;
                dxfText.Position.Y = lon;
                l.Add(new PointXY(lat, lon));
            }

            foreach (DXFDimension dxfDimension in this.mDimensionList)
            {
                if (!this.mConverted.Add(dxfDimension))
                    continue;
                // The three defining points are read into PointXY with Y and X swapped before any
                // conversion, so the marker comparisons below work in drawing units.
                PointXY startPoint = new PointXY(dxfDimension.StartPoint.Y, dxfDimension.StartPoint.X);
                PointXY endPoint = new PointXY(dxfDimension.EndPoint.Y, dxfDimension.EndPoint.X);
                PointXY sizePoint = new PointXY(dxfDimension.SizePosition.Y, dxfDimension.SizePosition.X);
                // MarkStart sits at the size position, and MarkEnd is found by matching one of its
                // coordinates to the start or end point. Example: if MarkStart.X is 10, matching a
                // start dEast of 10, and MarkStart.Y is 5, an end dEast of 40 gives MarkEnd X 40,
                // Y 5 and a Text from |40 - 10| = 30.
                dxfDimension.MarkStart = new PointD(sizePoint.dEast, sizePoint.dNorth, 0.0);
                dxfDimension.MarkEnd = new PointD();
                if (dxfDimension.MarkStart.X == startPoint.dEast)
                {
                    dxfDimension.MarkEnd.Y = dxfDimension.MarkStart.Y;
                    dxfDimension.MarkEnd.X = endPoint.dEast;
                    dxfDimension.Text = Math.Abs(dxfDimension.MarkEnd.X - dxfDimension.MarkStart.X).ToString("");
                }
                // The four checks are independent, so when several match, the last matching one
                // sets MarkEnd and Text; when none match, MarkEnd keeps its newly constructed
                // value and Text is not changed.
                if (dxfDimension.MarkStart.X == endPoint.dEast)
                {
                    dxfDimension.MarkEnd.Y = dxfDimension.MarkStart.Y;
                    dxfDimension.MarkEnd.X = startPoint.dEast;
                    dxfDimension.Text = Math.Abs(dxfDimension.MarkEnd.X - dxfDimension.MarkStart.X).ToString("");
                }
                if (dxfDimension.MarkStart.Y == startPoint.dNorth)
                {
                    dxfDimension.MarkEnd.Y = endPoint.dNorth;
                    dxfDimension.MarkEnd.X = dxfDimension.MarkStart.X;
                    dxfDimension.Text = Math.Abs(dxfDimension.MarkEnd.Y - dxfDimension.MarkStart.Y).ToString("");
                }
                if (dxfDimension.MarkStart.Y == endPoint.dNorth)
                {
                    dxfDimension.MarkEnd.Y = startPoint.dNorth;
                    dxfDimension.MarkEnd.X = dxfDimension.MarkStart.X;
                    dxfDimension.Text = Math.Abs(dxfDimension.MarkEnd.Y - dxfDimension.MarkStart.Y).ToString("");
                }

                // The dimension's own points are converted after the marker work, which needed
                // their drawing-unit values; each converted point is also added to the extents.
                hiMaxCoord.xytoBL(dxfDimension.StartPoint.Y, dxfDimension.StartPoint.X, ref lat, ref lon);
                dxfDimension.StartPoint.X = lat;
                dxfDimension.StartPoint.Y = lon;
                l.Add(new PointXY(lat, lon));

                hiMaxCoord.xytoBL(dxfDimension.EndPoint.Y, dxfDimension.EndPoint.X, ref lat, ref lon);
                dxfDimension.EndPoint.X = lat;
                dxfDimension.EndPoint.Y = lon;
                l.Add(new PointXY(lat, lon));

                hiMaxCoord.xytoBL(dxfDimension.SizePosition.Y, dxfDimension.SizePosition.X, ref lat, ref lon);
                dxfDimension.SizePosition.X = lat;
                dxfDimension.SizePosition.Y = lon;
                l.Add(new PointXY(lat, lon));

                hiMaxCoord.xytoBL(dxfDimension.MarkStart.Y, dxfDimension.MarkStart.X, ref lat, ref lon);
                dxfDimension.MarkStart.X = lat;
                dxfDimension.MarkStart.Y = lon;
                l.Add(new PointXY(lat, lon));

                hiMaxCoord.xytoBL(dxfDimension.MarkEnd.Y, dxfDimension.MarkEnd.X, ref lat, ref lon);
                dxfDimension.MarkEnd.X = lat;
                dxfDimension.MarkEnd.Y = lon;
                l.Add(new PointXY(lat, lon));

                hiMaxCoord.xytoBL(dxfDimension.TextCenterPoint.Y, dxfDimension.TextCenterPoint.X, ref lat, ref lon);
                dxfDimension.TextCenterPoint.X = lat;
                dxfDimension.TextCenterPoint.Y = lon;
                l.Add(new PointXY(lat, lon));
            }

            // Only the start and end points of an arc are converted here.
            foreach (DXFArc dxfArc in this.mArcList)
            {
                if (!this.mConverted.Add(dxfArc))
                    continue;
                hiMaxCoord.xytoBL(dxfArc.StartPoint.Y, dxfArc.StartPoint.X, ref lat, ref lon);
                dxfArc.StartPoint.X = lat;
                dxfArc.StartPoint.Y = lon;
                l.Add(new PointXY(lat, lon));
                hiMaxCoord.xytoBL(dxfArc.EndPoint.Y, dxfArc.EndPoint.X, ref lat, ref lon);
                dxfArc.EndPoint.X = lat;
                dxfArc.EndPoint.Y = lon;
                l.Add(new PointXY(lat, lon));
            }

            foreach (DXFCircle dxfCircle in this.mCircleList)
            {
                if (!this.mConverted.Add(dxfCircle))
                    continue;
                // The corners at center minus and plus the radius are converted first, from the
                // unconverted center, and both go into the extents.
                hiMaxCoord.xytoBL(dxfCircle.Center.Y - dxfCircle.Radiu, dxfCircle.Center.X - dxfCircle.Radiu, ref lat, ref lon);
                l.Add(new PointXY(lat, lon));
                hiMaxCoord.xytoBL(dxfCircle.Center.Y + dxfCircle.Radiu, dxfCircle.Center.X + dxfCircle.Radiu, ref lat, ref lon);
                l.Add(new PointXY(lat, lon));
                // The radius becomes half the dEast distance between the two converted corners,
                // putting it in converted units. Example: corners at dEast 120.0010 and 120.0030
                // give a radius of 0.0010.
                dxfCircle.Radiu = Math.Abs(l[l.Count - 2].dEast - l[l.Count - 1].dEast) / 2.0;
                // The center is overwritten only now because the corner calculations above needed
                // its drawing-unit values.
                hiMaxCoord.xytoBL(dxfCircle.Center.Y, dxfCircle.Center.X, ref lat, ref lon);
                dxfCircle.Center.X = lat;
                dxfCircle.Center.Y = lon;
            }

            foreach (DXFEllipse dxfEllipse in this.mEllipseList)
            {
                if (!this.mConverted.Add(dxfEllipse))
                    continue;
                hiMaxCoord.xytoBL(dxfEllipse.StartPoint.Y, dxfEllipse.StartPoint.X, ref lat, ref lon);
                dxfEllipse.StartPoint.X = lat;
                dxfEllipse.StartPoint.Y = lon;
                l.Add(new PointXY(lat, lon));
                hiMaxCoord.xytoBL(dxfEllipse.EndPoint.Y, dxfEllipse.EndPoint.X, ref lat, ref lon);
                dxfEllipse.EndPoint.X = lat;
                dxfEllipse.EndPoint.Y = lon;
                l.Add(new PointXY(lat, lon));
            }

            foreach (DXFLine dxfLine in this.mLineList)
            {
                if (!this.mConverted.Add(dxfLine))
                    continue;
                hiMaxCoord.xytoBL(dxfLine.StartPoint.Y, dxfLine.StartPoint.X, ref lat, ref lon);
                dxfLine.StartPoint.X = lat;
                dxfLine.StartPoint.Y = lon;
                l.Add(new PointXY(lat, lon));
                hiMaxCoord.xytoBL(dxfLine.EndPoint.Y, dxfLine.EndPoint.X, ref lat, ref lon);
                dxfLine.EndPoint.X = lat;
                dxfLine.EndPoint.Y = lon;
                l.Add(new PointXY(lat, lon));
            }

            // Each polyline is rebuilt into a new node array in converted coordinates, with curved
            // segments replaced by points sampled along the arc.
            foreach (DXFLWPolyline dxfLWPolyline in this.mLwPolylineList)
            {
                if (!this.mConverted.Add(dxfLWPolyline))
                    continue;
                // An empty node array skips just this polyline.
                if (dxfLWPolyline.NodePoint.Length == 0)
                    continue;
                List<PointD> list = new List<PointD>();
                PointD[] nodes = dxfLWPolyline.NodePoint;
                double[] converxity = dxfLWPolyline.Converxity;
                // The first node is always kept; the loop then handles each segment ending at node
                // j, using the bulge value stored at index j - 1.
                hiMaxCoord.xytoBL(nodes[0].Y, nodes[0].X, ref lat, ref lon);
                list.Add(new PointD(lat, lon, 0.0));
                l.Add(new PointXY(lat, lon));
                for (int j = 1; j < nodes.Length; j++)
                {
                    // A zero bulge means a straight segment, so only the end node is converted and
                    // added.
                    if (Math.Abs(converxity[j - 1]) == 0.0)
                    {
                        hiMaxCoord.xytoBL(nodes[j].Y, nodes[j].X, ref lat, ref lon);
                        list.Add(new PointD(lat, lon, 0.0));
                        l.Add(new PointXY(lat, lon));
                        continue;
                    }
                    PointXY prevPoint = new PointXY(nodes[j - 1].X, nodes[j - 1].Y);
                    PointXY curPoint = new PointXY(nodes[j].X, nodes[j].Y);
                    PointXY center = default(PointXY);
                    double radius = 0.0;
                    double startAngle = 0.0;
                    double sweepAngle = 0.0;
                    // Works out the arc's center, radius, start angle and sweep from the two
                    // drawing-unit nodes and the bulge; the code below uses the angles as degrees.
                    HCollector.FunctionClass.ConvertTools.LWPolylineToArc(curPoint, prevPoint, converxity[j - 1], ref center, ref radius, ref startAngle, ref sweepAngle);
                    // Arcs sweeping less than one degree are treated as straight and keep just
                    // their end node.
                    if (Math.Abs(sweepAngle) < 1.0)
                    {
                        hiMaxCoord.xytoBL(nodes[j].Y, nodes[j].X, ref lat, ref lon);
                        list.Add(new PointD(lat, lon, 0.0));
                        l.Add(new PointXY(lat, lon));
                        continue;
                    }
                    // Arcs are sampled every whole degree from the start angle, with sin giving
                    // the east offset and cos the north offset; sampled points go into the node
                    // array but not into the extents.
                    double step = 0.0;
                    if (sweepAngle > 0.0)
                    {
                        // The test sees the step before it is incremented, so the first sample is
                        // at startAngle + 1. Example: a sweep of 3.5 passes the tests at 0, 1, 2
                        // and 3, giving samples at +1, +2, +3 and +4 degrees, and stops when 4
                        // fails.
                        while (step++ <= sweepAngle)
                        {
                            // 0.017453292519943295 is pi / 180, turning degrees into radians.
                            double angle = (startAngle + step) * 0.017453292519943295;
                            hiMaxCoord.xytoBL(center.dEast + radius * Math.Sin(angle), center.dNorth + radius * Math.Cos(angle), ref lat, ref lon);
                            list.Add(new PointD(lat, lon, 0.0));
                        }
                    }
                    else
                    {
                        // A negative sweep counts the step down the same way. Example: a sweep of
                        // -2.5 passes the tests at 0, -1 and -2, giving samples at -1, -2 and -3
                        // degrees.
                        while (step-- >= sweepAngle)
                        {
                            double angle = startAngle + step;
                            // A negative angle is moved into the 0 to 360 range before conversion
                            // to radians.
                            if (angle < 0.0)
                                angle += 360.0;
                            angle *= 0.017453292519943295;
                            hiMaxCoord.xytoBL(center.dEast + radius * Math.Sin(angle), center.dNorth + radius * Math.Cos(angle), ref lat, ref lon);
                            list.Add(new PointD(lat, lon, 0.0));
                        }
                    }
                }
                // The node count is updated to match the expanded array, which can hold many more
                // points than the original nodes.
                dxfLWPolyline.NodePoint = list.ToArray();
                dxfLWPolyline.NodeCount = dxfLWPolyline.NodePoint.Length;
            }

            foreach (DXFPolyline dxfPolyline in this.mPolylineList)
            {
                if (!this.mConverted.Add(dxfPolyline))
                    continue;
                // A polyline without a vertex array has already been added to mConverted, so it
                // stays marked as converted but is left unchanged.
                if (dxfPolyline.Vertexs == null)
                    continue;
                DXFVertex[] vertexs = dxfPolyline.Vertexs;
                for (int j = 0; j < vertexs.Length; j++)
                {
                    // Vertices are written in place in the polyline's own array.
                    hiMaxCoord.xytoBL(vertexs[j].Y, vertexs[j].X, ref lat, ref lon);
                    vertexs[j].X = lat;
                    vertexs[j].Y = lon;
                    l.Add(new PointXY(lat, lon));
                }
            }

            foreach (DXFSpline dxfSpline in this.mSplineList)
            {
                if (!this.mConverted.Add(dxfSpline))
                    continue;
                // Control points are converted straight into their own X and Y through ref; the
                // first two arguments are passed by value, so the inputs are read before anything
                // is written. Control points are not added to the extents.
                PointD[] controlPoints = dxfSpline.ControlPoints;
                for (int j = 0; j < controlPoints.Length; j++)
                {
                    hiMaxCoord.xytoBL(controlPoints[j].Y, controlPoints[j].X, ref controlPoints[j].X, ref controlPoints[j].Y);
                }
                // Fitting points are converted like other entities and, unlike control points, go
                // into the extents.
                PointD[] fittingPoints = dxfSpline.FittingPoints;
                for (int j = 0; j < fittingPoints.Length; j++)
                {
                    hiMaxCoord.xytoBL(fittingPoints[j].Y, fittingPoints[j].X, ref lat, ref lon);
                    fittingPoints[j].X = lat;
                    fittingPoints[j].Y = lon;
                    l.Add(new PointXY(lat, lon));
                }
            }

            foreach (DXFHatch dxfHatch in this.mHatchList)
            {
                if (!this.mConverted.Add(dxfHatch))
                    continue;
                // Hatch boundaries are converted node by node in place; their bulge values are not
                // expanded into arcs the way LWPolyline segments are.
                DXFLWPolyline[] boundarys = dxfHatch.BoundaryArray;
                for (int j = 0; j < boundarys.Length; j++)
                {
                    PointD[] nodes = boundarys[j].NodePoint;
                    for (int k = 0; k < nodes.Length; k++)
                    {
                        hiMaxCoord.xytoBL(nodes[k].Y, nodes[k].X, ref lat, ref lon);
                        nodes[k].X = lat;
                        nodes[k].Y = lon;
                        l.Add(new PointXY(lat, lon));
                    }
                }
            }

            // Depth points pass X and then Y to xytoBL, without the swap used for DXF entities,
            // and store the result in North and East.
            for (int j = 0; j < this.mDepthPoints.Count; j++)
            {
                PointNED depthPoint = this.mDepthPoints[j];
                if (!this.mConverted.Add(depthPoint))
                    continue;
                hiMaxCoord.xytoBL(depthPoint.X, depthPoint.Y, ref lat, ref lon);
                depthPoint.North = lat;
                depthPoint.East = lon;
                l.Add(new PointXY(lat, lon));
            }

            // Attribute positions go into the extents; their text alignment points are converted
            // but not added.
            foreach (DXFAttrib dxfAttrib in this.mAttribList)
            {
                if (!this.mConverted.Add(dxfAttrib))
                    continue;
                hiMaxCoord.xytoBL(dxfAttrib.Position.Y, dxfAttrib.Position.X, ref lat, ref lon);
                dxfAttrib.Position.X = lat;
                dxfAttrib.Position.Y = lon;
                l.Add(new PointXY(lat, lon));
                hiMaxCoord.xytoBL(dxfAttrib.TextAlignment.Y, dxfAttrib.TextAlignment.X, ref lat, ref lon);
                dxfAttrib.TextAlignment.X = lat;
                dxfAttrib.TextAlignment.Y = lon;
            }

            // Block definition layers are converted in place and tracked in mConverted like
            // top-level entities.
            if (this.mBlocks.Blocks != null)
            {
                foreach (DXFBlockElement dxfBlockElement in this.mBlocks.Blocks.Values) //计算插入符号范围
                {
                    DXFLayer[] layers = dxfBlockElement.BlockData;
                    for (int k = 0; k < layers.Length; k++)
                    {
                        object layer = layers[k];
                        // Only lines, polylines, LWPolylines, arcs and hatches are handled; any
                        // other layer kind is marked as converted but left in drawing units.
                        if (!this.mConverted.Add(layer))
                            continue;
                        // Line and arc layers are converted in place but not added to the
                        // top-level lists.
                        if (layer is DXFLine)
                        {
                            DXFLine dxfLine = (DXFLine)layer;
                            hiMaxCoord.xytoBL(dxfLine.StartPoint.Y, dxfLine.StartPoint.X, ref lat, ref lon);
                            dxfLine.StartPoint.X = lat;
                            dxfLine.StartPoint.Y = lon;
                            l.Add(new PointXY(lat, lon));
                            hiMaxCoord.xytoBL(dxfLine.EndPoint.Y, dxfLine.EndPoint.X, ref lat, ref lon);
                            dxfLine.EndPoint.X = lat;
                            dxfLine.EndPoint.Y = lon;
                            l.Add(new PointXY(lat, lon));
                        }
                        if (layer is DXFPolyline)
                        {
                            DXFPolyline dxfPolyline = (DXFPolyline)layer;
                            if (dxfPolyline.Vertexs == null)
                                continue;
                            DXFVertex[] vertexs = dxfPolyline.Vertexs;
                            for (int j = 0; j < vertexs.Length; j++)
                            {
                                hiMaxCoord.xytoBL(vertexs[j].Y, vertexs[j].X, ref lat, ref lon);
                                vertexs[j].X = lat;
                                vertexs[j].Y = lon;
                                l.Add(new PointXY(lat, lon));
                            }
                        }
                        if (layer is DXFLWPolyline)
                        {
                            DXFLWPolyline dxfLWPolyline = (DXFLWPolyline)layer;
                            // As above, an empty node array skips just this polyline.
                            if (dxfLWPolyline.NodePoint.Length == 0)
                                continue;
                            List<PointD> list = new List<PointD>();
                            PointD[] nodes = dxfLWPolyline.NodePoint;
                            double[] converxity = dxfLWPolyline.Converxity;
                            hiMaxCoord.xytoBL(nodes[0].Y, nodes[0].X, ref lat, ref lon);
                            list.Add(new PointD(lat, lon, 0.0));
                            l.Add(new PointXY(lat, lon));
                            for (int j = 1; j < nodes.Length; j++)
                            {
                                if (Math.Abs(converxity[j - 1]) == 0.0)
                                {
                                    hiMaxCoord.xytoBL(nodes[j].Y, nodes[j].X, ref lat, ref lon);
                                    list.Add(new PointD(lat, lon, 0.0));
                                    l.Add(new PointXY(lat, lon));
                                    continue;
                                }
                                PointXY prevPoint = new PointXY(nodes[j - 1].X, nodes[j - 1].Y);
                                PointXY curPoint = new PointXY(nodes[j].X, nodes[j].Y);
                                PointXY center = default(PointXY);
                                double radius = 0.0;
                                double startAngle = 0.0;
                                double sweepAngle = 0.0;
                                HCollector.FunctionClass.ConvertTools.LWPolylineToArc(curPoint, prevPoint, converxity[j - 1], ref center, ref radius, ref startAngle, ref sweepAngle);
                                if (Math.Abs(sweepAngle) < 1.0)
                                {
                                    hiMaxCoord.xytoBL(nodes[j].Y, nodes[j].X, ref lat, ref lon);
                                    list.Add(new PointD(lat, lon, 0.0));
                                    l.Add(new PointXY(lat, lon));
                                    continue;
                                }
                                double step = 0.0;
                                if (sweepAngle > 0.0)
                                {
                                    while (step++ <= sweepAngle)
                                    {
                                        double angle = (startAngle + step) * 0.017453292519943295;
                                        hiMaxCoord.xytoBL(center.dEast + radius * Math.Sin(angle), center.dNorth + radius * Math.Cos(angle), ref lat, ref lon);
                                        list.Add(new PointD(lat, lon, 0.0));
                                    }
                                }
                                else
                                {
                                    while (step-- >= sweepAngle)
                                    {
                                        double angle = startAngle + step;
                                        if (angle < 0.0)
                                            angle += 360.0;
                                        angle *= 0.017453292519943295;
                                        hiMaxCoord.xytoBL(center.dEast + radius * Math.Sin(angle), center.dNorth + radius * Math.Cos(angle), ref lat, ref lon);
                                        list.Add(new PointD(lat, lon, 0.0));
                                    }
                                }
                            }
                            dxfLWPolyline.NodePoint = list.ToArray();
                            dxfLWPolyline.NodeCount = dxfLWPolyline.NodePoint.Length;
                            // Unlike other block layers, each converted block LWPolyline is
                            // appended to the top-level list, so DxfLwPolylines returns it too;
                            // because it is already in mConverted, a later call skips it in the
                            // top-level loop.
                            this.mLwPolylineList.Add(dxfLWPolyline);
                        }
                        if (layer is DXFArc)
                        {
                            DXFArc dxfArc = (DXFArc)layer;
                            hiMaxCoord.xytoBL(dxfArc.StartPoint.Y, dxfArc.StartPoint.X, ref lat, ref lon);
                            dxfArc.StartPoint.X = lat;
                            dxfArc.StartPoint.Y = lon;
                            l.Add(new PointXY(lat, lon));
                            hiMaxCoord.xytoBL(dxfArc.EndPoint.Y, dxfArc.EndPoint.X, ref lat, ref lon);
                            dxfArc.EndPoint.X = lat;
                            dxfArc.EndPoint.Y = lon;
                            l.Add(new PointXY(lat, lon));
                        }
                        if (layer is DXFHatch)
                        {
                            // Block hatches are converted like top-level hatch boundaries but stay
                            // out of the hatch list.
                            DXFLWPolyline[] boundarys = ((DXFHatch)layer).BoundaryArray;
                            for (int j = 0; j < boundarys.Length; j++)
                            {
                                PointD[] nodes = boundarys[j].NodePoint;
                                // This loop covers every node of each block hatch boundary.
                                for (int n = 0; n < nodes.Length; n++)
                                {
                                    hiMaxCoord.xytoBL(nodes[n].Y, nodes[n].X, ref lat, ref lon);
                                    nodes[n].X = lat;
                                    nodes[n].Y = lon;
                                    l.Add(new PointXY(lat, lon));
                                }
                            }
                        }
                    }
                }
            }

            // Points are the last entity kind converted, so they come last among this call's
            // additions to the extent list.
            foreach (DXFPoint dxfPoint in this.mPointList)
            {
                if (!this.mConverted.Add(dxfPoint))
                    continue;
                hiMaxCoord.xytoBL(dxfPoint.Point.Y, dxfPoint.Point.X, ref lat, ref lon);
                dxfPoint.Point.X = lat;
                dxfPoint.Point.Y = lon;
                l.Add(new PointXY(lat, lon));
            }

            // For DXF data the stored header union is converted corner by corner: South with West
            // gives the south-west corner, North with East the north-east.
            if (this.mIsDxfData)
            {
                hiMaxCoord.xytoBL(this.mDxfRect.ToSouth, this.mDxfRect.ToWest, ref lat, ref lon);
                CoordRect.ToSouth = lat;
                CoordRect.ToWest = lon;
                hiMaxCoord.xytoBL(this.mDxfRect.ToNorth, this.mDxfRect.ToEast, ref lat, ref lon);
                CoordRect.ToNorth = lat;
                CoordRect.ToEast = lon;
            }

            // All four sides at zero count as no rectangle.
            bool isEmpty = CoordRect.ToSouth == 0 && CoordRect.ToWest == 0 && CoordRect.ToNorth == 0 && CoordRect.ToEast == 0;
            // The converted header rectangle is kept only for DXF data that is non-empty, with a
            // Height not above 0.05 and a Width not above 10; in every other case, including all
            // DEP loads, the rectangle is rebuilt from the extent points. Example: a header giving
            // Height 0.02 and Width 0.03 is kept.
            if (!isEmpty && !(CoordRect.Height > 0.05) && !(CoordRect.Width > 10.0) && this.mIsDxfData)
                return;

            // Extent points are averaged first; with no points the division is 0 / 0, the means
            // become NaN, and the loop below does nothing, leaving CoordRect unchanged.
            double sumEast = 0;
            double sumNorth = 0;
            for (int j = 0; j < l.Count; j++)
            {
                sumEast += l[j].dEast;
                sumNorth += l[j].dNorth;
            }
            double meanEast = sumEast / l.Count;
            double meanNorth = sumNorth / l.Count;
            // The distance of the mean point from the origin is the cut-off: after the first
            // point, only points at least this far from the origin can widen the rectangle.
            double meanDistance = Math.Sqrt(meanEast * meanEast + meanNorth * meanNorth);

            bool hasFirst = false;
            for (int j = 0; j < l.Count; j++) //计算图纸范围
            {
                // Values beyond ±180 east or ±90 north are outside geographic range and are
                // ignored entirely.
                if (l[j].dEast > 180.0 || l[j].dEast < -180.0 || l[j].dNorth > 90.0 || l[j].dNorth < -90.0)
                    continue;
                // The first in-range point sets all four sides, replacing whatever the rectangle
                // held before.
                if (!hasFirst)
                {
                    CoordRect.ToWest = CoordRect.ToEast = l[j].dEast;
                    CoordRect.ToSouth = CoordRect.ToNorth = l[j].dNorth;
                    hasFirst = true;
                    continue;
                }
                // Example: with points (dEast 120, dNorth 30), (122, 32) and (0, 0), the mean is
                // about (80.67, 20.67) at a distance of about 83.27. (120, 30) sets the rectangle,
                // (122, 32) at about 126.1 widens it to East 122 and North 32, and (0, 0) at
                // distance 0 is skipped.
                if (!(Math.Sqrt(l[j].dNorth * l[j].dNorth + l[j].dEast * l[j].dEast) >= meanDistance))
                    continue;

                // Because the rectangle starts from a single point, one point can move at most one
                // side per axis, so else-if is enough.
                if (l[j].dNorth < CoordRect.ToSouth)
                    CoordRect.ToSouth = l[j].dNorth;
                else if (l[j].dNorth > CoordRect.ToNorth)
                    CoordRect.ToNorth = l[j].dNorth;

                if (l[j].dEast < CoordRect.ToWest)
                    CoordRect.ToWest = l[j].dEast;
                else if (l[j].dEast > CoordRect.ToEast)
                    CoordRect.ToEast = l[j].dEast;
            }
        }
        #endregion
    }
}
