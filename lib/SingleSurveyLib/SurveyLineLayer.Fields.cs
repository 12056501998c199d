using System;
using System.Collections.Generic;
using System.Threading;
using Collector;
using HCollector.DataSturct;
using SCollector.FunctionClass;
using SurveyLib;

namespace SingleSurveyLib
{
    /// <summary>
    /// The state of the survey line layer: the view it draws in (coordinateLayer), the line manager it draws
    /// from, the picture the drawing thread works on (workLayer) and the last finished one (bufferLayer), and
    /// the records drawn in the current view that Select picks from.
    /// </summary>
    public partial class SurveyLineLayer
    {
        private CoordinateLayer coordinateLayer;
        private SurveyLineManager lineManager;
        private CoordinateLayer workLayer;
        private CoordinateLayer bufferLayer;
        private Thread drawThread;
        private volatile ProcessStatus drawStatus;
        private volatile bool cancelDraw;
        private volatile bool needRedraw;
        private volatile bool bufferReady;
        private int markSize;
        private int showSpace;
        private int cellIndex;
        private SingleRecord lastRecord;
        private SingleRecord[] bufferRecords;
        private readonly object selectLock = new object();
        private readonly List<SelectRecordValue> selectRecords = new List<SelectRecordValue>();

        /// <summary>True while the view follows the ship; a change of scale then doesn't cancel a running draw.</summary>
        public bool FollowMode;

        public SurveyLineLayer(IntPtr hdc, CoordinateLayer coordinateLayer, SingleSurveyLineManager lineManager)
            : this(hdc, coordinateLayer, lineManager, 0)
        {
        }

        /// <summary>
        /// The layer of the lines lineManager records and reads, drawn in the view of coordinateLayer with the
        /// display settings of the program (CurrentDisplayParams).
        /// </summary>
        public SurveyLineLayer(IntPtr hdc, CoordinateLayer coordinateLayer, SingleSurveyLineManager lineManager, int idLayer)
            : base(hdc, coordinateLayer, idLayer)
        {
            this.coordinateLayer = coordinateLayer;
            this.lineManager = lineManager;
            workLayer = new CoordinateLayer();
            bufferLayer = new CoordinateLayer();
            drawStatus = ProcessStatus.Finish;
            Tag = false;
            CurrentDisplayParams = HiMaxSys.CurrentDisplayConfig.RecordParam;
            lineManager.AfterAddSurveyLine += OnAfterAddSurveyLine;
        }
    }
}
