/*
 * Progress bar that paints itself: user painting and double buffering are enabled in the
 * constructor, and an extra window style bit is added at handle creation. OnPaint draws a gray
 * frame, fills the inside with BackColor, then fills a gray bar whose width is proportional to
 * Value over Maximum.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RalreDor.Controls.Component
{
    public class IProgressBar : ProgressBar
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IProgressBar()
        {
            // Without UserPaint the native control draws itself and OnPaint is not called.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override CreateParams CreateParams
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style |= 0x04;
                return cp;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            // One is subtracted because DrawRectangle covers one pixel more than its width and
            // height.
            Rectangle rec = new Rectangle(0, 0, Width - 1, Height - 1);
            if (ProgressBarRenderer.IsSupported)
            {
                ProgressBarRenderer.DrawHorizontalBar(e.Graphics, rec);
            }
            Pen pen = new Pen(Color.Gray, 1);
            e.Graphics.DrawRectangle(pen, rec);
            e.Graphics.FillRectangle(new SolidBrush(BackColor), 1, 1, rec.Width - 1, rec.Height - 1);
            rec.Height -= 1;
            // Example: Width 101 gives rec.Width 100; Value 50 and Maximum 100 give 100 * 0.5 - 1
            // = 49 pixels of bar starting at x = 1.
            rec.Width = ((int)((double)rec.Width * ((double)Value / (double)Maximum))) - 1;
            e.Graphics.FillRectangle(new SolidBrush(Color.Gray), 1, 1, rec.Width, rec.Height);
        }
    }
}
