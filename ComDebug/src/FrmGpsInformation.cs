/*
 * Shows live receiver status in a borderless form: a sky plot of satellites, a satellite table,
 * and labels for time, position, accuracy, solution type, satellite count and reference station.
 * The form subscribes to two events of the device's data analyzer. Ephemeris updates feed
 * DrawTrackbmp and CreateSatelliteinfoList, and position updates feed SetGpsDataInfo; both
 * handlers move their work onto the UI thread before touching controls. OnLoad attaches the
 * handlers and requests periodic satellite output, and OnClosing restores the default output and
 * detaches them. A ProtocolCSI stream is merged across two ephemeris batches, and a ProtocolMB2
 * stream changes how the satellite count is shown and turns on extra hints.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;
using System.Drawing.Drawing2D;
using static HCollector.DataSturct.HiMaxSys;
using DeviceDriver.GpsDriver;

namespace ComDebug
{
    /// <summary>
    /// The form holds one device at a time. All event wiring against that device goes through the
    /// property setter or the OnLoad/OnClosing pair, so handlers are never attached twice.
    /// </summary>
    public class FrmGpsInformation : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Backing field for GpsDeveice. The constructor writes it directly, so no handlers are
        /// attached and no logging is requested until OnLoad runs.
        /// </summary>
        QuadatiaGps gpsDeveice;
        /// <summary>
        /// Accumulates satellites across two ProtocolCSI ephemeris batches. Keys come from the
        /// counter i, not from PRNs, so entries from both batches cannot collide as long as i is
        /// reset whenever this is cleared.
        /// </summary>
        Dictionary<int, QUADATIA.CommunicationLibrary.satellite> satellites;
        /// <summary>
        /// Merge phase for ProtocolCSI. When false, the handler is waiting for the first batch (PRN
        /// 1–32); when true, the next batch supplies PRN 65–96 and completes the merge.
        /// </summary>
        bool isTrail = false;
        /// <summary>
        /// Next key for satellites. It is reset to 0 together with isTrail after each merged set is
        /// shown.
        /// </summary>
        int i = 0;

        System.Text.StringBuilder sb;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_GetLog;
        private System.Windows.Forms.Label lbl_GpsSat;
        private System.Windows.Forms.Label lbl_GetSolution;
        private System.Windows.Forms.Label lbl_Ghz;
        private System.Windows.Forms.Label lbl_Gherr;
        private System.Windows.Forms.Label lbl_GetError;
        private System.Windows.Forms.Label lbl_GetAltitude;
        private System.Windows.Forms.Label lbl_GetLongitude;
        private System.Windows.Forms.Label lbl_GetLatitude;
        private System.Windows.Forms.Label lbl_GetTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ListView lst_GpsInformation;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.PictureBox pcStarMap;
        private System.Windows.Forms.Button btn_Register;
        private System.Windows.Forms.Label lbl_ReferenceId;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;

        public QuadatiaGps GpsDeveice
        {
            get { return gpsDeveice; }
            set
            {
                // Assigning the same device again returns here, so its handlers are not added a
                // second time.
                if (value == gpsDeveice)
                    return;
                if (gpsDeveice != null)
                {
                    // Detaches from the old device first, so it stops calling into this form after
                    // the switch.
                    gpsDeveice.DataAnalyzer.Msg.Ephemeris.GetNewData -= GetEphemerisHandler;
                    gpsDeveice.DataAnalyzer.Msg.Position.GetNewData -= Position_GetNewData;
                }
                // The field must be set before the LogEphemeris calls below, because LogEphemeris
                // reads the GpsDeveice property and must reach the new device.
                gpsDeveice = value;

                if (gpsDeveice != null)
                {
                    // Resets the new device's ephemeris output to its default, then requests
                    // satellite objects with an interval of 5.
                    LogEphemeris(QUADATIA.CommunicationLibrary.LogType.Default, 0);
                    LogEphemeris(QUADATIA.CommunicationLibrary.LogType.RealSatelliteObj, 5);
                    gpsDeveice.DataAnalyzer.Msg.Ephemeris.GetNewData += GetEphemerisHandler;
                    gpsDeveice.DataAnalyzer.Msg.Position.GetNewData += Position_GetNewData;
                }
            }
        }

        void Position_GetNewData(QUADATIA.CommunicationLibrary.GpsPoint e)
        {
            // Reads the whole message object rather than the event argument, so SetGpsDataInfo
            // sees time and position together. Updates that arrive before the window handle exists
            // are dropped.
            GpsDataEx gpsData = GpsDeveice.DataAnalyzer.Msg;
            if (gpsData != null && base.IsHandleCreated)
            {
                // BeginInvoke queues the update on the UI thread and returns without waiting, so
                // the raising thread is not blocked by label redraws.
                this.BeginInvoke((new EventHandler(delegate
                {
                    SetGpsDataInfo(gpsData);
                })));
            }
        }

        public FrmGpsInformation(QUADATIA.CommunicationLibrary.QuadatiaGps Gps)
        {
            InitializeComponent();
            // Set without the property so that subscription happens only once, in OnLoad, after
            // the form exists.
            this.gpsDeveice = Gps;
            satellites = new Dictionary<int, QUADATIA.CommunicationLibrary.satellite>();

            sb = new System.Text.StringBuilder();
        }

        protected override void OnLoad(EventArgs e)
        {
            if (this.GpsDeveice != null)
            {
                // Clears previously collected ephemeris data so the first plot shows only fresh
                // satellites.
                GpsDeveice.DataAnalyzer.Msg.Ephemeris.Data.Clear();
                // Removing before adding keeps exactly one subscription per handler, even if the
                // setter already attached them.
                this.GpsDeveice.DataAnalyzer.Msg.Ephemeris.GetNewData -= GetEphemerisHandler;
                GpsDeveice.DataAnalyzer.Msg.Position.GetNewData -= Position_GetNewData;
                this.GpsDeveice.DataAnalyzer.Msg.Ephemeris.GetNewData += GetEphemerisHandler;
                GpsDeveice.DataAnalyzer.Msg.Position.GetNewData += Position_GetNewData;
                LogEphemeris(LogType.RealSatelliteObj, 5);
            }
            base.OnLoad(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.GpsDeveice != null)
            {
                // Returns the device to its default output before detaching, so the device stops
                // sending per-satellite data once the form closes.
                LogEphemeris(LogType.Default, 0);
                this.GpsDeveice.DataAnalyzer.Msg.Ephemeris.GetNewData -= GetEphemerisHandler;
                GpsDeveice.DataAnalyzer.Msg.Position.GetNewData -= Position_GetNewData;
            }
            base.OnClosing(e);
        }
        #region 卫星信息列表

        /// <summary>
        /// 调用协议中卫星星历数据
        /// 
        /// </summary>
        void GetEphemerisHandler(Dictionary<int, QUADATIA.CommunicationLibrary.satellite> e)
        {
            // ProtocolCSI delivers satellites in two separate batches, so they are merged before
            // drawing. Every other analyzer draws each batch as it arrives.
            if (GpsDeveice.DataAnalyzer is ProtocolCSI)
            {
                #region 新增
                // First phase: keep PRN 1–32. Example: a batch with PRNs 3, 70 and 12 stores 3 and
                // 12 under keys 0 and 1 and sets isTrail. A batch with no PRN in range leaves
                // isTrail false, so the next batch is again treated as the first.
                if (isTrail == false)
                {
                    foreach (QUADATIA.CommunicationLibrary.satellite st in e.Values)
                    {
                        if (st.Prn >= 1 && st.Prn <= 32)
                        {
                            satellites.Add(i++, st);
                            isTrail = true;
                        }
                    }
                }
                else if (isTrail == true)
                {
                    // Second phase: add PRN 65–96 after the first batch. Continuing the example, a
                    // batch with PRNs 70 and 5 adds 70 under key 2, and the three satellites are
                    // then drawn together.
                    foreach (QUADATIA.CommunicationLibrary.satellite st in e.Values)
                    {
                        if (st.Prn >= 65 && st.Prn <= 96)
                        {
                            satellites.Add(i++, st);
                        }
                    }
                    // Invoke is synchronous, so the merged set is drawn and then cleared on the UI
                    // thread before the counter and flag are reset below. If the handle does not
                    // exist yet, the collected satellites are discarded.
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler(delegate
                        {
                            DrawTrackbmp(satellites);
                            CreateSatelliteinfoList(satellites);
                            satellites.Clear();
                        }));
                    }
                    else
                    {
                        satellites.Clear();
                    }
                    i = 0; isTrail = false;
                    return;
                }

                #endregion
            }
            else
            {
                // Non-CSI batches are drawn as received. Nothing is drawn before the handle
                // exists.
                if (this.IsHandleCreated)
                {
                    this.Invoke(new EventHandler(delegate
                    {
                        DrawTrackbmp(e);
                        CreateSatelliteinfoList(e);
                    }));
                }
            }
        }
        /// <summary>
        /// 绘制卫星轨迹图
        /// </summary>
        /// <param name="satellites">卫星列表</param>
        void DrawTrackbmp(Dictionary<int, QUADATIA.CommunicationLibrary.satellite> satellites)
        {
            // Builds a new transparent 280×280 bitmap each time, so pcStarMap's background image
            // shows through around the dots.
            Bitmap newImage = new Bitmap(280,280);
            using (Graphics g = Graphics.FromImage(newImage))
            {
                foreach (QUADATIA.CommunicationLibrary.satellite st in satellites.Values)
                {
                    // Maps elevation to distance from the centre: 135 px at 0° and 0 px at 90°.
                    // Integer division makes 280/2-5 exactly 135. Example: elevation 45 gives 135
                    // - 45*135/90 = 67.5.
                    double radius = 280 / 2 - 5-st.Elevation * (280 / 2 - 5) / 90.0;
                    // Azimuth is measured clockwise from the top. Example: azimuth 90 with radius
                    // 67.5 gives x = 207.5 and y = 140, which is right of centre.
                    double x = 140 + Math.Sin(st.Azimuth * Math.PI / 180) * radius;
                    double y = 140 - Math.Cos(st.Azimuth * Math.PI / 180) * radius;
                    // Colour bands by L1 signal-to-noise: red up to 30, dark orange above 30 up to
                    // 40, green above 40 up to 50, dark green above 50. Each dot is a 20×20 circle
                    // centred on the truncated x and y.
                    if (st.SignalToNoiseL1 <= 30)
                    {
                        g.FillEllipse(Brushes.Red, new Rectangle(new Point((int)x - 10, (int)y - 10), new Size(20, 20)));

                    }
                    else if (st.SignalToNoiseL1 > 30 && st.SignalToNoiseL1 <= 40)
                    {
                        g.FillEllipse(Brushes.DarkOrange, new Rectangle(new Point((int)x - 10, (int)y - 10), new Size(20, 20)));
                    }
                    else if (st.SignalToNoiseL1 > 40 && st.SignalToNoiseL1 <= 50)
                    {
                        g.FillEllipse(Brushes.Green, new Rectangle(new Point((int)x - 10, (int)y - 10), new Size(20, 20)));
                    }
                    else
                    {
                        g.FillEllipse(Brushes.DarkGreen, new Rectangle(new Point((int)x - 10, (int)y - 10), new Size(20, 20)));
                    }
                    using (Font f = new Font("FontFamilyName", 10))
                    {
                        // The PRN is drawn from the dot's top-left corner, so it sits over the
                        // circle.
                        g.DrawString(st.Prn.ToString(), f, Brushes.White, new Point((int)(x - 10), (int)(y - 10)));
                    }
                }
            }
            if (GpsDeveice.DataAnalyzer is ProtocolMB2)
            {
                #region 将mb2卫星数量一栏改为搜索到的卫星总数
                // For ProtocolMB2, the satellite count label shows how many satellites are
                // plotted. SetGpsDataInfo skips that label for MB2 so this value is not
                // overwritten.
                lbl_GpsSat.Text = satellites.Count.ToString();
                #endregion
            }
            // The new image is assigned before the old one is disposed, so the PictureBox never
            // holds a disposed image.
            Image oldImg = pcStarMap.Image;
            pcStarMap.Image = newImage;
            if (oldImg != null)
            {
                oldImg.Dispose();
            }
        }
        /// <summary>
        /// 生成卫星数据列表
        /// </summary>
        /// <param name="e">卫星列表</param>
        void CreateSatelliteinfoList(Dictionary<int, QUADATIA.CommunicationLibrary.satellite> e)
        {
            // BeginUpdate/EndUpdate hold repainting while the list is cleared and refilled, so the
            // table redraws once per batch.
            this.lst_GpsInformation.BeginUpdate();
            {
                lst_GpsInformation.Items.Clear();
                foreach (QUADATIA.CommunicationLibrary.satellite sa in e.Values)
                {
                    ListViewItem item = new ListViewItem();
                    // A new item already has one subitem, its own Text, so this makes six. Indices
                    // 0–4 fill the five columns, and index 0 is the item text.
                    item.SubItems.AddRange(new String[] { "", "", "", "", "" });
                    item.SubItems[0].Text = sa.Prn.ToString();//PRN
                    item.SubItems[1].Text = sa.Azimuth.ToString();//方位角
                    item.SubItems[2].Text = sa.Elevation.ToString();//俯仰角
                    item.SubItems[3].Text = sa.SignalToNoiseL1.ToString();//L1信噪比
                    item.SubItems[4].Text = sa.SignalToNoiseL2.ToString();//L2信噪比
                    lst_GpsInformation.Items.Add(item);
                }
            }
            lst_GpsInformation.EndUpdate();
        }
        #endregion
        #region 更改GPS的定位信息


        void SetGpsDataInfo(GpsDataEx e)
        {
            #region 时间
            // Only years between 201 and 2999 are shown; other times leave the previous text. The
            // configured time-zone offset is added in hours before formatting.
            if ((e.Time.Data.Year > 200) && (e.Time.Data.Year < 3000))
                lbl_GetTime.Text = Units.ToDateTime(e.Time.Data.AddHours(HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.TimeZone)).ToString();
            #endregion
            #region 显示纬度
            // B and L are scaled by 180/π before formatting. The final flag is true for latitude
            // and false for longitude.
            lbl_GetLatitude.Text = Units.ToFormatCoord(e.Position.Data.Blh84.B * 180 / Math.PI, CoordUnits.Radian, true);
            #endregion
            #region 显示经度
            lbl_GetLongitude.Text = Units.ToFormatCoord(e.Position.Data.Blh84.L * 180 / Math.PI, CoordUnits.Radian, false);
            #endregion
            #region 显示海拔高度
            // Subtracts the configured antenna height from the ellipsoidal height H.
            lbl_GetAltitude.Text = (e.Position.Data.Blh84.H - ProjectTask.BoatShape.AntennaHeight).ToString();
            #endregion
            #region 显示水平精度和垂直精度
            lbl_GetError.Text = e.Position.Data.XRms.ToString();
            lbl_Gherr.Text = e.Position.Data.YRms.ToString();
            lbl_Ghz.Text = e.Position.Data.HRms.ToString();
            #endregion
            #region 显示解状态

            lbl_GetSolution.Text = ChangeSolution(e.Position.Data.PositionType);
            #endregion
            #region 显示卫星数量
            {
                int num = 0;
                // Adds up every entry of TrackNum as the count of tracked satellites. A null array
                // gives 0.
                if (e.Position.Data.TrackNum != null)
                {
                    for (int i = 0; i < e.Position.Data.TrackNum.Length; i++)
                    {
                        num += (int)e.Position.Data.TrackNum[i];
                    }
                }
                // MB2 skips this label because DrawTrackbmp fills it with the plotted satellite
                // total.
                if (!(GpsDeveice.DataAnalyzer is ProtocolMB2))
                {
                    lbl_GpsSat.Text = num.ToString();
                }
            }
            #endregion
            #region 显示log
            lbl_GetLog.Text = e.Position.Data.log.ToString();
            // Values above 15 turn the label red.
            if (e.Position.Data.log > 15)
            {
                lbl_GetLog.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            }

            #endregion
            #region 显示基站id
            lbl_ReferenceId.Text = ChangeReferenceIDToName(e.Position.Data.ReferenceStationID);
            #endregion

        }
        /// <summary>
        /// 对基站ID转换
        /// </summary>
        /// <param name="p">基站id</param>
        string ChangeReferenceIDToName(string p)
        {
            // An ID with a leading '0' is parsed as an integer and checked against fixed ranges.
            // Example: "0125" gives 125, which is within 120–158, so the result is "SourceA". An
            // ID that matches no range falls through to the checks below.
            if (p.Length > 0 && p[0] == '0')
            {
                int id = int.Parse(p);
                if (id >= 120 && id <= 158)
                    return "SourceA";
                if (id >= 100 && id <= 107)
                    return "SourceB";
                if (id == 119)
                    return "SourceC";
                if (id >= 183 && id <= 187)
                    return "SourceD";
            }
            // Named IDs map to two resource strings: ID01–ID08 to group A and ID09–ID27 to group
            // B.
            switch (p)
            {
                case "ID01":
                case "ID02":
                case "ID03":
                case "ID04":
                case "ID05":
                case "ID06":
                case "ID07":
                case "ID08":
                    return Properties.Resources.ReferenceStationGroupA;
                case "ID09":
                case "ID10":
                case "ID11":
                case "ID12":
                case "ID13":
                case "ID14":
                case "ID15":
                case "ID16":
                case "ID17":
                case "ID18":
                case "ID19":
                case "ID20":
                case "ID21":
                case "ID22":
                case "ID23":
                case "ID24":
                case "ID25":
                case "ID26":
                case "ID27":
                    return Properties.Resources.ReferenceStationGroupB;
            }
            // If the ID matched nothing, the name comes from the receiver's configured data link.
            // For a network link it depends on the server type, and any server type other than
            // Ntrip or Tcp gives "ServerA".
            QUADATIA.CommunicationLibrary.DataLinKMode dataLink = GpsDeveice.QuadatiaCmd.Setting.DateLink;
            if (dataLink == QUADATIA.CommunicationLibrary.DataLinKMode.Network)
            {
                switch (GpsDeveice.QuadatiaCmd.WirelessData.Server)
                {
                    case QUADATIA.CommunicationLibrary.WirelessSetting.ServerType.Ntrip:
                        return "ServerB";
                    case QUADATIA.CommunicationLibrary.WirelessSetting.ServerType.Tcp:
                        return "ServerC";
                    default:
                        return "ServerA";
                }
            }
            if (dataLink == QUADATIA.CommunicationLibrary.DataLinKMode.Beacon)
                return "SourceB";
            if (dataLink == QUADATIA.CommunicationLibrary.DataLinKMode.Satellite)
                return "SourceA";
            // Any data link mode not handled above returns the generic resource text.
            return Properties.Resources.OtherDataLink;
        }
        /// <summary>
        /// 将结果转换成string；
        /// </summary>
        /// <param name="PositionType">解状态</param>
        /// <returns></returns>
        string ChangeSolution(QUADATIA.GpsPositionType PositionType)
        {
            string result;
            switch (PositionType)
            {
                case QUADATIA.GpsPositionType.Init:
                    result = Properties.Resources.UnPosition;
                    break;
                case QUADATIA.GpsPositionType.Standalone:
                    result = Properties.Resources.TheSingleeightPoint;
                    break;
                case QUADATIA.GpsPositionType.PsrDifferential:
                    result = Properties.Resources.DifferentialSolution;
                    break;
                case QUADATIA.GpsPositionType.SbPosition:
                    result = Properties.Resources.AheadOfTime;
                    break;
                case QUADATIA.GpsPositionType.Calculate:
                    result = Properties.Resources.PrecomputedIntegralSolution;
                    break;
                case QUADATIA.GpsPositionType.Fixedpoint:
                    result = Properties.Resources.FixOfTheSolution;
                    break;
                case QUADATIA.GpsPositionType.FixedPos:
                    result = Properties.Resources.FixedSolution;
                    break;
                case QUADATIA.GpsPositionType.Waas:
                    result = Properties.Resources.WAAS;
                    break;
                case QUADATIA.GpsPositionType.Ppp:
                    result = Properties.Resources.PppSolution;
                    break;
                // Float and any position type not listed above both show the float-solution text.
                case QUADATIA.GpsPositionType.Float:
                default:
                    result = Properties.Resources.FloatSolution;
                    break;
            }
            return result;
        }


        #endregion
        #region UI事件
        /// <summary>
        /// 注册按键
        /// </summary>
        void btn_Register_Click(object sender, EventArgs e)
        {
            // Registration needs a live connection, so the dialog is not opened without one.
            if (!GpsDeveice.IsConnected)
            {
                MessageBox.Show(Properties.Resources.SaveGpsInformationReceiver);
                return;
            }
            FrmGPSRegister frm = new FrmGPSRegister(GpsDeveice);
            DialogResult dr = frm.ShowDialog();
            // Disposed at once, as the connect dialog is (GpsComDebugForm).
            frm.Dispose();
            // After the modal dialog closes, an owning GpsComDebugForm is asked to refresh its
            // limit date, since registration may have changed it. Any other owner is left alone.
            if ((this.Owner) != null)
            {
                if ((this.Owner) is GpsComDebugForm)
                {
                    (this.Owner as GpsComDebugForm).UpdateLimitDate();
                }
            }
        }

        private void GpsInformationForm_MouseEnter(object sender, EventArgs e)
        {
            // These handlers are wired to lbl_GpsSat. The hand cursor is shown only for MB2, where
            // clicking the count shows an explanation.
            if (IsProtocolMB2())
            {
                Cursor= Cursors.Hand;
            }
        }
        private void GpsInformationForm_MouseLeave(object sender, EventArgs e)
        {
            if (IsProtocolMB2())
            {
                Cursor = Cursors.Arrow;
            }
        }
        private void lbl_GpsSat_MouseClick(object sender, MouseEventArgs e)
        {
            if (IsProtocolMB2())
            {
                MessageBox.Show(Properties.Resources.SatelliteNumberInfo);
            }
        }

        private bool IsProtocolMB2()
        {
            return GpsDeveice.DataAnalyzer is ProtocolMB2;
        }

        private void lst_GpsInformation_MouseDown(object sender, MouseEventArgs e)
        {
            // For MB2 only, a right-click on the satellite table shows an information message.
            if (IsProtocolMB2())
            {
                if (e.Button == MouseButtons.Right)
                {
                    MessageBox.Show(Properties.Resources.msg1, Properties.Resources.msg2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }


        #endregion

        #region 记录数据处理

        /// <summary>
        /// 设置星历输出
        /// </summary>
        /// <param name="logType">日志类型</param>
        /// <param name="time">输出间隔</param>
        private void LogEphemeris(QUADATIA.CommunicationLibrary.LogType logType, float time)
        {
            (this.GpsDeveice.DataAnalyzer as ProtocolGpsBase).LogEphemeris(logType,time);
        }

        #endregion

        /// <summary>
        /// Releases designer components, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout, text and sizes come from the form's resource file through ApplyResources. The
        /// code here sets colours, the star-map background, the list's detail view, and the mouse
        /// events for lbl_GpsSat and lst_GpsInformation.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGpsInformation));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.btn_Register = new System.Windows.Forms.Button();
            this.lbl_GetLog = new System.Windows.Forms.Label();
            this.lbl_GpsSat = new System.Windows.Forms.Label();
            this.lbl_ReferenceId = new System.Windows.Forms.Label();
            this.lbl_GetSolution = new System.Windows.Forms.Label();
            this.lbl_Ghz = new System.Windows.Forms.Label();
            this.lbl_Gherr = new System.Windows.Forms.Label();
            this.lbl_GetError = new System.Windows.Forms.Label();
            this.lbl_GetAltitude = new System.Windows.Forms.Label();
            this.lbl_GetLongitude = new System.Windows.Forms.Label();
            this.lbl_GetLatitude = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lst_GpsInformation = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.pcStarMap = new System.Windows.Forms.PictureBox();
            this.lbl_GetTime = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcStarMap)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.btn_Register);
            this.panel1.Controls.Add(this.lbl_GetLog);
            this.panel1.Controls.Add(this.lbl_GpsSat);
            this.panel1.Controls.Add(this.lbl_ReferenceId);
            this.panel1.Controls.Add(this.lbl_GetSolution);
            this.panel1.Controls.Add(this.lbl_Ghz);
            this.panel1.Controls.Add(this.lbl_Gherr);
            this.panel1.Controls.Add(this.lbl_GetError);
            this.panel1.Controls.Add(this.lbl_GetAltitude);
            this.panel1.Controls.Add(this.lbl_GetLongitude);
            this.panel1.Controls.Add(this.lbl_GetLatitude);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.lst_GpsInformation);
            this.panel1.Controls.Add(this.pcStarMap);
            this.panel1.Controls.Add(this.lbl_GetTime);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label9);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Name = "panel1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // btn_Register
            // 
            resources.ApplyResources(this.btn_Register, "btn_Register");
            this.btn_Register.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_Register.Name = "btn_Register";
            this.btn_Register.UseVisualStyleBackColor = true;
            this.btn_Register.Click += new System.EventHandler(this.btn_Register_Click);
            // 
            // lbl_GetLog
            // 
            resources.ApplyResources(this.lbl_GetLog, "lbl_GetLog");
            this.lbl_GetLog.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_GetLog.Name = "lbl_GetLog";
            // 
            // lbl_GpsSat
            // 
            resources.ApplyResources(this.lbl_GpsSat, "lbl_GpsSat");
            this.lbl_GpsSat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_GpsSat.Name = "lbl_GpsSat";
            this.lbl_GpsSat.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbl_GpsSat_MouseClick);
            this.lbl_GpsSat.MouseEnter += new System.EventHandler(this.GpsInformationForm_MouseEnter);
            this.lbl_GpsSat.MouseLeave += new System.EventHandler(this.GpsInformationForm_MouseLeave);
            // 
            // lbl_ReferenceId
            // 
            resources.ApplyResources(this.lbl_ReferenceId, "lbl_ReferenceId");
            this.lbl_ReferenceId.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_ReferenceId.Name = "lbl_ReferenceId";
            // 
            // lbl_GetSolution
            // 
            resources.ApplyResources(this.lbl_GetSolution, "lbl_GetSolution");
            this.lbl_GetSolution.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_GetSolution.Name = "lbl_GetSolution";
            // 
            // lbl_Ghz
            // 
            resources.ApplyResources(this.lbl_Ghz, "lbl_Ghz");
            this.lbl_Ghz.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Ghz.Name = "lbl_Ghz";
            // 
            // lbl_Gherr
            // 
            resources.ApplyResources(this.lbl_Gherr, "lbl_Gherr");
            this.lbl_Gherr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Gherr.Name = "lbl_Gherr";
            // 
            // lbl_GetError
            // 
            resources.ApplyResources(this.lbl_GetError, "lbl_GetError");
            this.lbl_GetError.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_GetError.Name = "lbl_GetError";
            // 
            // lbl_GetAltitude
            // 
            resources.ApplyResources(this.lbl_GetAltitude, "lbl_GetAltitude");
            this.lbl_GetAltitude.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_GetAltitude.Name = "lbl_GetAltitude";
            // 
            // lbl_GetLongitude
            // 
            resources.ApplyResources(this.lbl_GetLongitude, "lbl_GetLongitude");
            this.lbl_GetLongitude.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_GetLongitude.Name = "lbl_GetLongitude";
            // 
            // lbl_GetLatitude
            // 
            resources.ApplyResources(this.lbl_GetLatitude, "lbl_GetLatitude");
            this.lbl_GetLatitude.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_GetLatitude.Name = "lbl_GetLatitude";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Name = "label11";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Name = "label6";
            // 
            // lst_GpsInformation
            // 
            this.lst_GpsInformation.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            resources.ApplyResources(this.lst_GpsInformation, "lst_GpsInformation");
            this.lst_GpsInformation.GridLines = true;
            this.lst_GpsInformation.Name = "lst_GpsInformation";
            this.lst_GpsInformation.UseCompatibleStateImageBehavior = false;
            this.lst_GpsInformation.View = System.Windows.Forms.View.Details;
            this.lst_GpsInformation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lst_GpsInformation_MouseDown);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // pcStarMap
            // 
            this.pcStarMap.BackColor = System.Drawing.SystemColors.Control;
            this.pcStarMap.BackgroundImage = Properties.Resources.StarMapBackground;
            this.pcStarMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pcStarMap, "pcStarMap");
            this.pcStarMap.Name = "pcStarMap";
            this.pcStarMap.TabStop = false;
            // 
            // lbl_GetTime
            // 
            resources.ApplyResources(this.lbl_GetTime, "lbl_GetTime");
            this.lbl_GetTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_GetTime.Name = "lbl_GetTime";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Name = "label10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Name = "label9";
            // 
            // FrmGpsInformation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(81, 81, 81);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.SystemColors.Window;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmGpsInformation";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcStarMap)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
