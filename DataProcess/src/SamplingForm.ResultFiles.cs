/*
 * Runs the sampling form's file workflow: opening a survey file, smoothing depth data on a worker
 * thread, filtering records by GPS quality, and writing temp and result files. Opening a file
 * first goes through ConfirmAndSave, which writes the temp file whenever a file is current and may
 * offer to save results when sampling has run but dataSaved is still false. Reading and smoothing
 * start a worker thread that copies the UI thread's culture, while a LoadingForm is shown modally.
 * saveResFile builds the result file name from the sampling model, then sets dataSaved and enables
 * the grid button.
 */
namespace DataProcess
{
    using DataCorrect.Controls;
    using HCollector.DataSturct;
    using SCollector.FunctionClass;
    using Survey.Controls;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    public partial class SamplingForm : Form
    {
        /// <summary>
        /// Sets up a FilterHelpers job and runs its ProcessEditAction on a new thread. With index 1
        /// the helper gets a copy of each record's WaterHeight plus an output array of the same
        /// length. Any other index passes the whole ProcessData array instead. Previous/next
        /// navigation is disabled and currentErrPos is reset to -1 before the job starts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void btnSmooth_Click(SmoothModel smoothModel, int nWindows, int index)
        {
            FilterHelpers helper = new FilterHelpers();
            helper.index = index;
            helper.HostForm = this;
            helper.smoothModel = smoothModel;
            helper.nWindows = nWindows;
            this.toolStripButtonNext.Enabled = false;
            this.toolStripButtonPre.Enabled = false;
            this.currentErrPos = -1;
            helper.arrHeightIn = null;
            helper.arrHeightOut = null;
            helper.pdlist = null;
            // Only one input is set, arrHeightIn/arrHeightOut or pdlist, and the other stays null
            // from the lines above, so the helper can tell the two modes apart.
            if (helper.index == 1)
            {
                helper.arrHeightIn = new double[((ProcessData[])GetDepthData(this.depthControl)).Length];
                for (int i = 0; i < helper.arrHeightIn.Length; i++)
                {
                    helper.arrHeightIn[i] = ((ProcessData[])GetDepthData(this.depthControl))[i].OriginalData.WaterHeight;
                }
                helper.arrHeightOut = new double[helper.arrHeightIn.Length];
            }
            else
            {
                helper.pdlist = (ProcessData[])GetDepthData(this.depthControl);
            }
            helper.isDefault = false;
            // The loading form is created and stored on the helper before the thread starts, so
            // the worker can reach it while it runs.
            helper.load = new LoadingForm();
            SetLoadingLabelText(helper.load, GetSmoothingText());
            System.Threading.Thread th = new System.Threading.Thread(helper.ProcessEditAction);
            SaveSamplingLog(this.samplingcls);
            // The worker copies the caller's culture and UI culture so that text it formats or
            // loads matches the rest of the UI.
            th.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            th.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            th.Start();
            // ShowDialog is called after Start, so the user can't interact with the form while the
            // loading dialog is open.
            helper.load.ShowDialog();
        }

        /// <summary>
        /// Returns false only when the user answers Yes to the save prompt and saveResFile then
        /// fails; callers treat false as a reason to stop. With no current file it returns true
        /// without writing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ConfirmAndSave()
        {
            if (GetCurrentFile(this.samplingcls) == null)
            {
                return true;
            }
            // The temp file is written before the sampling check, so it is saved even when no
            // sampling has been done.
            this.SaveTempFile();
            if (!this.samplingSet.IsSampling)
            {
                return true;
            }
            if (!this.dataSaved)
            {
                if (MessageBox.Show("点抽稀按钮后没有保存文件，是否需要保存文件（建议使用文件菜单中）? ", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (!this.saveResFile())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ReloadSrcFiles()
        {
        }

        /// <summary>
        /// Switches to selectFile and reads it. Nothing changes if ConfirmAndSave returns false, so
        /// a failed result save keeps the current file open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void btnOpenfile_Click(FileAttribute selectFile)
        {
            if (!this.ConfirmAndSave())
            {
                return;
            }
            SetCurrentFile(this.samplingcls, selectFile);
            if (GetCurrentFile(this.samplingcls) != null)
            {
                ReadState o = new ReadState
                {
                    Owner = this,
                    readResult = false
                };
                // The survey data is read right here on the UI thread. The thread started below
                // only runs PollUntilReady on the ReadState while the loading form is shown.
                o.readResult = this.samplingcls.ReadSurveydata(ParasSetForm.isRPHCorrect);
                o.loadF = new LoadingForm();
                SetLoadingLabelText(o.loadF, GetReadingText());
                o.loadF.ShowInTaskbar = false;
                Thread thread = new Thread(o.PollUntilReady);
                thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thread.Start();
                o.loadF.ShowDialog();
            }
            // This runs whether or not a file was read: when the clear button is selected, wave
            // and double-wave display are switched back on and the button turns red.
            if (this.clearButton.Selected)
            {
                SetShowDoubleWave(this.depthControl, true);
                SetShowWave(this.depthControl, true);
                this.clearButton.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Stores the new GPS condition and then reopens the current file through
        /// btnOpenfile_Click. That means the confirm-and-save step runs and the file is read again
        /// after the condition changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GPSConditionChange(RecordLimit condition)
        {
            this.m_GPSConditions = condition;
            FileAttribute selectFile = (FileAttribute)GetCurrentFile(this.samplingcls);
            this.btnOpenfile_Click(selectFile);
        }

        /// <summary>
        /// Fills in Speed on tempPoints as it goes and returns one HeightDepthCorrection per temp
        /// point, holding height, depth, height correction and the matching processData entry.
        /// processData must be at least as long as tempPoints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private HeightDepthCorrection[] BuildHeightCorrections(ResPointData[] resPoints, TempPointData[] tempPoints, ProcessData[] processData)
        {
            HeightDepthCorrection[] speedItems = new HeightDepthCorrection[tempPoints.Length];
            TimeSpan span = new TimeSpan();
            for (int i = 0; i < speedItems.Length; i++)
            {
                speedItems[i] = new HeightDepthCorrection();
                speedItems[i].Number = i;
                speedItems[i].OriginalDatas = tempPoints[i].OrgData;
                speedItems[i].SpeedCorrection = tempPoints[i].SpeedCorrect;
                speedItems[i].RecordNumber = tempPoints[i].OrgData.RecordNumber;
                if (i > 0)
                {
                    // Speed is planar distance over elapsed time. For example, east changing by 3
                    // and north by 4 over 2 s gives sqrt(9+16)/2 = 2.5. When two points share a
                    // timestamp, the previous speed is copied so there is no division by zero.
                    span = tempPoints[i].OrgData.Time.Subtract(tempPoints[i - 1].OrgData.Time);
                    if (span.TotalSeconds == 0.0)
                    {
                        speedItems[i].Speed = speedItems[i - 1].Speed;
                        tempPoints[i].Speed = tempPoints[i - 1].Speed;
                    }
                    else
                    {
                        double distance = Math.Sqrt(Math.Pow(tempPoints[i].OrgData.SampleEast - tempPoints[i - 1].OrgData.SampleEast, 2.0) + Math.Pow(tempPoints[i].OrgData.SampleNorth - tempPoints[i - 1].OrgData.SampleNorth, 2.0));
                        speedItems[i].Speed = distance / span.TotalSeconds;
                        tempPoints[i].Speed = (float)speedItems[i].Speed;
                    }
                    // Point 0 has no predecessor, so it takes point 1's speed once that is known.
                    // With a single point, no speed is ever assigned.
                    if (i == 1)
                    {
                        speedItems[0].Speed = speedItems[1].Speed;
                        tempPoints[0].Speed = tempPoints[1].Speed;
                    }
                }
            }

            HeightDepthCorrection[] hdas = new HeightDepthCorrection[tempPoints.Length];
            for (int k = 0; k < hdas.Length; k++)
            {
                hdas[k] = new HeightDepthCorrection();
                hdas[k].Number = k;
                hdas[k].Height = tempPoints[k].OrgData.WaterHeight;
                hdas[k].Depth = tempPoints[k].OrgData.SampleDepthH;
                hdas[k].HeightCorrection = tempPoints[k].HeightCorrect;
                hdas[k].OriginalDatas = processData[k].OriginalData;
                hdas[k].RecordNumber = tempPoints[k].OrgData.RecordNumber;
            }
            return hdas;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessData[] GetFilteredData(ProcessData[] oriDepthData, RecordLimit conditions)
        {
            // Kept records stay in their input order in a new array, and oriDepthData itself is
            // left unchanged.
            List<ProcessData> list = new List<ProcessData>();
            ProcessData[] points;
            // Each mode keeps a different GPS quality set. None drops only records with no
            // quality, Dgps also drops Single, Rtk keeps only Fixed, and Float
            // keeps only Float. Any other value returns an empty array.
            switch (conditions)
            {
                case RecordLimit.None:
                    points = oriDepthData;
                    for (int num = 0; num < points.Length; num++)
                    {
                        ProcessData data = points[num];
                        if (data.OriginalData.GpsQuality != GPSInfo.GPSQuality.None)
                        {
                            list.Add(data);
                        }
                    }
                    break;

                case RecordLimit.Dgps:
                    points = oriDepthData;
                    for (int num = 0; num < points.Length; num++)
                    {
                        ProcessData data = points[num];
                        if (data.OriginalData.GpsQuality != GPSInfo.GPSQuality.None && data.OriginalData.GpsQuality != GPSInfo.GPSQuality.Single)
                        {
                            list.Add(data);
                        }
                    }
                    break;

                case RecordLimit.Rtk:
                    points = oriDepthData;
                    for (int num = 0; num < points.Length; num++)
                    {
                        ProcessData data = points[num];
                        if (data.OriginalData.GpsQuality == GPSInfo.GPSQuality.Fixed)
                        {
                            list.Add(data);
                        }
                    }
                    break;

                case RecordLimit.Float:
                    points = oriDepthData;
                    for (int num = 0; num < points.Length; num++)
                    {
                        ProcessData data = points[num];
                        if (data.OriginalData.GpsQuality == GPSInfo.GPSQuality.Float)
                        {
                            list.Add(data);
                        }
                    }
                    break;
            }
            return list.ToArray();
        }

        /// <summary>
        /// Shows a message and returns false when sampling has not been run. Used as the gate
        /// before a result file is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool EnsureSampling()
        {
            if (!this.samplingSet.IsSampling)
            {
                ShowMessage(GetDefaultResource());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the sampled depth and height points as a result file. Returns true only when the
        /// sampling check passes and SaveResFile succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool saveResFile()
        {
            bool flag = false;
            string str = (string)GetResourceString(3438);
            if (this.samplingSet.Model == SamplingModel.SetMark)
            {
                str = (string)GetResourceString(3444);
            }
            else if (this.samplingSet.Model == SamplingModel.SetdisDeepest)
            {
                // The distance-based models put the sampling interval between two resource texts.
                // An interval of 5 gives base text, then "5", then the model's suffix.
                str = (string)GetResourceString(3438) + this.samplingSet.SamplingInservel.ToString() + (string)GetResourceString(3458);
            }
            else if (this.samplingSet.Model == SamplingModel.SetdisShallowest)
            {
                str = (string)GetResourceString(3438) + this.samplingSet.SamplingInservel.ToString() + (string)GetResourceString(3468);
            }
            else if (SamplingDataSet.Model == SamplingModel.SetMarkAndHand)
            {
                str = (string)GetResourceString(3478);
            }
            else if (SamplingDataSet.Model == SamplingModel.SetAll)
            {
                str = (string)GetResourceString(3504);
            }
            else
            {
                str = (string)GetResourceString(3438) + this.samplingSet.SamplingInservel.ToString();
            }

            // The full path is the result directory, then the current file's name, then the
            // model-specific suffix, then one more resource string.
            string str2 = this.samplingcls.ResultDatapath + ((FileAttribute)GetCurrentFile(this.samplingcls)).FileName + str + (string)GetResourceString(948);
            // Depth records and the height editor's points are merged into the result point array
            // that is written out.
            ResPointData[] pointDatas = (ResPointData[])ProcessToResult(GetDepthData(this.depthControl), GetHeightPoints(this.heightEdit));
            ResFileInfo rfi = new ResFileInfo();
            rfi.bCoordCorrect = false;
            rfi.bDelayCorrect = false;
            rfi.bDraftCorrect = false;
            // Height correction is the only correction flagged on the written file; the other
            // flags are explicitly cleared.
            rfi.bHeightCorrect = true;
            rfi.bTideCorrect = false;
            rfi.Points = pointDatas;
            rfi.EchoType = (int)((FileAttribute)GetCurrentFile(this.samplingcls)).DepthM;
            // An empty point array leaves RecordTime unset instead of indexing past the end.
            if (pointDatas.Length != 0)
            {
                rfi.RecordTime = pointDatas[0].OrgData.Time.ToString();
            }

            if (!this.EnsureSampling())
            {
                return flag;
            }
            if (!SaveResFile(str2, rfi))
            {
                return flag;
            }
            // The saved message is posted through InvokeOnControl only when the window handle
            // exists, so no invoke is attempted on a form without a handle.
            if (this.IsHandleCreated)
            {
                InvokeOnControl(this, new EventHandler(HandlerHolder.Instance.ShowSavedMessage));
            }
            flag = true;
            ((FileAttribute)GetCurrentFile(this.samplingcls)).SamplingFile = (string)GetFileBaseName(str2);
            // Setting dataSaved stops ConfirmAndSave from prompting again for this result, and the
            // log records the new SamplingFile name.
            this.dataSaved = true;
            SaveSamplingLog(this.samplingcls);
            this.gridButton.Enabled = true;
            return flag;
        }

        /// <summary>
        /// Converts the current depth data and height points to temp records and writes them to the
        /// current file's temp path. A current file must be set, and ConfirmAndSave checks this
        /// before calling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveTempFile()
        {
            TempPointData[] tempData = (TempPointData[])ProcessToTempData(GetDepthData(this.depthControl), GetHeightPoints(this.heightEdit));
            return SaveTempFile(((FileAttribute)GetCurrentFile(this.samplingcls)).FileTempPath, tempData);
        }
    }
}
