// Stand-in for XComponent.SliderBar.MACTrackBar, the third-party horizontal slider of SounerDataIO's replay windows
// (the library is not served here). It holds the members those windows set, draws the track line and the
// tracker in their colours, and a press or drag on it moves Value and raises Scroll.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XComponent.SliderBar
{
    public class MACTrackBar : Control
    {
        private int minimum;
        private int maximum = 10;
        private int value;

        public MACTrackBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public event EventHandler Scroll;

        public Color BorderColor { get; set; }
        public int IndentHeight { get; set; }
        public int IndentWidth { get; set; }
        public TickStyle TextTickStyle { get; set; }
        public TickStyle TickStyle { get; set; }
        public Color TickColor { get; set; }
        public int TickHeight { get; set; }
        public Color TrackerColor { get; set; } = Color.CornflowerBlue;
        public Size TrackerSize { get; set; } = new Size(12, 12);
        public Color TrackLineColor { get; set; } = Color.Gray;
        public int TrackLineHeight { get; set; } = 3;

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; if (maximum < minimum) maximum = minimum; Value = this.value; }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; if (minimum > maximum) minimum = maximum; Value = this.value; }
        }

        public int Value
        {
            get { return value; }
            set
            {
                this.value = Math.Max(minimum, Math.Min(maximum, value));
                Invalidate();
            }
        }

        private Rectangle TrackRectangle
        {
            get
            {
                int x = IndentWidth + TrackerSize.Width / 2;
                return new Rectangle(x, (Height - TrackLineHeight) / 2, Math.Max(1, Width - 2 * x), TrackLineHeight);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle track = TrackRectangle;
            using (var brush = new SolidBrush(TrackLineColor))
            {
                e.Graphics.FillRectangle(brush, track);
            }
            int span = Math.Max(1, maximum - minimum);
            int x = track.Left + (value - minimum) * track.Width / span - TrackerSize.Width / 2;
            using (var brush = new SolidBrush(TrackerColor))
            {
                e.Graphics.FillEllipse(brush, x, (Height - TrackerSize.Height) / 2, TrackerSize.Width, TrackerSize.Height);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                MoveTo(e.X);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                MoveTo(e.X);
            }
        }

        private void MoveTo(int x)
        {
            Rectangle track = TrackRectangle;
            int position = Math.Max(0, Math.Min(track.Width, x - track.Left));
            Value = minimum + (int)Math.Round(position * (double)(maximum - minimum) / track.Width);
            Scroll?.Invoke(this, EventArgs.Empty);
        }
    }
}
