using System;
using System.Drawing;
using HCollector.DataSturct;
using SingleSurveyLib;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// What the status panel's pieces use and none declares: the state of its style tools (the size and
    /// colour pickers take effect from their second change on), the lamps' states, and the rows of the fix
    /// and the depths the panel's survey-info handlers (StatusInfo.cs) refresh.
    /// </summary>
    public partial class StatusInfo
    {
        private string sizeSelectState;
        private string colorSelectState;
        private int boldDiffCount;

        /// <summary>The rows of the fix: position, height, speed, PDOP, satellites, fix quality and time.</summary>
        private void UpdatePosition()
        {
            GPSInfo gps = m_SurveyInfo.Position;
            foreach (BaseStruct row in SelectedInfo)
            {
                if (row.Number < 0 || row.Number >= SelectedInfo.Count)
                    continue;
                string text;
                switch (row.Name)
                {
                    case AllInfo.B: text = Units.ToFormatCoord(gps.Latitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true); break;
                    case AllInfo.L: text = Units.ToFormatCoord(gps.Longitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false); break;
                    case AllInfo.Height: text = gps.Heigh.ToString("0.000"); break;
                    case AllInfo.Speed: text = Units.ToFormatSpeed(gps.Speed, HiMaxSys.CurrentDisplayConfig.DisplayUnits.SpeedUnit); break;
                    case AllInfo.PDOP: text = gps.PDOP.ToString("0.0"); break;
                    case AllInfo.StarNum: text = gps.StarNum.ToString(); break;
                    case AllInfo.Status: text = GetGPSQualityName(gps.Quality); break;
                    case AllInfo.Time: text = Units.ToDateTime(gps.Time); break;
                    default: continue;
                }
                row.ViewValue = text;
                infoGridView.Rows[row.Number].Cells[1].Value = text;
            }
        }

        /// <summary>The rows of the depths: high and low frequency and their difference.</summary>
        private void UpdateSounder()
        {
            SounderInfo sounder = m_SurveyInfo.SingleSounder;
            if (sounder == null || sounder.Depth == null || sounder.Depth.Length == 0)
                return;
            double high = sounder.Depth[0];
            double low = sounder.Depth.Length > 1 ? sounder.Depth[1] : double.NaN;
            foreach (BaseStruct row in SelectedInfo)
            {
                if (row.Number < 0 || row.Number >= SelectedInfo.Count)
                    continue;
                string text;
                switch (row.Name)
                {
                    case AllInfo.HighDepth: text = high.ToString("0.00"); break;
                    case AllInfo.LowDepth: text = double.IsNaN(low) ? "" : low.ToString("0.00"); break;
                    case AllInfo.DepthDiff: text = double.IsNaN(low) ? "" : (high - low).ToString("0.00"); break;
                    default: continue;
                }
                row.ViewValue = text;
                infoGridView.Rows[row.Number].Cells[1].Value = text;
            }
        }
    }

    /// <summary>What a status lamp shows.</summary>
    internal enum LampState
    {
        Off,
        On,
        Warning
    }

    /// <summary>The font the status values are shown in (a fixed-width one, so the digits line up).</summary>
    internal static class Overall
    {
        public static readonly string MonoFont = FontFamily.GenericMonospace.Name;
    }
}

namespace SingleSurvey
{
    /// <summary>The hidden table of the status panel's resource keys (StatusInfo.Layout.Designer.cs): no text.</summary>
    internal static class StatusInfoKeys
    {
        public static string Get(int id)
        {
            return string.Empty;
        }
    }
}
