using System;
using HCollector.DataSturct;

namespace SingleSurvey
{
    /// <summary>
    /// The state the position display pieces keep between fixes (SurveyMainForm.InfoUpdate.cs UpdateInfo and .DisplayRefresh.cs
    /// RefreshDisplay: the busy flags, the alarm and ship-redraw throttles, the distance to the plan line),
    /// the tool bar's display mode and the theme-change notice.
    /// </summary>
    public partial class SurveyMainForm
    {
        private bool isUpdating;
        private int lastAlarmTick;
        private int boatRefreshInterval;
        private int lastBoatRefreshTick;
        private double onlineLineDistance;
        private int lastUpdateTick;

        private bool isDisplayRefreshing;
        private int lastAlarmTime;
        private int lastBoatRefreshTime;
        private double planLineOffset;
        private int lastDisplayTime;

        /// <summary>The tool bar as the settings give it (icon size and texts, SurveyMainForm.ToolStripIcons.cs).</summary>
        private void ReDockMenus()
        {
            ApplyToolStripDisplayMode(HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.ShowText);
        }

        /// <summary>Tells the windows that follow the theme (ThemeChange) that it changed.</summary>
        private void OnThemeChanged()
        {
            MyOwn handler = myOwn;
            if (handler != null)
                handler();
        }
    }

    /// <summary>The cultures the window formats numbers and dates with.</summary>
    internal static class TypeDevice
    {
        public const string CultureEnUS = "en-US";
        public const string CultureZhCN = "zh-CN";
    }
}
