/*
 * Shows live positioning status in a docked window. Handlers on the shared survey object only
 * store the latest position, heading (PPS) and sounder data in fields. A timer tick then reads
 * those fields to fill the status bar. When the window is visible and its skin engine is active,
 * the tick also restyles and refills the two grids. The constructor subscribes to five events of
 * GlobalData.SingleSurveyInfo and OnClosing detaches the same five, so a window keeps receiving
 * updates until it is closed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.Controls;
using HCollector.FunctionClass;
using System.Drawing;
using HCollector.DataSturct;
using SurveyLib;
using SingleSurveyLib;
using HCameraFuction;

namespace SingleSurvey.Controls
{
    public partial class StatusInfo : DockContent
    {
        #region Constructor
        public StatusInfo()
        {
            InitializeComponent();
            this.Text = SingleSurveyResources.HStr_StatusInfomation;
            // Reading GlobalData.SingleSurveyInfo creates the shared survey object on first use;
            // these five subscriptions must stay matched one for one with the removals in
            // OnClosing.
            GlobalData.SingleSurveyInfo.PositionChanged += new EventHandler(SurveyInfo_PositionChanged);
            GlobalData.SingleSurveyInfo.SingleSounderChanged += new EventHandler(SingleSounder_Changed);
            GlobalData.SingleSurveyInfo.HeadingChanged += new EventHandler(SurveyInfo_HeadingChanged);
            GlobalData.SingleSurveyInfo.RPHChanged += new EventHandler(SurveyInfo_RPHChanged);
            GlobalData.SingleSurveyInfo.PPSChanged += new EventHandler(SurveyInfo_PPSChanged);
        }

        #endregion

        #region FormClosing
        protected override void OnClosing(CancelEventArgs e)
        {
            // Removing with a new delegate works because delegates for the same method on the same
            // instance compare equal; this detaches the window from the long-lived shared object
            // before the base closing logic runs.
            GlobalData.SingleSurveyInfo.PositionChanged -= new EventHandler(SurveyInfo_PositionChanged);
            GlobalData.SingleSurveyInfo.SingleSounderChanged -= new EventHandler(SingleSounder_Changed);
            GlobalData.SingleSurveyInfo.HeadingChanged -= new EventHandler(SurveyInfo_HeadingChanged);
            GlobalData.SingleSurveyInfo.RPHChanged -= new EventHandler(SurveyInfo_RPHChanged);
            GlobalData.SingleSurveyInfo.PPSChanged -= new EventHandler(SurveyInfo_PPSChanged);
            base.OnClosing(e);
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Overload taking a theme: it recolours the status strip and both grids and calls the two
        /// data-bind methods in the same pass, so grid values change only when this runs, which
        /// MonitorData_Tick does only while the window is visible and the skin engine is active.
        /// </summary>
        public void Refresh(ThemeStyle stl)
        {
            #region StatusStrip1
            statusstrip_Info_01.BackColor = stl.Button_backcolor;
            statusstrip_Info_01.ForeColor = stl.Text_forecolor;

            foreach (ToolStripItem tsi in statusstrip_Info_01.Items)
            {
                // Status labels go transparent so the strip's own back colour shows through; every
                // other item type gets the theme background.
                if (tsi is ToolStripStatusLabel)
                    tsi.BackColor = Color.Transparent;
                else
                    tsi.BackColor = stl.Backgroudcolor;

                tsi.ForeColor = stl.Text_forecolor;
            }
            #endregion

            #region DataGridView1
            this.BackgroundImage = null;
            this.BackColor = stl.Backgroudcolor;
            this.ForeColor = stl.Text_forecolor;


            dgv_StatusInfo_01.BackgroundColor = stl.Suverycolor;

            // Binding only changes cell values, so the per-row colours below are applied on every
            // call, including calls the bind method throttles out.
            dgv_StatusInfo_01_DataBind(this.PosParams);

            foreach (DataGridViewRow dr in dgv_StatusInfo_01.Rows)
            {
                dr.DefaultCellStyle.BackColor = stl.Backgroudcolor;
                dr.DefaultCellStyle.ForeColor = stl.Text_forecolor;
            }

            dgv_StatusInfo_02.BackgroundColor = stl.Suverycolor;

            dgv_StatusInfo_02_DataBind(this.PPS);


            // The second grid is styled through its grid-wide default row style instead of row by
            // row, so rows added later also take the theme.
            dgv_StatusInfo_02.RowsDefaultCellStyle.ForeColor = stl.Text_forecolor;
            dgv_StatusInfo_02.RowsDefaultCellStyle.BackColor = stl.Backgroudcolor;

            dgv_StatusInfo_02.RowHeadersDefaultCellStyle.ForeColor = stl.Text_forecolor;
            dgv_StatusInfo_02.RowHeadersDefaultCellStyle.BackColor = stl.Backgroudcolor;
            #endregion
        }
        #endregion

        #region DataBind

        /// <summary>
        /// UpdateData sets Param to whichever source applies; each other field holds the latest
        /// reference from its event and stays null until that event first fires.
        /// </summary>
        public BaseStruct Param;
        public POS PosParams;
        public POS PPS;
        public SIMRADDepthData DepParams;
        public ADSDepthData ADSParams;
        public MultibeamData MultibeamParams;
        public bool Btn_alt_update;
        /// <summary>
        /// PosCount and PpsCount count calls to the two bind methods and throttle their grid
        /// rewrites.
        /// </summary>
        int PosCount, PpsCount, DepCount, ADSCount;

        /// <summary>
        /// Rewrites the first grid only on every fifth call: PosCount runs 0,1,2,… and the test
        /// passes at 0, 5, 10, so of ten calls only the 1st and 6th do work. Rows are matched by
        /// position i, not name: row 0 name, 1 and 2 the X and Y of CoordInfo[0], 4 speed, 5
        /// maximum baseline, 7 RPH, 10 height, 11 antenna height, 12 azimuth offset. Rows 3, 6, 8
        /// and 9 keep their values.
        /// </summary>
        public void dgv_StatusInfo_01_DataBind(POS param)
        {
            int i = 0;
            if (PosCount++ % 5 == 0)
            {
                foreach (DataGridViewRow dr in dgv_StatusInfo_01.Rows)
                {
                    // Each row has its own try. With a null param the very first row throws before
                    // i is advanced, so every later row also throws and the grid keeps its
                    // previous values.
                    try
                    {
                        System.Reflection.FieldInfo info = null;
                        if (dr.Cells[0].Value != null)
                            info = typeof(POS).GetField(dr.Cells[0].Value.ToString());

                        #region 名称
                        if (i == 0)
                        {
                            dr.Cells[1].Value = param.CoordInfo[0].CoordName;
                        }
                        #endregion

                        #region 时间
                        // The time goes into the last cell of the row whose index equals the
                        // grid's column count.
                        if (i == dgv_StatusInfo_01.ColumnCount)
                        {
                            dr.Cells[dr.Cells.Count - 1].Value = Units.ToDateTime((DateTime)param.Time);
                        }
                        #endregion

                        #region 坐标
                        if (i == 1)
                        {
                            dr.Cells[1].Value = Units.ToFormatCoord(param.CoordInfo[0].CenterPosition.X, param.CoordUnits, false);
                        }

                        if (i == 2)
                        {
                            dr.Cells[1].Value = Units.ToFormatCoord(param.CoordInfo[0].CenterPosition.Y, param.CoordUnits, false);
                        }

                        if (i == 5)
                        {
                            dr.Cells[1].Value = Units.ToFormatDistance(
                            param.CoordInfo[0].MaxBaseLine, param.DistanceUnits);
                        }
                        #endregion

                        #region 设置参数
                        if (i == 4)
                        {
                            dr.Cells[1].Value = Units.ToFormatSpeed(param.Speed, param.SpeedUnits);
                        }

                        if (i == 7)
                        {
                            dr.Cells[1].Value = Units.ToFormatAngle(param.RPH, param.CoordUnits);
                        }

                        if (i == 10)
                        {
                            dr.Cells[1].Value = Units.ToFormatDistance(param.CoordInfo[0].CenterPosition.Height, param.DistanceUnits);
                        }

                        if (i == 11)
                        {
                            dr.Cells[1].Value = Units.ToFormatDistance(param.CoordInfo[0].AntennaAltMap.Height, param.DistanceUnits);
                        }

                        if (i == 12)//艏向偏移
                        {
                            dr.Cells[1].Value = Units.ToFormatAngle(param.CoordInfo[0].AntennaAltMap.AzimuthOffset(), param.CoordUnits);
                        }
                        #endregion

                        i++;
                    }
                    catch
                    {
                    }
                }
                i = 0;

                // Runs only on passes that rewrote the grid, once a position has arrived, and only
                // when the first coordinate entry has FilterOption 1.
                if (Btn_alt_update && param != null)//自动校准天线高
                {
                    if (param.CoordInfo[0].FilterOption == 1)
                    {
                        param.CoordInfo[0].AntennaCoordDifferent();
                    }

                }
            }
        }

        /// <summary>
        /// Uses the same positional scheme as the first grid but is throttled harder: PpsCount % 10
        /// lets only calls 0, 10, 20 through. Rows 0 to 8 are name, X, Y, height, speed, antenna
        /// baseline, antenna height, RPH and azimuth offset, all read from CoordInfo[0] of the
        /// heading data that Refresh passes in.
        /// </summary>
        public void dgv_StatusInfo_02_DataBind(POS param)
        {
            int i = 0;

            if (PpsCount++ % 10 == 0)
            {
                foreach (DataGridViewRow dr in dgv_StatusInfo_02.Rows)
                {
                    // As in the first grid, a null PPS before any heading event makes every row
                    // throw, so the grid stays as it was.
                    try
                    {
                        System.Reflection.FieldInfo info = null;
                        if (dr.Cells[0].Value != null)
                            info = typeof(POS).GetField(dr.Cells[0].Value.ToString());

                        if (i == 0)
                        {
                            dr.Cells[1].Value = param.CoordInfo[0].CoordName;
                        }

                        if (i == 1)
                        {
                            dr.Cells[1].Value = Units.ToFormatCoord(param.CoordInfo[0].CenterPosition.X, param.CoordUnits, false);
                        }

                        if (i == 2)
                        {
                            dr.Cells[1].Value = Units.ToFormatCoord(param.CoordInfo[0].CenterPosition.Y, param.CoordUnits, false);
                        }


                        if (i == 3)
                        {
                            dr.Cells[1].Value = Units.ToFormatDistance(param.CoordInfo[0].CenterPosition.Height, param.DistanceUnits);
                        }

                        if (i == 4)
                        {
                            dr.Cells[1].Value = Units.ToFormatSpeed(param.Speed, param.SpeedUnits);
                        }


                        if (i == 5)
                        {
                            dr.Cells[1].Value = Units.ToFormatDistance(param.CoordInfo[0].AntennaAltMap.Baseline, param.DistanceUnits);
                        }

                        if (i == 6)
                        {
                            dr.Cells[1].Value = Units.ToFormatDistance(param.CoordInfo[0].AntennaAltMap.Height, param.DistanceUnits);
                        }

                        if (i == 7)
                        {
                            dr.Cells[1].Value = Units.ToFormatAngle(param.RPH, param.CoordUnits);
                        }

                        if (i == 8)
                        {
                            dr.Cells[1].Value = Units.ToFormatAngle(param.CoordInfo[0].AntennaAltMap.AzimuthOffset(), param.CoordUnits);
                        }



                        // The time row's index comes from the data, not the grid: with
                        // param.ColumnCount of 9, the time lands in the last cell of row 10.
                        if (i == param.ColumnCount + 1)
                        {
                            dr.Cells[dr.Cells.Count - 1].Value = Units.ToDateTime((DateTime)param.Time);
                        }

                        i++;
                    }
                    catch (SystemException err)
                    {
                    }
                }
                i = 0;
            }
        }

        void SurveyInfo_PositionChanged(object sender, EventArgs e)
        {
            // Stores the reference only; the tick reads it later.
            PosParams = (sender as BaseSurveyInfo).Position;
        }

        void SingleSounder_Changed(object sender, EventArgs e)
        {
            // Routes the sounder's latest data into the field for its kind. HTY_HSD100 and EA_MT
            // share the SIMRAD data slot, and any other sounder value changes nothing.
            switch ((sender as SingleSurveyInfo).SingleSounder)
            {
                case SurveySounder.HTY_HSD100:
                case SurveySounder.EA_MT:
                    DepParams = (sender as SingleSurveyInfo).SimradDepthData;
                    break;
                case SurveySounder.ADS100:
                    ADSParams = (sender as SingleSurveyInfo).ADSDepthData;
                    break;
                case SurveySounder.PhaseSonar:
                    MultibeamParams = (sender as SingleSurveyInfo).MultibeamData;
                    break;
            }
        }

        void SurveyInfo_HeadingChanged(object sender, EventArgs e)
        {
            // Heading, RPH and PPS events all refresh the same PPS reference, so whichever fires
            // last wins; the grids and status bar pick it up on the next tick.
            PPS = (sender as BaseSurveyInfo).PPS;
        }

        void SurveyInfo_RPHChanged(object sender, EventArgs e)
        {
            PPS = (sender as BaseSurveyInfo).PPS;
        }

        void SurveyInfo_PPSChanged(object sender, EventArgs e)
        {
            PPS = (sender as BaseSurveyInfo).PPS;
        }

        /// <summary>
        /// Picks the data source and redraws the status bar. Position data takes precedence: while
        /// PosParams is set, Param is that object and sounder data is ignored. Otherwise Param
        /// follows the current sounder and stays null for any sounder not listed. When an alarm
        /// setting exists, it is written into the position's first coordinate entry on every call.
        /// </summary>
        private void UpdateData()
        {
            Param = null;
            if (PosParams != null)
            {
                Param = PosParams;
                if (GlobalVariable.AlarmSet != null)
                {
                    Param.CoordInfo[0].Alarm = GlobalVariable.AlarmSet;
                }
            }
            else if (GlobalData.SingleSurveyInfo.SingleSounder == SurveySounder.HTY_HSD100 || GlobalData.SingleSurveyInfo.SingleSounder == SurveySounder.EA_MT)
            {
                Param = DepParams;
            }
            else if (GlobalData.SingleSurveyInfo.SingleSounder == SurveySounder.ADS100)
            {
                Param = ADSParams;
            }
            else if (GlobalData.SingleSurveyInfo.SingleSounder == SurveySounder.PhaseSonar)
            {
                Param = MultibeamParams;
            }

            // Only position data feeds the status bar below; depth data alone leaves it as it is.
            if (PosParams != null)
            {
                // Image table indexed by status_num. Slot 0 is null, so the icon is cleared when
                // no recent fix is known, and a name missing from the resources also yields null.
                // The computation below only reaches indices 0 to 11.
                Image[] render = new Image[15]{
                    null,
                    SingleSurveyResources.GetResourceImage("gps_active"),
                    SingleSurveyResources.GetResourceImage("gps_autonomous"),
                    SingleSurveyResources.GetResourceImage("GLONASS_RTK_ZERO"),
                    SingleSurveyResources.GetResourceImage("gps_l2fix_implement"),
                    SingleSurveyResources.GetResourceImage("gps_l2fix_rover"),
                    SingleSurveyResources.GetResourceImage("gps_nostatus"),
                    SingleSurveyResources.GetResourceImage("gps_rtk"),
                    SingleSurveyResources.GetResourceImage("gps_rtk1"),
                    SingleSurveyResources.GetResourceImage("gps_rtk2"),
                    SingleSurveyResources.GetResourceImage("gps_rtkfix"),
                    SingleSurveyResources.GetResourceImage("gps_rtkfloat"),
                    SingleSurveyResources.GetResourceImage("gps_subsunrise"),
                    SingleSurveyResources.GetResourceImage("gps_nolocation"),
                    SingleSurveyResources.GetResourceImage("BEIDU_GPS")
                    };

                // Modes 1 to 5 each choose a fixed label, and any other value, including 0, shows
                // the HStr101 text.
                switch(PosParams.Mode){
                    case 1:
                        tolst_m1.Text = SingleSurveyResources.HStr102;                        
                        break;
                    case 2:
                        tolst_m1.Text = SingleSurveyResources.HStr107;
                        break;
                    case 3:
                        tolst_m1.Text = SingleSurveyResources.HStr103;
                        break;
                    case 4:
                        tolst_m1.Text = SingleSurveyResources.HStr104;
                        break;
                    case 5:
                        tolst_m1.Text = SingleSurveyResources.HStr108;
                        break;
                    default:
                        tolst_m1.Text = SingleSurveyResources.HStr101;
                        break;    
                }
                // status_num starts at 0 and is set from GPSStatus only when the fix time minus
                // the line start time is below 2000, which a negative difference also meets: 4→4,
                // 2→2, 5→1, anything else→3.
                int status_num = 0;
                if (PosParams.Time.Milisecond - GlobalVariable.BeginLine.Milisecond < 2000)
                {
                    if (PosParams.GPSStatus == 4) status_num=4;
                    else if (PosParams.GPSStatus == 2) status_num = 2;
                    else if (PosParams.GPSStatus == 5) status_num = 1;
                    else status_num = 3;
                }
                // A Solinfo within 0.01 of 2 or 4 remaps the value. For example, GPSStatus 5
                // inside the window gives 1; Solinfo 2.0 turns that into 7 and shows render[7],
                // while Solinfo 4.0 would give 8. In either remap any other value, including 0
                // from a stale time, becomes 6 or 10, so a stale fix still shows an icon.
                if (Math.Abs(PosParams.Solinfo - 2) < 0.01)
                {
                    if (status_num == 1) status_num = 7;
                    else if (status_num == 4) status_num = 11;
                    else if (status_num == 2) status_num = 3;
                    else status_num = 6;
                }
                else if (Math.Abs(PosParams.Solinfo - 4) < 0.01)
                {
                    if (status_num == 1) status_num = 8;
                    else if (status_num == 4) status_num = 5;
                    else if (status_num == 2) status_num = 9;
                    else status_num = 10;
                }
                toolslab_img_g.Image = render[status_num];
                // The station count is appended directly to the HStr105 text, and the differential
                // age is shown with three decimals after "H:".
                toolslb_st_m.Text = SingleSurveyResources.HStr105 + PosParams.Stations;
                toolslb_h_m.Text = "H:" + Utilities.GetFormatDescription(PosParams.Diffage, "f3");


                // No heading receiver's data yet: its part of the status bar stays as it is.
                if (PPS == null)
                    return;
                switch (PPS.PPSStatus)
                {                    
                    case 1:
                        tolst_m2.Text = SingleSurveyResources.HStr102;
                        break;
                    case 2:
                        tolst_m2.Text = SingleSurveyResources.HStr107;
                        break;
                    case 3:
                        tolst_m2.Text = SingleSurveyResources.HStr103;
                        break;
                    case 4:
                        tolst_m2.Text = SingleSurveyResources.HStr104;
                        break;
                    case 5:
                        tolst_m2.Text = SingleSurveyResources.HStr108;
                        break;
                    default:
                        tolst_m2.Text = SingleSurveyResources.HStr101;
                        break;
                }
                // The heading receiver gets the same mode, time-window and Solinfo mapping as the
                // position receiver and drives the second icon and labels.
                status_num = 0;
                if (PPS.Time.Milisecond - GlobalVariable.BeginLine.Milisecond < 2000)
                {
                    if (PPS.GPSStatus == 4) status_num = 4;
                    else if (PPS.GPSStatus == 2) status_num = 2;
                    else if (PPS.GPSStatus == 5) status_num = 1;
                    else status_num = 3;
                }
                if (Math.Abs(PPS.Solinfo - 2) < 0.01)
                {
                    if (status_num == 1) status_num = 7;
                    else if (status_num == 4) status_num = 11;
                    else if (status_num == 2) status_num = 3;
                    else status_num = 6;
                }
                else if (Math.Abs(PPS.Solinfo - 4) < 0.01)
                {
                    if (status_num == 1) status_num = 8;
                    else if (status_num == 4) status_num = 5;
                    else if (status_num == 2) status_num = 9;
                    else status_num = 10;
                }
                toolslab_img_h.Image = render[status_num];
                toolslb_st_h.Text = SingleSurveyResources.HStr105 + PPS.Stations;
                toolslb_h_h.Text = "H:" + Utilities.GetFormatDescription(PPS.Diffage, "f3");
                
            }
        }
        #endregion
        
        /// <summary>
        /// Does nothing while minimized. Otherwise the status bar is always updated, while the
        /// theme and grids are redone only when the window is visible and the skin engine is
        /// active.
        /// </summary>
        private void MonitorData_Tick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
                return;

            if (this.Visible == false || this.skinEngine1.Active == false)
            {
                UpdateData();
            }
            else
            {
                UpdateData();
                this.Refresh(GlobalVariable.ThemeStyleSet);
            }
        }

    }
}
