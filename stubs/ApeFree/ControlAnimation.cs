using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ApeFree.ApeForms.Core
{
    /// <summary>
    /// Stand-in for the ApeFree control library (not served by any registry): the one extension the updater
    /// calls. LocationGradualChange moves a control to a point in steps on a timer, each step covering
    /// speed percent of the distance left (at least a pixel); a later call for the same control replaces
    /// the move in progress.
    /// </summary>
    public static class ControlAnimation
    {
        private static readonly Dictionary<Control, Timer> moves = new Dictionary<Control, Timer>();

        public static void LocationGradualChange(this Control control, Point location, int speed)
        {
            Timer timer;
            if (moves.TryGetValue(control, out timer))
            {
                timer.Stop();
                timer.Dispose();
                moves.Remove(control);
            }
            timer = new Timer { Interval = 15 };
            timer.Tick += (sender, e) =>
            {
                Point now = control.Location;
                if (now == location || control.IsDisposed)
                {
                    timer.Stop();
                    timer.Dispose();
                    moves.Remove(control);
                    return;
                }
                control.Location = new Point(Step(now.X, location.X, speed), Step(now.Y, location.Y, speed));
            };
            moves[control] = timer;
            timer.Start();
        }

        private static int Step(int from, int to, int speed)
        {
            int left = to - from;
            int step = left * Math.Max(1, speed) / 100;
            if (step == 0)
            {
                step = Math.Sign(left);
            }
            return from + step;
        }
    }
}
