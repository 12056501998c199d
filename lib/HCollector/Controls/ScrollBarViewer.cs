using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>
    /// An overview strip of whole curves (DataList, in data units) with a selected stretch shaded.
    /// Dragging across it picks a stretch; a new DataList selects all of it. Each selection raises
    /// DataChangeF with the stretch in data units: its X range, and the full Y range of the data.
    /// </summary>
    public class ScrollBarViewer : UserControl, ISupportInitialize
    {
        public delegate void DataChangeFEventHandler(RectangleF rectSelect);

        public event DataChangeFEventHandler DataChangeF;

        private static readonly Color[] Colors = { Color.Blue, Color.Red, Color.Green, Color.Black };
        private List<PointF[]> dataList;
        private RectangleF extent;
        private float selectStart;
        private float selectEnd;
        private int dragStart = -1;

        public ScrollBarViewer()
        {
            DoubleBuffered = true;
            DisplayText = "";
        }

        public ScrollBarViewer(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public DrawViewer DataViewer { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public string DisplayText { get; set; }

        public List<PointF[]> DataList
        {
            get { return dataList; }
            set
            {
                dataList = value;
                float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
                if (dataList != null)
                {
                    foreach (PointF[] line in dataList)
                    {
                        foreach (PointF p in line)
                        {
                            minX = Math.Min(minX, p.X);
                            maxX = Math.Max(maxX, p.X);
                            minY = Math.Min(minY, p.Y);
                            maxY = Math.Max(maxY, p.Y);
                        }
                    }
                }
                Invalidate();
                if (minX > maxX)
                {
                    extent = RectangleF.Empty;
                    return;
                }
                // A little margin, so the data's own edges lie inside the (half-open) rectangle.
                float padX = Math.Max((maxX - minX) * 0.001f, 0.001f), padY = Math.Max((maxY - minY) * 0.05f, 0.01f);
                extent = RectangleF.FromLTRB(minX - padX, minY - padY, maxX + padX, maxY + padY);
                Select(extent.Left, extent.Right);
            }
        }

        private void Select(float from, float to)
        {
            selectStart = Math.Max(extent.Left, Math.Min(from, to));
            selectEnd = Math.Min(extent.Right, Math.Max(from, to));
            Invalidate();
            if (DataChangeF != null)
                DataChangeF(new RectangleF(selectStart, extent.Top, selectEnd - selectStart, extent.Height));
        }

        private float ToX(float value)
        {
            return (value - extent.Left) / extent.Width * ClientSize.Width;
        }

        private float ToValue(int x)
        {
            return extent.Left + (float)x / Math.Max(1, ClientSize.Width) * extent.Width;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.DrawString(DisplayText, Font, SystemBrushes.ControlText, 2, 2);
            if (dataList == null || extent.IsEmpty)
                return;
            using (Brush shade = new SolidBrush(Color.FromArgb(60, SystemColors.Highlight)))
            {
                g.FillRectangle(shade, ToX(selectStart), 0, ToX(selectEnd) - ToX(selectStart), ClientSize.Height);
            }
            for (int i = 0; i < dataList.Count; i++)
            {
                PointF[] points = Array.ConvertAll(dataList[i], p => new PointF(ToX(p.X), (p.Y - extent.Top) / extent.Height * ClientSize.Height));
                if (points.Length > 1)
                {
                    using (Pen pen = new Pen(Colors[i % Colors.Length]))
                        g.DrawLines(pen, points);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !extent.IsEmpty)
                dragStart = e.X;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragStart >= 0 && Math.Abs(e.X - dragStart) > 3)
                Select(ToValue(dragStart), ToValue(e.X));
            dragStart = -1;
            base.OnMouseUp(e);
        }
    }
}
