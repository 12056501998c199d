/*
 * Refreshes the heading, motion and assist-device indicators of this docking panel from the shared
 * m_SurveyInfo data, and gives a sound velocity estimate from temperature and salinity. Each
 * update method compares a timestamp stored with its data against Environment.TickCount, showing
 * fresh values and blanking stale ones. Heading and motion values are written both to SelectedInfo
 * and to the infoGridView row with the same index, so the two must stay aligned. The status-label
 * updater stores each label's current state in its Tag, so an image is only replaced when that
 * state changes.
 */
using System;
using System.Runtime;
using System.Threading;
using System.Xml.XPath;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using SurveyLib;
using DeviceDriver;
using Survey;
using HCollector.DataSturct;

using SingleSurveyLib;
namespace SingleSurvey.Controls
{
    public partial  class StatusInfo : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// States kept in the Tag of statusLabel4 and statusLabel8, so updateStatus can tell
        /// whether the shown image already matches.
        /// </summary>
        enum AssistState
        {
            Closed = 0,
            Normal = 1,
            Timeout = 2
        }

        /// <summary>
        /// Writes the current heading and a source icon into every SelectedInfo entry named
        /// Heading. When m_SurveyInfo.Heading is null, nothing is touched and the rows keep
        /// whatever they last showed.
        /// </summary>
        void updateHeading()
        {
            double v = 0;
            if (m_SurveyInfo.Heading != null)
            {
                // Flag is compared with Environment.TickCount, so heading data older than 2000 ms
                // counts as stale and the blanking branch below runs instead.
                if ((Environment.TickCount - ((HeadingInfo)m_SurveyInfo.Heading).Flag) < 2000)
                {
                    v = ((HeadingInfo)m_SurveyInfo.Heading).Heading;
                    // With true north selected, azimuthOffset is subtracted from the raw heading;
                    // for example, heading 5 with offset 10 gives -5, which the wrap below turns
                    // into 355.
                    if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
                        v -= azimuthOffset;
                    //真北修正
                
                
                    if (v < 0)
                        v += 360;
                    // Only one 360 step is added or removed, so results stay in range only while
                    // the raw value and offset keep the heading within one turn of 0..360; exactly
                    // 360 is left as is.
                    if (v > 360)
                        v -= 360;

                    HeadingInfo.HeadingQuality q = ((HeadingInfo)m_SurveyInfo.Heading).Quality;
                    // SelectedInfo is indexed by each entry's Number, and the same number selects
                    // the grid row.
                    foreach (BaseStruct q1 in SelectedInfo)
                    {
                        // Entries whose Number falls outside SelectedInfo are skipped, which also
                        // keeps the grid row index from going out of range.
                        if (q1.Number >= SelectedInfo.Count || q1.Number < 0)
                            continue;

                        if (q1.Name == AllInfo.Heading)
                        {                            
                            SelectedInfo[q1.Number].Value = v;
                            SelectedInfo[q1.Number].ViewValue = v.ToString("") + "";
                            infoGridView.Rows[q1.Number].Cells[1].Value = q1.ViewValue;

                            // Quality 2 or 8 shows the Gps2 icon, replaced by IntelocSpeed on an
                            // integrated device; 4 shows Manual, 16 shows Inteloc, and any other
                            // quality falls through to Magnetic.
                            if ((q == (HeadingInfo.HeadingQuality)2) || (q == (HeadingInfo.HeadingQuality)8))
                            {
                                infoGridView.Rows[q1.Number].Cells[0].Value = Properties.Resources.Gps2;
                                if (HiMaxSys.ProjectTask.IsIntegratedDeviece)
                                    infoGridView.Rows[q1.Number].Cells[0].Value = Properties.Resources.IntelocSpeed;
                            }
                            else if (q == (HeadingInfo.HeadingQuality)4)
                                infoGridView.Rows[q1.Number].Cells[0].Value = Properties.Resources.Manual;
                            else if (q == (HeadingInfo.HeadingQuality)16)
                                infoGridView.Rows[q1.Number].Cells[0].Value = Properties.Resources.Inteloc;
                            else
                                infoGridView.Rows[q1.Number].Cells[0].Value = Properties.Resources.Magnetic;
                        }
                    }
                }
                else
                {
                    // Stale heading: the value is reset to 0, the text is blanked and the icon
                    // reverts to Magnetic.
                    foreach (BaseStruct q1 in SelectedInfo)
                    {
                        if (q1.Number >= SelectedInfo.Count || q1.Number < 0)
                            continue;

                        if (q1.Name == AllInfo.Heading)
                        {
                            SelectedInfo[q1.Number].Value = 0;
                            SelectedInfo[q1.Number].ViewValue = "";
                            infoGridView.Rows[q1.Number].Cells[0].Value = Properties.Resources.Magnetic;
                            infoGridView.Rows[q1.Number].Cells[1].Value = q1.ViewValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes roll, pitch, heave and draught into matching SelectedInfo entries and grid cells.
        /// Motion data counts as fresh for 1000 ms, half the heading window; a null RPH leaves the
        /// rows unchanged.
        /// </summary>
        void updateRPH()
        {
            if (m_SurveyInfo.RPH != null)
            {
                if ((Environment.TickCount - ((RPHInfo)m_SurveyInfo.RPH).Flag) < 1000)
                {
                    foreach (BaseStruct q1 in SelectedInfo)
                    {       
                        if (q1.Number >= SelectedInfo.Count || q1.Number < 0)
                            continue;

                        // Entries with any other name are ignored here, so heading rows set by
                        // updateHeading are left alone.
                        switch (q1.Name)
                        {
                            case AllInfo.Roll:
                                SelectedInfo[q1.Number].Value = ((RPHInfo)m_SurveyInfo.RPH).Roll;
                                // Roll and pitch are formatted with the coordinate unit, while
                                // heave and draught use the distance unit.
                                SelectedInfo[q1.Number].ViewValue = 
                                    HiMaxSys.CurrentDisplayConfig.DisplayUnits.ValueWithUint(((RPHInfo)m_SurveyInfo.RPH).Roll,
                                                                                              HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit);
                                infoGridView.Rows[q1.Number].Cells[1].Value = q1.ViewValue;
                                break;
                            case AllInfo.Pitch:
                                SelectedInfo[q1.Number].Value = ((RPHInfo)m_SurveyInfo.RPH).Pitch;
                                SelectedInfo[q1.Number].ViewValue =
                                    HiMaxSys.CurrentDisplayConfig.DisplayUnits.ValueWithUint(((RPHInfo)m_SurveyInfo.RPH).Pitch,
                                                                                              HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit);
                                infoGridView.Rows[q1.Number].Cells[1].Value = q1.ViewValue;
                                break;
                            case AllInfo.Draught:                                
                                SelectedInfo[q1.Number].Value = ((RPHInfo)m_SurveyInfo.RPH).Heave;
                                // Draught stores the raw heave in Value but displays its negation;
                                // a heave of 0.3 is kept as 0.3 and shown as -0.3 in the distance
                                // unit.
                                SelectedInfo[q1.Number].ViewValue = HiMaxSys.CurrentDisplayConfig.DisplayUnits.ValueWithUint(-((RPHInfo)m_SurveyInfo.RPH).Heave,
                                                                                                   HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                                infoGridView.Rows[q1.Number].Cells[1].Value = q1.ViewValue;
                                break;
                            case AllInfo.Heave:
                                SelectedInfo[q1.Number].Value = ((RPHInfo)m_SurveyInfo.RPH).Heave;
                                SelectedInfo[q1.Number].ViewValue = HiMaxSys.CurrentDisplayConfig.DisplayUnits.ValueWithUint(((RPHInfo)m_SurveyInfo.RPH).Heave,
                                                                                                   HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                                infoGridView.Rows[q1.Number].Cells[1].Value = q1.ViewValue;
                                break;
                            
                        }
                        
                    }
                }
                else
                {
                    // This branch blanks Roll, Pitch, Heave and Draught when the data goes stale.
                    foreach (BaseStruct i in SelectedInfo)
                    {
                        // Same range guard as the fresh branch, so out-of-range entries are never
                        // blanked.
                        if (i.Number >= SelectedInfo.Count || i.Number < 0)
                            continue;

                        if (i.Name == AllInfo.Roll)
                        {
                            SelectedInfo[i.Number].Value = 0;
                            SelectedInfo[i.Number].ViewValue = "";
                            infoGridView.Rows[i.Number].Cells[1].Value = "";
                        }
                        else if (i.Name == AllInfo.Pitch)
                        {
                            SelectedInfo[i.Number].Value = 0;
                            SelectedInfo[i.Number].ViewValue = "";
                            infoGridView.Rows[i.Number].Cells[1].Value = "";
                        }
                        else if (i.Name == AllInfo.Heave || i.Name == AllInfo.Draught)
                        {
                            SelectedInfo[i.Number].Value = 0;
                            SelectedInfo[i.Number].ViewValue = "";
                            infoGridView.Rows[i.Number].Cells[1].Value = "";
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Sets the image of statusLabel4 and statusLabel8 for the first and second assist devices:
        /// closed when not opened, normal while the last data is under 1000 ms old, otherwise
        /// timeout.
        /// </summary>
        void updateStatus()
        {
            if (m_SurveyInfo.AssistDeviceOpened)
            {
                if (Environment.TickCount - m_SurveyInfo.AssistFlag < 1000)
                {
                    // Tag must already hold a value before the first call, since Equals is called
                    // on it; a boxed AssistState matches only the same enum value.
                    if (!statusLabel4.Tag.Equals(AssistState.Normal))
                    {
                        statusLabel4.Image = Properties.Resources.DeviceNormal;
                        statusLabel4.Tag = AssistState.Normal;
                    }
                }
                else if (!statusLabel4.Tag.Equals(AssistState.Timeout))
                {
                    statusLabel4.Image = Properties.Resources.DeviceTimeout;
                    statusLabel4.Tag = AssistState.Timeout;
                }
            }
            else if (!statusLabel4.Tag.Equals(AssistState.Closed))
            {
                statusLabel4.Image = Properties.Resources.DeviceClosed;
                statusLabel4.Tag = AssistState.Closed;
            }

            // The second device repeats the same three-state logic using AssistDevice2Opened,
            // Assist2Flag and statusLabel8.
            if (m_SurveyInfo.AssistDevice2Opened)
            {
                if (Environment.TickCount - m_SurveyInfo.Assist2Flag < 1000)
                {
                    if (!statusLabel8.Tag.Equals(AssistState.Normal))
                    {
                        statusLabel8.Image = Properties.Resources.DeviceNormal;
                        statusLabel8.Tag = AssistState.Normal;
                    }
                }
                else if (!statusLabel8.Tag.Equals(AssistState.Timeout))
                {
                    statusLabel8.Image = Properties.Resources.DeviceTimeout;
                    statusLabel8.Tag = AssistState.Timeout;
                }
            }
            else if (!statusLabel8.Tag.Equals(AssistState.Closed))
            {
                statusLabel8.Image = Properties.Resources.DeviceClosed;
                statusLabel8.Tag = AssistState.Closed;
            }
        }

        /// <summary>
        /// Polynomial in temperature plus a linear salinity term around 35, with no depth term. For
        /// temperature 10 and salinity 35 it gives 1450 + 42.06 - 3.66 + 0 = 1488.4.
        /// </summary>
        double soundVelocity(double temperature, double salinity)
        {
            return 1450 + 4.206 * temperature - 0.0366 * temperature * temperature + 1.137 * (salinity - 35);
        }
    }
}
