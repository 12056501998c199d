/*
 * Records survey points into per-line data files and keeps an in-memory list of survey lines for
 * display and range queries. AddRecord writes each point through the current record file, then
 * buffers it in TotalQueue. When the mark count, file size or elapsed time passes the configured
 * limit, it starts a new line named by GetNextName. AddSurveyLine moves buffered points into the
 * finished line before creating the next file, and FlushBuffer does the same on demand.
 * LoadRecordData rebuilds the line list from the .svy files on disk. A single lock object guards
 * the line list, the buffer and file writes.
 */
using System;
using System.IO;
using System.Collections.Generic;

using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;

using Collector;
using SurveyLib;

namespace SingleSurveyLib
{
    public partial class SingleSurveyLineManager : SurveyLineManager
    {
        /// <summary>
        /// 测线增加时的事件委托
        /// </summary>
        public delegate void AddSurveyLineHandle(object sender, SurveyLine line);

        //当前测线编号
        int markNumber;
        //当前测线下的数据项
        List<SingleRecord> TotalQueue;

        /// <summary>
        /// Lock shared by every member that touches surveyLines, TotalQueue or the current record
        /// file; Monitor locks are re-entrant, so AddRecord can call AddSurveyLine while already
        /// holding it.
        /// </summary>
        object obj = new object();

        //全部测线
        List<SurveyLine> surveyLines;
        //当前测线名称
        string curLineName;
        //下一个编号
        int iNextNameNumber;
        //当前测线对象
        SurveyLine curSurveyLine;
        //录取参数
        RecordConditions parameter;

        /// <summary>
        /// 当前测线记录数量
        /// </summary>
        public int CurrentLineRecordCount = 0;

        /// <summary>
        /// 当前测线
        /// </summary>
        public SurveyLine[] SurveyLines
        {
            get 
            {
                // The empty array is replaced inside the lock; callers get a snapshot copy they
                // can iterate while new lines are being added.
                SurveyLine[] lines = new SurveyLine[0];
                lock (obj) { lines = this.surveyLines.ToArray(); }
                return lines; 
            }
        }
        /// <summary>
        /// 当前测线的编号
        /// </summary>
        public override int MarkNumber
        {
            //获取当前测线点的编号
            get{ return markNumber; }
        }

        /// <summary>
        /// 当前数据的总范围
        /// </summary>
        public AreaRect TotalRect{
            get{
                // Starts from an empty rectangle, so with no lines, or only lines whose ShowRect
                // is empty, the result stays empty.
                AreaRect rect = new AreaRect();
                SurveyLine[] lines = new SurveyLine[0];
                lock (obj) { lines = this.surveyLines.ToArray(); }
                foreach(SurveyLine line in lines)
                {
                    if (rect.IsEmpty && (!line.ShowRect.IsEmpty))
                    {
                        // The first non-empty line seeds the union; later lines only widen it.
                        rect = line.ShowRect;
                    }
                    else if(!line.ShowRect.IsEmpty)
                    {
                        // Union rule: west and south take the smaller value, north and east the
                        // larger. For example, rect W=10,E=20,S=5,N=15 and line W=8,E=18,S=7,N=16
                        // give W=8,E=20,S=5,N=16.
                        if (rect.ToWest > line.ShowRect.ToWest)
                        {
                            rect.ToWest = line.ShowRect.ToWest;
                        }
                        if (rect.ToNorth < line.ShowRect.ToNorth)
                        {
                            rect.ToNorth = line.ShowRect.ToNorth;
                        }
                        if (rect.ToEast < line.ShowRect.ToEast)
                        {
                            rect.ToEast = line.ShowRect.ToEast;
                        }
                        if (rect.ToSouth > line.ShowRect.ToSouth)
                        {
                            rect.ToSouth = line.ShowRect.ToSouth;
                        }
                    }
                    
                }
                return rect;
            } 
        }

        /// <summary>
        /// 数据文件以测线为单位进行增加的时候的，事件通知
        /// </summary>
        public event AddSurveyLineHandle AfterAddSurveyLine;

        public SingleSurveyLineManager()
            : base()
        {
            // The buffer holds points written to the current file that are not yet part of any
            // SurveyLine object.
            TotalQueue = new List<SingleRecord>();
            lock (obj) { this.surveyLines = new List<SurveyLine>(); }
            this.curLineName = "";

            // The recording parameters are read once here; the file-size limit in AddRecord uses
            // this captured value.
            this.parameter = HiMaxSys.ProjectTask.RecordParam;


        }
        //通过当前编号名称规则，获取下一个编号的名称
        private string GetNextName()
        {
            // Snapshot of the data directory, taken once; the uniqueness check below compares
            // candidate names only against this list.
            DirectoryInfo info = new DirectoryInfo(this.dataDirectory);
            FileInfo[] fis = info.GetFiles();

            SurveyLineName name = HiMaxSys.ProjectTask.SurveyLineNameConfig;

            string headName = string.Empty;
            string dateName = string.Empty;
            string codName = string.Empty;
            string lineName = string.Empty;

            if (name.UseHead)
            {
                headName = name.Head;
            }

            if (name.UseTime)
            {
                // Timestamp suffix in the form yyyyMMdd-HHmmss, preceded by a dash.
                dateName = "-" + GetStringDateTime(DateTime.Now);
            }

            if (name.UseCode)
            {
                // The number always restarts from the stored Code plus one step, e.g. Code 5 and
                // Increase 1 give 6, regardless of iNextNameNumber's current value.
                iNextNameNumber = name.Code + name.Increase;
                codName = iNextNameNumber.ToString();
            }

            bool bEqual = true;
            while (bEqual)
            {
                // Name order is head, number, then time, e.g. "L6-yyyyMMdd-HHmmss".
                lineName = headName + codName + dateName;

                bEqual = false;
                for (int n = 0; n < fis.Length; n++)
                {
                    // Prefix match on head plus number, so an existing "L60..." file also blocks
                    // "L6" and moves on to "L7".
                    if (fis[n].FullName.Contains(this.dataDirectory + "\\" + headName + codName))
                    {
                        //名称已存在，编号继续递增
                        iNextNameNumber += name.Increase;
                        // The number is rewritten into codName even when UseCode is off, so a
                        // clash always produces a numbered name.
                        codName = iNextNameNumber.ToString();
                        bEqual = true;
                        break;
                    }
                }
            }

            //修改编号计数
            name.Code = iNextNameNumber;

            // Persists the advanced Code to the project so the numbering continues across
            // sessions.
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);

            return lineName;
        }

        //通过时间转换成字符串
        private string GetStringDateTime(DateTime time)
        {

            // Month, day and time parts are zero-padded to two digits, so the result is always 15
            // characters for a four-digit year.
            return (time.Year.ToString() +
                time.Month.ToString("00") +
                time.Day.ToString("00") +
                "-" +
                time.Hour.ToString("00") +
                time.Minute.ToString("00") +
                time.Second.ToString("00"));           
        }

        //读取无效数据文件的名称列表
        private string[] GetInvaildDataName()
        {
            List<string> strs = new List<string>();

            // A missing or unreadable invaild.sv yields an empty list; lines read before an error
            // are still returned.
            try
            {
                using (StreamReader sr = new StreamReader(this.dataDirectory + "\\invaild.sv"))
                {
                    while (!sr.EndOfStream)
                    {
                        strs.Add(sr.ReadLine());
                    }
                }

            }
            catch { }



            return strs.ToArray();
        }
        /*
        从指定路径获得所有单次采集数据文件列表
        */
        /// <summary>
        /// 从数据目录中，重新加载录取数据
        /// </summary>
        public override void LoadRecordData()
        {
            try
            {
                // Only .svy files are loaded; every existing line object is discarded first.
                FileInfo[] fis = (new DirectoryInfo(this.dataDirectory)).GetFiles("*.svy");

                lock (obj) { this.surveyLines.Clear(); }
                //读取无效文件记录的文件
                string[] vaildFiles = GetInvaildDataName();

                foreach (FileInfo i in fis)
                {
                    SurveyFile file = new SurveyFile();
                    if (file.Open(i.FullName, OpenMode.Read))
                    {
                        SurveyLine line = new SurveyLine();
                        line.FileName = Path.GetFileNameWithoutExtension(i.FullName);
                        // Whole megabytes, truncated: a 5,500,000-byte file gives 5.
                        line.FileSize = (int)(i.Length / (1024 * 1024));
                        line.LineName = file.RunlineName;

                        // A line is hidden when its run line name appears in invaild.sv.
                        line.bShow = Array.FindIndex(vaildFiles, f => f == line.LineName) == -1;

                        foreach (object boj in file.ReadRecords())
                        {
                            // Exact type checks, so records of any other type, including
                            // subclasses, are skipped.
                            if (boj.GetType() == typeof(SingleRecord))
                            {
                                SingleRecord record = (SingleRecord)boj;
                                line.Add(record);

                            }
                            else if (boj.GetType() == typeof(TrackRecord))
                            {
                                //把编号记录转换成测点记录
                                TrackRecord tRecord = (TrackRecord)boj;

                                SingleRecord _record = new SingleRecord();

                                _record.Time = tRecord.Time;

                                _record.SampleB = tRecord.SampleB;
                                _record.SampleL = tRecord.SampleL;

                                _record.Height = tRecord.Height;

                                _record.SampleEast = tRecord.SampleEast;
                                _record.SampleNorth = tRecord.SampleNorth;

                                _record.WaterHeight = tRecord.WaterHeight;

                                // Bit value 1 of the track quality becomes Set1 on the converted
                                // point.
                                if ((((int)tRecord.SampleQuality) & 1) != 0)
                                {
                                    _record.SampleQuality |= SingleRecord.DepthQuality.Set1;
                                }

                                // Every converted point carries TrackData, marking it as
                                // originating from a track record.
                                _record.SampleQuality |= SingleRecord.DepthQuality.TrackData;

                                _record.MarkNumber = tRecord.MarkNumber;

                                line.Add(_record);
                            }
                        }

                        // A line is listed only if its file opened; Close runs whether or not Open
                        // succeeded.
                        lock (obj) { this.surveyLines.Add(line); }
                    }
                    file.Close();

                }

            }
            catch { }
              
        }

        /// <summary>
        /// 增加一项测线名称
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool AddSurveyLine(string name)
        {
            // Starting a line restarts the record count and mark numbering from zero.
            this.CurrentLineRecordCount = 0;
            this.iNextNameNumber = 0;
            this.markNumber = 0;


            this.curLineName = name;

            try
            {
                lock (obj)
                {
                    // Points buffered for the previous line are attached to it before
                    // curSurveyLine is replaced; with no previous line they are dropped.
                    if (TotalQueue.Count > 0)
                    {
                        if (curSurveyLine != null)
                        {
                            //把线中遗留下的数据缓存，全部放到线对象中
                            curSurveyLine.AddRange(TotalQueue.ToArray());
                        }
                        //清除全部遗留的缓存记录
                        TotalQueue.Clear();
                    }
                }
            }
            catch { }

            try
            {
                lock (obj)
                {
                    //创建录取数据文件
                    if (!this.CreateRecordFile(this.dataDirectory + "\\" + name + ".svy"))
                    {
                        //建立数据文件出错
                        return false;
                    }

                    //建立测线
                    SurveyLine file = new SurveyLine();
                    file.FileName = name;
                    file.FileSize = 0;
                    file.LineName = name;
                    file.bShow = true;

                    this.curSurveyLine = file;

                    surveyLines.Add(file);

                    // Handlers run while the lock is held, so they must not wait on another thread
                    // that needs this manager.
                    if (AfterAddSurveyLine != null)
                    {
                        //测线创建事件产生
                        AfterAddSurveyLine(this, file);
                    }
                }

                return true;
            }
            catch
            { }

            // Reached only when an exception was thrown after the buffer step.
            return false;

        }


        /// <summary>
        /// 以一个测点为单位，增加当前测点的测量数据
        /// </summary>
        /// <param name="point"></param>
        public bool AddRecord(SingleRecord point)
        {
            // The first point with no open file starts a line named by its own timestamp.
            if (curSurveyFile == null)
            {
                //没有数据文件时，以测点时间作为测线名称建立新测线
                if (!this.AddSurveyLine(this.GetStringDateTime(point.Time)))
                {
                    return false;
                }
            }

            // Bit value 4 marks a numbered point; its number is one more than the previous
            // numbered point in the current line.
            if ((((int)point.SampleQuality) & 4) != 0)
            {
                markNumber++;

                point.MarkNumber = this.markNumber;
            }

            lock (this.obj)
            {
                // The point is written before any limit check, so the point that crosses a limit
                // ends up in the old file.
                if (!curSurveyFile.Write(point))
                {
                    //写入记录失败
                    return false;
                }

                //文件超过指定限制后，产生文件切换动作
                if (HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsMarkNum)
                {
                    // Exceeding, not reaching, the limit triggers the switch: with LimitValue 100
                    // the switch follows mark 101.
                    if (point.MarkNumber > HiMaxSys.CurrentDisplayConfig.FileLimitParam.LimitValue)
                    {
                        // AddSurveyLine flushes the buffer into the finished line first, so this
                        // point is queued into the new line's buffer even though it was written to
                        // the old file.
                        if (!this.AddSurveyLine(this.GetNextName()))
                        {
                            //单次采集数据文件发生创建错误，发生错误
                            return false;
                        }
                    }
                }
                else if (HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsFileSize)
                {
                    // FileMaxSize is in megabytes: 10 gives a limit of 10,485,760 bytes of file
                    // position.
                    if (curSurveyFile.Position > (this.parameter.FileMaxSize * (1024 * 1024)))
                    {
                        if (!this.AddSurveyLine(this.GetNextName()))
                        {
                            //单次采集数据文件发生创建错误，发生错误
                            return false;
                        }
                    }
                }
                else if (HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsTimeLength)
                {
                    // Elapsed time is measured from the line's StartRecordTime to this point's own
                    // timestamp, not the clock.
                    TimeSpan ts = point.Time - curSurveyLine.StartRecordTime;

                    // Limit is in minutes, compared as whole seconds: 30 minutes allows up to 1800
                    // s and switches at 1801 s.
                    if ((int)ts.TotalSeconds > (int)(HiMaxSys.CurrentDisplayConfig.FileLimitParam.LimitTimeLength * 60))
                    {
                        if (!this.AddSurveyLine(this.GetNextName()))
                        {
                            //单次采集数据文件发生创建错误，发生错误
                            return false;
                        }
                    }
                }

                //加入队列
                TotalQueue.Add(point);

                // Counts queued points since the last AddSurveyLine, which resets it.
                CurrentLineRecordCount = CurrentLineRecordCount + 1;
            }
            

            return true;

        }

        /// <summary>
        /// 以一个编号点为单位，增加当前编号点的数据
        /// </summary>
        /// <param name="point"></param>
        public bool AddRecord(TrackRecord point)
        {
            // Same automatic line creation as the SingleRecord overload, using the track point's
            // time.
            if (curSurveyFile == null)
            {
                //没有数据文件时，以编号点时间作为测线名称建立新测线
                if (!this.AddSurveyLine(this.GetStringDateTime(point.Time)))
                {
                    return false;
                }
            }

            // For track points bit value 1 marks the numbered point, and the number is assigned
            // after a file is created, as creating one restarts the count.
            if ((((int)point.SampleQuality) & 1) != 0)
            {
                markNumber++;

                point.MarkNumber = this.markNumber;
            }

            lock (obj)
            {
                if (!curSurveyFile.Write(point))
                {
                    return false;
                }

                //文件超过指定限制后，产生文件切换动作
                if (HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsMarkNum)
                {
                    // Only the mark-number and file-size limits apply here; the size check runs
                    // whenever the mark-number limit is off, with no time-length check.
                    if (point.MarkNumber > HiMaxSys.CurrentDisplayConfig.FileLimitParam.LimitValue)
                    {
                        if (!this.AddSurveyLine(this.GetNextName()))
                        {
                            //单次采集数据文件发生创建错误，发生错误
                            return false;
                        }
                    }
                }
                else if (curSurveyFile.Position > (this.parameter.FileMaxSize * (1024 * 1024)))
                {
                    if (!this.AddSurveyLine(this.GetNextName()))
                    {
                        //单次采集数据文件发生创建错误，发生错误
                        return false;
                    }
                }

                // The buffer stores only SingleRecord, so the track point is converted with the
                // same field mapping LoadRecordData uses for track records read from disk.
                SingleRecord rec = new SingleRecord();

                rec.Time = point.Time;

                rec.SampleB = point.SampleB;
                rec.SampleL = point.SampleL;

                rec.Height = point.Height;

                rec.SampleEast = point.SampleEast;
                rec.SampleNorth = point.SampleNorth;

                rec.WaterHeight = point.WaterHeight;

                if ((((int)point.SampleQuality) & 1) != 0)
                {
                    rec.SampleQuality |= SingleRecord.DepthQuality.Set1;
                }

                rec.SampleQuality |= SingleRecord.DepthQuality.TrackData;

                // Copies the number assigned above; points without bit value 1 keep whatever
                // MarkNumber they arrived with.
                rec.MarkNumber = point.MarkNumber;

                //加入队列
                TotalQueue.Add(rec);

                this.CurrentLineRecordCount = this.CurrentLineRecordCount + 1;
            }

            return true;
        }

        /// <summary>
        /// 把缓存中的记录全部放到当前测线对象中，并清除缓存
        /// </summary>
        public void FlushBuffer()
        {
            // Hands buffered points to the current line; with no current line they are discarded.
            lock (obj)
            {
                if (curSurveyLine != null)
                {
                    //把线中遗留下的数据缓存，全部放到线对象中
                    curSurveyLine.AddRange(TotalQueue.ToArray());
                }
                //清除全部遗留的缓存记录
                TotalQueue.Clear();
            }
        }


        /// <summary>
        /// 
        /// 用于获取当前数据文件的录取数据采集数组
        /// 
        /// </summary>
        public SingleRecord[] GetBuffer()
        {
            SingleRecord[] buffer = new SingleRecord[0];

            lock (obj)
            {
                // Returns a copy, so callers do not see later additions and cannot alter the
                // buffer.
                buffer = TotalQueue.ToArray();
            }

            return buffer;
        }

        /// <summary>
        /// 关闭此对象
        /// </summary>
        public override void Dispose()
        {

            // Buffered points are dropped, not flushed into their line, before the base class
            // releases its resources.
            lock (obj)
            {
                //清除全部遗留的缓存记录
                TotalQueue.Clear();

                //将内存值归零
                surveyLines.Clear();

            }
            base.Dispose();

        }
    }
}
