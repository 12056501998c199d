using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>
    /// A grid of the point marks' symbols; a click chooses one. Value is the chosen cell: the first three
    /// are the marks the map draws itself (shape codes 90 to 92), the rest the navigation-aid symbols 0 to 69.
    /// A cell shows its shape code.
    /// </summary>
    public class MarkPicker : UserControl, ISupportInitialize
    {
        public delegate void SelectIndexChangedHandler(int index);

        private const int CellSize = 28;
        private const int Count = 3 + 70;
        private int selectedIndex;

        public event SelectIndexChangedHandler SelectedIndexChanged;

        public MarkPicker()
        {
            DoubleBuffered = true;
            AutoScroll = true;
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < 0 || value >= Count || value == selectedIndex)
                    return;
                selectedIndex = value;
                Invalidate();
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(value);
            }
        }

        public int Value
        {
            get { return selectedIndex; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private int Columns
        {
            get { return Math.Max(1, (ClientSize.Width - 1) / CellSize); }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            AutoScrollMinSize = new Size(0, ((Count + Columns - 1) / Columns) * CellSize + 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int column = e.X / CellSize;
            int row = (e.Y - AutoScrollPosition.Y) / CellSize;
            if (column < Columns)
                SelectedIndex = row * Columns + column;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.TranslateTransform(0, AutoScrollPosition.Y);
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                for (int i = 0; i < Count; i++)
                {
                    Rectangle cell = new Rectangle((i % Columns) * CellSize, (i / Columns) * CellSize, CellSize, CellSize);
                    if (i == selectedIndex)
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, cell);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, cell);
                    string code = (i < 3 ? 90 + i : i - 3).ToString();
                    e.Graphics.DrawString(code, Font, i == selectedIndex ? SystemBrushes.HighlightText : SystemBrushes.ControlText, cell, format);
                }
            }
        }
    }
}
