/*
 * Shuts down the survey form's hardware and prepares its recording view. Shutdown first stops the
 * processing timers and worker thread, then detaches the form's handlers from each configured
 * device and closes it. The recording setup adds a survey-line layer and a ship layer to the chart
 * viewer and subscribes to recording and map-import events. The remaining members switch between
 * the light and dark themes, build recording names from the project's naming settings or a dialog,
 * and convert integrated navigation records into the GPS data form.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Collector;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using HCollector;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SingleSurveyLib;
using SingleSurvey.Properties;
using Survey;
using WeifenLuo.WinFormsUI.Docking;
using QUADATIA;
using QUADATIA.CommunicationLibrary;
using DeviceDriver.IntegratedDriver;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 方法

        /// <summary>
        /// 反注册硬件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void DevicesDispose()
        {
            #region 数据处理线程

            // The processing timer and worker are stopped and the wait handle is signalled before
            // the thread is stopped, so a worker blocked on the handle wakes up and ends rather than
            // staying parked during shutdown.
            timer1.Enabled = false;
            timer2.Stop();
            waitHandle.Set();

            // The join-or-abort step runs only when a worker thread exists, so shutdown also works
            // if processing never started.
            if (workerThread != null)
            {
                // Abort can throw if the thread is already finished or in a state that rejects it;
                // the exception is swallowed so device release below still runs. The woken worker is
                // waited for and only one still busy (in an Invoke) is aborted: under Mono an abort
                // that reaches a thread as it ends brings the process down.
                try
                {
                    if (!workerThread.Join(1000))
                        workerThread.Abort();
                }
                catch
                {
                }
            }

            #endregion

            #region 数据接收

            // Each device below is handled the same way: skip it if null, detach the form's
            // handlers, then close it. This means any subset of devices can be configured.
            if (gps != null)
            {
                // The position handler is attached to the analyzer's parsed position message,
                // while OnData delivers raw bytes. Both subscriptions must be removed before
                // closing.
                gps.DataAnalyzer.Msg.Position.GetNewData -= Position_GetNewData;
                gps.OnData -= MOnReceivedGpsDataBytes;
                gps.Close();
            }

            #endregion

            #region PPS系统

            // PPS timing uses two devices: one is watched for serial pin changes (the pulse) and
            // the other is parsed for time messages.
            if (PPSPulseDevcie != null)
            {
                PPSPulseDevcie.PinChanged -= OnPpsPinChanged;
                PPSPulseDevcie.Close();
            }

            if (PPSZDADevice != null)
            {
                PPSZDADevice.DataAnalyzer.Msg.GetNewData -= OnPpsTimeReceived;
                PPSZDADevice.Close();
            }

            #endregion

            #region 数据接收

            if (sounder != null)
            {
                sounder.OnData -= sounderDevice_OnData;
                sounder.Close();
            }

            if (compass != null)
            {
                compass.OnData -= compassDevice_OnData;
                compass.Close();
            }

            if (compass2 != null)
            {
                compass2.OnData -= compassDevice2_OnData;
                compass2.Close();
            }

            // The heading receivers are subscribed only through their position messages, so that
            // is the only handler removed from each.
            if (headingGps != null)
            {
                headingGps.DataAnalyzer.Msg.Position.GetNewData -= HeadingPosition_GetNewData;
                headingGps.Close();
            }

            if (headingGps2 != null)
            {
                headingGps2.DataAnalyzer.Msg.Position.GetNewData -= HeadingPosition2_GetNewData;
                headingGps2.Close();
            }

            if (integratedDevice != null)
            {
                integratedDevice.OnData -= integratedDevice_OnData;
                integratedDevice.Close();
            }

            #endregion
        }

        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RecordInit()
        {
            string shipContourPath;

            chartLayersViewer.KeyDown += OnKeyDown;
            // Layer IDs are offset from the first chart layer's ID. If that ID is 10, the survey
            // lines get 12 and the ship gets 13. ChartLayers must therefore hold at least one
            // layer.
            surveyLineLayer = new SurveyLineLayer(chartLayersViewer.DataProcessHandle, chartLayersViewer.CoordinateLayer, (SingleSurveyLineManager)this.surveyLineManager, chartLayersViewer.ChartLayers[0].ChartLayerID + 2);
            surveyLineLayer.Tag = false;
            chartLayersViewer.AddUserLayer(surveyLineLayer);
            shipLayer = new ShipLayer(chartLayersViewer.DataProcessHandle, chartLayersViewer.CoordinateLayer, chartLayersViewer.ChartLayers[0].ChartLayerID + 3);
            shipLayer.RedrawEvent += new EventHandler(this.shipLayer_RedrawEvent);
            // The outline is scaled to the ship's size and the antenna placed by the project's device
            // positions, so the layer needs both before the outline is loaded.
            shipLayer.ResetBoat(new NormalBoat(), HiMaxSys.ProjectTask.DevicePositionParam);

            // The path joins the config path, "Image\" and the contour name, so the config path
            // must already end with a separator. A failed load only shows a message, and the ship
            // layer is still added below.
            shipContourPath = HiMaxSys.Config.Path + @"Image\" + HiMaxSys.ProjectTask.BoatShape.ContourName;
            if (!shipLayer.LoadBoatShape(shipContourPath))
            {
                MessageBox.Show(Resources.ShipContourLoadFailed);
            }

            chartLayersViewer.AddUserLayer(shipLayer);
            // The line-switch button is hidden when recording setup starts.
            toolStripButtonSwitchLine.Visible = false;
            ((SingleSurveyInfo)SurveyInfo).RecordingChanged += new EventHandler(SurveyInfo_RecordingChanged);
            this.MapImortReset += new ResetMapImportEventHandler(this.ResetMapImport);
        }

        /// <summary>
        /// The handler is empty here; because it is virtual, a derived form can supply the
        /// behaviour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void toolStripMenuItemSounderForm_Click(object sender, EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void toolStripButtonThemeChange_Click(object sender, EventArgs e)
        {
            // The button text stands for the theme the click will switch to. Dark text switches to
            // dark and relabels the button to light, and light text does the reverse. Any other
            // text does nothing. Only the dark branch calls OnThemeChanged.
            if (string.Equals(toolStripButtonThemeChange.Text, Resources.ThemeDarkText))
            {
                toolStripButtonThemeChange.Text = Resources.ThemeLightText;
                HiMaxSys.themestyle = ThemeStyle.dark;
                toolStripButtonThemeChange.Image = Resources.light;
                OnThemeChanged();

                // Invoke needs a window handle, so the refresh is skipped until the handle exists.
                if (this.IsHandleCreated)
                {
                    this.Invoke(new EventHandler(RefreshTheme_Click));
                }
            }
            else if (string.Equals(toolStripButtonThemeChange.Text, Resources.ThemeLightText))
            {
                toolStripButtonThemeChange.Text = Resources.ThemeDarkText;
                HiMaxSys.themestyle = ThemeStyle.light;
                toolStripButtonThemeChange.Image = Resources.dark;

                if (this.IsHandleCreated)
                {
                    this.Invoke(new EventHandler(RefreshTheme_Changed));
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual string GetRecordName(ref int selectLineNum, bool bSwitch)
        {
            // When bSwitch is true, the name is built from the project's naming settings without a
            // dialog; otherwise the user enters it.
            if (bSwitch)
            {
                SurveyLineName nameConfig = HiMaxSys.ProjectTask.SurveyLineNameConfig;
                string head = nameConfig.Head;
                bool useHead = nameConfig.UseHead;
                int code = nameConfig.Code;
                bool useCode = nameConfig.UseCode;
                int increase = nameConfig.Increase;
                bool useTime = nameConfig.UseTime;
                string timeText = GetTimeString(DateTime.Now);
                string recordName = "";

                if (useHead)
                {
                    recordName = recordName + head;
                }

                // With Code 5 and Increase 1, the stored code becomes 6 and "6" is appended, so a
                // head of "L" gives "L6".
                if (useCode)
                {
                    nameConfig.Code = code + increase;
                    recordName = recordName + nameConfig.Code.ToString();
                }

                if (useTime)
                {
                    // The time part follows an underscore only when something precedes it. If
                    // head, code and time are all disabled, the result is an empty string.
                    if (string.Equals(recordName, ""))
                    {
                        recordName = timeText;
                    }
                    else
                    {
                        recordName = recordName + "_" + timeText;
                    }
                }

                // selectLineNum receives the current code even when the code is not part of the
                // name. The project parameters are saved, so the naming settings are persisted
                // before returning.
                selectLineNum = nameConfig.Code;
                HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
                return recordName;
            }

            RecordNameFrm recordNameFrm = new RecordNameFrm();
            recordNameFrm.SetLineNum(selectLineNum, bSwitch);
            // On cancel the method returns an empty string and leaves selectLineNum unchanged.
            if (recordNameFrm.ShowDialog() != DialogResult.OK)
            {
                return string.Empty;
            }

            selectLineNum = recordNameFrm.SelectedLine;
            return recordNameFrm.LineName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetTimeString(System.DateTime e)
        {
            // The format is year, then two-digit month and day, an underscore, then two-digit
            // hour, minute and second. For example, 9:05:03 on day 7 of month 3 gives the year
            // followed by "0307_090503".
            string timeText = e.Year.ToString() + e.Month.ToString("00") + e.Day.ToString("00") + "_" + e.Hour.ToString("00") + e.Minute.ToString("00") + e.Second.ToString("00");
            return timeText;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DeviceDriver.GpsDriver.GpsDataEx IntegratedToGpsData(HCollector.DataSturct.IntegratedInfo e)
        {
            DeviceDriver.GpsDriver.GpsDataEx o;

            o = new GpsDataEx();
            // Degrees are converted to radians: 30° becomes about 0.5236. Height is copied
            // unchanged.
            o.Position.Data.Blh84.B = e.Latitude * Math.PI / 180;
            o.Position.Data.Blh84.L = e.Longitude * Math.PI / 180;
            o.Position.Data.Blh84.H = e.Heigh;
            // The time is counted from the GPS epoch as whole weeks plus seconds of week. Week 2
            // and 3600 s give 14 days plus one hour, and the result stays on the GPS time scale.
            o.Time.Data = new DateTime(1980, 1, 6).AddDays(7 * e.GpsWeek).AddSeconds(e.GpsTime);
            // Only the first TrackNum entry receives the satellite count.
            o.Position.Data.TrackNum[0] = e.Nsv;

            // The mapping is INVALID→Invalid, COARSE→Float, PROCESSING→DGPS, STABLE→RTK and
            // ALINGNING→Error. Any other status falls through to PPP.
            if (e.GINSStatus == IntegratedInfo.IntegratedQuality.INVALID)
            {
                o.Position.Data.PositionType = GpsPositionType.Invalid;
            }
            else if (e.GINSStatus == IntegratedInfo.IntegratedQuality.COARSE)
            {
                o.Position.Data.PositionType = GpsPositionType.Float;
            }
            else if (e.GINSStatus == IntegratedInfo.IntegratedQuality.PROCESSING)
            {
                o.Position.Data.PositionType = GpsPositionType.DGPS;
            }
            else if (e.GINSStatus == IntegratedInfo.IntegratedQuality.STABLE)
            {
                o.Position.Data.PositionType = GpsPositionType.RTK;
            }
            else if (e.GINSStatus == IntegratedInfo.IntegratedQuality.ALINGNING)
            {
                o.Position.Data.PositionType = GpsPositionType.Error;
            }
            else
            {
                o.Position.Data.PositionType = GpsPositionType.PPP;
            }

            // Position and time are flagged as new so consumers treat them as fresh. Pdop is not
            // filled from the integrated record, so it is flagged as not new.
            o.Position.GetNew = true;
            o.Time.GetNew = true;
            o.Pdop.GetNew = false;
            return o;
        }
    }
}
