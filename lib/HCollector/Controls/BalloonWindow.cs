using System.Drawing;
using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>
    /// A pop-up window shown by the point it belongs to (AnchorPoint, in screen coordinates): centred on
    /// it, above it, or below it where there is no room above. Without an anchor it opens where its
    /// StartPosition puts it, as the windows that host a dialog in their client area do (device
    /// connection, debug, registration).
    /// </summary>
    public class BalloonWindow : Form
    {
        private Point anchorPoint;
        private bool anchored;
        private bool sleek;

        /// <summary>
        /// The screen point the window opens by; taken when the window loads.
        /// </summary>
        public Point AnchorPoint
        {
            get { return anchorPoint; }
            set
            {
                anchorPoint = value;
                anchored = true;
            }
        }

        /// <summary>
        /// Opens the window by this screen point.
        /// </summary>
        public void SetPosition(Point point)
        {
            AnchorPoint = point;
        }

        /// <summary>
        /// A window without frame or caption.
        /// </summary>
        public bool Sleek
        {
            get { return sleek; }
            set
            {
                sleek = value;
                this.FormBorderStyle = value ? FormBorderStyle.None : FormBorderStyle.Sizable;
            }
        }

        /// <summary>
        /// Opens the window by anchorPoint: modal (ShowDialog) or not.
        /// </summary>
        public void ShowBalloon(Point anchorPoint, bool modal)
        {
            this.AnchorPoint = anchorPoint;
            if (modal)
                this.ShowDialog();
            else
                this.Show();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (!anchored)
                return;
            Rectangle area = Screen.FromPoint(anchorPoint).WorkingArea;
            int x = anchorPoint.X - this.Width / 2;
            int y = anchorPoint.Y - this.Height;
            if (y < area.Top)
                y = anchorPoint.Y;
            x = System.Math.Max(area.Left, System.Math.Min(x, area.Right - this.Width));
            y = System.Math.Max(area.Top, System.Math.Min(y, area.Bottom - this.Height));
            this.Location = new Point(x, y);
        }
    }
}
