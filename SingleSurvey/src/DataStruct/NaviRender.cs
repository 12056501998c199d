/*
 * Draws a navigation target overlay with GDI+. The overlay is a red circle with a crosshair at the
 * target's screen position, the target's name, a dash-dot guide line from the ship toward the
 * target, and three text lines beside the ship giving distance, angle and time.
 * DrawNavigationLibArea adds the guide line and text only when CoordOperation.IsInCircle reports
 * true for the ship against the target circle. DrawSingleNavigationArea always adds them. Both
 * skip drawing entirely when the ship is off-screen. The static IsHeadUp and BoatHeading are
 * shared by every instance and decide whether the guide line's angle is offset by the heading.
 */
using HCollector.DataSturct;
using System;
using System.Linq;
using System.Drawing;
using SurveyLib;
using HCollector.Controls;
using HCollector;
using SingleSurvey.Properties;
using Collector;
using System.Runtime.CompilerServices;

namespace SingleSurvey.DataStruct
{
    public class NaviRender
    {
        /// <summary>
        /// »¸À¡Õÿ—ÓÕ∑√”“¶º’ 
        /// </summary>
        public static bool IsHeadUp = false;
        /// <summary>
        /// ¥¨Õ∑Ω«
        /// </summary>
        public static double BoatHeading = 0;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawNavigationStatusInfo(Graphics grh, System.Drawing.Point shipPositionOnScreen,
            double distance, double angle, int time)
        {
            String strTime;
            int minutes;
            String strTemp1 = "";
            // The time value is split into hour, minute and second parts, and the hour and minute
            // parts appear only when nonzero. For example, 3725 gives 1 hour (3725/3600), 2
            // minutes (62%60) and 5 seconds. A value of 0 still shows "0" seconds.
            if (time/3600>0)
            {
                minutes = time / 3600;
                strTemp1 = minutes.ToString() + Resources.Hour;
            }
            String strTemp2 = "";
            if (time / 60 % 60 > 0)
            {
                minutes = time / 60 % 60;
                strTemp2 = minutes.ToString() + Resources.Minutes;
            }
            minutes = time % 60;
            String strTemp3 = minutes.ToString() + Resources.Second;
            strTime =strTemp1 + strTemp2 + strTemp3;
            Font font = new Font(Resources.SongTi, 16, FontStyle.Bold);
            try
            {
            // The three lines start 30 px right of the ship and are stacked 30 px apart, ending 30
            // px above it.
            Point disPoint = new Point(shipPositionOnScreen.X+30, shipPositionOnScreen.Y - 90);
            Point angPoint = new Point(shipPositionOnScreen.X+30, shipPositionOnScreen.Y - 60);
            Point timePoint = new Point(shipPositionOnScreen.X + 30, shipPositionOnScreen.Y - 30);
            
            Brush myBrush = new SolidBrush(HiMaxSys.themestyle.Text_forecolor);
            try
            {
                 grh.DrawString(
                    Resources.DistanceToLine + Units.ToFormatDistance(distance, HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit) ,
                    font, myBrush, disPoint);
                grh.DrawString(
Resources.AngleToLine + angle.ToString("0.00") + Resources.Du
, font, myBrush, angPoint);
                grh.DrawString(
                    Resources.NeedTime + strTime,
                    font, myBrush, timePoint);
                // The finally blocks still run after this return, so the brush and then the font
                // are disposed.
                return;
            }
            finally
            {
                if (myBrush != null)
                {
                    myBrush.Dispose();

                }
            }
            }
            finally
            {
                if (font != null)
                {
                    font.Dispose();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawPointArea(Graphics grh, Point naviScreenPos, double radius, Rectangle screenClientRectangle)
        {
            float fRadius;
            // Only the center point is tested, so a circle whose center is off-screen is not drawn
            // at all, even if part of its rim would be visible.
            if (!screenClientRectangle.Contains(naviScreenPos))
            {
                return;
            }

            fRadius = (float)radius;
            grh.DrawEllipse(Pens.Red, naviScreenPos.X - fRadius, naviScreenPos.Y - fRadius, 2 * fRadius, 2 * fRadius);
            // Each crosshair arm reaches 20% of the radius from the center. A radius of 50 gives
            // arms of 10 px, so the cross is 20 px across.
            float dlineLen = fRadius * 0.2f;
            grh.DrawLine(Pens.Red, naviScreenPos.X, naviScreenPos.Y - dlineLen, naviScreenPos.X, naviScreenPos.Y + dlineLen);
            grh.DrawLine(Pens.Red, naviScreenPos.X - dlineLen, naviScreenPos.Y, naviScreenPos.X + dlineLen, naviScreenPos.Y);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawPointName(Graphics g, Point pt, String name)
        {
            Font font = new Font(Resources.SongTi, 9, FontStyle.Regular);
            try
            {
                g.DrawString(name, font, Brushes.Black,
                new System.Drawing.PointF(pt.X, pt.Y));
            }
            finally
            {
                if (font != null)
                {
                    font.Dispose();
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsPointVisible(Point pt, Rectangle screen)
        {
            return screen.Contains(pt);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawNavigationLibArea(Graphics grh, NaviInfo naviInfo, Rectangle screenClientRectangle)
        {
            // The test is on the ship's position, not the target's. The target circle itself is
            // still clipped separately inside DrawPointArea.
            if (!screenClientRectangle.Contains(naviInfo.shipPostion))
            {
                return;
            }

            this.DrawPointArea(grh, naviInfo.naviPostion, naviInfo.screenR, screenClientRectangle);
            this.DrawPointName(grh, naviInfo.naviPostion, naviInfo.naviName);

            // The guide line and status text are drawn only when IsInCircle returns true for the
            // ship against the target center and screenR.
            if (CoordOperation.IsInCircle(naviInfo.naviPostion, naviInfo.screenR, naviInfo.shipPostion))
            {
                DrawGuideLine(grh, naviInfo, screenClientRectangle);
                this.DrawNavigationStatusInfo(grh, naviInfo.shipPostion, naviInfo.distance, naviInfo.angle, naviInfo.time);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawSingleNavigationArea(Graphics grh, NaviInfo naviInfo, Rectangle screenClientRectangle)
        {
            if (!screenClientRectangle.Contains(naviInfo.shipPostion))
            {
                return;
            }

            this.DrawPointArea(grh, naviInfo.naviPostion, naviInfo.screenR, screenClientRectangle);
            // Unlike DrawNavigationLibArea, this method draws no target name and does not test the
            // ship against the circle.
            DrawGuideLine(grh, naviInfo, screenClientRectangle);
            this.DrawNavigationStatusInfo(grh, naviInfo.shipPostion, naviInfo.distance, naviInfo.angle, naviInfo.time);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawGuideLine(Graphics grh, NaviInfo naviInfo, Rectangle screenClientRectangle)
        {
            Point p = naviInfo.naviPostion;
            bool nearerScreenBound = true;

            // When the target is off-screen, the line end is replaced by the point where a ray
            // from the ship at the target angle meets the screen rectangle.
            if (!screenClientRectangle.Contains(naviInfo.naviPostion))
            {
                if (IsHeadUp)
                {
                    // In head-up mode the angle is made relative to the boat by subtracting
                    // BoatHeading.
                    p = this.GetScreenBoundPoint(screenClientRectangle, naviInfo.angle - BoatHeading, naviInfo.shipPostion, ref nearerScreenBound);
                }
                else
                {
                    p = this.GetScreenBoundPoint(screenClientRectangle, naviInfo.angle, naviInfo.shipPostion, ref nearerScreenBound);
                }
            }

            // The flag stays true when the target is on-screen. It turns false only when
            // GetRadialPoint reports no boundary point, and then no line is drawn.
            if (!nearerScreenBound)
            {
                return;
            }

            Pen pen = new Pen(Color.Red);
            try
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                grh.DrawLine(pen, naviInfo.shipPostion, p);
            }
            finally
            {
                if (pen != null)
                {
                    pen.Dispose();
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point GetScreenBoundPoint(Rectangle screenRectangle, double angle, Point startPoint, ref bool nearerScreenBound)
        {
            Point p;
            p = default(Point);
            // GetRadialPoint fills p through ref and its result becomes the flag. If it leaves p
            // untouched, p stays at default (0,0).
            nearerScreenBound = AreaClip.GetRadialPoint(screenRectangle, startPoint, angle, ref p);
            return p;
        }
    }
}
