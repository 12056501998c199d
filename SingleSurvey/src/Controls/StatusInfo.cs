/*
 * A dockable panel listens to a SingleSurveyInfo source and, while IsDogEnable is true, refreshes
 * attitude, position, heading and sounder data in a grid and sets a PPS lamp in the status strip.
 * Handlers are attached when SurveyInfo is assigned and removed in OnClosing, so events reach the
 * panel only after that property is set. SetTheme colors the controls from the current theme,
 * picking each grid row's font color by matching the row's index in SelectedInfo to a
 * ConditionPara field of the same name. Each lamp's current state is kept in its label's Tag, so
 * an image is replaced only when the state actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using HCollector.DataSturct;
using System.Windows.Forms;
using SurveyLib;
using SingleSurveyLib;
using ControlLib;
using HCollector.Controls;
using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey.Controls
{
    public partial class StatusInfo : DockContent
    {
        /// <summary>
        /// Gates every data handler; while it is false, incoming events are ignored and the panel
        /// keeps showing its last values.
        /// </summary>
        public bool IsDogEnable;
        /// <summary>
        /// Grid rows match entries here by index, and SetTheme uses each entry's Name to find that
        /// row's color field.
        /// </summary>
        public List<BaseStruct> SelectedInfo = new List<BaseStruct>();

        protected double azimuthOffset;
        private SurveyStatus ssStatus = new SurveyStatus();
        private AttitudeStatus asStatus = new AttitudeStatus();
        private int OpenTime;
        private GPSStatus gsStatus = new GPSStatus();
        private SingleSurveyInfo m_SurveyInfo = new SingleSurveyInfo();
        /// <summary>
        /// Public fields of ConfigCondition, read once; SetTheme reads each one as a ConditionPara
        /// from the current display config.
        /// </summary>
        private System.Reflection.FieldInfo[] hFields = typeof(ConfigCondition).GetFields();
        private string hCoord = "";
        private string hHeight = "";
        private string hSounder = "";
        private double Pitch;
        private double Roll;
        /// <summary>
        /// TickCount at the last PPS lamp change on the Is680 path, used to hold each lamp state
        /// for more than 1200 ms.
        /// </summary>
        private int lastPpsTick;
        private int _openTime;
        private int _openTimeLimit;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Write-only; each assignment subscribes all five handlers to the given source, and
        /// OnClosing removes them from whichever source is current at that point.
        /// </summary>
        public SingleSurveyInfo SurveyInfo
        {
            set
            {
                this.m_SurveyInfo = value;

                m_SurveyInfo.RPHChanged += new EventHandler(m_SurveyInfo_AttitudeInfo);
                m_SurveyInfo.PositionChanged += new EventHandler(m_SurveyInfo_PositionInfo);
                m_SurveyInfo.HeadingChanged += new EventHandler(m_SurveyInfo_opendog);
                m_SurveyInfo.SingleSounderChanged += new EventHandler(m_SurveyInfo_SounderInfo);
                m_SurveyInfo.PPSChanged += new EventHandler(m_SurveyInfo_closedog);
            }
        }

        /// <summary>
        /// Handles PPSChanged; the lamp is refreshed only while IsDogEnable is true.
        /// </summary>
        void m_SurveyInfo_closedog(object sender, EventArgs e)
        {
            if (!IsDogEnable)
                return;

            RefreshPpsState();
        }

        public void SetTheme()
        {
            this.BackColor = HiMaxSys.themestyle.FormBgColor;
            this.ForeColor = HiMaxSys.themestyle.DialogFontColor;

            toolStrip.BackColor = HiMaxSys.themestyle.DialogBgColor;
            toolStrip.ForeColor = HiMaxSys.themestyle.DialogFontColor;
            infoGridView.BackgroundColor = HiMaxSys.themestyle.GridBgColor;

            // In Default mode every row gets the dialog font color. In other modes each row takes
            // the fontColor of the field named after its SelectedInfo entry, so row 2 uses the
            // field whose name equals SelectedInfo[2].Name. Rows at or beyond SelectedInfo.Count
            // keep their current color.
            if (HiMaxSys.themestyle.Mode == ThemeStyle.ThemeStyleMode.Default)
            {
                foreach (DataGridViewRow item in infoGridView.Rows)
                {
                    item.DefaultCellStyle.ForeColor = HiMaxSys.themestyle.DialogFontColor;
                }
            }
            else
            {
                foreach (DataGridViewRow item in infoGridView.Rows)
                {
                    var ficons = hFields;
                    foreach (System.Reflection.FieldInfo fi in ficons)
                    {
                        if (item.Index <= -1 || item.Index >= SelectedInfo.Count)
                            continue;
                        if (fi.Name != SelectedInfo[item.Index].Name.ToString())
                            continue;

                        // This new instance only carries the color; the value itself comes from
                        // the configured ConditionPara.
                        ConditionPara conpara = new ConditionPara();
                        conpara.fontColor = ((ConditionPara)fi.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontColor;
                        item.DefaultCellStyle.ForeColor = conpara.fontColor;
                        break;
                    }
                }
            }

            infoGridView.DefaultCellStyle.ForeColor = HiMaxSys.themestyle.DialogFontColor;
            infoGridView.DefaultCellStyle.BackColor = HiMaxSys.themestyle.GridBgColor;
            infoGridView.ColumnHeadersDefaultCellStyle.BackColor = HiMaxSys.themestyle.GridBgColor;

            toolButton.BackColor = HiMaxSys.themestyle.DialogBgColor;
            toolButton.ForeColor = HiMaxSys.themestyle.DialogFontColor;

            itemComboBox.ForeColor = HiMaxSys.themestyle.DialogFontColor;
            itemComboBox.BackColor = HiMaxSys.themestyle.DialogBgColor;

            statusStrip.ForeColor = HiMaxSys.themestyle.DialogFontColor;
            statusStrip.BackColor = HiMaxSys.themestyle.DialogBgColor;
        }

        public StatusInfo()
        {
            InitializeComponent();

            // azimuthOffset is computed once here and is not updated if the coordinate settings
            // change later.
            azimuthOffset = HiMaxSys.CurrentCoord.ChangeUnEvenCoord();
            SetTheme();

            infoGridView.DefaultCellStyle.Font = new System.Drawing.Font(Overall.MonoFont, 9F, System.Drawing.FontStyle.Regular);
            // Every lamp starts with a LampState in its Tag, because RefreshPpsState calls
            // statusLabel10.Tag.Equals and expects the Tag to be set.
            statusLabel2.Tag = LampState.Off;
            statusLabel4.Tag = LampState.Off;
            statusLabel6.Tag = LampState.Off;
            statusLabel8.Tag = LampState.Off;
            statusLabel10.Tag = LampState.Off;
        }
        /// <summary>
        /// Removing a newly created delegate still works, because delegates compare equal when
        /// their target and method are the same.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            m_SurveyInfo.RPHChanged -= new EventHandler(m_SurveyInfo_AttitudeInfo);
            m_SurveyInfo.PositionChanged -= new EventHandler(m_SurveyInfo_PositionInfo);
            m_SurveyInfo.HeadingChanged -= new EventHandler(m_SurveyInfo_opendog);
            m_SurveyInfo.SingleSounderChanged -= new EventHandler(m_SurveyInfo_SounderInfo);
            m_SurveyInfo.PPSChanged -= new EventHandler(m_SurveyInfo_closedog);
            base.OnClosing(e);
        }

        /// <summary>
        /// Attitude events also call updateStatus, while heading and sounder events redraw the grid
        /// instead.
        /// </summary>
        void m_SurveyInfo_AttitudeInfo(object sender, EventArgs e)
        {
            if (IsDogEnable)
            {
                updateRPH();
                updateStatus();
            }
        }

        void m_SurveyInfo_PositionInfo(object sender, EventArgs e)
        {
            if (IsDogEnable)
            {
                UpdatePosition();
            }
        }

        void m_SurveyInfo_opendog(object sender, EventArgs e)
        {
            if (IsDogEnable)
            {
                updateHeading();
                RefreshGridView();
            }
        }

        void m_SurveyInfo_SounderInfo(object sender, EventArgs e)
        {
            if (IsDogEnable)
            {
                UpdateSounder();
                RefreshGridView();
            }
        }

        /// <summary>
        /// Has an empty body, so item changes currently have no effect.
        /// </summary>
        private void OnItemChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the PPS lamp in one of three ways: by the device's open flag with a hold time on
        /// Is680 sounders, by m_SurveyInfo.PPSOpened otherwise, and by how old the latest PPS
        /// sample is when PPS is open.
        /// </summary>
        private void RefreshPpsState()
        {
            if (HiMaxSys.ProjectTask.DeviceSounder.Is680)
            {
                if (HiMaxSys.ProjectTask.DeviceSounder.IsPPSOpen)
                {
                    // Within 1200 ms of the last change the lamp is left as it is, so a flag that
                    // flips quickly cannot make it flicker. For example, with lastPpsTick at 5000
                    // the call returns at a TickCount of 5900 and may switch the lamp at 6300.
                    if (Math.Abs(Environment.TickCount - lastPpsTick) <= 1200)
                        return;
                    if (statusLabel10.Tag.Equals(LampState.On))
                        return;

                    statusLabel10.Image = Properties.Resources.LampOn;
                    statusLabel10.Tag = LampState.On;
                    lastPpsTick = Environment.TickCount;
                }
                else
                {
                    if (Math.Abs(Environment.TickCount - lastPpsTick) <= 1200)
                        return;
                    if (statusLabel10.Tag.Equals(LampState.Off))
                        return;

                    statusLabel10.Image = Properties.Resources.LampOff;
                    statusLabel10.Tag = LampState.Off;
                    lastPpsTick = Environment.TickCount;
                }
                // Is680 devices never reach the sample-age check below.
                return;
            }

            // For other devices, a closed PPS forces the lamp off; no hold time applies on this
            // path.
            if (!m_SurveyInfo.PPSOpened)
            {
                if (statusLabel10.Tag.Equals(LampState.Off))
                    return;

                statusLabel10.Image = Properties.Resources.LampOff;
                statusLabel10.Tag = LampState.Off;
                return;
            }

            // With no PPS sample yet, the lamp keeps its current state.
            if (m_SurveyInfo.PPS == null)
                return;

            // Flag is compared with TickCount as a millisecond stamp. For example, Flag 10000 and
            // a TickCount of 11500 give 1500, which is under 2000, so the lamp is on; at 12500 the
            // lamp changes to Warning.
            if (Math.Abs(Environment.TickCount - ((PPSInfo)m_SurveyInfo.PPS).Flag) < 2000)
            {
                if (statusLabel10.Tag.Equals(LampState.On))
                    return;

                statusLabel10.Image = Properties.Resources.LampOn;
                statusLabel10.Tag = LampState.On;
                return;
            }

            // A sample that is 2000 ms or older means PPS is open but stale, so the lamp shows a
            // warning instead of switching off.
            if (statusLabel10.Tag.Equals(LampState.Warning))
                return;

            statusLabel10.Image = Properties.Resources.LampWarning;
            statusLabel10.Tag = LampState.Warning;
        }

    }  
}
