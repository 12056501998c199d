using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Collector;
using ControlLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SurveyLib;
using WindowsAPI;

namespace Survey
{
    /// <summary>
    /// What the pieces of BaseForm use and no piece holds: the fields they name by their obfuscated names, and
    /// the helpers and forwarders they call (each does what its callers need, by the readable member it forwards to).
    /// </summary>
    public partial class BaseForm
    {
        /// <summary>The measuring layer; its Tag holds the measured polylines.</summary>
        private ChartLayer TpkkRvNYZL;
        /// <summary>The layer highlighting the feature chosen in the search window; its Tag holds the feature.</summary>
        private ChartLayer JLikd9Q67P;
        private DragMode oAGkCu52yU;
        private DragMode rFqkvHZreG;
        private DragMode KmJkIPZJ8d;
        /// <summary>Whether a new mark's nodes snap to the ends of other line marks.</summary>
        private bool cJSklgbfN0;
        /// <summary>While the chart redraws.</summary>
        private bool hgmkBIiOh1;
        /// <summary>While the overlay redraws.</summary>
        private bool J0ukue3177;
        /// <summary>When the chart and the overlay last redrew (Environment.TickCount).</summary>
        private int QAykc8Esy0;
        private int i3GkVmDN2M;
        /// <summary>Whether the viewer cursors are built.</summary>
        private bool Oq3kPOZkQS;
        private EventHandler I6ykjFdKHn;

        #region Survey data and timing

        protected static PPSInfo GetSurveyPps(BaseSurveyInfo info)
        {
            return info.PPS;
        }

        protected static HeadingInfo GetSurveyHeading(BaseSurveyInfo info)
        {
            return info.Heading;
        }

        protected static bool IsPpsValid(PPSInfo pps)
        {
            return pps != null && pps.Valid;
        }

        protected static void AddSurveyHeading(BaseSurveyInfo info, HeadingInfo heading)
        {
            info.AddBuffer(heading);
            info.OnHeadingChanged();
        }

        protected static void AddSurveyCompass(BaseSurveyInfo info, CompassInfo compass)
        {
            info.AddBuffer((RPHInfo)compass);
            info.OnRPHChanged();
        }

        protected static void ResolveLineHeading(SurveyLineManager manager, HeadingInfo heading)
        {
            manager.AddRecord(heading);
        }

        protected static int GetTickCount()
        {
            return Environment.TickCount;
        }

        protected static int AbsValue(int value)
        {
            return Math.Abs(value);
        }

        protected static bool IsFormReady(Control form)
        {
            return form.IsHandleCreated && !form.IsDisposed;
        }

        protected static void InvokeHandler(Control form, EventHandler handler)
        {
            form.BeginInvoke(handler, form, EventArgs.Empty);
        }

        /// <summary>Shows a heading the two GNSS antennas gave; subclasses show it their way.</summary>
        protected virtual void GpsHeadingUpdated(object sender, EventArgs e)
        {
        }

        protected virtual void CompassHeadingUpdated(object sender, EventArgs e)
        {
        }

        protected virtual void CompassAttitudeUpdated(object sender, EventArgs e)
        {
        }

        protected virtual void AziHeadingUpdated(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
