/*
 * Keeps an ordered list of BaseLine containers, each holding Line objects, saves them as one
 * serialized byte snapshot in a per-project file, and provides snapshot-based undo and redo. Load
 * and LoadFromStream refill the list, then recompute the running line counter computeNum and the
 * bounding box AllView. Add, Remove, RemoveAt and ReComputeLines keep each container's lineNum and
 * each Line's running totalNum in step through ReComputeLineNums. The field oldpltemp holds the
 * last saved, loaded, undone or redone snapshot. NeedSave compares against it, and it is the
 * current point between the two stacks. Most list access goes through lockObj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using HCollector.DataSturct;
using Collector;
using System.ComponentModel;
using DXFReader;

namespace SurveyLib
{
    /// <summary>
    /// Container indexes (lineNum) follow list positions, and totalNum numbers every Line across
    /// all containers in list order. Methods that change the list must therefore renumber
    /// afterwards, as Add and both Remove methods do.
    /// </summary>
    public class PLManager
    {
        /// <summary>
        /// 当前保存完毕
        /// </summary>
        public event EventHandler SaveEvent;

        /// <summary>
        /// 当前保存的数据
        /// </summary>
        private byte[] oldpltemp;
        /// <summary>
        /// 保存是否允许Redo标志
        /// </summary>
        private bool redo=false;
        /// <summary>
        /// 取出堆栈的值入栈
        /// </summary>
        private Stack<byte[]> StackUNDO = new Stack<byte[]>(); // Undo堆栈
        /// <summary>
        /// 入栈堆栈的值出栈
        /// </summary>
        private Stack<byte[]> StackRedo = new Stack<byte[]>(); // Redo堆栈

        /// <summary>
        /// 视图范围
        /// </summary>
        public AreaRect AllView;
        /// <summary>
        /// 保存文件路径
        /// </summary>
        private string filePath;
        /// <summary>
        /// 同步锁
        /// </summary>
        private object lockObj;
        public long lastLineNum;
        /// <summary>
        /// 线集合
        /// </summary>
        private List<Line> planLines;
        /// <summary>
        /// PL线容器集合
        /// </summary>
        private List<BaseLine> baseLines;
        public BaseLine CurrentBaseLine;

        /// <summary>
        /// When false, Save only replaces oldpltemp and writes the file. No undo entries are
        /// pushed, so CanUndo stays false unless entries were pushed while it was true.
        /// </summary>
        public bool EnableRedo
        {
            get { return redo; }
            set { redo = value; }
        }
        /// <summary>
        /// 当前是否可以撤销
        /// </summary>
        public bool CanUndo { get { return StackUNDO.Count > 0; } }
        /// <summary>
        /// 当前是否可以Redo
        /// </summary>
        public bool CanRedo { get { return StackRedo.Count > 0; } }
        /// <summary>
        /// Whether the lines differ from the state last saved or loaded (or nothing was saved or loaded yet).
        /// </summary>
        public bool NeedSave { get { return oldpltemp == null || !CreateSnapshot().SequenceEqual(oldpltemp); } }

        /// <summary>
        /// 关键点对象线获取
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public BaseLine this[int Index]
        {
            // An out-of-range index, negative or too large, yields null instead of throwing, so
            // callers must check the result.
            get
            {
                lock (lockObj)
                {
                    if (Index >= baseLines.Count)
                        return null;
                    else if (Index < 0)
                        return null;
                    return baseLines[Index];
                }
            }
        }
        /// <summary>
        /// 保存文件路径
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
        }


        /// <summary>
        /// 线集合
        /// </summary>
        public Line[] PlanLines
        {
            // Returns a copy taken under the lock, so callers can enumerate it while other threads
            // change the list. This list of Line objects is separate from the BaseLine containers
            // used by everything else here.
            get
            {
                lock (lockObj)
                {
                    return planLines.ToArray();
                } 
            }
        }

        /// <summary>
        /// 线集合
        /// </summary>
        public int PlanLinesCount
        {
            get { lock (lockObj) { return planLines.Count; } }
        }

        /// <summary>
        /// 空PL线管理类初始化
        /// </summary>
        public PLManager()
        {
            this.lockObj = new object();
            this.planLines = new List<Line>();
            this.baseLines = new List<BaseLine>();
            // When no project path is set, filePath stays null. FileStream then throws on it, and
            // the catch blocks in Load and WriteToFile turn that into a false result.
            if (HCollector.DataSturct.HiMaxSys.CurrentProjectPath != String.Empty)
            {
                string path = System.IO.Path.GetDirectoryName(HCollector.DataSturct.HiMaxSys.CurrentProjectPath) + @"\";
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // The file sits next to the project file and is named from the project number plus
                // the fixed suffix redline.sw, so each project gets its own file.
                path = path + HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectInfo.ProjectNumber + "redline.sw";
                this.filePath = path;
            }
        }
        /// <summary>
        /// 用于保存到栈中
        /// </summary>
        /// <param name="a">数据</param>
        private void PushUndo(byte[] a)
        {
            // The cap keeps only the newest 50 entries. For example, when the 101st push arrives,
            // the top 50 are moved onto StackRedo as scratch space and the 51 oldest are cleared.
            // The 50 are then moved back, so their order and the existing redo entries come out
            // unchanged.
            StackUNDO.Push(a);
            //限定堆栈长度
            if (StackUNDO.Count > 100)
            {
                for (int i = 0; i < 50; i++)
                    StackRedo.Push(StackUNDO.Pop());
                StackUNDO.Clear();
                for (int i = 0; i < 50; i++)
                    StackUNDO.Push(StackRedo.Pop());
            }
        }
        /// <summary>
        /// 用于栈保存
        /// </summary>
        /// <param name="a">数据</param>
        private void PushRedo(byte[] a)
        {
            // This mirrors PushUndo, using StackUNDO as the temporary holder: over 100 entries,
            // the newest 50 survive in their original order and the rest are dropped.
            StackRedo.Push(a);
            //限定堆栈长度
            if (StackRedo.Count > 100)
            {
                for (int i = 0; i < 50; i++)
                    StackUNDO.Push(StackRedo.Pop());
                StackRedo.Clear();
                for (int i = 0; i < 50; i++)
                    StackRedo.Push(StackUNDO.Pop());
            }
        }
        /// <summary>
        /// 撤销操作
        /// </summary>
        /// <returns></returns>
        public bool Undo()
        {
            MemoryStream ms = null;
            try
            {
                // The current snapshot moves onto the redo stack and the top undo snapshot becomes
                // current. It is then loaded into the list and written to the file, which also
                // raises SaveEvent. Without an oldpltemp there is nothing to push to redo, so the
                // call reports false.
                if (this.CanUndo)
                {
                    if (null != this.oldpltemp)
                    {
                        this.PushRedo(this.oldpltemp);
                        this.oldpltemp = this.StackUNDO.Pop();
                        ms = new MemoryStream(this.oldpltemp);
                        this.LoadFromStream(ms);

                        this.WriteToFile(this.oldpltemp);

                        return true;
                    }
                }
                return false;
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
        }
        /// <summary>
        /// Redo操作
        /// </summary>
        /// <returns></returns>
        public bool Redo()
        {
            MemoryStream ms = null;
            try
            {
                // This is the reverse of Undo: the current snapshot goes onto the undo stack,
                // which may trim it to 50, and the popped redo snapshot is loaded and written to
                // the file.
                if (this.CanRedo)
                {
                    if (this.oldpltemp == null)
                        return false;
                    this.PushUndo(this.oldpltemp);
                    this.oldpltemp = this.StackRedo.Pop();
                    ms = new MemoryStream(this.oldpltemp);
                    this.LoadFromStream(ms);
                    this.WriteToFile(this.oldpltemp);
                    return true;
                }
                return false;
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
        }
        /// <summary>
        /// 加载PL文件
        /// </summary>
        /// <returns></returns>
        public bool Load()
        {
            bool flag = false;
            try
            {
                // Any failure, such as a missing file or a null path, is swallowed and leaves flag
                // false. If the file could not be opened, the list is left as it was.
                using (FileStream stream = new FileStream(this.filePath, FileMode.Open))
                {
                    flag = this.LoadFromStream(stream);
                }
            }
            catch
            {
            }
            // The snapshot is taken from whatever the list now holds, even after a failed load.
            // That makes NeedSave false until the next change and gives Save a previous state to
            // push.
            this.oldpltemp = this.CreateSnapshot();
            return flag;
        }
        /// <summary>
        /// 从已经保存的文件中初始化
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool LoadFromStream(Stream a)
        {
            BaseLine[] linesValue;
            // The list is emptied before reading, so a stream that BaseLine.FromFileStream rejects
            // (null result) leaves no containers rather than the old ones. Between the two locked
            // blocks, other threads see an empty list.
            lock (lockObj)
            {
                baseLines.Clear();
            }
            linesValue = BaseLine.FromFileStream(a);
            if (linesValue == null)
                return false;
            lock (lockObj)
            {
                baseLines.AddRange(linesValue);
                // computeNum becomes the total LineCount of all loaded containers. For example,
                // containers with 3 and 2 lines give 5, the totalNum that the next Add starts
                // from.
                computeNum = 0;
                foreach (var b in baseLines)
                    computeNum += b.LineCount;
            }
            ComputeAllView();
            return true;
        }
        /// <summary>
        /// 将PL文件保存，不需要参数，自动寻找保存地址
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            ComputeAllView();
            byte[] snapshot = CreateSnapshot();
            // The previous snapshot is pushed even when nothing changed. In that case the redo
            // stack is kept, so an unchanged save does not discard undone states.
            if (redo && oldpltemp != null)
            {
                PushUndo(oldpltemp);
                // A save that changed the lines starts a new edit branch, so the undone states go.
                if (!snapshot.SequenceEqual(oldpltemp))
                    StackRedo.Clear();
            }

            // The new snapshot becomes the reference for NeedSave and the state that the next Undo
            // pushes onto the redo stack.
            oldpltemp = snapshot;

            return WriteToFile(oldpltemp);
        }
        /// <summary>
        /// 从流对象写到文件
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool WriteToFile(byte[] a)
        {
            bool bRet = false;
            try
            {
                // FileMode.Create truncates or creates the file, so the whole snapshot replaces
                // the old contents.
                using (FileStream stream = new FileStream(this.filePath, FileMode.Create))
                {
                    stream.Write(a, 0, a.Length);
                    bRet = true;
                }
            }
            catch { return false; }


            // SaveEvent is raised only after a successful write. The catch above returns before
            // reaching this point.
            if (this.SaveEvent != null)
            {
                this.SaveEvent(this, new EventArgs());
            }
            return bRet;
        }
        /// <summary>
        /// 生成Redo字节数组
        /// </summary>
        /// <returns></returns>
        private byte[] CreateSnapshot()
        {
            // Serializes a copy of the container list taken under the lock. Equal byte arrays are
            // what NeedSave and Save treat as unchanged.
            byte[] streambyte = BaseLine.ToFileStream(this.BaseLines);//获取流对象

            return streambyte;
        }
        /// <summary>
        /// 添加一定范围的PL线
        /// </summary>
        /// <param name="lines"></param>
        public void AddRange(BaseLine[] lines)
        {
            for (int i = 0; i < lines.Length; i++)
                this.Add(lines[i]);
        }
        /// <summary>
        /// 删除指定容器对象
        /// </summary>
        /// <param name="Index"></param>
        public void RemoveAt(int Index)
        {
            lock (lockObj)
            {
                // Listeners on BaseLineRemove run while the lock is held and before the container
                // leaves the list, so they still see it at its old index.
                if (Index >= 0 && Index < baseLines.Count)
                {
                    var line=baseLines[Index];
                    if (BaseLineRemove != null)
                        BaseLineRemove(line);//通知删除
                    // Re-entering the same lock is allowed because Monitor locks are re-entrant
                    // for the owning thread.
                    lock (lockObj)
                    {
                        baseLines.RemoveAt(Index);
                        ReIndex();
                    }
                    // Renumbering uses the removed container's old lineNum. After ReIndex, the
                    // container that followed it now has that index, so totals are redone from
                    // there. The previous container's last totalNum is the starting point.
                    ReComputeLineNums(StatusRe.Delete, line);
                }
            }
        }
        /// <summary>
        /// 删除指定线对象
        /// </summary>
        /// <param name="line"></param>
        public void Remove(Line line)
        {
            lock (lockObj)
            {
                this.planLines.Remove(line);
            }
        }
        /// <summary>
        /// 清空所有PL线容器
        /// </summary>
        public void Clear()
        {
            // Only the containers, bounds and running counter are reset. The separate Line list
            // and both undo and redo stacks are left untouched.
            lock (lockObj)
            {
                this.baseLines.Clear();
                this.AllView = default(AreaRect);
                computeNum = 0;
            }
        }
        /// <summary>
        /// 计算视图范围
        /// </summary>
        private void ComputeAllView()
        {
            lock (lockObj)
            {
                this.AllView = default(AreaRect);
                // The flag means "a point has been seen". The first point sets all four edges, and
                // later points only widen them: west and east track the smallest and largest
                // dEast, south and north the smallest and largest dNorth.
                bool first = false;
                foreach (var baseline in baseLines)
                {
                    var linearr = baseline.Lines;
                    foreach (var line in linearr)
                    {
                        for (int _index = 0; _index < line.Count; _index++)
                        {
                            var p = line[_index];
                            if (first)
                            {
                                if (p.dEast < AllView.ToWest)
                                {
                                    AllView.ToWest = p.dEast;
                                }
                                if (p.dNorth > AllView.ToNorth)
                                {
                                    AllView.ToNorth = p.dNorth;
                                }
                                if (p.dEast > AllView.ToEast)
                                {
                                    AllView.ToEast = p.dEast;
                                }
                                if (p.dNorth < AllView.ToSouth)
                                {
                                    AllView.ToSouth = p.dNorth;
                                }
                            }
                            else
                            {
                                // For example, points (E10, N5) then (E3, N8): the first sets W =
                                // E = 10 and S = N = 5, and the second lowers W to 3 and raises N
                                // to 8. With no points at all, AllView stays at its default.
                                AllView.ToEast = p.dEast;
                                AllView.ToNorth = p.dNorth;
                                AllView.ToSouth = p.dNorth;
                                AllView.ToWest = p.dEast;
                                first = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 删除PL线容器
        /// </summary>
        /// <param name="baseline"></param>
        public void Remove(BaseLine baseline)
        {
            // Here the event is raised before the lock is taken, unlike RemoveAt, so listeners run
            // outside the lock.
            if (BaseLineRemove != null)
                BaseLineRemove(baseline);//通知删除
            lock (lockObj)
            {
                baseLines.Remove(baseline);
                ReIndex();
                ReComputeLineNums(StatusRe.Delete, baseline);
            }
        }
        /// <summary>
        /// 添加PL线容器
        /// </summary>
        /// <param name="line"></param>
        public void Add(BaseLine line)
        {
            lock (lockObj)
            {
                baseLines.Add(line);
                // 重新计算lineNum索引
                line.lineNum = baseLines.Count - 1;
                // Continues numbering from computeNum. For example, if the earlier containers hold
                // 3 lines in total, this container's lines with addNum 0 and 1 get totalNum 3 and
                // 4, and computeNum becomes 5.
                ReComputeLineNums(StatusRe.Add, line);
            }
        }
        /// <summary>
        /// 重新排序
        /// </summary>
        public void ReIndex()
        {
            // Does not take the lock itself. The callers shown here call it while holding lockObj.
            for (int i = 0; i < baseLines.Count; i++)
            {
                baseLines[i].lineNum = i;
            }
        }
        /// <summary>
        /// 获取PL线容器
        /// </summary>
        public BaseLine[] BaseLines
        {
            get { lock (lockObj) { return baseLines.ToArray(); } }
        }
        /// <summary>
        /// 获取PL线容器数量
        /// </summary>
        public int BaseLinesCount
        {
            get { lock (lockObj) { return baseLines.Count; } }
        }
        /// <summary>
        /// 重计算
        /// </summary>
        /// <param name="line"></param>
        public void ReComputeLines(BaseLine line)
        {
            // Recomputes the container's own contents, lets listeners redraw it, then renumbers
            // totalNum from this container onward because its line count may have changed.
            line.ReCompute();//重计算点数量
            if (ReFreshChanged != null)//重计算
                ReFreshChanged(line);
            ReComputeLineNums(StatusRe.Modify, line);
        }

        /// <summary>
        /// 重画线条双击事件外部处理
        /// </summary>
        public event Action<BaseLine> ReFreshChanged;
        /// <summary>
        /// PL点关联切图线删除事件
        /// </summary>
        public event Action<BaseLine> BaseLineRemove;
        /// <summary>
        /// 获取一个可用的id
        /// </summary>
        /// <returns></returns>
        public int FindAvailableIndex()
        {
            var collector = new IdCollector();
            // With no containers there are no ids, so numbering starts at 1.
            if (baseLines.Count == 0)
                return 1;
            collector.idlist = new List<int>();
            baseLines.ForEach(collector.AddId);
            collector.idlist.Sort();
            // Returns the first gap in the sorted ids counting from 1. For example, ids 1, 2 and 4
            // give 3 (position 3 holds 4), and ids 1, 2 and 3 give 4. If no names yield an id, the
            // list is empty and the result is 1.
            for (int i = 1; i <= collector.idlist.Count; i++)
            {
                if (collector.idlist[i - 1] != i)
                    return i;
            }
            return collector.idlist.Count + 1;
        }

        private sealed class IdCollector
        {
            public List<int> idlist;
            public IdCollector()
            {
            }

            internal void AddId(BaseLine n)
            {
                try
                {
                    // Only names that start with the string form of 52 are considered, and the
                    // number is read from character 8 onward. A name shorter than 8 characters, a
                    // non-numeric tail or a value outside Int16 throws, and the catch makes that
                    // name simply ignored.
                    if (n.lineName.StartsWith(52.ToString()))
                    {
                        var num = n.lineName.Substring(8, n.lineName.Length - 8);
                        if (num.Length != 0)
                        {
                            int ret = Convert.ToInt16(num);
                            idlist.Add(ret);
                        }
                    }
                }
                catch { };
            }
        }
        /// <summary>
        /// 线条的计算数据
        /// </summary>
        private long computeNum;
        /// <summary>
        /// 重新计算所有线路的长度数据
        /// </summary>
        /// <param name="reStatus">操作类型</param>
        /// <param name="Planeline">操作对象</param>
        public void ReComputeLineNums(StatusRe reStatus, BaseLine Planeline)
        {
            Line[] lines;
            int i;
            switch (reStatus)
            {
                case StatusRe.Delete:
                case StatusRe.Modify:
                    // When the first container changed, every container is renumbered from 0, and
                    // computeNum ends as the total line count.
                    if (Planeline.lineNum == 0)
                    {
                        computeNum = 0;
                        foreach (var b in baseLines)
                        {
                            lines = b.Lines;
                            for (i = 0; i < lines.Length; i++)
                            {
                                Line line = lines[i];
                                line.totalNum = line.addNum + computeNum;
                            }
                            computeNum += b.LineCount;
                        }
                    }
                    else if (Planeline.lineNum > 0)
                    {
                        //更新这个点前面的累积，等这个点的下一个点序号=前面累积的个数
                        BaseLine preBaseLine = baseLines[Planeline.lineNum - 1];
                        if (preBaseLine.LineCount - 1 >= 0)
                        {
                            // The new start is one past the previous container's last totalNum.
                            // For example, if that value is 4, this container's lines with addNum
                            // 0 and 1 become 5 and 6, and computeNum moves to 7 before the next
                            // container. When the previous container is empty, nothing is
                            // renumbered.
                            computeNum = preBaseLine.Lines[preBaseLine.LineCount - 1].totalNum + 1;
                            for (int index = Planeline.lineNum; index < baseLines.Count; index++)
                            {
                                BaseLine b = baseLines[index];
                                lines = b.Lines;
                                for (i = 0; i < lines.Length; i++)
                                {
                                    Line line = lines[i];
                                    line.totalNum = line.addNum + computeNum;
                                }
                                computeNum += b.LineCount;
                            }
                        }
                    }
                    break;
                case StatusRe.Add:
                    // Adding appends at the end, so only the new container's lines need numbers,
                    // continuing from the running computeNum.
                    lines = Planeline.Lines;
                    for (i = 0; i < lines.Length; i++)
                    {
                        Line line = lines[i];
                        line.totalNum = line.addNum + computeNum;
                    }
                    computeNum += Planeline.LineCount;
                    break;
            }
        }
        /// <summary>
        /// 根据点号获取关键点对象
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public BaseLine FindBaseLineByLineNum(int num)
        {
            // Walks the containers with a cumulative line count and returns the first whose total
            // reaches num. For example, with counts 3 and 2, num 3 gives the first container, num
            // 4 the second, and num 6 gives null. This method does not take the lock.
            int val=0;
            foreach (var item in baseLines)
            {
                val += item.LineCount;
                if (num <= val)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 根据当前线获取上一个，如果不存在返回null
        /// </summary>
        /// <param name="curLine"></param>
        /// <returns></returns>
        public Line GetPreLine(Line curLine)
        {
            if (curLine != null)
            {
                if (baseLines.Contains(curLine.Container))
                {
                    //容器中
                    if (curLine.addNum != 0)
                    {
                        // Within a container the previous line is at addNum - 1, which assumes
                        // addNum equals the line's position in Lines. A clone is returned, so
                        // edits to the result do not reach the stored line.
                        return curLine.Container.Lines[(int)(curLine.addNum - 1)].Clone() as Line;
                    }
                    else
                    {
                        //偏移量为0
                        if (curLine.Container.lineNum - 1 >= 0)
                        {
                            // BaseLines copies the whole list under the lock on every access. The
                            // width set below is written onto the stored line itself before it is
                            // cloned.
                            BaseLine preBaseLine = this.BaseLines[curLine.Container.lineNum - 1];
                            if (preBaseLine.Lines.Length != 0)
                            {
                                //最后一条字线
                                preBaseLine.Lines[preBaseLine.LineCount - 1].LineWidth = (int)this.BaseLines[curLine.Container.lineNum - 1].LineWidth;
                                return preBaseLine.Lines[preBaseLine.LineCount - 1].Clone() as Line;
                            }
                            else
                                return curLine;
                        }
                        // At the very first container, or when the previous container is empty,
                        // the same object passed in is returned rather than a clone. Callers can
                        // detect the start by reference equality.
                        return curLine;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 根据当前线获取下一个，如果不存在返回null
        /// </summary>
        /// <param name="curLine"></param>
        /// <returns></returns>
        public Line GetNextLine(Line curLine)
        {
            if (curLine != null)
            {
                if (baseLines.Contains(curLine.Container))
                {
                    //容器中
                    if (curLine.addNum != curLine.Container.LineCount - 1)
                    {
                        return curLine.Container.Lines[(int)(curLine.addNum + 1)].Clone() as Line;
                    }
                    else
                    {
                        if (curLine.Container.lineNum + 1 < BaseLinesCount)
                        {
                            BaseLine nextBaseLine = this.BaseLines[curLine.Container.lineNum + 1];
                            if (nextBaseLine.Lines.Length != 0)
                            {
                                //新的开始线
                                nextBaseLine.Lines[0].LineWidth = (int)this.BaseLines[curLine.Container.lineNum + 1].LineWidth;
                                return nextBaseLine.Lines[0].Clone() as Line;
                            }
                            else
                                return curLine;
                        }
                        // In the last container, or before an empty next container, curLine itself
                        // is returned. Null is returned only for a null line or one whose
                        // container is not in the list.
                        return curLine;
                    }
                }
            }
            return null;
        }
    }
}
