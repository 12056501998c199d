/*
 * Holds survey records grouped by survey line, keeping a running bounding rectangle of their
 * SampleB and SampleL values. A SurveyLine feeds each record to its newest RecordPointsCell,
 * tracks its own overall bounds, first and last record times and a total count, and opens a new
 * cell once the current one is large. RecordPointsCell serialises access to its list and bounds
 * with a private lock. SelectRecordValue pairs one record with the name of its line.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using HCollector.DataSturct;

namespace SingleSurveyLib
{
    public class RecordPointsCell
    {
        /// <summary>
        /// Guards both RecordList and ShowRect, so a count, index or snapshot never sees a
        /// half-finished Add.
        /// </summary>
        private object rLock = new object();
        private List<SingleRecord> RecordList; //记录列表
        public Collector.AreaRect ShowRect;//测线范围


        public int Count
        {
            get { lock (rLock) { return RecordList.Count;} }
        }
        public void Add(SingleRecord pt)
        {
            lock(rLock)
            {
                // Bounds are widened only by an existing record set; SampleB drives north/south
                // and SampleL drives east/west.
                if (RecordList.Count > 0)
                {
                    if (pt.SampleB > ShowRect.ToNorth)
                    {
                        ShowRect.ToNorth = pt.SampleB;
                    }
                    else if (pt.SampleB < ShowRect.ToSouth)
                        ShowRect.ToSouth = pt.SampleB;

                    if (pt.SampleL > ShowRect.ToEast)
                        ShowRect.ToEast = pt.SampleL;
                    else if (pt.SampleL < ShowRect.ToWest)
                        ShowRect.ToWest = pt.SampleL;
                }
                else
                {
                    // The first record collapses the rectangle to a single point, since the
                    // starting rectangle's values are not meaningful.
                    ShowRect.ToSouth = ShowRect.ToNorth = pt.SampleB;
                    ShowRect.ToEast = ShowRect.ToWest = pt.SampleL;
                }

                RecordList.Add(pt);
            }
        }
        public SingleRecord this[int Index]
        {
            get { lock (rLock) { return RecordList[Index]; } }
        }

        public SingleRecord[] Records
        {
            // Returns a copy, so callers can iterate it while other threads keep adding.
            get { lock (rLock) { return RecordList.ToArray(); } }
        }

        public RecordPointsCell()
        {
            RecordList = new List<SingleRecord>();
        }
    }

    public class SurveyLine
    {
        public string FileName;
        public int FileSize;
        public string LineName;              //测线组名称
        public bool bShow;
        public DateTime StartRecordTime;//开始记录的时间
        public DateTime EndRecordTime;  //记录结束的时间
        public Collector.AreaRect ShowRect;//测线范围

        private List<RecordPointsCell> RecordCells;//超过1000个记录就变为新的单元
        public int TotalCount;

        public RecordPointsCell this[int Index]
        {
            get { return RecordCells[Index]; }
        }
        public int CellsCount { get { return RecordCells.Count; } }
        public SurveyLine()
        {
            RecordCells = new List<RecordPointsCell>();
        }
        public void Add(SingleRecord pt)
        {
            RecordPointsCell cell; 
            // The first record creates the first cell and seeds the line's bounds and both
            // timestamps.
            if(RecordCells.Count==0)
            {
                RecordCells.Add(new RecordPointsCell());
                ShowRect.ToSouth = ShowRect.ToNorth = pt.SampleB;
                ShowRect.ToEast = ShowRect.ToWest = pt.SampleL;
                EndRecordTime = StartRecordTime = pt.Time;
            }
            else
            {
                if (pt.SampleB > ShowRect.ToNorth)
                {
                    ShowRect.ToNorth = pt.SampleB;
                }
                else if (pt.SampleB < ShowRect.ToSouth)
                    ShowRect.ToSouth = pt.SampleB;

                if (pt.SampleL > ShowRect.ToEast)
                    ShowRect.ToEast = pt.SampleL;
                else if (pt.SampleL < ShowRect.ToWest)
                    ShowRect.ToWest = pt.SampleL;
            }

            RecordCells[RecordCells.Count - 1].Add(pt);

            // Splits only at a record with bit 4 of SampleQuality set once the cell passes 1000
            // records; for example, a qualifying 1001st record stays in the old cell and also
            // starts the new one, so it is stored twice but counted once in TotalCount.
            if (RecordCells[RecordCells.Count - 1].Count > 1000 && ((int)pt.SampleQuality & 4) != 0)
            {
                cell = new RecordPointsCell();
                cell.Add(pt);
                RecordCells.Add(cell);
            }

            // Assumes records arrive in time order; the latest one added defines the end time.
            EndRecordTime = pt.Time;
            TotalCount++;
        }

        public void AddRange(SingleRecord[] pt)
        {

            foreach (SingleRecord r in pt)
                Add(r);
        }

    }

    public class SelectRecordValue
    {
        public SingleRecord Record;
        public string SureyLineName;
        public SelectRecordValue(string line, SingleRecord r)
        {
            SureyLineName = line;
            Record = r;
        }
    }


}
