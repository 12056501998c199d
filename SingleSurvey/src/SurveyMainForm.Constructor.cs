/*
 * Builds the single-survey main form. The constructor fills its working state from HiMaxSys
 * settings and new buffers and collections. It then creates the designer controls, wires viewer
 * and toolbar events, and picks the theme button image. The public events forward subscriptions to
 * private delegate fields. IsSimpleMode re-lays the toolbars whenever it is set, and
 * InterpolationGPSHegith estimates a GPS fix at a given time from timestamped fixes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using Collector;
using WeifenLuo.WinFormsUI.Docking;
using HCollector;
using HCollector.DataSturct;
using Survey;
using Crom.Controls;
using HCollector.Controls;
using ControlLib;
using SingleSurveyLib;
using SurveyLib;
using HCollector.FunctionClass;
using Survey.Controls;
using System.Globalization;
using PlanLine;
using HCameraFuction;
using Microsoft.Win32.SafeHandles;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 事件

        //用事件来实现用户界面的切换
        public event SurveyEventHandler SurveyEvent
        {
            // The custom accessors store subscribers in the private surveyHandler delegate, and
            // the three events below follow the same pattern with their own fields.
            add { surveyHandler += value; }
            remove { surveyHandler -= value; }
        }

        public event YawEventHandler YawEvent
        {
            add { yawHandler += value; }
            remove { yawHandler -= value; }
        }

        public event DogEventHandler DogEvent
        {
            add { dogHandler += value; }
            remove { dogHandler -= value; }
        }

        public event MyOwn ThemeChange
        {
            add { myOwn += value; }
            remove { myOwn -= value; }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public SurveyMainForm()
        {
            // Plain fields are assigned before InitializeComponent, while every step that touches
            // a designer control comes after it.
            layoutPersistor = new LayoutPersistor();
            alarms = HiMaxSys.CurrentDisplayConfig.AlarmsParam;
            deviceConfig = new OperateDeceiveConfigXML();
            IsNorthUp = true;
            IsLineUp = true;
            FollowBoat = true;
            headingType = HeadingType.headingOther;
            currentTask = HiMaxSys.ProjectTask;
            //pps最后更新，用于测试有无PPS
            ppsInfo = new PPSInfo();
            //是否第一次开始
            ppsFlag = true;
            outPortFormats = new List<SingleSurvey.Controls.OutPortFormat>();
            userEventArgs = new Survey.Controls.UserEventArgs();
            userEventArgsList = new Survey.Controls.UserEventArgs[0];
            //字体颜色设置
            naviRender = new SingleSurvey.DataStruct.NaviRender();
            timer1 = new System.Windows.Forms.Timer();
            timer2 = new System.Windows.Forms.Timer();
            waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
            // Formatting and UI cultures are kept apart: threadCulture and threadUICulture come
            // from two different TypeDevice culture constants.
            threadCulture = CultureInfo.GetCultureInfo(TypeDevice.CultureEnUS);
            threadUICulture = CultureInfo.GetCultureInfo(TypeDevice.CultureZhCN);
            redrawInterval = 200;
            textBuilder = new StringBuilder();
            chartLayerList = new List<ChartLayer>();
            chartLayerListDefult = new List<ChartLayer>();
            yawData = new SingleSurvey.DataStruct.YawData();
            proMapLayerData = new SurveyLib.ProMapManager();
            IsSingleSurvey = true;
            ownValue = int.MaxValue;

            ChildType = 1;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            // Controls such as toolStripButtonStop, chartLayersViewer and the toolbar buttons
            // exist only after this call, so hiding, event wiring, SetEvent and the theme icon all
            // follow it.
            InitializeComponent();
            this.DoubleBuffered = true;//开启双缓存  
            toolStripButtonStop.Visible = false;
            chartLayersViewer.OnRedraw += new LayerViewer.Redraw(FirstView);
            toolStripButtonZoomAll.Click += new System.EventHandler(toolStripButtonZoomAll_Click);
            SurveyInfo = new SingleSurveyInfo();
            surveyLineManager = new SingleSurveyLib.SingleSurveyLineManager();
            this.chartLayersViewer.MouseWheelFrequencyLimit = 50;

            SetEvent();

            // The Wisdom theme shows the light icon, and any other theme shows the dark one.
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Wisdom)
            {
                toolStripButtonThemeChange.Image = Properties.Resources.light;
            }
            else
            {
                toolStripButtonThemeChange.Image = Properties.Resources.dark;
            }
        }
        #endregion

        #region  属性

        public DisplayMode IsSimpleMode
        {
            get { return displayMode; }
            // Every assignment re-applies the toolbar layout, even when the value is unchanged.
            // Defualt and any unlisted mode restore the docked menus, OnlyText switches the tool
            // strips to text display, and OnlyIcon sets 23x22 icons.
            set
            {
                displayMode = value;
                switch (displayMode)
                {
                    case DisplayMode.Defualt:
                        ReDockMenus();
                        break;
                    case DisplayMode.OnlyText:
                        ApplyToolStripDisplayMode(true);
                        break;
                    case DisplayMode.OnlyIcon:
                        ApplyToolStripIconSize(new Size(23, 22), false);
                        break;
                    default:
                        ReDockMenus();
                        break;
                }
            }
        }
        #endregion

        #region 私有和保护方法

        /// <summary>
        /// Estimates the fix at pTime by linear interpolation between the nearest usable fixes
        /// before and at or after it. The array needs at least one element. With exactly one
        /// element, that element is returned as it is, whatever its quality.
        /// </summary>
        private HCollector.DataSturct.GPSInfo InterpolationGPSHegith(HCollector.DataSturct.GPSInfo[] positions, DateTime pTime)
        {
            int i;
            HCollector.DataSturct.GPSInfo a, b;
            a = null;
            b = null;

            if (positions.Length < 2)
            {
                return positions[0];
            }
            else
            {
                // Scans from newest to oldest, skipping NoFix entries: b ends as the oldest usable
                // fix at or after pTime, a as the first found before it (the newest), and the loop
                // stops once both are set.
                for (i = positions.Length - 1; i >= 0; i--)
                {
                    if (positions[i].Quality == HCollector.DataSturct.GPSInfo.GPSQuality.NoFix)
                        continue;

                    TimeSpan span = positions[i].Time.Subtract(pTime);
                    if (span.TotalMilliseconds >= 0)
                    {
                        b = positions[i];
                        if (a != null)
                            break;
                    }
                    else if (a == null)
                    {
                        a = positions[i];
                        if (b != null)
                            break;
                    }
                }

                // With no earlier fix the later one is returned, and the reverse also holds. If
                // every entry is NoFix, both stay null and null is returned.
                if (a == null)
                {
                    return b;
                }
                if (b == null)
                {
                    return a;
                }

                TimeSpan dv = new TimeSpan();
                double tpre, tafter;
                dv = pTime.Subtract(a.Time);
                tpre = dv.TotalMilliseconds;
                dv = b.Time.Subtract(pTime);
                tafter = dv.TotalMilliseconds;
                // When the two fixes are less than 1 ms apart, a copy of the earlier fix is
                // returned, keeping its own Time, so there is no division by a near-zero span.
                if (tpre + tafter < 1)
                {
                    return (HCollector.DataSturct.GPSInfo)a.Clone();
                }

                // Positions are interpolated in plane north/east coordinates from a converter
                // built on a's longitude. The result is then converted back to latitude and
                // longitude.
                HCollector.FunctionClass.CoordConvert coordConvert = new HCollector.FunctionClass.CoordConvert(a.Longitude);

                Collector.PointXY aduWp = coordConvert.BLH84ToPLA(a.Latitude, a.Longitude);
                Collector.PointXY aduWn = coordConvert.BLH84ToPLA(b.Latitude, b.Longitude);

                // Each fix is weighted by the time to the other fix. For example, with a at 0 ms,
                // b at 1000 ms and pTime at 250 ms, tpre is 250 and tafter is 750, so heights 10
                // and 14 give (10*750+14*250)/1000 = 11.
                double height = ((a.Heigh * tafter) + (b.Heigh * tpre)) / (tpre + tafter);
                Collector.PointXY value = new Collector.PointXY();
                value.dNorth = ((aduWp.dNorth * tafter) + (aduWn.dNorth * tpre)) / (tpre + tafter);
                value.dEast = ((aduWp.dEast * tafter) + (aduWn.dEast * tpre)) / (tpre + tafter);
                Collector.PointXY position = coordConvert.ConvertToBLH84(value.dNorth, value.dEast);
                // Time is set to pTime. Quality, speed, satellite count and PDOP come from the
                // later fix b, and Flag is b.Flag minus tafter milliseconds, truncated to int.
                return new HCollector.DataSturct.GPSInfo()
                {
                    Time = pTime,
                    Quality = b.Quality,
                    Speed = b.Speed,
                    StarNum = b.StarNum,
                    PDOP = b.PDOP,
                    Flag = (int)(b.Flag - tafter),
                    Latitude = position.dNorth,
                    Longitude = position.dEast,
                    Heigh = height
                };
            }
        }

        #endregion
    }
}
