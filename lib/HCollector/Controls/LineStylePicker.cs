using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>
    /// A list of line styles, each drawn as a line; a click chooses one. Value is the chosen style as a
    /// DashStyle number (Solid, Dash, Dot, DashDot, DashDotDot).
    /// </summary>
    public class LineStylePicker : UserControl, ISupportInitialize
    {
        public delegate void SelectIndexChangedHandler(object sender, EventArgs e);

        private const int ItemHeight = 16;
        private static readonly DashStyle[] Styles = { DashStyle.Solid, DashStyle.Dash, DashStyle.Dot, DashStyle.DashDot, DashStyle.DashDotDot };
        private int selectedIndex;

        public event SelectIndexChangedHandler SelectedIndexChanged;

        public LineStylePicker()
        {
            DoubleBuffered = true;
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < 0 || value >= Styles.Length || value == selectedIndex)
                    return;
                selectedIndex = value;
                Invalidate();
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        public int Value
        {
            get { return (int)Styles[selectedIndex]; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SelectedIndex = e.Y / ItemHeight;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Styles.Length; i++)
            {
                Rectangle item = new Rectangle(0, i * ItemHeight, ClientSize.Width, ItemHeight);
                if (i == selectedIndex)
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, item);
                using (Pen pen = new Pen(i == selectedIndex ? SystemColors.HighlightText : ForeColor, 2))
                {
                    pen.DashStyle = Styles[i];
                    int y = item.Top + ItemHeight / 2;
                    e.Graphics.DrawLine(pen, 4, y, ClientSize.Width - 4, y);
                }
            }
        }
    }
}
