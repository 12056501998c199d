/*
 * Holds survey main form data: a static callback for GPS, compass and heading readings, and a PPS
 * ZDA device reference that starts null.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

using Crom.Controls.Docking;

using HCollector;
using HCollector.DataSturct;

using ControlLib;
using Collector;
using WindowsAPI;

using SingleSurvey.Controls;
using Survey;
using SurveyLib;
using Survey.Controls;

namespace SingleSurvey
{
    /// <summary>
    /// 基本测量主界面
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// Static and null until assigned, so invoke it with a null check.
        /// </summary>
        public static Action<List<DeviceDriver.GpsDriver.GpsDataEx>, CompassInfo, HeadingInfo> GetNewData;

        //data
        protected DeviceDriver.PPS.PPSZDADevice PPSZDADevice = null;
    }
}
