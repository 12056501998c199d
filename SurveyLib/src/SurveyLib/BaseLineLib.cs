/*
 * Draws survey base lines onto a GDI device context and tests them against screen positions. Each
 * line's vertices are projected with the coordinate layer's CoordToScreen, then checked against or
 * clipped to a rectangle starting at the origin and sized to LayerSize. LineRender holds the
 * shared drawing steps and reads the base line's vertices and Selected flag. CommonBaseLine
 * supplies a CommonBaseLineRender when no render is assigned, and turns its vertices into one
 * drawable Line. The render then draws those computed lines and marks the base line as on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SurveyLib
{
    public abstract class LineRender
    {
        /// <summary>
        /// The base line that the shared drawing methods read; derived renders must set it before
        /// any draw call.
        /// </summary>
        protected BaseLine line;
        public abstract bool DrawLineObject(IntPtr hdc, Collector.CoordinateLayer coord, int lineWidth = 1, int lineColor = 1);
        /// <summary>
        /// Draws an 8x8 handle centred on each vertex that projects inside the layer, but only when
        /// the line is selected. For example, a vertex at screen (100,50) gets a square from
        /// (96,46) to (104,54). Vertices outside the area are dropped, not clipped.
        /// </summary>
        public virtual bool DrawOperationCoord(IntPtr hdc, Collector.CoordinateLayer coord)
        {
            System.Drawing.Rectangle DrawArea = new System.Drawing.Rectangle(new System.Drawing.Point(), coord.LayerSize);
            List<System.Drawing.Point> list = new List<System.Drawing.Point>();
            for (int i = 0; i < line.BaseLines.Length; i++)
            {
                Collector.PointXY coord_point = line.BaseLines[i];
                System.Drawing.Point p = coord.CoordToScreen(coord_point);
                if (DrawArea.Contains(p))
                {
                    list.Add(p);
                }
            }
            {

                System.Drawing.Graphics g_dc = System.Drawing.Graphics.FromHdc(hdc);
                try
                {
                    // Unselected lines return true with no handles drawn; the Graphics object is
                    // still disposed by the finally block.
                    if (!line.Selected)
                        return true;
                    for (int i = 0; i < list.Count; i++)
                    {
                        g_dc.FillRectangle(System.Drawing.Brushes.WhiteSmoke, list[i].X - 4, list[i].Y - 4, 8, 8);
                        g_dc.DrawRectangle(System.Drawing.Pens.Black, list[i].X - 4, list[i].Y - 4, 8, 8);
                    }

                }
                finally
                {
                    if (g_dc != null) ((IDisposable)g_dc).Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// Projects every vertex and clips the whole polyline to the layer, so segments that cross
        /// the edge still appear in part. IsOnScreen is set only when at least one clipped piece is
        /// left.
        /// </summary>
        public virtual bool DrawBaseLine(IntPtr hdc, Collector.CoordinateLayer coord)
        {
            List<System.Drawing.Point> list = new List<System.Drawing.Point>();
            System.Drawing.Rectangle DrawArea = new System.Drawing.Rectangle(new System.Drawing.Point(), coord.LayerSize);
            Collector.PointXY[] lines = line.BaseLines;
            for (int i = 0; i < lines.Length; i++)
            {
                Collector.PointXY coord_point = lines[i];
                System.Drawing.Point p = coord.CoordToScreen(coord_point);
                list.Add(p);
            }
            System.Drawing.Point[][] plines = Collector.AreaClip.ClipPolyline(list.ToArray(), DrawArea);
            if (plines.Length == 0)
            {
                return true;
            }
            int point_line_color = WindowsAPI.GDI.RGB(0, 0, 0);
            int point_hpen = WindowsAPI.GDI.CreatePen(2, 1, point_line_color);
            // The previous pen is kept so it can be selected back before the new pen is deleted.
            int old_hpen = WindowsAPI.GDI.SelectObject(hdc, point_hpen);
            for (int i = 0; i < plines.Length; i++)
            {
                System.Drawing.Point[] pline = plines[i];
                // Null pieces from the clipper are skipped.
                if (pline == null)
                    continue;
                WindowsAPI.GDI.Polyline(hdc, pline, pline.Length);

            }
            WindowsAPI.GDI.SelectObject(hdc, old_hpen);
            WindowsAPI.GDI.DeleteObject(point_hpen);
            line.IsOnScreen = true;
            return true;
        }
        /// <summary>
        /// Rectangle.Contains leaves out the right and bottom edges, so a point whose X equals the
        /// layer width counts as off screen.
        /// </summary>
        public bool IsOnScreen(System.Drawing.Point pt, Collector.CoordinateLayer coord)
        {
            if (coord == null)
            {
                return false;
            }
            System.Drawing.Rectangle DrawArea = new System.Drawing.Rectangle(new System.Drawing.Point(), coord.LayerSize);

            if (!DrawArea.Contains(pt))
            {
                return false;
            }
            return true;
        }
    }

    public class EditArgs 
    {
        public bool IsPressing = false;
        public PressingType PressType = PressingType.none;
        public Collector.PointXY PrePressCoord;

        /// <summary>
        /// Starts at -1, which is outside every array position.
        /// </summary>
        public int index = -1;
    }

    public class CommonBaseLine : BaseLine
    {

        /// <summary>
        /// With no render assigned, each get builds a new CommonBaseLineRender for this line.
        /// </summary>
        public override LineRender UserRender
        {
            get
            {
                if (base.UserRender == null)
                {
                    return new CommonBaseLineRender(this);
                }
                return base.UserRender;
            }
            set
            {
                base.UserRender = value;
            }
        }

        /// <summary>
        /// Hit test: true when any part of the projected polyline falls inside a 10x10 box centred
        /// on pos. A click at (200,120) tests the box (195,115) to (205,125).
        /// </summary>
        public override bool IsSelected(System.Drawing.Point pos, Collector.CoordinateLayer cord)
        {
            if (cord == null)
            {
                return false;
            }

            {
                Collector.PointXY[] ls = BaseLines;
                System.Drawing.Point[] pts = new System.Drawing.Point[ls.Length];
                for (int i = 0; i < ls.Length; i++)
                {
                    pts[i] = cord.CoordToScreen(ls[i]);
                }
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(pos.X - 5, pos.Y - 5, 10, 10);

                var newpts = Collector.AreaClip.ClipPolyline(pts, rect);
                if (newpts.Length == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces all computed lines with a single Line, numbered 1, that holds the base vertices
        /// in order.
        /// </summary>
        public override void ReCompute()
        {
            Line line = new Line();
            line.LineNumber = 1;

            line.AddRange(this.BaseLines);
            this.ClearLines();
            this.AddLine(line);
        }

        protected override void ReadParameter(System.IO.BinaryReader br)
        {
        }

        /// <summary>
        /// This line type stores no parameters, so it writes an empty stream and ReadParameter
        /// reads nothing.
        /// </summary>
        public override byte[] ParameterToStream()
        {
            return new byte[0];
        }
        /// <summary>
        /// Loads an assembly from a path under the start-up folder and creates a named type from
        /// it, passing this line to its constructor. The method returns null when no instance is
        /// made.
        /// </summary>
        public override System.Windows.Forms.Form CreateLineForm()
        {
            var assembly = System.Reflection.Assembly.LoadFile(System.Windows.Forms.Application.StartupPath + AlriRel.HP.Map.Localization.Em.A(78));
            if (assembly!=null)
            {
                var f = (System.Windows.Forms.Form)assembly.CreateInstance(AlriRel.HP.Map.Localization.Em.A(104), false, System.Reflection.BindingFlags.Default, null, new object[] { this }, null, null);
                return f;
            }
            return null;
        }
    }
    
    public partial class CommonBaseLineRender : LineRender
    {
        /// <summary>
        /// Typed reference to the same object as the inherited line field, kept so the Lines array
        /// is reachable.
        /// </summary>
        CommonBaseLine commonLine;

        public CommonBaseLineRender(CommonBaseLine line)
        {
            commonLine = line;
            this.line = line;
        }


        /// <summary>
        /// Draws each computed Line, passing on the selection state, and marks the base line as on
        /// screen when any of its lines reports that it is visible.
        /// </summary>
        public override bool DrawLineObject(IntPtr hdc, Collector.CoordinateLayer coord, int lineWidth, int lineColor)
        {
            Line[] lines = commonLine.Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                Line item = lines[i];
                item.DrawLine(hdc, coord, commonLine.Selected != false, lineWidth, lineColor);
                if (item.IsOnScreen)
                {
                    commonLine.IsOnScreen = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Draws nothing, so this render shows only the computed lines.
        /// </summary>
        public override bool DrawBaseLine(IntPtr hdc, Collector.CoordinateLayer coord)
        {
            return true;
        }
    }
}
