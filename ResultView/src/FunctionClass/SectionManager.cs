/*
 * Keeps the list of sections, tracks which one is current and which are checked, and raises events
 * when either changes. Setting ResData builds a fresh grid: each result point's B/L is converted
 * to plane x/y and paired with its result height. InsertData then fills the data nodes of horizon
 * sections with heights read from that grid, so ResData must be set first. Save writes all
 * sections to FilePath in a count/type/payload binary layout. Load reads that layout back from
 * every .sec file in the section directory and appends what it reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;

namespace ResultView.FunctionClass
{
    public class SectionManager
    {
        public delegate void OnCurrentSectionChangeEventHandler(Section section);
        public delegate void OnCheckSectionEventHandler(Section[] sections);

        /// <summary>
        /// Target of Save; the constructor sets it to the section directory plus the section file
        /// name, and callers may reassign it.
        /// </summary>
        private string _filePath = string.Empty;

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        /// <summary>
        /// Directory derived from the current project path in the constructor; Load scans it for
        /// .sec files.
        /// </summary>
        private string _saveSectionPath = string.Empty;

        /// <summary>
        /// Stays null until ResData is assigned, so InsertData needs ResData set beforehand.
        /// </summary>
        public GridFunction GridFunction;

        private Section _currSection;
        /// <summary>
        /// 当前剖面
        /// </summary>
        public Section CurrSection
        {
            get { return _currSection; }
            set
            {
                // The previous section is deselected before being replaced, so at most the new
                // section keeps its own Selected state.
                if (_currSection != null)
                {
                    _currSection.Selected = false;
                }
                _currSection = value;

                // Raised on every assignment, including null or the same section, and receives the
                // new value.
                if (OnCurrentSectionChange != null)
                {
                    OnCurrentSectionChange(_currSection);
                }
            }
        }

        /// <summary>
        /// 当前剖面改变事件
        /// </summary>
        public event OnCurrentSectionChangeEventHandler OnCurrentSectionChange;

        /// <summary>
        /// 选中剖面改变事件
        /// </summary>
        public event OnCheckSectionEventHandler OnCheckSection;

        private List<Section> _sections;

        public Section[] Sections
        {
            // Returns a copy, so changing the array does not add or remove sections.
            get { return _sections.ToArray(); }
            
        }

        private Collector.CoordinateLayer Coord;

        private SCollector.FunctionClass.ResFileInfo[] _resData;

        public SCollector.FunctionClass.ResFileInfo[] ResData
        {
            get { return _resData; }
            // Every assignment discards the old grid and rebuilds it from scratch from the new
            // files; the value must be non-null because its Length is read.
            set
            {
                _resData = value;

                this.GridFunction = new GridFunction();

                List<GridData> dataList = new List<GridData>();

                for (int i = 0; i < _resData.Length; i++)
                {
                    SCollector.FunctionClass.ResFileInfo tempResFileInfo = _resData[i];

                    SCollector.FunctionClass.ResPointData[] points = tempResFileInfo.Points;

                    for (int j = 0; j < points.Length; j++)
                    {
                        GridData gridData = new GridData();

                        SCollector.FunctionClass.ResPointData p = points[j];

                        double x = 0d, y = 0d;
                        // The sample's B and L are converted to plane coordinates, written into x
                        // and y through the ref parameters.
                        HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(p.OrgData.SampleB, p.OrgData.SampleL,
                            ref x, ref y);

                        gridData.GPoint = new Collector.PointXY(x, y);
                        // The original point is kept as the tag so a grid value can be traced back
                        // to its source sample.
                        gridData.Tag = p;

                        
                        gridData.Height = tempResFileInfo.GetReslut(p, true);

                        dataList.Add(gridData);
                    }
                }

                // All points from all files go into one grid, and the child grid is created only
                // after the data has been added.
                this.GridFunction.AddData(dataList.ToArray());

                this.GridFunction.CreateChildGrid();
            }
        }

        private List<Section> _checkedSections;

        public Section[] CheckedSections
        {
            get { return _checkedSections.ToArray(); }
            // The existing list is refilled rather than replaced, and subscribers receive a copy
            // of the new contents.
            set
            {
                _checkedSections.Clear();
                _checkedSections.AddRange(value);
                OnCheckSection(CheckedSections);
            }
        }


        /// <summary>
        /// 构造器
        /// </summary>
        public SectionManager(Collector.CoordinateLayer coord)
        {
            _sections = new List<Section>();

            this.Coord = coord;

            _checkedSections = new List<Section>();

            // The directory constant is appended directly to the project's folder, so it must
            // supply its own separator.
            _saveSectionPath = Path.GetDirectoryName(HCollector.DataSturct.HiMaxSys.CurrentProjectPath) + ResultViewConst.SectionDirectory;

            if (!Directory.Exists(_saveSectionPath))
            {
                Directory.CreateDirectory(_saveSectionPath);
            }

            // The file name is likewise concatenated straight onto the directory path.
            FilePath = _saveSectionPath + ResultViewConst.SectionFileName;
        }

        /// <summary>
        /// 增加一个剖面
        /// </summary>
        /// <param name="pointList"></param>
        public void Add(Collector.PointXY[] pointList)
        {
            // A polyline with fewer than two points cannot form a section and is ignored without
            // notice.
            if (pointList.Length < 2)
                return;

            SectionBaseStruct section = new SectionBaseStruct(Coord);

            section.AddNode(pointList, true);

            _sections.Add(section);
        }

        /// <summary>
        /// 增加一个剖面
        /// </summary>
        /// <param name="section"></param>
        public void Add(Section section)
        {
            _sections.Add(section);
        }

        /// <summary>
        /// 移除一个剖面
        /// </summary>
        /// <param name="section"></param>
        public void Remove(Section section)
        {
            _sections.Remove(section);
        }

        /// <summary>
        /// 根据坐标点选择剖面
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public bool Select(Point pt)
        {
            // The first section in list order whose Select accepts the point wins, so earlier
            // sections take priority on overlap.
            foreach (Section sec in _sections)
            {
                if (sec.Select(pt))
                {
                    if (sec.Type == SectionType.Horizon)
                    {
                        // For a horizon section, the current section becomes its inner
                        // CurrentSection, not the horizon container itself.
                        this.CurrSection = (sec as SectionHorizonStruct).CurrentSection;
                    }
                    else
                    {
                        this.CurrSection = sec;
                    }
                    return true;
                }
            }

            return false;
        }

        public bool Save()
        {
            try
            {
                // FileMode.Create truncates any existing file, so the file holds only the sections
                // present now.
                using (FileStream fs = new FileStream(_filePath, FileMode.Create))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        // The layout is a 4-byte section count, then for each section a 4-byte
                        // type followed by the section's own data. For two sections that is count
                        // 2, then type plus payload twice, which Load reads back with ReadInt32.
                        byte[] length = BitConverter.GetBytes(_sections.Count);
                        bw.Write(length, 0, length.Length);

                        foreach (Section item in _sections)
                        {
                            byte[] type = BitConverter.GetBytes((int)item.Type);
                            bw.Write(type, 0, type.Length);

                            item.Write(bw);
                        }
                    }
                }

                return true;
            }
            catch
            {
                // Any exception yields false, and the file may be left partly written.
                return false;
            }
        }

        public bool Load()
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(_saveSectionPath);

                // Every .sec file in the directory is read, not only FilePath. Sections are
                // appended without clearing the list, so calling Load twice duplicates them.
                FileInfo[] infos = di.GetFiles("*.sec");
                foreach (FileInfo temp in infos)
                {
                    using (FileStream fs = new FileStream(temp.FullName, FileMode.Open))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            int length = br.ReadInt32();

                            SectionType tempType;
                            SectionBaseStruct node = null;

                            SectionHorizonStruct hNode = null;

                            for (int i = 0; i < length; i++)
                            {
                                // The type tag chooses which class reads the following bytes, so
                                // it must match what Save wrote before each payload.
                                tempType = (SectionType)br.ReadInt32();

                                if (tempType == SectionType.Horizon)
                                {
                                    hNode = new SectionHorizonStruct(Coord);
                                    hNode.Type = tempType;

                                    // A section whose Read returns false is dropped. The loop
                                    // still goes on to read the next type from wherever Read left
                                    // the stream.
                                    if (hNode.Read(br))
                                    {
                                        _sections.Add(hNode);
                                    }
                                }
                                else
                                {
                                    node = new SectionBaseStruct(Coord);
                                    node.Type = tempType;

                                    if (node.Read(br))
                                    {
                                        _sections.Add(node);
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch
            {
                // Sections added before the failure remain in the list.
                return false;
            }
        }

        /// <summary>
        /// Only horizon sections are processed; other section types keep their heights unchanged.
        /// </summary>
        public void InsertData()
        {
            GridData tempGridData;

            foreach (Section item in _sections)
            {
                if (item.Type == SectionType.Horizon)
                {
                    SectionBaseStruct[] nodes = (item as SectionHorizonStruct).HorizonSections;

                    for (int i = 0; i < nodes.Length; i++)
                    {
                        SectionDataStruct[] datas = nodes[i].Datas;
                        for (int j = 0; j < datas.Length; j++)
                        {
                            SectionDataStruct data = datas[j];

                            tempGridData = new GridData();

                            // The out parameter overwrites the freshly created object, and a null
                            // result leaves the node's previous height in place.
                            GridFunction.GetInsertData(data.Position, out tempGridData);

                            if (tempGridData == null)
                                continue;

                            data.Height = tempGridData.Height;
                        }
                    }
                }
            }
        }

        /// <param name="section"></param>
        public void Checked(Section section)
        {
            // No duplicate check is made, so checking the same section twice lists it twice.
            _checkedSections.Add(section);
            OnCheckSection(_checkedSections.ToArray());
        }

        /// <param name="section"></param>
        public void UnChecked(Section section)
        {
            // Remove takes out only the first occurrence, so a section checked twice stays checked
            // once.
            _checkedSections.Remove(section);
            OnCheckSection(_checkedSections.ToArray());
        }
    }
}
