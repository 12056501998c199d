/*
 * Turns incoming GPS, compass and azimuth readings into timestamped heading and attitude records
 * for the survey, and sets up the chart viewer this docked form draws on. Each device handler
 * stores its result on SurveyInfo and, while recording, passes it to surveyLineManager, then asks
 * the UI to refresh through InvokeHandler, rate-limited by the tick fields and the paused flags.
 * When a valid PPS record exists, reading times are rebuilt from it by adding the tick gap since
 * the PPS record. For the chart, ChartDataInit must run before ChartMapLayerInit because it fills
 * mapInfos, which the viewer then loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Collector;
using EncViewer;
using HCollector;
using HCollector.DataSturct;
using Survey.Controls;
using ControlLib;
using DeviceDriver.GpsDriver;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;


namespace Survey
{
    public partial class BaseForm : WeifenLuo.WinFormsUI.Docking.DockContent
    {

        protected BaseSurveyInfo SurveyInfo;
        /// <summary>
        /// Last fix from the heading antenna, rebuilt by HeadingGPSMessage; its Time also serves to
        /// drop repeated fixes.
        /// </summary>
        protected GPSInfo lastHeadingInfo;
        /// <summary>
        /// Fix from the position antenna; HeadingGPSMessage reads it as the start point of the
        /// azimuth to lastHeadingInfo.
        /// </summary>
        protected GPSInfo lastPositionInfo;
        protected GPSInfo startGpsInfo;
        protected SurveyLineManager surveyLineManager;

        /// <summary>
        /// Tick at the last heading UI refresh; refreshes happen only when more than 100 ticks have
        /// passed since this value.
        /// </summary>
        private int lastHeadingRefreshTick;
        private int lastAttitudeRefreshTick;
        /// <summary>
        /// When set, readings are still stored and resolved but the matching UI refresh is skipped.
        /// </summary>
        private bool attitudeRefreshPaused;
        private bool headingRefreshPaused;

        protected Mariner.ParamGather chartMapParams;
        protected Mariner.MapManager mapManager;
        protected EncViewer.ChartViewer chartViewerLayer;

        private Collector.ChartLayer chartLayer;
        private MapInfo[] mapInfos;
        protected MarkLayer markLayer;
        protected MarkType markTp;
        protected PointXY clickPos;
        private ToolState firstToolState;
        private ToolState secondToolState;
        private ToolState thirdToolState;
        protected SurveyLib.Mark addMark;
        protected SurveyLib.Mark editMark;
        private bool markEditing;
        private Collector.ChartLayer markChartLayer;
        private Collector.ChartLayer markEditChartLayer;
        private MarkToolForm markToolForm;
        protected MarkManager markLayerData;
        private Collector.ChartLayer planChartLayer;
        private DrawPLContainer drawPLContainer;
        protected PLineLayer planLineLayer;
        protected bool CanCatchPort;
        protected PLManager planLineLayerData;
        private Collector.ChartLayer lineChartLayer;
        private Collector.ChartLayer lineEditChartLayer;
        private LineToolForm lineToolForm;
        protected PlanDrawForm planDrawform;
        protected BaseLine editBaseLine;
        protected Line EditLine;
        private List<PointXY> editLinePoints;
        protected LineToolForm.Operation EditLineOperation;
        private EventHandler toolFormHandler;
        private bool toolFormActive;
        protected System.Windows.Forms.Cursor[] chartViewerCursor;
        protected System.Windows.Forms.Form currentToolForm;
        protected System.Drawing.Point currentToolFormOffset;
        protected int currentToolFormWidth;
        /// <summary>
        /// Heading offset in degrees; ChartMapLayerInit turns it into a radian north offset for
        /// head-up display.
        /// </summary>
        protected double azimuthOffset;
        protected System.Drawing.Rectangle workArea;

        public int ChildType;

        private IContainer components;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel5;
        protected ToolStripStatusLabel toolStripStatusLabelTip;
        protected ToolStripStatusLabel tsslRecordStatus;
        protected LayerViewer chartLayersViewer;
        protected StatusStrip statusStrip1;
        protected ToolStripButton toolStripButtonSearch;
        protected ToolStripButton toolStripButtonMaps;
        protected ToolStripButton toolStripButtonNode;
        protected ToolStripButton toolStripButtonRuler;
        protected ToolStripButton toolStripButtonDrawLine;
        protected Panel panelStatus;
        protected Panel panelWorkArea;
        protected ToolStripMenuItem cmstsmiBigIcon;
        protected ToolStripMenuItem cmstsmiDisplayText;
        protected ToolStripMenuItem cmstsmiDisplayBackground;
        protected ToolStripMenuItem cmstsmiSmallIcon;
        protected ContextMenuStrip cmsIconSize;
        protected ToolStripMenuItem cmstsmiMidIcon;
        protected ToolStripButton toolStripButtonSelect;
        protected ToolStripButton toolStripButtonZoomIn;
        protected ToolStripButton toolStripButtonZoomOut;
        protected ToolStripButton toolStripButtonPan;
        protected ToolStripButton toolStripButtonZoomAll;
        protected ToolStrip toolStrip1;
        private ToolStripStatusLabel toolStripStatusLabel6;


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HeadingGPSMessage(GpsDataEx gpsData)
        {
            // Shifts the receiver time by the configured time-zone hours; an equal time to the
            // stored fix means the same epoch arrived again, so nothing is rebuilt.
            DateTime localTime = gpsData.Time.Data.AddHours(HiMaxSys.CurrentDisplayConfig.TimeZone);
            if (lastHeadingInfo != null && lastHeadingInfo.Time.Equals(localTime))
                return;

            lastHeadingInfo = new GPSInfo();
            // Blh84 angles arrive in radians and are stored in degrees, for example B = 0.5236
            // gives about 30.0.
            lastHeadingInfo.Latitude = gpsData.Position.Data.Blh84.B * 180.0 / 3.1415926535897931;
            lastHeadingInfo.Longitude = gpsData.Position.Data.Blh84.L * 180.0 / 3.1415926535897931;
            lastHeadingInfo.Heigh = gpsData.Position.Data.Blh84.H;
            lastHeadingInfo.Time = localTime;
            lastHeadingInfo.PDOP = gpsData.Pdop.Data;
            lastHeadingInfo.Quality = ConvertQuality(gpsData.Position.Data.PositionType);
            lastHeadingInfo.Speed = gpsData.Velocity.Data.dVel;
            lastHeadingInfo.StarNum = gpsData.Position.Data.TrackNum[0];
            lastHeadingInfo.Flag = GetTickCount();

            // Both fixes need a usable solution; an Invalid quality on either side gives no
            // heading for this epoch.
            if (lastPositionInfo.Quality == GPSInfo.GPSQuality.Invalid)
                return;
            if (lastHeadingInfo.Quality == GPSInfo.GPSQuality.Invalid)
                return;
            // Hour, minute and second must all match, so the two fixes must fall in the same
            // second: 10:15:32.2 and 10:15:32.8 pass, while 10:15:32.9 and 10:15:33.0 do not.
            if (lastHeadingInfo.Time.Hour != lastPositionInfo.Time.Hour)
                return;
            if (lastHeadingInfo.Time.Minute != lastPositionInfo.Time.Minute)
                return;
            if (lastHeadingInfo.Time.Second != lastPositionInfo.Time.Second)
                return;

            HeadingInfo headingInfo = new HeadingInfo();
            headingInfo.Quality = HeadingInfo.HeadingQuality.Serial23Resolving;
            // Heading is the azimuth from the position antenna to the heading antenna.
            headingInfo.Heading = Azimuth(lastPositionInfo.Latitude, lastPositionInfo.Longitude, lastHeadingInfo.Latitude, lastHeadingInfo.Longitude);
            headingInfo.Time = lastHeadingInfo.Time;
            headingInfo.Flag = lastHeadingInfo.Flag;
            AddSurveyHeading(SurveyInfo, headingInfo);
            if (SurveyInfo.Recording)
                ResolveLineHeading(surveyLineManager, headingInfo);

            // The heading is already stored and resolved by here, so pausing only suppresses the
            // display update.
            if (headingRefreshPaused)
                return;
            if (IsFormReady(this))
                InvokeHandler(this, new EventHandler(GpsHeadingUpdated));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void compassDeviceMessage(CompassInfo Info)
        {
            // Heading handling runs only when the compass marks its heading valid; the attitude
            // part below runs either way.
            if (Info.HeadingValid)
            {
                HeadingInfo headingInfo = new HeadingInfo();
                headingInfo.Heading = Info.Heading;
                headingInfo.Quality = HeadingInfo.HeadingQuality.Serial2HardResolving;
                headingInfo.Time = ((RPHInfo)Info).Time;
                headingInfo.Flag = ((RPHInfo)Info).Flag;
                // With a valid PPS record, the reading time becomes PPS time plus the tick gap in
                // milliseconds: PPS Flag 5000 at 12:00:00 and reading Flag 5350 give 12:00:00.350.
                // If that throws, the time stays as the compass set it.
                if (IsPpsValid(GetSurveyPps(SurveyInfo)))
                {
                    try
                    {
                        headingInfo.Time = ((PPSInfo)GetSurveyPps(SurveyInfo)).Time.AddMilliseconds((double)(headingInfo.Flag - ((PPSInfo)GetSurveyPps(SurveyInfo)).Flag));
                    }
                    catch
                    {
                    }
                }
                AddSurveyHeading(SurveyInfo, headingInfo);
                // Line resolution needs both an active recording and a valid PPS record, unlike
                // the GPS path, which only checks Recording.
                if (SurveyInfo.Recording && IsPpsValid(GetSurveyPps(SurveyInfo)))
                    ResolveLineHeading(surveyLineManager, headingInfo);

                // Throttles the UI, not the data: with the last refresh at tick 1000, a reading at
                // 1080 is stored but not shown, while one at 1101 triggers a refresh.
                if (AbsValue(GetTickCount() - lastHeadingRefreshTick) > 100 && !headingRefreshPaused)
                {
                    lastHeadingRefreshTick = GetTickCount();
                    if (IsFormReady(this))
                        InvokeHandler(this, new EventHandler(CompassHeadingUpdated));
                }
            }

            // Attitude with Invalid quality is dropped before it is stored or resolved.
            if (((RPHInfo)Info).Quality == RPHInfo.RPHQuality.Invalid)
                return;

            // Rewrites the time on Info itself, using the same PPS offset, before it is stored and
            // passed on.
            if (IsPpsValid(GetSurveyPps(SurveyInfo)))
            {
                try
                {
                    ((RPHInfo)Info).Time = ((PPSInfo)GetSurveyPps(SurveyInfo)).Time.AddMilliseconds((double)(((RPHInfo)Info).Flag - ((PPSInfo)GetSurveyPps(SurveyInfo)).Flag));
                }
                catch
                {
                }
            }
            AddSurveyCompass(SurveyInfo, Info);
            if (SurveyInfo.Recording && IsPpsValid(GetSurveyPps(SurveyInfo)))
                surveyLineManager.CompassResolve(Info);

            // Attitude uses its own tick field, so heading and attitude refreshes are throttled
            // separately.
            if (AbsValue(GetTickCount() - lastAttitudeRefreshTick) <= 100)
                return;
            if (attitudeRefreshPaused)
                return;
            lastAttitudeRefreshTick = GetTickCount();
            if (IsFormReady(this))
                InvokeHandler(this, new EventHandler(CompassAttitudeUpdated));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AziDegree_GetNewData(double data)
        {
            // Azimuth values are used only while no GPS heading fix has been built.
            if (lastHeadingInfo != null)
                return;
            // A compass heading whose Flag is within 2000 ticks of the PPS Flag takes priority,
            // for example PPS 10000 and heading 11500 differ by 1500, so this value is ignored.
            if (((HeadingInfo)GetSurveyHeading(SurveyInfo)).Quality == HeadingInfo.HeadingQuality.Serial2HardResolving
                && AbsValue(((PPSInfo)GetSurveyPps(SurveyInfo)).Flag - ((HeadingInfo)GetSurveyHeading(SurveyInfo)).Flag) < 2000)
                return;

            HeadingInfo headingInfo = new HeadingInfo();
            headingInfo.Quality = HeadingInfo.HeadingQuality.Serial23Resolving;
            headingInfo.Heading = data;
            // Without a valid PPS record the time stays default(DateTime); only the Flag records
            // when the value arrived.
            headingInfo.Time = default(DateTime);
            headingInfo.Flag = GetTickCount();
            if (IsPpsValid(GetSurveyPps(SurveyInfo)))
            {
                try
                {
                    headingInfo.Time = ((PPSInfo)GetSurveyPps(SurveyInfo)).Time.AddMilliseconds((double)(headingInfo.Flag - ((PPSInfo)GetSurveyPps(SurveyInfo)).Flag));
                }
                catch
                {
                }
            }
            AddSurveyHeading(SurveyInfo, headingInfo);
            if (SurveyInfo.Recording)
                ResolveLineHeading(surveyLineManager, headingInfo);

            if (AbsValue(GetTickCount() - lastHeadingRefreshTick) <= 100)
                return;
            if (headingRefreshPaused)
                return;
            lastHeadingRefreshTick = GetTickCount();
            if (IsFormReady(this))
                InvokeHandler(this, new EventHandler(AziHeadingUpdated));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected GPSInfo.GPSQuality ConvertQuality(QUADATIA.GpsPositionType type)
        {
            switch (type)
            {
                default:
                    return GPSInfo.GPSQuality.DgpsFixed;
                case QUADATIA.GpsPositionType.NoSolution:
                case QUADATIA.GpsPositionType.Stdby:
                    return GPSInfo.GPSQuality.Invalid;
                case QUADATIA.GpsPositionType.Single:
                    return GPSInfo.GPSQuality.SpsFixed;
                case QUADATIA.GpsPositionType.Differential:
                    return GPSInfo.GPSQuality.DgpsFixed;
                case QUADATIA.GpsPositionType.Fixed:
                    return GPSInfo.GPSQuality.RtkFixed;
                case QUADATIA.GpsPositionType.Float:
                    return GPSInfo.GPSQuality.Float;
                case QUADATIA.GpsPositionType.DeadReckoning:
                    return GPSInfo.GPSQuality.DopplerForecast;
                case QUADATIA.GpsPositionType.FixedPosition:
                    return GPSInfo.GPSQuality.Manual;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool ChartDataInit()
        {
            // mapManager is created before the function check, so it exists even when this method
            // returns false.
            mapManager = new Mariner.MapManager();
            String empty = "";
            if (!HiMaxSys.CurrentDog.CheckFunction(HCollector.FunctionClass.FunctionItem.Chart, ref empty))
                return false;

            // Formats the number from CurrentDog with resource string 0 and keeps at most its last
            // five bytes: a 7-byte result loses its first 2.
            int dogNumber = GetDogNumber(HiMaxSys.CurrentDog);
            List<byte> source = new List<byte>();
            source.AddRange((IEnumerable<byte>)GetStringBytes(dogNumber.ToString(GetResourceString(0))));
            if (source.Count > 5)
                source.RemoveRange(0, source.Count - 5);
            // A false result from InitMapManager stops setup before events are attached or
            // mapInfos is filled.
            if (!InitMapManager(mapManager, ToByteArray(source), GetResourceString(16)))
                return false;

            mapManager.ViewToChangedEvent += mapManager_ViewToChangedEvent;
            mapManager.MapLibChangedEvent += mapManager_MapLibChangedEvent;
            // Fills mapInfos, which ChartMapLayerInit passes to LoadChart; if chartViewerLayer
            // already exists it is reloaded here and enabled.
            mapInfos = (MapInfo[])GetMapInfos(mapManager);
            if (chartViewerLayer != null)
            {
                chartViewerLayer.LoadChart(mapInfos);
                chartViewerLayer.TempEnable = true;
            }
            if (toolStripButtonSearch != null)
                toolStripButtonSearch.Enabled = true;
            // Without a maps button the method still succeeds but does not subscribe to
            // SizeChanged.
            if (toolStripButtonMaps == null)
                return true;
            if (IsFormReady(this))
                this.SizeChanged += MapForm_SizeChanged;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ChartMapInit()
        {
            ChartParamsInit();
            ChartMapLayerInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ChartMapLayerInit()
        {
            // Builds the viewer on the layer location and coordinate layer of chartLayersViewer
            // and registers it there as its ChartViewerLayer.
            chartViewerLayer = new ChartViewer(GetLayerLocation(chartLayersViewer), (CoordinateLayer)GetCoordinateLayer(chartLayersViewer));
            chartViewerLayer.WaterColor = GetWaterColor();
            SetViewerMode(chartViewerLayer, 0);
            chartLayersViewer.ChartViewerLayer = chartViewerLayer;
            chartViewerLayer.LoadChart(mapInfos);
            // When the current thread's culture name equals resource string 70 the chart uses
            // Chinese labels; any other culture gives English.
            if (StringEquals(GetCultureName(GetCurrentCulture(GetCurrentThread())), GetResourceString(70)))
                SetChartLanguage(chartViewerLayer, Collector.Language.Chinese);
            else
                SetChartLanguage(chartViewerLayer, Collector.Language.English);

            if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.HeadUp)
                chartViewerLayer.NorthOffset = azimuthOffset / 180.0 * 3.1415926535897931;
            // The viewer starts with TempEnable off; ChartDataInit sets it on once charts have
            // loaded.
            chartViewerLayer.TempEnable = false;
            chartMapParams_ApplyUpdataParams();
        }
    }
}
