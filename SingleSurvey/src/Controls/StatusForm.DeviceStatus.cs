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
        private enum DeviceState
        {
            Closed,
            Online,
            Timeout
        }

        private void UpdateHeading()
        {
            if (this.UDxTay5hJk.HeadingInfo == null)
            {
                return;
            }
            // Flag is read as the Environment.TickCount of the last heading message. Int
            // subtraction keeps the elapsed time correct when TickCount wraps past int.MaxValue.
            // Data two seconds old or more counts as stale.
            if ((Environment.TickCount - ((HeadingInfo) this.UDxTay5hJk.HeadingInfo).Flag) >= 2000)
            {
                this.V4d3onP0wE.ForeColor = Color.Red;
                this.V4d3onP0wE.Text = "*.#";
                this.J3g3yyFsfC.Text = Resources.HeadingQualityInvalid;
                return;
            }
            double heading = ((HeadingInfo) this.UDxTay5hJk.HeadingInfo).Heading;
            if (HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.Grid)
            {
                // Grid north subtracts the azimuth offset and wraps the result once into range, so
                // 5.0 with an offset of 12.0 gives -7.0 and then 353.0. Exactly 360.0 is left
                // unchanged.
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
            this.V4d3onP0wE.ForeColor = Color.Green;
            this.V4d3onP0wE.Text = heading.ToString("0.0") + "°";
            HeadingInfo.HeadingQuality quality = ((HeadingInfo) this.UDxTay5hJk.HeadingInfo).Quality;
            // Every heading quality not listed here, including an undefined value, is shown as
            // invalid.
            if (quality == HeadingInfo.HeadingQuality._4RTK_Fixed)
            {
                this.J3g3yyFsfC.Text = Resources.HeadingQualityFixed;
            }
            else if ((quality == HeadingInfo.HeadingQuality._2PPS) || (quality == HeadingInfo.HeadingQuality._8DGPS_Fixed))
            {
                this.J3g3yyFsfC.Text = Resources.HeadingQualityDifferential;
            }
            else if (quality == HeadingInfo.HeadingQuality._16SPrecise)
            {
                this.J3g3yyFsfC.Text = Resources.HeadingQualityPrecise;
            }
            else
            {
                this.J3g3yyFsfC.Text = Resources.HeadingQualityInvalid;
            }
        }

        private void UpdateMotion()
        {
            if (this.UDxTay5hJk.RPHInfo == null)
            {
                return;
            }
            // Motion uses a tighter one-second staleness limit than heading. All three fields fall
            // back together, so a stale heave is never shown beside a fresh roll.
            if ((Environment.TickCount - ((RPHInfo) this.UDxTay5hJk.RPHInfo).Flag) >= 1000)
            {
                this.sTL3N98Jct.Text = "*.#";
                this.HVO3ko3lnH.Text = "*.#";
                this.mhv356N5e5.Text = "*.#";
                return;
            }
            this.sTL3N98Jct.Text = ((RPHInfo) this.UDxTay5hJk.RPHInfo).Heave.ToString("0.0") + "m";
            this.HVO3ko3lnH.Text = ((RPHInfo) this.UDxTay5hJk.RPHInfo).Roll.ToString("0.0") + "°";
            this.mhv356N5e5.Text = ((RPHInfo) this.UDxTay5hJk.RPHInfo).Pitch.ToString("0.0") + "°";
        }

        private void UpdateAssistStatus()
        {
            if (this.UDxTay5hJk.AssistDeviceOpened)
            {
                // A device that is open but silent for a second or more shows as Timeout. A device
                // that is not open shows as Closed, whatever its last flag was.
                if ((Environment.TickCount - this.UDxTay5hJk.AssistFlag) < 1000)
                {
                    // Tag must be set to a DeviceState before the first refresh, or Equals throws
                    // on null. The image is swapped only when the state changes, so repeated
                    // refreshes don't reassign it.
                    if (!this.PUD3MKE4pW.Tag.Equals(DeviceState.Online))
                    {
                        this.PUD3MKE4pW.Image = Resources.DeviceOnline;
                        this.PUD3MKE4pW.Tag = DeviceState.Online;
                    }
                }
                else if (!this.PUD3MKE4pW.Tag.Equals(DeviceState.Timeout))
                {
                    this.PUD3MKE4pW.Image = Resources.DeviceTimeout;
                    this.PUD3MKE4pW.Tag = DeviceState.Timeout;
                }
            }
            else if (!this.PUD3MKE4pW.Tag.Equals(DeviceState.Closed))
            {
                this.PUD3MKE4pW.Image = Resources.DeviceClosed;
                this.PUD3MKE4pW.Tag = DeviceState.Closed;
            }

            // The second device follows the same rules and keeps its own state in its own Tag.
            if (this.UDxTay5hJk.AssistDevice2Opened)
            {
                if ((Environment.TickCount - this.UDxTay5hJk.Assist2Flag) < 1000)
                {
                    if (!this.BEc3D8mSFH.Tag.Equals(DeviceState.Online))
                    {
                        this.BEc3D8mSFH.Image = Resources.DeviceOnline;
                        this.BEc3D8mSFH.Tag = DeviceState.Online;
                    }
                }
                else if (!this.BEc3D8mSFH.Tag.Equals(DeviceState.Timeout))
                {
                    this.BEc3D8mSFH.Image = Resources.DeviceTimeout;
                    this.BEc3D8mSFH.Tag = DeviceState.Timeout;
                }
            }
            else if (!this.BEc3D8mSFH.Tag.Equals(DeviceState.Closed))
            {
                this.BEc3D8mSFH.Image = Resources.DeviceClosed;
                this.BEc3D8mSFH.Tag = DeviceState.Closed;
            }
        }

        private void UpdateRecordStatus()
        {
            // A null or empty line name shows the placeholder.
            if (!string.IsNullOrEmpty(this.UDxTay5hJk.SurveyLineName))
            {
                this.TtF3vBgAfo.Text = this.UDxTay5hJk.SurveyLineName;
            }
            else
            {
                this.TtF3vBgAfo.Text = "*.#";
            }
            // Mark number 0 means no mark yet, so the mark/record pair is hidden rather than shown
            // as 0/n.
            if (this.UDxTay5hJk.MarkNumber == 0)
            {
                this.xPj3KboPRf.Text = "*.#";
            }
            else
            {
                this.xPj3KboPRf.Text = this.UDxTay5hJk.MarkNumber.ToString() + "/" + this.UDxTay5hJk.RecordCount.ToString();
            }
            if (this.UDxTay5hJk.Recording)
            {
                this.Td43IQQQUF.Text = Resources.RecordingText;
                this.Td43IQQQUF.ForeColor = Color.Green;
            }
            else
            {
                this.Td43IQQQUF.Text = Resources.NotRecordingText;
                this.Td43IQQQUF.ForeColor = Color.Gray;
            }
        }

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
            // GPS qualities without a case of their own, such as 3, fall back to the unknown text.
            return Resources.GpsQualityUnknown;
        }

        private void OnAlarmSoundClick(object sender, EventArgs e)
        {
            if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.AlarmSound)
            {
                HiMaxSys.CurrentDisplayConfig.AlarmsParam.AlarmSound = false;
                this.win3Ssmv5M.Image = Resources.SoundOff;
            }
            else
            {
                HiMaxSys.CurrentDisplayConfig.AlarmsParam.AlarmSound = true;
                this.win3Ssmv5M.Image = Resources.SoundOn;
            }
            // The toggled setting is saved at once, so the choice outlives this window.
            HiMaxSys.SaveDisplayConfig(HiMaxSys.CurrentDisplayConfig);
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void UpdateTransparencyTrackBar(object sender, EventArgs e)
        {
            // The track bar value is derived from Opacity. Opacity 1.0 gives 0 and Opacity 0.2
            // gives 10, and Math.Max keeps the result at no less than 10.
            this.wny31RdLZO.Value = Math.Max(10, (int) (((1.0 - this.Opacity) * 10.0) / 0.8));
        }

        protected override void Dispose(bool disposing)
        {
            // Disposed only on an explicit Dispose, never from the finalizer path. The base class
            // is disposed after it.
            if (disposing && (this.F8iTsrVEbN != null))
            {
                this.F8iTsrVEbN.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
