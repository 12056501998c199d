using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using WindowsAPI;

namespace DataProcess
{
    public partial class DrawDepth : PictureBox
    {
        #region 绘制函数
        /// <summary>
        /// 画采样点及人工标记点竖线
        /// </summary>
        /// <param name="hdc"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSampleLines(IntPtr hdc)
        {
            int lineCount = depthPoints.Count;
            if (lineCount <= 0)
            {
                return;
            }
            POINTAPI point;
            int _hpen = GDI.CreatePen((int)PenStyles.PS_SOLID, 1, GDI.RGB(gridColor.R, gridColor.G, gridColor.B));
            int LasthPen = GDI.SelectObject(hdc, _hpen);
            point = new POINTAPI();
            for (int j = 0; j < lineCount; j++)
            {
                if (depthPoints[j].IsSampling)
                {
                    GDI.MoveToEx(hdc, depthPoints[j].OrgionalPos[0].X, 0, ref point);
                    GDI.LineTo(hdc, depthPoints[j].OrgionalPos[0].X, this.ClientArea.Height);
                }
            }
            GDI.SelectObject(hdc, LasthPen);
            GDI.DeleteObject(_hpen);

            if (HiMaxSys.SoftwareType == HiMaxType.BD)
            {
                return;
            }

            _hpen = GDI.CreatePen((int)PenStyles.PS_SOLID, 1, GDI.RGB(255, 165, 0));
            LasthPen = GDI.SelectObject(hdc, _hpen);
            point = new POINTAPI();
            for (int k = 0; k < lineCount; k++)
            {
                if (depthPoints[k].MarkManual)
                {
                    GDI.MoveToEx(hdc, depthPoints[k].OrgionalPos[0].X, 0, ref point);
                    GDI.LineTo(hdc, depthPoints[k].OrgionalPos[0].X, this.ClientArea.Height);
                }
            }
            GDI.SelectObject(hdc, LasthPen);
            GDI.DeleteObject(_hpen);
        }

        /// <summary>
        /// 按定位质量画水深轨迹
        /// </summary>
        /// <param name="hdc"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawQualityTrace(IntPtr hdc, int index, Color penetrativeColor, int linewidth)
        {
            int count = depthPoints.Count;
            if (count <= 0)
            {
                return;
            }
            int _hpen;
            int LasthPen;
            POINTAPI point;
            point = new POINTAPI();
            bool singleMode = HiMaxSys.SoftwareType == HiMaxType.BD;
            if (singleMode)
            {
                GDI.MoveToEx(hdc, depthPoints[0].OrgionalPos[index].X, depthPoints[0].OrgionalPos[index].Y, ref point);
            }
            else
            {
                _hpen = GDI.CreatePen((int)PenStyles.PS_SOLID, linewidth, GDI.RGB(penetrativeColor.R, penetrativeColor.G, penetrativeColor.B));
                LasthPen = GDI.SelectObject(hdc, _hpen);
                GDI.MoveToEx(hdc, depthPoints[0].OrgionalPos[index].X, depthPoints[0].OrgionalPos[index].Y, ref point);
                GDI.SelectObject(hdc, LasthPen);
                GDI.DeleteObject(_hpen);
            }

            for (int i = 1; i < count; i++)
            {
                if (singleMode && i >= this.Samples.Length)
                {
                    break;
                }
                TimeSpan interTime = this.Samples[i].OriginalData.Time - this.Samples[i - 1].OriginalData.Time;
                GPSInfo.GPSQuality quality = this.Samples[i].OriginalData.GpsQuality;
                int gpsColor;
                if (quality == GPSInfo.GPSQuality.useFixed)
                {
                    gpsColor = GDI.RGB(penetrativeColor.R, penetrativeColor.G, penetrativeColor.B);
                }
                else if (quality == GPSInfo.GPSQuality.useDifferential)
                {
                    gpsColor = GDI.RGB(148, 0, 211);
                }
                else if (quality == GPSInfo.GPSQuality.useSingle)
                {
                    gpsColor = GDI.RGB(0, 229, 238);
                }
                else if (quality == GPSInfo.GPSQuality.useFloat)
                {
                    gpsColor = GDI.RGB(227, 25, 22);
                }
                else if (singleMode)
                {
                    gpsColor = GDI.RGB(255, 0, 0);
                }
                else
                {
                    gpsColor = GDI.RGB(127, 255, 0);
                }
                int penStyle = interTime.TotalMilliseconds >= 2000 ? (int)PenStyles.PS_DASH : (int)PenStyles.PS_SOLID;
                _hpen = GDI.CreatePen(penStyle, linewidth, gpsColor);
                LasthPen = GDI.SelectObject(hdc, _hpen);
                GDI.LineTo(hdc, depthPoints[i].OrgionalPos[index].X, depthPoints[i].OrgionalPos[index].Y);
                GDI.SelectObject(hdc, LasthPen);
                GDI.DeleteObject(_hpen);
            }
        }
        #endregion

        /// <summary>
        /// 画编辑后水深点及连线
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="index"></param>
        /// <param name="lineColor"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawEditedTrack(IntPtr hdc, int index, Color lineColor)
        {
            int count = depthPoints.Count;
            if (count <= 0)
            {
                return;
            }
            int _hpen = 0;
            int LasthPen = 0;
            POINTAPI point;
            Point P11 = new Point();
            Point P22 = new Point();
            for (int i = 0; i < count; i++)
            {
                if (i >= this.Samples.Length)
                {
                    break;
                }
                if (HiMaxSys.SoftwareType != HiMaxType.BD && i % SampleStep != 0)
                {
                    continue;
                }
                P11.X = depthPoints[i].EditPos[index].X - 4;
                P11.Y = depthPoints[i].EditPos[index].Y - 4;
                P22.X = depthPoints[i].EditPos[index].X + 4;
                P22.Y = depthPoints[i].EditPos[index].Y + 4;
                GPSInfo.GPSQuality quality = this.Samples[i].OriginalData.GpsQuality;
                int brushColor;
                if (quality == GPSInfo.GPSQuality.useFixed)
                {
                    brushColor = GDI.RGB(Color.White.R, Color.White.G, Color.White.B);
                }
                else if (quality == GPSInfo.GPSQuality.useDifferential)
                {
                    brushColor = GDI.RGB(148, 0, 211);
                }
                else if (quality == GPSInfo.GPSQuality.useSingle)
                {
                    brushColor = GDI.RGB(0, 229, 238);
                }
                else if (quality == GPSInfo.GPSQuality.useFloat)
                {
                    brushColor = GDI.RGB(227, 25, 22);
                }
                else
                {
                    brushColor = GDI.RGB(127, 255, 0);
                }
                int hbrush = GDI.CreateSolidBrush(brushColor);
                int LastBrush = GDI.SelectObject(hdc, hbrush);
                GDI.Ellipse(hdc, P11.X, P11.Y, P22.X, P22.Y);
                GDI.SelectObject(hdc, LastBrush);
                GDI.DeleteObject(hbrush);
            }

            point = new POINTAPI();
            _hpen = GDI.CreatePen((int)PenStyles.PS_SOLID, 1, GDI.RGB(lineColor.R, lineColor.G, lineColor.B));
            LasthPen = GDI.SelectObject(hdc, _hpen);
            GDI.MoveToEx(hdc, depthPoints[0].EditPos[index].X, depthPoints[0].EditPos[index].Y, ref point);
            for (int j = 1; j < count; j++)
            {
                GDI.LineTo(hdc, depthPoints[j].EditPos[index].X, depthPoints[j].EditPos[index].Y);
            }
            GDI.SelectObject(hdc, LasthPen);
            GDI.DeleteObject(_hpen);
        }
    }
}
