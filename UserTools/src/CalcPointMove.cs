/*
 * Runs a GPS averaging session on a form to work out the project's X/Y/H shift, then saves that
 * shift into the project settings. Pressing the design-point button reuses an open receiver or
 * opens one from the project's GPS device settings, and subscribes Position_GetNewData to its
 * position feed. Each fix is converted to local coordinates and shown on screen. Fixes that pass
 * the chosen solution-status filter go into GpsPointList until the chosen count is reached or the
 * button is pressed again. CalcAverage turns their mean into offsets, and the confirm button
 * writes those offsets back and saves them. The IsMeasuring property ties these steps together by
 * locking or unlocking the inputs and resetting or restoring the display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using HCollector;
using HCollector.DataSturct;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace UserTools
{

    /// <summary>
    /// Form that collects GPS fixes and turns their mean into a coordinate shift; it keeps the
    /// receiver, the collected points and a counter between button presses.
    /// </summary>
    public class CalcPointMove : Form
    {
        /// <summary>
        /// True when the parameterless constructor is used, so OnClosing closes and disposes
        /// whatever receiver myGPS holds; false when a receiver is passed in, in which case
        /// OnClosing only unsubscribes from it.
        /// </summary>
        private bool IsDevicePerform;
        /// <summary>
        /// Receiver whose Position.GetNewData event feeds Position_GetNewData; null until it is
        /// passed in or opened by DesginMoveClick.
        /// </summary>
        private QuadatiaGpsEx myGPS;
        /// <summary>
        /// Backing field for IsMeasuring; set it through the property so the panel lock and the
        /// display reset happen too.
        /// </summary>
        private bool isMeasuring;
        /// <summary>
        /// Local x/y/h of the accepted fixes in the current session; replaced with a new list each
        /// time a session starts.
        /// </summary>
        private List<GpsPoint_xyh> GpsPointList;
        private IContainer components = null;
        private Button btn_Confirm;
        private Button btn_DesignPoint;
        private Label label1;
        private Label label2;
        private Label label3;
        private GroupBox grp_Position;
        private GroupBox grp_Input;
        private Label label4;
        private NumericUpDown num_CurrentH;
        private Label label5;
        private NumericUpDown num_CurrentY;
        private Label label6;
        private NumericUpDown num_CurrentX;
        private GroupBox grp_Offset;
        private Label label7;
        private NumericUpDown num_OffsetH;
        private Label label8;
        private NumericUpDown num_OffsetY;
        private Label label9;
        private NumericUpDown num_OffsetX;
        private GroupBox grp_Collect;
        private Label label10;
        private Label label11;
        private TextBox txt_CorrH;
        private TextBox txt_CorrY;
        private TextBox txt_CorrX;
        private Label lbl_HRms;
        private Label lbl_YRms;
        private Label lbl_XRms;
        private ComboBox cbo_Status;
        private ComboBox cbo_FitType;

        #region 成员属性

        /// <summary>
        /// Number of accepted fixes that ends a session, mapped from the count combo's index: 0..4
        /// give 10, 50, 100, 200 and 300, and 5 gives 99999999, so in practice the session runs
        /// until the button is pressed. No selection (-1) falls back to 10.
        /// </summary>
        protected int TotalCount 
        { 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                switch (cbo_FitType.SelectedIndex)
                {
                    case 0: return 10;
                    case 1: return 50;
                    case 2: return 100;
                    case 3: return 200;
                    case 4: return 300;
                    case 5: return 99999999;
                    default:
                        break;
                }
                return 10;
            } 
        }
        /// <summary>
        /// One-based status filter (combo index + 1) tested in Position_GetNewData;
        /// RefreshStatusComboBox loads four items, so it ranges 1..4.
        /// </summary>
        protected int CollectStatus 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cbo_Status.SelectedIndex + 1; } 
        }
        /// <summary>
        /// Known coordinates typed by the user, read fresh on each access; CalcAverage subtracts
        /// them from the mean.
        /// </summary>
        protected GpsPoint_xyh InputValue 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return new GpsPoint_xyh((double)num_CurrentX.Value,(double)num_CurrentY.Value,(double)num_CurrentH.Value); }
        }
        /// <summary>
        /// Counter of the next fix to accept, starting at 1; it is shown on the button and compared
        /// against TotalCount.
        /// </summary>
        protected int M_Index
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }
        protected bool IsMeasuring
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isMeasuring; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // While measuring, the inputs are locked so the count, status, known point and
                // offsets can't change mid-session; they are unlocked when it stops.
                isMeasuring = value;
                CollectPanel(!isMeasuring);
                // Stopping only restores the button caption; the collected points and displayed
                // values stay so CalcAverage can still use them.
                if (!isMeasuring)
                {
                    this.btn_DesignPoint.Text = Properties.Resources.Bin_ZhunJu;
                    return;
                }
                // Starting a session clears the readouts, zeroes the offsets and sets M_Index back
                // to 1.
                ResetData();
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// Standalone use: no receiver is given, so one is opened on demand and IsDevicePerform
        /// makes the form close it again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CalcPointMove()
        {
            this.M_Index = 1;
            this.GpsPointList = new List<GpsPoint_xyh>();
            this.IsDevicePerform = true;
            this.InitializeComponent();
            // Runs after InitializeComponent, so it overrides the ±100000000 range set there; the
            // offset boxes then accept any decimal, with decimal.MinValue as the minimum.
            this.num_OffsetX.Maximum = decimal.MaxValue;
            this.num_OffsetX.Minimum = new decimal(-1, -1, -1, true, 0);
            this.num_OffsetY.Maximum = decimal.MaxValue;
            this.num_OffsetY.Minimum = new decimal(-1, -1, -1, true, 0);
            this.num_OffsetH.Maximum = decimal.MaxValue;
            this.num_OffsetH.Minimum = new decimal(-1, -1, -1, true, 0);
        }

        /// <summary>
        /// Hosted use: the caller's receiver is reused and, with IsDevicePerform false, left open
        /// when the form closes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CalcPointMove(QuadatiaGpsEx currentGPS)
        {
            this.M_Index = 1;
            this.GpsPointList = new List<GpsPoint_xyh>();
            this.myGPS = currentGPS;
            this.IsDevicePerform = false;
            this.InitializeComponent();
            this.num_OffsetX.Maximum = decimal.MaxValue;
            this.num_OffsetX.Minimum = new decimal(-1, -1, -1, true, 0);
            this.num_OffsetY.Maximum = decimal.MaxValue;
            this.num_OffsetY.Minimum = new decimal(-1, -1, -1, true, 0);
            this.num_OffsetH.Maximum = decimal.MaxValue;
            this.num_OffsetH.Minimum = new decimal(-1, -1, -1, true, 0);
        }

        #endregion
        #region 成员函数

        /// <summary>
        /// Fetches display text and control names by numeric id from the shared string table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetLocalizedString(int id)
        {
            return StringResources.Default.GetString(id);
        }

        /// <summary>
        /// Detaches the position handler first so no more fixes are handled by a closing form; the
        /// receiver is closed and disposed only when IsDevicePerform is true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnClosing(CancelEventArgs e)
        {//窗体关闭时 关闭GPS接收线程
            if (myGPS != null)
            {
                myGPS.DataAnalyzer.Msg.Position.GetNewData -= new RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.Position_GetNewData);
                if (IsDevicePerform == true)
                {
                    myGPS.Close();
                    myGPS.Dispose();
                    myGPS = null;
                }
            }
            // Also unlocks the inputs and restores the button caption before the base close runs.
            IsMeasuring = false;
            base.OnClosing(e);
        }


        /// <summary>
        /// Fills both combos on load with index 0, which means 10 fixes and the first status,
        /// because TotalCount and CollectStatus read their indexes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalcPointMove_Load(object sender, EventArgs e)
        {
            RefreshStatusComboBox(0);
            RefreshComboBox(0);
        }

        /// <summary>
        /// Rebuilds the count choices; the item order must match the switch in TotalCount, since
        /// only the index is used. BeginUpdate/EndUpdate suppress redraw while the items change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshComboBox(int index)
        {
            this.cbo_FitType.BeginUpdate();
            this.cbo_FitType.Items.Clear();
            this.cbo_FitType.Items.Add(GetLocalizedString(5264));
            this.cbo_FitType.Items.Add(GetLocalizedString(5272));
            this.cbo_FitType.Items.Add(GetLocalizedString(5280));
            this.cbo_FitType.Items.Add(GetLocalizedString(5290));
            this.cbo_FitType.Items.Add(GetLocalizedString(5300));
            this.cbo_FitType.Items.Add(Properties.Resources.FitTypeContinuous);
            this.cbo_FitType.SelectedIndex = index;
            this.cbo_FitType.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the status choices; their order must match the CollectStatus tests in
        /// Position_GetNewData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshStatusComboBox(int index)
        {
            this.cbo_Status.BeginUpdate();
            this.cbo_Status.Items.Clear();
            this.cbo_Status.Items.Add(Properties.Resources.CollectStatus1);
            this.cbo_Status.Items.Add(Properties.Resources.CollectStatus2);
            this.cbo_Status.Items.Add(Properties.Resources.CollectStatus3);
            this.cbo_Status.Items.Add(Properties.Resources.CollectStatus4);
            this.cbo_Status.SelectedIndex = index;
            this.cbo_Status.EndUpdate();
        }

        /// <summary>
        /// Puts the readouts back to the shared placeholder text, zeroes the offset boxes, resets
        /// the group title and sets the counter to 1; this runs whenever a session starts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetData()
        {
            this.txt_CorrH.Text = GetLocalizedString(5310);
            this.txt_CorrX.Text = GetLocalizedString(5310);
            this.txt_CorrY.Text = GetLocalizedString(5310);
            this.lbl_HRms.Text = GetLocalizedString(5310);
            this.lbl_XRms.Text = GetLocalizedString(5310);
            this.lbl_YRms.Text = GetLocalizedString(5310);
            this.num_OffsetX.Value = decimal.Zero;
            this.num_OffsetY.Value = decimal.Zero;
            this.num_OffsetH.Value = decimal.Zero;
            this.grp_Position.Text = Properties.Resources.GpsPositionTitle;
            this.M_Index = 1;
        }

        /// <summary>
        /// Enables or disables the editable controls and the confirm button; the design-point
        /// button is not touched, so it can still stop a session.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CollectPanel(bool enable)
        {//关闭控壳件
            this.cbo_FitType.Enabled = enable;
            this.cbo_Status.Enabled = enable;
            this.btn_Confirm.Enabled = enable;
            this.num_CurrentH.Enabled = enable;
            this.num_CurrentX.Enabled = enable;
            this.num_CurrentY.Enabled = enable;
            this.num_OffsetH.Enabled = enable;
            this.num_OffsetX.Enabled = enable;
            this.num_OffsetY.Enabled = enable;
        }

        /// <summary>
        /// Toggles a session. If measuring, a press stops the session early and averages the fixes
        /// gathered so far. Otherwise it starts a new list and counter, then uses the current
        /// receiver if its port is open, or opens one from a clone of the project's GPS device
        /// settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DesginMoveClick(object sender, EventArgs e)
        {
            if (this.IsMeasuring)
            {
                this.IsMeasuring = false;
                this.btn_DesignPoint.Text = Properties.Resources.Bin_ZhunJu;
                this.CalcAverage();
                return;
            }
            this.M_Index = 1;
            this.GpsPointList = new List<GpsPoint_xyh>();
            this.btn_DesignPoint.Text = this.M_Index.ToString() + GetLocalizedString(5326) + Properties.Resources.ZhiHang_GG + GetLocalizedString(5332);
            // Removing the handler before adding it keeps a single subscription, so repeated
            // starts don't deliver each fix twice.
            if (myGPS != null && myGPS.Comm.IsOpen)
            {
                myGPS.DataAnalyzer.Msg.Position.GetNewData -= new RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.Position_GetNewData);
                myGPS.DataAnalyzer.Msg.Position.GetNewData += new RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.Position_GetNewData);
                // The session starts only if the port is open; if it is not, IsMeasuring stays
                // false and the inputs remain unlocked.
                this.IsMeasuring = myGPS.Comm.IsOpen;
                return;
            }
            HCollector.DataSturct.GpsDevice gps = (HCollector.DataSturct.GpsDevice)HiMaxSys.ProjectTask.DeviceGPS.Clone();
            // An empty port name means no receiver is configured; the user is told and no session
            // starts.
            if (gps.PortName == "")
            {
                MessageBox.Show(Properties.Resources.GPSConnectFail);
                this.IsMeasuring = false;
                this.btn_DesignPoint.Text = Properties.Resources.Bin_ZhunJu;
                return;
            }
            // The newly opened receiver replaces myGPS and gets the same single subscription as
            // above.
            myGPS = (QuadatiaGpsEx)DeviceManager.OpenQuadatiaGps(gps, QuadatiaCommunication.Null);
            myGPS.DataAnalyzer.Msg.Position.GetNewData -= new RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.Position_GetNewData);
            myGPS.DataAnalyzer.Msg.Position.GetNewData += new RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(this.Position_GetNewData);
            this.IsMeasuring = myGPS.Comm.IsOpen;
        }

        /// <summary>
        /// Receives each position fix and ignores it unless a session is running and the form has a
        /// window handle, which Invoke needs. The work then runs on the form's thread through
        /// Invoke, so it can update controls and the list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Position_GetNewData(QUADATIA.CommunicationLibrary.GpsPoint PointData)
        {//采集一定数量点后  计算平均值 并关闭采集
            if (!this.IsMeasuring)
            {
                return;
            }
            if (!this.IsHandleCreated)
            {
                return;
            }
            this.Invoke(new EventHandler(delegate (object sender, EventArgs e)
            {
                // Conversion runs before filtering, so the readouts show every fix, including
                // fixes the status filter then rejects.
                GpsPoint_xyh xyhPoint = this.CalcLocalPoint(PointData);
                // Status filter: 1 drops only Manual and Invalid fixes, 2 keeps Pps, Differential
                // and Fixed, 3 keeps only Single, and any other value keeps only Differential.
                if (CollectStatus == 1)
                {
                    if (PointData.PositionType == QUADATIA.GpsPositionType.Manual || PointData.PositionType == QUADATIA.GpsPositionType.Invalid)
                    {
                        return;
                    }
                }
                else if (CollectStatus == 3)
                {
                    if (PointData.PositionType != QUADATIA.GpsPositionType.Single)
                    {
                        return;
                    }
                }
                else if (CollectStatus == 2)
                {
                    if (PointData.PositionType != QUADATIA.GpsPositionType.Pps && PointData.PositionType != QUADATIA.GpsPositionType.Differential && PointData.PositionType != QUADATIA.GpsPositionType.Fixed)
                    {
                        return;
                    }
                }
                else if (PointData.PositionType != QUADATIA.GpsPositionType.Differential)
                {
                    return;
                }
                // An accepted fix is stored and the counter advanced. With TotalCount 10, the
                // tenth accepted fix raises M_Index to 11, which exceeds 10, so measuring stops
                // and those 10 points are averaged.
                this.GpsPointList.Add(xyhPoint);
                int num = this.M_Index;
                this.M_Index = num + 1;
                if (this.M_Index > this.TotalCount)
                {
                    this.IsMeasuring = false;
                    this.CalcAverage();
                }
            }));
        }

        /// <summary>
        /// Projects a WGS84 fix to local plane coordinates with the current coordinate system, adds
        /// the project's current shift, updates the readouts and returns the point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private GpsPoint_xyh CalcLocalPoint(QUADATIA.CommunicationLibrary.GpsPoint PointData)
        {
            double x = 0d;
            double y = 0d;
            double h = 0d;
            // B and L arrive in radians and are passed in degrees; for example, 0.5 rad becomes
            // about 28.6479 degrees.
            HiMaxSys.CurrentCoord.BLHtoxyh(PointData.Blh84.B * 180d / Math.PI, PointData.Blh84.L * 180d / Math.PI, PointData.Blh84.H, ref x, ref y, ref h);
            // The current shift is added before averaging, so a new offset is measured against
            // coordinates that are already shifted.
            x += HiMaxSys.ProjectTask.ProjectCoord.TruckX;
            y += HiMaxSys.ProjectTask.ProjectCoord.TruckY;
            h += HiMaxSys.ProjectTask.ProjectCoord.TruckH;
            string format = GetLocalizedString(5310);
            // Only the displayed height has the antenna height removed; the returned h keeps it,
            // and CalcAverage subtracts it later.
            this.txt_CorrH.Text = (h - HiMaxSys.ProjectTask.BoatShape.AntennaHeight).ToString(format);
            this.txt_CorrX.Text = x.ToString(format);
            this.txt_CorrY.Text = y.ToString(format);
            this.lbl_HRms.Text = GetLocalizedString(5338) + PointData.HRms.ToString(format);
            this.lbl_XRms.Text = GetLocalizedString(5338) + PointData.XRms.ToString(format);
            this.lbl_YRms.Text = GetLocalizedString(5338) + PointData.YRms.ToString(format);
            this.grp_Position.Text = Properties.Resources.GpsPositionTitle + GetLocalizedString(5326) + PointData.PositionType.ToString() + GetLocalizedString(5332);
            this.btn_DesignPoint.Text = this.M_Index.ToString() + GetLocalizedString(5326) + Properties.Resources.ZhiHang_GG + GetLocalizedString(5332);
            return new GpsPoint_xyh(x, y, h);
        }

        /// <summary>
        /// Computes the mean of the collected points minus the entered known point, also takes the
        /// antenna height from h, and writes the result into the offset boxes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalcAverage()
        {
            GpsPoint_xyh average = default(GpsPoint_xyh);
            // With no accepted fixes the offsets are written as 0 and nothing is divided.
            if (this.GpsPointList.Count != 0)
            {
                foreach (GpsPoint_xyh point in this.GpsPointList)
                {
                    average.x += point.x;
                    average.y += point.y;
                    average.h += point.h;
                }
                average.x = average.x / this.GpsPointList.Count;
                average.y = average.y / this.GpsPointList.Count;
                average.h = average.h / this.GpsPointList.Count;
                // Example: heights 10.2 and 10.4 give a mean of 10.3; subtracting known h 8.0
                // leaves 2.3; subtracting antenna height 2.0 leaves an H offset of 0.3.
                average.x = average.x - InputValue.x;
                average.y = average.y - InputValue.y;
                average.h = average.h - InputValue.h;
                average.h = average.h - HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
            }
            // Values are written through Text in the current culture's number format.
            this.num_OffsetX.Text = average.x.ToString();
            this.num_OffsetY.Text = average.y.ToString();
            this.num_OffsetH.Text = average.h.ToString();
        }

        /// <summary>
        /// Confirm: stores the three offset boxes as the project's shift, which CalcLocalPoint adds
        /// to later fixes, and saves the project parameters to the current project path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnHandWork_Click(object sender, EventArgs e)
        {//确定转站并保存
            HiMaxSys.ProjectTask.ProjectCoord.TruckH = (double)this.num_OffsetH.Value;
            HiMaxSys.ProjectTask.ProjectCoord.TruckX = (double)this.num_OffsetX.Value;
            HiMaxSys.ProjectTask.ProjectCoord.TruckY = (double)this.num_OffsetY.Value;
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
            MessageBox.Show(Properties.Resources.MsgTrunSuccSave, Properties.Resources.MsgTrunSuccSaveOK);
        }

        /// <summary>
        /// Standard disposal of the designer components; the receiver is handled in OnClosing, not
        /// here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Each name and resource key comes from the string table, and
        /// ApplyResources applies the stored layout and text for that key. The coordinate boxes
        /// show 4 decimals and step by 0.0001, because the decimal flags 262144 set scale 4. Their
        /// range is ±100000000.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcPointMove));
            this.btn_Confirm = new System.Windows.Forms.Button();
            this.btn_DesignPoint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.grp_Position = new System.Windows.Forms.GroupBox();
            this.txt_CorrH = new System.Windows.Forms.TextBox();
            this.txt_CorrY = new System.Windows.Forms.TextBox();
            this.txt_CorrX = new System.Windows.Forms.TextBox();
            this.lbl_HRms = new System.Windows.Forms.Label();
            this.lbl_YRms = new System.Windows.Forms.Label();
            this.lbl_XRms = new System.Windows.Forms.Label();
            this.grp_Input = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.num_CurrentH = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.num_CurrentY = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.num_CurrentX = new System.Windows.Forms.NumericUpDown();
            this.grp_Offset = new System.Windows.Forms.GroupBox();
            this.num_OffsetH = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.num_OffsetY = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.num_OffsetX = new System.Windows.Forms.NumericUpDown();
            this.grp_Collect = new System.Windows.Forms.GroupBox();
            this.cbo_Status = new System.Windows.Forms.ComboBox();
            this.cbo_FitType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.grp_Position.SuspendLayout();
            this.grp_Input.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_CurrentH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CurrentY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CurrentX)).BeginInit();
            this.grp_Offset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_OffsetH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_OffsetY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_OffsetX)).BeginInit();
            this.grp_Collect.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Confirm
            // 
            resources.ApplyResources(this.btn_Confirm, GetLocalizedString(5346));
            this.btn_Confirm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_Confirm.Name = GetLocalizedString(5346);
            this.btn_Confirm.UseVisualStyleBackColor = true;
            this.btn_Confirm.Click += new System.EventHandler(this.btnHandWork_Click);
            // 
            // btn_DesignPoint
            // 
            resources.ApplyResources(this.btn_DesignPoint, GetLocalizedString(5360));
            this.btn_DesignPoint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_DesignPoint.Name = GetLocalizedString(5360);
            this.btn_DesignPoint.UseVisualStyleBackColor = true;
            this.btn_DesignPoint.Click += new System.EventHandler(this.DesginMoveClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, GetLocalizedString(738));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = GetLocalizedString(738);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, GetLocalizedString(716));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = GetLocalizedString(716);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, GetLocalizedString(694));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = GetLocalizedString(694);
            // 
            // grp_Position
            // 
            resources.ApplyResources(this.grp_Position, GetLocalizedString(5380));
            this.grp_Position.Controls.Add(this.txt_CorrH);
            this.grp_Position.Controls.Add(this.txt_CorrY);
            this.grp_Position.Controls.Add(this.txt_CorrX);
            this.grp_Position.Controls.Add(this.lbl_HRms);
            this.grp_Position.Controls.Add(this.lbl_YRms);
            this.grp_Position.Controls.Add(this.lbl_XRms);
            this.grp_Position.Controls.Add(this.label1);
            this.grp_Position.Controls.Add(this.label3);
            this.grp_Position.Controls.Add(this.label2);
            this.grp_Position.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grp_Position.Name = GetLocalizedString(5380);
            this.grp_Position.TabStop = false;
            // 
            // txt_CorrH
            // 
            resources.ApplyResources(this.txt_CorrH, GetLocalizedString(5406));
            this.txt_CorrH.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txt_CorrH.Name = GetLocalizedString(5406);
            // 
            // txt_CorrY
            // 
            resources.ApplyResources(this.txt_CorrY, GetLocalizedString(5432));
            this.txt_CorrY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txt_CorrY.Name = GetLocalizedString(5432);
            // 
            // txt_CorrX
            // 
            resources.ApplyResources(this.txt_CorrX, GetLocalizedString(5458));
            this.txt_CorrX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txt_CorrX.Name = GetLocalizedString(5458);
            // 
            // lbl_HRms
            // 
            resources.ApplyResources(this.lbl_HRms, GetLocalizedString(5484));
            this.lbl_HRms.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_HRms.Name = GetLocalizedString(5484);
            // 
            // lbl_YRms
            // 
            resources.ApplyResources(this.lbl_YRms, GetLocalizedString(5496));
            this.lbl_YRms.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_YRms.Name = GetLocalizedString(5496);
            // 
            // lbl_XRms
            // 
            resources.ApplyResources(this.lbl_XRms, GetLocalizedString(5508));
            this.lbl_XRms.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_XRms.Name = GetLocalizedString(5508);
            // 
            // grp_Input
            // 
            resources.ApplyResources(this.grp_Input, GetLocalizedString(1640));
            this.grp_Input.Controls.Add(this.label4);
            this.grp_Input.Controls.Add(this.num_CurrentH);
            this.grp_Input.Controls.Add(this.label5);
            this.grp_Input.Controls.Add(this.num_CurrentY);
            this.grp_Input.Controls.Add(this.label6);
            this.grp_Input.Controls.Add(this.num_CurrentX);
            this.grp_Input.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grp_Input.Name = GetLocalizedString(1640);
            this.grp_Input.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, GetLocalizedString(1584));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Name = GetLocalizedString(1584);
            // 
            // num_CurrentH
            // 
            resources.ApplyResources(this.num_CurrentH, GetLocalizedString(5520));
            this.num_CurrentH.DecimalPlaces = 4;
            this.num_CurrentH.ForeColor = System.Drawing.SystemColors.ControlText;
            this.num_CurrentH.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.num_CurrentH.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.num_CurrentH.Minimum = new decimal(new int[] { 100000000, 0, 0, int.MinValue });
            this.num_CurrentH.Name = GetLocalizedString(5520);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, GetLocalizedString(400));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Name = GetLocalizedString(400);
            // 
            // num_CurrentY
            // 
            resources.ApplyResources(this.num_CurrentY, GetLocalizedString(5542));
            this.num_CurrentY.DecimalPlaces = 4;
            this.num_CurrentY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.num_CurrentY.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.num_CurrentY.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.num_CurrentY.Minimum = new decimal(new int[] { 100000000, 0, 0, int.MinValue });
            this.num_CurrentY.Name = GetLocalizedString(5542);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, GetLocalizedString(416));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Name = GetLocalizedString(416);
            // 
            // num_CurrentX
            // 
            resources.ApplyResources(this.num_CurrentX, GetLocalizedString(5564));
            this.num_CurrentX.DecimalPlaces = 4;
            this.num_CurrentX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.num_CurrentX.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.num_CurrentX.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.num_CurrentX.Minimum = new decimal(new int[] { 100000000, 0, 0, int.MinValue });
            this.num_CurrentX.Name = GetLocalizedString(5564);
            // 
            // grp_Offset
            // 
            resources.ApplyResources(this.grp_Offset, GetLocalizedString(1682));
            this.grp_Offset.Controls.Add(this.num_OffsetH);
            this.grp_Offset.Controls.Add(this.label7);
            this.grp_Offset.Controls.Add(this.label8);
            this.grp_Offset.Controls.Add(this.btn_Confirm);
            this.grp_Offset.Controls.Add(this.btn_DesignPoint);
            this.grp_Offset.Controls.Add(this.num_OffsetY);
            this.grp_Offset.Controls.Add(this.label9);
            this.grp_Offset.Controls.Add(this.num_OffsetX);
            this.grp_Offset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grp_Offset.Name = GetLocalizedString(1682);
            this.grp_Offset.TabStop = false;
            // 
            // num_OffsetH
            // 
            resources.ApplyResources(this.num_OffsetH, GetLocalizedString(5586));
            this.num_OffsetH.DecimalPlaces = 4;
            this.num_OffsetH.ForeColor = System.Drawing.SystemColors.ControlText;
            this.num_OffsetH.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.num_OffsetH.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.num_OffsetH.Minimum = new decimal(new int[] { 100000000, 0, 0, int.MinValue });
            this.num_OffsetH.Name = GetLocalizedString(5586);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, GetLocalizedString(432));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Name = GetLocalizedString(432);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, GetLocalizedString(448));
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Name = GetLocalizedString(448);
            // 
            // num_OffsetY
            // 
            resources.ApplyResources(this.num_OffsetY, GetLocalizedString(5610));
            this.num_OffsetY.DecimalPlaces = 4;
            this.num_OffsetY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.num_OffsetY.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.num_OffsetY.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.num_OffsetY.Minimum = new decimal(new int[] { 100000000, 0, 0, int.MinValue });
            this.num_OffsetY.Name = GetLocalizedString(5610);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, GetLocalizedString(3584));
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Name = GetLocalizedString(3584);
            // 
            // num_OffsetX
            // 
            resources.ApplyResources(this.num_OffsetX, GetLocalizedString(5634));
            this.num_OffsetX.DecimalPlaces = 4;
            this.num_OffsetX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.num_OffsetX.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.num_OffsetX.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.num_OffsetX.Minimum = new decimal(new int[] { 100000000, 0, 0, int.MinValue });
            this.num_OffsetX.Name = GetLocalizedString(5634);
            // 
            // grp_Collect
            // 
            resources.ApplyResources(this.grp_Collect, GetLocalizedString(3162));
            this.grp_Collect.Controls.Add(this.cbo_Status);
            this.grp_Collect.Controls.Add(this.cbo_FitType);
            this.grp_Collect.Controls.Add(this.label10);
            this.grp_Collect.Controls.Add(this.label11);
            this.grp_Collect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grp_Collect.Name = GetLocalizedString(3162);
            this.grp_Collect.TabStop = false;
            // 
            // cbo_Status
            // 
            resources.ApplyResources(this.cbo_Status, GetLocalizedString(5658));
            this.cbo_Status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Status.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbo_Status.FormattingEnabled = true;
            this.cbo_Status.Name = GetLocalizedString(5658);
            // 
            // cbo_FitType
            // 
            resources.ApplyResources(this.cbo_FitType, GetLocalizedString(5680));
            this.cbo_FitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_FitType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbo_FitType.FormattingEnabled = true;
            this.cbo_FitType.Name = GetLocalizedString(5680);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, GetLocalizedString(3820));
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Name = GetLocalizedString(3820);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, GetLocalizedString(3836));
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Name = GetLocalizedString(3836);
            // 
            // CalcPointMove
            // 
            resources.ApplyResources(this, GetLocalizedString(298));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.grp_Collect);
            this.Controls.Add(this.grp_Offset);
            this.Controls.Add(this.grp_Input);
            this.Controls.Add(this.grp_Position);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = GetLocalizedString(5714);
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CalcPointMove_Load);
            this.grp_Position.ResumeLayout(false);
            this.grp_Position.PerformLayout();
            this.grp_Input.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.num_CurrentH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CurrentY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CurrentX)).EndInit();
            this.grp_Offset.ResumeLayout(false);
            this.grp_Offset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_OffsetH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_OffsetY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_OffsetX)).EndInit();
            this.grp_Collect.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
