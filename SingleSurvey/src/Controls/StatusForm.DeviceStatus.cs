/*
 * Refreshes the status form's indicators from the shared surveyInfo object: heading, motion, the
 * two assist devices and recording state, plus a text for a GPS quality value. Most update methods
 * compare Environment.TickCount against a tick value stored with the latest data and show the
 * "*.#" placeholder once that data is too old. The heading view also depends on the global display
 * config's north type and the form's azimuthOffset field. The alarm sound handler changes that
 * same global config and saves it.
 */
namespace SingleSurvey.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using HCollector;
    using HCollector.Controls;
    using HCollector.DataSturct;
    using SingleSurvey;
    using SingleSurvey.Properties;
    using SingleSurveyLib;
    using SurveyLib;

    public partial class StatusForm : SkinForm
    {
        /// <summary>
        /// Stored in each assist device box's Tag, so the status image is only replaced when the
        /// state changes.
        /// </summary>
        private enum DeviceState
        {
            Closed,
            Online,
            Timeout
        }

        /// <summary>
        /// Returns without touching the labels when no heading has arrived. Data 2000 ms old or
        /// older shows a red placeholder and the invalid quality text. Otherwise it shows the
        /// heading with one decimal and a quality label.
        /// </summary>
        private void UpdateHeading()
        {
            if (this.surveyInfo.HeadingInfo == null)
            {
                return;
            }
            // Flag is used as the Environment.TickCount value at the last update. Unchecked int
            // subtraction still gives the elapsed milliseconds when TickCount wraps.
            if ((Environment.TickCount - ((HeadingInfo) this.surveyInfo.HeadingInfo).Flag) >= 2000)
            {
                this.ssl12.ForeColor = Color.Red;
                this.ssl12.Text = "*.#";
                this.ssl37.Text = Resources.HeadingQualityInvalid;
                return;
            }
            double heading = ((HeadingInfo) this.surveyInfo.HeadingInfo).Heading;
            // For grid north the azimuth offset is subtracted and the result wrapped once. For
            // example, heading 5.0 with offset 10.0 gives -5.0 and then 355.0. A result of exactly
            // 360.0 is left unchanged.
            if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.Grid)
            {
                heading -= this.azimuthOffset;
                if (heading > 360.0)
                {
                    heading -= 360.0;
                }
                if (heading < 0.0)
                {
                    heading += 360.0;
                }
            }
            this.ssl12.ForeColor = Color.Green;
            this.ssl12.Text = heading.ToString("0.0") + "°";
            // RTK fixed maps to the fixed text, PPS or DGPS fixed to differential, and SPrecise to
            // precise. Any other quality is shown as invalid.
            HeadingInfo.HeadingQuality quality = ((HeadingInfo) this.surveyInfo.HeadingInfo).Quality;
            if (quality == HeadingInfo.HeadingQuality._4RTK_Fixed)
            {
                this.ssl37.Text = Resources.HeadingQualityFixed;
            }
            else if ((quality == HeadingInfo.HeadingQuality._2PPS) || (quality == HeadingInfo.HeadingQuality._8DGPS_Fixed))
            {
                this.ssl37.Text = Resources.HeadingQualityDifferential;
            }
            else if (quality == HeadingInfo.HeadingQuality._16SPrecise)
            {
                this.ssl37.Text = Resources.HeadingQualityPrecise;
            }
            else
            {
                this.ssl37.Text = Resources.HeadingQualityInvalid;
            }
        }

        /// <summary>
        /// Uses a 1000 ms freshness limit. When stale, all three motion labels get the placeholder
        /// together; otherwise heave is shown in metres and roll and pitch in degrees, each with
        /// one decimal.
        /// </summary>
        private void UpdateMotion()
        {
            if (this.surveyInfo.RPHInfo == null)
            {
                return;
            }
            if ((Environment.TickCount - ((RPHInfo) this.surveyInfo.RPHInfo).Flag) >= 1000)
            {
                this.ssp4.Text = "*.#";
                this.ssl26.Text = "*.#";
                this.ssl28.Text = "*.#";
                return;
            }
            this.ssp4.Text = ((RPHInfo) this.surveyInfo.RPHInfo).Heave.ToString("0.0") + "m";
            this.ssl26.Text = ((RPHInfo) this.surveyInfo.RPHInfo).Roll.ToString("0.0") + "°";
            this.ssl28.Text = ((RPHInfo) this.surveyInfo.RPHInfo).Pitch.ToString("0.0") + "°";
        }

        /// <summary>
        /// Each assist box is Closed when its device isn't opened, Online when its flag is under
        /// 1000 ms old, and Timeout otherwise. Each box's Tag must already hold a value before the
        /// first call, since Equals is called on it.
        /// </summary>
        private void UpdateAssistStatus()
        {
            if (this.surveyInfo.AssistDeviceOpened)
            {
                if ((Environment.TickCount - this.surveyInfo.AssistFlag) < 1000)
                {
                    if (!this.ssbox5.Tag.Equals(DeviceState.Online))
                    {
                        this.ssbox5.Image = Resources.DeviceOnline;
                        this.ssbox5.Tag = DeviceState.Online;
                    }
                }
                else if (!this.ssbox5.Tag.Equals(DeviceState.Timeout))
                {
                    this.ssbox5.Image = Resources.DeviceTimeout;
                    this.ssbox5.Tag = DeviceState.Timeout;
                }
            }
            else if (!this.ssbox5.Tag.Equals(DeviceState.Closed))
            {
                this.ssbox5.Image = Resources.DeviceClosed;
                this.ssbox5.Tag = DeviceState.Closed;
            }

            // The second device follows the same rules, using Assist2Flag and ssbox3.
            if (this.surveyInfo.AssistDevice2Opened)
            {
                if ((Environment.TickCount - this.surveyInfo.Assist2Flag) < 1000)
                {
                    if (!this.ssbox3.Tag.Equals(DeviceState.Online))
                    {
                        this.ssbox3.Image = Resources.DeviceOnline;
                        this.ssbox3.Tag = DeviceState.Online;
                    }
                }
                else if (!this.ssbox3.Tag.Equals(DeviceState.Timeout))
                {
                    this.ssbox3.Image = Resources.DeviceTimeout;
                    this.ssbox3.Tag = DeviceState.Timeout;
                }
            }
            else if (!this.ssbox3.Tag.Equals(DeviceState.Closed))
            {
                this.ssbox3.Image = Resources.DeviceClosed;
                this.ssbox3.Tag = DeviceState.Closed;
            }
        }

        /// <summary>
        /// A null or empty line name shows the placeholder. Recording is shown in green and not
        /// recording in gray.
        /// </summary>
        private void UpdateRecordStatus()
        {
            if (!string.IsNullOrEmpty(this.surveyInfo.SurveyLineName))
            {
                this.ssl23.Text = this.surveyInfo.SurveyLineName;
            }
            else
            {
                this.ssl23.Text = "*.#";
            }
            // A mark number of zero counts as no mark. Otherwise mark 3 with 10 records shows
            // "3/10".
            if (this.surveyInfo.MarkNumber == 0)
            {
                this.ssl25.Text = "*.#";
            }
            else
            {
                this.ssl25.Text = this.surveyInfo.MarkNumber.ToString() + "/" + this.surveyInfo.RecordCount.ToString();
            }
            if (this.surveyInfo.Recording)
            {
                this.ssl21.Text = Resources.RecordingText;
                this.ssl21.ForeColor = Color.Green;
            }
            else
            {
                this.ssl21.Text = Resources.NotRecordingText;
                this.ssl21.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Any quality value without its own case returns the same text as _0Unknow.
        /// </summary>
        private string GetQualityText(GPSInfo.GPSQuality quality)
        {
            switch (quality)
            {
                case GPSInfo.GPSQuality._0Unknow:
                    return Resources.GpsQualityUnknown;

                case GPSInfo.GPSQuality._1GPS_Single:
                    return Resources.GpsQualitySingle;

                case GPSInfo.GPSQuality._2PPS:
                    return Resources.GpsQualityPps;

                case GPSInfo.GPSQuality._4RTK_Fixed:
                    return Resources.GpsQualityRtkFixed;

                case GPSInfo.GPSQuality._5RTK_Float:
                    return Resources.GpsQualityRtkFloat;

                case GPSInfo.GPSQuality._6Estimate:
                    return Resources.GpsQualityEstimate;

                case GPSInfo.GPSQuality._7Man:
                    return Resources.GpsQualityManual;
            }
            return Resources.GpsQualityUnknown;
        }

        /// <summary>
        /// Flips the alarm sound flag, sets the matching icon and saves the whole display config on
        /// every click.
        /// </summary>
        private void OnAlarmSoundClick(object sender, EventArgs e)
        {
            if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.AlarmSound)
            {
                HiMaxSys.CurrentDisplayConfig.AlarmsParam.AlarmSound = false;
                this.ssbox20.Image = Resources.SoundOff;
            }
            else
            {
                HiMaxSys.CurrentDisplayConfig.AlarmsParam.AlarmSound = true;
                this.ssbox20.Image = Resources.SoundOn;
            }
            HiMaxSys.SaveDisplayConfig(HiMaxSys.CurrentDisplayConfig);
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void UpdateTransparencyTrackBar(object sender, EventArgs e)
        {
            // The track bar value is derived from Opacity. Opacity 1.0 gives 0 and Opacity 0.2
            // gives 10, and Math.Min keeps the result at no more than 10.
            this.sspb.Value = Math.Min(10, (int) (((1.0 - this.Opacity) * 10.0) / 0.8));
        }

        /// <summary>
        /// Disposes the designer components container only on an explicit dispose, and always
        /// passes the call on to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
