/*
 * Redraws the layer onto a Graphics made from its device context: the current polyline first, then
 * each section's own drawing, then the grid outlines on top. Grid rectangles come from converting
 * each grid's base point from north/east to the current coordinate system, mapping it to the
 * screen, and scaling width and height to screen lengths.
 */
using System;
using System.Drawing;
using Collector;


namespace ResultView.FunctionClass
{

    public partial class SectionLayer : ChartLayer
    {

        public override void Invalidate()
        {
            base.Invalidate();
            Graphics g = Graphics.FromHdc(LayerDC);
            // The finally block disposes the Graphics even if a section's Draw throws.
            try
            {

                // Drawing order sets the stacking: the line sits beneath sections, and the grid is
                // drawn last so its outlines stay visible.
                DrawLine(g);
                if (Sections != null)
                {
                    Section[] Sec = Sections.Sections;
                    for(int i=0;i<Sec.Length;i++)
                        Sec[i].Draw(g);
                }
                DrawGrid(g);
            }
            finally
            {
                if(g!=null)
                    g.Dispose();
            }
        }

        private void DrawGrid(Graphics e)
        {
            if (Sections == null)
                return;
            if(Sections.GridFunction==null)
                return;
            if (Sections.GridFunction.ChildGrid == null)
                return;

            for (int i = 0; i < Sections.GridFunction.ChildGrid.GetLength(0); i++)
            {
                for(int j=0;j< Sections.GridFunction.ChildGrid.GetLength(1); j++)
                {
                    ChildGrid ChildGrid = Sections.GridFunction.ChildGrid[i, j];
                    double cpX = 0, cpY = 0;
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(ChildGrid.BasePoint.dNorth, ChildGrid.BasePoint.dEast, ref cpX, ref cpY);
                    Point childptt = coordinateLayer.CoordToScreen(new PointXY(cpX, cpY));
                    int cgh = (int)coordinateLayer.GetScreenLength(ChildGrid.Height);
                    int cgw = (int)coordinateLayer.GetScreenLength(ChildGrid.Width);
                    // Screen Y grows downward, so subtracting the height makes the base point the
                    // bottom-left corner; a base at (100,400) with height 50 gives top-left
                    // (100,350).
                    Rectangle childrect = new Rectangle(new Point(childptt.X, childptt.Y - cgh), new Size(cgw, cgh));
                    // Empty child cells are outlined pink, populated ones yellow.
                    if (ChildGrid.IsNull)
                    {
                        e.DrawRectangle(Pens.Pink, childrect);
                        continue;
                    }
                    e.DrawRectangle(Pens.Yellow, childrect);

                }
            }

            // The parent outline is drawn after all children, in lime green, with the same
            // bottom-left convention.
            ParentGrid ParentGrid = Sections.GridFunction.ParentGrid;

            double pX = 0, pY = 0;
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(ParentGrid.BasePoint.dNorth, ParentGrid.BasePoint.dEast, ref pX, ref pY);
            Point pt = coordinateLayer.CoordToScreen(new PointXY(pX, pY));
            int gh = (int)coordinateLayer.GetScreenLength(ParentGrid.Height);
            int gw = (int)coordinateLayer.GetScreenLength(ParentGrid.Width);
            Point point = new Point(pt.X, pt.Y - (gh));
            Rectangle parentrect = new Rectangle(point, new Size(gw, gh));
            e.DrawRectangle(Pens.LimeGreen, parentrect);

        }
        private void DrawLine(Graphics e)
        {
            if(CurrLine==null)
                return;
            // DrawLines needs at least two points, so shorter lines are skipped.
            if (CurrLine.Count < 2)
                return;
            var pts = new System.Collections.Generic.List<System.Drawing.Point>();
            foreach (PointXY p in CurrLine)
            {
                Point pt = coordinateLayer.CoordToScreen(p);
                pts.Add(pt);
            }
            e.DrawLines(Pens.Orange, pts.ToArray());
        }
    }
}
