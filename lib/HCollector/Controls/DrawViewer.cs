using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>
    /// Draws curves (DisplayData) in data units with a vertical ruler on the left and a horizontal
    /// ruler of HRulerHeight pixels below. HScale and VScale are pixels per data unit; an infinite
    /// scale fits all data. In Select mode a dragged rectangle zooms in and a right click zooms back
    /// out; in FMouse mode a cross follows the mouse with its data values.
    /// </summary>
    public class DrawViewer : PictureBox
    {
        private const int VRulerWidth = 56;
        private readonly List<DisplayDataStruct> displayData = new List<DisplayDataStruct>();
        private RectangleF? zoom;
        private Point dragStart;
        private Point mouse;
        private bool dragging;
        private bool mouseInside;

        public DrawViewer()
        {
            DoubleBuffered = true;
            HScale = double.PositiveInfinity;
            VScale = double.PositiveInfinity;
            HRulerHeight = 20;
            DisplayName = "";
            VRulerMarkUnit = "";
            HRulerMainScaleColor = HRulerMarkColor = VRulerMainScaleColor = VRulerMarkColor = SystemColors.ControlText;
        }

        public DrawViewer(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public bool Checked { get; set; }
        public string DisplayName { get; set; }
        public double HScale { get; set; }
        public double VScale { get; set; }
        public int HRulerHeight { get; set; }
        public Color HRulerMainScaleColor { get; set; }
        public Color HRulerMarkColor { get; set; }
        public Color VRulerMainScaleColor { get; set; }
        public Color VRulerMarkColor { get; set; }
        public string VRulerMarkUnit { get; set; }
        public DisplayModeType DisplayMode { get; set; }
        public OperationModeType OperationMode { get; set; }
        public CoordModeType CoordMode { get; set; }

        /// <summary>The curves drawn, in drawing order.</summary>
        public List<DisplayDataStruct> DisplayData
        {
            get { return displayData; }
        }

        public void SetDisplayData(DisplayDataStruct[] data)
        {
            displayData.Clear();
            displayData.AddRange(data);
            zoom = null;
            Invalidate();
        }

        public void SetDisplayData(PointF[] data, Color color, string name)
        {
            SetDisplayData(new DisplayDataStruct[] { new DisplayDataStruct(name, data, color) });
        }

        public void AddDisplayData(DisplayDataStruct data)
        {
            displayData.Add(data);
            Invalidate();
        }

        private Rectangle PlotArea
        {
            get { return new Rectangle(VRulerWidth, 4, Math.Max(1, ClientSize.Width - VRulerWidth - 8), Math.Max(1, ClientSize.Height - HRulerHeight - 8)); }
        }

        /// <summary>The data window shown: the zoom, or all points (with the scales when finite).</summary>
        private RectangleF DataWindow()
        {
            if (zoom.HasValue)
                return zoom.Value;
            float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
            foreach (DisplayDataStruct d in displayData)
            {
                if (d.Data == null)
                    continue;
                foreach (PointF p in d.Data)
                {
                    minX = Math.Min(minX, p.X);
                    maxX = Math.Max(maxX, p.X);
                    minY = Math.Min(minY, p.Y);
                    maxY = Math.Max(maxY, p.Y);
                }
            }
            if (minX > maxX)
                return new RectangleF(0, 0, 1, 1);
            Rectangle area = PlotArea;
            float width = double.IsInfinity(HScale) || HScale <= 0 ? maxX - minX : (float)(area.Width / HScale);
            float height = double.IsInfinity(VScale) || VScale <= 0 ? maxY - minY : (float)(area.Height / VScale);
            return new RectangleF(minX, minY, width > 0 ? width : 1, height > 0 ? height : 1);
        }

        private PointF ToScreen(PointF p, RectangleF window, Rectangle area)
        {
            float x = area.Left + (p.X - window.Left) / window.Width * area.Width;
            float y = (p.Y - window.Top) / window.Height * area.Height;
            return new PointF(x, CoordMode == CoordModeType.XYReverse ? area.Bottom - y : area.Top + y);
        }

        private PointF ToData(Point p, RectangleF window, Rectangle area)
        {
            float x = window.Left + (float)(p.X - area.Left) / area.Width * window.Width;
            float y = CoordMode == CoordModeType.XYReverse ? area.Bottom - p.Y : p.Y - area.Top;
            return new PointF(x, window.Top + y / area.Height * window.Height);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            Rectangle area = PlotArea;
            RectangleF window = DataWindow();
            using (Pen vMain = new Pen(VRulerMainScaleColor))
            using (Pen hMain = new Pen(HRulerMainScaleColor))
            using (Brush vMark = new SolidBrush(VRulerMarkColor))
            using (Brush hMark = new SolidBrush(HRulerMarkColor))
            {
                g.DrawLine(vMain, area.Left, area.Top, area.Left, area.Bottom);
                g.DrawLine(hMain, area.Left, area.Bottom, area.Right, area.Bottom);
                for (int i = 0; i <= 5; i++)
                {
                    float value = window.Top + window.Height * i / 5;
                    float y = ToScreen(new PointF(window.Left, value), window, area).Y;
                    g.DrawLine(vMain, area.Left - 4, y, area.Left, y);
                    g.DrawString(value.ToString("0.##"), Font, vMark, 2, y - Font.Height / 2);
                    float along = window.Left + window.Width * i / 5;
                    float x = ToScreen(new PointF(along, window.Top), window, area).X;
                    g.DrawLine(hMain, x, area.Bottom, x, area.Bottom + 4);
                    g.DrawString(along.ToString("0.##"), Font, hMark, x - 10, area.Bottom + 4);
                }
                g.DrawString(VRulerMarkUnit, Font, vMark, 2, 0);
            }
            g.SetClip(area);
            int legend = 0;
            foreach (DisplayDataStruct d in displayData)
            {
                if (d.Data == null)
                    continue;
                PointF[] points = Array.ConvertAll(d.Data, p => ToScreen(p, window, area));
                using (Pen pen = new Pen(d.DataColor))
                {
                    if (points.Length > 1)
                        g.DrawLines(pen, points);
                    else if (points.Length == 1)
                        g.DrawEllipse(pen, points[0].X - 2, points[0].Y - 2, 4, 4);
                }
                using (Brush brush = new SolidBrush(d.DataColor))
                {
                    g.DrawString(d.Name, Font, brush, area.Right - 150, area.Top + 2 + legend++ * Font.Height);
                }
            }
            g.ResetClip();
            using (Brush text = new SolidBrush(ForeColor))
            {
                g.DrawString(DisplayName, Font, text, area.Left + 4, area.Top + 2);
            }
            if (dragging)
            {
                g.DrawRectangle(Pens.Gray, Rectangle.FromLTRB(Math.Min(dragStart.X, mouse.X), Math.Min(dragStart.Y, mouse.Y), Math.Max(dragStart.X, mouse.X), Math.Max(dragStart.Y, mouse.Y)));
            }
            if (OperationMode == OperationModeType.FMouse && mouseInside && area.Contains(mouse))
            {
                g.DrawLine(Pens.Gray, area.Left, mouse.Y, area.Right, mouse.Y);
                g.DrawLine(Pens.Gray, mouse.X, area.Top, mouse.X, area.Bottom);
                PointF value = ToData(mouse, window, area);
                g.DrawString(value.X.ToString("0.###") + ", " + value.Y.ToString("0.###"), Font, Brushes.Black, mouse.X + 4, mouse.Y + 4);
            }
            if (Checked)
            {
                g.DrawRectangle(SystemPens.Highlight, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (OperationMode == OperationModeType.Select)
            {
                if (e.Button == MouseButtons.Left)
                {
                    dragging = true;
                    dragStart = mouse = e.Location;
                }
                else if (e.Button == MouseButtons.Right)
                {
                    zoom = null;
                    Invalidate();
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouse = e.Location;
            mouseInside = true;
            if (dragging || OperationMode == OperationModeType.FMouse)
                Invalidate();
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseInside = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragging)
            {
                dragging = false;
                if (Math.Abs(e.X - dragStart.X) > 3 && Math.Abs(e.Y - dragStart.Y) > 3)
                {
                    Rectangle area = PlotArea;
                    RectangleF window = DataWindow();
                    PointF a = ToData(dragStart, window, area), b = ToData(e.Location, window, area);
                    zoom = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
                }
                Invalidate();
            }
            base.OnMouseUp(e);
        }
    }
}
