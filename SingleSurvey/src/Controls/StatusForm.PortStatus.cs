/*
 * Drives the periodic refresh of the status form. One timer handler copies each batch of incoming
 * GPS sentences into the log box, another control and a file named by date. The others refresh the
 * GPS and sounder port indicators and readings. Each port's icon state is kept as a PortState in
 * its picture box Tag, so the image is replaced only when the state changes. The sounder update
 * stores the current depth in sspb_Value.Tag, and the GPS update reads it back to compute
 * elevation minus depth.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using SingleSurveyLib;
using SurveyLib;

namespace SingleSurvey.Controls
{
    public partial class StatusForm : SkinForm
    {
        /// <summary>
        /// Stored in the Tag of a port icon box and compared with Equals, so each image swap
        /// happens once per state change rather than on every tick.
        /// </summary>
        private enum PortState
        {
            Closed,
            Normal,
            Timeout
        }

        private void WorkTimer_Tick(object sender, EventArgs e)
        {
            if (surveyInfo.GpsData == null)
            {
                return;
            }
            // Year, month and day are joined with a looked-up separator and are not zero-padded,
            // so the log file name changes once per calendar day.
            DateTime today = tQYMPN94wTnNmvDPBcD();
            string day = today.Year.ToString() + (string)FJaP1V6meMRnk7ux0rg(12274)
                + today.Month.ToString() + (string)FJaP1V6meMRnk7ux0rg(12274)
                + today.Day.ToString();
            string logPath = string.Concat(yRoscX9qDYMxNpkX1k5(qZWWCR9ex2ntdhooxkw()), (string)FJaP1V6meMRnk7ux0rg(12280), day, (string)FJaP1V6meMRnk7ux0rg(12304));
            if (surveyInfo.GpsData.Length == 0)
            {
                return;
            }
            // Once the box holds more than 200 lines, as many leading lines are dropped as there
            // are new entries. For example, with 205 lines and 3 new entries, the first 3 go,
            // leaving 202, and appending brings it back to 205.
            if (logRichBox.Lines.Length > 200)
            {
                List<string> lines = new List<string>();
                lines.AddRange(logRichBox.Lines);
                lines.RemoveRange(0, surveyInfo.GpsData.Length);
                logRichBox.Lines = lines.ToArray();
                GIxX2X916wLyEyUddCW(logRichBox);
                NiLWgP9PElSm5kTP0MC(LxUTc6DleC, logRichBox);
            }
            string[] list = surveyInfo.GpsData;
            for (int i = 0; i < list.Length; i++)
            {
                string sp = list[i];
                // Every entry in the batch is stamped with the same time, taken from the current
                // GPS fix rather than from the entry itself.
                DateTime time = ((GPSInfo)surveyInfo.GPS).Time;
                string StrX = string.Concat(iuhgsR9NZXt27AcAGB9(time), (string)FJaP1V6meMRnk7ux0rg(12316), sp, (string)FJaP1V6meMRnk7ux0rg(776));
                logRichBox.AppendText(StrX);
                ((TextBoxBase)Ay90p19nFqBbuUGXtGI(LxUTc6DleC)).AppendText(StrX);
                V1CNFI9EJm7VAh99BWC(LxUTc6DleC, iuhgsR9NZXt27AcAGB9(time));
                P91IRh98EdfmoKaMnjV(LxUTc6DleC, sp);
                JAfEq89f3gdiydvkvWJ(LxUTc6DleC, this);
                xEYt6U9vNCMCWFrKF9T(LxUTc6DleC);
                // A failed file append is swallowed, so the rest of the batch is still shown and
                // the tick continues.
                try
                {
                    TNgJn79uXpEaj80Id4W(logPath, StrX);
                }
                catch { }
            }
            GIxX2X916wLyEyUddCW(logRichBox);
            if (surveyInfo.GpsData.Length == 0 || !HiMaxSys.CurrentDisplayConfig.AlarmsParam.AlarmSound || asFTBwZMfl)
            {
                return;
            }
            Thread receive = new Thread(RecThread);

            receive.IsBackground = true;
            receive.Start();
        }

        private void RecThread()
        {
        }

        /// <summary>
        /// Refreshes only the sounder indicator and its depth labels.
        /// </summary>
        private void UpdateUI(object sender, EventArgs e)
        {
            UpdateSounderStatus();
        }

        private void WorkTimer_Tick1(object sender, EventArgs e)
        {
            YJwTiTM3kB();
            Io5TmithGg();
        }

        private void WorkTimer_Tick2(object sender, EventArgs e)
        {
            W7rTFVxg0U();
            Io5TmithGg();
        }

        /// <summary>
        /// The GPS update runs before the sounder update, so the depth it reads from sspb_Value.Tag
        /// is the value left by the previous sounder refresh.
        /// </summary>
        private void WorkTimer_Tick3(object sender, EventArgs e)
        {
            UpdateGpsStatus();
            UpdateSounderStatus();
            YJwTiTM3kB();
            W7rTFVxg0U();
            Io5TmithGg();
            HAvTCqkbb0();
        }

        private void UpdateGpsStatus()
        {
            // Only marks the icon closed and does not return. If a GPS object still exists, the
            // timeout or normal branch below overwrites the state on the same call.
            if (!((BaseSurveyInfo)surveyInfo).GpsOpened && !ssbox6.Tag.Equals(PortState.Closed))
            {
                ssbox6.Image = (Image)iH3XyM9gGWn2dEW4n48();
                ssbox6.Tag = PortState.Closed;
            }
            if (surveyInfo.GPS == null)
            {
                return;
            }
            // The port counts as timed out once the value derived from the gap between the current
            // reading and the fix's Flag reaches 2000. All readings are then reset to placeholders
            // and zero coordinates.
            if (UALYyW9yjePqJyHkdXQ(pm7PJT9HwYeakBAAp81() - ((GPSInfo)surveyInfo.GPS).Flag) >= 2000)
            {
                if (!ssbox6.Tag.Equals(PortState.Timeout))
                {
                    ssbox6.Image = (Image)rEuqHe9JRGBETJaiGWx();
                    ssbox6.Tag = PortState.Timeout;
                }
                ssl5.Text = (string)FJaP1V6meMRnk7ux0rg(15896);
                ssl8.Text = (string)FJaP1V6meMRnk7ux0rg(15896);
                ssl2.Text = GetQualityText(GPSInfo.GPSQuality.Invalid);
                ssl3.Text = (string)FJaP1V6meMRnk7ux0rg(15896);
                ssl14.Text = (string)kG8P1R9IM18bDWy13Ll(0d, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                ssl15.Text = (string)kG8P1R9IM18bDWy13Ll(0d, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                HiKEqL6kDFlkFue3Iks(ssl13, VhkVnG9jD7nKef4bwVS());
                ssl13.Text = (string)FJaP1V6meMRnk7ux0rg(15896);
                ssl33.Text = (string)FJaP1V6meMRnk7ux0rg(15896);
                ssl32.Text = (string)FJaP1V6meMRnk7ux0rg(15896);
                return;
            }
            if (!ssbox6.Tag.Equals(PortState.Normal))
            {
                ssbox6.Image = (Image)gyteug9WkF6E2RXShY5();
                ssbox6.Tag = PortState.Normal;
            }
            GPSInfo gps = (GPSInfo)surveyInfo.GPS;
            double x = 0d;
            double y = 0d;
            double height = 0d;
            // With an invalid fix, x, y and height stay 0, so the labels show zeros and the
            // elevation is 0.
            if (gps.Quality != GPSInfo.GPSQuality.Invalid)
            {
                HiMaxSys.CurrentCoord.BLHtoxyh(gps.Latitude, gps.Longitude, gps.Heigh, ref x, ref y, ref height);
            }
            ssl5.Text = x.ToString((string)FJaP1V6meMRnk7ux0rg(1020));
            ssl8.Text = y.ToString((string)FJaP1V6meMRnk7ux0rg(1020));
            ssl1.Text = (string)iuhgsR9NZXt27AcAGB9(gps.Time);
            ssl2.Text = GetQualityText(gps.Quality);
            if (gps.StarNum != 0)
            {
                ssl3.Text = gps.StarNum.ToString();
            }
            else
            {
                ssl3.Text = (string)FJaP1V6meMRnk7ux0rg(15896);
            }
            ssl14.Text = (string)kG8P1R9IM18bDWy13Ll(gps.Latitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
            ssl15.Text = (string)kG8P1R9IM18bDWy13Ll(gps.Longitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
            HiKEqL6kDFlkFue3Iks(ssl13, A88dXw9tqRcFsdb7i05());
            ssl13.Text = (string)igGO7q9x2O3DDVcNehD(gps.Speed, HiMaxSys.CurrentDisplayConfig.DisplayUnits.SpeedUnit);
            double depth = 0d;
            double elevation = height;
            // Tag holds a double only after a sounder depth was shown. The sounder timeout branch
            // stores the int 0, and unboxing that or a null Tag to double throws, so the catch
            // leaves depth at 0.
            try
            {
                depth = (double)sspb_Value.Tag;
            }
            catch { }
            ssl33.Text = elevation.ToString((string)FJaP1V6meMRnk7ux0rg(17846));
            // For example, an elevation of 12.5 and a depth of 3.2 give 9.3.
            ssl32.Text = (elevation - depth).ToString((string)FJaP1V6meMRnk7ux0rg(17846));
        }

        private void UpdateSounderStatus()
        {
            // A closed sounder port leaves the depth labels and sspb_Value.Tag as they were; only
            // the icon changes.
            if (!surveyInfo.SounderOpened)
            {
                if (!ssbox9.Tag.Equals(PortState.Closed))
                {
                    ssbox9.Image = (Image)iH3XyM9gGWn2dEW4n48();
                    ssbox9.Tag = PortState.Closed;
                }
                return;
            }
            SounderInfo sounder = (SounderInfo)surveyInfo.GetSounderData();
            if (sounder == null)
            {
                return;
            }
            // The sounder uses a threshold of 1000, half the GPS one, and compares the raw
            // difference without the wrapper used for GPS.
            if (pm7PJT9HwYeakBAAp81() - sounder.Flag >= 1000)
            {
                if (!ssbox9.Tag.Equals(PortState.Timeout))
                {
                    ssbox9.Image = (Image)rEuqHe9JRGBETJaiGWx();
                    ssbox9.Tag = PortState.Timeout;
                }
                HiKEqL6kDFlkFue3Iks(sspb_Value, VhkVnG9jD7nKef4bwVS());
                HiKEqL6kDFlkFue3Iks(ssp3, VhkVnG9jD7nKef4bwVS());
                sspb_Value.Text = (string)FJaP1V6meMRnk7ux0rg(15896);
                // Resets the depth that UpdateGpsStatus subtracts, so a stale depth is not used
                // after a timeout.
                sspb_Value.Tag = 0;
                ssp3.Text = (string)FJaP1V6meMRnk7ux0rg(15896);
                return;
            }
            if (!ssbox9.Tag.Equals(PortState.Normal))
            {
                ssbox9.Image = (Image)gyteug9WkF6E2RXShY5();
                ssbox9.Tag = PortState.Normal;
            }
            // High frequency fills sspb_Value and its Tag, low frequency fills only ssp3 and
            // leaves the Tag alone, and dual frequency needs at least two depths, using index 0
            // and index 1. An empty array leaves the labels unchanged.
            if (sounder.Type == SounderInfo.SounderDataType.HighFrequency)
            {
                if (sounder.Depth.Length == 0)
                {
                    return;
                }
                HiKEqL6kDFlkFue3Iks(sspb_Value, A88dXw9tqRcFsdb7i05());
                double depth = sounder.Depth[0];
                sspb_Value.Text = depth.ToString((string)FJaP1V6meMRnk7ux0rg(17846));
                sspb_Value.Tag = depth;
            }
            else if (sounder.Type == SounderInfo.SounderDataType.LowFrequency)
            {
                if (sounder.Depth.Length == 0)
                {
                    return;
                }
                HiKEqL6kDFlkFue3Iks(ssp3, A88dXw9tqRcFsdb7i05());
                ssp3.Text = sounder.Depth[0].ToString((string)FJaP1V6meMRnk7ux0rg(17846));
            }
            else if (sounder.Type == SounderInfo.SounderDataType.DoubleFrequency)
            {
                if (sounder.Depth.Length <= 1)
                {
                    return;
                }
                HiKEqL6kDFlkFue3Iks(sspb_Value, A88dXw9tqRcFsdb7i05());
                HiKEqL6kDFlkFue3Iks(ssp3, A88dXw9tqRcFsdb7i05());
                double depth = sounder.Depth[0];
                sspb_Value.Text = depth.ToString((string)FJaP1V6meMRnk7ux0rg(17846));
                sspb_Value.Tag = depth;
                ssp3.Text = sounder.Depth[1].ToString((string)FJaP1V6meMRnk7ux0rg(17846));
            }
        }
    }
}
